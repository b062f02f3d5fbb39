namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Selection zone is either a cable section or a fiber section.
    /// </summary>
    public enum SelectionZone
    {
        CableSection,
        FiberSection,
        // Names the link view (209) reads: the reference (cable) view and the fiber representation view.
        ReferenceView = CableSection, FiberRepresentationView = FiberSection
    }
}
