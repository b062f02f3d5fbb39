/*
 * Formats a long elapsed instrument time as local date-time text in the same five layouts as the
 * DateTime translator. The value is first turned into a DateTime by that translator's static
 * helper, and then the format chosen at construction picks the pattern.
 */
using System;
using System.Globalization;

namespace Ralsanex.Protocol.Application.ModelServices {
    public sealed class ValueTranslatorLongDateTimeWithoutMask : ValueTranslator<long> {
        public ValueTranslatorLongDateTimeWithoutMask(DateTimeFormat format) {
            DateTimeFormat = format;
            // Unlike the DateTime translator, this checks the short time pattern, not the long
            // one, for "H" to pick the 24-hour clock.
            Is24HourTime = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("H");
        }

        private bool Is24HourTime { get; set; }
        
        private DateTimeFormat DateTimeFormat { get; set; }

        public override string ValueToString(long elapsedTime) {
            DateTime dateTime = ValueTranslatorDateTimeWithoutMask.CreateDateTimeFromElapsedTimeSince1970Utc(elapsedTime);

            switch (DateTimeFormat)
            {
                case DateTimeFormat.YearMonthDayHourMinuteSecond:
                    // "/" in these patterns is the culture's date separator, so the output may
                    // show another character there.
                    return dateTime.ToString(Is24HourTime ? "yyyy/MM/dd HH:mm:ss" : "yyyy/MM/dd hh:mm:ss tt");
                case DateTimeFormat.MonthDayHourMinuteSecond:
                    return dateTime.ToString(Is24HourTime ? "MM/dd HH:mm:ss" : "MM/dd hh:mm:ss tt");
                case DateTimeFormat.DayHourMinuteSecond:
                    return dateTime.ToString(Is24HourTime ? "%d\\d HH:mm:ss" : "%d\\d hh:mm:ss tt");
                case DateTimeFormat.HourMinuteSecond:
                    return dateTime.ToString(Is24HourTime ? "HH:mm:ss" : "hh:mm:ss tt");
                case DateTimeFormat.YearMonthDay:
                    return dateTime.ToString("yyyy/MM/dd");
                default:
                    throw new NotSupportedException(DateTimeFormat + " is not supported.");
            }
        }
    }
}
