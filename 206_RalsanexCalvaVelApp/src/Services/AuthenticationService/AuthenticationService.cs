/*
 * Holds the in-memory AuthSession obtained from the authentication provider, persists it as JSON
 * in secure storage and announces changes through the messenger. Authenticate and
 * RegenerateSessionFromStoredSession both end in SetSession, which replaces the session, starts a
 * background save and sends AuthenticatedMessage. GetAccessToken serves the cached token,
 * refreshes it with the refresh token when it has expired, and logs out when no valid token can be
 * obtained. The pendingSave field tracks the latest storage write, and reading the stored session
 * or logging out waits for that write first.
 */
using Newtonsoft.Json;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Http;
using Ralsanex.CalvaVel.App.Providers.Authentification;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Resources;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Storage;

namespace Ralsanex.CalvaVel.App.Services.AuthenticationService
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly ISecureStorage secureStorageService;
        private readonly IAuthentificatorProvider authProvider;
        private readonly IMessenger messenger;
        private readonly IAnalyticsService analytics;

        /// <summary>
        /// Instance de la session courante
        /// </summary>
        private AuthSession session;

        /// <summary>
        /// Starts as a completed task so that awaiting it before any save returns at once; each
        /// SaveData call replaces it with the newest write.
        /// </summary>
        private Task pendingSave = Task.CompletedTask;

        public AuthenticationService(ISecureStorage secureStorageService, IAuthentificatorProvider authProvider, IAnalyticsService analytics, IMessenger messenger)
        {
            this.secureStorageService = secureStorageService;
            this.authProvider = authProvider;
            this.messenger = messenger;
            this.analytics = analytics;
        }

        public async Task Authenticate()
        {
            JsonObjectResponse<Dictionary<string, string>> response = await authProvider.Authenticate();
            // Success needs a response, a message, a success status and a body; anything else, a
            // cancelled login included, is tracked as LOGINCANCELED and leaves the session
            // unchanged.
            if (response != null && response.ResponseMessage != null && response.ResponseMessage.IsSuccessStatusCode && response.ResponseObject != null)
            {
                analytics.Track(AnalyticsEvents.USERLOGIN.ToString());
                SetSession(response.ResponseObject);
            }
            else
            {
                analytics.Track(AnalyticsEvents.LOGINCANCELED.ToString());
            }
        }

        public async Task<UserInfo> GetUserInfo()
        {
            // With no session the provider is called with a null token; a missing or unsuccessful
            // message yields null.
            JsonObjectResponse<UserInfo> info = await authProvider.GetUserInfo(session?.AccessToken);
            if (info.ResponseMessage != null && info.ResponseMessage.IsSuccessStatusCode)
            {
                return info.ResponseObject;
            }
            return null;
        }

        public async Task Logout()
        {
            // The provider gets the refresh token, or null when there is no session. The stored
            // session is removed only after the pending save completes, so a late write cannot put
            // back the session that InvalidateSession has just deleted.
            await authProvider.Logout(session?.RefreshToken);
            messenger.Send(new LoggingOutMessage("LoggingOut"));
            await pendingSave;
            InvalidateSession();
            analytics.Track(AnalyticsEvents.USERLOGOUT.ToString());
        }

        public async Task RegenerateSessionFromStoredSession()
        {
            SecureSession secureSession = await GetSavedDataAsync();
            // A refresh is attempted only when a stored session exists and its refresh token is
            // still valid; otherwise, or when the refresh fails, the in-memory session is not
            // touched.
            if (secureSession != null && secureSession.RefreshTokenIsValid())
            {
                JsonObjectResponse<Dictionary<string, string>> response = await authProvider.RefreshAccessToken(secureSession.RefreshToken);
                if (response != null && response.ResponseMessage != null && response.ResponseMessage.IsSuccessStatusCode && response.ResponseObject != null)
                {
                    SetSession(response.ResponseObject);
                }
            }
        }

        private async Task RefreshAccessToken()
        {
            // Used only by GetAccessToken; with no session or an expired refresh token it does
            // nothing, and the caller's second validity check then leads to Logout.
            if (session != null && session.RefreshTokenIsValid())
            {
                JsonObjectResponse<Dictionary<string, string>> response = await authProvider.RefreshAccessToken(session.RefreshToken);
                if (response != null && response.ResponseMessage != null && response.ResponseMessage.IsSuccessStatusCode && response.ResponseObject != null)
                {
                    SetSession(response.ResponseObject);
                }
            }
        }

        private void SetSession(Dictionary<string, string> donnees)
        {
            // Replacing the session, saving it and notifying subscribers happen in this order, so
            // handlers of AuthenticatedMessage already see the new session in memory.
            session = new AuthSession(donnees);
            SaveData(session);
            messenger.Send(new AuthenticatedMessage("authenticated"));
        }

        private void InvalidateSession()
        {
            session = null;
            secureStorageService.Remove(Localization.SYS_SECURE_STORAGE_KEY);
        }

        public async Task<string> GetAccessToken()
        {
            // For example, if the access token has expired but the refresh token is valid, the
            // refresh installs a new session and its token is returned. If the refresh fails,
            // Logout clears the session and null is returned.
            if (session != null && session.AccessTokenIsValid())
            {
                return session.AccessToken;
            }
            await RefreshAccessToken();
            if (session == null || !session.AccessTokenIsValid())
            {
                await Logout();
            }
            return session?.AccessToken;
        }

        public bool AccessTokenIsValid()
        {
            return session != null && session.AccessTokenIsValid();
        }

        public bool RefreshTokenIsValid()
        {
            return session != null && session.RefreshTokenIsValid();
        }

        private void SaveData([NotNull]SecureSession data)
        {
            // SaveData returns before the write completes.
            string sessionSerialized = JsonConvert.SerializeObject(data);
            // The write is tracked so that later reads and removal wait for it; a storage failure
            // is logged.
            pendingSave = secureStorageService.SetAsync(Localization.SYS_SECURE_STORAGE_KEY, sessionSerialized)
                .ContinueWith(t => { if (t.IsFaulted) Debug.WriteLine(t.Exception); }, TaskScheduler.Default);
        }

        private async Task<SecureSession> GetSavedDataAsync()
        {
            SecureSession secureSession = null;
            // Waits for the latest write so that a session saved moments earlier is read back. The
            // value is read through the static SecureStorage.Default.
            await pendingSave;
            string sessionSerialized = await SecureStorage.Default.GetAsync(Localization.SYS_SECURE_STORAGE_KEY);
            // A missing or empty stored value yields null and no deserialization is attempted.
            if (!string.IsNullOrEmpty(sessionSerialized))
            {
                secureSession = JsonConvert.DeserializeObject<SecureSession> (sessionSerialized);
            }
            return secureSession;
        }
    }
}
