/*
 * Turns one power reading into display text. Out-of-range validity gives a fixed label, and a
 * missing value gives a placeholder. Otherwise the text is the reading's own log or linear
 * formatted string, or a value converted from dBm. The unit that decides between these comes from
 * the DisplayPowerUnit setting, or from the reading itself.
 */
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.PPMPlug350.OPM
{
    internal static class OpmPowerFileProcessing
    {
        #region Methods

        internal static string GetPowerValue(Reading reading)
        {
            // Validity is checked before the value, so an over- or under-range reading shows its
            // label even when it carries a number.
            switch (reading.Validity)
            {
                case ReadingValidity.Overrange:
                    return Olts.Properties.Resource.HighPower;
                case ReadingValidity.Underrange:
                    return Olts.Properties.Resource.LowPower;
                default:
                    // A null or NaN value gives "---" whatever unit is selected.
                    if (!reading.Value.HasValue || double.IsNaN(reading.Value.Value))
                    {
                        return "---";
                    }

                    // Any unit other than W, such as dBm, uses the reading's log-formatted text
                    // with the decimal point normalised.
                    if (GetPowerUnit(reading) != ReadingUnit.W)
                    {
                        return Olts.OPM.OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reading.Formatted.Log);
                    }

                    // In watts, the reading's own linear text is preferred whenever it is
                    // non-empty.
                    if (!string.IsNullOrEmpty(reading.Formatted.Linear))
                    {
                        return Olts.OPM.OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reading.Formatted.Linear);
                    }

                    // The fallback treats Value as dBm and asks Convert.ToUnit for mW. The unit it
                    // reports back in outPutUnit is what gets printed, after the value with two
                    // decimals.
                    double convertured = Convert.ToUnit(reading.Value.Value, Unit.dBm, Unit.mW, out Unit outPutUnit);
                    return $"{convertured:0.00} {Convert.UnitToString((int)outPutUnit)}";
            }
        }

        /// <summary>
        /// Maps the DisplayPowerUnit setting to a ReadingUnit. FromMeasurement, and any number not
        /// listed, keep the reading's own unit.
        /// </summary>
        private static ReadingUnit GetPowerUnit(Reading reading)
        {
            switch (Settings.Default.DisplayPowerUnit)
            {
                case (int)DisplayPowerUnitEnum.FromMeasurement:
                    return reading.Unit;
                case (int)DisplayPowerUnitEnum.Watt:
                    return ReadingUnit.W;
                case (int)DisplayPowerUnitEnum.dBm:
                    return ReadingUnit.dBm;
            }

            return reading.Unit;
        }

        #endregion
    }
}
