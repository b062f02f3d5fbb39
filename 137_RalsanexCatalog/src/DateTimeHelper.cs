/*
 * Formats a DateTime with the current culture's short or long date and time patterns, joins date
 * and time with one space, and trims any trailing whitespace from the result.
 */
using System;

namespace Ralsanex.Catalog
{
    public static class DateTimeHelper
    {
        public static string GetShortDateToString(DateTime dateTime)
        {
            return dateTime.ToShortDateString().TrimEnd();
        }

        public static string GetShortDateTimeToString(DateTime dateTime)
        {
            return (dateTime.ToShortDateString() + " " + dateTime.ToShortTimeString()).TrimEnd();
        }

        public static string GetLongDateToString(DateTime dateTime)
        {
            return dateTime.ToLongDateString().TrimEnd();
        }

        public static string GetShortDateLongTimeToString(DateTime dateTime)
        {
            return (dateTime.ToShortDateString() + " " + dateTime.ToLongTimeString()).TrimEnd();
        }
    }
}
