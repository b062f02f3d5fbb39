/*
 * Describes one file of a stored result, as returned in the array that the download operations
 * fetch for each result id. Those callers read only the first entry, and
 * TMResultFileDownloadOperation goes on only when that entry's type is "input".
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class ResultFileInfo
    {
        [JsonProperty("fileid")]
        public string Fileid { get; set; }

        [JsonProperty("resultid")]
        public string Resultid { get; set; }

        [JsonProperty("type")]
        public string ResultType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("accountid")]
        public string Accountid { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
