/*
 * Shapes the JSON for a file download: a result and a status inside a "data" envelope. Data is
 * created in the constructor, so it is non-null by default. Both types are internal to this
 * assembly.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    internal sealed class S3DownloadResponse
    {
        [JsonProperty("result")]
        public DownloadResultInfo Result { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }
    }

    internal class S3DownloadResponseData
    {
        public S3DownloadResponseData()
        {
            Data = new S3DownloadResponse();
        }

        [JsonProperty("data")]
        public S3DownloadResponse Data { get; set; }
    }
}
