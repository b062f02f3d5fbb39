/*
 * Turns an optical power meter result into display text. The dBm value is checked in a fixed
 * order: NaN becomes "---", then negative infinity or an LCL accuracy flag gives the localized
 * low-power text, then positive infinity or a UCL flag gives the high-power text.
 */
using System.Globalization;
using Ralsanex.FastReporter.Common;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Ofm.FileProcessing
{
    internal static class OfmDataConversion
    {
        internal static string GetPowerValue(Ralsanex.Otdr.PowerValue.OpmResult opmResult, bool includeUnit = false)
        {
            var power = opmResult.Power;

            double powerDouble = power.DbmValue;
            string powerString;
            if (double.IsNaN(powerDouble))
            {
                powerString = "---";
            }
            else if (double.IsNegativeInfinity(powerDouble) || power.Accuracy == Ralsanex.Otdr.Value.ValueAccuracy.LCL)
            {
                powerString = Resources.LowPower;
            }
            else if (double.IsPositiveInfinity(powerDouble) || power.Accuracy == Ralsanex.Otdr.Value.ValueAccuracy.UCL)
            {
                powerString = Resources.HighPower;
            }
            else
            {
                // "N" with the invariant culture gives two decimals and comma grouping, so -1234.5
                // becomes "-1,234.50"; " dBm" is appended only when includeUnit is set.
                powerString = includeUnit
                    ? powerDouble.ToString("N", CultureInfo.InvariantCulture) + " dBm"
                    : powerDouble.ToString("N", CultureInfo.InvariantCulture);
            }

            return powerString;
        }
    }
}
