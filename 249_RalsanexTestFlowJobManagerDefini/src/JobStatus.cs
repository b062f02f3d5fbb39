namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This is used to provide the status of the job.
    /// </summary>
    public enum JobStatus
    {
        /// <summary>
        /// The current job doesnot have a status yet.
        /// </summary>
        None,

        /// <summary>
        /// The users had been assigned to the jobs.
        /// </summary>
        Assigned
    }
}
