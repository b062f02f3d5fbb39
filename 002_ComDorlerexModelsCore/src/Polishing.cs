/*
 * NotDefined is zero. The fixed values are APC 1, PC 2 and UPC 3.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum Polishing
    {
        NotDefined = 0,
        APC = 1,
        PC = 2,
        UPC = 3
    }
}
