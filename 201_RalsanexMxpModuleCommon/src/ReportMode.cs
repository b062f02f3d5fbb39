namespace Ralsanex.Mxp.Module.Common
{
    /// <summary>
    /// Kind of report the artifacts are built for (Metadata.ReportMode).
    /// </summary>
    public enum ReportMode
    {
        Standard,
        // The iOLM catalog's (139) report kinds: the normal and full reports of a measurement, the complete report of a
        // bidirectional job and the summary of a multi-fiber cable.
        Normal,
        Full,
        Complete,
        MultiFiberCableSummary
    }
}
