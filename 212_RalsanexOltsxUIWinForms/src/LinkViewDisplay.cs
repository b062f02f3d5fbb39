namespace Ralsanex.Oltsx.UI.WinForms
{
    /// <summary>
    /// What a link schematic shows: the panels of FiberLinkView (All, the PON ones, Local and Remote,
    /// the NoLength ones) and the fiber layout drawn by LinkViewer.PaintToGraphics.
    /// </summary>
    public enum LinkViewDisplay
    {
        All,
        AllPonPlug,
        AllPlugPon,
        LocalAndRemote,
        LocalNoLength,
        RemoteNoLength,
        StartNoLength,
        EndNoLength,
        Simplex,
        DuplexUnidir,
        DuplexMixedA,
        DuplexMixedB,
        DuplexUnidirAB,
        DuplexUnidirBA,
        DuplexBidirAB,
        DuplexBidirBA,
        PowerMeter,
        TestFlowNoResult,
    }
}
