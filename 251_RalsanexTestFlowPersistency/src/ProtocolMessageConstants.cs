/*
 * String names of protocol message types, and of the JSON keys "Entity" and "ProtocolType", so
 * that senders and readers of protocol messages compare against the same values.
 */
namespace Ralsanex.TestFlow.Persistency
{
    public static class ProtocolMessageConstants
    {
        public const string JobDownloadInitiation = "DownloadNewJobInit";
        public const string JobDownloadCompletion = "DownloadNewJobComplete";
        public const string SubscriberTopicOffset = "SubscriberTopicOffset";
        public const string PriorityTopicOffset = "PriorityTopicOffset";
        public const string Entity = "Entity";
        public const string ProtocolType = "ProtocolType";
        /// <summary>
        /// The value differs from the member name: code matching on this constant sees
        /// "PopulateQueueMetaData", while PopulateJobOffset objects set their ProtocolType to their
        /// own class name, "PopulateJobOffset".
        /// </summary>
        public const string PopulateJobOffset = "PopulateQueueMetaData";

        // Next three messages type tell whether a job is processed by LS server or not
        public const string JobPrepared = "JobPrepared";
        public const string JobNotFound = "JobNotFound";
        public const string JobCategoryChange = "JobCategoryChange";

        public const string PopulateEntityEnd = "PopulateEntityEnd";
        public const string PopulateEntityStart = "PopulateEntityStart";
        public const string PopulateJobInit = "PopulateJobInit";
        public const string PopulateJobComplete = "PopulateJobComplete";
        public const string JobUploadInitiation = "UploadNewJobInit";
        public const string JobUploadComplete = "UploadNewJobComplete";
    }
}
