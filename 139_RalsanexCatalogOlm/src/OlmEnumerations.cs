/*
 * Shared OLM enumerations for multi-fibre processing, instrument port, report file and image
 * kinds, splitter ratios, test fibre roles and threshold activation. Every member has an explicit
 * number, and ReportImageFormat is the only one marked Flags.
 */
namespace Ralsanex.Catalog.Olm
{
    #region Enumerations

    #region ----------- OlmMultiFiberProcessingEnum -----------
    public enum OlmMultiFiberProcessingEnum
    {
        NotAvailable = 0,
        MpoAndCableTesting = 1,
        IndependentMeasurements = 2
    }
    #endregion

    #region ----------- Port -----------
    /// <summary>
    /// Unknown is 99 rather than next in sequence, and default(Port) is SM, not Unknown.
    /// </summary>
    public enum Port
    {
        SM = 0,
        SMLive = 1,
        MM = 2,
        SMPlusSMLive = 3,
        Unknown = 99
    }
    #endregion

    #region ----------- ReportFileType -----------
    [System.CLSCompliant(true)]
    public enum ReportFileType
    {
        Unknown = 0,
        PDF = 1,
        XML = 2,
        MHTML = 3,
        HTML = 4
    }
    #endregion

    #region ----------- ReportImageFormat -----------
    /// <summary>
    /// LinkView is 0, so under Flags it is the empty set. OtdrGraph | LinkView equals OtdrGraph,
    /// and HasFlag(ReportImageFormat.LinkView) is true for any value.
    /// </summary>
    [System.Flags]
    public enum ReportImageFormat
    {
        LinkView = 0,
        OtdrGraph = 1
    }
    #endregion

    #region ----------- ReportImageType -----------
    public enum ReportImageType
    {
        Company = 0,
        LinkView = 1,
        OtdrGrah = 2,
        PassStatus = 3,
        FailStatus = 4,
        Certification = 5,
        LinkStart = 6,
        LinkEnd = 7,
        LinkMiddle = 8,
        LoopStart = 9,
        LoopEnd = 10,
        LoopMiddle = 11
    }
    #endregion

    #region ----------- SplitterRatio -----------
    /// <summary>
    /// Named ratios equal their output counts; for example (int)SplitterRatio.EThirtyTwo is 32.
    /// ENone is -1, and EUnknown is 0, which is also default(SplitterRatio). Casting an unnamed int
    /// such as 3 still gives a SplitterRatio, but one with no name.
    /// </summary>
    public enum SplitterRatio
    {
        ENone = -1,
        EUnknown = 0,
        ETwo = 2,
        EFour = 4,
        EEight = 8,
        ESixteen = 16,
        EThirtyTwo = 32,
        ESixtyFour = 64,
        EOneTwentyEight = 128
    }
    #endregion

    #region ----------- TestFiberType -----------
    public enum TestFiberType
    {
        Launch = 0,
        Loop = 1,
        Receive = 2
    }
    #endregion

    #region ----------- ThresholdActivationType -----------
    /// <summary>
    /// Not marked Flags, yet MinMax is 3, which equals MinOnly | MaxOnly (1 | 2).
    /// </summary>
    public enum ThresholdActivationType
    {
        None = 0,
        MinOnly = 1,
        MaxOnly = 2,
        MinMax = 3
    }
    #endregion

    #endregion
}
