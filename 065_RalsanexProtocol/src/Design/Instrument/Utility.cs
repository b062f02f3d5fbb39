using System;
using System.Text;
using System.Collections;
using System.Globalization;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Provides utility classes for use by developers of Ralsanex.Protocol!
    /// Any public method in this class could be subject to major change
    /// in future versions.
	/// </summary>
    /// <version>2.6.0</version>
    /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/UtilityMembers/class[@name="Utility"]/*'/>
    public sealed class Utility
	{
        /// <summary>
        /// Every date conversion here counts seconds from this base.
        /// </summary>
        private static readonly DateTime BaseTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        private Utility() {}

        /// <summary>
        /// Gets the base date and time used by the COM date conversions.
        /// </summary>
        /// <returns>The base DateTime.</returns>
        public static DateTime GetBaseDateTime()
        {
            return BaseTime;
        }

        /// <summary>
        /// Analyzes the incoming COM data and converts it into an long value.
        /// </summary>
        /// <param name="comVariant">COM object to be analyzed.</param>
        /// <returns>Value in long format.</returns>
        /// <version>2.19</version>
        public static long ConvertComCurrencyToInt64(object comVariant)
        {
            // A boxed Int64 is taken as already scaled; any other non-null value must be a boxed
            // decimal, or the unbox throws.
            if (comVariant != null && comVariant.GetType().Equals(typeof(System.Int64)))
            {
                return (long)comVariant;
            }
            else if (comVariant != null)
            {
                // COM currency is a decimal with four implied fractional digits, so 1.2345 becomes
                // 12345.
                return (long)((decimal)comVariant * 10000);
            }
            else
            {
                return 0;
            }
        }

        public static decimal ConvertInt64ToDecimal(long value)
        {
            return value;
        }

        /// <summary>
        /// Analyzes the incoming COM data and converts it into an unsigned long value.
        /// </summary>
        /// <param name="comVariant">COM object to be analyzed.</param>
        /// <returns>Value in long format.</returns>
        /// <version>2.11.0</version>
        public static ulong ConvertComCurrencyToUInt64(object comVariant)
        {
            // A null argument throws here, unlike in the Int64 version.
            if (comVariant.GetType().Equals(typeof(System.UInt64)))
            {
                return (ulong)comVariant;
            }

            decimal convertedValue = (decimal)comVariant * 10000;
            // Negative values wrap as two's complement: -0.0001 scales to -1 and gives
            // ulong.MaxValue.
            if (convertedValue >= decimal.Zero)
                return (ulong)convertedValue;
            else
                return (ulong)((decimal)ulong.MaxValue + convertedValue + decimal.One);
        }

        /// <summary>
        /// Converts the incoming COM data to an Int64 value if the data type is a Decimal,
        /// otherwise the value is returned unchanged.
        /// </summary>
        /// <param name="comVariant">COM object to be converted.</param>
        /// <returns>Value in Int64 format or a valid object if the data type is not a Decimal.</returns>
        public static object ConvertComCurrencyToInt64IfDecimal(object comVariant)
        {
            // Only decimals are converted; an Int64 or any other type is returned unchanged.
            if (!comVariant.GetType().Equals(typeof(System.Decimal)))
            {
                return comVariant;
            }
            else
            {
                return ConvertComCurrencyToInt64(comVariant);
            }
        }

        /// <summary>
        /// Analyzes the incoming COM data and converts it into an DateTime value.
        /// </summary>
        /// <param name="comVariant">COM object to be analyzed.</param>
        /// <returns>Value in DateTime format.</returns>
        /// <version>2.6.0</version>
        public static DateTime ConvertComCurrencyToDateTime(object comVariant)
        {
            if (!comVariant.GetType().Equals(typeof(System.DateTime)))
            {
                // The scaled value counts seconds; times 10,000,000 it gives ticks, so 0.0060
                // gives 60 seconds past the base.
                return BaseTime + new TimeSpan(ConvertComCurrencyToInt64(comVariant) * 10000000);
            }

            return (DateTime)comVariant;
        }

        /// <summary>
        /// Converts number of seconds between the base time and this DateTime object to Datetime
        /// </summary>
        /// <param name="dateValue">The number of seconds from the Base DateTime</param>
        /// <returns>The COM value of the current DateTime object.</returns>
        /// <version>2.12</version>
        public static DateTime ConvertComCurrencyToDateTime(long dateValue)
        {
            // dateValue is whole seconds since the base; 86400 gives one day later.
            return BaseTime + new TimeSpan(dateValue * 10000000);
        }

        /// <summary>
        /// Converts the DateTime object to the COM data format.
        /// </summary>
        /// <returns>The COM value of the current DateTime object.</returns>
        /// <version>2.6.0</version>
        public static decimal ConvertDateTimeToComCurrency(DateTime dateTime)
        {
            // Keeps fractional seconds, whereas ConvertDateTimeToLong truncates them.
            return (decimal)(dateTime - BaseTime).TotalSeconds;
        }

        /// <summary>
        /// Converts the DateTime object to the COM data format.
        /// </summary>
        /// <returns>The COM value of the current DateTime object.</returns>
        /// <version>2.16</version>
        public static long ConvertDateTimeToLong(DateTime dateTime)
        {
            return (long)(dateTime - BaseTime).TotalSeconds;
        }

        /// <summary>
        /// Analyzes the incoming COM data and converts it into an DateTime value.
        /// </summary>
        /// <param name="comVariant">COM object to be analyzed.</param>
        /// <returns>Value in DateTime format.</returns>
        /// <version>2.6.0</version>
        public static DateTime ConvertInt32ToDateTime(object comVariant)
        {
            if (!comVariant.GetType().Equals(typeof(System.DateTime)))
            {
                // The 10000000L literal makes the multiply run in 64 bits; done in int, the
                // product would overflow after about 214 seconds.
                return BaseTime + new TimeSpan((int)comVariant * 10000000L);
            }

            return (DateTime)comVariant;
        }

        /// <summary>
        /// Converts a com currency object into a TimeSpan object
        /// </summary>
        /// <param name="comVariant">value to be analyzed</param>
        /// <returns>Value in TimeSpan format.</returns>
        /// <version>2.6.0</version>
        public static TimeSpan ConvertComCurrencyToTimeSpan(object comVariant)
        {
            if (!comVariant.GetType().Equals(typeof(System.TimeSpan)))
            {
                // Ticks are built from the scaled value, as in the DateTime conversion.
                return new TimeSpan(ConvertComCurrencyToInt64(comVariant) * 10000000);
            }
            else
            {
                return (TimeSpan)comVariant;
            }
        }

        /// <summary>
        /// Analyzes the incoming COM data and converts it into an array of bits.
        /// </summary>
        /// <param name="comVariant">COM object to be analyzed.</param>
        /// <param name="innerType">Type of COM variant value.</param>
        /// <returns>Value in BitArray format.</returns>
        /// <version>2.4.0</version>
        public static BitArray ConvertComCurrencyToBitArray(object comVariant, Type innerType)
        {
            BitArray result;

            if (!comVariant.GetType().Equals(typeof(System.Collections.BitArray)))
            {
                if (innerType.Equals(typeof(System.UInt64)))
                {
                    // Bits follow BitConverter byte order: on little-endian hosts bit 0 is the
                    // least significant bit.
                    ulong temp = ConvertComCurrencyToUInt64(comVariant);
                    //write to bit array, Low part,  high part
                    result = new BitArray(BitConverter.GetBytes( temp ));
                }
                else if (innerType.Equals(typeof(System.Int32)))
                {
                    // Direct unbox; the variant must be a boxed int or it throws.
                    int temp = (int)comVariant;

                    result = new BitArray(BitConverter.GetBytes( temp ));
                }
                else
                {
                    throw new NotSupportedException(
                        string.Format("Type {0} not supported by ConverComCurrencyToBitArray", innerType.ToString()));
                }

                return result;
            }
            else
            {
                return (BitArray)comVariant;
            }
        }

        /// <summary>
        /// Converts a string encoded in base 64 into to a readable string.
        /// </summary>
        /// <param name="stringBase64">Base 64 encoded string.</param>
        /// <returns>Readable string.</returns>
        /// <version>2.6.0</version>
        public static string ConvertFromBase64ToString(string stringBase64)
        {
            if(stringBase64 != null && stringBase64.Length > 0)
            {
                byte[] byteArray = Convert.FromBase64String(stringBase64);
                StringBuilder result = new StringBuilder();
                int lastGoodByte = -1;

                // Finds the last printable, non-space byte so trailing padding, nulls and spaces
                // are cut.
                for(int i = 0; i < byteArray.Length; i++)
                {
                    if(byteArray[i] != 0 && byteArray[i] > 0x20 && byteArray[i] != 0x7f)
                    {
                        lastGoodByte = i;
                    }
                }

                if(lastGoodByte >= 0)
                {
                    for(int i = 0; i <= lastGoodByte; i++)
                    {
                        // Control bytes and DEL inside the kept range become spaces; bytes above
                        // 0x7F map to Latin-1 characters.
                        if(byteArray[i] < 0x20 || byteArray[i] == 0x7f)
                        {
                            result.Append(" "); // Add a space
                        }
                        else
                        {
                            result.Append(Convert.ToChar(byteArray[i]));
                        }
                    }
                }

                return result.ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Formats a DateTime to display in 'Short Date' + 'Long time'
        /// </summary>
        public static string DateTimeToString(DateTime dateTime)
        {
            // Uses the UI culture, so the output text changes with the user's language settings.
            string dateTimeFormat = string.Format("{0} {1}", CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentUICulture.DateTimeFormat.LongTimePattern);
            return dateTime.ToString(dateTimeFormat);
        }

    }
}
