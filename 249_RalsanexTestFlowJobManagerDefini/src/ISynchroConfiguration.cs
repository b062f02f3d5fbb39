namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Defines the synchro configuration.
    /// </summary>
    public interface ISynchroConfiguration
    {
        /// <summary>
        /// Defines the LocalPersistency Options
        /// </summary>
        ILocalPersistencyOptions LocalPersistencyOptions { get; }

        /// <summary>
        /// Defines the Stream Persistency Options
        /// </summary>
        IStreamPersistencyOptions StreamPersistencyOptions { get; }

        /// <summary>
        /// Defines the Disk Manager Options
        /// </summary>
        IDiskManagerOptions DiskManagerOptions { get; }

        /// <summary>
        /// Defines the TFSOptions
        /// </summary>
        ITFSOptions TFSOptions { get; }

        /// <summary>
        /// Defines the TFSCommunicationOptions
        /// </summary>
        ITFSCommunicationOptions TFSCommunicationOptions { get; }

        /// <summary>
        /// Defines the PersistencyFactory
        /// </summary>
        IPersistencyFactory PersistencyFactory { get; }

        /// <summary>
        /// This can be Set bythe Client Which opts to manage the Job copy by itself
        /// </summary>
        IJobFileCopyUtility JobFileCopyUtility { get; }

        /// <summary>
        /// This can be Set by the Client which opts to use the base JobManager object
        /// by setting this name, it will be mapped to the Client inforamtion to be used by
        /// synchro layer
        /// </summary>
        string JobManagerClientAppName { get; }

        /// <summary>
        /// This is set by the synchro layer based on the JobManagerClientAppName.
        /// For all the clients which are opts to provide their own Client Information,
        /// this property will be null.
        /// </summary>
        ClientInformation JobManagerClientInformation { get; }
    }
}
