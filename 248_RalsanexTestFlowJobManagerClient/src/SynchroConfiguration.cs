namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using Definitions;

    /// <summary>
    /// Defines the Basic SynchroConfiguration class
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    internal sealed class SynchroConfiguration : ISynchroConfiguration, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SynchroConfiguration"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="streamPersistencyOptions">The stream persistency options.</param>
        /// <param name="jobCreatorAppName">Name of the job creator app.</param>
        /// <param name="jobManagerClientInformation">Client information.</param>
        public SynchroConfiguration(IContainer container, IStreamPersistencyOptions streamPersistencyOptions, string jobCreatorAppName, ClientInformation jobManagerClientInformation)
        {
            // All options except the stream options and client identity are resolved from the
            // container when the object is built. A missing registration fails here.
            this.LocalPersistencyOptions = container.Resolve<ILocalPersistencyOptions>();
            this.StreamPersistencyOptions = streamPersistencyOptions;
            this.DiskManagerOptions = container.Resolve<IDiskManagerOptions>();
            this.TFSOptions = container.Resolve<ITFSOptions>();
            this.TFSCommunicationOptions = container.Resolve<ITFSCommunicationOptions>();
            // The persistency factory and copy utility are also resolved once and kept for the
            // life of this object.
            this.PersistencyFactory = container.Resolve<IPersistencyFactory>();
            this.JobFileCopyUtility = container.Resolve<IJobFileCopyUtility>();
            // The app name and client information come straight from the caller and are stored
            // unchanged.
            this.JobManagerClientAppName = jobCreatorAppName;
            this.JobManagerClientInformation = jobManagerClientInformation;
        }

        /// <summary>
        /// Gets or sets the local persistency options.
        /// </summary>
        /// <value>
        /// The local persistency options.
        /// </value>
        public ILocalPersistencyOptions LocalPersistencyOptions { get; private set; }

        /// <summary>
        /// Gets or sets the stream persistency options.
        /// </summary>
        /// <value>
        /// The stream persistency options.
        /// </value>
        public IStreamPersistencyOptions StreamPersistencyOptions { get; private set; }

        /// <summary>
        /// Gets or sets the disk manager options.
        /// </summary>
        /// <value>
        /// The disk manager options.
        /// </value>
        public IDiskManagerOptions DiskManagerOptions { get; private set; }

        /// <summary>
        /// Gets or sets the S3 options.
        /// </summary>
        /// <value>
        /// The s3 options.
        /// </value>
        public ITFSOptions TFSOptions { get; private set; }

        /// <summary>
        /// Gets or sets the s3 communication options.
        /// </summary>
        /// <value>
        /// The s3 communication options.
        /// </value>
        public ITFSCommunicationOptions TFSCommunicationOptions { get; private set; }

        /// <summary>
        /// Gets or sets the persistency factory.
        /// </summary>
        /// <value>
        /// The persistency factory.
        /// </value>
        public IPersistencyFactory PersistencyFactory { get; private set; }

        /// <summary>
        /// Gets the job file copy utility
        /// </summary>
        /// <value>
        /// The job file copy utility
        /// </value>
        public IJobFileCopyUtility JobFileCopyUtility { get; private set; }

        /// <summary>
        /// Gets the name of the job manager client application.
        /// </summary>
        public string JobManagerClientAppName { get; private set; }

        /// <summary>
        /// Client information submitted to the JobManager API
        /// </summary>
        public ClientInformation JobManagerClientInformation { get; private set; }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
