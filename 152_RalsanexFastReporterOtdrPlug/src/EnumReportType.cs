namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// The kinds of OTDR test files, by the name their FileType holds: a unidirectional OTDR file, a bidirectional
    /// file, and a job file.
    /// </summary>
    internal enum EnumReportType
    {
        OTDR,
        BDR,
        JOB
    }
}
