using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    /// <summary>
    /// Trades the signed-in user's refresh token for new tokens at the Dorlerex Exchange token address.
    /// </summary>
    public sealed class RefreshTokenRepository : WebApiClient
    {
        private readonly LoginUser user;

        internal RefreshTokenRepository(AppInfo appInfo, WebExceptionHandler exceptionHandler, LoginUser user)
            : base(appInfo, exceptionHandler)
        {
            this.user = user;
        }

        /// <summary>
        /// False when there is no refresh token or the server refuses it or cannot be reached.
        /// </summary>
        internal bool TryGet(out AuthUserInfo tokens)
        {
            tokens = null;
            string refreshToken = user.AuthToken?.RefreshToken;
            if (string.IsNullOrEmpty(refreshToken))
            {
                return false;
            }

            try
            {
                var config = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>();
                var body = new JObject { ["grant_type"] = "refresh_token", ["refresh_token"] = refreshToken };
                JObject answer = JObject.Parse(GetResponse(CreateRequest("POST", config.TokenUrl, body.ToString())));
                string idToken = answer.Value<string>("id_token");
                JwtSecurityToken token = new JwtSecurityTokenHandler().ReadJwtToken(idToken);
                string Claim(string type) => token.Claims.FirstOrDefault(c => c.Type == type)?.Value;
                int issuedAt = int.Parse(Claim("iat") ?? "0");
                tokens = new AuthUserInfo(
                    userId: Claim("unified_user_id"),
                    email: Claim("email"),
                    displayName: Claim("name"),
                    tokenId: idToken,
                    tokenRefresh: answer.Value<string>("refresh_token") ?? refreshToken,
                    tokenExpirationSeconds: int.Parse(Claim("exp") ?? "0") - issuedAt,
                    tokenDate: DateTimeOffset.FromUnixTimeSeconds(issuedAt).DateTime);
                return true;
            }
            catch (Exception exception) when (exception is NoWebAccessException || exception is UserUnauthenticatedException
                                              || exception is ArgumentException || exception is FormatException || exception is WebException)
            {
                return false;
            }
        }
    }
}
