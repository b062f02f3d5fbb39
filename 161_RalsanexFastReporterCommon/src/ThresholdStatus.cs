namespace Ralsanex.Common
{
    /// <summary>
    /// Threshold status of a report value, as the report data holds it (the plug-ins' status numbers:
    /// 0 for a failed value, 1 for a warning, 2 for a pass).
    /// </summary>
    public enum ThresholdStatus
    {
        ThresholdExceeded = 0,
        ToWatch = 1,
        GreenCode = 2
    }
}
