/*
 * Signs a user in to the exchange service, restores a stored sign-in, and keeps the user's
 * workspaces, organizations and role in step with the cloud. ReAuthenticate copies the last stored
 * user into the shared LoginUser and refreshes it. When that fails, TrySignIn opens a private
 * browser window at the login URL and shows a modal activity bar while it waits for
 * HandleSignInCallback to deliver the tokens through a TaskCompletionSource. Both paths end in the
 * parameterless TryAuthenticate, which saves the user through the local repository. RevokeAccess,
 * also raised by the cloud's Unauthorized event, clears the logged-in setting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi;
using System.Threading.Tasks;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    internal sealed class AuthService : IAuthService
    {
        private readonly LoginUser user;
        private readonly ILocalUserRepository localUsers;
        private readonly ICloudWorkspaceRepository cloudWorkSpaces;
        private readonly ICloudOrganizationRepository cloudOrganizations;
        /// <summary>
        /// Format string filled with the user's Name to name the personal organization that is
        /// created when the cloud returns no organizations or no workspaces.
        /// </summary>
        private const string PERSONAL_ORGANIZATION = "{0}'s Organization";
        /// <summary>
        /// Carries the id token and refresh token from HandleSignInCallback to the waiting sign-in
        /// dialog. It is replaced at the start of each TrySignIn. The callback, the cancel button
        /// or the timeout, whichever comes first, completes it, because each of them checks
        /// IsCompleted before writing.
        /// </summary>
        private TaskCompletionSource<(string, string)> tokenCompletionSourceForLogin = new TaskCompletionSource<(string, string)>();
        public AuthService(
          LoginUser user,
          ILocalUserRepository localUsers,
          ICloudWorkspaceRepository cloudWorkSpaces,
          ICloudOrganizationRepository cloudOrganizations,
          Exchange.WebApi.ICloudAccessibility cloudAccessibility)
        {
            this.user = user;
            this.localUsers = localUsers;
            this.cloudWorkSpaces = cloudWorkSpaces;
            this.cloudOrganizations = cloudOrganizations;
            // When the cloud access layer reports an unauthorized response, the user is signed out
            // locally and the stored logged-in flag is cleared.
            cloudAccessibility.Unauthorized += (_, _) => RevokeAccess();
        }

        private void RevokeAccess()
        {
            // The setting is cleared and saved before the in-memory user is revoked, so
            // TryFindLastConnected in LoginUserService no longer returns this user.
            Settings.Default.DORLEREX_Exchange_IsLoggedIn = false;
            Settings.Default.Save();
            user.RevokeAccess();
        }

        /// <summary>
        /// Returns true only when a stored user exists and its workspaces, role and timestamp could
        /// be refreshed. A missing stored user or a UserUnauthenticatedException revokes access.
        /// Other exceptions from the refresh reach the caller.
        /// </summary>
        public bool ReAuthenticate()
        {
            bool isAutheticated;
            if (TryApplyLocalUser())
            {
                try
                {
                    isAutheticated = TryAuthenticate();
                }
                catch (UserUnauthenticatedException)
                {
                    RevokeAccess();
                    isAutheticated = false;
                }
            }
            else
            {
                RevokeAccess();
                return false;
            }
            return isAutheticated;
        }

        public void Set(Workspace workspace)
        {
            user.WorkSpace = workspace;
            // Saving right away keeps the stored selected workspace id in step with the new
            // choice.
            localUsers.Update(user);
        }

        /// <summary>
        /// Used by the browser sign-in: applies the token claims to the user, then runs the shared
        /// refresh. Any exception counts as a failed sign-in, and unlike in ReAuthenticate, access
        /// is not revoked here.
        /// </summary>
        private bool TryAuthenticate(AuthUserInfo authUserInfo)
        {
            user.Update(authUserInfo);
            try
            {
                return TryAuthenticate();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Order matters: workspaces must be loaded before SelectWorkspace picks one, and the role
        /// is fetched before the user is stamped with the current UTC time and saved, so the saved
        /// role is the new one. Saving through LoginUserService also sets the logged-in flag.
        /// </summary>
        private bool TryAuthenticate()
        {
            if (!TryUpdateUserWorkSpaces())
                return false;
            user.SelectWorkspace();
            FastReporterHaServices.CreateInstance().GetService<AdminWebApiClient>().GetRole(user);
            user.LastConnection = DateTime.Now.ToUniversalTime();
            localUsers.Update(user);
            return true;
        }

        /// <summary>
        /// Only NoWebAccessException becomes false; other errors from the repositories or from
        /// Update propagate.
        /// </summary>
        internal bool TryUpdateUserWorkSpaces()
        {
            try
            {
                var (workspaces, organizations) = GetWorkSpacesAndOrganizations();
                user.Update(organizations, workspaces);
                return true;
            }
            catch (NoWebAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// When either list comes back empty (not null), a personal organization and workspace are
        /// created and both lists are fetched again, so a new account still gets a workspace to
        /// select. When both lists are null, nothing is created.
        /// </summary>
        public (ICollection<Workspace>, ICollection<Organization>) GetWorkSpacesAndOrganizations()
        {
            var workSpaces = cloudWorkSpaces.GetAll();
            var organizations = cloudOrganizations.GetAll();
            if (organizations != null && organizations.Count == 0 ||
                workSpaces != null && workSpaces.Count == 0)
            {
                SetPersonalOrganization(organizations);
                workSpaces = cloudWorkSpaces.GetAll();
                organizations = cloudOrganizations.GetAll();
            }
            return (workSpaces, organizations);
        }

        private Organization AddPersonalOrganization(ICollection<Organization> organizations)
        {
            // The name is the user's Name followed by "'s Organization". An existing organization
            // with exactly that display name is reused, so a second call adds no duplicate.
            var orgName = string.Format(PERSONAL_ORGANIZATION, user.Name);
            var org = organizations?.FirstOrDefault(org => org.DisplayName == orgName);
            if (org != null)
            {
                return org;
            }
            org = new Organization
            {
                DisplayName = orgName
            };
            cloudOrganizations.Add(org);
            return org;
        }

        private void SetPersonalOrganization(ICollection<Organization> organizations)
        {
            var organization = AddPersonalOrganization(organizations);
            // The new workspace is also made the user's current workspace.
            var ws = new Workspace
            {
                DisplayName = Properties.Resources.MyWorkspace,
                Organization = organization
            };
            cloudWorkSpaces.Add(ws);
            user.WorkSpace = ws;
        }

        /// <summary>
        /// Returns false when the repository has no last connected user; for LoginUserService that
        /// is the case while the logged-in flag is off.
        /// </summary>
        private bool TryApplyLocalUser()
        {
            if (!localUsers.TryFindLastConnected(out var localUser))
            {
                return false;
            }
            user.Copy(localUser);
            return true;
        }

        public void TrySignOut()
        {
            RevokeAccess();
        }

        /// <summary>
        /// Returns (authenticated, cancelled by the user). The dialog's Shown handler waits for the
        /// tokens, parses them and authenticates, then closes the dialog, which lets ShowDialog
        /// return. After that, a browser that is still running is asked to close.
        /// </summary>
        public (bool, bool) TrySignIn()
        {
            AuthUserInfo authUserInfo;
            bool isAuthenticated = false;
            var activityBar = new ActivityBar(Properties.Resources.DorlerexExchangeLoginActivityBarMessage)
            {
                IsCancelSupported = true,
                ProgressBarStyle = Contracts.BaseProgressBarStyle.Marquee
            };
            activityBar.CancelButtonClick += ActivityBarLogin_CancelButtonClick;  
       
            // The handler reads the completion source only when the dialog is shown, which happens
            // after the field is replaced below, so it waits on this attempt's source.
            activityBar.Shown += async (_, _) =>
            {
                try
                {
                    var loginResult = tokenCompletionSourceForLogin.Task;
                    // Waits at most five minutes for the callback or the cancel button.
                    await Task.WhenAny(loginResult, Task.Delay(TimeSpan.FromMinutes(5)));
                    if (!loginResult.IsCompleted || loginResult.IsCanceled )
                    {
                        // On timeout the source is completed with empty tokens, so a late callback
                        // is ignored and IsCanceled stays false. On cancel nothing is parsed.
                        if (!loginResult.IsCompleted)
                        {
                          tokenCompletionSourceForLogin.SetResult((string.Empty, string.Empty));
                        }
                        return;
                    }
                    (var token, var refreshToken) = loginResult.Result;
                    var readToken = new JwtSecurityTokenHandler().ReadJwtToken(token);
                    // iat and exp are JWT claims in Unix seconds, and a missing claim parses as 0.
                    // Example: iat 1000 and exp 4600 give 3600 seconds of lifetime, counted from
                    // the iat date.
                    var iat = int.Parse(GetValue(readToken.Claims, "iat") ?? "0");
                    var iatDate = DateTimeOffset.FromUnixTimeSeconds(iat);
                    var expirationSeconds = int.Parse(GetValue(readToken.Claims, "exp") ?? "0") - iat;
                    authUserInfo = new AuthUserInfo(
                      userId: GetValue(readToken.Claims, "unified_user_id"),
                      email: GetValue(readToken.Claims, "email"),
                      displayName: GetValue(readToken.Claims, "name"),
                      tokenId: token,
                      tokenRefresh: refreshToken,
                      tokenExpirationSeconds: expirationSeconds,
                      tokenDate: iatDate.DateTime
                    );
                    if (authUserInfo == null)
                    {
                        return;
                    }
                    // The captured flag is set before the finally block closes the dialog, so the
                    // value is ready when ShowDialog returns.
                    isAuthenticated = TryAuthenticate(authUserInfo);
                }
                finally
                {
                    activityBar.Close();
                    activityBar.Dispose();
                }
            };

            // A fresh source for each attempt, so a source completed or cancelled in an earlier
            // attempt cannot end this one at once.
            tokenCompletionSourceForLogin = new TaskCompletionSource<(string, string)>();
            var dorlerexExchangeLoginUrl = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>().DorlerexExchangeLoginUrl;
            // The browser gets its own profile folder under local application data.
            var userDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.CompanyName, Application.ProductName, "fredge");

            var myProcess = Process.Start("msedge.exe", $"--new-window -inprivate --user-data-dir=\"{userDataDir}\" {dorlerexExchangeLoginUrl}");
            // Blocks until the Shown handler closes the dialog.
            _ = activityBar.ShowDialog();

            // Process.Start returns null when no new process was started. In that case, or when
            // the browser has already exited, there is nothing to close.
            if (myProcess == null || myProcess.HasExited)
            {
                myProcess?.Dispose();
                return (isAuthenticated, tokenCompletionSourceForLogin.Task.IsCanceled);
            }
            // Asks the browser to close its window and waits for it to exit before returning.
            _ = myProcess.CloseMainWindow();
            myProcess.WaitForExit();
            myProcess.Dispose();

            return (isAuthenticated, tokenCompletionSourceForLogin.Task.IsCanceled);
        }

        /// <summary>
        /// Marks the sign-in as cancelled unless tokens or the timeout have already completed it.
        /// The waiting handler then returns without authenticating.
        /// </summary>
        private void ActivityBarLogin_CancelButtonClick(object sender, EventArgs e)
        {
            if (!tokenCompletionSourceForLogin.Task.IsCompleted)
            {
                tokenCompletionSourceForLogin.SetCanceled();
            }
        }

        /// <summary>
        /// Returns the value of the first claim of that type, or null when there is none.
        /// </summary>
        private static string GetValue(System.Collections.Generic.IEnumerable<System.Security.Claims.Claim> claims, string key)
        {
            return claims.FirstOrDefault(x => x.Type == key)?.Value;
        }

        /// <summary>
        /// Passes the tokens to the waiting TrySignIn. Only the first delivery in each attempt is
        /// used; tokens that arrive after a cancel or timeout are dropped.
        /// </summary>
        public void HandleSignInCallback(string idToken, string refreshToken)
        {
            if (!tokenCompletionSourceForLogin.Task.IsCompleted)
            {
                tokenCompletionSourceForLogin.SetResult((idToken, refreshToken));
            }
        }
    }
}
