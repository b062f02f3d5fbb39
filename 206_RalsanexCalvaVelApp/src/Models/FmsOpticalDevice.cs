/*
 * Binds an optical device record from the inventory API by explicit JSON names. Fields whose shape
 * is not pinned down are typed object, so any JSON value binds to them without failing.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ralsanex.CalvaVel.App.Models
{
    public class FmsOpticalDevice
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Typed object, so Newtonsoft stores whatever JSON token arrives: a primitive, an object
        /// or an array.
        /// </summary>
        [JsonProperty("importKey")]
        public object ImportKey { get; set; }

        [JsonProperty("description")]
        public object Description { get; set; }

        [JsonProperty("groups")]
        public List<object> Groups { get; set; }

        [JsonProperty("version")]
        public long Version { get; set; }

        /// <summary>
        /// Raw numeric timestamps; no conversion to DateTime happens here.
        /// </summary>
        [JsonProperty("createdOn")]
        public long CreatedOn { get; set; }

        [JsonProperty("modifiedOn")]
        public long ModifiedOn { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("modifiedBy")]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Nullable, so a missing or null type binds as null instead of failing.
        /// </summary>
        [JsonProperty("type")]
        public OpticalDeviceType? Type { get; set; }

        [JsonProperty("rackPosition")]
        public object RackPosition { get; set; }

        [JsonProperty("rackSpace")]
        public object RackSpace { get; set; }

        [JsonProperty("manufacturer")]
        public object Manufacturer { get; set; }

        [JsonProperty("model")]
        public object Model { get; set; }

        [JsonProperty("assetNumber")]
        public object AssetNumber { get; set; }

        [JsonProperty("portCount")]
        public long PortCount { get; set; }

        [JsonProperty("serialNumber")]
        public object SerialNumber { get; set; }

        [JsonProperty("siteId")]
        public string SiteId { get; set; }

        [JsonProperty("isActive")]
        public bool IsActive { get; set; }

        [JsonProperty("isPlanned")]
        public bool IsPlanned { get; set; }
    }
}
