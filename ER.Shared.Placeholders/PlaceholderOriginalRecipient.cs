using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    /// <summary>
    /// Original recipient placeholder for automatic, HTML and plain text mail. It has no settings,
    /// so a copy carries only its ID.
    /// </summary>
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderOriginalRecipient : PlaceholderBase
    {
        public override string DisplayName => "Original recipient";

        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderOriginalRecipient {ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
