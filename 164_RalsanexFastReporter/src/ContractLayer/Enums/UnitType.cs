/*
 * Kinds of unit a value carries: None, PowerUnit or VALUE, numbered 0 to 2.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum UnitType
    {
        None,
        PowerUnit,
        VALUE
    }
}
