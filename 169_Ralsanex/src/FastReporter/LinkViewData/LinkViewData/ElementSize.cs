namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Display size variant for an element; Default is zero.
    /// </summary>
    public enum ElementSize
    {
        Default,
        Lite,
        // The other display sizes the link view (209) sets and tells apart.
        Event = 3, FIXED = 4, Large = 5, LargerThanCable = 6, Style2 = 7, HighResolution = 8
    }
}
