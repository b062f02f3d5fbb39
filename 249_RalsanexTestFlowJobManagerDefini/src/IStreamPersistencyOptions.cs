namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Defines the provider for the persistency of type IStream
    /// </summary>
    public interface IStreamPersistencyOptions : IPersistencyOptions, ICopy<IStreamPersistencyOptions>
    {
        /// <summary>
        /// Server Address in IP:PORT format
        /// </summary>
        string ServerAddress { get; set; }

        /// <summary>
        /// If true, only Ready Job is loaded from the Server, false  - any Job
        /// </summary>
        bool ProvideReadyJob { get; set; }

        /// <summary>
        /// Path defined the local datasource where the server Job is copied to 
        /// </summary>
        string LocalPersistencyPath { get; set; }

        /// <summary>
        /// This defines the message batch size
        /// </summary>
        int? MessageBatchSize { get; set; }
    }
}
