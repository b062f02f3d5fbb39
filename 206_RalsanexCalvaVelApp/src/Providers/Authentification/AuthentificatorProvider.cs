/*
 * Runs an OAuth authorization-code login with PKCE and wraps the token refresh, logout and
 * user-info calls. Authenticate creates a random verifier, sends its SHA-256 challenge to the
 * authorize URL through WebAuthenticator, and exchanges any returned code with that same verifier
 * at the access token URL through IRequestProvider. Client id and callback URL are read once from
 * the "Settings" section, while endpoint URLs are fetched from IEndpointsService on every call, so
 * a change of current endpoint applies without recreating the provider.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Http;
using Ralsanex.CalvaVel.App.Providers.RequestProvider;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Microsoft.Extensions.Configuration;

namespace Ralsanex.CalvaVel.App.Providers.Authentification
{
    [ExcludeFromCodeCoverage]
    public class AuthentificatorProvider : IAuthentificatorProvider
    {
        readonly IEndpointsService endpointsService;
        readonly IRequestProvider requestProvider;

        readonly string ClientId;
        readonly string CallbackUrl;
        
        public AuthentificatorProvider(IEndpointsService endpointsService, IRequestProvider requestProvider, IConfiguration configuration)
        {
            this.endpointsService = endpointsService;
            this.requestProvider = requestProvider;
            // GetRequiredSection throws when the "Settings" section is missing, so a misconfigured
            // app fails here at construction.
            var config = configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
            ClientId = config.ClientId;
            CallbackUrl = config.AuthCallback;
        }
        
        public async Task<JsonObjectResponse<Dictionary<string, string>>> Authenticate()
        {
            try
            {
                // The verifier has to be kept until GetTokens, because the server checks it
                // against the challenge sent in this request.
                var codeVerifier = GetCodeVerifier();
                var codeChallenge = GetCodeChallenge(codeVerifier);

                var currentEndpoint = endpointsService.GetCurrentEndpoint();
                var authUri = currentEndpoint.AuthorizeUrl;
                var callbackUri = new Uri(CallbackUrl);

                // code_challenge_method=S256 tells the server the challenge is the base64url
                // SHA-256 of the verifier that arrives later in the token request.
                var response = await Microsoft.Maui.Authentication.WebAuthenticator.AuthenticateAsync(new Uri($"{authUri}?client_id={ClientId}&response_type=code&scope=openid&redirect_uri={CallbackUrl}&code_challenge={codeChallenge}&code_challenge_method=S256"), callbackUri);

                // A callback without a "code" property ends the login with null and no token
                // request.
                if (response.Properties.ContainsKey("code"))
                {
                    var authorizationCode = response?.Properties["code"];

                    return await GetTokens(authorizationCode, codeVerifier);
                }
                return null;
            }
            catch (Exception ex)
            {
                // Only exceptions whose inner exception is an AuthenticationException reach the
                // caller; every other failure returns null.
                if (ex.InnerException is AuthenticationException)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// 32 random bytes give 44 base64 characters ending in one '='; trimming it and swapping
        /// '+' and '/' for '-' and '_' leaves a 43-character base64url verifier.
        /// </summary>
        string GetCodeVerifier()
        {
            System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();
            byte[] tokenData = new byte[32];
            rng.GetBytes(tokenData);
            var codeVerifier = Convert.ToBase64String(tokenData).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return codeVerifier;
        }

        string GetCodeChallenge(string codeVerifier)
        {
            // The SHA-256 digest is 32 bytes, so the challenge is also 43 base64url characters
            // after the same trimming and swapping.
            using (SHA256 sha = SHA256.Create())
            {
                var codeChallenge = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(codeVerifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                return codeChallenge;
            }
        }

        /// <summary>
        /// Exceptions from the token request are not caught here, so they reach the catch block in
        /// Authenticate.
        /// </summary>
        async Task<JsonObjectResponse<Dictionary<string, string>>> GetTokens(string authorizationCode, string codeVerifier)
        {
            var requestContent = $"client_id={ClientId}"
                + $"&code={authorizationCode}"
                + $"&grant_type=authorization_code"
                + $"&redirect_uri={CallbackUrl}"
                + $"&code_verifier={codeVerifier}";

            var requestOptions = new JsonRequestOptions(endpointsService.GetCurrentEndpoint().AccessTokenUrl);
            requestOptions.SetFormUrlencodedContent(requestContent);
            var response = await requestProvider.PostAsync<Dictionary<string, string>>(requestOptions, null);
            return response;
        }

        /// <summary>
        /// Any exception from the refresh request returns null instead of propagating, unlike
        /// Logout.
        /// </summary>
        public async Task<JsonObjectResponse<Dictionary<string, string>>> RefreshAccessToken(string refreshToken)
        {
            var requestContent = $"client_id={ClientId}"
                + $"&refresh_token={refreshToken}"
                + "&grant_type=refresh_token";

            try
            {
                var requestOptions = new JsonRequestOptions(endpointsService.GetCurrentEndpoint().AccessTokenUrl);
                requestOptions.SetFormUrlencodedContent(requestContent);
                var response = await requestProvider.PostAsync<Dictionary<string, string>>(requestOptions, null);
                return response;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The response is discarded, and request failures propagate to the caller.
        /// </summary>
        public async Task Logout(string refreshToken)
        {
            var requestContent = $"client_id={ClientId}" +
                $"&refresh_token={refreshToken}";

            var requestOptions = new JsonRequestOptions(endpointsService.GetCurrentEndpoint().LogoutUrl);
            requestOptions.SetFormUrlencodedContent(requestContent);
            await requestProvider.PostAsync<Dictionary<string, string>>(requestOptions, null);
        }

        public async Task<JsonObjectResponse<UserInfo>> GetUserInfo(string accessToken)
        {
            // The access token goes along as a Bearer authorization through AuthorizeWithBearer.
            var requestOptions = new JsonRequestOptions(endpointsService.GetCurrentEndpoint().UserInfoUri)
                .AuthorizeWithBearer(accessToken);

            var response = await requestProvider.GetAsync<UserInfo>(requestOptions, null);

            return response;
        }
    }
}
