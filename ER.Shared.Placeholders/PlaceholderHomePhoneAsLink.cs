/*
 * Home-phone-as-link placeholder that appears in every mail format; its only state besides the ID
 * is the serialized Formatting setting.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderHomePhoneAsLink : PlaceholderBaseLink
    {
        public override string DisplayName => "Home phone as link";

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Every format value returns true, including values outside the automatic, HTML and
            // plain text set.
            return true;
        }

        [Browsable(false)]
        public override bool IsComplex => false;

        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderHomePhoneAsLink {Formatting = Formatting, ID = ID};
        }

        [DataMember]
        public override EnumTextualPlaceholderFormatting Formatting { get; set; }
    }
}
