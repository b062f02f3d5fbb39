/*
 * Turns seconds since the Unix epoch into a local DateTime.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public static class LongExtensions
	{
		public static DateTime ToInstrumentDateTime(this long value)
		{
			// ToLocalTime treats the Unspecified-kind epoch value as UTC.
			return DateTimeExtensions.InstrumentMinimumDateTimeValue.AddSeconds(value).ToLocalTime();
		}
	}
}
