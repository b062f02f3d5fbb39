namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This is used to provide the test verdict for a test information.
    /// </summary>
    public enum TestVerdict
    {
        /// <summary>
        /// Test verdict is not set yet.
        /// </summary>
        NotDone,

        /// <summary>
        /// Test verdict is set as done.
        /// </summary>
        Done,

        /// <summary>
        /// Test verdict is set as pass.
        /// </summary>
        Pass,
        
        /// <summary>
        /// Test verdict is set as fail.
        /// </summary>
        Fail
    }
}
