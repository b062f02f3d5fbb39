/*
 * Stores the signed-in user in application settings and rebuilds it from them, so the last
 * connected user survives restarts. Saving always sets the logged-in flag, and reading returns
 * nothing while that flag is off, so clearing the flag is enough to forget the user. The rebuilt
 * user has a single workspace, the last selected one, with its organization.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    internal sealed class LoginUserService : ILocalUserRepository
    {
        public bool TryFindLastConnected(out LoginUser loginUser)
        {
            loginUser = GetLastConnectedUser();
            return loginUser != null;
        }

        public void Update(LoginUser user)
        {
            SaveUser(user);
        }

        /// <summary>
        /// A missing token is stored as empty strings, DateTime.MinValue and 0. A missing workspace
        /// stores an empty name and path and null organization fields.
        /// </summary>
        private static void SaveUser(LoginUser user)
        {
            // Each save marks the user as logged in, which is what lets TryFindLastConnected find
            // the user later.
            Settings.Default.DORLEREX_Exchange_IsLoggedIn = true;
            Settings.Default.DORLEREX_Exchange_LastUserId = user.Id;
            Settings.Default.DORLEREX_Exchange_LastUserEmail = user.Email;
            Settings.Default.DORLEREX_Exchange_LastUserName = user.Name;
            Settings.Default.DORLEREX_Exchange_LastSelectedWorkspaceId = user.WorkspaceId;
            Settings.Default.DORLEREX_Exchange_LastLoginDate = user.LastConnection;
            Settings.Default.DORLEREX_Exchange_LastToken = user.AuthToken?.Value ?? string.Empty;
            Settings.Default.DORLEREX_Exchange_LastRefreshToken = user.AuthToken?.RefreshToken ?? string.Empty;
            Settings.Default.DORLEREX_Exchange_LastTokenDate = user.AuthToken?.Date ?? DateTime.MinValue;
            Settings.Default.DORLEREX_Exchange_LastTokenExpirationSeconds = user.AuthToken?.ExpirationSeconds ?? 0;
            Settings.Default.DORLEREX_Exchange_LastWorkSpace = user.WorkSpace?.DisplayName ?? string.Empty;
            Settings.Default.DORLEREX_Exchange_LastRole = user.Role;
            Settings.Default.DORLEREX_Exchange_LastSelectedOrganizationId = user.WorkSpace?.Organization.OrganizationId;
            Settings.Default.DORLEREX_Exchange_LastOrganization = user.WorkSpace?.Organization.DisplayName;
            Settings.Default.DORLEREX_Exchange_LastWorkspaceFullParentDisplayName = user.WorkSpace?.FullParentDisplayName ?? string.Empty;
            Settings.Default.Save();
        }

        /// <summary>
        /// Returns null while the logged-in flag is off. An AuthToken is always built, even from an
        /// empty stored token, and ExpiresInLessThan then treats that token as expired.
        /// </summary>
        private static LoginUser GetLastConnectedUser()
        {
            if (!Settings.Default.DORLEREX_Exchange_IsLoggedIn)
                return null;
            LoginUser loginUser = new LoginUser
            {
                Id = Settings.Default.DORLEREX_Exchange_LastUserId,
                Email = Settings.Default.DORLEREX_Exchange_LastUserEmail,
                Name = Settings.Default.DORLEREX_Exchange_LastUserName,
                WorkspaceId = Settings.Default.DORLEREX_Exchange_LastSelectedWorkspaceId,
                Role = Settings.Default.DORLEREX_Exchange_LastRole,
                LastConnection = Settings.Default.DORLEREX_Exchange_LastLoginDate,
                AuthToken = new AuthToken(Settings.Default.DORLEREX_Exchange_LastToken, Settings.Default.DORLEREX_Exchange_LastTokenDate, Settings.Default.DORLEREX_Exchange_LastTokenExpirationSeconds, Settings.Default.DORLEREX_Exchange_LastRefreshToken),
                WorkSpaces = new WorkSpaces(new List<Workspace>
        {
          new Workspace
          {
            // Uses the same setting as the user's WorkspaceId, so the only workspace in the list
            // matches the selection.
            WorkspaceId = Settings.Default.DORLEREX_Exchange_LastSelectedWorkspaceId,
            DisplayName = Settings.Default.DORLEREX_Exchange_LastWorkSpace,
            FullParentDisplayName = Settings.Default.DORLEREX_Exchange_LastWorkspaceFullParentDisplayName,
            Organization = new Organization
            {
              OrganizationId = Settings.Default.DORLEREX_Exchange_LastSelectedOrganizationId,
              DisplayName = Settings.Default.DORLEREX_Exchange_LastOrganization
            }
          }
        })
            };
            return loginUser;
        }
    }
}
