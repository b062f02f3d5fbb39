namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Target data comes either from a file or from acquisition.
    /// </summary>
    public enum TargetMode
    {
        File,
        Acquisition,
        // The other measurement modes the link view (209) sets and tells apart.
        RealTime, ISTP_Analysis, OM, PassFail, Singlemode, Troubleshooting, AcquisitionWindow, Auto, EVENT, MultiPort,
        // The OLM application (064) shows the thresholds being edited with no acquisition.
        THRESH_EDIT = MultiPort + 1
    }
}
