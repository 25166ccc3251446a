/*
 * Describes the message subject placeholder, offered in automatic, HTML and plain text mail, whose
 * one setting is the stored Formatting.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    /// <summary>
    /// Message subject placeholder. Formatting is stored but hidden from the property grid by
    /// Browsable(false).
    /// </summary>
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderMessageSubject : PlaceholderBase
    {
        public override IPlaceholderDesc Clone()
        {
            // Formatting must be copied along with ID; a new instance would otherwise start at the
            // enum's default value, and the grid offers no way to set it back.
            return new PlaceholderMessageSubject {Formatting = Formatting, ID = ID};
        }

        public override string DisplayName => "Message subject";

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Any other mail format returns false, so the placeholder is not offered there.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [DataMember]
        [Browsable(false)]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
