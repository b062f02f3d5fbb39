/*
 * Holds the settings for stream persistency: server address, whether a ready job is provided, a
 * local persistency path, an optional message batch size and a name.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using Definitions;

    #endregion // Namespace Imports
    
    public sealed class StreamPersistencyOptions : IStreamPersistencyOptions
    {
        #region Implementation of IStreamPersistencyOptions

        public string ServerAddress { get; set; }

        public bool ProvideReadyJob { get; set; }

        public string LocalPersistencyPath { get; set; }

        /// <summary>
        /// Nullable, so a batch size can be left unset.
        /// </summary>
        public int? MessageBatchSize { get; set; }

        #endregion

        #region Implementation of IPersistencyOptions

        public string Name { get; set; }

        #endregion

        #region Implementation of ICopy<out IStreamPersistencyOptions>

        /// <summary>
        /// Copies all five fields into a new object; MessageBatchSize is copied as a value, null
        /// included.
        /// </summary>
        public IStreamPersistencyOptions Copy()
        {
            return new StreamPersistencyOptions { 
                                                    Name = Name,
                                                    LocalPersistencyPath = LocalPersistencyPath,
                                                    ProvideReadyJob = ProvideReadyJob,
                                                    MessageBatchSize = MessageBatchSize,
                                                    ServerAddress = ServerAddress
                                                };
        }

        #endregion
    }
}
