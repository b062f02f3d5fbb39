/*
 * Binds user profile claims from JSON, using the snake_case keys preferred_username, given_name
 * and family_name.
 */
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.Models;

public class UserInfo
{
    /// <summary>
    /// Parsed as a Guid, so deserialization fails when sub holds a string that is not a GUID.
    /// </summary>
    [JsonProperty("sub")]
    public Guid Sub { get; set; }

    [JsonProperty("unit")]
    public long Unit { get; set; }

    [JsonProperty("timeZoneSupported")]
    public long TimeZoneSupported { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("preferred_username")]
    public string? PreferredUsername { get; set; }

    [JsonProperty("locale")]
    public string? Locale { get; set; }

    [JsonProperty("given_name")]
    public string? GivenName { get; set; }

    [JsonProperty("family_name")]
    public string? FamilyName { get; set; }

    [JsonProperty("email")]
    public string? Email { get; set; }
}
