/*
 * Gets FMS OAuth tokens, keeps them in memory and persists them to a storage file.
 * AuthenticateFmsUser uses a password grant and then stamps an expiry. RefreshToken renews the
 * tokens with a refresh-token grant. ReadInfo, SaveInfo and DeleteInfo move the token set between
 * memory and the file at Constants.FmsInfoStorageFilePath. The static constructor picks the single
 * shared instance: either this class or a no-op NullFmsAuthentication. Most members dereference
 * _fmsAuthInfo, so ReadInfo or AuthenticateFmsUser must run before RefreshExpiry or RefreshToken.
 */
using Ralsanex.Mvvm;
using Ralsanex.TestFlow.JobManager.Client.Fms;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Cache;
using System.Security.Cryptography;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public class FmsAuthentication : IFmsAuthentication
    {
        public static readonly bool UseFmsAuthentication;
        private readonly string _fmsInfoStorageFilePath;
        private FmsAuthInfo _fmsAuthInfo;

        private const string ContentTypeUrlEncoded = "application/x-www-form-urlencoded";
        private const string ContentTypeJson = "application/json";
        private const string ContentTypeAny = "*/*";

        private const string CookieCommonAuthId = "commonAuthId";

        private FmsAuthentication()
        {
            _fmsInfoStorageFilePath = Constants.FmsInfoStorageFilePath;
        }

        public static IFmsAuthentication Current { get; private set; }

        /// <summary>
        /// UseFmsAuthentication is set to true right before it is tested, so Current always ends up
        /// as a FmsAuthentication here.
        /// </summary>
        static FmsAuthentication()
        {
            UseFmsAuthentication = true;

            if (UseFmsAuthentication)
            {
                Current = new FmsAuthentication();
            }
            else
            {
                Current = new NullFmsAuthentication();
            }
        }

        /// <summary>
        /// Null until ReadInfo or AuthenticateFmsUser has set a token set, and again after
        /// DeleteInfo.
        /// </summary>
        public string FmsAccessToken => _fmsAuthInfo == null ? null : _fmsAuthInfo.AccessToken;

        public void ReadInfo()
        {
            // Replaces the in-memory token set with whatever the storage manager returns for the
            // file.
            _fmsAuthInfo = DataStorageManager<FmsAuthInfo>.ReadData(_fmsInfoStorageFilePath);
        }

        public void SaveInfo()
        {
            DataStorageManager<FmsAuthInfo>.SaveData(_fmsInfoStorageFilePath, _fmsAuthInfo);
        }

        public void DeleteInfo()
        {
            // Clears the file and the memory copy together, so FmsAccessToken returns null
            // afterwards.
            DataStorageManager<FmsAuthInfo>.DeleteData(_fmsInfoStorageFilePath);
            _fmsAuthInfo = null;
        }

        public void AuthenticateFmsUser(string userId, string password, string account, string tfsIdToken)
        {
            _fmsAuthInfo = AuthenticateFmsUserPrivate(userId, password, account, tfsIdToken);
            // The token response only carries a relative lifetime, so the absolute expiry is
            // computed right after the new tokens arrive.
            RefreshExpiry();
        }

        public void RefreshExpiry()
        {
            // Uses local time. For example, ExpiresIn 300 gives the ticks for now plus five
            // minutes. A null _fmsAuthInfo throws here.
            _fmsAuthInfo.ExpiryDateTicks = DateTime.Now.AddSeconds(_fmsAuthInfo.ExpiresIn).Ticks;
        }

        public bool RefreshToken()
        {
            const string fmsTokenUrl = "https://auth.service.example/auth/realms/Fiber/protocol/openid-connect/token";
            // The form string is built outside the try, so a null _fmsAuthInfo throws to the
            // caller instead of returning false.
            string fmsTokenDataString = $"client_id=<CLIENT_ID>&grant_type=refresh_token&refresh_token={_fmsAuthInfo.RefreshToken}";
            try
            {
                HttpWebRequest request = WebRequestHelper.CreateHttpPostRequest(fmsTokenUrl, ContentTypeUrlEncoded, fmsTokenDataString, ContentTypeJson, HttpVersion.Version11, null);
                var tokenResponse = WebRequestHelper.GetResponseData(request);

                var refreshToken = JsonConvert.DeserializeObject<RefreshTokenResponse>(tokenResponse);

                // Only the access token, refresh token and lifetime are replaced; scope, id token
                // and token type keep their old values. ExpiryDateTicks is not recomputed, so
                // RefreshExpiry has to follow.
                _fmsAuthInfo.AccessToken = refreshToken.AccessToken;
                _fmsAuthInfo.RefreshToken = refreshToken.RefreshToken;
                _fmsAuthInfo.ExpiresIn = refreshToken.ExpiresIn;

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, whether network, HTTP or JSON, is logged and reported as false, and
                // the old tokens stay unchanged.
                Log.LogError(this, ex);
                return false;
            }
        }

        private FmsAuthInfo AuthenticateFmsUserPrivate(string userId, string password, string account, string tfsIdToken)
        {
            string fmsTokenUrl = "https://trial-auth.service.example/auth/realms/Fiber/protocol/openid-connect/token";
            string fmsTokenDataString = "client_id=<CLIENT_ID>&username=<USERNAME>&password=<PASSWORD>&grant_type=password";
            HttpWebRequest request = WebRequestHelper.CreateHttpWebRequest(fmsTokenUrl, "POST", ContentTypeUrlEncoded, fmsTokenDataString);
            var tokenResponse = WebRequestHelper.GetResponseData(request);

            // The response JSON maps straight onto FmsAuthInfo through its JsonProperty names.
            return JsonConvert.DeserializeObject<FmsAuthInfo>(tokenResponse);
        }

        private string GetFmsSessionDataKey(string iamHost, string tfsRedirect, string iamClientId)
        {
            // The same random value serves as both nonce and state in the authorize request.
            string randomHash32 = GetRandomHash128();
            string requestUrl = iamHost + "/oauth2/authorize?response_type=code&redirect_uri=" + tfsRedirect +
                                "&client_id=" + iamClientId + "&nonce=" + randomHash32 + "&state=" + randomHash32 + "&scope=openid";
            HttpWebRequest request = WebRequestHelper.CreateHttpGetRequest(requestUrl, HttpVersion.Version11);
            string responseLocation = WebRequestHelper.GetResponseRedirect(request);
            // Follows no redirect itself; it reads the Location of the authorize response and
            // extracts its sessionDataKey query parameter.
            return WebRequestHelper.GetQueryParamValue(responseLocation, "sessionDataKey");
        }

        private static string GetRandomHash128()
        {
            var bytes = new byte[16];

            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }

            // 16 random bytes become 32 lowercase hex characters. BitConverter gives "AB-0F-…",
            // which becomes "ab0f…" once the dashes are removed and the text is lowercased.
            return BitConverter.ToString(bytes).Replace("-", "").ToLower();
        }

        /// <summary>
        /// This method has a retry of up to 10 attempts.
        /// </summary>
        private string GetFmsCommonAuthId(string iamHost, string userId, string account, string password, string sessionDataKey)
        {
            string commonAuthId = string.Empty;
            int retryCount = 0;
            // Repeats the login POST until the commonAuthId cookie comes back non-empty, at most
            // 10 times. If all attempts fail, the result of the last attempt is returned.
            while (string.IsNullOrEmpty(commonAuthId) && retryCount < 10)
            {
                retryCount++;
                string iamPostData = "username=" + WebUtility.UrlEncode(userId + "@" + account) + "&password=" + WebUtility.UrlEncode(password) + "&email=" + WebUtility.UrlEncode(userId) + "&sessionDataKey=" + WebUtility.UrlEncode(sessionDataKey) + "&organization=" + WebUtility.UrlEncode(account) + "&scope=openid";
                // Caching is turned off so that each retry actually reaches the server.
                HttpWebRequest request = WebRequestHelper.CreateHttpPostRequest(iamHost + "/commonauth", ContentTypeUrlEncoded, iamPostData, ContentTypeAny, HttpVersion.Version11, new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore));
                commonAuthId = WebRequestHelper.GetResponseCookie(request, CookieCommonAuthId);
            }

            return commonAuthId;
        }

        private string GetFmsRedirectUrl(string requestUrl, string description)
        {
            HttpWebRequest request = WebRequestHelper.CreateHttpGetRequest(requestUrl, HttpVersion.Version11);

            string locationCode = WebRequestHelper.GetResponseRedirect(request);

            return locationCode;
        }

        private string GetFmsIamAuth(string requestUrl, string commonAuthId)
        {
            // The decoded URL is used only to get the host for the cookie domain. The request
            // itself goes to the undecoded requestUrl.
            Uri url = new Uri(WebUtility.UrlDecode(requestUrl));

            HttpWebRequest request = WebRequestHelper.CreateHttpGetRequest(requestUrl, HttpVersion.Version11);
            request.CookieContainer = new CookieContainer();
            // Sends the commonAuthId obtained earlier as a cookie for the target host, valid for
            // one year, so the server treats the request as already logged in.
            request.CookieContainer.Add(new Cookie(CookieCommonAuthId, commonAuthId, "/", url.Host) { Expires = DateTime.UtcNow.AddYears(1) });

            string locationIAM = WebRequestHelper.GetResponseRedirect(request);

            return locationIAM;
        }

        private string GetFmsKeyCloakAuthCode(string requestUrl)
        {
            string code = string.Empty;
            string redirect = requestUrl;
            int retryCount = 0;
            // Makes up to 5 GET requests to the same URL, stopping once a code is found. Each
            // attempt reads the redirect Location and looks for the code in its fragment.
            while (string.IsNullOrEmpty(code) && retryCount < 5)
            {
                retryCount++;
                HttpWebRequest request = WebRequestHelper.CreateHttpGetRequest(redirect, HttpVersion.Version11);

                string responseRedirect = WebRequestHelper.GetResponseRedirect(request);

                if (!string.IsNullOrEmpty(responseRedirect))
                {
                    var uri = new Uri(responseRedirect);

                    if (!string.IsNullOrEmpty(uri.Fragment))
                    {
                        var frag = uri.Fragment;

                        // For example, the fragment "#code=abc" has length 9, which is more than
                        // 6; the index is 0, so code becomes "abc". A bare "#code=" is skipped.
                        if (frag.Length > "#code=".Length)
                        {
                            var index = frag.IndexOf("#code=", StringComparison.InvariantCultureIgnoreCase);

                            if (index >= 0)
                            {
                                code = frag.Substring(index + "#code=".Length).Trim();
                            }
                        }
                    }
                }
            }

            return code;
        }
    }

    class NullFmsAuthentication : IFmsAuthentication
    {
        public string FmsAccessToken => null;

        public void ReadInfo()
        {
        }

        public void SaveInfo()
        {
        }

        public void DeleteInfo()
        {
        }

        public void AuthenticateFmsUser(string userId, string password, string account, string tfsIdToken)
        {
        }

        public void RefreshExpiry()
        {
        }

        public bool RefreshToken()
        {
            return true;
        }
    }
}
