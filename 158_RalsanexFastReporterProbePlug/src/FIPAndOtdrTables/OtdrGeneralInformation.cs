namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Columns of the OTDR general-information table that the probe plug-in fills.
    /// </summary>
    public enum OtdrGeneralInformation
    {
        FileId,
        MatchId,
    }
}
