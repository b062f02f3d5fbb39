/*
 * Maps the JSON keys id and type of a token reply.
 */
using System;
using Newtonsoft.Json;

public class JsonIdTokenResponse
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }
}
