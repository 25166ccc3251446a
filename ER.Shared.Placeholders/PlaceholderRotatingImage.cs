/*
 * Rotating image placeholder that names a folder, a file mask, a random or sequential working mode
 * and whether subfolders are searched; all four are serialized and carried over by Clone. It
 * appears in automatic and HTML mail only.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderRotatingImage : PlaceholderBase
    {
        /// <summary>
        /// Props lists the names of the four settable properties below.
        /// </summary>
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
        /// <summary>
        /// The default mask lists several image extensions, separated by semicolons and spaces.
        /// </summary>
        private string m_strFileMask = "*.jpg; *.jpeg; *.jpe; *.jfif; *.gif; *.png; *.bmp; *.dib";
        /// <summary>
        /// Starts false, so only the folder itself is named for search until this is set.
        /// </summary>
        private bool m_bSearchInSubfolders;

        public override string DisplayName => "Rotating image";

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

        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderRotatingImage
            {
                FolderPath = m_strFolderPath, FileMask = m_strFileMask, WorkingMode = m_workingMode,
                SearchInSubfolders = m_bSearchInSubfolders, ID = ID
            };
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // PlainText returns false here, unlike the rotating text placeholder.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html;
        }

        [Browsable(false)]
        public override bool IsComplex => true;
    }
}
