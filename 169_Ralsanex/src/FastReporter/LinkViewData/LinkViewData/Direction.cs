namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Horizontal direction; None means no direction applies.
    /// </summary>
    public enum Direction
    {
        None,
        Left,
        Right,
        Center,
        // The fiber view's own scrolling (the link view, 209).
        Fiber_Scrolling_Mode = 4,
        // The painters' (209) directions: upstream, bidirectional synthetic, by wavelength, one only, and a merged group
        // spread evenly.
        Upstream = 5, BidirectionalSynthetic = 6, WL = 7, Only = 8, Evenly = 9
    }
}
