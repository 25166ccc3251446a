/*
 * Describes an autorespond-message placeholder with no settings of its own; it carries only the
 * inherited ID, and it reports itself as not complex.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    /// <summary>
    /// Offered in every mail format, since ExistInFormat always returns true.
    /// </summary>
    [DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderAutorespondMessage : PlaceholderBase
    {
        public override string DisplayName => "Autorespond message";

        public override IPlaceholderDesc Clone()
        {
            // Only ID is copied because the class declares no other state to carry over.
            return new PlaceholderAutorespondMessage {ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            return true;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
