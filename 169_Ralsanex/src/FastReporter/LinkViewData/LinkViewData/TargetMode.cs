namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Target data comes either from a file or from acquisition.
    /// </summary>
    public enum TargetMode
    {
        File,
        Acquisition
    }
}
