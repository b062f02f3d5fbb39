/*
 * Describes the outcome for one file in an S3 response: its file and logical names, a presigned
 * URL, and a success flag with a code and message, so each entry in the array carries its own
 * outcome.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class ResultInfo
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("logicalName")]
        public string LogicalName { get; set; }

        [JsonProperty("presignedUrl")]
        public string PresignedUrl { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
