/*
 * Message ID placeholder with a serialized Formatting setting. It appears in automatic, HTML and
 * plain text mail.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderMessageID : PlaceholderBase
    {
        public override IPlaceholderDesc Clone()
        {
            // The copy takes Formatting and ID, the only state held here.
            return new PlaceholderMessageID {Formatting = Formatting, ID = ID};
        }

        public override string DisplayName => "Message ID";

        public override bool ExistInFormat(EnumMailFormat format)
        {
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;

        [DataMember]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }
    }
}
