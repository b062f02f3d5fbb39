/*
 * A diff-gain mode is encoded as its standard gain mode value plus 100. These helpers test which
 * range a value falls in and move it between the two ranges. The conversions leave a value
 * unchanged if it is already in the target range, so applying one twice gives the same result.
 */
namespace Ralsanex.Seda
{
    public static class GainModeExtensions
    {
        internal const int DiffGainOffsetValue = 100;

        public static bool IsDiffGainMode(this GainMode gainMode)
        {
            if ((int) gainMode >= DiffGainOffsetValue)
                return true;
            return false;
        }

        public static bool IsStandardGainMode(this GainMode gainMode)
        {
            return !IsDiffGainMode(gainMode);
        }

        public static GainMode ToStandardGainMode(this GainMode gainMode)
        {
            int gainModeValue = (int) gainMode;
            // Example: 103 becomes 3, while 3 comes back unchanged.
            if (gainModeValue >= DiffGainOffsetValue)
                return (GainMode) (gainModeValue - DiffGainOffsetValue);
            return gainMode;
        }

        /// <summary>
        /// Integer version of the same mapping, for raw values that are not yet typed as GainMode.
        /// </summary>
        public static int ToStandardGainMode(int gainMode)
        {
            int gainModeValue = gainMode;
            if (gainModeValue >= DiffGainOffsetValue)
                return (gainModeValue - DiffGainOffsetValue);
            return gainMode;
        }

        public static GainMode ToDiffGainMode(this GainMode gainMode)
        {
            int gainModeValue = (int) gainMode;
            // Example: 3 becomes 103, and a value already at 100 or above is returned as is.
            if (gainModeValue < DiffGainOffsetValue)
                return (GainMode) (gainModeValue + DiffGainOffsetValue);
            return gainMode;
        }
    }
}
