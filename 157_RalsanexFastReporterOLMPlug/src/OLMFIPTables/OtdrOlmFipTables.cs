/*
 * Declares two enums: FipTables, whose type OlmReportingServices passes to IsHasTables, and
 * OtdrprobeMatchId.
 */
namespace Ralsanex.FastReporter.OLMPlug.OLMFIPTables
{
    public enum FipTables
    {
        ProbeGeneralInformationTable,
        ProbeResultTable,
        ProbeMeasurementTable,
    }

    public enum OtdrprobeMatchId
    {
        Id,
        MatchId,
        PassFailStatusIcon,
        PassFailStatus,
    }
}
