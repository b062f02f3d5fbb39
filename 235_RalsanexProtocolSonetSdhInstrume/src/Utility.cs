namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	/// <summary>
	/// The Utility class contains helper methods that convert COM variants,
	/// such as the Currency type (returned as a System.Decimal scaled by 10000)
	/// and Int32 second counts, into Int64, UInt64, DateTime and TimeSpan values.
	/// </summary>
	public sealed class Utility
	{
		// ========================================================================
		#region Static variable initializer.
		// ========================================================================

		private static readonly DateTime BaseTime = new DateTime(1601, 1, 1);

		#endregion Static variable initializer.

		// ========================================================================
		#region Constructor and Destructor.
		// ========================================================================

		private Utility()
		{
		}

		#endregion Constructor and Destructor.
		
		// ========================================================================
		#region Static method declarations.
		// ========================================================================
		
		/// <summary>
		/// ConvertComCurrencyToInt64 will accept the Com generic variant type
		/// that is returned as Currency but is generated as a System.Decimal
		/// and convert the value into an Int64 that can be used internally.
		/// </summary>
		/// <param name="comVariant">The variant that is to be converted.</param>
		/// <returns>
		/// The internal Int64 value.
		/// </returns>
		public static long ConvertComCurrencyToInt64(object comVariant)
		{
			// A null variant yields 0 instead of throwing, so a missing Currency reads as zero.
			if(comVariant == null)
			{
				return(0);
			}
			else
			{
				// COM Currency arrives as a decimal scaled down by 10000, so multiplying restores
				// the raw 64-bit count. For example, 0.0005 becomes 5. The cast truncates any
				// fraction beyond four places.
				return ((long) ((decimal) comVariant * 10000));
			}
		}
		
		
		/// <summary>
		/// ConvertComCurrencyToUInt64 will accept the Com generic variant type
		/// that is returned as Currency but is generated as a System.Decimal
		/// and convert the value into a UInt64 that can be used internally.
		/// </summary>
		/// <param name="comVariant">The variant that is to be converted.</param>
		/// <returns>
		/// The internal UInt64 value.
		/// </returns>
		[System.CLSCompliant(false)]
		public static ulong ConvertComCurrencyToUInt64(object comVariant)
		{
			decimal convertedValue = (decimal) comVariant * 10000;
			// A negative raw value means the instrument sent an unsigned count whose top bit is
			// set, which read as a signed Currency.
			if(convertedValue < 0)
			{
				// This maps the signed value onto its two's complement unsigned equivalent. For
				// example, a raw -1 becomes ulong.MaxValue and a raw -2 becomes ulong.MaxValue -
				// 1.
				return((ulong)(ulong.MaxValue + convertedValue + 1));
			}
			else
			{
				return((ulong)convertedValue);
			}
		}
		
		/// <summary>
		/// The ConvertComCurrencyToInt64IfDecimal accepts an object
		/// and, if it is currency, converts it to an Int64; otherwise
		/// the object is returned unchanged.
		/// </summary>
		/// <param name="comVariant">The variant that is to be converted.</param>
		/// <returns>The converted Int64 value or the original object.</returns>
		public static object ConvertComCurrencyToInt64IfDecimal(object comVariant)
		{
			// Only decimal variants are treated as Currency; any other type passes through
			// untouched, so callers may get a boxed long or the original object.
			if(comVariant is decimal)
			{
				return(ConvertComCurrencyToInt64(comVariant));
			}
			else
			{
				return(comVariant);
			}
		}
		

		/// <summary>
		/// ConvertComCurrencyToDateTime will accept the Com generic variant type
		/// that is returned as Currency but was generated as a System.Decimal
		/// and convert the value into a System.DateTime object.
		/// </summary>
		/// <param name="comVariant">The variant that is to be converted.</param>
		/// <returns>
		/// The converted time as System.DateTime.
		/// </returns>
		public static DateTime ConvertComCurrencyToDateTime(object comVariant)
		{
			// The raw Currency count is taken as whole seconds since the 1601 base date.
			long lowValue = ConvertComCurrencyToInt64(comVariant);

			// There are 10,000,000 ticks per second, so 86400 yields midnight on 1601-01-02.
			return(BaseTime + new TimeSpan(lowValue * 10000000));
		}

		/// <summary>
		/// ConvertComCurrencyToDateTime will accept an Int64 that was intended
		/// to be a Currency equivalent value but was not able to be directly passed
		/// as a Currency and convert the value into a System.DateTime object.
		/// </summary>
		/// <param name="dateValue">The value that is to be converted.</param>
		/// <returns>
		/// The converted time as System.DateTime.
		/// </returns>
		public static DateTime ConvertComCurrencyToDateTime(long dateValue)
		{
			// This overload takes the raw seconds count directly and skips the Currency scaling.
			return(BaseTime + new TimeSpan(dateValue * 10000000));
		}
		
		/// <summary>
		/// ConvertInt32ToDateTime will accept the Com generic variant type
		/// that is returned as Int32 but was generated as an Int32 specifying
		/// the number of seconds since JAN 1, 1601 and convert the value into a
		/// System.DateTime object.
		/// </summary>
		/// <param name="comVariant">The variant that is to be converted.</param>
		/// <returns>
		/// The converted time as System.DateTime.
		/// </returns>
		public static DateTime ConvertInt32ToDateTime(object comVariant)
		{
			// The long literal forces 64-bit multiplication; an Int32 second count times
			// 10,000,000 would overflow in int arithmetic.
			return(BaseTime + new TimeSpan((int) comVariant * 10000000L));
		}

		
		/// <summary>
		/// ConvertComCurrencyToTimeSpan will accept the Com generic variant type
		/// that is returned as Currency but is generated as a System.Decimal
		/// and convert the value into a System.TimeSpan.
		/// </summary>
		/// <param name="comVariant">The variant that is to be converted.</param>
		/// <returns>
		/// System.TimeSpan.
		/// </returns>
		public static TimeSpan ConvertComCurrencyToTimeSpan(object comVariant)
		{
			long lowValue = ConvertComCurrencyToInt64(comVariant);

			// The same seconds-to-ticks scaling is used here, but the result is a duration with no
			// base date. For example, 90 becomes 00:01:30.
			return(new TimeSpan(lowValue * 10000000));
		}

		#endregion Static method declarations.
		
	}
}
