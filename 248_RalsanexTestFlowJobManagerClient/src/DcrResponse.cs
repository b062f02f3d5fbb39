namespace Ralsanex.TestFlow.JobManager.Client
{
    using Newtonsoft.Json;

    /// <summary>
    /// The client registered for one account by the identity service's dynamic client registration.
    /// </summary>
    internal sealed class DcrResponse
    {
        [JsonProperty("clientId")]
        public string ClientID { get; set; }

        [JsonProperty("clientSecret")]
        public string ClientSecret { get; set; }

        [JsonProperty("accountName")]
        public string AccountName { get; set; }
    }
}
