/*
 * Converts between distance units, fiber type values, format providers and report text for OTDR
 * and iOLM measurements. Distance units map to short labels and are converted to or from meters
 * through Kernos.Convert.ToUnit. Digit counts come either from the formatter's distance text or
 * from whichever provider type is passed in. Fiber type is read from an iOLM measurement's first
 * OTDR parameter set, falling back to its mode flags.
 */
using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using static Ralsanex.Otdr.OtdrFormatter;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OtdrOlm
{
    public static class OtdrOlmConversionHelper
    {
        /// <summary>
        /// Bits a fiber type value may contain and still count as single-mode; see IsSingleMode.
        /// </summary>
        private const int SINGLE_MODE_FIBER_TYPES_MASK = 48;

        public static string GetLinkLengthUnit(Unit unit)
        {
            switch (unit)
            {
                case Unit.km:
                    return OtdrOlmConstants.KILOMETER;
                case Unit.m:
                    return OtdrOlmConstants.METERS;
                case Unit.mi:
                    return OtdrOlmConstants.MILES;
                case Unit.ft:
                    return OtdrOlmConstants.FEET;
                case Unit.kft:
                    return OtdrOlmConstants.KILOFEET;
                // Any unit not listed falls back to the same label as Unit.km.
                default:
                    return OtdrOlmConstants.KILOMETER;
            }
        }

        public static ushort GetSignificantDigitForLinkLength(double value)
        {
            ushort significantDigits = 0;
            // Counts the characters after the current culture's decimal separator in the
            // formatter's distance text: "12.345" gives 3. Text without that separator, including
            // text formatted with another culture's separator, gives 0.
            string decimalSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string[] seperator = { decimalSeperator };
            // StringSplitOptions.None keeps empty parts, so "12." splits into "12" and "" and
            // yields 0 digits; with several separators only the second part is counted.
            string[] values = OtdrFormatter.CurrentFormatter.FormatDistance(value, false).Split(seperator, StringSplitOptions.None);

            if (values.Length > 1)
            {
                significantDigits = (ushort)values[1].Length;
            }

            return significantDigits;
        }

        public static ushort GetSignificantDigit(IFormatProvider iFormatProvider)
        {
            // Tries the library formatter, then CultureInfo, then NumberFormatInfo; null or any
            // other provider keeps the default of 1.
            ushort decimalDigits = 1;
            NumericFormatProviderBase otdrFormatter = iFormatProvider as NumericFormatProviderBase;
            if (otdrFormatter != null)
            {
                decimalDigits = (ushort)otdrFormatter.NumberFormat.NumberDecimalDigits;
            }
            else
            {
                var cultureInfo = iFormatProvider as System.Globalization.CultureInfo;

                if (cultureInfo != null)
                {
                    decimalDigits = (ushort)cultureInfo.NumberFormat.NumberDecimalDigits;
                }
                else
                {
                    var numberFormatInfo = iFormatProvider as System.Globalization.NumberFormatInfo;
                    if (numberFormatInfo != null)
                    {
                        decimalDigits = (ushort)numberFormatInfo.NumberDecimalDigits;
                    }
                }
            }

            return decimalDigits;
        }

        /// <summary>
        /// Transforms the current value into meters.
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static double TransformValueToMeters(double currentValue, Unit unit)
        {
            return Kernos.Convert.ToUnit(currentValue, (int)unit, (int)Unit.m);
        }

        /// <summary>
        /// Inverse of TransformValueToMeters: the value is read as meters and expressed in the
        /// given unit.
        /// </summary>
        public static double TransformValueByMeters(double currentValue, Unit unit)
        {
            return Kernos.Convert.ToUnit(currentValue, (int)Unit.m, (int)unit);
        }

        public static bool IsSingleMode(FiberTypes fiberTypes)
        {
            // True only when every set bit lies within the mask: 16 gives 16 & 48 = 16, true,
            // while 17 gives 16, not 17, false. Zero also passes.
            return ((int)fiberTypes & SINGLE_MODE_FIBER_TYPES_MASK) == (int)fiberTypes;
        }

        public static FiberTypes GetMeasurementFiberTypes(IMeasurement measurement, bool isBidir, out OlmMeasurement measure)
        {
            if (isBidir)
            {
                // A direct cast, so a reader object of another type throws InvalidCastException;
                // only the A-to-B half is inspected.
                measure = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB;
            }
            else
            {
                measure = measurement.MeasurementReaderObject as OlmMeasurement;
            }
            // The out value is null here as well, so callers receive null alongside Unknown.
            if (measure == null)
            {
                return FiberTypes.Unknown;
            }

            var fiberType = FiberTypes.Unknown;
            var olmParameter = measure.OtdrParameters;
            // Per-parameter fiber data takes priority; the mode flags are read only when there are
            // no parameters. Both flags set gives Unknown, and multimode alone is reported as
            // MultiMode50.
            if (olmParameter != null && olmParameter.Count > 0)
            {
                fiberType = measure.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes;
            }
            else if (measure.IsMonoMode)
            {
                if (measure.IsMultiMode)
                {
                    fiberType = FiberTypes.Unknown;
                }
                else
                {
                    fiberType = FiberTypes.SingleMode;
                }
            }
            else if (measure.IsMultiMode)
            {
                fiberType = FiberTypes.MultiMode50;
            }

            
            return fiberType;
        }

        public static bool IsMultiModeMeasurement(IMeasure olmMeasure)
        {
            // Bidirectional measurements are judged by their A-to-B half; null or any other type
            // gives false.
            bool isMultiMode = false;
            OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
            if (olmMeasurement != null)
            {
                isMultiMode = olmMeasurement.IsMultiMode;
            }
            else
            {
                OlmBidirectionalMeasurement olmBiDirMeasurement = olmMeasure as OlmBidirectionalMeasurement;
                if (olmBiDirMeasurement != null)
                {
                    isMultiMode = olmBiDirMeasurement.MeasurementAB.IsMultiMode;
                }
            }

            return isMultiMode;
        }
    }
}
