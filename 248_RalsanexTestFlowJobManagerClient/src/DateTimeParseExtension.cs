namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Globalization;

    /// <summary>
    /// DateTime parse extension.
    /// </summary>
    public static class DateTimeParseExtension
    {
        /// <summary>
        /// Parses to server date time.
        /// </summary>
        /// <param name="stringServerDate">The string server date.</param>
        /// <returns>DateTime value</returns>
        public static DateTime ParseServerDate(this string stringServerDate)
        {
            if (string.IsNullOrEmpty(stringServerDate))
            {
                // Null or empty input gives DateTime.MinValue instead of throwing.
                return default(DateTime);
            }

            // Only round-trip "o" text is accepted, e.g. "2020-01-02T03:04:05.0000000Z"; any other
            // layout throws FormatException, and RoundtripKind keeps the Utc, Local or Unspecified
            // kind.
            return DateTime.ParseExact(
                stringServerDate,
                "o",
                CultureInfo.InvariantCulture,
                DateTimeStyles.RoundtripKind);
        }
    }
}
