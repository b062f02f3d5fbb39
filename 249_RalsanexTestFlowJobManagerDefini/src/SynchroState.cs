using System;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Provides the different sync state.
    /// </summary>
    [Flags]
    public enum SynchroState
    {
        /// <summary>
        /// No other sync for the entities is being run at this instance
        /// </summary>
        Idle = 0x01,

        /// <summary>
        /// A sync is currently being done with the server for the same Product
        /// and the same Job as the entity being sent via this instnace of the PersistencyManager
        /// </summary>
        SendingDataToServer = 0x02,

        /// <summary>
        /// The data transfer is being done in the background from the Server to the Client for the
        /// same Product and the same job as the Entity being received via this instance of the PersistencyManager
        /// </summary>
        DownloadingDataFromServer = 0x04,

        /// <summary>
        /// Client is busy in transfering Data from local to Disk file systems
        /// All the writing and reading of files should not be performed parallely.
        /// </summary>
        ReadingDataFromLocalDisk = 0x08,


        /// <summary>
        /// Client is busy in transfering Data from local to Disk file systems
        /// All the writing and reading of files should not be performed parallely.
        /// </summary>
        WritingDataToLocalDisk = 0x10,

        /// <summary>
        /// The network is down.
        /// </summary>
        OffLine = 0x20
    }
}
