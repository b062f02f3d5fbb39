namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;

    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    ///     Represents the Kafka Persistency options object.
    /// </summary>
    public sealed class KafkaPersistencyOptions : IKafkaPersistencyOptions
    {
        /// <summary>
        ///     Default initialize of the object
        /// </summary>
        public KafkaPersistencyOptions()
        {
            // initialize
            this.KafkaServers = new List<string>();
        }

        /// <summary>
        ///     Gets or sets the Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the bigdata server address.
        /// </summary>
        public string ServerAddress { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether or not ready jobs should be provided; in case of false jobs are purges per
        ///     configured timespan.
        /// </summary>
        public bool ProvideReadyJob { get; set; }

        /// <summary>
        ///     Gets or sets the local persistency path.
        /// </summary>
        public string LocalPersistencyPath { get; set; }

        /// <summary>
        ///     Gets or sets the Kafka message batch size in bytes. If max message size is reached before the batch timespan
        ///     ellapses, then the batched messages is send to Kafka. Message batch size can not be higher than max allowed Kafka
        ///     message size.
        /// </summary>
        public int? MessageBatchSize { get; set; }

        /// <summary>
        ///     Gets or sets the Kafka server entries.
        /// </summary>
        public List<string> KafkaServers { get; set; }

        /// <summary>
        ///     Gets or sets the SSL ca location.
        /// </summary>
        public string SSLCaLocation { get; set; }

        /// <summary>
        ///     Gets or sets the SSL key location.
        /// </summary>
        public string SSLKeyLocation { get; set; }

        /// <summary>
        ///     Gets or sets the SSL certificate location.
        /// </summary>
        public string SSLCertificateLocation { get; set; }

        /// <summary>
        ///     Gets or sets the SSL password.
        /// </summary>
        public string SSLPassword { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the auto polling is enabled.
        /// </summary>
        public bool EnableAutoPolling { get; set; }

        /// <summary>
        ///     Gets or sets the authentication key.
        /// </summary>
        public string AuthenticationKey { get; set; }

        /// <summary>
        /// Gets or sets the poll for synchronize.
        /// </summary>
        public Func<bool> PollForSync { get; set; }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        /// <returns>
        /// A copy of the object.
        /// </returns>
        public IKafkaPersistencyOptions Copy()
        {
            // KafkaServers is the same list reference in both copies, so changing the copy's list
            // changes the original. PollForSync is not copied and is null in the copy.
            return new KafkaPersistencyOptions
            {
                Name = this.Name,
                LocalPersistencyPath = this.LocalPersistencyPath,
                ProvideReadyJob = this.ProvideReadyJob,
                KafkaServers = this.KafkaServers,
                MessageBatchSize = this.MessageBatchSize,
                SSLCaLocation = this.SSLCaLocation,
                SSLKeyLocation = this.SSLKeyLocation,
                SSLCertificateLocation = this.SSLCertificateLocation,
                SSLPassword = this.SSLPassword,
                ServerAddress = this.ServerAddress,
                EnableAutoPolling = this.EnableAutoPolling,
                AuthenticationKey = this.AuthenticationKey
            };
        }

        /// <summary>
        /// Explicit implementation so the same copy is returned as IStreamPersistencyOptions
        /// through the base interface.
        /// </summary>
        IStreamPersistencyOptions ICopy<IStreamPersistencyOptions>.Copy()
        {
            return this.Copy();
        }
    }
}
