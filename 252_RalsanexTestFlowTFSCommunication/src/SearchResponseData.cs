/*
 * One page of result search hits with skip and count paging values; TMResultFileDownloadOperation
 * reads only the first hit.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class SearchResponseData
    {
        [JsonProperty("results")]
        public SearchResult[] Results { get; set; }
        [JsonProperty("skip")]
        public int Skip { get; set; }
        [JsonProperty("count")]
        public int Count { get; set; }
    }
}
