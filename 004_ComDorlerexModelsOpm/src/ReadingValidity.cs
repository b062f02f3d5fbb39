/*
 * Validity of a reading; Valid is zero and thus the default.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum ReadingValidity
    {
        Valid = 0,
        Overrange = 1,
        Underrange = 2,
        Invalid = 3
    }
}
