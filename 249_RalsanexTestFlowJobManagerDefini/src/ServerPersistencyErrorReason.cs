namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This enum class represents the reason for error that can occur in a Stream persistency operations
    /// </summary>
    public enum ServerPersistencyErrorReason
    {
        /// <summary>
        /// Events will be raised with this reason for any errors not defines in below list
        /// </summary>
        Unknown = -1,
        
        /// <summary>
        /// Error code to indicate Job unavailable on the server
        /// </summary>
        JobNotFound = 0,

        /// <summary>
        /// Error code to indicate the failure of any task owing to time out
        /// </summary>
        TimeOut = 1,

        /// <summary>
        /// Error code to indicate that the message is invalid in context
        /// </summary>
        InvalidMessage = 2,

        /// <summary>
        /// Error code to indicate any Socket exception occured while sending or receiving a message
        /// from/to Application to/from the broker (Kafka)
        /// </summary>
        SocketException = 3,

        /// <summary>
        /// Error code to indicate that an exception occurred deliberately by the RDKafka library on the application environment
        /// </summary>
        NetworkException = 4,
                
        /// <summary>
        /// Indicates that the logged in user is not authorized for the requested operation
        /// </summary>
        UnAuthorizeOperation = 5,

        /// <summary>
        /// Indicates that the currently configured server address is not a valid address for a kafka broker
        /// </summary>
        NoBrokerConfigured = 6,

        /// <summary>
        /// Indicates that the kafka broker is down, message couldn't be delivered because of the failure in the partition
        /// </summary>
        BrokersDown = 7,

        /// <summary>
        /// Indicates that the Kafka reported failure, try to reconnect again rebuild the context
        /// </summary>
        KafkaDown = 8,

        /// <summary>
        /// Indicates the maximum number of retries for this operation exceeded and this operation has most likeky failed
        /// </summary>
        MaxRetryAttemptReached = 9,

        /// <summary>
        /// Indicates that some files of the job are not downloaded correctly.
        /// </summary>
        PartialJobDownloadFail = 10,

        /// <summary>
        /// The customer log file could not be written.
        /// </summary>
        ErrorWritingToCustomerLogFile = 11
    }
}
