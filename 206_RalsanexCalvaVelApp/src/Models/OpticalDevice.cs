/*
 * Describes one optical device as bound from JSON with Newtonsoft attributes. Scalar fields carry
 * identity, versioning, rack and network data. The nested classes at the end give shape to the
 * additionalData, modules, module summaries, monitored assets and interactive status objects.
 * Properties marked NullValueHandling.Ignore are left out when they are null on write, and are not
 * assigned when the JSON holds null. Fields typed object keep whatever value the JSON supplies, so
 * callers must check the runtime type.
 */
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.Models;

public class OpticalDevice
{
    [JsonProperty("id")]
    public int Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("importKey", NullValueHandling = NullValueHandling.Ignore)]
    public object? ImportKey { get; set; }

    [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
    public string? Description { get; set; }

    [JsonProperty("additionalData")]
    public AdditionalData? additionalData { get; set; }

    [JsonProperty("groups")]
    public List<int>? Groups { get; set; }

    [JsonProperty("version")]
    public int Version { get; set; }

    /// <summary>
    /// These are raw integer timestamps with no conversion in this class; a missing key leaves 0.
    /// </summary>
    [JsonProperty("createdOn")]
    public long CreatedOn { get; set; }

    [JsonProperty("modifiedOn")]
    public long ModifiedOn { get; set; }

    [JsonProperty("createdBy")]
    public string? CreatedBy { get; set; }

    /// <summary>
    /// The key is written as "ModifiedBy" with a capital letter. On reading, Newtonsoft falls back
    /// to case-insensitive matching, so a "modifiedBy" key also binds here. The same holds for
    /// Geometry, Manufacturer, PowerSupplyType, NetworkAddress and ModuleSummaries.
    /// </summary>
    [JsonProperty("ModifiedBy")]
    public string? modifiedBy { get; set; }

    [JsonProperty("Geometry", NullValueHandling = NullValueHandling.Ignore)]
    public object? geometry { get; set; }

    [JsonProperty("type")]
    public string? Type { get; set; }

    [JsonProperty("rackPosition", NullValueHandling = NullValueHandling.Ignore)]
    public object? RackPosition { get; set; }

    [JsonProperty("rackSpace")]
    public double RackSpace { get; set; }

    [JsonProperty("Manufacturer")]
    public string? manufacturer { get; set; }

    [JsonProperty("model")]
    public string? Model { get; set; }

    [JsonProperty("assetNumber", NullValueHandling = NullValueHandling.Ignore)]
    public object? AssetNumber { get; set; }

    [JsonProperty("portCount")]
    public int PortCount { get; set; }

    [JsonProperty("serialNumber")]
    public string? SerialNumber { get; set; }

    /// <summary>
    /// Nullable, so an absent or null site id stays null instead of becoming 0.
    /// </summary>
    [JsonProperty("siteId")]
    public int? SiteId { get; set; }

    [JsonProperty("rackMountKit", NullValueHandling = NullValueHandling.Ignore)]
    public object? RackMountKit { get; set; }

    [JsonProperty("PowerSupplyType", NullValueHandling = NullValueHandling.Ignore)]
    public object? powerSupplyType { get; set; }

    [JsonProperty("NetworkAddress")]
    public string? networkAddress { get; set; }

    [JsonProperty("wirelessNetworkOption", NullValueHandling = NullValueHandling.Ignore)]
    public object? WirelessNetworkOption { get; set; }

    [JsonProperty("simCardPresent", NullValueHandling = NullValueHandling.Ignore)]
    public object? SimCardPresent { get; set; }

    [JsonProperty("utcOffset")]
    public string? UtcOffset { get; set; }

    [JsonProperty("attachStatus")]
    public string? AttachStatus { get; set; }

    [JsonProperty("registrationKey")]
    public string? RegistrationKey { get; set; }

    [JsonProperty("modules")]
    public Modules? modules { get; set; }

    [JsonProperty("ModuleSummaries")]
    public List<ModuleSummary>? moduleSummaries { get; set; }

    [JsonProperty("monitoredAssets")]
    public MonitoredAssets? monitoredAssets { get; set; }

    [JsonProperty("faultCount")]
    public int FaultCount { get; set; }

    [JsonProperty("terminalPortCount")]
    public int TerminalPortCount { get; set; }

    [JsonProperty("interactiveStatus")]
    public InteractiveStatus? interactiveStatus { get; set; }

    [JsonProperty("isActive")]
    public bool IsActive { get; set; }

    [JsonProperty("isPlanned")]
    public bool IsPlanned { get; set; }

    /// <summary>
    /// Has no members, so any fields inside additionalData are dropped on read, and it serializes
    /// as an empty object.
    /// </summary>
    public class AdditionalData { }

    /// <summary>
    /// The nested types below have no JsonProperty attributes, so their JSON keys must match the
    /// property names, such as interactiveStatus, FTBX and OpticalRoute; on read the match is
    /// case-insensitive.
    /// </summary>
    public class InteractiveStatus
    {
        public bool interactiveStatus { get; set; }
        public object? interactiveBy { get; set; }
        public object? interactiveOn { get; set; }
    }

    public class Modules
    {
        public List<int>? FTBX { get; set; }
    }

    public class ModuleSummary
    {
        public int id { get; set; }
        public string? formFactor { get; set; }
        public List<string>? testTypes { get; set; }
        public string? model { get; set; }
    }

    public class MonitoredAssets
    {
        public List<int>? OpticalRoute { get; set; }
    }
}
