/*
 * Six table identifiers, 0 to 5; three names match, ignoring letter case, enums declared in this
 * namespace.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    enum GoogleSpecialFiberCharacterizationReportDatabase
    {
        GoogleSpecialFiberCharacterizationReport = 0x00,
        MatchIDListAll = 0x01,
        MatchedMeasurement = 0x02,
        EventTableInformation = 0x03,
        SSEventTableInformationA = 0x04,
        SSEventTableInformationB = 0x05
    }
}
