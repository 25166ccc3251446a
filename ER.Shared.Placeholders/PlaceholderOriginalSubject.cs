/*
 * Describes the original subject placeholder for automatic, HTML and plain text mail, carrying an
 * ID and a stored Formatting value.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    /// <summary>
    /// Original subject placeholder. Formatting is stored but hidden from the property grid by
    /// Browsable(false).
    /// </summary>
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderOriginalSubject : PlaceholderBase
    {
        public override string DisplayName => "Original subject";

        public override IPlaceholderDesc Clone()
        {
            // The copy takes both ID and Formatting; leaving Formatting out would give the copy
            // the enum default, which cannot be changed from the property grid.
            return new PlaceholderOriginalSubject {Formatting = Formatting, ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Every format other than these three gives false, so the placeholder is left out
            // there.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;

        [DataMember]
        [Browsable(false)]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }
    }
}
