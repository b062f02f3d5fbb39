namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    using Ralsanex.TestFlow.JobManager.Definitions;

    using Newtonsoft.Json;

    /// <summary>
    /// The user info.
    /// </summary>
    [Serializable]
    internal sealed class UserInfo
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the sub.
        /// </summary>
        [JsonProperty("sub")]
        public string Sub { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [JsonProperty("family_name")]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given name.
        /// </summary>
        [JsonProperty("given_name")]
        public string GivenName { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The get user.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="authenticationInfo">
        /// The authentication info.
        /// </param>
        /// <param name="tenant">
        /// The tenant.
        /// </param>
        /// <returns>
        /// The <see cref="IUser"/>.
        /// </returns>
        public IUser GetUser(UserInfo info, UserAuthenticationInfo authenticationInfo, ITenant tenant)
        {
            // The server session token comes from authenticationInfo, not from the info parameter.
            // The instance this is called on is never read.
            return new User(
                info.Email, info.GivenName, info.FamilyName, tenant, authenticationInfo.ServerSessionToken, authenticationInfo.AccessToken);
        }

        #endregion
    }
}
