namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This enum is used to provide the test execution order.
    /// </summary>
    public enum TestExecutionOrder
    {
        /// <summary>
        /// This is used to execute all test for same test type.
        /// </summary>
        AllTestForSameTestType,

        /// <summary>
        /// This is used to execute all test for same test identifier.
        /// </summary>
        AllTestForSameTestIdentifier
    }
}
