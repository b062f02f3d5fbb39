/*
 * Turns raw values held in base units (meters, seconds and their combinations) into rounded
 * display strings with a unit label, and pulls doubles out of loosely typed objects. Scale factors
 * come from converting the number 1 between units with Ralsanex.Kernos.Convert.ToUnit. The alias
 * below puts that class in place of System.Convert, so the framework class has to be written out
 * as System.Convert. Most formatters return an empty string for NaN, and the ...Double variants
 * return NaN, so a missing measurement shows as a blank field. Numbers are written with the
 * invariant culture, so the decimal separator is a dot.
 */
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Runtime.CompilerServices;
using Convert = Ralsanex.Kernos.Convert;

namespace Com.Dorlerex.Models.SedaX.Converters
{
    /// <summary>
    /// Every member is static and no fields are kept, so calls do not depend on each other or on
    /// their order.
    /// </summary>
    internal static class Converter
    {
        /// <summary>
        /// Delegates to DistanceConverter with Unit.m, so 12.4 gives "12 m".
        /// </summary>
        internal static string LengthConverter(double LengthInMeters)
        {
            if (double.IsNaN(LengthInMeters))
                return string.Empty;

            return Converter.DistanceConverter(LengthInMeters, Unit.m);
        }

        internal static string DistanceConverter(double LengthInMeters, Unit ExpectedUnit)
        {
            // NaN and Unit.unknown return an empty string before the switch. Any other unit not
            // listed below also falls to the empty default.
            if (double.IsNaN(LengthInMeters) || ExpectedUnit == Unit.unknown)
                return string.Empty;

            switch (ExpectedUnit)
            {
                // Whole-unit labels round to zero decimals and use the default invariant format,
                // so 1234.6 with Unit.m gives "1235 m". Math.Round uses banker's rounding here, so
                // 2.5 becomes 2 and 3.5 becomes 4.
                case Unit.m:
                case Unit.ft:
                    return string.Format("{0} {1}", Math.Round(LengthInMeters, 0).ToString(CultureInfo.InvariantCulture), ExpectedUnit);

                // F3 keeps three fixed decimals and does not trim trailing zeros, so 2.5 with
                // Unit.km gives "2.500 km".
                case Unit.km:
                case Unit.kft:
                case Unit.mile:
                    return string.Format("{0} {1}", Math.Round(LengthInMeters, 3).ToString("F3", CultureInfo.InvariantCulture), ExpectedUnit);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Multiplies the coefficient by a picosecond factor divided by the product of two length
        /// factors, each taken by converting 1 through Convert.ToUnit. The result is rounded to two
        /// fixed decimals.
        /// </summary>
        internal static string CdCoefficientConverter(double coefficient)
        {
            if (double.IsNaN(coefficient))
                return string.Empty;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double pertkmToPerm = Convert.ToUnit(1, Unit.m, Unit.nm);
            double meterToKm = Convert.ToUnit(1, Unit.m, Unit.km);

            return Math.Round(coefficient * (ps2ToNanoMicro / (pertkmToPerm * meterToKm)), 2).ToString("F2", CultureInfo.InvariantCulture) + " ps/(nm.km)";
        }

        /// <summary>
        /// Decodes, as UTF-8, the bytes that Encoding.Default gives for the text. When
        /// Encoding.Default is UTF-8, the text comes back unchanged. A null argument makes GetBytes
        /// throw.
        /// </summary>
        internal static string ForceUtf8(string data)
        {
            var encodedBytes = System.Text.Encoding.Default.GetBytes(data);
            return System.Text.Encoding.UTF8.GetString(encodedBytes);
        }

        internal static DateTime DateTimeToIso8600DateTime(DateTime Input)
        {
            // Formats the value with the round-trip "o" pattern and parses it back with the
            // invariant culture, keeping the original kind.
            return DateTime.Parse(Input.ToString("o", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        #region Thresholds
        /// <summary>
        /// The threshold formatters have no NaN guard, so NaN passes through Math.Round and prints
        /// as "NaN ps". As an example, 0.456 gives "0.46 ps".
        /// </summary>
        internal static string PmdThresholdsDispersion(double ret)
        {
            return Math.Round(ret, 2).ToString("F2", CultureInfo.InvariantCulture) + " ps";
        }

        internal static string PmdThresholdsCoefficient(double ret)
        {
            // Uses the same two-decimal formatting with a per-root-kilometre label, so 0.1 gives
            // "0.10 ps/√km".
            return Math.Round(ret, 2).ToString("F2", CultureInfo.InvariantCulture) + " ps/√km";
        }

        /// <summary>
        /// Uses the same scaling as CdCoefficientConverter but rounds to four decimals and prints
        /// with 0.####, which drops trailing zeros. A scaled 0.0920 prints as "0.092 ps/(nm.km)",
        /// where the two-decimal version would print "0.09".
        /// </summary>
        internal static string CdCoefficientConverterForThreshold(double coefficient)
        {
            if (double.IsNaN(coefficient))
                return string.Empty;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double pertkmToPerm = Convert.ToUnit(1, Unit.m, Unit.nm);
            double meterToKm = Convert.ToUnit(1, Unit.m, Unit.km);
            double ComputedValue = Math.Round(coefficient * (ps2ToNanoMicro / (pertkmToPerm * meterToKm)), 4);

            return string.Format(CultureInfo.InvariantCulture, "{0:0.####}", ComputedValue) + " ps/(nm.km)";
        }

        #endregion

        /// <summary>
        /// DispersionConverterDouble already rounds to two decimals, and F2 then forces both digits
        /// to show, so 3.5 becomes "3.50 ps/nm".
        /// </summary>
        internal static string DispersionConverter(double coefficient)
        {
            if (double.IsNaN(coefficient))
                return string.Empty;

            return Converter.DispersionConverterDouble(coefficient).ToString("F2", CultureInfo.InvariantCulture) + " " + "ps/nm";
        }

        /// <summary>
        /// Numeric form for callers that need the value itself: it multiplies by the picosecond
        /// factor over the nanometre factor and rounds to two decimals.
        /// </summary>
        internal static double DispersionConverterDouble(double coefficient)
        {
            if (double.IsNaN(coefficient))
                return double.NaN;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double nm2toNano = Convert.ToUnit(1, Unit.m, Unit.nm);

            return Math.Round(coefficient * (ps2ToNanoMicro / nm2toNano), 2);
        }

        /// <summary>
        /// Divides by the nanometre factor twice, matching the squared nanometre in the label, and
        /// keeps four fixed decimals.
        /// </summary>
        internal static string DispersionSlopeConverter(double slope)
        {
            if (double.IsNaN(slope))
                return string.Empty;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double nm2toNano = Convert.ToUnit(1, Unit.m, Unit.nm);
            double micron = Convert.ToUnit(1, Unit.m, Unit.km);

            return Math.Round(slope * (ps2ToNanoMicro / (nm2toNano * nm2toNano)), 4).ToString("F4", CultureInfo.InvariantCulture) + " ps/nm²";
        }

        /// <summary>
        /// Divides the slope by the raw length in meters and then by the meter-to-kilometre factor.
        /// A zero length is not guarded, and the infinity or NaN from the division is printed
        /// rather than blanked.
        /// </summary>
        internal static string DispersionSlopeByLengthInMeterConverter(double slope, double LengthInMeters)
        {
            if (double.IsNaN(slope) || double.IsNaN(LengthInMeters))
                return string.Empty;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double nm2toNano = Convert.ToUnit(1, Unit.m, Unit.nm);
            double m2toKm = Convert.ToUnit(1, Unit.m, Unit.km);

            return Math.Round(slope / LengthInMeters * ((ps2ToNanoMicro) / (m2toKm) / (nm2toNano * nm2toNano)), 4).ToString("F4", CultureInfo.InvariantCulture) + " ps/(nm².km)";
        }

        /// <summary>
        /// Converts the length to kilometres through Convert.ToUnit first and divides the slope by
        /// it. The squared nanometre factor is then applied, with four fixed decimals.
        /// </summary>
        internal static string SlopeConverter(double slope, double LengthInMeters)
        {
            if (double.IsNaN(slope) || double.IsNaN(LengthInMeters))
                return string.Empty;

            double meterToKm = Convert.ToUnit(LengthInMeters, Unit.m, Unit.km);
            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double nm2toNano = Convert.ToUnit(1, Unit.m, Unit.nm);
            double m2toKm = Convert.ToUnit(1, Unit.m, Unit.km);

            return Math.Round(slope / meterToKm * ((ps2ToNanoMicro) / (nm2toNano * nm2toNano)), 4).ToString("F4", CultureInfo.InvariantCulture) + " ps/(nm².km)";
        }

        /// <summary>
        /// Rounds only and does not convert the value, so 12.3 gives "12.30 ns".
        /// </summary>
        internal static string ForcedTwoDigitsCoverter(double ret)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            return Math.Round(ret, 2).ToString("F2", CultureInfo.InvariantCulture) + " ns";
        }

        /// <summary>
        /// Converts a linear ratio to decibels with 10·log10, so 100 gives "20.00 dB" and 2 gives
        /// "3.01 dB". Math.Log10 returns negative infinity for zero and NaN for negative input, and
        /// these are printed, not blanked.
        /// </summary>
        internal static string SnrConverter(double ret)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            return Math.Round((10 * Math.Log10(ret)), 2).ToString("F2", CultureInfo.InvariantCulture) + " dB";
        }

        /// <summary>
        /// Scales by the picosecond factor over the product of the nanometre and kilometre factors.
        /// The 0.00 format always shows two decimals.
        /// </summary>
        internal static string CoefficientConverter(double Dispersion)
        {
            if (double.IsNaN(Dispersion))
                return string.Empty;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double nm2toNano = Convert.ToUnit(1, Unit.m, Unit.nm);
            double pertkmToPerm = Convert.ToUnit(1, Unit.m, Unit.km);
             
            double ComputedValue = Dispersion * (ps2ToNanoMicro / (nm2toNano * pertkmToPerm));
            ComputedValue = Math.Round(ComputedValue, 2);

            return $"{ComputedValue.ToString("0.00", CultureInfo.InvariantCulture)} ps/(nm.km)";
        }

        /// <summary>
        /// ComputedValue is set to NaN first, so the out parameter is assigned on the early-return
        /// path. Otherwise it receives the rounded number from CoefficientConverterDouble, which
        /// the string repeats with two decimals.
        /// </summary>
        internal static string CoefficientConverter(double Dispersion, double FiberLengthInMeters, out double ComputedValue)
        {
            ComputedValue = double.NaN;
            if (double.IsNaN(Dispersion) || double.IsNaN(FiberLengthInMeters))
                return string.Empty;

            return CoefficientConverterDouble(Dispersion, FiberLengthInMeters, out ComputedValue).ToString("0.00", CultureInfo.InvariantCulture) + " ps/(nm.km)";
        }

        /// <summary>
        /// Divides by the fiber length in meters before scaling, so doubling the length halves the
        /// result. Zero length is not guarded. The return value and ComputedValue carry the same
        /// rounded number.
        /// </summary>
        internal static double CoefficientConverterDouble(double Dispersion, double FiberLengthInMeters, out double ComputedValue)
        {
            ComputedValue = double.NaN;
            if (double.IsNaN(Dispersion) || double.IsNaN(FiberLengthInMeters))
                return double.NaN;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double nm2toNano = Convert.ToUnit(1, Unit.m, Unit.nm);
            double pertkmToPerm = Convert.ToUnit(1, Unit.m, Unit.km);

            ComputedValue = Dispersion / FiberLengthInMeters * (ps2ToNanoMicro / (nm2toNano * pertkmToPerm));
            ComputedValue = Math.Round(ComputedValue, 2);

            return ComputedValue;
        }

        /// <summary>
        /// The 0.### format drops trailing zeros after rounding to three decimals, so a converted
        /// 1310.500 shows as "1310.5 nm" and 1310.000 as "1310 nm".
        /// </summary>
        internal static string LambdaZeroConverter(double LambdaZero)
        {
            if (double.IsNaN(LambdaZero))
                return string.Empty;

            LambdaZero = Convert.ToUnit(LambdaZero, Unit.m, Unit.nm);
            LambdaZero = Math.Round(LambdaZero, 3);
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###}", LambdaZero) + " nm";
        }

        /// <summary>
        /// Shows at most one decimal. 21.04 prints as "21 °C", and 21.25, an exact binary midpoint,
        /// rounds to even as "21.2 °C".
        /// </summary>
        internal static string TemperatureConverter(double Temperature)
        {
            if (double.IsNaN(Temperature))
                return string.Empty;

            return string.Format(CultureInfo.InvariantCulture, "{0:0.#}", Math.Round(Temperature, 1)) + " °C";
        }

        /// <summary>
        /// Converts seconds to picoseconds before rounding, so the two decimals apply to the
        /// picosecond value.
        /// </summary>
        internal static string PmdConverter(double ret)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            ret = Convert.ToUnit(ret, Unit.s, Unit.ps);
            ret = Math.Round(ret, 2);
            return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ret) + " ps";
        }

        /// <summary>
        /// FitConverterDouble already rounds to two decimals. The label is the Unit.ps_per_nm
        /// member name written through string.Format.
        /// </summary>
        internal static string FitConverter(double ret)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            ret = FitConverterDouble(ret);
            return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ret) + string.Format(" {0}", Unit.ps_per_nm);
        }

        /// <summary>
        /// Converts seconds through the ps_per_nm unit and rounds to NumberOfDigits, which defaults
        /// to two.
        /// </summary>
        internal static double FitConverterDouble(double ret, int NumberOfDigits = 2)
        {
            if (double.IsNaN(ret))
                return double.NaN;

            ret = Convert.ToUnit(ret, Unit.s, Unit.ps_per_nm);
            ret = Math.Round(ret, NumberOfDigits);
            return ret;
        }

        /// <summary>
        /// Unlike its neighbours it neither checks for NaN nor rounds, so the full precision of
        /// Convert.ToUnit reaches the caller.
        /// </summary>
        internal static double RgdConverter(double ret)
        {
            return Convert.ToUnit(ret, Unit.s, Unit.ps_per_nm);
        }

        /// <summary>
        /// Shifts each entry by CenterWave in place and returns the same list instance, so the
        /// caller's list changes too. For example, [1550, 1552] with center 1551 becomes [-1, 1]. A
        /// null list throws when Count is read.
        /// </summary>
        internal static List<double> RebalanceAtCenterForRaw(double CenterWave, List<double> ListOfRGDs)
        {
            for (int OtherCounter = 0; OtherCounter < ListOfRGDs.Count; OtherCounter++)
                ListOfRGDs[OtherCounter] = ListOfRGDs[OtherCounter] - CenterWave;

            return ListOfRGDs;
        }

        /// <summary>
        /// Divides by the square root of the meter-to-kilometre factor, matching the √km in the
        /// label, and keeps four fixed decimals.
        /// </summary>
        internal static string PmdCoefficientConverter(double ret)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            double s2toNano = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double mtopm = Convert.ToUnit(1, Unit.m, Unit.km);

            ret = Math.Round(ret * (s2toNano / Math.Sqrt(mtopm)), 4);
            return ret.ToString("F4", CultureInfo.InvariantCulture) + " ps/√km";
        }

        /// <summary>
        /// Scales by the picosecond factor over the nanometre factor and keeps four fixed decimals.
        /// </summary>
        internal static string PmdSecondOrderConverter(double ret)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            double ps2ToNanoMicro = Convert.ToUnit(1, Unit.s2, Unit.ps);
            double nm2toNano = Convert.ToUnit(1, Unit.m, Unit.nm);

            ret = Math.Round(ret * (ps2ToNanoMicro / nm2toNano), 4);
            return ret.ToString("F4", CultureInfo.InvariantCulture) + " ps/nm";
        }

        /// <summary>
        /// Rounds to Digits decimals, zero by default, and uses the default invariant format, so
        /// trailing zeros are not padded.
        /// </summary>
        internal static string RangeConverter(double ret, int Digits = 0)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            ret = Convert.ToUnit(ret, Unit.m, Unit.nm);
            return (Math.Round(ret, Digits)).ToString(CultureInfo.InvariantCulture) + " " + "nm";
        }

        /// <summary>
        /// With zero digits the default format prints an integer such as "1550 nm". With more
        /// digits the F format pads, so a converted 1550.1 at two digits becomes "1550.10 nm".
        /// </summary>
        internal static string WavelengthConverter(double ret, int NumberOfDigits = 0)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            ret = Convert.ToUnit(ret, Unit.m, Unit.nm);

            if (NumberOfDigits == 0)
                return (Math.Round(ret, NumberOfDigits)).ToString(CultureInfo.InvariantCulture) + " " + "nm";
            else
                return (Math.Round(ret, NumberOfDigits)).ToString("F" + NumberOfDigits.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture) + " nm";
        }

        /// <summary>
        /// Same conversion and rounding as WavelengthConverter, returned as a number.
        /// </summary>
        internal static double WavelengthConverterDouble(double ret, int NumberOfDigits = 0)
        {
            if (double.IsNaN(ret))
                return double.NaN;

            ret = Convert.ToUnit(ret, Unit.m, Unit.nm);
            return Math.Round(ret, NumberOfDigits);
        }

        /// <summary>
        /// A digits value of -1 (the default) skips rounding and prints full precision. Any other
        /// value rounds first. The label is the NewUnit member name.
        /// </summary>
        internal static string FromTo(double ret, Unit OriginalUnit, Unit NewUnit, int digits = -1)
        {
            if (double.IsNaN(ret))
                return string.Empty;

            ret = Convert.ToUnit(ret, OriginalUnit, NewUnit);

            if (digits == -1)
                return (ret).ToString(CultureInfo.InvariantCulture) + string.Format(" {0}", NewUnit);
            else
                return (Math.Round(ret, digits)).ToString(CultureInfo.InvariantCulture) + string.Format(" {0}", NewUnit);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static double ExtractDouble(object suspiciousValue)
        {
            if (suspiciousValue == null)
                return double.NaN;

            try
            {
                return (double)suspiciousValue;
            }
            catch { }

            double ParsedValue = double.NaN;
            try
            {
                if (double.TryParse(suspiciousValue.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out ParsedValue))
                    return ParsedValue;

                // Reached only after the invariant parse fails. For strings, System.Convert parses
                // with the current culture, so the result can depend on regional settings.
                return System.Convert.ToDouble(suspiciousValue);
            }
            catch
            {
                try
                {
                    return Converter.ForceConvertToDouble(suspiciousValue.ToString());
                }
                catch { }
            }

            return double.NaN;
        }

        /// <summary>
        /// Runs the same sequence as ExtractDouble: unbox, invariant parse, System.Convert, then
        /// ForceConvertToDouble. Null input or total failure gives NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static double ExtractDoubleParanoidMode(object suspiciousValue)
        {
            if (suspiciousValue == null)
                return double.NaN;

            try
            {
                return (double)suspiciousValue;
            }
            catch { }

            double ParsedValue = double.NaN;
            try
            {
                if (double.TryParse(suspiciousValue.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out ParsedValue))
                    return ParsedValue;

                return System.Convert.ToDouble(suspiciousValue);
            }
            catch
            {
                try
                {
                    return Converter.ForceConvertToDouble(suspiciousValue.ToString());
                }
                catch { }
            }

            return double.NaN;
        }

        /// <summary>
        /// Keeps only digits, a leading minus and the first dot or comma (written as a dot), then
        /// converts with the invariant culture. As a trace, "-1,234.5 m" keeps the minus, turns the
        /// comma into a dot, and drops the later dot, the space and the letter. That leaves
        /// "-1.2345". An exponent letter is dropped too, so "1e5" becomes 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static double ForceConvertToDouble(string StringToAnalyse)
        {
            if (string.IsNullOrEmpty(StringToAnalyse))
                return double.NaN;

            if (StringToAnalyse.Equals("NaN", StringComparison.OrdinalIgnoreCase))
                return double.NaN;

            StringBuilder CleanedNumber = new StringBuilder();
            // Trimming first keeps a minus after leading spaces at position 0.
            StringToAnalyse = StringToAnalyse.Trim();
            bool DotFound = false;
            bool CommaFound = false;

            for (int Position = 0; Position < StringToAnalyse.Length; Position++)
            {
                char Current = StringToAnalyse[Position];

                // A minus anywhere but the first position is discarded, so "5-3" reads as 53. A
                // separator at position 0 is skipped, so ".5" reads as 5.
                if (Current >= '0' && Current <= '9')
                    CleanedNumber.Append(Current);
                else if (Position == 0 && Current == '-')
                    CleanedNumber.Append('-');
                else if (Position > 0 && Current == '.')
                {
                    // Only the first separator of either kind counts, so "1.2.3" reads as 1.23.
                    if (!(DotFound | CommaFound))
                    {
                        DotFound = true;
                        CleanedNumber.Append('.');
                    }
                }
                else if (Position > 0 && Current == ',' && !(DotFound | CommaFound))
                {
                    CommaFound = true;
                    CleanedNumber.Append('.');
                }
            }

            string NumberToConvert = CleanedNumber.ToString();
            // Empty when no digit or sign survived, for example for "abc".
            if (string.IsNullOrEmpty(NumberToConvert))
                return double.NaN;

            try
            {
                // A lone "-" survives cleaning but fails here, and the catch turns that into NaN.
                return System.Convert.ToDouble(NumberToConvert, CultureInfo.InvariantCulture);
            }
            catch
            {
                return double.NaN;
            }
        }
    }
}
