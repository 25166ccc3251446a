/*
 * Opening tag placeholder with display name "RT", so its tag is "{RT}" with ID 0 and "{RT 4}" with
 * ID 4; it has no settings beyond the ID.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderRtOpenTag : PlaceholderBase
    {
        public override string DisplayName => "RT";

        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderRtOpenTag {ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Appears in automatic, HTML and plain text mail, the same set as the closing tag.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
