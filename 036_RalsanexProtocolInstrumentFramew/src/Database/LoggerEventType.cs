namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Kinds of log event.
    /// </summary>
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
        /// Fixed at 15 explicitly; the members that follow take 16 and 17.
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

        /// <summary>
        /// The same events under the names the instrument's logger gives them.
        /// </summary>
        Unknown = None,
        G3TestStarted = TestStarted,
        G3TestStopped = TestStopped,
        PowerFailure = SystemPowerFailure,
        TestLoggerCleared = LoggerReset,
        ErrorRateThresholdCrossed = RateErrorThresholdCrossed,

        /// <summary>
        /// The names 116's event logger gives them: a cleared logger archives its list, an alarm
        /// raised, a rate threshold crossed, and the four events that carry no container of their
        /// own (comments, executed commands and messages).
        /// </summary>
        Archived = LoggerReset,
        AlarmRaised = Alarm,
        RateThresholdCrossed = RateErrorThresholdCrossed,
        RateErrorThresholdCrossing = RateErrorThresholdCrossed,
        UserDefined = Comment,
        UserAcknowledged = CommandExecution,
        Html = CommandOffsetExecution,
        Text = Message,
    }
}
