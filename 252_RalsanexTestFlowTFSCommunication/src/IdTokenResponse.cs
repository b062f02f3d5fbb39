/*
 * Has the same JSON shape as DownloadLinkResponse, with fileid, resultid, link, exp and httpmethod
 * keys, but is declared outside any namespace.
 */
using Newtonsoft.Json;

public class IdTokenResponse
{
    [JsonProperty("fileid")]
    public string Fileid { get; set; }

    [JsonProperty("resultid")]
    public string Resultid { get; set; }

    [JsonProperty("link")]
    public string Link { get; set; }

    [JsonProperty("exp")]
    public int Exp { get; set; }

    [JsonProperty("httpmethod")]
    public string Httpmethod { get; set; }
}
