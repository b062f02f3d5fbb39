/*
 * Formats DateTime values as text in one of five fixed layouts, choosing a 24-hour or 12-hour
 * clock from the current culture. It also turns an elapsed instrument time into a local DateTime,
 * which the long date-time translator reuses.
 */
using System;
using System.Globalization;
using System.Linq;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices {
    public sealed class ValueTranslatorDateTimeWithoutMask : ValueTranslator<DateTime> {
        private static readonly DateTime BaseTime1970Utc = DateTimeExtensions.InstrumentMinimumDateTimeValue;

        public ValueTranslatorDateTimeWithoutMask(DateTimeFormat format) {
            DateTimeFormat = format;
            // The culture is read once, here; a long time pattern containing "H" means a 24-hour
            // clock, so en-US, with "h:mm:ss tt", gets the 12-hour layouts with an AM/PM
            // designator.
            Is24HourTime = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern.Contains("H");
        }

        private bool Is24HourTime { get; set; }
        
        private DateTimeFormat DateTimeFormat { get; set; }

        public override string ValueToString(DateTime dateTime) {
            switch (DateTimeFormat) {
                case DateTimeFormat.YearMonthDayHourMinuteSecond:
                    return dateTime.ToString(Is24HourTime ? "yyyy/MM/dd HH:mm:ss" : "yyyy/MM/dd hh:mm:ss tt");
                case DateTimeFormat.MonthDayHourMinuteSecond:
                    return dateTime.ToString(Is24HourTime ? "MM/dd HH:mm:ss" : "MM/dd hh:mm:ss tt");
                case DateTimeFormat.DayHourMinuteSecond:
                    // "%d\\d" prints the day of the month followed by a literal d, so day 5 at
                    // 14:03:09 becomes "5d 14:03:09".
                    return dateTime.ToString(Is24HourTime ? "%d\\d HH:mm:ss" : "%d\\d hh:mm:ss tt");
                case DateTimeFormat.HourMinuteSecond:
                    return dateTime.ToString(Is24HourTime ? "HH:mm:ss" : "hh:mm:ss tt");
                case DateTimeFormat.YearMonthDay:
                    return dateTime.ToString("yyyy/MM/dd");
                default:
                    throw new NotSupportedException(DateTimeFormat + " is not supported.");
            }
        }

        public static DateTime CreateDateTimeFromElapsedTimeSince1970Utc(long elapsedTime) {
            TimeSpan timeSpan = ValueTranslatorTimeSpanWithoutMask.CreateTimeSpanFromElapsedTime(elapsedTime);
            // The elapsed span is added to the instrument minimum date-time, and the sum is
            // converted with ToLocalTime.
            return (BaseTime1970Utc + timeSpan).ToLocalTime();
        }
    }
}
