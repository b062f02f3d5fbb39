/*
 * JSON shape of a job's queue details: the job id, the upload, job and test queue names, the
 * current job and test queue indexes, and a process counter. The subclass adds an untagged
 * ProtocolType field, which is serialized under its property name.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.Persistency
{
    public class TopicInformation
    {
        [JsonProperty("jobId")]
        public string JobId { get; set; }

        [JsonProperty("uploadQueue")]
        public string UploadQueue { get; set; }

        [JsonProperty("jobQueue")]
        public string JobQueue { get; set; }

        [JsonProperty("jobQueueIndex")]
        public long? JobQueueIndex { get; set; }


        [JsonProperty("testQueue")]
        public string TestQueue { get; set; }

        [JsonProperty("testQueueIndex")]
        public long? TestQueueIndex { get; set; }

        [JsonProperty("queueProcessCounter")]
        public int QueueProcessCounter { get; set; }
    }

    public class TopicInformationProtocolMessage : TopicInformation
    {       
        public string ProtocolType { get; set; }
    }
}
