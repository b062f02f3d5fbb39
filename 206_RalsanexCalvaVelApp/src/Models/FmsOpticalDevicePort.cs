/*
 * Binds a device port with its number, owning device and the ids of the routes that cross it. Two
 * application-side fields are also kept: a last test summary and a device name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ralsanex.CalvaVel.App.Models
{
    public class FmsOpticalDevicePort
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("number")]
        public int PortNumber { get; set; }

        [JsonProperty("deviceId")]
        public int DeviceId { get; set; }
                
        /// <summary>
        /// No JsonProperty here, so Newtonsoft matches this property by its own name when it reads
        /// or writes JSON.
        /// </summary>
        public BaseTestResult LastTestResultSummary { get; set; }
        
        [JsonProperty("crossingOpticalRoutes")]
        public List<int> Routes { get; set; }

        [JsonProperty("isEffective")]
        public bool IsEffective { get; set; }

        /// <summary>
        /// Defaults to empty rather than null.
        /// </summary>
        public string DeviceName { get; set; } = string.Empty;
    }
}
