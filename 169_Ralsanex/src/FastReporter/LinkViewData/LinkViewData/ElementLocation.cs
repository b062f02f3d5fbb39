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
        // An element at both ends (the OLM builders, 209).
        Both = 3,
        // An element after the link end (the OTDR/OLM element statistics, 175).
        AfterLink = 4
    }
}
