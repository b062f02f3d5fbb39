/*
 * Endface sides A and B, with Unspecified as the zero default.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum Endface
    {
        Unspecified = 0,
        A = 1,
        B = 2
    }
}
