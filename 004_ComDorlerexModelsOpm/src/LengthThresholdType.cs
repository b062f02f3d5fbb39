/*
 * Says whether a length threshold is a lower or upper bound.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum LengthThresholdType
    {
        Minimum,
        Maximum
    }
}
