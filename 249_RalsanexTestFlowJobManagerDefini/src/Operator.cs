namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Provides the operator name.
    /// </summary>
    public enum Operator
    {
        /// <summary>
        /// This is the name of the first operator.
        /// </summary>
        OperatorA,

        /// <summary>
        /// This is the name of the second operator.
        /// </summary>
        OperatorB
    }
}
