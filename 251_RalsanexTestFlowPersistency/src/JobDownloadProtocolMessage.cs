using Newtonsoft.Json;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Protocol message sent around a job download; only the Guid's string form is kept, in
    /// UniqueId.
    /// </summary>
    public class JobDownloadProtocolMessage : IJobDownloadProtocolMessage
    {
        #region Methods
        /// <summary>
        /// Parameterless constructor that no outside code can call; both public constructors set
        /// EntityType to the class name.
        /// </summary>
        private JobDownloadProtocolMessage()
        {
        }

        //exposing constructor parameterized with the unique id
        public JobDownloadProtocolMessage(string protocolType, System.Guid uniqueId)
        {
            EntityType = GetType().Name;
            ProtocolType = protocolType;
            UniqueId = uniqueId.ToString();
        }

        /// <summary>
        /// Any of the offsets or the counter may be null, meaning that value is not supplied.
        /// </summary>
        public JobDownloadProtocolMessage(string protocolType, System.Guid uniqueId, long? jobOffsetId, long? testOffsetId, long? queueProcessCounter)
        {
            EntityType = GetType().Name;
            ProtocolType = protocolType;
            UniqueId = uniqueId.ToString();
            // Job and test offsets are kept apart so each queue is tracked on its own.
            JobOffset = jobOffsetId;
            TestOffset = testOffsetId;
            QueueProcessCounter = queueProcessCounter;
        }

        #endregion //Methods

        #region Properties

        //exposing the messagetype as a public property
        [JsonIgnore]
        public string EntityType { get; private set; }

        //exposing the messagetype as a public property
        public string ProtocolType { get; private set; }

        //exposing the offsetId as a public property
        public long? JobOffset { get; private set; }

        //exposing the offsetId as a public property
        public long? TestOffset { get; private set; }

        //Property for tracking the queue process counter
        public long? QueueProcessCounter { get; set; }

        public string UniqueId { get; set; }

        #endregion //Properties
    }
}
