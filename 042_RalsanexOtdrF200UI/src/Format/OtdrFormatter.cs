using System;
using System.Globalization;
using System.Text;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.Threshold;

using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.F200.UI.Format
{
    /// <summary>	
    /// A class providing string formatting and unit conversion for OTDR-related strings.
    /// </summary>
    public static class OtdrFormatter
    {
        /// <summary>The no data string.</summary>
        private const string Dash = "- - -";

        /// <summary>Cultural information used for formatting attenuation values.</summary>
        static CultureInfo Attenuation;
        /// <summary>Cultural information used for formatting average loss values.</summary>
        static CultureInfo AverageLoss;
        /// <summary>Cultural information used for formatting connector loss values.</summary>
        static CultureInfo ConnectorLoss;
        /// <summary>Cultural information used for formatting loss difference values.</summary>
        static CultureInfo Delta;
        /// <summary>Cultural information used for formatting distance values.</summary>
        static CultureInfo Distance;
        /// <summary>Cultural information used for formatting duration values.</summary>
        static CultureInfo Duration;
        /// <summary>Cultural information used for formatting end of fiber values.</summary>
        static CultureInfo EndOfFiber;
        /// <summary>Cultural information used for formatting fiber section attenuation values.</summary>
        static CultureInfo FiberSectionAttenuation;
        /// <summary>Cultural information used for formatting Helix Factor values.</summary>
        static CultureInfo HelixFactor;
        /// <summary>Cultural information used for formatting Injection Level for Attenuation values.</summary>
        static CultureInfo InjectionLevelForAttenuation;
        /// <summary>Cultural information used for formatting index of refraction values.</summary>
        static CultureInfo Ior;
        /// <summary>Cultural information used for formatting loss values.</summary>
        static CultureInfo Loss;
        /// <summary>Cultural information used for formatting optical return loss values.</summary>
        static CultureInfo Orl;
        /// <summary>Cultural information used for formatting power values.</summary>
        static CultureInfo Power;
        /// <summary>Cultural information used for formatting reflective backscatter values.</summary>
        static CultureInfo Rbs;
        /// <summary>Cultural information used for formatting reflectance values.</summary>
        static CultureInfo Reflectance;
        /// <summary>Cultural information used for formatting span length values.</summary>
        static CultureInfo SpanLength;
        /// <summary>Cultural information used for formatting span loss values.</summary>
        static CultureInfo SpanLoss;
        /// <summary>Cultural information used for formatting span orl values.</summary>
        static CultureInfo SpanOrl;
        /// <summary>Cultural information used for formatting splice loss values.</summary>
        static CultureInfo SpliceLoss;
        /// <summary>Cultural information used for formatting wavelength values.</summary>
        static CultureInfo Wavelength;

        /// <summary>The distance unit to convert to when formatting.</summary>
        static Unit DistanceUnitLocal = Unit.km;
        /// <summary>The duration unit to convert to when formatting.</summary>
        static Unit DurationUnitLocal = Unit.ns;

        /// <summary>Static constructor to provide culturs with special behaviors.</summary>
        static OtdrFormatter()
        {
            // The current culture is cloned because its NumberFormat may be read-only and is
            // shared with the rest of the process; every setting below changes only this copy. The
            // culture is captured once, when the type is first used, so later changes to the
            // thread culture do not reach these formatters.
            CultureInfo defaultCulture = CultureInfo.CurrentCulture.Clone() as CultureInfo;
            // With an empty NaN symbol, any formatter below that does not set its own NaN symbol
            // prints NaN as an empty string. The separators and group sizes still come from the
            // user's culture.
            defaultCulture.NumberFormat.NaNSymbol = string.Empty;

            // Each formatter is cloned separately from the base so that changing one value's
            // decimals or symbols never leaks into another. A "{0:F}" format with no precision
            // takes its digit count from NumberDecimalDigits, so 0.35 prints as "0.350" here.
            Attenuation = defaultCulture.Clone() as CultureInfo;
            Attenuation.NumberFormat.NumberDecimalDigits = 3;

            AverageLoss = defaultCulture.Clone() as CultureInfo;
            AverageLoss.NumberFormat.NumberDecimalDigits = 3;
            // Loss-type values print the dash for NaN and for both infinities, so a missing or
            // unbounded reading shows as "- - -" instead of a number.
            AverageLoss.NumberFormat.NaNSymbol = Dash;
            AverageLoss.NumberFormat.NegativeInfinitySymbol = Dash;
            AverageLoss.NumberFormat.PositiveInfinitySymbol = Dash;

            ConnectorLoss = defaultCulture.Clone() as CultureInfo;
            ConnectorLoss.NumberFormat.NumberDecimalDigits = 3;
            ConnectorLoss.NumberFormat.NaNSymbol = Dash;
            ConnectorLoss.NumberFormat.NegativeInfinitySymbol = Dash;
            ConnectorLoss.NumberFormat.PositiveInfinitySymbol = Dash;

            Delta = defaultCulture.Clone() as CultureInfo;
            Delta.NumberFormat.NumberDecimalDigits = 3;

            Distance = defaultCulture.Clone() as CultureInfo;
            // This starting value of four digits is overwritten whenever DistanceUnit is set,
            // because that setter writes to this same shared instance.
            Distance.NumberFormat.NumberDecimalDigits = 4;

            Duration = defaultCulture.Clone() as CultureInfo;
            // Zero digits only affects "{0:F}" formats. FormatPulse uses the custom pattern "0.#",
            // which ignores this setting.
            Duration.NumberFormat.NumberDecimalDigits = 0;

            EndOfFiber = defaultCulture.Clone() as CultureInfo;
            EndOfFiber.NumberFormat.NumberDecimalDigits = 3;
            EndOfFiber.NumberFormat.NaNSymbol = Dash;
            EndOfFiber.NumberFormat.NegativeInfinitySymbol = Dash;
            EndOfFiber.NumberFormat.PositiveInfinitySymbol = Dash;

            FiberSectionAttenuation = defaultCulture.Clone() as CultureInfo;
            FiberSectionAttenuation.NumberFormat.NumberDecimalDigits = 3;

            HelixFactor = defaultCulture.Clone() as CultureInfo;
            HelixFactor.NumberFormat.NumberDecimalDigits = 2;

            InjectionLevelForAttenuation = defaultCulture.Clone() as CultureInfo;
            InjectionLevelForAttenuation.NumberFormat.NumberDecimalDigits = 1;

            Ior = defaultCulture.Clone() as CultureInfo;
            // The index of refraction is shown to six places, so 1.4682 prints as "1.468200".
            Ior.NumberFormat.NumberDecimalDigits = 6;

            Loss = defaultCulture.Clone() as CultureInfo;
            Loss.NumberFormat.NumberDecimalDigits = 3;
            Loss.NumberFormat.NaNSymbol = Dash;
            Loss.NumberFormat.NegativeInfinitySymbol = Dash;
            Loss.NumberFormat.PositiveInfinitySymbol = Dash;

            Orl = defaultCulture.Clone() as CultureInfo;
            Orl.NumberFormat.NumberDecimalDigits = 2;
            // Using "<" as the negative sign makes a negative ORL print as a bound, so -45.3
            // prints as "<45.30" with no minus sign.
            Orl.NumberFormat.NegativeSign = "<";
            Orl.NumberFormat.NaNSymbol = Dash;
            Orl.NumberFormat.NegativeInfinitySymbol = Dash;
            Orl.NumberFormat.PositiveInfinitySymbol = Dash;

            Power = defaultCulture.Clone() as CultureInfo;
            Power.NumberFormat.NumberDecimalDigits = 3;

            Rbs = defaultCulture.Clone() as CultureInfo;
            Rbs.NumberFormat.NumberDecimalDigits = 2;

            Reflectance = defaultCulture.Clone() as CultureInfo;
            Reflectance.NumberFormat.NumberDecimalDigits = 1;
            Reflectance.NumberFormat.NaNSymbol = Dash;
            Reflectance.NumberFormat.NegativeInfinitySymbol = Dash;
            Reflectance.NumberFormat.PositiveInfinitySymbol = Dash;

            SpanLength = defaultCulture.Clone() as CultureInfo;
            SpanLength.NumberFormat.NumberDecimalDigits = 4;

            SpanLoss = defaultCulture.Clone() as CultureInfo;
            SpanLoss.NumberFormat.NumberDecimalDigits = 3;
            SpanLoss.NumberFormat.NaNSymbol = Dash;
            SpanLoss.NumberFormat.NegativeInfinitySymbol = Dash;
            SpanLoss.NumberFormat.PositiveInfinitySymbol = Dash;

            SpanOrl = defaultCulture.Clone() as CultureInfo;
            SpanOrl.NumberFormat.NumberDecimalDigits = 2;
            // The "<" rule is the same one applied to Orl above, so span ORL and event ORL read
            // alike.
            SpanOrl.NumberFormat.NegativeSign = "<";
            SpanOrl.NumberFormat.NaNSymbol = Dash;
            SpanOrl.NumberFormat.NegativeInfinitySymbol = Dash;
            SpanOrl.NumberFormat.PositiveInfinitySymbol = Dash;

            SpliceLoss = defaultCulture.Clone() as CultureInfo;
            SpliceLoss.NumberFormat.NumberDecimalDigits = 3;
            SpliceLoss.NumberFormat.NaNSymbol = Dash;
            SpliceLoss.NumberFormat.NegativeInfinitySymbol = Dash;
            SpliceLoss.NumberFormat.PositiveInfinitySymbol = Dash;

            Wavelength = defaultCulture.Clone() as CultureInfo;
            // Wavelengths are shown in whole nanometres, so 1.31e-6 m becomes 1310 nm and prints
            // as "1310".
            Wavelength.NumberFormat.NumberDecimalDigits = 0;
        }

        /// <summary>Gets the formatter used for attenuation values.</summary>
        public static CultureInfo AttenuationFormatter
        {
            // This returns the shared instance rather than a copy, so any caller that formats with
            // it picks up the same digits and dash rules as the methods below.
            get { return Attenuation; }
        }
        /// <summary>Gets the formatter used for average loss values.</summary>
        public static CultureInfo AverageLossFormatter
        {
            get { return AverageLoss; }
        }
        /// <summary>Gets the formatter used for connector loss values.</summary>
        public static CultureInfo ConnectorLossFormatter
        {
            get { return ConnectorLoss; }
        }
        /// <summary>Gets the formatter used for loss difference values.</summary>
        public static CultureInfo DeltaFormatter
        {
            get { return Delta; }
        }
        /// <summary>Gets the formatter used for distance values.</summary>
        public static CultureInfo DistanceFormatter
        {
            // This is the same instance whose digit count the DistanceUnit setter changes, so what
            // it prints follows the last unit that was set.
            get { return Distance; }
        }
        /// <summary>Gets the formatter used for duration values.</summary>
        public static CultureInfo DurationFormatter
        {
            get { return Duration; }
        }
        /// <summary>Gets the formatter used for end of fiber values.</summary>
        public static CultureInfo EndOfFiberFormatter
        {
            get { return EndOfFiber; }
        }
        /// <summary>Gets the formatter used for fiber section attenuation values.</summary>
        public static CultureInfo FiberSectionAttenuationFormatter
        {
            get { return FiberSectionAttenuation; }
        }
        /// <summary>Gets the formatter used for Helix Factor values.</summary>
        public static CultureInfo HelixFactorFormatter
        {
            get { return HelixFactor; }
        }
        /// <summary>Gets the formatter used for Injection Level for Attenuation values.</summary>
        public static CultureInfo InjectionLevelForAttenuationFormatter
        {
            get { return InjectionLevelForAttenuation; }
        }
        /// <summary>Gets the formatter used for index of refraction values.</summary>
        public static CultureInfo IorFormatter
        {
            get { return Ior; }
        }
        /// <summary>Gets the formatter used for loss values.</summary>
        public static CultureInfo LossFormatter
        {
            get { return Loss; }
        }
        /// <summary>Gets the formatter used for optical return loss values.</summary>
        public static CultureInfo OrlFormatter
        {
            get { return Orl; }
        }
        /// <summary>Gets the formatter used for power values.</summary>
        public static CultureInfo PowerFormatter
        {
            get { return Power; }
        }
        /// <summary>Gets the formatter used for reflective backscatter values.</summary>
        public static CultureInfo RbsFormatter
        {
            get { return Rbs; }
        }
        /// <summary>Gets the formatter used for reflectance values.</summary>
        public static CultureInfo ReflectanceFormatter
        {
            get { return Reflectance; }
        }
        /// <summary>Gets the formatter used for span length values.</summary>
        public static CultureInfo SpanLengthFormatter
        {
            get { return SpanLength; }
        }
        /// <summary>Gets the formatter used for span loss values.</summary>
        public static CultureInfo SpanLossFormatter
        {
            get { return SpanLoss; }
        }
        /// <summary>Gets the formatter used for span optical return loss values.</summary>
        public static CultureInfo SpanOrlFormater
        {
            get { return SpanOrl; }
        }
        /// <summary>Gets the formatter used for splice loss values.</summary>
        public static CultureInfo SpliceLossFormatter
        {
            get { return SpliceLoss; }
        }
        /// <summary>Gets the formatter used for wavelength values.</summary>
        public static CultureInfo WavelengthFormatter
        {
            get { return Wavelength; }
        }

        /// <summary>Gets the formatter used for specified fiber code.</summary>
        /// <param name="fiberCode">The fiber code.</param>
        /// <returns>Returns the formatter used for specified fiber code.</returns>
        public static CultureInfo GetFiberCodeFormatter(FiberCode fiberCode)
        {
            // A new culture is built on every call and is never cached. It does not take the empty
            // NaN symbol from the static constructor.
            CultureInfo defaultCulture = CultureInfo.CurrentCulture.Clone() as CultureInfo;

            // Only 62.5 µm needs a decimal place. Every other fibre code maps to a whole number,
            // so 9 prints as "9" rather than "9.0".
            if (fiberCode == FiberCode.FiberD)
                defaultCulture.NumberFormat.NumberDecimalDigits = 1;
            else
                defaultCulture.NumberFormat.NumberDecimalDigits = 0;

            return defaultCulture;
        }

        /// <summary>Gets or sets the distance unit to use in string formatting and unit conversion functions.</summary>
        /// <exception cref="ArgumentException">Thrown when a supplied data value is out of range.</exception>
        /// <value>The default distance unit is Kilometer.</value>
        [CLSCompliant(false)]
        public static Unit DistanceUnit
        {
            get { return DistanceUnitLocal; }
            set {
                // Only Feet, Kilometer and Mile are accepted; any other unit throws
                // ArgumentException before any state changes. This keeps both Distance and
                // DistanceUnitLocal unchanged when the value is rejected.
                switch (value) {
                    case Unit.ft:
                    case Unit.km:
                    case Unit.mi:
                        break;
                    default:
                        throw new ArgumentException();
                }

                // The decimal count is set before the unit is stored. Any formatting that runs
                // between these two steps would use the new digit count with the old unit.
                Unit distanceUnit = value;
                switch (distanceUnit) {
                    case Unit.m:
                        Distance.NumberFormat.NumberDecimalDigits = 3;
                        break;

                    case Unit.km:
                    case Unit.ft:
                    case Unit.mi:
                        // Four places keep metre-level detail in the accepted units: 1234.5 m is
                        // shown as "1.2345" km.
                        Distance.NumberFormat.NumberDecimalDigits = 4;
                        break;

                    default:
                        Distance.NumberFormat.NumberDecimalDigits = 0;
                        break;
                }

                // This is process-wide state. Every distance, range and span-length call made
                // after this point converts to the new unit.
                DistanceUnitLocal = value;
            }
        }

        /// <summary>Gets or sets the duration unit to use in string formatting and unit conversion functions.</summary>
        /// <value>The default duration unit is Nanosecond.</value>
        [CLSCompliant(false)]
        public static Unit DurationUnit
        {
            get { return DurationUnitLocal; }
            // No check is made here, unlike DistanceUnit. The stored unit is passed straight on to
            // the conversion in FormatPulse.
            set { DurationUnitLocal = value; }
        }

        /// <summary>Formats the attenuation value to a number-only string.</summary>
        /// <param name="attenuation">The attenuation value.</param>
        /// <returns>Returns a formatted string representing the attenuation value.</returns>
        public static string FormatAttenuation(double attenuation)
        {
            return FormatAttenuation(attenuation, false);
        }
        /// <summary>	
        /// Formats the attenuation value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="attenuation">The attenuation value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB/km") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the attenuation value.</returns>
        public static string FormatAttenuation(double attenuation, bool includeUnit)
        {
            // The unit is added only for finite values, so a missing reading comes out as the bare
            // NaN text instead of being followed by "dB/km".
            if (includeUnit && !double.IsNaN(attenuation) && !double.IsInfinity(attenuation))
                return string.Format(Attenuation, "{0:F} {1}/{2}", attenuation * 1000d,
                                     Convert.UnitToString((int)Unit.dB, true),
                                     Convert.UnitToString((int)Unit.km, true));
            return string.Format(Attenuation, "{0:F}", attenuation * 1000d);
        }

        /// <summary>Formats the average loss value to a number-only string.</summary>
        /// <param name="averageLoss">The average loss value.</param>
        /// <returns>Returns a formatted string representing the average loss value.</returns>
        public static string FormatAverageLoss(double averageLoss)
        {
            // The one-argument overload calls FormatAttenuation, not the two-argument
            // FormatAverageLoss, so no DistanceUnit conversion or zero check is applied on this
            // path.
            return FormatAttenuation(averageLoss, false);
        }
        /// <summary>	
        /// Formats the average loss value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="averageLoss">The average loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB/km") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the average loss value.</returns>
        public static string FormatAverageLoss(double averageLoss, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(averageLoss) && !double.IsInfinity(averageLoss)) {
                // Zero is handled separately because the reciprocal below would divide by zero and
                // turn into infinity.
                if (averageLoss == 0)
                    return string.Format(Attenuation, "{0:F} {1}/{2}", 0,
                                         Convert.UnitToString((int)Unit.dB, true),
                                         Convert.UnitToString((int)DistanceUnit, true));
                else
                    return string.Format(Attenuation, "{0:F} {1}/{2}",
                                         1d / Convert.ToUnit(1d / averageLoss, Unit.m, DistanceUnit),
                                         Convert.UnitToString((int)Unit.dB, true),
                                         Convert.UnitToString((int)DistanceUnit, true));
            }

            // Without a unit, the same zero check and reciprocal conversion apply, so the number
            // still follows DistanceUnit even though no unit is printed.
            if (averageLoss == 0)
                return string.Format(Attenuation, "{0:F}", 0);
            else
                return string.Format(Attenuation, "{0:F}", 1d / Convert.ToUnit(1d / averageLoss, Unit.m, DistanceUnit));
        }

        /// <summary>Formats the connector loss value to a number-only string.</summary>
        /// <param name="connectorLoss">The connector loss value.</param>
        /// <returns>Returns a formatted string representing the connector loss value.</returns>
        public static string FormatConnectorLoss(double connectorLoss)
        {
            return FormatConnectorLoss(connectorLoss, false);
        }
        /// <summary>	
        /// Formats the connector loss value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="connectorLoss">The connector loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the connector loss value.</returns>
        public static string FormatConnectorLoss(double connectorLoss, bool includeUnit)
        {
            // When the value is NaN or infinite, only the dash is returned; the "dB" suffix is
            // left out so the dash stands alone.
            if (includeUnit && !double.IsNaN(connectorLoss) && !double.IsInfinity(connectorLoss))
                return string.Format(ConnectorLoss, "{0:F} {1}", connectorLoss,
                                     Convert.UnitToString((int)Unit.dB, true));
            return string.Format(ConnectorLoss, "{0:F}", connectorLoss);
        }

        /// <summary>Formats the loss difference value to a number-only string.</summary>
        /// <param name="delta">The loss difference value.</param>
        /// <returns>Returns a formatted string representing the loss difference value.</returns>
        public static string FormatDelta(double delta)
        {
            return FormatDelta(delta, false);
        }
        /// <summary>Formats the loss difference value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="delta">The loss difference value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the loss difference value.</returns>
        public static string FormatDelta(double delta, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(delta) && !double.IsInfinity(delta))
                return string.Format(Delta, "{0:F} {1}", delta, Convert.UnitToString((int)Unit.dB, true));
            return string.Format(Delta, "{0:F}", delta);
        }

        /// <summary>Formats the distance value based on the user specified unit to a number-only string.</summary>
        /// <param name="distance">The distance value, in meters.</param>
        /// <returns>Returns a formatted string representing the distance value.</returns>
        public static string FormatDistance(double distance)
        {
            return FormatDistance(distance, false);
        }
        /// <summary>	
        /// Formats the distance value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="distance">The distance value, in meters.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("km", "mi" or "ft") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the distance value.</returns>
        public static string FormatDistance(double distance, bool includeUnit)
        {
            // The input is in metres and is converted to the current DistanceUnit before
            // formatting, with the digit count set by that unit's setter.
            if (includeUnit && !double.IsNaN(distance) && !double.IsInfinity(distance))
                return string.Format(Distance, "{0:F} {1}", Convert.ToUnit(distance, Unit.m, DistanceUnitLocal),
                                     Convert.UnitToString((int)DistanceUnitLocal, true));
            // Without a unit, the number is still converted, so the bare number depends on the
            // current DistanceUnit.
            return string.Format(Distance, "{0:F}", Convert.ToUnit(distance, Unit.m, DistanceUnitLocal));
        }
        /// <summary>	
        /// Formats a distance value assuming that the current value is already in the specified unit
        /// to a number-only string.</summary>
        /// <param name="distance">The distance value, in the current unit.</param>
        /// <returns>Returns a formatted string representing the distance value.</returns>
        public static string FormatDistanceFromCurrentUnit(double distance)
        {
            return FormatDistanceFromCurrentUnit(distance, false);
        }
        /// <summary>	
        /// Formats the distance value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="distance">The distance value, in the current unit.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("km", "mi" or "ft") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the distance value.</returns>
        public static string FormatDistanceFromCurrentUnit(double distance, bool includeUnit)
        {
            // No conversion is done here: the value is taken to be in DistanceUnitLocal already,
            // and only the unit label comes from the current setting.
            if (includeUnit && !double.IsNaN(distance) && !double.IsInfinity(distance))
                return string.Format(Distance, "{0:F} {1}", distance, Convert.UnitToString((int)DistanceUnitLocal, true));
            return string.Format(Distance, "{0:F}", distance);
        }

        /// <summary>Formats a date value to a local date string.</summary>
        /// <param name="dateTime">The date value.</param>
        /// <returns>Returns a formatted string representing the date value.</returns>
        public static string FormatDate(DateTime dateTime)
        {
            // ToLocalTime treats a value whose Kind is Unspecified as UTC, so an unspecified date
            // is shifted by the local offset here, unlike in FormatDateTime.
            return dateTime.ToLocalTime().ToShortDateString();
        }
        /// <summary>Formats a date value to a local date-time string.</summary>
        /// <param name="dateTime">The date-time value.</param>
        /// <returns>Returns a formatted string representing the date-time value.</returns>
        public static string FormatDateTime(DateTime dateTime, bool includeGmt)
        {
            // Only UTC values are shifted to local time. Values whose Kind is Local or Unspecified
            // are printed as they are, so they are not moved twice.
            if (dateTime.Kind == DateTimeKind.Utc) {
                DateTime localTime = dateTime.ToLocalTime();

                if (includeGmt)
                    return string.Format("{0}, {1} {2}", localTime.ToShortDateString(), localTime.ToLongTimeString(),
                                         string.Format(Resources.Gmt, localTime.ToString("zzzz")));

                return string.Format("{0}, {1}", localTime.ToShortDateString(), localTime.ToLongTimeString());
            }

            // Values that are not UTC never get the GMT suffix, even when includeGmt is true,
            // because their offset is not known.
            return string.Format("{0}, {1}", dateTime.ToShortDateString(), dateTime.ToLongTimeString());
        }
        /// <summary>Formats a date value to a local time string.</summary>
        /// <param name="dateTime">The date-time value.</param>
        /// <returns>Returns a formatted string representing the date-time value.</returns>
        public static string FormatTime(DateTime dateTime, bool includeGmt)
        {
            // The same Kind rule as FormatDateTime applies: only UTC values are converted and only
            // they can carry the offset.
            if (dateTime.Kind == DateTimeKind.Utc) {
                DateTime localTime = dateTime.ToLocalTime();

                if (includeGmt)
                    return string.Format("{0} {1}", localTime.ToLongTimeString(),
                                         string.Format(Resources.Gmt, localTime.ToString("zzzz")));

                return localTime.ToLongTimeString();
            }

            return dateTime.ToLongTimeString();
        }
        /// <summary>Format the time zone offset to GMT string.</summary>
        /// <param name="dateTime">The date-time value.</param>
        /// <returns>Returns a formatted string representing the time zone offset.</returns>
        public static string FormatTimeGmt(DateTime dateTime)
        {
            if (dateTime.Kind == DateTimeKind.Utc) {
                DateTime localTime = dateTime.ToLocalTime();
                return string.Format("{0}", string.Format(Resources.Gmt, localTime.ToString("zzzz")));
            }
            // A value that is not UTC has no known offset, so an empty string is returned instead
            // of a suffix.
            return string.Empty;
        }

        /// <summary>Formats a time duration value to a multi-part string.</summary>
        /// <param name="duration">The time duration.</param>
        /// <returns>Returns a formatted string representing the duration value.</returns>
        public static string FormatDuration(TimeSpan duration)
        {
            // The Hours, Minutes and Seconds components are used, not the totals. Whole days are
            // therefore dropped: 1 day 2 hours prints the same as 2 hours.
            if (duration.Hours > 0)
                return string.Format("{0} {1} {2} {3} {4} {5}", duration.Hours, Convert.UnitToString((int)Unit.h),
                                     duration.Minutes, Convert.UnitToString((int)Unit.min),
                                     duration.Seconds, Convert.UnitToString((int)Unit.s));
            else if (duration.Minutes > 0)
                return string.Format("{0} {1} {2} {3}", duration.Minutes, Convert.UnitToString((int)Unit.min),
                                     duration.Seconds, Convert.UnitToString((int)Unit.s));

            // Under one minute only the seconds part is printed, so a duration of zero prints "0"
            // followed by the label.
            return string.Format("{0} {1}", duration.Seconds, Convert.UnitToString((int)Unit.s));
        }

        /// <summary>Formats the end of fiber value (power loss) to a number-only string.</summary>
        /// <param name="endOfFiber">The end of fiber value.</param>
        /// <returns>Returns a formatted string representing the end of fiber value.</returns>
        public static string FormatEndOfFiber(double endOfFiber)
        {
            return FormatEndOfFiber(endOfFiber, false);
        }
        /// <summary>	
        /// Formats the power loss value to include the unit and a no-data string if specified.</summary>
        /// <param name="endOfFiber">The power loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the end of fiber value.</returns>
        public static string FormatEndOfFiber(double endOfFiber, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(endOfFiber) && !double.IsInfinity(endOfFiber))
                return string.Format(EndOfFiber, "{0:F} {1}", endOfFiber, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(EndOfFiber, "{0:F}", endOfFiber);
        }

        /// <summary>Formats the fiber section attenuation value to a number-only string.</summary>
        /// <param name="fiberSectionAttenuation">The fiber section attenuation value.</param>
        /// <returns>Returns a formatted string representing the fiber section attenuation value.</returns>
        public static string FormatFiberSectionAttenuation(double fiberSectionAttenuation)
        {
            return FormatFiberSectionAttenuation(fiberSectionAttenuation, false);
        }
        /// <summary>	
        /// Formats the fiber section attenuation value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="fiberSectionAttenuation">The fiber section attenuation value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB/km") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the fiber section attenuation value.</returns>
        public static string FormatFiberSectionAttenuation(double fiberSectionAttenuation, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(fiberSectionAttenuation) && !double.IsInfinity(fiberSectionAttenuation))
                return string.Format(FiberSectionAttenuation, "{0:F} {1}/{2}", fiberSectionAttenuation * 1000d,
                                     Convert.UnitToString((int)Unit.dB, true),
                                     Convert.UnitToString((int)Unit.km, true));
            return string.Format(FiberSectionAttenuation, "{0:F}", fiberSectionAttenuation * 1000d);
        }

        /// <summary>Formats the Helix Factor value to a number-only string.</summary>
        /// <param name="helixFactor">The Helix Factor value.</param>
        /// <returns>Returns a formatted string representing the Helix Factor value.</returns>
        public static string FormatHelixFactor(double helixFactor)
        {
            return FormatHelixFactor(helixFactor, false);
        }
        /// <summary>	
        /// Formats the Helix Factor value to include the unit if specified.</summary>
        /// <param name="helixFactor">The Helix Factor value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("%") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the Helix Factor value.</returns>
        public static string FormatHelixFactor(double helixFactor, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(helixFactor) && !double.IsInfinity(helixFactor))
                return string.Format(HelixFactor, "{0:F} {1}", helixFactor, Convert.UnitToString((int)Unit.Percent, true));
            return string.Format(HelixFactor, "{0:F}", helixFactor);
        }

        /// <summary>Formats the index of refraction value to a number-only string.</summary>
        /// <param name="ior">The index of refraction value.</param>
        /// <returns>Returns a formatted string representing the index of refraction value.</returns>
        public static string FormatIor(double ior)
        {
            return string.Format(Ior, "{0:F}", ior);
        }

        /// <summary>Formats the loss value to a number-only string.</summary>
        /// <param name="loss">The loss value.</param>
        /// <returns>Returns a formatted string representing the loss value.</returns>
        public static string FormatLoss(double loss)
        {
            return FormatLoss(loss, false);
        }
        /// <summary>Formats the loss value an optional unit and a no-data string as appropriate.</summary>
        /// <param name="loss">The loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the loss value.</returns>
        public static string FormatLoss(double loss, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(loss) && !double.IsInfinity(loss))
                return string.Format(Loss, "{0:F} {1}", loss, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(Loss, "{0:F}", loss);
        }

        /// <summary>	
        /// Formats the optical return loss value to include the unit and a no-data string if specified.</summary>
        /// <param name="orl">The optical return loss value.</param>
        /// <returns>Returns a formatted string representing the optical return loss value.</returns>
        public static string FormatOrl(double orl)
        {
            return FormatOrl(orl, false);
        }
        /// <summary>	
        /// Formats the optical return loss value to include the unit and a no-data string if specified.</summary>
        /// <param name="orl">The optical return loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the optical return loss value.</returns>
        public static string FormatOrl(double orl, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(orl) && !double.IsInfinity(orl))
                return string.Format(Orl, "{0:F} {1}", orl, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(Orl, "{0:F}", orl);
        }

        /// <summary>Formats the pulse width to a number-only string.</summary>
        /// <param name="pulse">The pulse width, in nanoseconds.</param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        public static string FormatPulse(double pulse)
        {
            return FormatPulse(pulse, false);
        }
        /// <summary>	
        /// Formats the pulse width value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="pulse">The pulse width, in nanoseconds.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("ns") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        public static string FormatPulse(double pulse, bool includeUnit)
        {
            Unit scaledUnit;
            return FormatPulse(pulse, includeUnit, out scaledUnit);
        }
        /// <summary>	
        /// Formats the pulse width to a number-only string with the scaled unit.</summary>
        /// <param name="pulse">The pulse width, in nanoseconds.</param>
        /// <param name="scaledUnit">
        /// [out] Returns the output unit. This will always be Nanosecond for requested Nanosecond
        /// output unit, and will be one of the time units, Millisecond, Microsecond, Nanosecond or
        /// Second, for all other output units.
        /// </param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        [CLSCompliant(false)]
        public static string FormatPulse(double pulse, out Unit scaledUnit)
        {
            return FormatPulse(pulse, false, out scaledUnit);
        }
        /// <summary>	
        /// Formats the pulse width based on the user specified unit, and includes the unit in the output
        /// if specified and return the scaled unit that was applied to the value.</summary>
        /// <param name="pulse">The pulse width, in nanoseconds.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("ns") with the formatted value in the returned string.</param>
        /// <param name="scaledUnit">
        /// [out] Returns the output unit. This will always be Nanosecond for requested Nanosecond
        /// output unit, and will be one of the time units, Millisecond, Microsecond, Nanosecond or
        /// Second, for all other output units.
        /// </param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        [CLSCompliant(false)]
        public static string FormatPulse(double pulse, bool includeUnit, out Unit scaledUnit)
        {
            // The conversion may choose a different scale from DurationUnitLocal and reports the
            // unit it used in scaledUnit. The label printed below comes from that out value, not
            // from the requested unit.
            double value = Convert.ToUnit(pulse, Unit.ns, DurationUnitLocal, out scaledUnit);

            // The finite check tests the raw input, not the converted value.
            if (includeUnit && !double.IsNaN(pulse) && !double.IsInfinity(pulse))
                return string.Format(Duration, "{0:0.#} {1}", value, Convert.UnitToString((int)scaledUnit, true));

            return string.Format(Duration, "{0:0.#}", value);
        }

        /// <summary>	
        /// Formats the pulse width value to a number-only string.</summary>
        /// <param name="pulseWidth">The pulse width, in meters.</param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        public static string FormatPulseWidth(double pulseWidth)
        {
            return FormatPulseWidth(pulseWidth, false);
        }
        /// <summary>	
        /// Formats the pulse width value, and includes the unit in the output if specified.</summary>
        /// <param name="pulseWidth">The pulse width, in meters.</param>
        /// <param name="includeUnit">
        /// True to include the unit with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        public static string FormatPulseWidth(double pulseWidth, bool includeUnit)
        {
            Unit scaledUnit;
            return FormatPulseWidth(pulseWidth, includeUnit, out scaledUnit);
        }
        /// <summary>	
        /// Formats the pulse width value to a number-only string with the scaled unit.</summary>
        /// <param name="pulseWidth">The pulse width, in meters.</param>
        /// <param name="scaledUnit">
        /// [out] Returns the output unit that was applied to the value.
        /// </param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        [CLSCompliant(false)]
        public static string FormatPulseWidth(double pulseWidth, out Unit scaledUnit)
        {
            return FormatPulseWidth(pulseWidth, false, out scaledUnit);
        }
        /// <summary>	
        /// Formats the pulse width, and includes the unit in the output if specified and return the
        /// scaled unit that was applied to the value.</summary>
        /// <param name="pulseWidth">The pulse width, in meters.</param>
        /// <param name="includeUnit">
        /// True to include the unit with the formatted value in the returned string.</param>
        /// <param name="scaledUnit">
        /// [out] Returns the output unit that was applied to the value.
        /// </param>
        /// <returns>Returns a formatted string representing the pulse width.</returns>
        [CLSCompliant(false)]
        public static string FormatPulseWidth(double pulseWidth, bool includeUnit, out Unit scaledUnit)
        {
            // The input in metres is converted toward kilometres, and scaledUnit reports the unit
            // actually applied. This method uses Unit.km, not DistanceUnit.
            double value = Convert.ToUnit(pulseWidth, Unit.m, Unit.km, out scaledUnit);

            if (includeUnit && !double.IsNaN(pulseWidth) && !double.IsInfinity(pulseWidth)) {
                // Values below one keep up to four optional decimals so they do not round to "0":
                // 0.0125 prints as "0.0125".
                if (value < 1)
                    return string.Format(Distance, "{0:0.####} {1}", value, Convert.UnitToString((int)scaledUnit, true));
                // Values of one or more are rounded to a whole number: 2.6 prints as "3".
                return string.Format(Distance, "{0:0} {1}", value, Convert.UnitToString((int)scaledUnit, true));
            }

            // Without a unit, at most one decimal is shown, whatever the size of the value.
            return string.Format(Distance, "{0:0.#}", value);
        }

        /// <summary>	
        /// Formats the range value to a number-only string and converts from meters to the last
        /// active distance unit.</summary>
        /// <param name="range">The range value, in meters.</param>
        /// <returns>Returns a formatted string representing the range value.</returns>
        public static string FormatRange(double range)
        {
            return FormatRange(range, false);
        }
        /// <summary>	
        /// Formats the range value based on the user specified unit, and includes the unit in the output
        /// if specified.</summary>
        /// <param name="range">The range value, in meters.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("km", "mi" or "ft", depending on the last used distance unit)
        /// with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the range value.</returns>
        [CLSCompliant(false)]
        public static string FormatRange(double range, bool includeUnit)
        {
            // This follows the same path as FormatDistance: metres are converted to
            // DistanceUnitLocal and formatted with the shared Distance digits.
            if (includeUnit && !double.IsNaN(range) && !double.IsInfinity(range))
                return string.Format(Distance, "{0:F} {1}", Convert.ToUnit(range, Unit.m, DistanceUnitLocal),
                                     Convert.UnitToString((int)DistanceUnitLocal, true));
            return string.Format(Distance, "{0:F}", Convert.ToUnit(range, Unit.m, DistanceUnitLocal));
        }

        /// <summary>	
        /// Formats the reflective backscatter value to include the unit and a no-data string, if
        /// specified.</summary>
        /// <param name="rbs">The reflective backscatter value.</param>
        /// <returns>Returns a formatted string representing the reflective backscatter value.</returns>
        public static string FormatRbs(double rbs)
        {
            return FormatRbs(rbs, false);
        }
        /// <summary>	
        /// Formats the reflective backscatter value to include the unit and a no-data string, if
        /// specified.</summary>
        /// <param name="rbs">The reflective backscatter value.</param>
        /// <returns>Returns a formatted string representing the reflective backscatter value.</returns>
        public static string FormatRbs(double rbs, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(rbs) && !double.IsInfinity(rbs))
                return string.Format(Rbs, "{0:F} {1}", rbs, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(Rbs, "{0:F}", rbs);
        }

        /// <summary>	
        /// Formats the reflectance value to include the unit and a no-data string as appropriate.
        /// </summary>
        /// <param name="reflectance">The reflectance value.</param>
        /// <param name="saturated">
        /// True if reflectance value is saturated, in which case add a ">" (greater than) sign to the
        /// formatted reflectance value.</param>
        /// <returns>Returns a formatted string representing the reflectance value.</returns>
        public static string FormatReflectance(double reflectance, bool saturated)
        {
            return FormatReflectance(reflectance, saturated, false);
        }
        /// <summary>	
        /// Formats the reflectance value to include the unit and a no-data string as appropriate.
        /// </summary>
        /// <param name="reflectance">The reflectance value.</param>
        /// <param name="saturated">
        /// True if reflectance value is saturated, in which case add a ">" (greater than) sign to the
        /// formatted reflectance value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the reflectance value.</returns>
        public static string FormatReflectance(double reflectance, bool saturated, bool includeUnit)
        {
            StringBuilder output = new StringBuilder();

            // ">" marks a saturated reading and is added only to finite values, so a missing
            // reading shows as the dash alone and never as ">- - -".
            if (saturated && !double.IsNaN(reflectance) && !double.IsInfinity(reflectance))
                output.Append(">");

            // The StringBuilder already holds the optional ">", so the number and unit are
            // appended after it, giving for example ">-40.0 dB".
            if (includeUnit && !double.IsNaN(reflectance) && !double.IsInfinity(reflectance))
                return output.AppendFormat(Reflectance, "{0:F} {1}", reflectance,
                                    Convert.UnitToString((int)Unit.dB, true)).ToString();

            // With one decimal, -55.26 prints as "-55.3". NaN and infinity print the dash.
            return output.AppendFormat(Reflectance, "{0:F}", reflectance).ToString();
        }

        /// <summary>	
        /// Formats the span length value to a number-only string and converts from meters to the last
        /// active distance unit.</summary>
        /// <param name="spanLength">The span length, in meters.</param>
        /// <returns>Returns a formatted string representing the span length value.</returns>
        [CLSCompliant(false)]
        public static string FormatSpanLength(double spanLength)
        {
            return FormatSpanLength(spanLength, false);
        }
        /// <summary>	
        /// Formats the span length value based on the user specified unit, and includes the unit in the
        /// output if specified.</summary>
        /// <param name="spanLength">The span length, in meters.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("km", "mi" or "ft", depending on the last used distance unit)
        /// with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the span length value.</returns>
        [CLSCompliant(false)]
        public static string FormatSpanLength(double spanLength, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(spanLength) && !double.IsInfinity(spanLength))
                return string.Format(SpanLength, "{0:F} {1}", Convert.ToUnit(spanLength, Unit.m, DistanceUnitLocal),
                                     Convert.UnitToString((int)DistanceUnitLocal, true));
            return string.Format(SpanLength, "{0:F}", Convert.ToUnit(spanLength, Unit.m, DistanceUnitLocal));
        }

        /// <summary>Formats the span loss value to a number-only string.</summary>
        /// <param name="spanLoss">The span loss value.</param>
        /// <returns>Returns a formatted string representing the span loss value.</returns>
        public static string FormatSpanLoss(double spanLoss)
        {
            return FormatSpanLoss(spanLoss, false);
        }
        /// <summary>Formats the span loss value and includes the unit (dB) and a no-data string as appropriate.</summary>
        /// <param name="spanLoss">The span loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the span loss value.</returns>
        public static string FormatSpanLoss(double spanLoss, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(spanLoss) && !double.IsInfinity(spanLoss))
                return string.Format(SpanLoss, "{0:F} {1}", spanLoss, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(SpanLoss, "{0:F}", spanLoss);
        }

        /// <summary>	
        /// Formats the span optical return loss value to include the unit and a no-data string if specified.</summary>
        /// <param name="spanOrl">The span optical return loss value.</param>
        /// <returns>Returns a formatted string representing the span optical return loss value.</returns>
        public static string FormatSpanOrl(double spanOrl)
        {
            return FormatSpanOrl(spanOrl, false);
        }
        /// <summary>	
        /// Formats the span optical return loss value to include the unit and a no-data string if specified.</summary>
        /// <param name="spanOrl">The span optical return loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the span optical return loss value.</returns>
        public static string FormatSpanOrl(double spanOrl, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(spanOrl) && !double.IsInfinity(spanOrl))
                return string.Format(SpanOrl, "{0:F} {1}", spanOrl, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(SpanOrl, "{0:F}", spanOrl);
        }

        /// <summary>Formats the splice loss value to a number only string.</summary>
        /// <param name="spliceLoss">The splice loss value.</param>
        /// <returns>Returns a formatted string representing the splice loss value.</returns>
        public static string FormatSpliceLoss(double spliceLoss)
        {
            return FormatSpliceLoss(spliceLoss, false);
        }
        /// <summary>Formats the splice loss value to include the unit and a no-data string as appropriate.</summary>
        /// <param name="spliceLoss">The splice loss value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the splice loss value.</returns>
        public static string FormatSpliceLoss(double spliceLoss, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(spliceLoss) && !double.IsInfinity(spliceLoss))
                return string.Format(SpliceLoss, "{0:F} {1}", spliceLoss, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(SpliceLoss, "{0:F}", spliceLoss);
        }

        /// <summary>Formats the wavelength value based on the user specified unit, and includes the unit as appropriate.
        /// </summary>
        /// <param name="wavelength">The wavelength value, in meters.</param>
        /// <returns>Returns a formatted string representing the wavelength value.</returns>
        public static string FormatWavelength(double wavelength)
        {
            return FormatWavelength(wavelength, false);
        }
        /// <summary>Formats the wavelength value based on the user specified unit, and includes the unit as appropriate.
        /// </summary>
        /// <param name="wavelength">The wavelength value, in meters.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("nm") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the wavelength value.</returns>
        public static string FormatWavelength(double wavelength, bool includeUnit)
        {
            if (includeUnit && !double.IsNaN(wavelength) && !double.IsInfinity(wavelength))
                return string.Format(Wavelength, "{0:F} {1}", Convert.ToUnit(wavelength, Unit.m, Unit.nm),
                                     Convert.UnitToString((int)Unit.nm, true));
            return string.Format(Wavelength, "{0:F}", Convert.ToUnit(wavelength, Unit.m, Unit.nm));
        }

        /// <summary>	
        /// Converts a fiber code value to a string, and includes the unit (µm) as appropriate.</summary>
        /// <param name="fiberCode">The fiber code value.</param>
        /// <returns>Returns a formatted string representing the fiber code value.</returns>
        public static string FormatFiberCode(FiberCode fiberCode)
        {
            return FormatFiberCode(fiberCode, false);
        }
        /// <summary>Formats the fiber code to include the unit as appropriate.</summary>
        /// <param name="fiberCode">The fiber code value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("µm") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the fiber code value.</returns>
        public static string FormatFiberCode(FiberCode fiberCode, bool includeUnit)
        {
            // Every listed code sets a value before the switch ends; anything else returns the
            // localized unknown text without formatting.
            double value = 0;
            switch (fiberCode) {
                case FiberCode.FiberB:
                    value = 9;
                    break;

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
                    value = 5;
                    break;

                case FiberCode.Unknown62:
                    value = 5;
                    break;

                default:
                    // An unlisted code returns Resources.Unknown whether or not a unit was
                    // requested.
                    return Resources.Unknown;
            }

            // With a unit, "F" uses the per-code digit count from GetFiberCodeFormatter, so 62.5
            // prints as "62.5 µm" and 9 as "9 µm".
            if (includeUnit)
                return string.Format(GetFiberCodeFormatter(fiberCode), "{0:F} {1}", value,
                                     Convert.UnitToString((int)Unit.um));
            // Without a unit, "{0}" uses the general format and ignores the digit count, so the
            // value prints in its shortest form.
            return string.Format(GetFiberCodeFormatter(fiberCode), "{0}", value);
        }

        /// <summary>	
        /// Converts a fiber code value to a user interface mode string per V2 interface, and applies a
        /// high-pass filter if specified, and includes the unit (µm) as appropriate.</summary>
        /// <param name="fiberCode">The fiber code value.</param>
        /// <param name="filtered">Specifies if a high-pass filter is applied to the wavelength.</param>
        /// <returns>Returns a formatted string representing the fiber code value.</returns>
        public static string FormatFiberCodeByMode(FiberCode fiberCode, bool filtered)
        {
            return FormatFiberCodeByMode(fiberCode, filtered, false);
        }
        /// <summary>	
        /// Converts a fiber code value to a user interface mode string per V2 interface, and applies a
        /// high-pass filter if specified, and includes the unit (µm) as appropriate.</summary>
        /// <exception cref="ArgumentException">Thrown when a supplied data value is out of range.</exception>
        /// <param name="fiberCode">The fiber code value.</param>
        /// <param name="filtered">Specifies if a high-pass filter is applied to the wavelength.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("µm") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the fiber code value.</returns>
        public static string FormatFiberCodeByMode(FiberCode fiberCode, bool filtered, bool includeUnit)
        {
            // Only SinglemodeB, MultimodeB and MultimodeD have a mode string. Every other code,
            // SinglemodeC included, throws ArgumentException.
            switch (fiberCode) {
                case FiberCode.FiberB:
                    // The filtered flag only changes the text for single-mode fibre; multimode
                    // codes ignore it.
                    if (filtered)
                        return string.Format(Resources.SinglemodeFiltered, FormatFiberCode(fiberCode, includeUnit));
                    return string.Format(Resources.Singlemode, FormatFiberCode(fiberCode, includeUnit));

                case FiberCode.FiberA:
                    return string.Format(Resources.Multimode, FormatFiberCode(fiberCode, includeUnit));

                case FiberCode.FiberD:
                    return string.Format(Resources.Multimode, FormatFiberCode(fiberCode, includeUnit));

                default:
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                                                "Invalid specified fiber code: {0}. Supported are B, C and D.",
                                                fiberCode));
            }
        }

        /// <summary>	
        /// Converts a fiber code value to a user interface mode string as used by the given wavelength.
        /// </summary>
        /// <param name="wavelength">The wavelength value, in meters.</param>
        /// <param name="fiberCode">The fiber code value.</param>
        /// <returns>Returns a formatted string representing the fiber code value as used by the wavelength value.
        /// </returns>
        public static string FormatWavelengthByFiberCode(double wavelength, FiberCode fiberCode)
        {
            return FormatWavelengthByFiberCode(wavelength, fiberCode, false);
        }
        /// <summary>	
        /// Converts a fiber code value to a user interface mode string as used by the given wavelength.
        /// The string also includes the measurement unit as appropriate.</summary>
        /// <param name="wavelength">The wavelength value, in meters.</param>
        /// <param name="fiberCode">The fiber code value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("µm") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the fiber code value as used by the wavelength value.
        /// </returns>
        public static string FormatWavelengthByFiberCode(double wavelength, FiberCode fiberCode, bool includeUnit)
        {
            // The fibre part may be Resources.Unknown for an unlisted code. This method does not
            // throw, unlike FormatFiberCodeByMode.
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", FormatWavelength(wavelength, includeUnit),
                                 FormatFiberCode(fiberCode, includeUnit));
        }

        /// <summary>	
        /// Formats a macrobend fault threshold and includes the unit as appropriate.</summary>
        /// <param name="macrobendThreshold">Threshold for the macrobend.</param>
        /// <returns>Returns a formatted string representing both wavelengths of
        /// the macrobend fault threshold.</returns>
        public static string FormatMacrobend(MacrobendThreshold macrobendThreshold)
        {
            return FormatMacrobend(macrobendThreshold, false);
        }
        /// <summary>Formats a macrobend fault threshold and includes the unit as appropriate.</summary>
        /// <param name="firstWavelength">The first wavelength, in meters.</param>
        /// <param name="secondWavelength">The second wavelength, in meters.</param>
        /// <returns>Returns a formatted string representing the first and second wavelength
        /// of the macrobend fault threshold.</returns>
        public static string FormatMacrobend(double firstWavelength, double secondWavelength)
        {
            return FormatMacrobend(firstWavelength, secondWavelength, false);
        }
        /// <summary>	
        /// Formats a macrobend fault threshold and includes the unit as appropriate.</summary>
        /// <param name="macrobendThreshold">Threshold for the macrobend.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("nm") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing both wavelengths of
        /// the macrobend fault threshold.</returns>
        public static string FormatMacrobend(MacrobendThreshold macrobendThreshold, bool includeUnit)
        {
            // Both wavelengths are read from the threshold before formatting; each one is
            // formatted on its own by FormatWavelength.
            return FormatMacrobend(macrobendThreshold.FirstWavelength.Wavelength,
                                   macrobendThreshold.SecondWavelength.Wavelength, includeUnit);
        }
        /// <summary>	
        /// Formats a macrobend fault threshold and includes the unit as appropriate.</summary>
        /// <param name="firstWavelength">The first wavelength, in meters.</param>
        /// <param name="secondWavelength">The second wavelength, in meters.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("nm") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the first and second wavelength
        /// of the macrobend fault threshold.</returns>
        public static string FormatMacrobend(double firstWavelength, double secondWavelength, bool includeUnit)
        {
            // Each side is converted and formatted separately, so 1.31e-6 and 1.55e-6 print as
            // "1310 / 1550", or "1310 nm / 1550 nm" with units.
            return string.Format(CultureInfo.CurrentCulture, "{0} / {1}", FormatWavelength(firstWavelength, includeUnit),
                                 FormatWavelength(secondWavelength, includeUnit));
        }

        /// <summary>Formats the attenuator dB value to a number-only string.</summary>
        /// <param name="injectionLevel">The injection level value.</param>
        /// <returns>Returns a formatted string representing the injection level value.</returns>
        public static string FormatInjectionLevelForAttenuation(double injectionLevel)
        {
            return FormatInjectionLevelForAttenuation(injectionLevel, false);
        }
        /// <summary>	
        /// Formats the attenuator dB value to include the unit and symbol.</summary>
        /// <param name="injectionLevel">The injection level value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the injection level value.</returns>
        public static string FormatInjectionLevelForAttenuation(double injectionLevel, bool includeUnit)
        {
            // "@" is part of the format, so it is printed even for NaN. Because this culture keeps
            // the empty NaN symbol, a missing value prints as "@" alone.
            if (includeUnit && !double.IsNaN(injectionLevel) && !double.IsInfinity(injectionLevel))
                return string.Format(InjectionLevelForAttenuation, "@{0:F} {1}", injectionLevel,
                                     Convert.UnitToString((int)Unit.dB, true));
            return string.Format(InjectionLevelForAttenuation, "@{0:F}", injectionLevel);
        }

        /// <summary>Formats the input power value to a number-only string.</summary>
        /// <param name="power">The power value.</param>
        /// <returns>Returns a formatted string representing the power value.</returns>
        public static string FormatPower(double power)
        {
            return FormatPower(power, false);
        }
        /// <summary>	
        /// Formats the input power value to include the unit as appropriate.</summary>
        /// <param name="power">The power value.</param>
        /// <param name="includeUnit">
        /// True to include the unit ("dB") with the formatted value in the returned string.</param>
        /// <returns>Returns a formatted string representing the power value.</returns>
        public static string FormatPower(double power, bool includeUnit)
        {
            // This culture does not set the dash, so NaN prints as an empty string instead of "- -
            // -".
            if (includeUnit && !double.IsNaN(power) && !double.IsInfinity(power))
                return string.Format(Power, "{0:F} {1}", power, Convert.UnitToString((int)Unit.dB, true));

            return string.Format(Power, "{0:F}", power);
        }
    }
}
