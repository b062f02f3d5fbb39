namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents a PassFail Control value that can be: Pass, Fail or None
    /// </summary>
    public enum AvsPassFailValue
    {
        /// <summary>
        /// Verdict values reported by a pass/fail indicator.
        /// </summary>
        Pass,
        Fail,
        /// <summary>
        /// No verdict has been reported.
        /// </summary>
        None
    };
}
