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
        First = FirstConnector, AtStart = FirstConnector, Last = LastConnector, AtEnd = LastConnector, Normal = None,
        // Locations the OLM builders (209) pass and set: an element at both ends, at the transmitter (the first connector), at
        // neither (Other, no junction).
        Both = 3, Transmitter = FirstConnector, Other = None, NoJunction = None,
        // An element after the link end (the OTDR/OLM element statistics, 175).
        AfterLink = 4,
        // Names the OTDR/OLM element grid (176) reads.
        Start = FirstConnector, End = LastConnector
    }
}
