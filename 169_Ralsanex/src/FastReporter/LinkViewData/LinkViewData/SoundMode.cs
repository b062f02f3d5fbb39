namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Sound cue kinds; None is last, not the default zero.
    /// </summary>
    public enum SoundMode
    {
        Fail,
        Diagnostic,
        LastElement,
        FirstElement,
        AcquisitionCompleted,
        None,
        // The sounds of a selection moved left or right, or removed, in the link view (209).
        Left, Right, UnSelect,
        // The sounds the OLM application (064) plays at the end of the link view for a passed link or another global result.
        LINK_GLOBAL_PASS = UnSelect + 1, LINK_GLOBAL_OHTERS
    }
}
