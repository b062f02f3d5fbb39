/*
 * Holds the token set returned by the FMS token endpoint, with JsonProperty names mapping the
 * standard OAuth 2.0 response fields onto properties. The type is also written to and read from
 * local storage. ExpiryDateTicks has no response field of its own; the caller fills it in from
 * ExpiresIn.
 */
using Ralsanex.TestFlow.JobManager.Definitions.Shared.Fms;
using Newtonsoft.Json;
using System;

namespace Ralsanex.TestFlow.JobManager.Client.Fms
{
    [Serializable]
    class FmsAuthInfo : IFmsAuthInfo
    {
        /// <summary>
        /// Shared instance whose tokens are all null, so IsEmpty returns true for it.
        /// </summary>
        public static readonly FmsAuthInfo Empty = new FmsAuthInfo();

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }

        [JsonProperty("id_token")]
        public string IdToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// Lifetime in seconds as sent by the server; RefreshExpiry turns it into an absolute time.
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        public long ExpiryDateTicks { get; set; }

        /// <summary>
        /// True when either token is null or empty, because a usable session needs both to call and
        /// renew the access token.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(AccessToken) || string.IsNullOrEmpty(RefreshToken);
        }

        public override string ToString()
        {
            return "[" + nameof(FmsAuthInfo) + "]" + Environment.NewLine +
                   "[AccessToken] '" + AccessToken + "'" + Environment.NewLine +
                   "[RefreshToken] '" + RefreshToken + "'" + Environment.NewLine +
                   "[IdToken] '" + IdToken + "'" + Environment.NewLine +
                   "[TokenType] '" + TokenType + "'" + Environment.NewLine +
                   $"[{nameof(ExpiresIn)}] '{ExpiresIn}'{Environment.NewLine}" +
                   "[Scope] '" + Scope + "'";
        }
    }
}
