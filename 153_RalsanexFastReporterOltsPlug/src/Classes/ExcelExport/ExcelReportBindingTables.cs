/*
 * Enumerations listing the tables and columns of the fiber characterization report. Several member
 * names have the same text as OltsConstants values, such as MatchIDList, MatchedMeasurements,
 * MatchID and FullFileName.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    public enum FiberCharacterizationReportDataBase { FiberCharacterizationReport, MatchIDList, MatchedMeasurements }

    public enum MatchIDList {  ID, MatchID, FiberID}
    public enum MatchedMeasurements { MatchID, MeasurementID, FullFileName }

    public enum FiberCharacterizationReport
    {
        MatchID
        , FiberID
        , CableID
        , DistanceUnit
        , LocationA
        , LocationB
        , FiberType
        , PowerLossOLTSWavelengthN
        , ORLABOLTSWavelengthN
        , ORLBAOLTSWavelengthN
        , DistanceOLTS
        , AttenuationOLTS
    }
}
