/*
 * Bit flags that mark which of the four wavelength limits are on; values combine, so
 * MinLossEnabled | MinPowerEnabled is 5.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Database.Tables
{
    [Flags]
    public enum TestCfgWvlFlags
    {
        None = 0,
        MinLossEnabled = 1,
        MaxLossEnabled = 2,
        MinPowerEnabled = 4,
        MaxPowerEnabled = 8,
    }
}
