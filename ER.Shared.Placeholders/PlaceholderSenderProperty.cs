/*
 * Describes a placeholder that stands for one named sender property, holding the property name and
 * a text formatting choice, and can be copied or serialized as a data contract. The name is fixed
 * at construction with its braces removed, and that one string serves as both PropertyName and
 * DisplayName.
 */
using System;
using System.ComponentModel;
using ER.Shared.Placeholders.Properties;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    using Common;

    [Serializable, DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderSenderProperty : PlaceholderBase
    {
        private string m_strDisplayName;
        
        /// <summary>
        /// Trim strips every leading and trailing brace, so "{Title}" and "{{Title}}" both become
        /// "Title"; a null argument throws.
        /// </summary>
        public PlaceholderSenderProperty(string strDisplayName)
        {
            m_strDisplayName = strDisplayName.Trim('{', '}');
        }

        public override Common.IPlaceholderDesc Clone()
        {
            var clone = new PlaceholderSenderProperty(m_strDisplayName);
            clone.Formatting = Formatting;
            clone.ID = ID;
            return clone;
        }

        [ReadOnly(true), DataMember]
        public string PropertyName
        {
            get { return m_strDisplayName; }
            // Unlike the constructor, the setter stores the value as given, braces included.
            set { m_strDisplayName = value; }
        }

        public override string DisplayName
        {
            get { return m_strDisplayName; }
        }

        [DataMember]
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

        [Browsable(false)]
        public override bool IsComplex
        {
            get { return false; }
        }
    }
}
