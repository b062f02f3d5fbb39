namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Columns of the OTDR measurement table that the probe plug-in fills.
    /// </summary>
    public enum OtdrMeasurementInformation
    {
        FileId,
        MatchId,
        MeasurementId,
    }
}
