/*
 * Binds one search history entry's id, name and description from JSON; the empty constructor
 * allows plain creation.
 */
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.Models;

public class SearchHistoryItem
{
    public SearchHistoryItem() { }
    
    [JsonProperty("id")]
    public long Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("description")]
    public string? Description { get; set; }
}
