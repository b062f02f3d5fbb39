/*
 * Unspecified is zero. AtoB and BtoA are implicitly 1 and 2, the numbers its converter casts.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum LocationsDirection
    {
        Unspecified = 0, //Undefined
        AtoB,
        BtoA
    }
}
