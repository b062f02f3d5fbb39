/*
 * Six power levels ranked from 1 to 6, so no member has the default value 0.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EPowerLevel
    {
        UltraLowPower = 1,
        LowPower = 2,
        RegularPower = 3,
        HighPower = 4,
        UltraHighPower = 5,
        HighestPower = 6
    }
}
