namespace Ralsanex.Mxp.Module.Common
{
    /// <summary>
    /// Kind of report the artifacts are built for (Metadata.ReportMode).
    /// </summary>
    public enum ReportMode
    {
        Standard
    }
}
