namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    using Ralsanex.TestFlow.JobManager.Definitions;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The IAM web API.
    /// </summary>
    internal sealed class IAMWebAPI : IIAMWebAPI
    {
        #region Fields

        /// <summary>
        /// Supplies both server addresses: IAMServerAddress for the oauth2 calls and
        /// TestFlowServerAddress for the proxy and session calls.
        /// </summary>
        private readonly IUserAuthenticationOptions m_userAuthenticationOptions;

        private readonly ILogger m_logger;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="IAMWebAPI"/> class.
        /// </summary>
        /// <param name="userAuthenticationOptions">
        /// The user authentication options.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public IAMWebAPI(IUserAuthenticationOptions userAuthenticationOptions, ILogger logger)
        {
            m_userAuthenticationOptions = userAuthenticationOptions;
            m_logger = logger;
        }

        #endregion

        /// <summary>
        /// Gets the tenants.
        /// </summary>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{ITenant}"/>.
        /// </returns>
        /// <exception cref="InvalidUsernameOrPasswordException">
        /// If the userName and password is invalid
        /// </exception>
        public IEnumerable<ITenant> GetTenants(string userName, string password)
        {
            // The account list goes through the test-management server's proxy, not the IAM
            // server, so it uses TestFlowServerAddress.
            var url = string.Format("{0}/{1}", m_userAuthenticationOptions.TestFlowServerAddress, "iamproxy/v1/accounts");
            string requestData =
                new JObject
                    {
                        { "userName", userName },
                        { "password", password }
                    }.ToString();
            var httpWebRequest = WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/json", requestData);
            // The same client header is sent when registering a session; the other calls here do
            // not set it.
            httpWebRequest.Headers["TFS_CLIENT"] = "max";
            var response = JObject.Parse(WebRequestHelper.GetResponseData(httpWebRequest));
            // A missing "data" or "status" node throws a null reference here before any result is
            // read. Only code "401" is checked; other error codes fall through to the result
            // handling.
            if (response["data"]["status"]["code"].Value<string>() == "401")
            {
                var reason = response["data"]["status"]["reason"].Value<string>();
                // Enum.Parse is case-insensitive but throws ArgumentException when the reason
                // names no ServerExceptionCode member. Every member is reported as a failed
                // sign-in, with the reason as the message.
                switch ((ServerExceptionCode)Enum.Parse(typeof(ServerExceptionCode), reason, true))
                {
                    case ServerExceptionCode.INVALID_CREDENTIALS:
                    default:
                        throw new InvalidUsernameOrPasswordException(reason);
                }
            }
            var result = response["data"]["result"];
            // A missing result node and an empty result array both give an empty tenant list
            // rather than null.
            if (result == null)
            {
                return new ITenant[0];
            }
            return result.HasValues ? JsonConvert.DeserializeObject<Tenant[]>(result.ToString()) : new ITenant[0];
        }

        /// <summary>
        /// The authenticate user.
        /// </summary>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <param name="grantType">
        /// The grant type.
        /// </param>
        /// <param name="scope">
        /// The scope.
        /// </param>
        /// <param name="clientId">
        /// The client id.
        /// </param>
        /// <param name="clientSecret">
        /// The client secret.
        /// </param>
        /// <returns>
        /// The <see cref="UserAuthenticationInfo"/>.
        /// </returns>
        public UserAuthenticationInfo AuthenticateUser(string userName, string password, string grantType, string scope, string clientId, string clientSecret)
        {
            UserAuthenticationInfo userAuthenticationInfo = null;
            string url = string.Format("{0}/{1}", m_userAuthenticationOptions.IAMServerAddress, "oauth2/token");
            // The password, user name and client fields are percent-escaped, so characters such as
            // '&', '+' or '=' in them cannot break the form body.
            password = GetEscapeString(password);
            string requestData = string.Format("username={0}&password={1}&grant_type={2}&scope={3}&client_id={4}&client_secret={5}", GetEscapeString(userName), password, grantType, scope, GetEscapeString(clientId), GetEscapeString(clientSecret));
            // The password and client secret are left out of this copy so they never reach the
            // debug log.
            string logData = string.Format("username={0}&grant_type={1}&scope={2}&client_id={3}", userName, grantType, scope, clientId);

            m_logger.Write(LogType.Debug, GetType().Name, " Authenticate User(oauth2/token) request:- " + logData);
            userAuthenticationInfo = JsonConvert.DeserializeObject<UserAuthenticationInfo>(
                WebRequestHelper.GetResponseData(
                    WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/x-www-form-urlencoded", requestData)));
            // Throws a null reference when the body deserializes to null, for example an empty
            // response.
            m_logger.Write(LogType.Debug, GetType().Name, " AuthenticateUser(oauth2/token) response:- TokenType:- " + userAuthenticationInfo.TokenType + " ExpiresIn:- " + userAuthenticationInfo.ExpiresIn + " Scope:- " + userAuthenticationInfo.Scope); 
            return userAuthenticationInfo;
        }

        /// <summary>
        /// The get user info.
        /// </summary>
        /// <param name="accessToken">
        /// The access token.
        /// </param>
        /// <returns>
        /// The <see cref="UserInfo"/>.
        /// </returns>
        public UserInfo GetUserInfo(string accessToken)
        {
            string url = string.Format("{0}/{1}", m_userAuthenticationOptions.IAMServerAddress, "oauth2/userinfo");
            string requestData = string.Format("access_token={0}", accessToken);
            return JsonConvert.DeserializeObject<UserInfo>(WebRequestHelper.GetResponseData(WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/x-www-form-urlencoded", requestData)));
        }

        /// <summary>
        /// The refresh token.
        /// </summary>
        /// <param name="clientId">
        /// The client id.
        /// </param>
        /// <param name="clientSecret">
        /// The client secret.
        /// </param>
        /// <param name="refreshToken">
        /// The refresh token.
        /// </param>
        /// <returns>
        /// The <see cref="RefreshTokenResponse"/>.
        /// </returns>
        public RefreshTokenResponse RefreshToken(string clientId, string clientSecret, string refreshToken)
        {
            RefreshTokenResponse refreshTokenResponse = null;
            string url = string.Format("{0}/{1}", m_userAuthenticationOptions.IAMServerAddress, "oauth2/token");
            // Uses the same token endpoint as sign-in, with the grant type fixed to refresh_token.
            string requestData = string.Format("grant_type={0}&client_secret={1}&client_id={2}&refresh_token={3}", "refresh_token", clientSecret, clientId, refreshToken);
            HttpWebRequest httpWebRequest = WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/x-www-form-urlencoded", requestData);

            // Only the grant type and client id are logged; the secret and refresh token are kept
            // out of the log.
            m_logger.Write(LogType.Debug, GetType().Name, " LogIn:RefreshToken(oauth2/token) request parameter:- grant_type=refresh_token&client_id=" + clientId);
            refreshTokenResponse = JsonConvert.DeserializeObject<RefreshTokenResponse>(WebRequestHelper.GetResponseData(httpWebRequest));
            m_logger.Write(LogType.Debug, GetType().Name, " RefreshToken(oauth2/token) response:- ExpiresIn:- " + refreshTokenResponse.ExpiresIn + " TokenType:- " + refreshTokenResponse.TokenType + " Scope:- " + refreshTokenResponse.Scope); 
              
           return refreshTokenResponse;
        }

        /// <summary>
        /// The register dynamic client.
        /// </summary>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <param name="accountName">
        /// The account name.
        /// </param>
        /// <param name="clientName">
        /// The client name.
        /// </param>
        /// <returns>
        /// The <see cref="DcrResponse"/>.
        /// </returns>
        public DcrResponse RegisterDynamicClient(string userName, string accountName, string clientName)
        {
            DcrResponse dcrResponse = null;
            // The path has a leading slash and the format adds another, so the URL contains a
            // double slash. The same holds for the register and deregister session URLs.
            string url = string.Format("{0}/{1}", m_userAuthenticationOptions.TestFlowServerAddress, "/iamproxy/v1/serviceprovider/register");
            string requestData = new JObject
            {
                {
                    "userName", userName
                }, 
                {
                    "accountName", accountName
                }, 
                {
                    "clientName", clientName
                }, 
                {
                    "redirectUris", "http://localhost/"
                }
            }.ToString();
            m_logger.Write(LogType.Debug, GetType().Name, " RegisterDynamicClient(/iamproxy/v1/serviceprovider/register) request parameter:- " + requestData);

            var response =
                JObject.Parse(
                    WebRequestHelper.GetResponseData(
                        WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/json", requestData)));

            // This call has no status check, so a response without a result node throws here.
            dcrResponse = JsonConvert.DeserializeObject<DcrResponse>(response["data"]["result"].ToString());

            // The account name is copied from the request because the result object does not carry
            // it.
            dcrResponse.AccountName = accountName;
            m_logger.Write(LogType.Debug, GetType().Name, " RegisterDynamicClient(/iamproxy/v1/serviceprovider/register) response parameter:- AccountName:- " + dcrResponse.AccountName + "ClientID:- " + dcrResponse.ClientID);
            return dcrResponse;

        }

        /// <summary>
        /// The register session on server.
        /// </summary>
        /// <param name="userAuthenticationInfo">
        /// The user authentication info.
        /// </param>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="clientIdentity">
        /// The client identity.
        /// </param>
        /// <returns>
        /// The <see cref="SessionRegistrationResponse"/>.
        /// </returns>
        /// <exception cref="RegisterSessionException">
        /// A session could not be created, possibly because there is no internet etc
        /// </exception>
        /// <exception cref="Exception">
        /// There was a general error
        /// </exception>
        public SessionRegistrationResponse RegisterSessionOnServer(UserAuthenticationInfo userAuthenticationInfo, string source, string clientIdentity)
        {
            SessionRegistrationResponse sessionRegistrationResponse = null;

            string url = string.Format("{0}/{1}", m_userAuthenticationOptions.TestFlowServerAddress, "/usermanager/v1/user/register");
            string requestData = new JObject
            {
                {
                    "accessToken", userAuthenticationInfo.AccessToken
                },
                {
                    "refreshToken", userAuthenticationInfo.RefreshToken
                }, 
                {
                    "idToken", userAuthenticationInfo.IdToken
                }, 
                {
                    "expiresIn", userAuthenticationInfo.ExpiresIn
                }, 
                {
                    "accountName", userAuthenticationInfo.Account
                }, 
                {
                    "source", source
                }, 
                {
                    "clientName", clientIdentity
                }
            }.ToString();
            m_logger.Write(LogType.Debug, GetType().Name, " RegisterSessionOnServer(/usermanager/v1/user/register) request parameter:- accountName:- " + userAuthenticationInfo.Account + " source:- " + source + " clientName:- " + clientIdentity);
            var httpWebRequest = WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/json", requestData);
            httpWebRequest.Headers["TFS_CLIENT"] = "max";
            var response = JObject.Parse(WebRequestHelper.GetResponseData(httpWebRequest));
            // Only a "401" code raises RegisterSessionException. Any other code goes on to read
            // the result node.
            if (response["data"]["status"]["code"].Value<string>().Equals("401"))
            {
                throw new RegisterSessionException(response["data"]["status"]["reason"].Value<string>());
            }
            sessionRegistrationResponse = JsonConvert.DeserializeObject<SessionRegistrationResponse>(response["data"]["result"].ToString());
            m_logger.Write(LogType.Debug, GetType().Name, " RegisterSessionOnServer(/usermanager/v1/user/register) response received");
            return sessionRegistrationResponse;
        }

        /// <summary>
        /// The de register session on server.
        /// </summary>
        /// <param name="serverSessionToken">
        /// The server session token.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool DeRegisterSessionOnServer(string serverSessionToken)
        {
            string url = string.Format("{0}/{1}", m_userAuthenticationOptions.TestFlowServerAddress, "/usermanager/v1/user/deregister");
            // The body is empty; the session to end is named only by the token header.
            var httpWebRequest = WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/json", string.Empty);
            httpWebRequest.Headers["TFS_AUTH_TOKEN"] = serverSessionToken;

            // The response body is ignored. The method returns true whenever no exception is
            // thrown, so it never returns false.
            WebRequestHelper.GetResponseData(httpWebRequest);

            return true;
        }

        /// <summary>
        /// The log out from IAM.
        /// </summary>
        /// <param name="userAuthenticationInfo">
        /// The user authentication info.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool LogOutFromIAM(UserAuthenticationInfo userAuthenticationInfo)
        {
            string url = string.Format("{0}/{1}", m_userAuthenticationOptions.IAMServerAddress, "oauth2/revoke");
            string requestData = string.Format("token={0}&token_type_hint={1}", userAuthenticationInfo.AccessToken, "access_token");

            // The client id and secret form HTTP Basic credentials, "id:secret" encoded as UTF-8
            // and then base64, for the revoke request.
            string clientCredentials = string.Format("{0}:{1}", userAuthenticationInfo.ClientId, userAuthenticationInfo.ClientSecret);

            string encCC = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(clientCredentials));
            var httpWebRequest = WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/x-www-form-urlencoded", requestData);

            httpWebRequest.Headers["Authorization"] = string.Format("{0} {1}", "Basic", encCC);

            WebRequestHelper.GetResponseData(httpWebRequest);
            return true;
        }

        #region Private methods
        private static string GetEscapeString(string input)
        {
            // A null input makes EscapeDataString throw. The exception is swallowed and null is
            // returned unchanged.
            try
            {
                input = Uri.EscapeDataString(input);
            }
            catch (Exception)
            {
            }
            return input;
        }
        #endregion
    }
}
