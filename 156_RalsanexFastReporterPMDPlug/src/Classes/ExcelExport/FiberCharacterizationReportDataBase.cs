/*
 * Positions 0 to 2 for the parts of the fiber characterization report data.
 */
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    public enum FiberCharacterizationReportDataBase
    {
        FiberCharacterizationReport = 0,
        MatchIdList= 1,
        MatchedMeasurements = 2
    }
}
