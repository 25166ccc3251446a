/*
 * Describes a recipient placeholder for automatic, HTML and plain text mail; its only setting is
 * the stored Formatting, which Clone carries over together with ID.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    /// <summary>
    /// Shows the same display name as PlaceholderRecipientAddress, so both produce identical tags
    /// for equal IDs.
    /// </summary>
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderRecipientShort : PlaceholderBase
    {
        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderRecipientShort {Formatting = Formatting, ID = ID};
        }

        /// <summary>
        /// Anything that shows only DisplayName cannot tell this placeholder apart from
        /// PlaceholderRecipientAddress.
        /// </summary>
        public override string DisplayName => "Recipient address";

        [DataMember]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Any other mail format returns false, so the placeholder is not offered there.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
