namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Rfc2544 test middle states.
    /// </summary>
    public enum Rfc2544TestState
    {
        /// <summary>
        /// Rfc2544 test state inactive.
        /// </summary>
        Rfc2544TestStateInactive,

        /// <summary>
        /// Rfc2544 test state inprogress.
        /// </summary>
        Rfc2544TestStateInProgress,

        /// <summary>
        /// Rfc2544 test state completed.
        /// </summary>
        Rfc2544TestStateCompleted,

        /// <summary>
        /// Rfc 2544 test state aborted
        /// </summary>
        Rfc2544TestStateAborted,

        /// <summary>
        /// Rfc2544 test state testfailed
        /// </summary>
        Rfc2544TestStateFailed
    }
}
