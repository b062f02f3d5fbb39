using System;
using System.Globalization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Formats the values of a loss test the way they are shown to the user and compared with thresholds: losses and
    /// ORL in dB, powers in dBm, wavelengths (held in meters) in nm, distances (held in meters) in the distance unit,
    /// attenuations in dB/km. The Normalize methods round a value to the resolution it is shown with, so that a
    /// verdict agrees with what is displayed. Written from its callers (OltsValidator, the meter and report results).
    /// </summary>
    public class OltsFormatter
    {
        private static OltsFormatter currentFormatter = new OltsFormatter();

        // Writable copies of the current culture: the validator sets their infinity symbols.
        private IFormatProvider loss = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        private IFormatProvider orl = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        private IFormatProvider power = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        private IFormatProvider wavelength = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        private Unit distanceUnit = Unit.m;

        /// <summary>The formatter used where none is given; never null.</summary>
        public static OltsFormatter CurrentFormatter
        {
            get { return currentFormatter; }
            set { currentFormatter = value ?? new OltsFormatter(); }
        }

        public IFormatProvider Loss { get { return this.loss; } set { this.loss = value ?? CultureInfo.CurrentCulture; } }

        public IFormatProvider Orl { get { return this.orl; } set { this.orl = value ?? CultureInfo.CurrentCulture; } }

        public IFormatProvider Power { get { return this.power; } set { this.power = value ?? CultureInfo.CurrentCulture; } }

        public IFormatProvider Wavelength { get { return this.wavelength; } set { this.wavelength = value ?? CultureInfo.CurrentCulture; } }

        /// <summary>Unit distances are shown in: Unit.m, Unit.km, Unit.ft or Unit.mi.</summary>
        public Unit DistanceUnit { get { return this.distanceUnit; } set { this.distanceUnit = value; } }

        /// <summary>When set, a distance of 1 km or more in meters is shown in kilometers.</summary>
        public bool AutoFormatDistance { get; set; }

        /// <summary>Resolution of losses, ORL and powers, in dB.</summary>
        public int LossDecimals { get; set; } = 2;

        public string FormatLoss(double value, bool withUnit)
        {
            return Format(value, this.LossDecimals, this.loss, withUnit ? "dB" : null);
        }

        /// <summary>A loss in dB; when <paramref name="normalized"/> is set the value is first rounded as NormalizeLoss does.</summary>
        public string FormatLoss(double value, bool withUnit, bool normalized)
        {
            return this.FormatLoss(normalized ? this.NormalizeLoss(value) : value, withUnit);
        }

        /// <summary>
        /// A power meter reading with its unit: in dB when the reading is relative (<paramref name="isDb"/>), else in
        /// the unit and with the resolution the current power meter formatter gives for the detector.
        /// </summary>
        public static string FormatPowerValue(PMMeasureValue power, DetectorType detectorType, bool isDb)
        {
            if (isDb)
            {
                return CurrentFormatter.FormatLoss(power.Value, true);
            }
            return PMFormatter.CurrentFormatter.FormatPower(power, detectorType, true);
        }

        public string FormatOrl(double value)
        {
            return FormatOrl(value, false);
        }

        public string FormatDate(DateTime value)
        {
            return value.ToString("d", CultureInfo.CurrentCulture);
        }

        public string FormatTime(DateTime value, bool withSeconds)
        {
            return value.ToString(withSeconds ? "T" : "t", CultureInfo.CurrentCulture);
        }

        public string FormatOrl(double value, bool withUnit)
        {
            return Format(value, this.LossDecimals, this.orl, withUnit ? "dB" : null);
        }

        public string FormatPower(double value, bool withUnit)
        {
            return Format(value, this.LossDecimals, this.power, withUnit ? "dBm" : null);
        }

        /// <summary>A wavelength given in meters, in nanometers (1310e-9 gives 1310).</summary>
        public string FormatWavelength(double value, bool withUnit)
        {
            return Format(value * 1e9, 0, this.wavelength, withUnit ? "nm" : null);
        }

        public string FormatWavelength(double value)
        {
            return this.FormatWavelength(value, false);
        }

        /// <summary>An attenuation in dB/km.</summary>
        public string FormatAttenuation(double value, bool withUnit, bool normalized)
        {
            return Format(value, 3, this.loss, withUnit ? "dB/km" : null);
        }

        public string FormatAttenuation(double value)
        {
            return this.FormatAttenuation(value, false, false);
        }

        /// <summary>A distance given in meters, in <see cref="DistanceUnit"/>.</summary>
        public string FormatDistance(double value, bool withUnit)
        {
            Unit unit = this.distanceUnit;
            if (this.AutoFormatDistance && unit == Unit.m && Math.Abs(value) >= 1000)
            {
                unit = Unit.km;
            }
            double shown = ToDistanceUnit(value, unit);
            int decimals = unit == Unit.m || unit == Unit.ft ? 1 : 3;
            return Format(shown, decimals, CultureInfo.CurrentCulture, withUnit ? DistanceUnitText(unit) : null);
        }

        public double NormalizeLoss(double value)
        {
            return Round(value, this.LossDecimals);
        }

        /// <summary>The loss rounded to its resolution, or <paramref name="defaultValue"/> when it has no value.</summary>
        public double NormalizeLoss(double value, double defaultValue)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? defaultValue : this.NormalizeLoss(value);
        }

        /// <summary>The distance rounded to its resolution, or <paramref name="defaultValue"/> when it has no value.</summary>
        public double NormalizeDistance(double value, double defaultValue)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? defaultValue : this.NormalizeDistance(value);
        }

        public double NormalizeOrl(double value)
        {
            return Round(value, this.LossDecimals);
        }

        /// <summary>A distance in meters rounded to the resolution it is shown with in <see cref="DistanceUnit"/>.</summary>
        public double NormalizeDistance(double value)
        {
            double factor = ToDistanceUnit(1.0, this.distanceUnit);
            int decimals = this.distanceUnit == Unit.m || this.distanceUnit == Unit.ft ? 1 : 3;
            return Round(value * factor, decimals) / factor;
        }

        private static double Round(double value, int decimals)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? value : Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        private static string Format(double value, int decimals, IFormatProvider provider, string unit)
        {
            string text = value.ToString("F" + decimals, provider);
            return unit == null ? text : text + " " + unit;
        }

        private static double ToDistanceUnit(double meters, Unit unit)
        {
            switch (unit)
            {
                case Unit.km: return meters / 1000;
                case Unit.ft: return meters / 0.3048;
                case Unit.mi: return meters / 1609.344;
                case Unit.kft: return meters / 304.8;
                default: return meters;
            }
        }

        private static string DistanceUnitText(Unit unit)
        {
            switch (unit)
            {
                case Unit.km: return "km";
                case Unit.ft: return "ft";
                case Unit.mi: return "mi";
                case Unit.kft: return "kft";
                default: return "m";
            }
        }
    }
}
