namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Status of the test as reported by ITestActivation.
    /// </summary>
    public enum TestStatus
    {
        Idle,
        Completed,
        InProgress,
        Aborted,

        /// <summary>
        /// The same statuses under the names the test activation gives them.
        /// </summary>
        NONE = Idle,
        IdleJobDone = Completed,
        Transmitting = InProgress,
        IdleAborted = Aborted
    }
}
