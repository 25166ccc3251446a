/*
 * Date placeholder whose display name, opaque custom data and format come from the caller. An
 * optional callback decides which mail formats it appears in. The format starts as "MM/dd/yyyy";
 * the name, format and custom data are serialized and the callback is not.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;
using C2Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderDateTimeGeneric : PlaceholderBase
    {
        /// <summary>
        /// Without a callback, ExistInFormat uses the automatic, HTML and plain text check.
        /// </summary>
        public PlaceholderDateTimeGeneric(string strDisplayName, byte[] customData)
        {
            m_format = "MM/dd/yyyy";
            m_strDisplayName = strDisplayName;
            m_customData = customData;
        }

        public PlaceholderDateTimeGeneric(string strDisplayName, byte[] customData,
            Function<EnumMailFormat, bool> callbackSupportsMailFormat)
        {
            m_format = "MM/dd/yyyy";
            m_strDisplayName = strDisplayName;
            m_customData = customData;
            m_callbackSupportsMailFormat = callbackSupportsMailFormat;
        }

        [DataMember]
        public string Format
        {
            get => m_format;
            set => m_format = value;
        }

        /// <summary>
        /// The array is stored as given, so the caller and this object hold the same array.
        /// </summary>
        [DataMember]
        public byte[] CustomData
        {
            get => m_customData;
            set => m_customData = value;
        }

        private byte[] m_customData;

        public Function<EnumMailFormat, bool> CallbackSupportsMailFormat
        {
            get => m_callbackSupportsMailFormat;
            set => m_callbackSupportsMailFormat = value;
        }

        [DataMember(Name = "DisplayName")]
        protected string m_strDisplayName;
        /// <summary>
        /// The callback has no DataMember, so a deserialized instance has none and uses the default
        /// format check.
        /// </summary>
        private Function<EnumMailFormat, bool> m_callbackSupportsMailFormat;

        protected string m_format = string.Empty;

        public override IPlaceholderDesc Clone()
        {
            // The copy gets the same custom data array and callback as this instance, so both
            // share them; only Format and ID are set afterward.
            return new PlaceholderDateTimeGeneric(m_strDisplayName, m_customData, m_callbackSupportsMailFormat)
                {Format = Format, ID = ID};
        }

        public override string DisplayName => m_strDisplayName;

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // A set callback decides alone: one that returns true only for Html makes PlainText
            // return false.
            if (m_callbackSupportsMailFormat != null)
                return m_callbackSupportsMailFormat(format);

            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => false;
    }
}
