namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Selects whether a tooltip shows element data or anomaly details.
    /// </summary>
    public enum ElementTooltipDataMode
    {
        ElementData,
        Anomaly,
        // The names the link view (209) reads.
        Element = ElementData, AnomalyData = Anomaly
    }
}
