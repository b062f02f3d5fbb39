namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Global status is derived either from the measurement or from link view structure.
    /// </summary>
    public enum GlobalStatusCalculationWay
    {
        FromMeasurement,
        FromLinkViewStructure,
        // From the thresholds (the bidirectional builder, 209).
        Threshold
    }
}
