/*
 * Base for placeholder descriptions. Each one keeps a numeric ID and builds its tag from
 * DisplayName and that ID, while subclasses supply the name, the mail formats they appear in, the
 * complexity flag and a copy through Clone.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    public abstract class PlaceholderBase : IPlaceholderDesc
    {
        protected int m_id;

        [Browsable(false)]
        [DataMember]
        public int ID
        {
            get => m_id;
            set => m_id = value;
        }

        public string Tag
        {
            get
            {
                // IDs of zero or less drop the number: "Counter" with ID 3 gives "{Counter 3}",
                // and with ID 0 gives "{Counter}".
                if (m_id > 0)
                    return "{" + DisplayName + " " + m_id + "}";
                else
                    return "{" + DisplayName + "}";
            }
        }

        [DisplayName("Display name")]
        public abstract string DisplayName { get; }

        public abstract bool ExistInFormat(EnumMailFormat format);
        public abstract bool IsComplex { get; }
        public abstract IPlaceholderDesc Clone();
    }
}
