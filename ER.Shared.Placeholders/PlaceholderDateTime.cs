/*
 * Current date/time placeholder with a format string and a time zone. The zone is held as a
 * serialized string, stored under the name TimeZoneInfo, and the TimeZoneInfo property converts to
 * and from that string on every access.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderDateTime : PlaceholderBase
    {
        public enum Props
        {
            Format,
            TimeZoneInfo
        }

        private string m_format = string.Empty;

        [DataMember(Name = "TimeZoneInfo")] private string
            m_strTimeZoneInfo = TimeZoneInfo.Local.ToSerializedString();

        public PlaceholderDateTime()
        {
            // New instances start with the shared date, time and zone format and with the
            // machine's local time zone.
            m_format = CDateTimeHelpers.DateTimeZoneWithUTCFormat;
            m_strTimeZoneInfo = TimeZoneInfo.Local.ToSerializedString();
        }

        [DataMember]
        public string Format
        {
            get => m_format;
            set => m_format = value;
        }

        public TimeZoneInfo TimeZoneInfo
        {
            get
            {
                try
                {
                    // If the stored string is null or can't be parsed, the getter falls back to
                    // the local zone instead of throwing, so a bad value reads as local time.
                    return TimeZoneInfo.FromSerializedString(m_strTimeZoneInfo);
                }
                catch
                {
                    return TimeZoneInfo.Local;
                }
            }
            // Stores the serialized form; a null value throws here, because ToSerializedString is
            // called on it.
            set => m_strTimeZoneInfo = value.ToSerializedString();
        }

        public override IPlaceholderDesc Clone()
        {
            // The zone goes through the property, so an unreadable stored zone becomes the local
            // zone in the copy.
            return new PlaceholderDateTime {Format = Format, TimeZoneInfo = TimeZoneInfo, ID = ID};
        }

        public override string DisplayName => "Current date/time";

        public override bool ExistInFormat(EnumMailFormat format)
        {
            return format == EnumMailFormat.AutomaticallyDetect || format == EnumMailFormat.Html ||
                   format == EnumMailFormat.PlainText;
        }

        [Browsable(false)]
        public override bool IsComplex => true;
    }
}
