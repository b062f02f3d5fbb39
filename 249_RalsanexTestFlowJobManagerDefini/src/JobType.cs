namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This is used to provide the job type.
    /// </summary>
    public enum JobType
    {
        /// <summary>
        /// The job is singleuser(persistant).
        /// </summary>
        LocalJob,

        /// <summary>
        /// The job is both singleuser and multiuser.
        /// </summary>
        Offline,

        /// <summary>
        /// The job is a collaborative workshop.
        /// </summary>
        InTransit,

        /// <summary>
        /// The Job is created at the server and is being received by the client
        /// for synchronisation
        /// </summary>
        ServerJob
    }
}
