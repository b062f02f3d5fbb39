namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// The server data for job manager.
    /// </summary>
    internal class ServerDataForJobManager
    {
        /// <summary>
        /// Gets or sets the real time sync brokers.
        /// </summary>
        public string RealTimeSyncBrokers { get; set; }

        /// <summary>
        /// Gets or sets the upload download brokers.
        /// </summary>
        public string UploadDownloadBrokers { get; set; }

        /// <summary>
        /// Gets or sets the security protocol.
        /// </summary>
        public string SecurityProtocol { get; set; }

        /// <summary>
        /// Gets or sets the ca certificate.
        /// </summary>
        public string CaCertificate { get; set; }

        /// <summary>
        /// Gets or sets the certificate.
        /// </summary>
        public string Certificate { get; set; }

        /// <summary>
        /// Gets or sets the key store.
        /// </summary>
        public string KeyStore { get; set; }

        /// <summary>
        /// Gets or sets the key store password.
        /// </summary>
        public string KeyStorePassword { get; set; }

        /// <summary>
        /// Gets or sets the topic bulk max number of entities.
        /// </summary>
        public string TopicBulkMaxNumberOfEntities { get; set; }

        /// <summary>
        /// Gets or sets the kafka unused topic expiry hours.
        /// </summary>
        public string KafkaUnusedTopicExpiryHours { get; set; }

        /// <summary>
        /// Gets or sets the upload protocol topic.
        /// </summary>
        public string UploadProtocolTopic { get; set; }

        /// <summary>
        /// Gets or sets the download protocol topic.
        /// </summary>
        public string DownloadProtocolTopic { get; set; }

        /// <summary>
        /// Gets or sets the job sync topic prefix.
        /// </summary>
        public string JobSyncTopicPrefix { get; set; }

        /// <summary>
        /// Gets or sets the test sync topic prefix.
        /// </summary>
        public string TestSyncTopicPrefix { get; set; }

        /// <summary>
        /// Gets or sets the upload new job topic prefix.
        /// </summary>
        public string UploadNewJobTopicPrefix { get; set; }

        /// <summary>
        /// Gets or sets the download job topic prefix.
        /// </summary>
        public string DownloadJobTopicPrefix { get; set; }
    }
}
