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
        None
    }
}
