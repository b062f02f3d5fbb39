namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Marks whether an element is the first or last connector.
    /// </summary>
    public enum ElementLocation
    {
        FirstConnector,
        LastConnector,
        None,
        // Names the link view (209) reads: the first and last connectors, and an element at neither.
        First = FirstConnector, AtStart = FirstConnector, Last = LastConnector, AtEnd = LastConnector, Normal = None
    }
}
