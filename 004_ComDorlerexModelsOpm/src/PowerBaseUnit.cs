/*
 * Base unit for power values, dBm or W; dBm is the default.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum PowerBaseUnit
    {
        dBm,
        W
    }
}
