/*
 * Deserialisation target for a test result download. It maps the JSON keys jobId, testId and
 * downloadUrl to properties.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    internal sealed class DownloadResultInfo
    {
        [JsonProperty("jobId")]
        public string JobId { get; set; }

        [JsonProperty("testId")]
        public string TestId { get; set; }

        [JsonProperty("downloadUrl")]
        public string DownloadUrl { get; set; }
    }
}
