using System;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Formats and parses the values of OTDR measures as the instrument shows them: a number in the
    /// formatter's culture with a fixed count of decimals per kind of value, an accuracy symbol before
    /// it ("&gt;" for an underestimated value, "&lt;" for an overestimated one), and optionally its
    /// unit. A value that is not a number shows as "---" with its unit, as the NaN symbol without. The value types (Distance, Power,
    /// Reflectance...) find their provider here through <see cref="GetFormat"/>.
    /// </summary>
    public class OtdrFormatter : IFormatProvider
    {
        /// <summary>Text of a value that is not a number.</summary>
        public const string NoValue = "---";

        private static readonly OtdrFormatter invariantCulture = new OtdrFormatter(CultureInfo.InvariantCulture, CultureInfo.InvariantCulture, true);

        [ThreadStatic]
        private static OtdrFormatter currentFormatter;

        private readonly NumberFormatInfo numberFormat;

        /// <summary>
        /// A formatter that writes numbers as <paramref name="formatCulture"/> does. Distances are in
        /// meters when <paramref name="metric"/>, else in feet; the unit names are the same in every
        /// culture, so <paramref name="uiCulture"/> changes nothing here.
        /// </summary>
        public OtdrFormatter(CultureInfo formatCulture, CultureInfo uiCulture, bool metric)
        {
            this.numberFormat = (NumberFormatInfo)(formatCulture ?? CultureInfo.InvariantCulture).NumberFormat.Clone();
            this.Distance = new DistanceFormatProvider(this.numberFormat, metric ? Unit.m : Unit.ft);
            this.Loss = new ValueFormatProvider(this.numberFormat);
            this.Attenuation = new ValueFormatProvider(this.numberFormat);
            this.Power = new PowerFormatProvider(this.numberFormat);
            this.Reflectance = new ReflectanceFormatProvider(this.numberFormat);
            this.Orl = new OrlFormatProvider(this.numberFormat);
            this.Wavelength = new WavelengthFormatProvider(this.numberFormat);
            this.Pulse = new PulseFormatProvider(this.numberFormat);
            this.Rbs = new ValueFormatProvider(WithDecimals(this.numberFormat, 2));
            this.Ior = new ValueFormatProvider(WithDecimals(this.numberFormat, 6));
        }

        private static NumberFormatInfo WithDecimals(NumberFormatInfo numberFormat, int decimals)
        {
            var result = (NumberFormatInfo)numberFormat.Clone();
            result.NumberDecimalDigits = decimals;
            return result;
        }

        /// <summary>A formatter of the thread's current cultures, in meters (as the OLM application (064) makes one).</summary>
        public OtdrFormatter()
            : this(CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture, true)
        {
        }

        /// <summary>The formatter of the invariant culture, in meters.</summary>
        public static OtdrFormatter InvariantCulture
        {
            get { return invariantCulture; }
        }

        /// <summary>The formatter of this thread; by default one of the thread's current culture, in meters.</summary>
        public static OtdrFormatter CurrentFormatter
        {
            get
            {
                if (currentFormatter == null)
                {
                    currentFormatter = new OtdrFormatter(CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture, true);
                }
                return currentFormatter;
            }
            set { currentFormatter = value; }
        }

        public DistanceFormatProvider Distance { get; private set; }

        /// <summary>Whether distances are auto-formatted (the distance format's AutoFormat).</summary>
        public bool AutoFormatDistance
        {
            get { return this.Distance.AutoFormat; }
            set { this.Distance.AutoFormat = value; }
        }
        public ValueFormatProvider Loss { get; private set; }
        public ValueFormatProvider Attenuation { get; private set; }
        public PowerFormatProvider Power { get; private set; }
        public ReflectanceFormatProvider Reflectance { get; private set; }
        public OrlFormatProvider Orl { get; private set; }
        public WavelengthFormatProvider Wavelength { get; private set; }
        public PulseFormatProvider Pulse { get; private set; }
        /// <summary>Backscatter coefficients (2 decimals, as FormatRbs writes them) and indexes of refraction (6 decimals).</summary>
        public ValueFormatProvider Rbs { get; private set; }
        public ValueFormatProvider Ior { get; private set; }

        /// <summary>The unit distances are shown in; no unit (a view not given one yet, 064's link view page) keeps the current one.</summary>
        public Unit DistanceUnit
        {
            get { return this.Distance.Unit; }
            set { if (value != Unit.None) this.Distance.Unit = value; }
        }

        /// <summary>The provider of the asked type: one of this formatter's value providers, or its number format.</summary>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(NumberFormatInfo))
                return this.numberFormat;
            foreach (ValueFormatProvider provider in new ValueFormatProvider[] { this.Distance, this.Power, this.Reflectance, this.Orl, this.Wavelength, this.Pulse, this.Loss })
            {
                if (formatType == provider.GetType())
                    return provider;
            }
            return formatType.IsInstanceOfType(this) ? this : null;
        }

        #region Formatting

        // value with the decimals, the accuracy symbol and the unit; for NaN, NoValue with the unit, and the bare number
        // (which callers parse back with Convert.ToDouble) the culture's NaN symbol.
        private string Format(double value, int decimals, string accuracySymbol, string unit)
        {
            if (double.IsNaN(value))
                return unit == null ? this.numberFormat.NaNSymbol : NoValue + this.Loss.UnitSeparator + unit;
            string text = accuracySymbol + value.ToString("F" + decimals.ToString(CultureInfo.InvariantCulture), this.numberFormat);
            return unit == null ? text : text + this.Loss.UnitSeparator + unit;
        }

        private string Symbol(bool underEstimated, bool overEstimated)
        {
            return underEstimated ? this.Loss.UnderEstimatedSymbol : overEstimated ? this.Loss.OverEstimatedSymbol : string.Empty;
        }

        /// <summary>A loss or level difference in dB, 3 decimals.</summary>
        /// <summary>A loss, 3 decimals, the bare number (its callers parse it or add the dB themselves).</summary>
        public string FormatLoss(double loss)
        {
            return this.FormatLoss(loss, false, false);
        }

        public string FormatLoss(double loss, bool withUnit)
        {
            return this.FormatLoss(loss, false, withUnit);
        }

        public string FormatLoss(double loss, bool underEstimated, bool withUnit)
        {
            return this.Format(loss, 3, this.Symbol(underEstimated, false), withUnit ? "dB" : null);
        }

        /// <summary>A loss whose status may mark it underestimated, without its unit.</summary>
        public string FormatLoss(double loss, EventStatus status)
        {
            return this.FormatLoss(loss, status, false);
        }

        /// <summary>A loss whose status may mark it underestimated (an OLM link loss the callers mark questionable or uncertain).</summary>
        public string FormatLoss(double loss, EventStatus status, bool withUnit)
        {
            return this.FormatLoss(loss, (status & (EventStatus.UnderEstimatedLoss | EventStatus.Questionable | EventStatus.Uncertain)) != 0, withUnit);
        }

        /// <summary>A reflectance, 1 decimal, the bare number; a saturated (underestimated) one gets "&gt;".</summary>
        public string FormatReflectance(double reflectance, bool underEstimated)
        {
            return this.FormatReflectance(reflectance, underEstimated, false);
        }

        public string FormatReflectance(double reflectance, bool underEstimated, bool withUnit)
        {
            return this.Format(reflectance, 1, this.Symbol(underEstimated, false), withUnit ? "dB" : null);
        }

        public string FormatReflectance(double reflectance, EventStatus status)
        {
            return this.FormatReflectance(reflectance, status, true);
        }

        public string FormatReflectance(double reflectance, EventStatus status, bool withUnit)
        {
            bool underEstimated = (status & (EventStatus.Saturated | EventStatus.UnderEstimatedReflectance)) != 0;
            bool overEstimated = (status & EventStatus.OverEstimatedReflectance) == EventStatus.OverEstimatedReflectance;
            return this.Format(reflectance, 1, this.Symbol(underEstimated, overEstimated), withUnit ? "dB" : null);
        }

        /// <summary>A distance (m) in the formatter's distance unit, 4 decimals in km or miles, else 2, the bare number (its callers show the unit).</summary>
        public string FormatDistance(double distance)
        {
            return this.FormatDistance(distance, false);
        }

        public string FormatDistance(double distance, bool withUnit)
        {
            Unit unit = this.Distance.Unit;
            double value = double.IsNaN(distance) ? distance : Kernos.Convert.ToUnit(distance, Unit.m, unit);
            int decimals = unit == Unit.m || unit == Unit.ft ? 2 : DistanceFormatterNumberOfDigit;
            return this.Format(value, decimals, string.Empty, withUnit ? Kernos.Convert.ToString(unit, true) : null);
        }

        /// <summary>The decimals distances in km or miles are shown with: 4, or 5 when the OTDR catalog's test configuration asks for them.</summary>
        public static int DistanceFormatterNumberOfDigit { get; set; } = 4;

        /// <summary>The unit acquisition ranges are shown and typed in: the distance unit.</summary>
        public Unit RangeUnit
        {
            get { return this.Distance.Unit; }
        }

        /// <summary>An acquisition range (m) in the range unit, as a bare number rounded the standard way.</summary>
        public string FormatRange(double range)
        {
            return this.FormatRange(range, false, Mathematics.RoundType.Standard);
        }

        /// <summary>An acquisition range (m) in the range unit, rounded to the distance decimals the way asked.</summary>
        public string FormatRange(double range, bool withUnit, Mathematics.RoundType roundType)
        {
            Unit unit = this.RangeUnit;
            int decimals = unit == Unit.m || unit == Unit.ft ? 2 : DistanceFormatterNumberOfDigit;
            double value = double.IsNaN(range) ? range : Mathematics.RoundValue(Kernos.Convert.ToUnit(range, Unit.m, unit), decimals, roundType);
            return this.Format(value, decimals, string.Empty, withUnit ? Kernos.Convert.ToString(unit, true) : null);
        }

        /// <summary>An attenuation given in dB/m, shown in dB/km with 3 decimals.</summary>
        public string FormatAttenuation(double attenuation)
        {
            return this.FormatAttenuation(attenuation, true);
        }

        public string FormatAttenuation(double attenuation, bool withUnit)
        {
            return this.Format(attenuation * 1000.0, 3, string.Empty, withUnit ? "dB/km" : null);
        }

        /// <summary>An average loss: dB, 3 decimals.</summary>
        public string FormatAverageLoss(double averageLoss)
        {
            return this.FormatAverageLoss(averageLoss, true);
        }

        public string FormatAverageLoss(double averageLoss, bool withUnit)
        {
            return this.Format(averageLoss, 3, string.Empty, withUnit ? "dB" : null);
        }

        /// <summary>An optical return loss in dB, 2 decimals.</summary>
        /// <summary>An ORL, 2 decimals, the bare number (its callers parse it or add the dB themselves).</summary>
        public string FormatOrl(double orl)
        {
            return this.FormatOrl(orl, false);
        }

        public string FormatOrl(double orl, bool withUnit)
        {
            return this.Format(orl, 2, string.Empty, withUnit ? "dB" : null);
        }

        /// <summary>A power level in dBm, 2 decimals.</summary>
        public string FormatPower(double power)
        {
            return this.Format(power, 2, string.Empty, "dBm");
        }

        /// <summary>A power given in watts, shown in dBm with 2 decimals.</summary>
        public string FormatPowerAbsolute(double watts, ValueAccuracy accuracy, bool withUnit, bool withAccuracy)
        {
            double dbm = watts > 0 ? Kernos.Convert.ToUnit(watts, Unit.W, Unit.dBm) : double.NaN;
            string symbol = withAccuracy ? this.Symbol(accuracy == ValueAccuracy.UnderEstimated, accuracy == ValueAccuracy.OverEstimated) : string.Empty;
            return this.Format(dbm, 2, symbol, withUnit ? "dBm" : null);
        }

        /// <summary>An injection level in dB, 2 decimals.</summary>
        public string FormatInjectionLevel(double level)
        {
            return this.Format(level, 2, string.Empty, "dB");
        }

        /// <summary>The end of fiber detection threshold in dB, 1 decimal.</summary>
        public string FormatEndOfFiber(double endOfFiber, bool underEstimated, bool withUnit)
        {
            return this.Format(endOfFiber, 1, this.Symbol(underEstimated, false), withUnit ? "dB" : null);
        }

        /// <summary>How a wavelength is shown: in nm, or by its frequency in GHz (a DWDM channel).</summary>
        public enum WavelengthFormat
        {
            nm,
            GHz
        }

        /// <summary>
        /// A wavelength (m) in nm, or a frequency (Hz) in GHz with 1 decimal, after the prefix; a channel name is shown with
        /// the value in brackets.
        /// </summary>
        public string FormatWavelength(string prefix, string channelName, double frequency, double wavelength, WavelengthFormat format, FiberCode fiberCode, bool withUnit)
        {
            string text = format == WavelengthFormat.GHz ? this.Format(frequency / 1e9, 1, string.Empty, withUnit ? "GHz" : null) : this.FormatWavelength(wavelength, withUnit);
            return prefix + (string.IsNullOrEmpty(channelName) ? text : channelName + " (" + text + ")");
        }

        /// <summary>As above, with the unit, for no particular fiber code.</summary>
        public string FormatWavelength(string prefix, string channelName, Frequency frequency, double wavelength, WavelengthFormat format)
        {
            return this.FormatWavelength(prefix, channelName, (double)frequency, wavelength, format, FiberCode.Unknown, true);
        }

        /// <summary>A propagation delay (s) in ns below one microsecond, else in µs, 3 decimals; the unit used comes back.</summary>
        public string FormatPropagationDelay(double delay, bool withUnit, out Unit unit)
        {
            unit = Math.Abs(delay) < 1e-6 ? Unit.ns : Unit.us;
            double value = unit == Unit.ns ? delay * 1e9 : delay * 1e6;
            return this.Format(value, 3, string.Empty, withUnit ? (unit == Unit.ns ? "ns" : "\u00b5s") : null);
        }

        /// <summary>A wavelength given in m, shown in nm without decimals and without the unit, which callers add.</summary>
        public string FormatWavelength(double wavelength)
        {
            return this.FormatWavelength(wavelength, false);
        }

        public string FormatWavelength(double wavelength, bool withUnit)
        {
            return this.Format(wavelength * 1e9, 0, string.Empty, withUnit ? "nm" : null);
        }

        /// <summary>Wavelengths given in m, each as FormatWavelength writes it, joined by <paramref name="separator"/>; empty for none.</summary>
        public string FormatWavelengths(double[] wavelengths, bool withUnit, string separator)
        {
            return wavelengths == null ? string.Empty : string.Join(separator, Array.ConvertAll(wavelengths, w => this.FormatWavelength(w, withUnit)));
        }

        /// <summary>An optical frequency given in Hz, shown in THz with 3 decimals.</summary>
        public string FormatFrequency(double frequency)
        {
            return this.Format(frequency / 1e12, 3, string.Empty, "THz");
        }

        /// <summary>A pulse width given in s, as file names carry it: whole nanoseconds and "ns" (1e-6 gives "1000ns").</summary>
        public string FormatPulseForFilename(double pulse)
        {
            return Math.Round(pulse * 1e9).ToString(CultureInfo.InvariantCulture) + "ns";
        }

        public string FormatIor(double ior)
        {
            return this.Format(ior, 6, string.Empty, null);
        }

        /// <summary>A backscatter coefficient, 2 decimals, the bare number (its callers parse it or add the dB themselves).</summary>
        public string FormatRbs(double rbs)
        {
            return this.FormatRbs(rbs, false);
        }

        /// <summary>A backscatter coefficient, 2 decimals, in dB when <paramref name="withUnit"/>.</summary>
        public string FormatRbs(double rbs, bool withUnit)
        {
            return this.Format(rbs, 2, string.Empty, withUnit ? "dB" : null);
        }

        /// <summary>The short local date of a measurement; a UTC date is shown in local time.</summary>
        public string FormatDate(DateTime dateTime)
        {
            return (dateTime.Kind == DateTimeKind.Utc ? dateTime.ToLocalTime() : dateTime).ToShortDateString();
        }

        /// <summary>The short date of a date in UTC (a module's calibration date); a local date is turned to UTC first.</summary>
        public string FormatDateToUtc(DateTime dateTime)
        {
            return (dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime).ToShortDateString();
        }

        /// <summary>The local time of a measurement; a UTC time is shown in local time, with its offset when <paramref name="includeGmt"/>.</summary>
        public string FormatTime(DateTime dateTime, bool includeGmt)
        {
            if (dateTime.Kind != DateTimeKind.Utc)
                return dateTime.ToLongTimeString();
            DateTime localTime = dateTime.ToLocalTime();
            return includeGmt ? localTime.ToLongTimeString() + " GMT" + localTime.ToString("zzz") : localTime.ToLongTimeString();
        }

        /// <summary>An acquisition duration: its hours, minutes and seconds, the larger parts only when not zero ("1 min 30 s").</summary>
        public string FormatDuration(TimeSpan duration)
        {
            string seconds = duration.Seconds.ToString(CultureInfo.InvariantCulture) + " s";
            if (duration.TotalHours >= 1)
                return ((int)duration.TotalHours).ToString(CultureInfo.InvariantCulture) + " h " + duration.Minutes.ToString(CultureInfo.InvariantCulture) + " min " + seconds;
            return duration.Minutes > 0 ? duration.Minutes.ToString(CultureInfo.InvariantCulture) + " min " + seconds : seconds;
        }

        /// <summary>A helix factor in percent, 2 decimals.</summary>
        public string FormatHelixFactor(double helixFactor)
        {
            return this.Format(helixFactor, 2, string.Empty, "%");
        }

        public string FormatFiberCode(FiberCode fiberCode)
        {
            return fiberCode.ToString();
        }

        /// <summary>
        /// The core diameter of a fiber code in µm (9 for single mode B and C, 50 for multimode B, 62.5 for multimode D,
        /// 100, and 5 for the 50 and 62.5 µm unknowns), with the unit when <paramref name="withUnit"/>; any other code
        /// as FormatFiberCode writes it.
        /// </summary>
        public string FormatFiberCode(FiberCode fiberCode, bool withUnit)
        {
            double value;
            switch (fiberCode)
            {
                case FiberCode.FiberB:
                case FiberCode.FiberC:
                    value = 9;
                    break;
                case FiberCode.FiberA:
                    value = 50;
                    break;
                case FiberCode.FiberD:
                    value = 62.5;
                    break;
                case FiberCode.Unknown100:
                    value = 100;
                    break;
                case FiberCode.Unknown50:
                case FiberCode.Unknown62:
                    value = 5;
                    break;
                default:
                    return this.FormatFiberCode(fiberCode);
            }
            return this.Format(value, fiberCode == FiberCode.FiberD ? 1 : 0, string.Empty, withUnit ? "\u00b5m" : null);
        }

        /// <summary>A wavelength (m) in nm followed by its fiber code in brackets: "1310 nm (9 µm)".</summary>
        public string FormatWavelengthByFiberCode(double wavelength, FiberCode fiberCode, bool withUnit)
        {
            return this.FormatWavelength(wavelength, withUnit) + " (" + this.FormatFiberCode(fiberCode, withUnit) + ")";
        }

        /// <summary>An exact (tunable source) wavelength (m) in nm with 2 decimals.</summary>
        public string FormatExactWavelength(double wavelength, bool withUnit)
        {
            return this.Format(wavelength * 1e9, 2, string.Empty, withUnit ? "nm" : null);
        }

        /// <summary>An exact wavelength (m) in nm with 2 decimals followed by its fiber code in brackets.</summary>
        public string FormatExactWavelengthByFiberCode(double wavelength, FiberCode fiberCode, bool withUnit)
        {
            return this.FormatExactWavelength(wavelength, withUnit) + " (" + this.FormatFiberCode(fiberCode, withUnit) + ")";
        }

        /// <summary>The wavelength of a trace: its exact wavelength for a tunable source, else its nominal one.</summary>
        public string FormatWavelengthExactOrNot(SinglePulseTrace trace, bool withUnit)
        {
            return trace.TunableWavelength ? this.FormatExactWavelength(trace.ExactWavelength, withUnit) : this.FormatWavelength(trace.Wavelength, withUnit);
        }

        /// <summary>
        /// The wavelength of a trace after the prefix, with the unit: for a tunable source its channel name, frequency
        /// and exact wavelength; with a fiber code (not Unknown) the code in brackets.
        /// </summary>
        public string FormatWavelength(SinglePulseTrace trace, string prefix, FiberCode fiberCode)
        {
            string text = this.FormatWavelengthExactOrNot(trace, true);
            if (fiberCode != FiberCode.Unknown)
            {
                text += " (" + this.FormatFiberCode(fiberCode, true) + ")";
            }
            if (trace.TunableWavelength)
            {
                text = (string.IsNullOrEmpty(trace.ChannelName) ? string.Empty : trace.ChannelName + " - ") + this.FormatFrequency(trace.ExactFrequency, true) + " - " + text;
            }
            return prefix + text;
        }

        /// <summary>An optical frequency (Hz) in THz with 3 decimals, with the unit when <paramref name="withUnit"/>.</summary>
        public string FormatFrequency(double frequency, bool withUnit)
        {
            return this.Format(frequency / 1e12, 3, string.Empty, withUnit ? "THz" : null);
        }

        /// <summary>A pulse width (s) in whole ns below one microsecond, else in µs with 1 decimal; the unit used comes back.</summary>
        public string FormatPulse(double pulse)
        {
            Unit unit;
            return this.FormatPulse(pulse, false, out unit);
        }

        public string FormatPulse(double pulse, bool withUnit)
        {
            Unit unit;
            return this.FormatPulse(pulse, withUnit, out unit);
        }

        public string FormatPulse(double pulse, bool withUnit, out Unit unit)
        {
            bool nanoseconds = Math.Abs(pulse) < 1e-6;
            unit = nanoseconds ? Unit.ns : Unit.us;
            return nanoseconds
                ? this.Format(pulse * 1e9, 0, string.Empty, withUnit ? "ns" : null)
                : this.Format(pulse * 1e6, 1, string.Empty, withUnit ? "\u00b5s" : null);
        }

        #endregion

        #region Parsing

        /// <summary>How DoubleParse reads a value.</summary>
        public enum ParseOption
        {
            None,
            /// <summary>A value written with a negative exponent (1E-08) is already in the return unit.</summary>
            NegativeExponentDefaultReturnUnit
        }

        /// <summary>
        /// Reads a number written in <paramref name="inputUnit"/> (an accuracy symbol before it and a
        /// unit after it are allowed) and gives it in <paramref name="returnUnit"/>; "---" or the NaN
        /// symbol read as NaN.
        /// </summary>
        public static double DoubleParse(string s, IFormatProvider provider, Unit inputUnit, Unit returnUnit)
        {
            return DoubleParse(s, provider, inputUnit, returnUnit, ParseOption.None);
        }

        public static double DoubleParse(string s, IFormatProvider provider, Unit inputUnit, Unit returnUnit, ParseOption option)
        {
            double result;
            if (!TryDoubleParse(s, provider, inputUnit, returnUnit, option, out result))
            {
                throw new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a value.", s));
            }
            return result;
        }

        public static bool TryDoubleParse(string s, IFormatProvider provider, Unit inputUnit, Unit returnUnit, out double result)
        {
            return TryDoubleParse(s, provider, inputUnit, returnUnit, ParseOption.None, out result);
        }

        public static bool TryDoubleParse(string s, IFormatProvider provider, Unit inputUnit, Unit returnUnit, ParseOption option, out double result)
        {
            result = double.NaN;
            if (s == null)
            {
                return false;
            }
            NumberFormatInfo numberFormat = (provider == null ? null : provider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo) ?? NumberFormatInfo.CurrentInfo;
            string text = s.Trim();
            int space = text.IndexOf(' ');
            if (space > 0)
            {
                text = text.Substring(0, space);
            }
            text = text.TrimStart('<', '>');
            if (text == NoValue || text == numberFormat.NaNSymbol)
            {
                return true;
            }
            double value;
            if (!double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, numberFormat, out value))
            {
                return false;
            }
            bool inReturnUnit = option == ParseOption.NegativeExponentDefaultReturnUnit && text.IndexOf("E-", StringComparison.OrdinalIgnoreCase) >= 0;
            result = inReturnUnit || inputUnit == returnUnit ? value : Kernos.Convert.ToUnit(value, inputUnit, returnUnit);
            return true;
        }

        /// <summary>The digits of a precision written after a format letter ("3" of "N3"); empty when there are none.</summary>
        public static string ExtractPrecision(string precision, Unit scaledUnit)
        {
            if (string.IsNullOrEmpty(precision))
            {
                return string.Empty;
            }
            int length = 0;
            while (length < precision.Length && char.IsDigit(precision[length]))
            {
                length++;
            }
            return precision.Substring(0, length);
        }

        #endregion

        #region Providers

        /// <summary>
        /// A provider of the number format of one kind of value (the OFM model (171) reads its decimals).
        /// </summary>
        public class NumericFormatProviderBase : IFormatProvider
        {
            public NumericFormatProviderBase(NumberFormatInfo numberFormat)
            {
                this.NumberFormat = numberFormat;
            }

            public NumberFormatInfo NumberFormat { get; set; }

            public object GetFormat(Type formatType)
            {
                if (formatType == typeof(NumberFormatInfo))
                    return this.NumberFormat;
                return formatType.IsInstanceOfType(this) ? this : null;
            }
        }

        /// <summary>
        /// Formats one kind of value: the number format, the accuracy symbols and the separator
        /// between a number and its unit.
        /// </summary>
        public class ValueFormatProvider : NumericFormatProviderBase
        {
            public ValueFormatProvider(NumberFormatInfo numberFormat)
                : base(numberFormat)
            {
                this.UnderEstimatedSymbol = ">";
                this.OverEstimatedSymbol = "<";
                this.UnitSeparator = " ";
            }

            public string UnderEstimatedSymbol { get; set; }
            public string OverEstimatedSymbol { get; set; }
            public string UnitSeparator { get; set; }
        }

        /// <summary>Distances: the unit they are shown in and how many digits auto-formatting keeps.</summary>
        public class DistanceFormatProvider : ValueFormatProvider
        {
            public DistanceFormatProvider(NumberFormatInfo numberFormat, Unit unit)
                : base(numberFormat)
            {
                this.Unit = unit;
                this.AutoFormat = true;
                this.AutoFormatSignificantDigits = 6;
                this.MetersMaximumDecimalDigits = 2;
            }

            public Unit Unit { get; set; }
            public bool AutoFormat { get; set; }
            public int AutoFormatSignificantDigits { get; set; }
            public int MetersMaximumDecimalDigits { get; set; }
        }

        /// <summary>Powers: the significant digits of a value shown in watts.</summary>
        public class PowerFormatProvider : ValueFormatProvider
        {
            public PowerFormatProvider(NumberFormatInfo numberFormat)
                : base(numberFormat)
            {
                this.WattNumberSignificantDigits = 3;
            }

            public int WattNumberSignificantDigits { get; set; }
        }

        /// <summary>Wavelengths: the text of a wavelength that matches any.</summary>
        public class WavelengthFormatProvider : ValueFormatProvider
        {
            public WavelengthFormatProvider(NumberFormatInfo numberFormat)
                : base(numberFormat)
            {
                this.AnySymbol = "*";
            }

            public string AnySymbol { get; set; }
        }

        public class ReflectanceFormatProvider : ValueFormatProvider
        {
            public ReflectanceFormatProvider(NumberFormatInfo numberFormat)
                : base(numberFormat)
            {
            }
        }

        public class PulseFormatProvider : ValueFormatProvider
        {
            public PulseFormatProvider(NumberFormatInfo numberFormat)
                : base(numberFormat)
            {
            }
        }

        public class OrlFormatProvider : ValueFormatProvider
        {
            public OrlFormatProvider(NumberFormatInfo numberFormat)
                : base(numberFormat)
            {
            }
        }

        #endregion
    }
}
