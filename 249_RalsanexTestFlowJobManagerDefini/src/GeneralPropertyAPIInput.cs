/*
 * JSON payload that Newtonsoft.Json maps through the JsonProperty names, so the camel-case keys
 * stay fixed even if a C# property is renamed.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class GeneralPropertyAPIInput
    {
        /// <summary>
        /// Each element uses the key mapping defined on GeneralPropertyEntity.
        /// </summary>
        [JsonProperty("properties")]
        public GeneralPropertyEntity[] Properties { get; set; }
        [JsonProperty("jobCreatorEmail")]
        public string JobCreatorEmail { get; set; }
        [JsonProperty("jobCreatorFirstName")]
        public string JobCreatorFirstName { get; set; }
        [JsonProperty("jobCreatorLastName")]
        public string JobCreatorLastName { get; set; }
        [JsonProperty("category")]
        public string Category { get; set; }

    }
}
