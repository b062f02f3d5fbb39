namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Selection targets either a single link element or a section.
    /// </summary>
    public enum Selection
    {
        LinkElement,
        LinkSection,
        // An element section, and no selection.
        ElementSection, None
    }
}
