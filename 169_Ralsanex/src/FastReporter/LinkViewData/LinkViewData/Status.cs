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
        // Verdicts of the OLM builders (209): a status not yet computed (Inner), and the loss, near end reflectance and loop
        // level verdicts the fiber view tells apart.
        Inner = 6, NotCalculated = 7,
        Loss = 8, NearEndReflectance = 9, DynLooplevel = 10,
        // A status the user set to pass (the OTDR/OLM element table, 175).
        SetToPass = 11,
        // A mix of pass and fail over the selection (the OTDR/OLM element grid, 176).
        FAIL_and_PASS = 12,
        // Statuses the iOLM plug-in (157) reads: not verified, bad quality, a loop, and none yet.
        NotVerified = 13, BadQuality = 14, Loop = 15, Empty = 16
    }
}
