/// <summary>
/// How the sub-sequences of a page-sequence-master pick the simple page master for each page
/// (XSL 1.1, 6.4.7 to 6.4.10): a single reference serves one page, a repeatable one up to
/// maximum-repeats pages, and the master moves on to its next sub-sequence when one is used up.
/// </summary>
internal partial class SingleMasterReference {
    private int usageCount;

    public override string getCurrentSimplePageMasterName(PageStateSummary stateSummary) {
        usageCount++;
        stateSummary.AdvancePage();
        return getProperty(186).getString(this);
    }

    public override bool completed() {
        return usageCount >= 1;
    }
}

internal partial class RepeatableMasterReference {
    private int pageIndex;

    public override string getCurrentSimplePageMasterName(PageStateSummary stateSummary) {
        pageIndex++;
        repeatCount++;
        stateSummary.AdvancePage();
        return getProperty(186).getString(this);
    }
}

internal partial class PageSequenceMaster {
    private int subsequenceIndex;

    /// <summary>
    /// The sub-sequence in use serves the page unless it is used up; then the next one does. Once
    /// all are used up the last one goes on serving, with a warning.
    /// </summary>
    public override string getCurrentSimplePageMasterName(int logicalPageNumber) {
        if (subsequences.Size() == 0) {
            return null;
        }
        pageState.SetPageNumber(logicalPageNumber);
        while (subsequenceIndex < subsequences.Size() - 1 && ((PageMasterChildBase)subsequences[subsequenceIndex]).completed()) {
            subsequenceIndex++;
        }
        currentSubsequence = (PageMasterChildBase)subsequences[subsequenceIndex];
        if (currentSubsequence.completed()) {
            torbera.logging.Logger.getLogger().warning("fo:page-sequence-master '" + GetMasterName() + "' has no sub-sequence left for page " + logicalPageNumber + ", using the last one");
            currentSubsequence.reset();
        }
        currentMasterName = currentSubsequence.getCurrentSimplePageMasterName(pageState);
        return currentMasterName;
    }
}
