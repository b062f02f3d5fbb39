/*
 * Backs a settings page that controls Remote Desktop access and a TightVNC server on the local
 * machine. Initialize must run before anything else: it stores the view and work context, builds
 * the TightVNC folder path, loads the account list and pushes the VNC service state to the view.
 * GetRemoteSessionData reads local accounts and the Administrators and Remote Desktop Users groups
 * through the WinNT directory provider and fills the view's rows, then sets the radios from the
 * fDenyTSConnections registry value. SaveRemoteSessionData writes that value back and adds or
 * removes accounts in Remote Desktop Users according to the checked rows. The TightVNC members
 * query and change the winvnc service, its Start registry value, its stored password and the
 * running processes, and each catches its own errors.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Threading;
using System.ServiceProcess;
using Ralsanex.Cfw.UI;
using Ralsanex.SystemSettingsApplication.Views;
using Microsoft.Win32;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using System.DirectoryServices;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public class RemoteSessionPresenter : IRemoteSessionPresenter, IInitializableRemoteSessionPresenter
    {
        /// <summary>
        /// Set once in Initialize; every view call in this class goes through it, so no other
        /// member works before Initialize has run.
        /// </summary>
        private IRemoteSessionView m_view = null;
        private IWorkContext m_workContext = null;

        /// <summary>
        /// ADSI method names invoked on a group entry: Add and Remove take a member path, members
        /// returns an enumerable of the group's members.
        /// </summary>
        private static readonly string ADD = "Add";
        private static readonly string ADMINISTRATORS = "administrators";
        private static readonly string FDENY_TSCONNECTIONS = "fDenyTSConnections";
        private static readonly string GROUP = "group";
        private static readonly string MEMBERS = "members";
        /// <summary>
        /// The fDenyTSConnections value under this key allows Remote Desktop connections when 0 and
        /// denies them when 1.
        /// </summary>
        private static readonly string REGISTRY_KEY_NAME = @"SYSTEM\CurrentControlSet\Control\Terminal Server";
        private static readonly string REMOTE_DESKTOP_USERS = "remote desktop users";
        private static readonly string REMOVE = "Remove";
        private static readonly string USER = "User";
        private static readonly string WIN_NT = "WinNT://";

        /// <summary>
        /// Filled by UpdatefDenyTSConnectionsStatus from the registry, then used only to pick which
        /// radio button to check.
        /// </summary>
        int intfDenyTSConnections;


		/// <summary>
		/// Program Files folder plus TIGHTVNC_DIR, set in Initialize; the executable path used to
		/// start or install the server is built from it.
		/// </summary>
		string m_TightVncDir;

		// The registry key that configures TightVnc's server behavior:
		private const string RK_TIGHTVNC = @"SYSTEM\CurrentControlSet\Services\WinVNC";

		// The registry key that controls TightVnc's server settings:
		private const string RK_TIGHTVNC_SETTINGS = @"Software\ORL\WinVNC3\Default";

		// TightVnc's installation directory:
		private const string TIGHTVNC_DIR = @"TightVNC";

		// TightVnc's executable name:
		private const string TIGHTVNC_EXE = @"WinVNC.exe";

		// TightVnc's service name:
		private const string TIGHTVNC_SERVICE_NAME = @"winvnc";

		// TightVnc's display name:
		private const string TIGHTVNC_DISPLAY_NAME = @"VNC Server";

		/// <summary>
		/// Used for every WaitForStatus call in StartTightVncService, so a path that waits twice
		/// (PausePending, StopPending) can block for up to 10 seconds.
		/// </summary>
		private TimeSpan m_timeout = TimeSpan.FromMilliseconds(5000);

		/// <summary>
		/// Windows service start types as stored in a service's Start registry value: 2 automatic,
		/// 3 manual, 4 disabled.
		/// </summary>
		private const int SERVICE_AUTOMATIC = 2;
		private const int SERVICE_MANUAL    = 3;
		private const int SERVICE_DISABLED  = 4;

		/// <summary>
		/// Eight-byte reference value; IsTightVncPasswordSet reports "not set" when the stored
		/// Password equals it.
		/// </summary>
		private byte[] m_EmptyPassword = new byte[8];

		public void Initialize(IWorkContext workContext, IRemoteSessionView view)
        {
            this.m_workContext = workContext;
            this.m_view = view;

            // Retrieving the Program Files directory path:
			string wProgramFiles = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
			// Plain concatenation, e.g. C:\Program Files plus \TightVNC gives C:\Program
			// Files\TightVNC.
			m_TightVncDir = wProgramFiles + @"\" + TIGHTVNC_DIR;

			// All four main-view navigation requests are routed to the same handler.
			MainView.Get(workContext).AutomaticLogonRequested += new EventHandler<UIEventArgs>(m_ViewChangeRequested);
			MainView.Get(workContext).DisplayAndSoundRequested += new EventHandler<UIEventArgs>(m_ViewChangeRequested);
			MainView.Get(workContext).StartupApplicationsRequested += new EventHandler<UIEventArgs>(m_ViewChangeRequested);
			MainView.Get(workContext).ApplicationClosingRequested += new EventHandler<UIEventArgs>(m_ViewChangeRequested);

            // Loading the rows happens here, so the view must be ready to accept rows by the time
            // Initialize is called.
            GetRemoteSessionData();

			m_view.SetTightVncStatus(GetTightVncState());

			// The reference bytes are filled only at the end of Initialize, so
			// IsTightVncPasswordSet compares correctly only after Initialize has completed.
			m_EmptyPassword[0] = 90;
			m_EmptyPassword[1] = 178;
			m_EmptyPassword[2] = 205;
			m_EmptyPassword[3] = 192;
			m_EmptyPassword[4] = 186;
			m_EmptyPassword[5] = 220;
			m_EmptyPassword[6] = 175;
			m_EmptyPassword[7] = 19;
        }

        /// <summary>
        /// Saves the users setting for remote session access
        /// </summary>
        public void SaveRemoteSessionData()
        {
            // Writes 1 only when No Remote is checked; any other state, including neither radio
            // checked, writes 0 and allows connections.
            RegistryInfo.Instance.SetRegistryValues(REGISTRY_KEY_NAME, FDENY_TSCONNECTIONS, m_view.RadioButtonNoRemoteChecked() ? 1 : 0);

            // Group membership is only changed when remote access is allowed; with No Remote
            // selected the existing members stay untouched.
            if (m_view.RadioButtonAllowRemoteChecked())
            {
                XListViewItemCollection myRows = m_view.GetListViewRows();

                foreach (XListViewItem _row in myRows)
                {
                    // Rows whose checkbox is disabled are skipped, so they are neither added nor
                    // removed.
                    if (_row.CheckBoxEnabled)
                    {
                        if (_row.Checked)
                        {
                            // The Tag's string is used as the account name to look up; any failure
                            // for one row is swallowed inside the helper, so the loop carries on
                            // with the next row.
                            AddToGroup(_row.Tag.ToString(), REMOTE_DESKTOP_USERS);
                        }
                        else
                        {
                            RemoveFromGroup(_row.Tag.ToString(), REMOTE_DESKTOP_USERS);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves current users and their remote session access status
        /// </summary>
        public void GetRemoteSessionData()
        {
            // Kept outside the try so the finally block can dispose whichever entries were
            // actually created.
            DirectoryEntry ad = null;
            DirectoryEntry groupEntry = null;
            DirectoryEntry remoteGroupEntry = null;
            try
            {
                // Create reference to local machine
                ad = new DirectoryEntry(WIN_NT + Environment.MachineName);

                // Get the administrators group
                groupEntry = ad.Children.Find(ADMINISTRATORS, GROUP);

                // Retrieve the members from the administrators group
                object administratorMembers = groupEntry.Invoke(MEMBERS, null);

                // Get the remote desktop users group.
                remoteGroupEntry = ad.Children.Find(REMOTE_DESKTOP_USERS, GROUP);

                // Retrieve the members from the remote users group
                object remoteDesktopMembers = remoteGroupEntry.Invoke(MEMBERS, null);

                // Verify that the user signed in is administrator, otherwise control the change
                // of the configurations.
                VerifyCurrentUserAdministrator(administratorMembers);

                // Find users from local machine 
                foreach (DirectoryEntry child in ad.Children)
                {
                    // Exact, case-sensitive match: only entries of schema class User are listed,
                    // and only the account named exactly Administrator is left out.
                    if ((child.SchemaClassName == USER) && (child.Name != "Administrator"))
                    {
                        // The row is added before any membership check, because the helpers below
                        // write into it by its returned index.
                        int iRowNumber = m_view.AddRowListViewUsers();

                        // Both lookups run for every account; an administrator row is checked and
                        // made read-only even if the account is also in Remote Desktop Users.
                        bool isUserAdmin = GetIsUserAdministrator(child, administratorMembers, iRowNumber);
                        bool isUserRemoteDesktop = GetIsUserRemoteDesktop(child, iRowNumber, remoteDesktopMembers);

                        // A row is unchecked only when the account belongs to neither group.
                        if (!isUserAdmin && !isUserRemoteDesktop)
                        {
                            m_view.SetCellValueListViewUsers(iRowNumber, false);
                        }

                        // With an empty FullName the account name fills both cells, e.g. account
                        // operator shows operator twice.
                        if (child.Properties["FullName"].Value.ToString().Equals(""))
                        {
                            m_view.SetCellValueListViewUsers(iRowNumber, child.Name, child.Name);
                        }
                        else
                        {
                            m_view.SetCellValueListViewUsers(iRowNumber, child.Name, child.Properties["FullName"].Value.ToString());
                        }

                    }
                }
            }
            catch (Exception oErr)
            {
                // Any failure ends the loop and is shown to the user; rows added before the
                // failure stay in the list.
                System.Windows.Forms.MessageBox.Show(oErr.Message);
            }
            finally
            {
                if (ad != null)
                {
                    ad.Dispose();
                }
                if (groupEntry != null)
                {
                    groupEntry.Dispose();
                }
                if (remoteGroupEntry != null)
                {
                    remoteGroupEntry.Dispose();
                }
            }

            // Both run whether or not loading succeeded. The radios are set after the rows, since
            // a change of radio reloads the list.
            UpdatefDenyTSConnectionsStatus();
            updateControls();
        }

		/// <summary>
		/// Determines if the TightVnc service is enabled.
        /// </summary>
		/// <returns>'true' if TightVnc service is enabled ('automatic' start), 'false' if it isn't.</returns>
		public bool GetTightVncState()
		{
			// Only distinguishes "service absent" from "service present"; once the service is
			// found, the using block always returns.
			bool found=false;
			try
			{
				// Getting list services:
				ServiceController [] list = ServiceController.GetServices();
				
				// Verifying status of TightVNC service:
				foreach (ServiceController service in list)
				{
					// Case-insensitive match, so a service listed as WinVNC matches winvnc.
					if (service.ServiceName.ToUpper().Equals(TIGHTVNC_SERVICE_NAME.ToUpper()))
					{
						found = true;

						// Opened read-only; a missing key means the start type cannot be read and
						// is reported as false.
						using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(RK_TIGHTVNC))
						{
							if (regKey == null)
							{
								return false;
							}

							// 'Start'.
							string value = regKey.GetValue("Start").ToString();

							// Start is stored as a number, so ToString gives text such as "2"; a
							// missing Start value makes the call above throw, and the catch then
							// leads to false.
							if (value != null)
							{
								// Only automatic start counts as enabled: Start 2 gives true,
								// while 3 (manual) or 4 (disabled) give false.
								if (value == SERVICE_AUTOMATIC.ToString())
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							else
							{
								return false;
							}
						}
					}
				}

				if (!found)
				{
					return false;
				}
			}
			catch (Exception oErr)
			{
				// Errors go only to the console, and the method falls through to return false.
				Console.WriteLine(oErr.Message);
			}
			return false;
		}

		/// <summary>
		/// Installs TightVnc's service (if needed) or sets it to 'automatic' start.
		/// </summary>
		public void InstallTightVncService()
		{
			string servicePath;
			string displayName;
			string serviceName;
			bool found = false;
			bool needMoreTime = true;
			// Counts loop passes, not seconds: starting from 1 with a 200 ms sleep per pass, a
			// service that stays listed ends the loop after 19 sleeps, about 3.8 seconds.
			int maxTimeToWait = 20;
			int timeToWaitCnt = 1;

			try
			{
				// Polls the service list repeatedly; the loop stops as soon as winvnc is missing
				// or the pass limit is reached, and found keeps the result of the last pass.
				do
				{
					found = false;

					// Getting list services:
					ServiceController [] list = ServiceController.GetServices();

					// Verifying status of TightVNC service:
					foreach (ServiceController service in list)
					{
						if (service.ServiceName.ToUpper().Equals(TIGHTVNC_SERVICE_NAME.ToUpper()))
						{
							found = true;
							break;
						}
					}

					if (found)
					{
						// Waiting before checking again.
						Thread.Sleep(200);
						timeToWaitCnt++;
					}
					else
					{
						// Stop waiting.
						needMoreTime = false;
					}

				} while (needMoreTime && (timeToWaitCnt < maxTimeToWait));

				// Install only when the last poll did not see the service; otherwise the existing
				// service is kept and only its start type is changed.
				if (!found)
				{
					servicePath = m_TightVncDir + @"\" + TIGHTVNC_EXE;
					displayName = TIGHTVNC_DISPLAY_NAME;
					serviceName = TIGHTVNC_SERVICE_NAME;

					ServiceInstaller serviceInstaller = new ServiceInstaller();
					// The command line quotes the executable path so a space in Program Files is
					// kept, then adds the -service argument; the start type passed is 2
					// (automatic).
					serviceInstaller.InstallService("\"" + servicePath + "\" -service", serviceName, displayName, SERVICE_AUTOMATIC);
				}
				else
				{
					// Opened writable; if the key cannot be opened this way, the exception reaches
					// the outer catch and is only logged.
					using (RegistryKey regKeyService = Registry.LocalMachine.OpenSubKey(RK_TIGHTVNC, true))
					{
						if (regKeyService != null)
						{
							// A failed write is swallowed here, so the method returns silently
							// with Start unchanged.
							try
							{
								// Changing to 'automatic'.
								regKeyService.SetValue("Start", SERVICE_AUTOMATIC);
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}
			catch (Exception oErr)
			{
				Console.WriteLine(oErr.Message);
			}
		}

		/// <summary>
		/// Removes TightVnc's service.
		/// </summary>
		public void RemoveTightVncService()
        {
			// Leaves the service registered and only sets its Start value to 3 (manual), after
			// which GetTightVncState reports false.
			try
			{
				// Getting list services:
				ServiceController [] list = ServiceController.GetServices();

				// Verifying status of TightVNC service and setting status:
				foreach (ServiceController service in list)
				{
					if (service.ServiceName.ToUpper().Equals(TIGHTVNC_SERVICE_NAME.ToUpper()))
					{
						using (RegistryKey regKeyService = Registry.LocalMachine.OpenSubKey(RK_TIGHTVNC, true))
						{
							if (regKeyService != null)
							{
								try
								{
									// Changing to 'manual'.
									regKeyService.SetValue("Start", SERVICE_MANUAL);
								}
								catch (Exception)
								{
								}
							}
						}

						// Stops after the first matching service whether or not the write
						// succeeded.
						break;
					}
				}
			}
			catch (Exception oErr)
			{
				Console.WriteLine(oErr.Message);
			}
		}

		/// <summary>
		/// Determines if TightVnc's password is set.
		/// </summary>
		/// <returns>'true' if password is set, 'false' if it isn't.</returns>
		public bool IsTightVncPasswordSet()
		{
			try
			{
				// Read-only access to the server's default settings; a missing key means no
				// password.
				using(RegistryKey regKey = Registry.LocalMachine.OpenSubKey(RK_TIGHTVNC_SETTINGS))
				{
					if (regKey == null) return false;

					// A missing value returns false before the cast; a value that is not binary
					// makes the cast throw, and the catch leads to false.
					if (regKey.GetValue("Password") == null) return false;
                    object wPassword = (byte[])regKey.GetValue("Password");
                    if (wPassword == null) return false;

                    // A stored value equal to the reference bytes counts as not set; any other
                    // value counts as set.
                    if (IsEqual((byte[])wPassword, m_EmptyPassword)) return false; else return true;
				}
			}
			catch (Exception oErr)
			{
				Console.WriteLine(oErr.Message);
			}
            return false;
        }

		/// <summary>
		/// Determines if TightVnc's server process is running.
		/// </summary>
		/// <returns>'true' if it is running, 'false' if it isn't.</returns>
		public bool IsTightVncServerProcessRunning()
		{
			bool found=false;
			try
			{
				// Getting list processes:
				System.Diagnostics.Process [] list = System.Diagnostics.Process.GetProcesses();
				
				// Verifying status of TightVNC:
				foreach (System.Diagnostics.Process process in list)
				{
					// Process names carry no .exe suffix, so WinVNC.exe runs as WinVNC and matches
					// winvnc after lowercasing.
					if (process.ProcessName.ToLower() == TIGHTVNC_SERVICE_NAME.ToLower())
					{
						found = true;

						break;
					}
				}

				if (found)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception oErr)
			{
				Console.WriteLine(oErr.Message);
                return false;
			}
		}

		/// <summary>
		/// Executes TightVncServer user settings window.
		/// </summary>
		public void ExecuteTightVncSettings()
		{
			try
			{			
				// Starts the executable with -defaultsettings; a missing file or a failed start is
				// swallowed by the empty catch.
				System.Diagnostics.Process.Start(m_TightVncDir + @"\" + TIGHTVNC_EXE, "-defaultsettings");

				// Getting list processes:
				System.Diagnostics.Process [] list = System.Diagnostics.Process.GetProcesses();
				
				// Verifying status of TightVNC:
				foreach (System.Diagnostics.Process process in list)
				{
					// The scan runs straight after Start without waiting and takes the first
					// process named winvnc, which may be an instance that was already running.
					if (process.ProcessName.ToLower() == TIGHTVNC_SERVICE_NAME.ToLower())
					{
						SafeNativeMethods.SetForegroundWindow(process.MainWindowHandle.ToInt32());
						break;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Executes TightVncServer.
		/// </summary>
		public void ExecuteTightVncServer()
		{
            try
			{			
				// Starts the executable with no arguments; the lookup that follows is the same one
				// ExecuteTightVncSettings uses to bring a winvnc window to the front.
				System.Diagnostics.Process.Start(m_TightVncDir + @"\" + TIGHTVNC_EXE);

				// Getting list processes:
				System.Diagnostics.Process [] list = System.Diagnostics.Process.GetProcesses();
				
				// Verifying status of TightVNC:
				foreach (System.Diagnostics.Process process in list)
				{
					if (process.ProcessName.ToLower() == TIGHTVNC_SERVICE_NAME.ToLower())
					{
						SafeNativeMethods.SetForegroundWindow(process.MainWindowHandle.ToInt32());
						break;
					}
				}
			}
			catch
			{
			}
        }

		/// <summary>
		/// Starts the TightVnc service.
		/// </summary>
		public void StartTightVncService()
		{
			try
			{
				// Getting list services:
				ServiceController [] list = ServiceController.GetServices();
				
				// Verifying status of TightVNC service and setting status:
				foreach (ServiceController service in list)
				{
					if (service.ServiceName.ToUpper().Equals(TIGHTVNC_SERVICE_NAME.ToUpper()))
					{					
						// Running has no case, so an already-running service is left alone; a
						// WaitForStatus that times out throws, and the outer catch only logs it.
						switch(service.Status)
						{
							case ServiceControllerStatus.ContinuePending:
								// Waits until this service is pending a continue.
								service.WaitForStatus(ServiceControllerStatus.Running, m_timeout);
								break;
							
							// A service that is pausing is first allowed to reach Paused, because
							// Continue is only accepted from that state.
							case ServiceControllerStatus.PausePending:
								// Waits until service is pending a pause.
								service.WaitForStatus(ServiceControllerStatus.Paused, m_timeout);
								service.Continue();
								service.WaitForStatus(ServiceControllerStatus.Running, m_timeout);
								break;

							case ServiceControllerStatus.StartPending:
								// Waits until this service is pending a start.
								service.WaitForStatus(ServiceControllerStatus.Running, m_timeout);
								break;

							// Start is only accepted once the service has fully stopped, so the
							// code waits for Stopped before calling it.
							case ServiceControllerStatus.StopPending:
								// Waits until this service is pending a stop.
								service.WaitForStatus(ServiceControllerStatus.Stopped, m_timeout);
								service.Start();
								service.WaitForStatus(ServiceControllerStatus.Running, m_timeout);
								break;

							case ServiceControllerStatus.Paused:
								// Continues a service after it is paused.
								service.Continue();
								service.WaitForStatus(ServiceControllerStatus.Running, m_timeout);
								break;

							case ServiceControllerStatus.Stopped:
								// Starts a service, waits the amount of time specified.
								service.Start();
								service.WaitForStatus(ServiceControllerStatus.Running, m_timeout);
								break;
						}

						// Exits the loop:
						break;					
					}
				}
			}
			catch (Exception oErr)
			{
				Console.WriteLine (oErr.Message);
			}

		}

		#region Private Methods

		/// <summary>
		/// Verifies if both byte vectors are teh same.
		/// </summary>
		/// <param name="value1">Byte vector 1.</param>
		/// <param name="value2">Byte vector 2.</param>
		/// <returns>'true' if they are equal, 'false' if not.</returns>
		private bool IsEqual(byte[] value1, byte[] value2)
		{
			// Compares only value1.Length elements, so value2 must be at least as long; with equal
			// 8-byte arrays the first differing byte returns false.
			for (int wICnt=0; wICnt<value1.Length; wICnt++)
			{
				if (value1[wICnt] != value2[wICnt])
				{
					return false;
				}
			}
			return true;
		}

		private void m_ViewChangeRequested(object sender, UIEventArgs args)
		{
		}

		private bool GlobalValidation ()
		{
			return true;
		}

        private void updateControls()
        {
        }

		/// <summary>
		/// Disables every control when the current account name is not found among the
		/// Administrators members, e.g. MYPC\operator is split and operator is compared with each
		/// member name.
		/// </summary>
		private void VerifyCurrentUserAdministrator(object members)
        {
			try
			{
				/* Usually the user name is in a structure like <PC Name>\username */
				string[] userSplit = System.Security.Principal.WindowsIdentity.GetCurrent().Name.Split('\\');
				string userLogIn = userSplit[1];

				bool administrator = true;

				// Each member is wrapped in a DirectoryEntry only to read its name, and the entry
				// is disposed before the comparison.
				foreach (object groupMember in (System.Collections.IEnumerable)members)
				{
					DirectoryEntry member = new DirectoryEntry(groupMember);
					string memberName = member.Name;
					member.Dispose();
					if (memberName == userLogIn)
					{
						administrator = false;
						break;
					}
				}

				if (administrator)
				{
					m_view.DisableAllControls();
				}
			}
			catch
			{
			}
        }

        /// <summary>
        /// Does not stop at the first match; any member whose name equals the account checks the
        /// row and makes the result true.
        /// </summary>
        private bool GetIsUserRemoteDesktop(DirectoryEntry child, int iRowNumber, object remoteDesktopMembers)
        {
            bool result = false;

            foreach (object remoteDesktopMember in (System.Collections.IEnumerable)remoteDesktopMembers)
            {
                DirectoryEntry remoteDesktopUser = new DirectoryEntry(remoteDesktopMember);
                string remoteDesktopUserName = remoteDesktopUser.Name;
                remoteDesktopUser.Dispose();
                if (child.Name == remoteDesktopUserName)
                {
                    m_view.SetCellValueListViewUsers(iRowNumber, true);
                    result = true;
                }
            }

            return result;
        }

        private void UpdatefDenyTSConnectionsStatus()
        {
            // The value is read through RegistryInfo into the field, then mapped to a radio button
            // below.
            RegistryInfo.Instance.GetRegistryValues(REGISTRY_KEY_NAME, FDENY_TSCONNECTIONS, out intfDenyTSConnections);

            // Only 0 selects Allow Remote; 1 and every other value, e.g. 2, select No Remote.
            switch (intfDenyTSConnections)
            {
                case 0:
                    m_view.CheckRadioButtonAllowRemote();
                    break;

                case 1:
                    m_view.CheckRadioButtonNoRemote();
                    break;

                default:
                    m_view.CheckRadioButtonNoRemote();
                    break;
            }
        }

        /// <summary>
        /// For an administrator the row is checked, made read-only and disabled, so
        /// SaveRemoteSessionData, which skips rows with a disabled checkbox, normally leaves it
        /// alone.
        /// </summary>
        private bool GetIsUserAdministrator(DirectoryEntry child, object members, int iRowNumber)
        {
            bool result = false;

            foreach (object groupMember in (System.Collections.IEnumerable)members)
            {
                DirectoryEntry member = new DirectoryEntry(groupMember);
                if (child.Name == member.Name)
                {
                    m_view.SetCellValueListViewUsers(iRowNumber, true);
                    m_view.SetReadOnlyListViewUsers(iRowNumber, true);
                    m_view.DisableAdministrators(iRowNumber);
                    result = true;
                    // The member entry is disposed on both paths: here before the early break, and
                    // after the comparison otherwise.
                    member.Dispose();
                    break;
                }
                member.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Looks up the account and the group by name under the local machine, passes the account's
        /// ADSI path to the group's Add method, then commits; any failure is swallowed.
        /// </summary>
        private static void AddToGroup(string userName, string groupName)
        {
            DirectoryEntry ad = null;
            DirectoryEntry user = null;
            DirectoryEntry group = null;
            try
            {

                ad = new DirectoryEntry(WIN_NT + Environment.MachineName);
                user = ad.Children.Find(userName, USER);
                group = ad.Children.Find(groupName, GROUP);

                group.Invoke(ADD, new object[] { user.Path });
                group.CommitChanges();
            }
            catch
            {
            }
            finally
            {
                if (ad != null)
                {
                    ad.Dispose();
                }
                if (user != null)
                {
                    user.Dispose();
                }
                if (group != null)
                {
                    group.Dispose();
                }
            }
        }

        /// <summary>
        /// Mirrors AddToGroup with the Remove method; a missing account or group, or any other
        /// failure, is swallowed and the entries are still disposed.
        /// </summary>
        private static void RemoveFromGroup(string userName, string groupName)
        {
            DirectoryEntry ad = null;
            DirectoryEntry user = null;
            DirectoryEntry group = null;

            try
            {
                ad = new DirectoryEntry(WIN_NT + Environment.MachineName);
                user = ad.Children.Find(userName, USER);
                group = ad.Children.Find(groupName, GROUP);

                group.Invoke(REMOVE, new object[] { user.Path });
                group.CommitChanges();
            }
            catch
            {
            }
            finally
            {
                if (ad != null)
                {
                    ad.Dispose();
                }
                if (user != null)
                {
                    user.Dispose();
                }
                if (group != null)
                {
                    group.Dispose();
                }
            }
        }
        #endregion
    }
}
