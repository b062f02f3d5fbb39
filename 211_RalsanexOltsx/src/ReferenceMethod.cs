namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Method by which the reference of a loss test was taken.
    /// </summary>
    public enum ReferenceMethod
    {
        Unspecified = 0,
        OneCord,
        TwoCords,
        ThreeCords,
        Loopback,
        NoReference,
        UnidirOneCord,
        UnidirTwoCords,
        // The link schematic of the OLTS controls (212) boxes the referenced section by these.
        Before,
        After,
        BeforeAndAfter,
        BetweenEnds,
        PositionAB,
        CWdm,
    }
}
