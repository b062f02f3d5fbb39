/*
 * Defines upload payload shapes keyed under metadata. UploadJsonResultFile types measurement as
 * the empty Measurement class, so a set value serializes as {}, whereas UploadJsonResult carries
 * measurement and brief as arbitrary JSON. UploadResultFileName uses the lowercase key "filename",
 * unlike the "fileName" key in UploadFile.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class UploadResultFile
    {
        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }
    }

    public class UploadJsonResultFile
    {
        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }
        [JsonProperty("measurement")]
        public Measurement Measurement { get; set; }

        [JsonProperty("brief")]
        public Newtonsoft.Json.Linq.JObject Brief { get; set; }
    }
    public class UploadJsonResult
    {
        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }
        [JsonProperty("measurement")]
        public Newtonsoft.Json.Linq.JObject Measurement { get; set; }

        [JsonProperty("brief")]
        public Newtonsoft.Json.Linq.JObject Brief { get; set; }
    }

    public class UploadResultFileName
    {
        [JsonProperty("filename")]
        public string FileName { get; set; }
    }
}
