namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This enum identifies the state of the job for the Synchro
    /// </summary>
    public enum JobSummaryState
    {
        /// <summary>
        /// Indicated the State as Added
        /// </summary>
        Added = 0,

        /// <summary>
        /// Indicated the State as Updated
        /// </summary>
        Updated,

        /// <summary>
        /// Indicated the State as Deleted
        /// </summary>
        Deleted
    }
}
