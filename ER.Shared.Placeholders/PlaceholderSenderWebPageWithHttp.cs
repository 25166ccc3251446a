/*
 * Describes the "Web page with http" placeholder: besides the inherited ID it holds only a
 * serialized text formatting choice, which Clone copies, and it also implements
 * IPlaceholderDescInternal. It reports itself as usable in plain text, HTML and RTF.
 */
using System;
using ER.Shared.Placeholders.Properties;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    using Common;

    [Serializable, DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderSenderWebPageWithHttp : PlaceholderBaseLink, IPlaceholderDescInternal
    {
        public override string DisplayName
        {
            get { return "Web page with http"; }
        }

        /// <summary>
        /// Copies Formatting and the ID, so the copy produces the same tag.
        /// </summary>
        public override Common.IPlaceholderDesc Clone()
        {
            return new PlaceholderSenderWebPageWithHttp {Formatting = Formatting, ID = ID};
        }

        /// <summary>
        /// Formats outside Text, Html and Rtf reach the final return and get false.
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
        /// Non-complex, so adding it through PlaceholdersCollectionEx keeps whatever ID it already
        /// has.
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
