namespace Ralsanex.Report.Module.Otdr
{
    /// <summary>
    /// How the OTDR report draws its traces.
    /// </summary>
    public enum ETraceDisplayMode
    {
        HighResolution
    }
}
