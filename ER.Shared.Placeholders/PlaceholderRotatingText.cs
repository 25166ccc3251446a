/*
 * Rotating text placeholder with the same folder, mask, mode and subfolder settings as the
 * rotating image one. Its differences are a "*.txt" default mask, a constructor that replaces that
 * mask, an extra Formatting setting, and support for plain text mail as well.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderRotatingText : PlaceholderBase
    {
        public enum Props
        {
            FolderPath,
            WorkingMode,
            FileMask,
            SearchInSubfolders
        }

        [Serializable]
        public enum EnumWorkingMode
        {
            modeRandom,
            modeSequential
        }

        private string m_strFolderPath = "";
        /// <summary>
        /// Left unset, the mode is modeRandom, the first member of the enum.
        /// </summary>
        private EnumWorkingMode m_workingMode;
        private string m_strFileMask = "*.txt";
        private bool m_bSearchInSubfolders;

        public PlaceholderRotatingText()
        {
        }

        /// <summary>
        /// Replaces the "*.txt" default with the given mask exactly as passed, so a null argument
        /// leaves FileMask null.
        /// </summary>
        public PlaceholderRotatingText(string strFileMask)
        {
            m_strFileMask = strFileMask;
        }

        public override string DisplayName => "Rotating text";

        [DataMember]
        public string FolderPath
        {
            get => m_strFolderPath;
            set => m_strFolderPath = value;
        }

        [DataMember]
        public EnumWorkingMode WorkingMode
        {
            get => m_workingMode;
            set => m_workingMode = value;
        }

        [DataMember]
        public string FileMask
        {
            get => m_strFileMask;
            set => m_strFileMask = value;
        }

        [DataMember]
        public bool SearchInSubfolders
        {
            get => m_bSearchInSubfolders;
            set => m_bSearchInSubfolders = value;
        }

        [Browsable(false)]
        public override bool IsComplex => true;

        public override IPlaceholderDesc Clone()
        {
            // Clone sets the four folder settings and the ID; Formatting is not set, so the copy
            // holds the enum's default value for it.
            return new PlaceholderRotatingText
            {
                FolderPath = m_strFolderPath, FileMask = m_strFileMask, WorkingMode = m_workingMode,
                SearchInSubfolders = m_bSearchInSubfolders, ID = ID
            };
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Unlike the rotating image placeholder, this one also returns true for PlainText.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [DataMember]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }
    }
}
