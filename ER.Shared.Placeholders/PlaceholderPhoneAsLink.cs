using System;
using ER.Shared.Placeholders.Properties;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    using Common;

    /// <summary>
    /// Phone number rendered as a link.
    /// </summary>
    [Serializable, DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderPhoneAsLink : PlaceholderBaseLink
    {
        public override string DisplayName
        {
            get { return "Phone as link"; }
        }

        /// <summary>
        /// Always true, including any format value beyond Text, Html and Rtf.
        /// </summary>
        public override bool ExistInFormat(EnumMailFormat format)
        {
            //object linking available also in plain text
            return true;
        }

        [System.ComponentModel.Browsable(false)]
        public override bool IsComplex
        {
            get { return false; }
        }

        /// <summary>
        /// Copies Formatting and the ID, so the copy produces the same tag.
        /// </summary>
        public override Common.IPlaceholderDesc Clone()
        {
            return new PlaceholderPhoneAsLink {Formatting = Formatting, ID = ID};
        }

        [DataMember]
        public override EnumTextualPlaceholderFormatting Formatting { get; set; }
    }
}
