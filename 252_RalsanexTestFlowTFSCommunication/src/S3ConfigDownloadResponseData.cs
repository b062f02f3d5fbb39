/*
 * Shapes the JSON for a configuration download: a result and a status under Data. The constructor
 * creates Data; unlike S3DownloadResponseData, Data carries no attribute, so Newtonsoft matches it
 * by its property name.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    internal sealed class S3ConfigDownloadResponse
    {
        [JsonProperty("result")]
        public ConfigFileDownloadResultInfo Result { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }
    }

    internal sealed class S3ConfigDownloadResponseData
    {
        public S3ConfigDownloadResponseData()
        {
            Data = new S3ConfigDownloadResponse();
        }
        public S3ConfigDownloadResponse Data { get; set; }
    }
}
