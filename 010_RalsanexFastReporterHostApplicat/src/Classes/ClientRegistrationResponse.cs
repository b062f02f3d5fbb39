using Newtonsoft.Json;

namespace Ralsanex.FastReporter.HostApplication.Classes
{
    /// <summary>
    /// The client the TestFlow identity server registered for this installation (dynamic client registration).
    /// </summary>
    internal sealed class ClientRegistrationResponse
    {
        [JsonProperty("clientId")]
        internal string ClientId { get; set; }

        [JsonProperty("clientSecret")]
        internal string ClientSecret { get; set; }
    }
}
