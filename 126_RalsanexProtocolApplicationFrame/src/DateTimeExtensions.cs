/*
 * Turns a DateTime into whole seconds since the Unix epoch, measured in UTC.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public static class DateTimeExtensions
	{
		public static long ToInstrumentTimestamp(this DateTime value)
		{
			// The cast truncates toward zero, so 90.7 seconds past the epoch gives 90.
			return (long)(value.ToUniversalTime() - InstrumentMinimumDateTimeValue).TotalSeconds;
		}

		public static readonly DateTime InstrumentMinimumDateTimeValue = new DateTime(1970, 1, 1);
	}
}
