/*
 * A status block shared by the response envelopes: a flag string, a numeric code and an info text.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{

    public class Status
    {
        [JsonProperty("flag")]
        public string Flag { get; set; }

        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("info")]
        public string Info { get; set; }
    }
}
