using System;
using System.Globalization;

namespace Ralsanex.TestFlow.Utility
{
    /// <summary>
    /// Group ids of test identifiers added together: the UTC time of the addition followed by a unique part,
    /// so that groups sort by the time they were made.
    /// </summary>
    public static class Utility
    {
        private const string GroupIdDateFormat = "yyyyMMddHHmmssfffffff";

        public static string GetIdentifierGroupId()
        {
            return DateTime.UtcNow.ToString(GroupIdDateFormat, CultureInfo.InvariantCulture) + "-" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The time a group was made; an empty or foreign group id gives DateTime.MinValue.
        /// </summary>
        public static DateTime GetDateFromIdentifierGroupId(string groupId)
        {
            DateTime date;
            if (groupId != null && groupId.Length >= GroupIdDateFormat.Length &&
                DateTime.TryParseExact(groupId.Substring(0, GroupIdDateFormat.Length), GroupIdDateFormat, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out date))
            {
                return date;
            }

            return DateTime.MinValue;
        }
    }
}
