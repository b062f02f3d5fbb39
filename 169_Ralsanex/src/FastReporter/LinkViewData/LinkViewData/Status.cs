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
        Success = Pass, Failure = Fail, NotDefined = NotSpecified,
        // Verdicts of the OLM builders (209): a high threshold crossed as an error or a warning, a limit exceeded (the least passed, a warning), a status
        // not yet computed (Inner), and the loss, near end reflectance and loop level verdicts the fiber view tells apart.
        HighThresholdErrorCrossed = Fail, HighThresholdWarningCrossed = Warning, LeastPassed = Warning, Inner = 6, NotCalculated = 7,
        Loss = 8, NearEndReflectance = 9, DynLooplevel = 10,
        // A status the user set to pass (the OTDR/OLM element table, 175).
        SetToPass = 11,
        // Names the OTDR/OLM element grid (176) reads: a pass, a fail, and a mix of both over the selection.
        PASS = Pass, FAIL = Fail, FAIL_and_PASS = 12,
        // Statuses the iOLM plug-in (157) reads: not verified, bad quality, a loop, and none yet.
        NotVerified = 13, BadQuality = 14, Loop = 15, Empty = 16
    }
}
