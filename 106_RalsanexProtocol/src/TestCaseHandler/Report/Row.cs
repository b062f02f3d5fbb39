namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Rows of the cable test type table of the report, in the order the section fills them.
    /// </summary>
    public enum Row
    {
        Wiringstandard,
        Threshold,
        PropagationDelayThreShold,
        SkewDelayThreShold,
        LengthThreshold
    }
}
