namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This defines the server names.
    /// </summary>
    public enum ServerNames
    {
        /// <summary>
        /// This defines the TFS server.
        /// </summary>
        TFSServer = 0,

        /// <summary>
        /// This defines the TM server.
        /// </summary>
        TMServer = 1,

        /// <summary>
        /// This defines the job manager server.
        /// </summary>
        JobManager = 2,

        /// <summary>
        /// This defines the server of file uploads and downloads.
        /// </summary>
        ExecutionUploadDownload = 3,

        /// <summary>
        /// This defines the test result management server.
        /// </summary>
        TestResultManagement = 4
    }
}
