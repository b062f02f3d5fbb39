namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Display size variant for an element; Default is zero.
    /// </summary>
    public enum ElementSize
    {
        Default,
        Lite,
        // The other names the link view (209) uses, each the size its element control factory builds for their uses: the
        // event painters, large sections, the group bar of a cable's box and the high resolution sections go with Default's
        // box; the fiber rows (FIXED) and the fibers view (Style2) with the Lite box of their composite views.
        Event = Default, Large = Default, LargerThanCable = Default, HighResolution = Default, FIXED = Lite, Style2 = Lite
    }
}
