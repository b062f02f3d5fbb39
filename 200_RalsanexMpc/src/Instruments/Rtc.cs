/*
 * Converts between seconds since the start of 1970 and DateTime with integer day arithmetic,
 * treating every year divisible by four as a leap year.
 */
using System;

namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Provides helper methods for Real-Time Clock
    /// </summary>
    static class Rtc
    {
        /// <summary>
        /// Days before each month in a common year; index 12 holds the whole year, where the month
        /// search starts.
        /// </summary>
        private static long[] daysToMonth = new long[] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };

        /// <summary>
        /// Converts to date the number of seconds passed from base year (i.e. 1970)
        /// </summary>
        /// <param name="ticks">Number of seconds </param>
        public static DateTime TicksToUtcDateTime(long ticks)
        {
            // seconds
            var totalminutes = ticks / 60;
            
            long second = ticks - 60 * totalminutes;

            // minutes
            var totalhours = totalminutes / 60;
            
            long minute = totalminutes - 60 * totalhours;
            
            // hours
            var totaldays = totalhours / 24;
           
            long hour = totalhours - 24 * totaldays;

            // days 
            long dayssince1970 = totaldays + 365 + 366;
            
            // After adding 731 the count runs from the start of 1968, so each 1461-day cycle opens
            // with a leap year; this counts the leap days already passed.
            long numfouryears = dayssince1970 / (4 * 365 + 1);
           
            long extraday = dayssince1970 % (4 * 365 + 1);

            // Offset 60 is 1 March of the cycle's leap year, so that year's leap day has passed
            // too.
            if (extraday >= 60)
            {
                numfouryears++;
            }

            long year = (dayssince1970 - numfouryears) / 365;
            
            long dayofyear = dayssince1970 - year * 365 - numfouryears;
           
            // Inside the leap year the subtraction removed its own leap day, so it is added back.
            if (extraday <= 365 && extraday >= 60)
            {
                dayofyear++;
            }
            
            long yearssince1900 = year + 68;
            long month = 13;
            long monthsize = 366;
            
            while (dayofyear < monthsize)
            {
                month--;
                monthsize = daysToMonth[(int)month];

                if (month >= 2 && yearssince1900 % 4 == 0)
                {
                    monthsize += 1;
                }
            }

            // For ticks 0: 731 days, one leap day, year 2 after 1968 and dayofyear 0. The month
            // search stops at January, giving 1 January 1970 at midnight.
            return new DateTime((int)yearssince1900 + 1900, (int)month + 1, (int)(dayofyear - monthsize + 1), (int)hour, (int)minute, (int)second, DateTimeKind.Utc);
        }

        /// <summary>
        /// Converts date to the number of seconds passed from base year (i.e. 1970)
        /// </summary>
        public static long DateTimeToTicks(DateTime dt)
        {
            var month = dt.Month - 1;

            var year = dt.Year - 1900;

            var days = ((365 * (year - 70)) + daysToMonth[month]) + (dt.Day - 1);
            days += (year - 69) / 4;

            // 1972-03-01 gives 730 + 59 + 1 = 790.
            if (month >= 2 && year % 4 == 0)
            {
                days++;
            }

            return dt.Second + (60 * dt.Minute) + (3600 * dt.Hour) + (24 * 3600 * days);
        }
    }
}
