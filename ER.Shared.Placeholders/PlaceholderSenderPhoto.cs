/*
 * Photo placeholder with no settings beyond its ID. It appears only in HTML mail.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderSenderPhoto : PlaceholderBase
    {
        public override string DisplayName => "Photo";

        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderSenderPhoto {ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Every format other than Html returns false, AutomaticallyDetect included.
            return format == EnumMailFormat.Html;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
