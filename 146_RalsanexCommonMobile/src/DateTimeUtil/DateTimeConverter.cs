/*
 * Converts a nullable date into seconds or milliseconds since the Unix epoch, and returns null
 * when the date is null.
 */
using System;

namespace Ralsanex.Common.Mobile.DateTimeUtil
{
    public static class DateTimeConverter
    {
        private static readonly DateTime EpochDateTime =
            new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long? ConvertDateTimeToUnixTime(DateTime? date, bool isDatarequiredInMilliSeconds = false, DateTimeKind dateTimeKind = DateTimeKind.Local)
        {
            if (date == null) return null;
            // The kind is replaced rather than converted before the shift to UTC. For example,
            // 1970-01-02 00:00 with Utc gives 86400, or 86400000 in milliseconds.
            var time = Convert.ToInt64((DateTime.SpecifyKind(date.Value, dateTimeKind).ToUniversalTime()-EpochDateTime).TotalSeconds);
            return isDatarequiredInMilliSeconds ? time * 1000 : time;
        }
    }
}
