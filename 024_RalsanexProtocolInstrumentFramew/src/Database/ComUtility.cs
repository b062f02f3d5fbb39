using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Utility class for common functions dealing with COM formating.
    /// </summary>
    public sealed class ComUtility
    {
        //COM stated that the currency type is multiplied/divided using a constant of 10,000 when converting between decimal and currency types.
        //This is because COM currency uses a 64 bit fixed-point representation, with 15 digits before the decimal point and 4 digits after.
        //In order to convert a currency into a decimal we need to divide it by the constant, and, conversely multiply by 10,000 in order to convert
        //a decimal to a currency, which is what this method does.

        /// <summary>
        /// Method to convert from COM currency into type Int64.
        /// </summary>
        public static Int64 ConvertComCurrencyToInt64(Object comVariant)
        {
            // A value that is already Int64 is returned as is, without scaling by 10,000.
            if(comVariant.GetType().Equals(typeof(System.Int64)))
            {
                return (Int64)comVariant;
            }

            // Any non-Int64 value must unbox as Decimal or this cast throws InvalidCastException.
            // Example: 1.5m becomes 15000.
            return (Int64)((Decimal)comVariant * 10000);
        }

        /// <summary>
        /// Method to convert from COM currency into type TimeSpan
        /// </summary>
        public static TimeSpan ConvertComCurrencyToTimeSpan(Object comVariant)
        {
            if (comVariant.GetType().Equals(typeof(System.TimeSpan)))
            {
                return (TimeSpan)comVariant;
            }

            // The scaled Int64 is multiplied by 10,000,000 ticks per second, so a currency of 1.5
            // (15000) gives 150,000,000,000 ticks. Large values can overflow the Int64 silently in
            // an unchecked context.
            return new TimeSpan(ConvertComCurrencyToInt64(comVariant) * 10000000);
        }
    }
}
