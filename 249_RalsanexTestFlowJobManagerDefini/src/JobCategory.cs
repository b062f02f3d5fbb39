namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Provide the job category in which this job fall into
    /// </summary>
    public enum JobCategory
    {
        /// <summary>
        /// None is the default value and names no category.
        /// </summary>
        None,
        /// <summary>
        /// The job is inactive.
        /// </summary>
        Inactive,

        /// <summary>
        /// The job has been delivered.
        /// </summary>
        Closed,

        /// <summary>
        /// The job is active.
        /// </summary>
        Active,

        /// <summary>
        /// The job is completed.
        /// </summary>
        Completed,

        /// <summary>
        /// The Job is a Template so no test execution is allowed on it
        /// </summary>
        Template
    }
}
