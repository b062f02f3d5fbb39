namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// The names (taken with ToString) of the fields of the power thresholds the project settings build.
    /// </summary>
    internal enum ReportFieldTag
    {
        Threshold,
        FailMinPower,
        FailMaxPower,
        WarningMinPower
    }
}
