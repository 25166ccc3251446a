/*
 * Original-filename placeholder with no settings of its own. It appears in automatic, HTML and
 * plain text mail.
 */
using System;
using System.ComponentModel;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [Serializable]
    public class PlaceholderMessageAttachmentFilename : PlaceholderBase
    {
        public override string DisplayName => "Original filename";

        public override IPlaceholderDesc Clone()
        {
            // The ID is the only state this placeholder has, so it is all the copy receives.
            return new PlaceholderMessageAttachmentFilename {ID = ID};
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
