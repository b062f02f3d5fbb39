/*
 * Converts distances between metres and a chosen Unit, works out how many decimal digits to show,
 * and maps a Unit to its short label. The conversions delegate to the Kernos converter, and digit
 * counts come either from formatting a value or from a format provider.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using System;
using System.Globalization;

namespace Ralsanex.FastReporter.Ofm.FileProcessing
{
    internal static class OfmUnitConversion
    {
        internal static double TransformValueFromMeters(double valueInMeter, Unit unit)
          => Ralsanex.Kernos.Convert.ToUnit(valueInMeter, Unit.m, unit);

        /// <summary>
        /// Uses the same converter as TransformValueFromMeters with source and target swapped: the
        /// first argument is read in unit and the result is in metres.
        /// </summary>
        internal static double TransformValueToMeters(double valueInMeter, Unit unit)
            => Ralsanex.Kernos.Convert.ToUnit(valueInMeter, unit, Unit.m);

        /// <summary>
        /// Counts the characters after the first application decimal separator in the formatted
        /// distance. For example, "12.345" with "." splits into "12" and "345", giving 3. Text
        /// without the separator gives 0.
        /// </summary>
        internal static ushort GetNoOfSignificantDigitsForLinkLength(double value)
        {
            ushort significantDigit = 0;
            string separators = OfmServiceRepository.ApplicationSetting.NumberDecimalSeparator;
            string[] stringSeparators = new string[] { separators };
            string[] result = OtdrFormatter.CurrentFormatter.FormatDistance(value, false).Split(stringSeparators, StringSplitOptions.None);

            if (result.Length > 1)
            {
                significantDigit = System.Convert.ToUInt16(result[1].Length);
            }
            return significantDigit;
        }

        /// <summary>
        /// Case order matters because the first matching type wins. Null, or any other provider
        /// type, matches no case and gets one digit.
        /// </summary>
        internal static ushort GetSignificantDigit(IFormatProvider iFormatProvider)
        {
            switch (iFormatProvider)
            {
                case OtdrFormatter.NumericFormatProviderBase numericFormatProviderBase:
                    return System.Convert.ToUInt16(numericFormatProviderBase.NumberFormat.NumberDecimalDigits);
                case CultureInfo cultureInfo:
                    return System.Convert.ToUInt16(cultureInfo.NumberFormat.NumberDecimalDigits);
                case NumberFormatInfo numberFormatInfo:
                    return System.Convert.ToUInt16(numberFormatInfo.NumberDecimalDigits);
                default:
                    return OfmConstants.ONE_SIGNIFICANT_DIGIT;
            }
        }

        /// <summary>
        /// Any unit without a case falls back to the kilometre label.
        /// </summary>
        public static string GetLinkLengthUnit(Unit unit)
        {
            switch (unit)
            {
                case Unit.km:
                    return OfmConstants.KILOMETER;
                case Unit.m:
                    return OfmConstants.METERS;
                case Unit.mi:
                    return OfmConstants.MILES;
                case Unit.ft:
                    return OfmConstants.FEET;
                case Unit.kft:
                    return OfmConstants.KILO_FEET;
                default:
                    return OfmConstants.KILOMETER;
            }
        }
    }
}
