namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Columns of the OTDR event table that the probe plug-in fills.
    /// </summary>
    public enum OtdrEventInformationTable
    {
        FileId,
        MatchId,
        MeasurementId,
    }
}
