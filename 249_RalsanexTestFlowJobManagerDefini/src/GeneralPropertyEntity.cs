/*
 * One property record as exchanged in JSON, for example inside GeneralPropertyAPIInput.Properties;
 * Newtonsoft.Json maps each C# property to the camel-case key named in its attribute.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class GeneralPropertyEntity
    {
        [JsonProperty("value")]
        public string Value { get; set; }
        [JsonProperty("category")]
        public string Category { get; set; }
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
        /// <summary>
        /// If the key is missing from the JSON, this keeps the int default of 0.
        /// </summary>
        [JsonProperty("order")]
        public int Order { get; set; }
        /// <summary>
        /// If their keys are missing, this flag and IsEditEnable both stay false.
        /// </summary>
        [JsonProperty("isVisible")]
        public bool IsVisible { get; set; }
        [JsonProperty("isEditEnable")]
        public bool IsEditEnable { get; set; }
        [JsonProperty("predefinedValues")]
        public string[] PredefinedValues { get; set; }
        [JsonProperty("firstName")]
        public string FirstName { get; set; }
        [JsonProperty("lastName")]
        public string LastName { get; set; }
    }
}
