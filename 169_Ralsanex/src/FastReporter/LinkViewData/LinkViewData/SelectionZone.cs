namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Selection zone is either a cable section or a fiber section.
    /// </summary>
    public enum SelectionZone
    {
        CableSection,
        FiberSection
    }
}
