using Newtonsoft.Json;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    /// <summary>
    /// The body that creates a workspace or an organization in Dorlerex Exchange.
    /// </summary>
    internal sealed class RequestDto
    {
        [JsonProperty("displayName")]
        internal string DisplayName { get; set; }
    }
}
