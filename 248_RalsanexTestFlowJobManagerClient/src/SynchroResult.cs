namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// The two flags are independent; the default leaves both false.
    /// </summary>
    public struct SynchroResult
    {
        /// <summary>
        /// True if the entity is to be published to the server.
        /// </summary>
        public bool PublishToServer { get; set; }

        /// <summary>
        /// True if the entity is to be saved on local disk.  False otherwise.
        /// </summary>
        public bool SaveOnLocalDisk { get; set; }
    }
}
