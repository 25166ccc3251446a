/*
 * Adds an abstract Formatting setting, which each link placeholder subclass overrides and
 * serializes.
 */
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    public abstract class PlaceholderBaseLink : PlaceholderBase
    {
        public abstract EnumTextualPlaceholderFormatting Formatting { get; set; }
    }
}
