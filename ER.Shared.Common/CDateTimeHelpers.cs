namespace ER.Shared.Common
{
    public static class CDateTimeHelpers
    {
        /// <summary>
        /// Custom format that prints the date, the time and the zone's UTC offset, for example
        /// "12/14/2026 22:55:57 (UTC+01:00)".
        /// </summary>
        public const string DateTimeZoneWithUTCFormat = "MM/dd/yyyy HH:mm:ss '(UTC'zzz')'";
    }
}
