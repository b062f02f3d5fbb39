namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// AB and BA are single directions; Bidir means both.
    /// </summary>
    public enum MeasureDirection
    {
        AB,
        BA,
        Bidir,
        // Names the anomaly finder reads: one direction, from A or from B.
        UniDirA = AB, UniDirB = BA,
        // Names the link view (209) reads.
        AtoB = AB, BtoA = BA, Bidirectional = Bidir
    }
}
