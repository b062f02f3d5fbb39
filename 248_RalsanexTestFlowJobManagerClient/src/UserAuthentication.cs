/*
 * Keeps one user's login session with an identity service and the test flow server alive, and
 * persists it to disk so it survives restarts. LogIn registers or reuses a dynamic client per
 * account, authenticates with the password, fetches user info, registers a server session and
 * saves the result; VerifyToken then arms a single Timer to fire when the token expires.
 * RefreshToken, run by that timer, swaps tokens, re-registers the session, saves again and
 * reschedules. Failures retry every five seconds and end in LogOut after repeated failure, a
 * rejected grant or a recognised server error code. The stored AuthenticationTokenStage records
 * how far a login or refresh got, so an interrupted one is redone at once on the next start.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Utility.Network;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Login implementation
    /// </summary>
    internal class UserAuthentication : IUserAuthentication
    {
        /// <summary>
        /// Serialises RefreshToken runs; VerifyToken is called while this lock is held, so the lock
        /// order is refresh, then verify.
        /// </summary>
        private readonly object refreshTokenLock = new object();
        private readonly object verifyTokenLock = new object();
        /// <summary>
        /// Timer period in milliseconds: 3,540,000 ms is 59 minutes. It is the repeat interval
        /// whenever the timer is started or changed, so a fired timer comes back after that long
        /// unless it is rescheduled.
        /// </summary>
        private const int defaultRefreshTokenTime = 3540000;
        private readonly IIAMWebAPI iamWebApiCaller;
        private readonly INetworkAvailabilityHandler networkAvailabilityHandler;
        private readonly ILogger logger;
        private readonly string source;
        /// <summary>
        /// Set true only by SetCurrentLoggedInUser and cleared on any login failure or logout;
        /// IsLoggedIn returns it directly.
        /// </summary>
        private bool loggedIn;
        /// <summary>
        /// Null after logout, in which case UpdateRefreshTokenTimer creates a new one when needed.
        /// </summary>
        private Timer refreshTokenTimer;
        /// <summary>
        /// True while RefreshToken runs its try block, so that a network-online event does not
        /// start VerifyToken alongside it; reset in finally and on logout.
        /// </summary>
        private bool isRefreshTokenProcessInProgress;        
        /// <summary>
        /// Null when nobody is logged in; this is the object saved to and loaded from the user info
        /// file.
        /// </summary>
        private UserAuthenticationInfo userAuthenticationInfo;
        /// <summary>
        /// Counts consecutive failed refreshes; compared with 5 before each retry and reset on
        /// success and on logout.
        /// </summary>
        private int RetryAttempts;

        private readonly string userInfoStorageFilePath;
        private readonly string dcrInfoStorageFilePath;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iamWebApi">IAM web api</param>
        /// <param name="networkAvailabilityHandler">network availability handler</param>
        /// <param name="logger">logging service </param>
        /// <param name="source">source specify where the login is being used i.e at which client</param>
        /// <param name="loginStoragePath">Folder where login details would be stored.</param>
        internal UserAuthentication(IIAMWebAPI iamWebApi, INetworkAvailabilityHandler networkAvailabilityHandler, ILogger logger, string source, string loginStoragePath)
        {
            this.iamWebApiCaller = iamWebApi;

            this.networkAvailabilityHandler = networkAvailabilityHandler;
            // Subscribed before the storage path check, so the handler stays attached even if the
            // constructor then throws.
            this.networkAvailabilityHandler.NetworkAvailabilityChanged += NetworkAvailabilityChanged;
            // Created disarmed, with infinite due time and period; nothing fires until VerifyToken
            // or UpdateRefreshTokenTimer changes it.
            this.refreshTokenTimer = new Timer(new TimerCallback(RefreshToken), null, Timeout.Infinite, Timeout.Infinite);
            this.logger = logger;
            LoginFailedReason = string.Empty;
            this.source = source;

            // Only the empty string is rejected here; a null path passes this check and makes
            // Path.Combine throw instead.
            if (loginStoragePath == string.Empty)
            {
                this.loggedIn = false;
                throw new Exception("Storage path cannot be empty");
            }

            userInfoStorageFilePath = Path.Combine(loginStoragePath, Constants.UserInfoStorateFileName);
            dcrInfoStorageFilePath = Path.Combine(loginStoragePath, Constants.DcrInfoStorageFileName);

            // Restores a session saved by an earlier LogIn or refresh; null means nothing is
            // stored.
            userAuthenticationInfo = DataStorageManager<UserAuthenticationInfo>.ReadData(userInfoStorageFilePath);

            if (userAuthenticationInfo != null)
            {
                // The tenant is saved as a separate field by LogIn and copied back onto the
                // restored user object here.
                userAuthenticationInfo.UserInfo.Tenant = userAuthenticationInfo.Tenant;
                SetCurrentLoggedInUser();
                ServerSessionToken = userAuthenticationInfo.ServerSessionToken;

                // Checks the shared singleton rather than the injected handler. When offline the
                // timer stays disarmed until NetworkAvailabilityChanged calls VerifyToken.
                if (NetworkAvailabilityHandler.Instance.IsOnline)
                {
                    //Timer would be set in the function, so no need to call SetRefreshTimer explicitly.
                    VerifyToken();
                }
            }
            else
            {
                loggedIn = false;
            }
        }

        /// <summary>
        /// User to be re-login. UserName and password should not be saved.
        /// </summary>
        public event EventHandler<Definitions.EventArgs<IUser>> UserReLoginRequire;

        /// <summary>
        /// Raised after a refresh has saved the new tokens and session id and rearmed the timer.
        /// </summary>
        public event EventHandler<System.EventArgs> TokenRefreshed;

        public IUser CurrentLoginUser { get; private set; }

        /// <summary>
        /// Set from the stored session on construction and by VerifyToken while the token is valid;
        /// empty after logout.
        /// </summary>
        public string ServerSessionToken { get; private set; }

        /// <summary>
        /// Reason for login failure
        /// </summary>
        public string LoginFailedReason { get; private set; }

        /// <summary>
        /// Refresh the token
        /// </summary>
        /// <param name="data"></param>
        private void RefreshToken(object data)
        {
            // Overlapping timer callbacks wait here and then run the whole sequence again once the
            // first finishes.
            lock (refreshTokenLock)
            {
                // When offline nothing happens and the timer keeps its period; coming back online
                // triggers VerifyToken instead.
                if (networkAvailabilityHandler.IsOnline)
                {
                    isRefreshTokenProcessInProgress = true;

                    try
                    {
                        logger.Write(LogType.Debug, this.GetType().Name, "*************RefreshToken process started***************");
                        
                        // The stage is updated before each remote step and saved with the data, so
                        // after a restart VerifyToken sees an unfinished stage and refreshes at
                        // once.
                        userAuthenticationInfo.AuthenticationTokenStage = AuthenticationTokenStage.IAMAuthentication;

                        var refreshtokenresponse = iamWebApiCaller.RefreshToken(userAuthenticationInfo.ClientId, userAuthenticationInfo.ClientSecret, userAuthenticationInfo.RefreshToken);
                        logger.Write(LogType.Debug, this.GetType().Name, " RefreshToken: After fetching tokens from IAM");
                        // If the identity service returns the same access token or the same
                        // refresh token, the response counts as no refresh: nothing is stored, and
                        // the attempt repeats in 5 seconds without touching RetryAttempts.
                        if ((userAuthenticationInfo.AccessToken.Equals(refreshtokenresponse.AccessToken)) 
                            || userAuthenticationInfo.RefreshToken.Equals(refreshtokenresponse.RefreshToken))
                        {

                            logger.Write(LogType.Debug, this.GetType().Name, " RefreshToken: after IAM's RefreshToken api: Tokens are same");
                            UpdateRefreshTokenTimer(5000);
                            return;
                        }
                        userAuthenticationInfo.AccessToken = refreshtokenresponse.AccessToken;
                        userAuthenticationInfo.RefreshToken = refreshtokenresponse.RefreshToken;
                        userAuthenticationInfo.ExpiresIn = refreshtokenresponse.ExpiresIn;
                        // Saved before session registration, so the newly issued refresh token is
                        // kept on disk even if registration then fails.
                        DataStorageManager<UserAuthenticationInfo>.SaveData(userInfoStorageFilePath, userAuthenticationInfo);

                        userAuthenticationInfo.AuthenticationTokenStage = AuthenticationTokenStage.ServerSessionRegistration;

                        string sessionId = RegisterSessionOnServer(userAuthenticationInfo.ClientIdentity);
                        logger.Write(LogType.Debug, this.GetType().Name, "RefreshToken: After RegisterSessionOnServer api  sessionId: " + sessionId);
                        // An empty id covers a null response, an empty SessionId and missing auth
                        // info; the attempt repeats in 5 seconds.
                        if (sessionId.Equals(string.Empty))
                        {
                            logger.Write(LogType.Debug, this.GetType().Name, " RefreshToken: after RegisterSessionOnServer:sessionId is empty");
                            UpdateRefreshTokenTimer(5000);
                            return;
                        }
                        userAuthenticationInfo.ServerSessionToken = sessionId;
                        userAuthenticationInfo.UserInfo.ServerSessionToken = sessionId;
                        // Expiry is local time now plus ExpiresIn seconds; for example, ExpiresIn
                        // 3600 gives ticks one hour ahead, which VerifyToken turns into the next
                        // due time.
                        userAuthenticationInfo.ExpiryDateTicks = DateTime.Now.AddSeconds(userAuthenticationInfo.ExpiresIn).Ticks;
                        userAuthenticationInfo.AuthenticationTokenStage = AuthenticationTokenStage.AuthenticationCompleted;
                        DataStorageManager<UserAuthenticationInfo>.SaveData(userInfoStorageFilePath, userAuthenticationInfo);


                        logger.Write(LogType.Debug, this.GetType().Name, " RefreshToken:  After persisted login details");

                        // Rearms the timer for the new expiry and publishes the session token to
                        // CurrentLoginUser before listeners hear of the refresh.
                        VerifyToken();

                        OnTokenRefreshed();

                        // Only a fully completed refresh resets the retry count.
                        this.RetryAttempts = 0;
                        logger.Write(LogType.Debug, this.GetType().Name, "*************RefreshToken process completed***************");
                    }
                    catch (WebException webException)
                    {
                        logger.Write(LogType.Debug, this.GetType().Name, " RefreshToken: Failed RefreshToken process for userid " + CurrentLoginUser.UserId);
                        logger.Write(LogType.Debug, this.GetType().Name, "RefreshToken :WebException " + webException.Message + webException.Status + webException.StackTrace);
                        // Empty when the exception carries no readable response.
                        string exceptionResponse = GetExceptionResponse(webException);

                        // A body containing invalid_grant means the refresh token was rejected, so
                        // the user is logged out at once. Otherwise each failure increments
                        // RetryAttempts and retries in 5 seconds: the first five failures retry,
                        // and the sixth, finding RetryAttempts at 5, logs out.
                        if ((!string.IsNullOrEmpty(exceptionResponse) && exceptionResponse.Contains("invalid_grant"))
                            || this.RetryAttempts >= 5)
                        {
                            LogOut();
                        }
                        else
                        {
                            RetryAttempts++;
                            UpdateRefreshTokenTimer(5000);
                        }
                    }
                    catch (Exception exception)
                    {
                        logger.Write(LogType.Debug, this.GetType().Name, "  RefreshToken: Failed RefreshToken process for userid " + CurrentLoginUser.UserId);
                        logger.Write(LogType.Debug, this.GetType().Name, " RefreshToken :Exception " + exception.Message + exception.StackTrace);

                        // The exception message is tried as a ServerExceptionCode name; a match
                        // logs out at once, otherwise the same five-retry rule applies.
                        if (CheckLogoutRequired(exception.Message) || this.RetryAttempts >= 5)
                        {
                            LogOut();
                        }
                        else
                        {
                            RetryAttempts++;
                            UpdateRefreshTokenTimer(5000);
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the try, including the early returns that
                        // reschedule.
                        isRefreshTokenProcessInProgress = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the HTTP error body of a WebException; any failure, including an exception with no
        /// response, yields an empty string instead of throwing.
        /// </summary>
        private string GetExceptionResponse(WebException e)
        {
            try
            {
                using (var reader = new StreamReader(e.Response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Disposing and dropping the timer means no callback runs after logout; a later
        /// UpdateRefreshTokenTimer builds a new one.
        /// </summary>
        private void StopRefreshTokenTimer()
        {
            if (refreshTokenTimer != null)
            {
                refreshTokenTimer.Dispose();
                refreshTokenTimer = null;
            }
        }

        /// <summary>
        /// Arms the timer to fire after the given delay and then every 59 minutes, creating it
        /// first if it was disposed.
        /// </summary>
        private void StartRefreshTimer(int timeInMilliseconds)
        {
            if (refreshTokenTimer == null)
            {
                refreshTokenTimer = new Timer(new TimerCallback(RefreshToken), null, timeInMilliseconds, defaultRefreshTokenTime);
            }
            else
            {
                refreshTokenTimer.Change(timeInMilliseconds, defaultRefreshTokenTime);
            }
        }

        /// <summary>
        /// Reschedules the existing timer, or falls back to StartRefreshTimer when it is null; both
        /// paths give the same result, for example 5000 fires once in 5 seconds and then every 59
        /// minutes.
        /// </summary>
        private void UpdateRefreshTokenTimer(int timeInMilliseconds)
        {
            if (refreshTokenTimer != null)
            {
                refreshTokenTimer.Change(timeInMilliseconds, defaultRefreshTokenTime);
            }
            else
            {
                StartRefreshTimer(timeInMilliseconds);
            }
        }

        /// <summary>
        /// Raise user re-login event.
        /// </summary>
        private void OnLoginRequired()
        {
            // Handlers receive whatever CurrentLoginUser holds at call time, which is already null
            // when this is raised from ClearCurrentLoginSession.
            if (UserReLoginRequire != null)
            {
                this.UserReLoginRequire(this, new Definitions.EventArgs<IUser>(this.CurrentLoginUser));
            }
        }

        /// <summary>
        /// Raising with no subscribers does nothing, because of the null-conditional invoke.
        /// </summary>
        private void OnTokenRefreshed()
        {
            TokenRefreshed?.Invoke(this, new System.EventArgs());
        }

        /// <summary>
        /// Sets current logged in user
        /// </summary>
        private void SetCurrentLoggedInUser()
        {
            // Without stored info nothing changes, so loggedIn keeps its previous value.
            if (userAuthenticationInfo != null)
            {
                CurrentLoginUser = userAuthenticationInfo.UserInfo;
                loggedIn = true;
            }
        }

        /// <summary>
        /// Registers the current tokens as a session with the test flow server under this client's
        /// source; an empty string stands for any failure that does not throw.
        /// </summary>
        private string RegisterSessionOnServer(string clientIdentity)
        {
            if (userAuthenticationInfo != null)
            {
                var sessionResponse = iamWebApiCaller.RegisterSessionOnServer(userAuthenticationInfo, this.source, clientIdentity);

                if (sessionResponse == null || sessionResponse.SessionId.Equals(string.Empty))
                {
                    return string.Empty;
                }
                return sessionResponse.SessionId;
            }

            return string.Empty;
        }

        private void VerifyToken()
        {
            // VerifyToken is the only place that sets the timer's due time from the token expiry;
            // it decides between refreshing now and refreshing at expiry.
            lock (verifyTokenLock)
            {
                logger.Write(LogType.Debug, this.GetType().Name, "inside VerifyToken");
                if (userAuthenticationInfo != null)
                {

                    long currTime = DateTime.Now.Ticks;
                    long tokenExpiry = userAuthenticationInfo.ExpiryDateTicks;
                    logger.Write(LogType.Debug, this.GetType().Name, "VerifyToken : tokenExpiry:- " + tokenExpiry + ": currTime:- " + currTime);
                    // Refreshes at once when a login or refresh stopped before completing or the
                    // token has already expired; a due time of 0 makes the timer fire immediately
                    // on a pool thread.
                    if (userAuthenticationInfo.AuthenticationTokenStage != AuthenticationTokenStage.AuthenticationCompleted || tokenExpiry < currTime)
                    {
                        //Refersh the token immediatly
                        UpdateRefreshTokenTimer(0);
                    }
                    else
                    {
                        logger.Write(LogType.Debug, this.GetType().Name, " VerifyToken :inside valid token.");
                        // A still-valid token publishes the stored session id both on this object
                        // and on the user, through IUserInternal.
                        ServerSessionToken = userAuthenticationInfo.ServerSessionToken;
                        ((IUserInternal)CurrentLoginUser).ServerSessionToken = ServerSessionToken;

                        DateTime expiry = new DateTime(userAuthenticationInfo.ExpiryDateTicks);

                        // Remaining lifetime in ticks, where 10,000 ticks make one millisecond;
                        // for example, one hour left, 36,000,000,000 ticks, becomes a due time of
                        // 3,600,000 ms.
                        long diff = expiry.Ticks - DateTime.Now.Ticks;
                        if (diff < 0)
                        {
                            logger.Write(LogType.Debug, this.GetType().Name, " VerifyToken :expiry.Ticks " + expiry.Ticks + "DateTime.Now.Ticks" + DateTime.Now.Ticks + "diff" + diff);
                            diff = 0;
                        }
                        int refreshTokenTime = (int)(diff / 10000);
                        // Clamps a negative result of the int conversion so the timer fires at
                        // once.
                        if (refreshTokenTime < 0)
                        {
                            refreshTokenTime = 0;
                        }
                        logger.Write(LogType.Debug, this.GetType().Name, " VerifyToken :refreshTokenTime " + refreshTokenTime);
                        UpdateRefreshTokenTimer(refreshTokenTime);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the tenants that the credentials can access. On any error it records a mapped
        /// failure reason, clears loggedIn even if a session was active, and returns an empty
        /// sequence instead of throwing.
        /// </summary>
        public IEnumerable<ITenant> GetAccounts(string userId, string password)
        {
            try
            {
                var tenants = this.iamWebApiCaller.GetTenants(userId, password);
                LoginFailedReason = string.Empty;
                return tenants;
            }
            catch (Exception ex)
            {
                logger.Write(LogType.Debug, this.GetType().Name, " GetAccounts: Login failed for userid " + userId);
                logger.Write(LogType.Debug, this.GetType().Name, " GetAccounts: exception " + ex.Message + ex.StackTrace);
                SetLoginFailedReason(ex.Message);
                loggedIn = false;
            }
            return Enumerable.Empty<ITenant>();
        }

        /// <summary>
        /// Login into the system.
        /// </summary>
        /// <param name="password">IAM login password</param>
        /// <returns>True if login is success otherwise false</returns>
        public bool LogIn(ITenant tenant, string userId, string password, string clientName)
        {
            try
            {
                // An existing session wins whatever tenant or user is passed, and no server is
                // contacted.
                if (IsLoggedIn())
                {
                    return true;
                }

                logger.Write(LogType.Debug, this.GetType().Name, "*************Login started***************");

                // Client registrations are cached per account name in their own file, so each
                // account is registered once per storage folder and later logins reuse its client
                // id and secret.
                var dcrResponses = DataStorageManager<DcrResponses>.ReadData(dcrInfoStorageFilePath);
                DcrResponse dcrResponse = null;

                if (dcrResponses != null)
                {
                    // Matching is exact and case-sensitive on AccountName.
                    dcrResponse = dcrResponses.DcrResponseList.FirstOrDefault(x => x.AccountName.Equals(tenant.AccountName));
                }

                if (dcrResponse == null)
                {
                    //Call DCR service
                    dcrResponse = iamWebApiCaller.RegisterDynamicClient(userId, tenant.AccountName, clientName);

                    if (dcrResponses == null)
                    {
                        dcrResponses = new DcrResponses();
                    }

                    // The new registration is saved before authentication, so it is kept even if
                    // the password then proves wrong.
                    dcrResponses.DcrResponseList.Add(dcrResponse);
                    DataStorageManager<DcrResponses>.SaveData(dcrInfoStorageFilePath, dcrResponses);
                }

                // The password-grant user id joins the user id and account with @; for example,
                // user u1 on account acct gives u1@acct.
                string basicAuthUserId = string.Format("{0}@{1}", userId, tenant.AccountName);
                userAuthenticationInfo = new UserAuthenticationInfo();
                userAuthenticationInfo.AuthenticationTokenStage = AuthenticationTokenStage.IAMAuthentication;

                // The returned object replaces the one created just above, so every field below is
                // set on the authentication response.
                userAuthenticationInfo = iamWebApiCaller.AuthenticateUser(basicAuthUserId, password, "password", "openid",
                dcrResponse.ClientID, dcrResponse.ClientSecret);

                var user = iamWebApiCaller.GetUserInfo(userAuthenticationInfo.AccessToken);
                userAuthenticationInfo.UserInfo = (User)user.GetUser(user, userAuthenticationInfo, tenant);

                userAuthenticationInfo.Account = tenant.AccountName;
                userAuthenticationInfo.ClientId = dcrResponse.ClientID;
                userAuthenticationInfo.ClientSecret = dcrResponse.ClientSecret;
                userAuthenticationInfo.ClientIdentity = clientName;
                // Same expiry rule as in RefreshToken: now plus ExpiresIn seconds.
                userAuthenticationInfo.ExpiryDateTicks = DateTime.Now.AddSeconds(userAuthenticationInfo.ExpiresIn).Ticks;

                userAuthenticationInfo.AuthenticationTokenStage = AuthenticationTokenStage.ServerSessionRegistration;

                string sessionId = RegisterSessionOnServer(clientName);
                logger.Write(LogType.Debug, this.GetType().Name, " LogIn:RegisterSessionOnServer  sessionId: " + sessionId);
                // Returns before anything is saved and before loggedIn is set, although
                // userAuthenticationInfo already holds the new tokens in memory.
                if (sessionId.Equals(string.Empty))
                {
                    LoginFailedReason = "Unable to register session";
                    return false;
                }

                userAuthenticationInfo.ServerSessionToken = sessionId;
                userAuthenticationInfo.AuthenticationTokenStage = AuthenticationTokenStage.AuthenticationCompleted;
                // Stored separately because the constructor copies it back onto the user after
                // loading.
                userAuthenticationInfo.Tenant = (Tenant)userAuthenticationInfo.UserInfo.Tenant;

                // The file written here holds a stage of AuthenticationCompleted and a registered
                // session id.
                DataStorageManager<UserAuthenticationInfo>.SaveData(userInfoStorageFilePath, userAuthenticationInfo);

                SetCurrentLoggedInUser();

                // Arms the refresh timer for the new expiry.
                VerifyToken();

                LoginFailedReason = string.Empty;
                logger.Write(LogType.Debug, this.GetType().Name, "*************Login completed***************");
            }
            catch (WebException webException)
            {
                logger.Write(LogType.Debug, this.GetType().Name, " LogIn: Login failed for userid " + userId);
                logger.Write(LogType.Debug, this.GetType().Name, " LogIn: Login failed reason :webException " + webException.Message + webException.Status + webException.StackTrace);
                ParseAndSetLoginFailReason(webException);
                loggedIn = false;
            }
            catch (Exception ex)
            {
                logger.Write(LogType.Debug, this.GetType().Name, " LogIn: Login failed for userid " + userId);
                logger.Write(LogType.Debug, this.GetType().Name, " LogIn: Login failed reason :webException " + ex.Message + ex.StackTrace);
                SetLoginFailedReason(ex.Message);
                loggedIn = false;
            }

            // True only when the whole sequence reached SetCurrentLoggedInUser; each catch leaves
            // it false.
            return loggedIn;
        }

        /// <summary>
        /// Login into the system.
        /// </summary>
        /// <param name="password">IAM login password</param>
        /// <returns>True if login is success otherwise false</returns>
        public bool LogIn(string accountName, string userId, string password, string clientName)
        {
            // Only the account name is known here, so the tenant carries nothing else into the
            // registration lookup and authentication.
            var tenant = new Tenant() { AccountName = accountName };
            return LogIn(tenant, userId, password, clientName);
        }

        /// <summary>
        /// log out from the application. clean up all session data.
        /// </summary>
        /// <returns>return true if control returns.</returns>
        public bool LogOut()
        {
            // Server deregistration and IAM logout are best effort: any exception, including one
            // from missing auth info, is swallowed, and a failed deregistration skips the IAM
            // logout. The local session is cleared in either case before true is returned.
            try
            {
                iamWebApiCaller.DeRegisterSessionOnServer(userAuthenticationInfo.ServerSessionToken);

                iamWebApiCaller.LogOutFromIAM(userAuthenticationInfo);
            }
            catch (Exception)
            {
            }
            finally
            {
                ClearCurrentLoginSession();
            }
            return true;
        }

        public bool IsLoggedIn()
        {
            return loggedIn;
        }

        private void NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // The event comes from the injected handler but the check uses the singleton; only a
            // live session with no refresh running is re-verified, which rearms a timer that may
            // have fired while offline.
            if (NetworkAvailabilityHandler.Instance.IsOnline && CurrentLoginUser != null && loggedIn && !isRefreshTokenProcessInProgress)
            {
                logger.Write(Definitions.LogType.Debug, GetType().Name, " inside NetworkAvailabilityChanged ");
                VerifyToken();
            }
        }

        private void ParseAndSetLoginFailReason(WebException exception)
        {
            try
            {
                // Connection, name resolution and timeout failures are reported as a network
                // problem without reading the body.
                if (exception.Status == WebExceptionStatus.ConnectFailure ||
                    exception.Status == WebExceptionStatus.NameResolutionFailure ||
                    exception.Status == WebExceptionStatus.Timeout)
                {
                    LoginFailedReason = "Network not available";
                    return;
                }

                // The error body is expected as JSON shaped like
                // {"data":{"status":{"reason":...}}}. An empty or non-JSON body, or a missing
                // path, makes parsing throw, and the generic reason is set.
                var jsonResponse = JObject.Parse(GetExceptionResponse(exception));
                if (!jsonResponse.HasValues)
                {
                    LoginFailedReason = "Unable to login";
                }

                string reason = jsonResponse["data"]["status"]["reason"].Value<string>();
                if (reason.Equals(string.Empty))
                {
                    LoginFailedReason = "Unable to login";
                }

                SetLoginFailedReason(reason);
            }
            catch (Exception)
            {
                LoginFailedReason = "Unable to login";
            }
        }

        private void SetLoginFailedReason(string reason)
        {
            try
            {
                // Reason text is matched to a ServerExceptionCode name ignoring case; for example,
                // invalid_credentials gives "Invalid username or password", and names that do not
                // parse or have no case fall back to "Unable to login".
                var parsedException = (ServerExceptionCode)Enum.Parse(typeof(ServerExceptionCode), reason, true);
                switch (parsedException)
                {
                    case ServerExceptionCode.INACTIVE_USER:
                        LoginFailedReason = "Inactive user";
                        break;
                    case ServerExceptionCode.INVALID_ROLE:
                        LoginFailedReason = "Invalid role";
                        break;
                    case ServerExceptionCode.INVALID_CREDENTIALS:
                        LoginFailedReason = "Invalid username or password";
                        break;
                    default:
                        LoginFailedReason = "Unable to login";
                        break;
                }
            }
            catch (Exception)
            {
                LoginFailedReason = "Unable to login";
            }
        }

        private bool CheckLogoutRequired(string exceptionCode)
        {
            try
            {
                // Returns true when the text parses as a ServerExceptionCode name, ignoring case,
                // and false when parsing throws; RefreshToken relies on this to log out on a
                // recognised server code.
                var parsedException = (ServerExceptionCode)Enum.Parse(typeof(ServerExceptionCode), exceptionCode, true);
                if (parsedException != null)
                {
                    return true;
                }
                return false;

            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ClearCurrentLoginSession()
        {
            // Stopping the timer first keeps a refresh from running on the cleared state. Deleting
            // the stored login makes the next construction start logged out, while cached client
            // registrations are kept. UserReLoginRequire is raised last.
            StopRefreshTokenTimer();
            DataStorageManager<UserAuthenticationInfo>.DeleteData(userInfoStorageFilePath);
            this.CurrentLoginUser = null;
            this.loggedIn = false;
            ServerSessionToken = string.Empty;
            userAuthenticationInfo = null;
            isRefreshTokenProcessInProgress = false;            
            RetryAttempts = 0;
            OnLoginRequired();
        }
    }
}
