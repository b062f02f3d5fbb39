/*
 * Binds a catalog lookup response whose JSON keys are hyphenated to plain properties. The
 * EndpointsCatalog constructor that takes this type then copies these values into a catalog.
 */
using Newtonsoft.Json;
using System;

namespace Ralsanex.CalvaVel.App.Models
{
    [Serializable]
    public class CatalogResult
    {
        [JsonProperty("account")]
        public string Account { get; set; }
        [JsonProperty("fms-instance-name")]
        public string FmsInstanceName { get; set; }
        [JsonProperty("fms-topology-api-url")]
        public string FmsTopologyApiUrl { get; set; }
        [JsonProperty("fms-authentication-url")]
        public string FmsAuthenticationUrl { get; set; }
        [JsonProperty("fms-results-api-url")]
        public string FmsResultsApiUrl { get; set; }
        [JsonProperty("analytics-active")]
        public bool AnalyticsActive { get; set; }
    }
}
