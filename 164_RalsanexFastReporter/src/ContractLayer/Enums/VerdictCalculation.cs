/*
 * Chooses how a verdict is calculated: Regular or OrlSpecific.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum VerdictCalculation
    {
        Regular,
        OrlSpecific,
    }
}
