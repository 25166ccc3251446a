/*
 * Describes the "Web page as link" placeholder, whose only state beyond the inherited ID is a
 * serialized text formatting choice that Clone carries over. It is offered in plain text, HTML and
 * RTF messages.
 */
using System;
using ER.Shared.Placeholders.Properties;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    [Serializable, DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderSenderWebPageAsLink : PlaceholderBaseLink
    {
        public override string DisplayName
        {
            get { return "Web page as link"; }
        }

        /// <summary>
        /// Copies Formatting and the ID, so the copy produces the same tag.
        /// </summary>
        public override Common.IPlaceholderDesc Clone()
        {
            return new PlaceholderSenderWebPageAsLink {Formatting = Formatting, ID = ID};
        }

        /// <summary>
        /// Any mail format other than Text, Html or Rtf falls through the switch and yields false.
        /// </summary>
        public override bool ExistInFormat(Common.EnumMailFormat format)
        {
            switch (format)
            {
                case Common.EnumMailFormat.Text:
                case Common.EnumMailFormat.Html:
                case Common.EnumMailFormat.Rtf:
                    {
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// Because this is false, PlaceholdersCollectionEx.Add leaves the ID unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool IsComplex
        {
            get { return false; }
        }

        [DataMember]
        public override EnumTextualPlaceholderFormatting Formatting { get; set; }
    }
}
