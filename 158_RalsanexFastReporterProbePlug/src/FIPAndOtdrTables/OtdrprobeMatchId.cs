namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Columns of the OTDR and probe match table: its identifiers and the probe verdict.
    /// </summary>
    public enum OtdrprobeMatchId
    {
        Id,
        MatchId,
        PassFailStatusIcon,
        PassFailStatus,
    }
}
