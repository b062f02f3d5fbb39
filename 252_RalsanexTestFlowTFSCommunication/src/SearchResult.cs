/*
 * Maps search hits. The base hit has a result id and a status string; the derived hit adds a
 * download link, and the brief and measurement as raw JSON. The optimized download takes the first
 * hit whose status lowercases to "processed".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class SearchResult
    {
        [JsonProperty("resultid")]
        public string Resultid { get; set; }

        [JsonProperty("status")]
        public string ResultFileStatus { get; set; }
    }

    public class SearchResultWithDownloadLink : SearchResult
    {
        [JsonProperty("downlink")]
        public string DownloadLink { get; set; }

        [JsonProperty("brief")]
        public JObject Brief { get; set; }

        [JsonProperty("measurement")]
        public JObject Measurement { get; set; }
    }
}
