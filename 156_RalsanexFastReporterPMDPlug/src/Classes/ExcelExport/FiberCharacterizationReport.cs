/*
 * Column positions 0 to 13 of the fiber characterization report, from identifiers and locations to
 * PMD values, their statuses and distance.
 */
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    public enum FiberCharacterizationReport
    {
        MatchId = 0,
        FiberId = 1,
        CableId = 2,
        DistanceUnit = 3,
        LocationA = 4,
        LocationB = 5,
        FiberType = 6,
        PmdDelay = 7,
        PmdCoefficient = 8,
        PmdDelayStatus = 9,
        PmdCoefficientStatus = 10,
        Pmd2NdOrderDelay = 11,
        Pmd2NdOrderCoefficient = 12,
        DistancePmd = 13
    }
}
