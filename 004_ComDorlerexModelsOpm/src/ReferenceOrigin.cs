/*
 * Source of a reference value; Unknown is the zero default.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum ReferenceOrigin
    {
        Unknown = 0,
        Measured = 1,
        Manual = 2,
        Remote = 3
    }
}
