/*
 * Lists timer durations, from disabled through seven days, plus a user-defined entry.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public enum TestTimerDurationPreset
    {
        /// <summary>
        /// Starting at 1 gives FifteenMinutes 2 and SevenDays 10.
        /// </summary>
        Disabled = 1,
        FifteenMinutes,
        OneHour,
        TwoHours,
        FourHours,
        SixHours,
        TwelveHours,
        TwentyFourHours,
        SeventyTwoHours,
        SevenDays,
        /// <summary>
        /// This is set explicitly to 255, apart from the preset run.
        /// </summary>
        UserDefined = 255,
    }
}
