namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Selection targets either a single link element or a section.
    /// </summary>
    public enum Selection
    {
        LinkElement,
        LinkSection,
        // Names the link view (209) reads: an element or a (fiber) section is selected.
        Element = LinkElement, LinkElementSelected = LinkElement, Section = LinkSection, FiberSectionSelected = LinkSection,
        // An element section, and no selection.
        ElementSection, None
    }
}
