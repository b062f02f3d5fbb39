/*
 * Hosts the main form as a UI view and turns menu requests into launches of other programs. Power
 * meter and fiber scope requests take an install path from the registry through
 * LaunchShellDefinedApplication. System settings goes through LaunchApplication, and file manager,
 * setup and keyboard start executables directly with Process.Start. Both launch helpers share one
 * Launcher, bring an already running program to the front instead of starting another, and show
 * the StartApp splash before a new launch. Only the splash's Disposed handler clears its
 * reference, so the display and hide methods stay consistent even when the splash closes itself.
 */
namespace Ralsanex.MiniToolbox.Views {
	using Ralsanex.Cfw.UI;
	using Ralsanex.Cfw.UI.Win32;
	using System;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Imaging;
	using System.Globalization;
	using System.IO;
	using System.Net.NetworkInformation;
	using System.Windows.Forms;
	using Microsoft.Win32;
    using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Cfw;
	using Ralsanex.Cfw.Gui;
	using Ralsanex.Cfw.UI.Controls;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.IO.Flash;
	using Ralsanex.Kernos.Operation.Main;
	using Ralsanex.Kernos.Operation.MessageLogging;
	using Ralsanex.Kernos.Operation.Platform;
	using Ralsanex.Kernos.Platform.ApplicationLauncher;
	using Ralsanex.Kernos.Platform.Configuration;
	using Ralsanex.Kernos.Platform.Configuration.Sections;
	using Ralsanex.Kernos.Platform.Detection;
	using Ralsanex.Kernos.Platform.HardwareManager;
	using Ralsanex.Kernos.Platform.Options;
	using Ralsanex.Kernos.Platform.Publishing;
	using Ralsanex.Kernos.Platform.Update;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Dialogs.Publishing;
	using Ralsanex.Kernos.UI.Framework.Views;
	using Ralsanex.Kernos.Operation;
	using Ralsanex.Kernos.Operation.Packages;
	using Ralsanex.Kernos.Platform.PackageManager;
	using Ralsanex.Kernos.UI.Framework.Properties;
	using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
	using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
	using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
	public class MainView : UIView {
		/// <summary>
		/// Both Get overloads look the view up again under this key.
		/// </summary>
		public const string ViewId = "__Ralsanex.MiniToolbox.MainView";

		public const int STRIP_INDEX_FILE_NAME         = 0;
		public const int STRIP_INDEX_CONFIG_NAME       = 1;
		public const int STRIP_INDEX_IMG_BLUETOOTH     = 2;
		public const int STRIP_INDEX_IMG_WIFI          = 3;

	    public enum InputType : uint {
		    MOUSE         = 0,
		    KEYBOARD      = 1,
		    HARDWARE      = 2,
	    };

        #region Variables
        /// <summary>
        /// At most one splash exists at a time; this is null whenever none is open, and
        /// startAppWindow_Disposed sets it back to null.
        /// </summary>
        private StartApp startAppWindow;
        /// <summary>
        /// Created once per view, so both launch helpers query the same RunningApplications list.
        /// </summary>
        private readonly Launcher appLauncher;
        #endregion

        #region Constructor
		/// <summary>
		/// The form is wrapped in a ControlUIWindow and passed to the base constructor together
		/// with ViewId.
		/// </summary>
		public MainView(Form mainForm)
			: base(MainView.ViewId,new ControlUIWindow(mainForm)) {
            this.appLauncher = new Launcher();
		}
        #endregion

		public Launcher AppLauncher {
			get {
				return this.appLauncher;
			}
		}
		/// <summary>
		/// Gets the instance of the MainView.
		/// </summary>
		/// <param name="workContext"> The <see cref="IWorkContext"/> to search the
		/// <see cref="MainView"/> within.</param>
		/// <returns> If found the reffered <see cref="MainView"/>
		/// otherwise <code>null</code>. </returns>

		public static MainView Get(IWorkContext workContext) {
			// Casts to IContext and does the same lookup as the other overload; the as cast gives
			// null when no view has this ID or the view found is not a MainView.
			return UIView.FindView((IContext)workContext, MainView.ViewId) as MainView;
		}

		public static MainView Get(IContext context) {
			return UIView.FindView(context, MainView.ViewId) as MainView;
		}
		#region Methods - Public
		/// <summary>
		/// Fires the power meter requested.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="address">The address.</param>
		/// <param name="sender">The sender.</param>
		public void FirePowerMeterRequested(IContext context, object address, object sender) {
            // validIntallationOnly is false, so a missing installation shows an error, and the
            // returned bool is dropped; the address selects the module-specific running check.
            this.LaunchShellDefinedApplication("PM1", "Power Meter", "Ralsanex.Pmtr.Pm1Application.exe", address, false, context);
		}

		/// <summary>
		/// Fires the fiber scope requested.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="sender">The sender.</param>
		public void FireFiberScopeRequested(IContext context, object sender) {
			// No address is passed, so the running check is by manifest only.
			this.LaunchShellDefinedApplication("FIBERPROBE", "Ralsanex.Kernos.FiberScope", "Ralsanex.FiberInspectionProbe.exe", null, false, context);
		}


		/// <summary>
		/// Fires the file manager requested.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="sender">The sender.</param>
		public void FireFileManagerRequested(IContext context, object sender) {
			// Shows no splash and no error dialog; an exception from Process.Start reaches the
			// caller.
			Process.Start("explorer.exe");
		}

		/// <summary>
		/// Fires the setup requested.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="sender">The sender.</param>
		public void FireSetupRequested(IContext context, object sender) {
			// Handled the same way as the file manager request, but with control.exe.
			Process.Start("control.exe");
		}

		/// <summary>
		/// Fires the system settings requested.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="sender">The sender.</param>
		public void FireSystemSettingsRequested(IContext context, object sender) {
		    // Goes through the launcher with a bare file name instead of a path found in the
		    // registry.
		    this.LaunchApplication("Ralsanex.SystemSettings.exe", "System settings", context);
		}
		/// <summary>
		/// Fires the system Information requested.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="sender">The sender.</param>
		public void FireSystemInfoRequested(IContext context, object sender) {
			ModulesPage roots = WorkspaceView.GetView<ModulesPage>(ViewIds.ModulesView, context);
            var builder = new TabWorkspaceBuilder(ViewIds.SystemInfoMainView, false, false, TabBarPosition.Top, TabBarStyle.Normal, null);
            // The builder is handed to the dialog first, because the dialog's workspace root
            // exists only after that; its ZoneActivationManager is then copied back onto the
            // builder.
            SystemInfoDialog systemInfoDialog = new SystemInfoDialog((IWorkContext)context, builder);

			builder.ZoneActivationManager = systemInfoDialog.WorkspaceRoot.ZoneActivationManager;
			builder.ZoneNavigationPriority = 0;
			// These settings, and KeyPreview, which lets the form see keys before its controls do,
			// are applied before ShowDialog, so they hold from the first key press.
			systemInfoDialog.WorkspaceRoot.ZoneActivationManager.Enabled = true;

			systemInfoDialog.KeyPreview = true;
			// ShowDialog blocks until the dialog closes; the instance is then disposed, and each
			// request builds a new dialog.
			systemInfoDialog.ShowDialog();
			systemInfoDialog.Dispose();

		}

		/// <summary>
		/// Fires the Keyboard requested.
		/// </summary>
		/// <param name="sender">The sender.</param>
		public void FireKeyboardRequested(object sender) {
			var pathName = @"D:\Program Files\Chessware\TouchIt\TouchIt.exe";
			// When the file is missing at this fixed path, nothing is started and nothing is
			// shown.
			if (System.IO.File.Exists(pathName)) {
                Process.Start(pathName);

			}
		}
		#endregion
        /// <summary>
        /// Backing delegate for ApplicationClosing; the explicit add and remove only forward to it.
        /// </summary>
        private event EventHandler<UIEventArgs> applicationClosing;

        #region Events
        /// <summary>
        /// Occurs when the application is closing.
        /// </summary>
        public event EventHandler<UIEventArgs> ApplicationClosing {
		    add { this.applicationClosing += value; }
		    remove { this.applicationClosing -= value; }
		}
        #endregion

        #region Invoke handlers (to process the events)

        /// <summary>
		/// Fires the application closing.
		/// </summary>
		/// <param name="manager">The UI Manager.</param>
		/// <param name="context">The Context.</param>
		/// <param name="sender">The sender.</param>
		public void FireApplicationClosing(UIManager manager, IContext context, object sender) {
			// Handlers run synchronously on the caller's thread, and all of them receive one
			// shared args object.
			if (this.applicationClosing != null) {
				UIEventArgs args = new UIEventArgs(context, this.Window, this, manager);
				this.applicationClosing(sender, args);
			}
		}

	    public void DisplayStartMessage() {
            // Any open splash is disposed first and its Disposed handler nulls the field, so the
            // check below passes and every call shows a fresh window.
            this.HideStartMessage();
	        if (this.startAppWindow == null) {
	            this.startAppWindow = new StartApp();
                this.startAppWindow.Disposed += this.startAppWindow_Disposed;
	            // Shown non-modally; StartApp disposes itself when it loses activation.
	            this.startAppWindow.Show();
                SafeNativeMethods.SetForegroundWindow(this.startAppWindow.Handle);
                // Refresh paints the splash immediately, before the caller goes on to the launch
                // without returning to the message loop.
                this.startAppWindow.Refresh();
	        }
	    }

	    public void HideStartMessage() {
            // The field is left for startAppWindow_Disposed to clear, so a second call finds null
            // and does nothing.
            if (this.startAppWindow != null)
            {
                this.startAppWindow.Dispose();
            }
	    }

        /// <summary>
        /// Runs on every disposal, including StartApp disposing itself on deactivation, so the
        /// field never points at a disposed window.
        /// </summary>
        private void startAppWindow_Disposed(object sender, EventArgs e) {
            this.startAppWindow = null;
        }

		/// <summary>
		/// Initialises the and start application.
		/// </summary>
		/// <param name="filename">Name of the exe file.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="context">IWorkContext .</param>
		/// <returns>If started able to start returns true.
		/// otherwise false.
		/// </returns>
        private Boolean LaunchApplication(String filename,String applicationName, IContext context) {
		    // Read before the try block, so a context that is not an IWorkContext throws to the
		    // caller instead of showing a dialog.
		    String titleBarText = ((IWorkContext)context).Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService).TitleText;
			ApplicationManifest manifest = new ApplicationManifest();
			manifest.FileName = filename;
            manifest.SingleInstance = true;
            manifest.Name = applicationName;
			try {
                RunningApplication runningApp = this.appLauncher.RunningApplications.FindByApplicationManifest(manifest);
                if (runningApp != null) { //Activate Window
                    runningApp.BringToForeground();
                }
                else { //Start Window
                    this.DisplayStartMessage();
                    // After a successful start the splash stays open until it loses activation or
                    // the next display or hide call.
                    this.appLauncher.LaunchApplication(manifest);
                }
			}
			catch (FileNotFoundException filenotfoundException) {
			    // The topmost splash is hidden first so that it cannot cover the error message.
			    this.HideStartMessage();
				MessageBox.ShowWithKeypadNavigation(Ralsanex.MiniToolbox.Properties.Resources.MainFormFileNotFoundException, titleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception ex) {
                this.HideStartMessage();
                // Other failures show the exception message inside the formatted resource text.
                MessageBox.ShowWithKeypadNavigation(String.Format(CultureInfo.CurrentCulture, Ralsanex.MiniToolbox.Properties.Resources.MainFormErrorWhileLaunching,ex.Message), titleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

			// Every path that reaches this line returns true, including those that showed an error
			// message.
			return true;
		}

        /// <summary>
        /// Walks HKLM Installed Products, then product, then sub-product, then SPSN, then each
        /// child key, and uses the first child whose InstallPath1 is not empty. Returns true once
        /// such a child is found. Returns false, after a message
        /// unless validIntallationOnly is set, when nothing matches.
        /// </summary>
        private Boolean LaunchShellDefinedApplication(String SPSN, String applicationName, String applicationTarget, object address, Boolean validIntallationOnly, IContext context) //Validity of installation active or passive. Active displays message.
        {
            // Every match returns from inside the nested using blocks, so each registry key opened
            // on the way is disposed as the method leaves.
            String titleBarText = ((IWorkContext)context).Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService).TitleText;
            using (RegistryKey regKeyRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Installed Products")) {
                if (regKeyRoot != null) {
                    // Levels walked: product keys, then their sub-product keys, then a key named
                    // by SPSN, such as PM1 or FIBERPROBE from the Fire methods, then that key's
                    // children holding InstallPath1.
                    String[] subKeyNameArray = regKeyRoot.GetSubKeyNames();
                    foreach (String subKeyName in subKeyNameArray) {
                        using (RegistryKey keyProducts = regKeyRoot.OpenSubKey(subKeyName)) {
                            if (keyProducts != null) {
                                String[] subKeyFromProductsNames = keyProducts.GetSubKeyNames();
                                foreach (String subFromProductsName in subKeyFromProductsNames) {
                                    using (RegistryKey keySubProducts = keyProducts.OpenSubKey(subFromProductsName)) {
                                        if (keySubProducts != null) {
                                            // This key is disposed, like the other keys
                                            // opened in this walk.
                                            using (RegistryKey keySPSN = keySubProducts.OpenSubKey(SPSN))
                                            if (keySPSN != null) {
                                                String[] subKeySPSNSubKeyNameArray = keySPSN.GetSubKeyNames();
                                                foreach (String subKeySPSNSubKeyName in subKeySPSNSubKeyNameArray) {
                                                    using (RegistryKey keySubKeySPSN = keySPSN.OpenSubKey(subKeySPSNSubKeyName)) {
                                                        // The install path is joined to the exe name without
                                                        // a separator. It must already end with a backslash,
                                                        // for example "C:\Pm\" plus
                                                        // "Ralsanex.Pmtr.Pm1Application.exe".
                                                        String installPath = keySubKeySPSN.GetValue("InstallPath1", String.Empty).ToString();
                                                        if (installPath != String.Empty) {
                                                            // With validIntallationOnly set, finding a path is
                                                            // enough and nothing is launched.
                                                            if (validIntallationOnly) {
                                                                return true;
                                                            }
                                                            else {
                                                                // Only for PM1: when the main executable is absent
                                                                // under the install path, the application name and
                                                                // file switch to the alternative pair, and the same
                                                                // path is used.
                                                                if (SPSN == "PM1" && !(System.IO.File.Exists(installPath + applicationTarget)))
                                                                {
                                                                    applicationName = "Ralsanex.Opm.Cuif";
                                                                    applicationTarget = "Ralsanex.Opm.Cuif.exe";
                                                                }

                                                                ApplicationManifest manifest = new ApplicationManifest();
                                                                // The manifest name is the alternative one whenever
                                                                // the PM1 fallback above applied.
                                                                manifest.FileName = installPath + applicationTarget;
                                                                manifest.SingleInstance = true;
                                                                manifest.Name = applicationName;
                                                                try {
                                                                    // With an address, both the running check and the
                                                                    // launch take it; without one, the lookup uses the
                                                                    // manifest alone.
                                                                    if (address != null) { //Is a module with address
                                                                        RunningApplication runningApp = this.appLauncher.RunningApplications.FindModuleApplication(manifest, address);
                                                                        if (runningApp != null) { //Activate Window
                                                                            runningApp.BringToForeground();
                                                                        }
                                                                        else { //Start Window
                                                                            this.DisplayStartMessage();
                                                                            this.appLauncher.LaunchApplication(manifest, address);
                                                                        }
                                                                    }
                                                                    else { //just module with serial id
                                                                        RunningApplication runningApp = this.appLauncher.RunningApplications.FindByApplicationManifest(manifest);
                                                                        if (runningApp != null) { //Activate Window
                                                                            runningApp.BringToForeground();
                                                                        }
                                                                        else { //Start Window
                                                                            this.DisplayStartMessage();
                                                                            this.appLauncher.LaunchApplication(manifest);
                                                                        }
                                                                    }
                                                                }
                                                                catch (FileNotFoundException filenotfoundException) {
                                                                    this.HideStartMessage();
                                                                    MessageBox.ShowWithKeypadNavigation(Ralsanex.MiniToolbox.Properties.Resources.MainFormFileNotFoundException, titleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                }
                                                                catch (Exception ex) {
                                                                    this.HideStartMessage();
                                                                    MessageBox.ShowWithKeypadNavigation(String.Format(CultureInfo.CurrentCulture, Ralsanex.MiniToolbox.Properties.Resources.MainFormErrorWhileLaunching, ex.Message), titleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                }
                                                            }
                                                            // Reached only for a child with a non-empty
                                                            // InstallPath1, so the walk stops at the first such child.
                                                            return true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the root key is missing or no child anywhere has a non-empty
            // InstallPath1.
            if (!validIntallationOnly) {
                MessageBox.ShowWithKeypadNavigation(Ralsanex.MiniToolbox.Properties.Resources.MainFormFileNotFoundException, titleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        #endregion

    }
}
