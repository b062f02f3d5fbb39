/*
 * Static entry points the host application uses for exchange login, logout and workspace change.
 * When online, login first tries to restore and refresh the stored user, then falls back to the
 * browser sign-in, and signs out if both fail. When offline, it accepts a stored login only within
 * a set number of days and rebuilds the user from settings. Services are fetched from
 * FastReporterHaServices on each call, and results are written back to application settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    internal static class DorlerexExchangeLoginManager
    {
		private static bool isUserAuthenticated;

		internal static LoginUser CurrentUser { get; } = FastReporterHaServices.CreateInstance().GetService<LoginUser>();

        internal static void PerformDorlerexExchangeLogout()
        {
			var authService = FastReporterHaServices.CreateInstance().GetService<AuthService>();
			authService.TrySignOut();
        }

		/// <summary>
		/// The second item is true when the browser sign-in was cancelled, or when the machine is
		/// offline and no login is stored. Any exception is shown in a message box and gives
		/// (false, the cancel state so far).
		/// </summary>
		internal static (bool isCompleted, bool isNoCanceled) PerformDorlerexExchangeLogin()
		{
			bool isCanceled = false;
			try
			{
				if (Utilities.IsInternetConnectionAvailable())
				{
					isUserAuthenticated = false;
					var authService = FastReporterHaServices.CreateInstance().GetService<AuthService>();
					bool isAuthenticated = authService.ReAuthenticate();
					if (!isAuthenticated)
					{
						(isAuthenticated, isCanceled) = authService.TrySignIn();
					}
					if (isAuthenticated)
						return (true, isCanceled);
					// A failed sign-in clears the stored logged-in flag.
					authService.TrySignOut();
					if (isUserAuthenticated)
						MessageBox.Show(Properties.Resources.Dorlerex_Exchange_No_Workspace_Access, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					if (Settings.Default.DORLEREX_Exchange_IsLoggedIn)
					{
						// Rebuilds the user from settings if the offline window still holds.
						// Because this may clear the flag, the flag is read again for the result.
						SetUserInfoForOfflineMode();  
						return (Settings.Default.DORLEREX_Exchange_IsLoggedIn, false);
					}
					isCanceled = true;
					MessageBox.Show(Properties.Resources.NoInternetMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return (false, isCanceled);
		}     

		internal static void ChangeSelectedWorkSpace()
		{
			// If the dialog is cancelled or no workspace is picked, nothing changes.
			using (var changeWorkSpaceForm = new ChangeWorkspace(CurrentUser))
			{
				if (changeWorkSpaceForm.ShowDialog() != DialogResult.OK || changeWorkSpaceForm.SelectedWorkSpace == null)
					return;

				FastReporterHaServices.CreateInstance().GetService<AuthService>().Set(changeWorkSpaceForm.SelectedWorkSpace);
			}
			// The role is fetched after Set has already saved the user, so the new workspace id,
			// name and role are saved to settings again here.
			FastReporterHaServices.CreateInstance().GetService<AdminWebApiClient>().GetRole(CurrentUser);
			Settings.Default.DORLEREX_Exchange_LastSelectedWorkspaceId = CurrentUser.WorkspaceId;
			Settings.Default.DORLEREX_Exchange_LastWorkSpace = CurrentUser.WorkSpace.DisplayName;
			Settings.Default.DORLEREX_Exchange_LastRole = CurrentUser.Role;
			Settings.Default.Save();  

			FastReporterHaServices.CreateInstance().GetService<MainForm>().SetLoginLabel(false);
		}

		internal static bool IsDorlerexExchangeActivated()
		{
			if (!Settings.Default.DORLEREX_Exchange_IsLoggedIn)
				return false;
			if (CurrentUser == null)
				SetUserInfoForOfflineMode();
			return true;
		}

		/// <summary>
		/// Does nothing when online. Otherwise the stored login is accepted only if its date is not
		/// in the future and it is less than OfflineModeDays + 1 whole days old. Example: with 7
		/// offline days, a login 7 days ago passes (7 &lt; 8), while one 8 days ago clears the
		/// logged-in flag.
		/// </summary>
		private static void SetUserInfoForOfflineMode()
		{
			if (Utilities.IsInternetConnectionAvailable())
			{
				return;
			}
			if ((DateTime.Now.ToUniversalTime().Date - Settings.Default.DORLEREX_Exchange_LastLoginDate).Days < 0 ||
				(DateTime.Now.ToUniversalTime().Date - Settings.Default.DORLEREX_Exchange_LastLoginDate).Days >= Settings.Default.DORLEREX_Exchange_OfflineModeDays +1)
			{
				Settings.Default.DORLEREX_Exchange_IsLoggedIn = false;
				return;
			}

			var loginUserService = FastReporterHaServices.CreateInstance().GetService<ILocalUserRepository>();
			var currentUser = FastReporterHaServices.CreateInstance().GetService<LoginUser>();

			if (!loginUserService.TryFindLastConnected(out LoginUser loginUser))
			{
				Settings.Default.DORLEREX_Exchange_IsLoggedIn = false;
				return;
			}
			
			// For LoginUserService the stored list holds only the last selected workspace, so
			// matching on its id makes that workspace current.
			loginUser.WorkSpace = loginUser.WorkSpaces.FirstOrDefault(w => w.WorkspaceId == loginUser.WorkspaceId);
			currentUser.Copy(loginUser);
		}
	}
}
