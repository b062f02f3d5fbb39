/*
 * Deserialisation target for a configuration download result. The JSON key id maps to
 * ConfigurationId, and the other keys map by name.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    internal sealed class ConfigFileDownloadResultInfo
    {
        [JsonProperty("jobId")]
        public string JobId { get; set; }

        [JsonProperty("id")]
        public string ConfigurationId { get; set; }

        [JsonProperty("downloadUrl")]
        public string DownloadUrl { get; set; }
    }
}
