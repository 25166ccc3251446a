/*
 * Placeholder for attachment filenames shown as links. It has a serialized Formatting setting and
 * appears in automatic, HTML and plain text mail.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderMessageAttachmentsFilenamesAsLinks : PlaceholderBase
    {
        public override string DisplayName => "Attachment filenames as links";

        public override IPlaceholderDesc Clone()
        {
            // Formatting and ID are the only state, and the new instance receives both.
            return new PlaceholderMessageAttachmentsFilenamesAsLinks {Formatting = Formatting, ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Any format other than AutomaticallyDetect, Html or PlainText returns false.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [DataMember]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
