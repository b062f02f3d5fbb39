/*
 * Extensions that convert a byte count into a unit by dividing by 1024 raised to the enum's
 * ordinal; for example, 1536 with KB gives 1.50.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public static class SizeUnit
    {
        public enum SizeUnits
        {
            Byte, KB, MB, GB, TB, PB, EB, ZB, YB
        }

        public static String ToSize(this long value, SizeUnits unit)
        {
            // Formatting uses the current culture, so the separator may differ from "1.50 KB".
            return (value / Math.Pow(1024, (long)unit)).ToString("0.00") + " " + unit;
        }

        public static decimal ToUnit(this long value, SizeUnits unit)
        {
            return Decimal.Round((Decimal)(value / Math.Pow(1024, (long)unit)), 2);
        }



    }
}
