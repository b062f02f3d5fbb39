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
        // Names the link view (209) reads: a scroll towards the right or the left (also up and down in the lite view), the
        // fiber view's own scrolling, no direction; and the first, middle and last members of a merged group.
        LeftToRight = Right, Left_To_Right = Right, Down = Right, RightToLeft = Left, Right_To_Left = Left, Up = Left,
        Fiber_Scrolling_Mode = 4, NotApplicable = None, Undefined = None,
        Start = Left, FIRST_ELEMENT = Left, Middle = Center, IN_BETWEEN = Center, End = Right, LAST_ELEMENT = Right,
        // The painters' (209) directions: upstream, bidirectional synthetic, by wavelength, one only, and a merged group
        // spread evenly.
        Upstream = 5, BidirectionalSynthetic = 6, WL = 7, Only = 8, Evenly = 9
    }
}
