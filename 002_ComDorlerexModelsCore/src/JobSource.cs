/*
 * Members after Unknown take implicit values 1 to 4, so inserting a member would renumber the ones
 * after it.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum JobSource
    {
        Unknown = 0, //Undefined
        System,
        Mobile,
        TestUnit,
        TestUnitAdhoc
    }
}
