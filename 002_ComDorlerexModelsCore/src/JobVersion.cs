/*
 * V1 is zero, so an unset value reads as V1. V2 is implicitly 1.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum JobVersion
    {
        V1 = 0, //Undefined
        V2
    }
}
