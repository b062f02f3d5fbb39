/*
 * Maps a response whose "data" holds an array of per-file ResultInfo entries and one Status for
 * the whole call; neither type creates defaults, so absent keys leave nulls.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class S3ResponseData
    {
        [JsonProperty("result")]
        public ResultInfo[] Results { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }
    }

    public class S3Response
    {
        [JsonProperty("data")]
        public S3ResponseData DataInfo { get; set; }
    }
}
