/*
 * Maps a server reply of the form {"data":{"status":{"flag","code","info"},"result":{...}}}, where
 * result is read as TopicInformation.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.Persistency
{
    public class TopicMetaData
    {

        [JsonProperty("data")]
        public Data Data { get; set; }
    }


    public class Data
    {

        [JsonProperty("status")]
        public Status Status { get; set; }

        [JsonProperty("result")]
        public TopicInformation Result { get; set; }

    }


    /// <summary>
    /// The status fields are stored as sent and are not checked in these classes.
    /// </summary>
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
