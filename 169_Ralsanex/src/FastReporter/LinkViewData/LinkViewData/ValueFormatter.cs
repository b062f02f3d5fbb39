/*
 * Formats distances and numbers for the report using process-wide static settings. SetDistanceUnit
 * writes into the shared OtdrFormatter.CurrentFormatter, while the precision and formatting type
 * are held here. With Standard formatting or no precision, distances go through OtdrFormatter;
 * otherwise they are converted, rounded half away from zero and printed with the fixed precision.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using System;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class ValueFormatter
    {
       
        /// <summary>
        /// Shared by all callers in the process; null makes DisplayValueWithFormatting fall back to
        /// OtdrFormatter.
        /// </summary>
        private static int? positionOrLocationPrecision = 2;
       
        private static FormattingType displayType = FormattingType.Standard;
        public static void SetDistanceUnit(Unit distanceUnit)
        {
#pragma warning disable UAC051
            OtdrFormatter.CurrentFormatter.DistanceUnit = distanceUnit;
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
#pragma warning restore UAC051
        }
        public static void SetDistancePrecision(int? precision)
        {
            ValueFormatter.positionOrLocationPrecision = precision;
        }
        public static void SetFormattingType(FormattingType type)
        {
            displayType = type;
        }
       
        internal static string DisplayValueWithFormatting(double value, bool withDistanceUnit)
        {
            if (displayType == FormattingType.Standard || positionOrLocationPrecision == null)
            {
                return OtdrFormatter.CurrentFormatter.FormatDistance(value, withDistanceUnit);
            }
            // Example with precision 2: a converted value of 3.14159 rounds to 3.14 and prints as
            // "3.14". When requested, a space and the unit's ToString() text are then appended.
            double num = (double)FormatNumber(Kernos.Convert.ToUnit(value, 10000, (int)OtdrFormatter.CurrentFormatter.DistanceUnit), (int)positionOrLocationPrecision);
            string text = num.ToString("f" + positionOrLocationPrecision);
            if (withDistanceUnit)
            {
                text += " ";
                text += OtdrFormatter.CurrentFormatter.DistanceUnit.ToString();
            }
            return text;
        }

        internal static string FormatLoss(PhysicalEvent physicalEvent)
        {
            return OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.Loss, physicalEvent.Status);
        }

        /// <summary>
        /// NaN and infinities come back as NaN. Other values round half away from zero, so 2.5 with
        /// 0 digits gives 3 rather than the banker's 2.
        /// </summary>
        internal static double FormatNumber(double inputValue, int format)
        {
            if (inputValue.Equals(double.NaN) || double.IsInfinity(inputValue) || inputValue > double.MaxValue)
                return double.NaN;
            return Math.Round(inputValue, format, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// NaN and infinities give the current culture's NaN text. Other values print with exactly
        /// format decimals in the current culture; for example, 1.236 with 2 gives "1.24".
        /// </summary>
        public static string ConvertToString(double inputValue, int format)
        {
            if (inputValue.Equals(double.NaN) || double.IsInfinity(inputValue) || inputValue > double.MaxValue)
                return Convert.ToString(double.NaN);
            return inputValue.ToString("F" + format);
        }
    }
}
