/*
 * Converts TimeSpans to whole seconds and to zero-padded clock-style strings.
 */
using System;
using System.Globalization;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public static class TimeSpanExtensions
	{
		public static UInt32 ToInstrumentTimestamp(this TimeSpan value)
		{
			// The cast truncates, so 90.9 seconds gives 90.
			return (UInt32)value.TotalSeconds;
		}

		public static string ToADayHourMinuteSecondString(this TimeSpan value)
		{
			// Each part is padded to two digits: 1 day 2 h 3 min 4 s gives 01d02:03:04.
			return string.Format(DateTimeFormatInfo.CurrentInfo, "{0:d2}d{1:d2}:{2:d2}:{3:d2}", value.Days, value.Hours, value.Minutes, value.Seconds);
		}

		public static string ToHourMinuteSecondString(this TimeSpan value)
		{
			// Days are dropped, so the same span gives 02:03:04.
			return string.Format(DateTimeFormatInfo.CurrentInfo, "{0:d2}:{1:d2}:{2:d2}", value.Hours, value.Minutes, value.Seconds);
		}
	}
}
