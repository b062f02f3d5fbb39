/*
 * Holds brief and measurement as raw JSON objects, copied from a search hit and saved as a file.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class JsonMeasurementAndBrief
    {
        [JsonProperty("brief")]
        public JObject Brief { get; set; }
        [JsonProperty("measurement")]
        public JObject Measurement { get; set; }
    }
}
