/*
 * Treats gain mode values of 100 or more as the differential form of the mode 100 below, and
 * converts and compares modes on that basis; most checks exist both for GainMode and for a raw
 * int.
 */
namespace Ralsanex.Otdr
{
    public static class GainModeExtensions
    {
        /// <summary>
        /// Offset between a standard mode and its differential form, e.g. 3 becomes 103.
        /// </summary>
        internal const int DiffGainOffsetValue = 100;

        public static bool IsDiffGainMode(this GainMode gainMode)
        {
            return IsDiffGainMode((int)gainMode);
        }

        public static bool IsDiffGainMode(int gainMode)
        {
            if (gainMode >= DiffGainOffsetValue)
            {
                return true;
            }
            return false;
        }

        public static bool IsStandardGainMode(this GainMode gainMode)
        {
            return IsStandardGainMode((int)gainMode);
        }

        public static bool IsStandardGainMode(int gainMode)
        {
            return !IsDiffGainMode(gainMode);
        }

        public static GainMode ToStandardGainMode(this GainMode gainMode)
        {
            int i = (int)gainMode;
            if (i >= DiffGainOffsetValue)
            {
                // Subtracts the offset once, so 103 gives 3 while 250 would give 150.
                return (GainMode)(i - DiffGainOffsetValue);
            }
            return gainMode;
        }

        public static int ToStandardGainMode(int gainMode)
        {
            if (gainMode >= DiffGainOffsetValue)
            {
                return gainMode - DiffGainOffsetValue;
            }
            return gainMode;
        }

        public static GainMode ToDiffGainMode(this GainMode gainMode)
        {
            int i = (int)gainMode;
            // Values already at or above the offset come back unchanged, so calling this twice
            // does not add 200.
            if (i < DiffGainOffsetValue)
            {
                return (GainMode)(i + DiffGainOffsetValue);
            }
            return gainMode;
        }

        public static bool IsSameGainMode(GainMode gainMode1, GainMode gainMode2)
        {
            // Compares after removing the offset, so 3 and 103 count as the same mode.
            return ToStandardGainMode(gainMode1) == ToStandardGainMode(gainMode2);
        }
    }
}
