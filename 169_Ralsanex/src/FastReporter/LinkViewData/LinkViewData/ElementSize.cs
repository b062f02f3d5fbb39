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
        Normal = Default, Small = Lite, SMALL = Lite,
        // The other display sizes the link view (209) sets and tells apart; EightByEight, the size its element controls
        // build their boxes for, is the default one its builders leave them at.
        EightByEight = Default, Event = 3, FIXED = 4, Large = 5, LargerThanCable = 6, Style2 = 7, HighResolution = 8
    }
}
