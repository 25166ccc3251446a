/*
 * Counter placeholder whose one setting is a reset mode, which starts as never; the mode and the
 * ID are serialized and carried over by Clone.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderCounter : PlaceholderBase
    {
        /// <summary>
        /// Props names the settable properties; ResetMode is its only member.
        /// </summary>
        public enum Props
        {
            ResetMode
        }

        public enum EnumResetMode
        {
            never,
            daily,
            monthly,
            annually
        }

        private EnumResetMode m_resetMode = EnumResetMode.never;

        public PlaceholderCounter()
        {
        }

        [DataMember]
        public EnumResetMode ResetMode
        {
            get => m_resetMode;
            set => m_resetMode = value;
        }

        public override IPlaceholderDesc Clone()
        {
            // The copy is a fresh instance with the same reset mode and ID, so changing the copy
            // leaves this one as it was.
            return new PlaceholderCounter {ResetMode = ResetMode, ID = ID};
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Appears in automatic, HTML and plain text mail; any other format value returns
            // false.
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        public override string DisplayName => "Counter";

        [Browsable(false)]
        public override bool IsComplex => true;
    }
}
