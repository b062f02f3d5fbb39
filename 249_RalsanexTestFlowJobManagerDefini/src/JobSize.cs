namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Defines size of the job.
    /// </summary>
    public enum JobSize
    {
        /// <summary>
        /// The job is very small in size.
        /// </summary>
        VerySmall,

        /// <summary>
        /// The jobs are less in size.
        /// </summary>
        Small,

        /// <summary>
        /// The jobs are average in size.
        /// </summary>
        Average,

        /// <summary>
        /// The jobs are large in size.
        /// </summary>
        Large,

        /// <summary>
        /// The jobs are very large.
        /// </summary>
        VeryLarge,

        /// <summary>
        /// The job has no test.
        /// </summary>
        Empty

    }
}
