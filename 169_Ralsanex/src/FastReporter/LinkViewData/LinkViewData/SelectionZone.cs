namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Selection zone is either a cable section or a fiber section.
    /// </summary>
    public enum SelectionZone
    {
        CableSection,
        FiberSection,
        // Zones of the OFM element table (172): a selection made in its header or in its body.
        Header = 2, Body = 3,
        // A selection made in the element table (175).
        TABLE = 4,
        // The zones the OTDR/OLM fiber view (176) selects in: an element or a section of the link.
        Element = 5, Section = 6,
        // The zones the iOLM plug-in (157) selects in: none, the page, the graph, the first and second zones of its views, the
        // element selection of the primary view and the fixed column of its element grid.
        NONE = 7, Page = 8, GraphZone = 9, Zone0 = 10, Zone1 = 11, PrimaryViewElementSelection = 12, FixedColumn = 13
    }
}
