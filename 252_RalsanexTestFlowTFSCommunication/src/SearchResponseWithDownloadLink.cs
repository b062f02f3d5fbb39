/*
 * Has the same paging shape as SearchResponseData, but each hit also carries a download link,
 * brief and measurement, which lets the optimized download skip the file lookup.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class SearchResponseWithDownloadLink
    {
        [JsonProperty("results")]
        public SearchResultWithDownloadLink[] Results { get; set; }
        [JsonProperty("skip")]
        public int Skip { get; set; }
        [JsonProperty("count")]
        public int Count { get; set; }

    }
}
