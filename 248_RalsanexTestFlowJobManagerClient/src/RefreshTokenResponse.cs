/*
 * Holds the token endpoint's JSON reply to a refresh-token exchange, which Json.NET fills by
 * matching each snake_case field to a property through its JsonProperty name.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using Newtonsoft.Json;

    /// <summary>
    /// The refresh token response.
    /// </summary>
    internal sealed class RefreshTokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }

        [JsonProperty("id_token")]
        public string IDToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// An int property, so a reply that leaves out expires_in deserializes with ExpiresIn at 0.
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }
    }
}
