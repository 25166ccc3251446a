/*
 * Closing tag placeholder with display name "/RT", so its tag is "{/RT}" with ID 0 and "{/RT 2}"
 * with ID 2; it has no settings beyond the ID.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderRtCloseTag : PlaceholderBase
    {
        public override string DisplayName => "/RT";

        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderRtCloseTag {ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Appears in automatic, HTML and plain text mail, the same set as the opening tag.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
