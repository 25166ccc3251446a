/*
 * Attachment-filenames placeholder with a mode that picks the name, the path or both, plus a
 * Formatting setting; both are serialized and carried over by Clone.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderMessageAttachmentsFilenames : PlaceholderBase
    {
        /// <summary>
        /// The Description attributes attach readable labels, such as "Name and path", to each
        /// mode.
        /// </summary>
        public enum EnumMode
        {
            [Description("Only name")] OnlyName,
            [Description("Only path")] OnlyPath,
            [Description("Name and path")] NameAndPath
        }

        public PlaceholderMessageAttachmentsFilenames()
        {
            // New instances default to name and path; without this line the enum default would be
            // OnlyName, its first member.
            Mode = EnumMode.NameAndPath;
        }

        [DataMember]
        public EnumMode Mode { get; set; }

        public override string DisplayName => "Attachment filenames";

        public override IPlaceholderDesc Clone()
        {
            // The new instance gets Mode, Formatting and ID, which is all the state this
            // placeholder has.
            return new PlaceholderMessageAttachmentsFilenames {Mode = Mode, Formatting = Formatting, ID = ID};
        }

        [DataMember]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
