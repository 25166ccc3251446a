/*
 * Describes the "Sending server" placeholder, a simple placeholder whose state is the inherited ID
 * and a formatting choice, both of which Clone carries over. It is available in Text, Html and Rtf
 * messages.
 */
using System;
using ER.Shared.Placeholders.Properties;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    using Common;

    [Serializable, DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderSendingServerName : PlaceholderBase
    {
        public PlaceholderSendingServerName()
        {
        }

        /// <summary>
        /// Copies Formatting and the ID, so the copy produces the same tag.
        /// </summary>
        public override Common.IPlaceholderDesc Clone()
        {
            return new PlaceholderSendingServerName {Formatting = Formatting, ID = ID};
        }

        public override string DisplayName
        {
            get { return "Sending server"; }
        }

        /// <summary>
        /// Browsable(false) hides this from property grids that honor the attribute, yet DataMember
        /// still serializes it; when never set it is DoNotChange, the enum's first value.
        /// </summary>
        [DataMember, System.ComponentModel.Browsable(false)]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }

        /// <summary>
        /// Other formats fall through the switch and return false.
        /// </summary>
        public override bool ExistInFormat(EnumMailFormat format)
        {
            switch (format)
            {
                case EnumMailFormat.Text:
                case EnumMailFormat.Html:
                case EnumMailFormat.Rtf:
                    {
                        return true;
                    }
            }

            return false;
        }

        [System.ComponentModel.Browsable(false)]
        public override bool IsComplex
        {
            get { return false; }
        }
    }
}
