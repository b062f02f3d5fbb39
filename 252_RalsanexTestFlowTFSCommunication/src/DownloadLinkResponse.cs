/*
 * Deserialisation target for a download link reply. It maps the lowercase JSON keys fileid,
 * resultid, link, exp and httpmethod onto properties.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class DownloadLinkResponse
    {
        [JsonProperty("fileid")]
        public string Fileid { get; set; }

        [JsonProperty("resultid")]
        public string Resultid { get; set; }

        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("exp")]
        public int Exp { get; set; }

        [JsonProperty("httpmethod")]
        public string Httpmethod { get; set; }
    }
}
