/*
 * Identifies 15 tables, 0x00 through 0x0E; several share names with enums in this namespace, such
 * as CableInformation and SpliceLoss, with OTDRSectionTable matching OtdrSectionTable apart from
 * case.
 */
namespace Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport
{
    enum SevenTabOtdrTables
    {
        CableInformation = 0x00,
        MeasurementInformation = 0x01,
        MacrobendTolerance = 0x02,
        OTDRApplicationThreshold = 0x03,
        LengthWavelength = 0x04,
        Reflectance = 0x05,
        SpliceLoss = 0x06,
        SpliceAndReflectanceLoss = 0x07,
        SpanLoss = 0x08,
        ConnectorFailReport = 0x09,
        SpliceFailReport = 0x0A,
        ReflectanceFailReport = 0x0B,
        OTDRSectionTable = 0x0C,
        SpanFailReport = 0x0D,
        FiberSectionFailReport = 0x0E,
    }
}
