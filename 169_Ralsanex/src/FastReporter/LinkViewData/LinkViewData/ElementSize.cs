namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Display size variant for an element; Default is zero.
    /// </summary>
    public enum ElementSize
    {
        Default,
        Lite
    }
}
