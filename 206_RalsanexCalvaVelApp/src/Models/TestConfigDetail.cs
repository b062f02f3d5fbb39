/*
 * Binds one test configuration from JSON, including its payload as a string and its selection
 * flags. IsSelected has no attribute, so it is read and written under its own name.
 */
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.Models;

public class TestConfigDetail
{
    [JsonProperty("id")]
    public int Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("monitoringType")]
    public string? MonitoringType { get; set; }

    [JsonProperty("isSystemDefault")]
    public bool IsSystemDefault { get; set; }

    [JsonProperty("isDefault")]
    public bool IsDefault { get; set; }

    [JsonProperty("version")]
    public int Version { get; set; }

    [JsonProperty("payLoad")]
    public string? PayLoad { get; set; }

    [JsonProperty("testCategory")]
    public string? TestCategory { get; set; }

    /// <summary>
    /// These start as empty strings. With NullValueHandling.Ignore, a JSON null leaves that empty
    /// string in place, and a property set to null is omitted on write.
    /// </summary>
    [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
    public string? Description { get; set; } = string.Empty;

    /// <summary>
    /// Timestamps here are strings, unlike the long values in OpticalDevice and Site.
    /// </summary>
    [JsonProperty("createdOn", NullValueHandling = NullValueHandling.Ignore)]
    public string? CreatedOn { get; set; } = string.Empty;

    [JsonProperty("modifiedOn", NullValueHandling = NullValueHandling.Ignore)]
    public string? ModifiedOn { get; set; } = string.Empty;

    [JsonProperty("createdBy", NullValueHandling = NullValueHandling.Ignore)]
    public string? CreatedBy { get; set; } = string.Empty;

    [JsonProperty("modifiedBy", NullValueHandling = NullValueHandling.Ignore)]
    public string? ModifiedBy { get; set; } = string.Empty;

    public bool IsSelected { get; set; }
}
