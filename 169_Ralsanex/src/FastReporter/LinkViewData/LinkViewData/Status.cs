namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Pass is zero, so a default Status reads as Pass.
    /// </summary>
    public enum Status
    {
        Pass,
        Fail,
        Unknown,
        NotSpecified,
        Warning,
        // Names the link view (209) reads.
        Passed = Pass, Failed = Fail,
        Success = Pass, Failure = Fail, NotDefined = NotSpecified
    }
}
