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
        TMServer = 1
    }
}
