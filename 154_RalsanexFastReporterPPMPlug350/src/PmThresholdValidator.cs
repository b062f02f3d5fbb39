using System;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// The value converter of the power threshold fields (OpmPpmFileProcessing.GetPmThresholdValidator): the
    /// threshold grid lets a power be typed with its unit ("-10 dBm", "100 uW"); AllowedUnit finds that unit and
    /// ConvertToUnit converts between it and the fields' own form, dBm (an empty unit name stands for dBm).
    /// </summary>
    internal sealed class PmThresholdValidator : IValueConverter
    {
        private const string Dbm = "dBm";

        // Checked in this order, so that "dBm" is not read as milliwatts nor "mW" as watts.
        private static readonly string[] Units = { "dBm", "nW", "uW", "µW", "mW", "W" };

        public string AllowedUnit(string newValue)
        {
            if (string.IsNullOrEmpty(newValue))
            {
                return string.Empty;
            }

            string text = newValue.Trim();
            foreach (string unit in Units)
            {
                if (text.EndsWith(unit, StringComparison.OrdinalIgnoreCase))
                {
                    return unit;
                }
            }

            return string.Empty;
        }

        public double ConvertToUnit(double currentValue, string currentUnit, string unitToConvert)
        {
            if (double.IsNaN(currentValue))
            {
                return currentValue;
            }

            double milliWatts = ToMilliWatts(currentValue, currentUnit);
            return FromMilliWatts(milliWatts, unitToConvert);
        }

        public object Clone()
        {
            return new PmThresholdValidator();
        }

        private static double ToMilliWatts(double value, string unit)
        {
            switch (Normalize(unit))
            {
                case "w": return value * 1e3;
                case "mw": return value;
                case "uw": return value * 1e-3;
                case "nw": return value * 1e-6;
                default: return Math.Pow(10, value / 10);
            }
        }

        private static double FromMilliWatts(double milliWatts, string unit)
        {
            switch (Normalize(unit))
            {
                case "w": return milliWatts * 1e-3;
                case "mw": return milliWatts;
                case "uw": return milliWatts * 1e3;
                case "nw": return milliWatts * 1e6;
                default: return 10 * Math.Log10(milliWatts);
            }
        }

        private static string Normalize(string unit)
        {
            if (string.IsNullOrEmpty(unit))
            {
                return Dbm.ToLowerInvariant();
            }

            return unit.Trim().Replace("µ", "u").ToLowerInvariant();
        }
    }
}
