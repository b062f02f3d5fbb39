/*
 * Binds one site record from camel-case JSON keys with Newtonsoft. It carries identity,
 * versioning, hierarchy level, management and location data, plus lists of ids for groups, optical
 * devices and cable segments.
 */
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.Models;

public class Site
{
    [JsonProperty("id")]
    public long Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    /// <summary>
    /// ImportKey, Description, Address and GeoPosition are typed object, so they hold whatever JSON
    /// value arrives and need runtime type checks.
    /// </summary>
    [JsonProperty("importKey")]
    public object? ImportKey { get; set; }

    [JsonProperty("description")]
    public object? Description { get; set; }

    [JsonProperty("groups")]
    public List<long>? Groups { get; set; }

    [JsonProperty("version")]
    public long Version { get; set; }

    [JsonProperty("createdOn")]
    public long CreatedOn { get; set; }

    [JsonProperty("modifiedOn")]
    public long ModifiedOn { get; set; }

    [JsonProperty("createdBy")]
    public string? CreatedBy { get; set; }

    [JsonProperty("modifiedBy")]
    public string? ModifiedBy { get; set; }

    /// <summary>
    /// Geometry is a string here, whereas OpticalDevice keeps its geometry as object.
    /// </summary>
    [JsonProperty("geometry")]
    public string? Geometry { get; set; }

    [JsonProperty("siteLevel")]
    public long SiteLevel { get; set; }

    [JsonProperty("manageBy")]
    public string? ManageBy { get; set; }

    /// <summary>
    /// GeoPosition is bound to the "geoPosition" JSON key, so that key's value is what lands here.
    /// </summary>
    [JsonProperty("geoPosition")]
    public object? GeoPosition { get; set; }

    [JsonProperty("address")]
    public object? Address { get; set; }

    [JsonProperty("opticalDevices")]
    public List<long>? OpticalDevices { get; set; }

    [JsonProperty("cableSegment")]
    public List<long>? CableSegment { get; set; }
}
