/*
 * Reads a single nullable offset from the JSON key "offsetId".
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.Persistency
{
    public class TopicOffset
    {
        [JsonProperty("offsetId")]
        public long? Offset { get; set; }
    }
}
