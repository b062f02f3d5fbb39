namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// OTDR tables of a combined OTDR and probe report; the probe plug-in fills their match identifiers.
    /// </summary>
    public enum OtdrProbeReportTables
    {
        OtdrGeneralInformation,
        OtdrMeasurementInformation,
        OtdrThreshold,
        OtdrEventInformationTable,
        OtdrprobeMatchId,
    }
}
