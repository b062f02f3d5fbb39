/*
 * Units a reading can carry, including the WperW ratio and Percent.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum ReadingUnit
    {
        dBm,
        dB,
        W,
        WperW,
        Percent
    }
}
