namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This enum class represents error codes of Server persistency operations
    /// </summary>
    public enum ServerPersistencyErrorCode
    {
        /// <summary>
        /// Events will be raised with this error code for any errors not defines in below list
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Everything went fine
        /// </summary>
        NoError = 0,
        
        /// <summary>
        /// Error Code to denote failure when trying to Upload data to Server
        /// </summary>
        UploadFail = 1,

        /// <summary>
        /// Error Code to denote failure when trying to Download data from Server
        /// </summary>
        DownloadFail = 2,

        /// <summary>
        /// Error Code to indicate timeout
        /// </summary>
        TimeOut = 3,

        /// <summary>
        /// Error Code to indicate invalid message
        /// </summary>
        InvalidMessage = 4,

        /// <summary>
        /// Error Code to indicate network exception
        /// </summary>
        NetworkException = 5,
                
        /// <summary>
        /// Indicates the User who Loaded the Job is not authorised
        /// for this operation at the level of his Tenant or Product
        /// </summary>
        UnAuthorizeOperation = 6,

        /// <summary>
        /// Indicates that the currently configured server address is not a valid address for a kafka broker
        /// </summary>
        NoBrokerConfigured = 7,

        /// <summary>
        /// Indicates that kafka partition down
        /// </summary>
        KafkaDown = 8,

        /// <summary>
        /// Error code to indicate job not found
        /// </summary>
        JobNotFound = 9,

        /// <summary>
        /// Error code to indicate Sync Failure
        /// </summary>
        SyncFail = 10,

        /// <summary>
        /// The job was written by an incompatible version.
        /// </summary>
        InCompatibleVersion = 11,

        /// <summary>
        /// A file of the job could not be read or written.
        /// </summary>
        FileError = 12
    }
}
