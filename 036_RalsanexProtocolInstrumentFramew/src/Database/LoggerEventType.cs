/*
 * Kinds of log event. Values run sequentially from None at 0, and the explicit 15 on
 * SdtThresholdCrossed equals its implicit position, so ErrorThresholdCrossed is 16 and Message is
 * 21.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum LoggerEventType
    {
        None,
        Counter,
        Alarm,
        Instant,
        Sdt,
        TestStarted,
        TestStopped,
        LoggerStarted,
        LoggerStopped,
        LoggerReset,
        SystemPowerFailure,
        PayloadLoopbackActivated,
        PayloadLoopbackReleased,
        LineLoopbackActivated,
        LineLoopbackReleased,
        /// <summary>
        /// Because this value is pinned at 15, a member inserted above it would push
        /// LineLoopbackReleased to 15 as well and duplicate it.
        /// </summary>
        SdtThresholdCrossed = 15,
        ErrorThresholdCrossed,
        RateErrorThresholdCrossed,

        /// <summary>
        /// Events the instrument's logger also records: user comments, executed commands and
        /// messages.
        /// </summary>
        Comment,
        CommandExecution,
        CommandOffsetExecution,
        Message,
    }
}
