/*
 * One enum numbering four names from 0 to 3; two of them share names with enums in this namespace.
 */
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    #region GoogleSpecialFiberCharacterizationReport

    public enum GoogleSpecialFiberCharacterizationReportDatabase
    {
        GoogleSpecialFiberCharacterizationReport = 0,
        MatchIdListAll = 1,
        MatchedMeasurement = 2,
        EventTableInformation = 3
    }

    #endregion
}
