namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Layout of the time or duration a time keypad edits.
    /// </summary>
    public enum TimeFormatType
    {
        US,
        Iso,
        DurationDhms,
        DurationMs,
        MilliSeconds,
        HoursMinutesSeconds,
        HoursMinutes,
        HourlMinSec
    }
}
