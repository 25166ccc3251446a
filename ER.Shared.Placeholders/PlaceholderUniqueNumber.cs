/*
 * Describes the "Unique counter" placeholder, which carries only the inherited ID and a serialized
 * formatting choice that Clone preserves. It is flagged as non-complex and offered in Text, Html
 * and Rtf mails.
 */
using System;
using ER.Shared.Placeholders.Properties;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    using Common;

    [Serializable, DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderUniqueNumber : PlaceholderBase
    {
        public PlaceholderUniqueNumber()
        {
        }

        /// <summary>
        /// Copies Formatting and the ID, so the copy produces the same tag.
        /// </summary>
        public override Common.IPlaceholderDesc Clone()
        {
            return new PlaceholderUniqueNumber {Formatting = Formatting, ID = ID};
        }

        public override string DisplayName
        {
            get { return "Unique counter"; }
        }

        /// <summary>
        /// Non-complex, so PlaceholdersCollectionEx.Add does not assign it a sequential ID; it
        /// keeps the ID it already has.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool IsComplex
        {
            get { return false; }
        }

        /// <summary>
        /// Hidden from property grids but still serialized; defaults to DoNotChange when never set.
        /// </summary>
        [DataMember, System.ComponentModel.Browsable(false)]
        public EnumTextualPlaceholderFormatting Formatting { get; set; }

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
    }
}
