namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Marks whether an element is the first or last connector.
    /// </summary>
    public enum ElementLocation
    {
        FirstConnector,
        LastConnector,
        None
    }
}
