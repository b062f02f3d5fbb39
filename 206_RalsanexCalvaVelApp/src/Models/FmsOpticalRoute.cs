/*
 * Binds an optical route from the inventory API. The string and list members default to empty
 * values, so a freshly built route has no null names or lists. Helpers judge completeness, PON
 * type and attachment, and ToString gives a compact log form.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ralsanex.CalvaVel.App.Models
{
    public class FmsOpticalRoute
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("importKey")]
        public string ImportKey { get; set; } = string.Empty;

        /// <summary>
        /// A JSON null for description is skipped, so the empty default survives.
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; } = string.Empty;

        [JsonProperty("rtuId")]
        public int? RtuId { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty("attachStatus")]
        public string AttachStatus { get; set; }

        [JsonProperty("testSetups")]
        public List<int> TestSetups { get; set; } = new List<int>();

        [JsonProperty("crossedOpticalDevicePorts")]
        public List<FmsOpticalDevicePort> CrossedOpticalDevicePorts { get; set; } = new List<FmsOpticalDevicePort>();

        public bool IsEmpty()
        {
            // A null RtuId does not count as empty, since null differs from 0; only an explicit 0
            // does.
            return this.Id == 0 || this.RtuId == 0 || string.IsNullOrEmpty(this.Name) || string.IsNullOrEmpty(this.Type);
        }

        public bool IsPonType()
        {
            // Enum.Parse is case-sensitive and throws ArgumentException if Type is not an
            // OpticalRouteType member name.
            return !string.IsNullOrEmpty(this.Type) && (OpticalRouteType)System.Enum.Parse(typeof(OpticalRouteType), this.Type) == OpticalRouteType.PonOpticalRoute;

        }

        public bool IsAttached()
        {
            // The comparison ignores case, so attached and ATTACHED both match.
            return !string.IsNullOrEmpty(this.AttachStatus) && this.AttachStatus.Equals("ATTACHED", System.StringComparison.InvariantCultureIgnoreCase);
        }

        public override string ToString()
        {
            // Gives, for example, 'R1' Id=5 Type='X'.
            return $"'{this.Name}' {nameof(Id)}={this.Id} {nameof(Type)}='{this.Type}'";
        }
    }
}
