/*
 * Converts a DateTime to and from one fixed invariant-culture text form with seven fractional
 * digits and a literal Z, used for stored timestamps. Parsing reads the text as UTC and returns a
 * UTC value. Text that does not match that form yields DateTime.MinValue instead of an exception.
 */
using System;
using System.Globalization;

namespace Ralsanex.TestFlow.Persistency
{
    internal static class Utility
    {

        public static string GetSqLiteDateString(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff'Z'", CultureInfo.InvariantCulture);
        }

        public static DateTime GetDateFromSqLiteString(this string dateTime)
        {
            try
            {
                var returnDate = DateTime.ParseExact(dateTime, "yyyy-MM-dd'T'HH:mm:ss.fffffff'Z'", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                return returnDate;
            }
            catch (Exception)
            {
                 return new DateTime();
            }
        }
    }
}
