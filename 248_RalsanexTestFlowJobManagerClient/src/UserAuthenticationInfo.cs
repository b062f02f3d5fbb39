/*
 * Holds the token response from the identity service together with the client, account, tenant,
 * expiry and stage data that UserAuthentication persists and reloads. JsonProperty names bind the
 * standard OAuth2 token fields, and the ServerSessionToken and AccessToken setters copy each new
 * value onto UserInfo so the user object carries the current tokens.
 */
using Newtonsoft.Json;
using System;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// User Authentication response
    /// </summary>
    [Serializable]
    class UserAuthenticationInfo
    {
        private string m_serverSessionToken;
        private string m_accessToken;

        /// <summary>
        /// Default constructor
        /// </summary>
        public UserAuthenticationInfo()
        {
            // Created up front so the token setters have a user to write to; a UserInfo assigned
            // later does not receive tokens set before it.
            UserInfo = new User();
        }

        public string ServerSessionToken
        {
            get { return m_serverSessionToken; }
            set
            {
                m_serverSessionToken = value;
                UserInfo.ServerSessionToken = m_serverSessionToken;
            }
        }

        [JsonProperty("access_token")]
        public string AccessToken
        {
            get { return m_accessToken; }
            set
            {
                m_accessToken = value;
                UserInfo.IAMToken = m_accessToken;
            }
        }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }

        [JsonProperty("id_token")]
        public string IdToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("user")]
        public User UserInfo { get; set; }

        public string Account { get; set; }

        public Tenant Tenant { get; set; }

        /// <summary>
        /// Absolute local-time expiry in ticks, computed by the caller from ExpiresIn.
        /// </summary>
        public long ExpiryDateTicks { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        /// <summary>
        /// Records how far the last login or refresh got; any value other than
        /// AuthenticationCompleted makes VerifyToken refresh at once.
        /// </summary>
        public AuthenticationTokenStage AuthenticationTokenStage { get; set; }
        public string ClientIdentity { get; set; }
    }
}
