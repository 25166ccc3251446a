using System.Runtime.Serialization;

namespace ER.Shared.Common.Blacklists
{
    /// <summary>
    /// Names the blacklist that an unsubscribe link adds the address to.
    /// </summary>
    [DataContract(Namespace = "http://www.calnelia.com")]
    public class BlacklistDesc
    {
        [DataMember]
        public string Name { get; set; }

        public BlacklistDesc Clone()
        {
            return new BlacklistDesc {Name = Name};
        }
    }
}
