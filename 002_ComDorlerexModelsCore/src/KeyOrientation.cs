/*
 * None is zero. KeyUp and KeyDown take the implicit values 1 and 2.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum KeyOrientation
    {
        None = 0,
        KeyUp,
        KeyDown
    }
}
