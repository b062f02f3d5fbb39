namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Display size variant for an element; Default is zero.
    /// </summary>
    public enum ElementSize
    {
        Default,
        Lite,
        // Names the link view (209) reads: the normal and the small (lite) display.
        Normal = Default, Small = Lite, SMALL = Lite
    }
}
