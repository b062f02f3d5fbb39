/*
 * Shows the installed products in a grid and turns the add, remove and update product wizards on
 * or off from what the current and new product installers report. The constructor shows a splash
 * screen, opens an IPC client channel and, on two device types, hooks USB drive events. OnLoad
 * subscribes to the global setting service and runs RefreshMainGrid, which reports splash
 * progress, then disposes the splash on its first run. A 5 ms initialisation timer polls until the
 * splash is gone, then shows the EULA and any pending configuration import. A second timer,
 * switched by the service, reloads settings from the remote SettingsManager and refreshes the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Ipc;
using UpdateManager.Definitions;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Kernos.UI.Framework.UX.Extensions;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager.ActlicenseClient;
using System.IO;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using System.Diagnostics;
using MessageBox=Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons=Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon=Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
using System.Security.AccessControl;
using System.Security.Principal;
using Ralsanex.Platform.UpdateManager.Properties;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Main page listing the current baseline and the installed products.
    /// 
    /// It also enables or disables the wizards depending on the installed and available products.
    /// 
    /// </summary>
    public partial class MainView : Page
    {
        /// <summary>
        /// Lock taken by the ShowClosingMessage setter; static, so it is shared by every MainView.
        /// </summary>
        private static readonly object threadLock = new object();
        /// <summary>
        /// Static flag behind ShowClosingMessage, starting true.
        /// </summary>
        private static bool s_showClosingMessage = true;

        /// <summary>
        /// Assigned only when RegisterIPCService creates and registers a new channel, so it stays
        /// null if an "ipc" channel already exists.
        /// </summary>
        private IpcChannel ipcChannel;
        /// <summary>
        /// Built on demand by DisplayEULA and cleared at its end, so each EULA display gets a fresh
        /// builder.
        /// </summary>
        private DeckWorkspaceBuilder m_builder;
        private LicenseForm m_licenseForm;
        /// <summary>
        /// Non-null only until the first RefreshMainGrid finishes; that method and the
        /// initialisation timer both use null as the sign that start-up is over.
        /// </summary>
        private ISplashInformation m_splashScreen;
        /// <summary>
        /// Looked up in OnLoad, so handlers that use it must not run before the view is loaded.
        /// </summary>
        private IAppGlobalSettingService appGlobalSettingService;
        /// <summary>
        /// Created only for the two device types tested in the constructor; on other devices no
        /// drive events arrive.
        /// </summary>
        private USBDetector usbDetector;

        public MainView()
        {
            // Those same two device types get the v2 splash screen; all others get the standard
            // one.
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
                m_splashScreen = new Ralsanex.Platform.UpdateManager.PopupSplashScreen_v2();
            else
                m_splashScreen = new Ralsanex.Platform.UpdateManager.PopupSplashScreen();

            m_splashScreen.ProductNameDisplay = Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_DORLEREXUpdateManager;
            // The splash is shown before the IPC channel and the controls are set up, so start-up
            // work is visible from the start.
            m_splashScreen.DisplaySplashScreen();

            RegisterIPCService();

            // The grid columns exist only after this call, so the sort-mode loop that follows must
            // come after it; it also replaces the Automatic sort mode set on the status icon
            // column.
            this.InitializeComponent();

            //The following is done in oder to avoid one column getting expanded each time the window resized.
            for (int i = 0; i < m_dataGridClientArea.Columns.Count; i++)
                this.m_dataGridClientArea.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;


            #region Splashscreen
            // First progress step; later steps are posted from OnLoad and RefreshMainGrid while
            // the splash is still alive.
            SplashScreenProgressbar.UpdateProgress(ProgressActivity.SuiStartup, ProgressState.Start, m_splashScreen);
            #endregion
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
            {
                // Drive arrival and removal both refresh the grid, so the listed products can
                // follow a removable disk.
                usbDetector = new USBDetector();
                usbDetector.DeviceArrived += new DriveDetectorEventHandler(OnDriveArrived);
                usbDetector.DeviceRemoved += new DriveDetectorEventHandler(OnDriveRemoved);
                // QueryRemove is subscribed, but its handler does nothing.
                usbDetector.QueryRemove += new DriveDetectorEventHandler(OnQueryRemove);
            }
        }

        /// <summary>
        /// Lets the service pause or resume the 20-second location monitor timer; IsRefreshDisabled
        /// true stops it.
        /// </summary>
        private void appGlobalSettingService_RefreshMainViewStatus(RefreshStatusEventArg e)
        {
            m_tmrDefaultLocationMonitor.Enabled = !e.IsRefreshDisabled;
        }


        protected override void OnLoad(EventArgs e)
        {
            // Application.DoEvents lets the splash repaint, since loading runs on the UI thread.
            SplashScreenProgressbar.UpdateProgress(ProgressActivity.SuiInitialization, ProgressState.SuiInitializationInProgres, m_splashScreen);
            Application.DoEvents();

            // The service must be present in WorkContext; each handler below relies on this field.
            appGlobalSettingService = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            appGlobalSettingService.RefreshMainViewStatus += new MainViewRefreshEventHandler(appGlobalSettingService_RefreshMainViewStatus);

            appGlobalSettingService.RefreshMainView += new EventHandler(appGlobalSettingService_RefreshMainView);

            appGlobalSettingService.RequestImportConfiguration += new ImportConfigurationHandler(appGlobalSettingService_RequestImportConfiguration);

            // The handlers are attached before base.OnLoad and the first grid refresh, so no
            // request raised during that refresh is missed.
            base.OnLoad(e);

            // This first refresh runs while the splash is alive, so it posts progress and then
            // disposes the splash.
            RefreshMainGrid();

            // Starts polling for the end of start-up; see m_timerInitializeView_Tick.
            m_timerInitializeView.Enabled = true;
        }

        /// <summary>
        /// Handles a request to import a configuration file: when ImportConfiguration accepts the
        /// file, either the Manage Configuration wizard starts in import mode or, if any wizard is
        /// open, a busy warning is shown instead.
        /// </summary>
        void appGlobalSettingService_RequestImportConfiguration(object sender, ImportConfigurationEventArgs e)
        {
            // Used only to get the file name without its folder for the message and the model.
            FileInfo fI = new FileInfo(e.ConfigurationFile);
            IManageConfiguration manageConfig = ManageConfigurationWrapper.GetInstance();
            if(manageConfig.ImportConfiguration(e.ConfigurationFile))
            {
                // A WizardCount above zero means another wizard is running; the import state is
                // reset so it is not taken up later.
                if(appGlobalSettingService.WizardCount > 0)
                {
                    MessageBox.Show("UpdateManager is busy," + fI.Name + " Configuraton can be Imported through Manage Configuration Wizard.",
                                   "UpdateManager Busy",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                    ManageConfigurationDataModel.Reset();
                    return;
                }
                ManageConfigWizardAction action = new ManageConfigWizardAction(this.WorkContext);
                ManageConfigurationDataModel.ImportConfigStatus.IsImportConfigurationEnabled = true;
                // The stored name loses its extension, e.g. "site.umc" becomes "site"; Replace
                // removes every occurrence of ".umc", not only a trailing one.
                ManageConfigurationDataModel.ImportConfigStatus.ConfigFileName = fI.Name.Replace(".umc",string.Empty);
                action.Execute();
            }
            else
            {
                // A rejected file clears the import flag, so the initialisation timer will not
                // hand it on.
                ManageConfigurationDataModel.ImportConfigStatus.IsImportConfigurationEnabled = false;
            }
        }

        /// <summary>
        /// RefreshMainView may be raised off the UI thread; grid changes must run on the UI thread,
        /// so the call is marshalled with Invoke, which blocks until RefreshMainGrid has finished.
        /// </summary>
        void appGlobalSettingService_RefreshMainView(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = null;
                if(method == null)
                    method = delegate
                        {
                            RefreshMainGrid();
                        };
                    this.Invoke(method);
            }
            else
            {
                RefreshMainGrid();
            }
        }

        /// <summary>
        /// Fires every 5 ms from OnLoad until the first RefreshMainGrid has disposed the splash;
        /// only then is the EULA shown, so it never appears behind the splash.
        /// </summary>
        private void m_timerInitializeView_Tick(object sender, EventArgs e)
        {
            if (m_splashScreen == null) 
            { 
                // The timer is stopped before the modal EULA so no further ticks queue up during
                // it.
                m_timerInitializeView.Enabled = false; 
                DisplayEULA();
                // A configuration import held in the model is handed to the service only after the
                // EULA is closed.
                if(ManageConfigurationDataModel.ImportConfigStatus.IsImportConfigurationEnabled)
                {
                   appGlobalSettingService.Fire_ImportConfiguration(ManageConfigurationDataModel.ImportConfigStatus.ConfigFileName);
                }
            }
        }

        /// <summary>
        /// Shows the licence form modally unless the settings ask to hide it; the builder and form
        /// references are dropped afterwards, so a later call creates new ones.
        /// </summary>
        private void DisplayEULA()
        {
            if (null == m_builder)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            }

            ISettingsManager settingsManager = SettingsWrapper.GetInstance();
            if (!settingsManager.HideEulaWindow)
            {
                if (null == m_licenseForm)
                {
                    m_licenseForm = new LicenseForm(this.WorkContext, m_builder);
                    m_licenseForm.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_LicenseAgreement;
                }
                // ShowDialog blocks until the user closes the form.
                m_licenseForm.ShowDialog();
                m_licenseForm = null;
            }
            m_builder = null;
        }

        void OnDriveArrived(object sender, DriveDetectorEventArgs e)
        {
            Debug.WriteLine("Drive arrived " + e.Drive);
            // The drive letter is stored on the shared service before the grid is rebuilt, so the
            // refresh sees the new disk; removal clears it to null the same way.
            appGlobalSettingService.RemovableDiskName = e.Drive;
            RefreshMainGrid();
        }

        void OnDriveRemoved(object sender, DriveDetectorEventArgs e)
        {
            Debug.WriteLine("Drive removed " + e.Drive);
            appGlobalSettingService.RemovableDiskName = null;
            RefreshMainGrid();
        }

        void OnQueryRemove(object sender, DriveDetectorEventArgs e)
        {

        }


        /// <summary>
        /// Check for any change in Location refreshed/update by Check Network location if browse is there.
        /// </summary>
        private void m_tmrDefaultLocationMonitor_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during the remote call so ticks do not overlap, and is
            // restarted in finally even when an error led to Application.Exit.
            m_tmrDefaultLocationMonitor.Enabled = false;
            try
            {
                try
                {
                    // Activator.GetObject returns a proxy for the SettingsManager published at
                    // that IPC URL; calls on it, not GetObject, reach the other process and may
                    // throw RemotingException.
                    SettingsManager settingsManager = (SettingsManager)Activator.GetObject(typeof(SettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));

                    appGlobalSettingService.SoftwarePackagePath = settingsManager.SettingInfo.SoftwarePackagePath;
                    appGlobalSettingService.ShowRecentProducts = settingsManager.SettingInfo.ShowRecentProducts;

                    // Goes through the thread-marshalling handler; here on the UI timer thread it
                    // calls RefreshMainGrid directly.
                    appGlobalSettingService_RefreshMainView(sender, e);
                }
                catch (RemotingException remoteException)
                {
                    // A remoting failure shows the error, writes it to the event log under the
                    // application's source and closes the application.
                    MessageBox.Show(Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessage1 + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine + Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessage2 + System.Environment.NewLine  + remoteException.Message , Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Diagnostics.EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, remoteException.Message, EventLogEntryType.Error);
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    // Any other failure is handled the same way, with the exception message.
                    MessageBox.Show(Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessage1 + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine + Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessage2 + System.Environment.NewLine + ex.Message, Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Diagnostics.EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
                    Application.Exit();
                }
            }
            finally
            {
                m_tmrDefaultLocationMonitor.Enabled = true;
            }
        }

        /// <summary>
        /// Registers a client IPC channel for the remote SettingsManager; any failure here shows an
        /// error and exits, because the view cannot read settings without it.
        /// </summary>
        public void RegisterIPCService()
        {
            try
            {
                IDictionary serverProperties = new Hashtable();
                serverProperties["portName"] = "DorlerexUpdateManager.UI";
                serverProperties["typeFilterLevel"] = TypeFilterLevel.Full;

                var everyone1 = "S-1-5-2";//used instead of "S-1-5-11" due to 
                //avoid ipc auth that only allows authenticated users on 
                //domain
                var bultinadmin = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
                var bultinpowerUser = new SecurityIdentifier(WellKnownSidType.BuiltinPowerUsersSid, null);
                var evryone = new SecurityIdentifier(everyone1);

                DiscretionaryAcl someacl = new DiscretionaryAcl(false, false,1);


                someacl.AddAccess(AccessControlType.Deny, evryone, -1, InheritanceFlags.None, PropagationFlags.None);
                someacl.AddAccess(AccessControlType.Allow, bultinadmin, -1, InheritanceFlags.None, PropagationFlags.None);
                someacl.AddAccess(AccessControlType.Allow, bultinpowerUser, -1, InheritanceFlags.None, PropagationFlags.None);

                CommonSecurityDescriptor sdl1 = new CommonSecurityDescriptor(false, false, ControlFlags.DiscretionaryAclPresent | ControlFlags.OwnerDefaulted | ControlFlags.GroupDefaulted, null, null, null, someacl);

                // Only one channel may be registered under a given name, so a new IpcChannel is
                // registered only when none named "ipc" exists.
                if (ChannelServices.GetChannel("ipc") == null)
                {
                    ipcChannel = new IpcChannel();
                    ChannelServices.RegisterChannel(ipcChannel, false);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessage1 + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine + Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessage2 + System.Environment.NewLine  + exception.Message, Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_ErrorHandlingMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the current product installer, updates baseline information on
        /// the service and enables the wizards. While the splash exists it also posts progress
        /// steps, refreshes the package location once, then disposes the splash.
        /// </summary>
        public void RefreshMainGrid()
        {
            if (m_splashScreen != null) // Splash screen should be disposed after load customer updaters.
            {
                SplashScreenProgressbar.UpdateProgress(ProgressActivity.LocalConnection, ProgressState.LocalConnectionInProgres, m_splashScreen);
                Application.DoEvents();
            }

            // The grid is cleared on every call, so repeated refreshes do not duplicate rows.
            m_dataGridClientArea.Rows.Clear();

            ICurrentProducts currentProdInstaller = CurrentProductsWrapper.GetInstance();
            INewProducts newProdInstaller = NewProductsWrapper.GetInstance();

            // Gives the baseline text and version shown beside the grid.
            IBaseLineInformation currentFileBaseLineInformation = currentProdInstaller.GetCurrentBaseLineInformation();//Get General Toolbox/BaseLine Information

            IProductInformation[] softwareProductTable = currentProdInstaller.GetCurrentSoftwaresProduct(false);//Get Product List


            #region -Fill the main grid with installed products-

            // With a null product table the grid stays empty and the remove and update wizards
            // keep their previous state; the add wizard is still evaluated below.
            if (softwareProductTable != null)
            {
                // Copies the table element by element into an array of the same length.
                IProductInformation[] Products = new IProductInformation[softwareProductTable.Length];
                int i = 0;
                foreach (IProductInformation proInfo in softwareProductTable)
                {
                    Products[i] = proInfo;
                    i++;
                }

                // An empty product list disables the Remove Product wizard; one or more products
                // enables it.
                if (softwareProductTable.Length < 1)
                {
                    UpdateManagerInitializer.GetInstance().EnableRemoveProductWizard(false);
                }
                else
                {
                    UpdateManagerInitializer.GetInstance().EnableRemoveProductWizard(true);
                }

                //If gereral toolbox
                if (currentFileBaseLineInformation != null)
                {
                    // A version above zero shows the SPON, a space and the version, e.g. version 3
                    // gives the SPON followed by " 3"; zero or less shows the not-installed text.
                    m_lblCurrentToolbox.Text = currentFileBaseLineInformation.BaseLineVersion > 0 ? currentFileBaseLineInformation.BaseLineSPON + " " + currentFileBaseLineInformation.BaseLineVersion : Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_NotInstalled;

                    appGlobalSettingService.CurrentBaseLineVersion = currentFileBaseLineInformation.BaseLineVersion;
                    appGlobalSettingService.CurrentBaseLine = currentFileBaseLineInformation;
                }


                // Only on the first refresh: asks the remote SettingsManager to refresh the
                // package location and copies the path and the recent-products flag to the
                // service.
                if (m_splashScreen != null) // Splash screen should be disposed after load customer updaters.
                {
                    SplashScreenProgressbar.UpdateProgress(ProgressActivity.ManagementConnection, ProgressState.ManagementConnectionInProgres, m_splashScreen);
                    SettingsManager settingsManager = (SettingsManager)Activator.GetObject(typeof(SettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
                    settingsManager.RefreshPackageLocation(true);
                    appGlobalSettingService.SoftwarePackagePath = settingsManager.SettingInfo.SoftwarePackagePath;
                    appGlobalSettingService.ShowRecentProducts = settingsManager.SettingInfo.ShowRecentProducts;
                    Application.DoEvents();
                }

                bool isFullKitPresent = false;
                #region -Fill the main grid with installed products only-
                if ((Products != null) && (Products.Length > 0))
                {
                    int index = 0;
                    for (int productIndex = 0; productIndex < Products.Length; productIndex++)
                    {
                        // A product whose display SPON contains "(HF-" gets one row under its
                        // SPON, with an "(NS-…)" suffix when it has an NS number, plus one extra
                        // row per hotfix.
                        if (Products[productIndex].DisplaySPON().Contains("(HF-"))
                        {
                            string spon;
                            if (string.IsNullOrEmpty(Products[productIndex].NSIdentificationNumber))
                            {
                                spon = Products[productIndex].SPON;
                            }
                            else
                            {
                                spon = Products[productIndex].SPON + " (NS-" + Products[productIndex].NSIdentificationNumber + ")";
                            }
                            // A marked product gets the licence flag in the status column and
                            // enables the update wizard; see isFullKitPresent.
                            if (Products[productIndex].isProductMarked)
                            {
                                isFullKitPresent = true;
                                m_dataGridClientArea.Rows.Add(new object[] { spon, Products[productIndex].ProductVersion.ToString(), Ralsanex.Platform.UpdateManager.Properties.Resources.License_Flag });
                            }
                            else
                            {
                                // Only two values are given, so the status cell stays empty.
                                m_dataGridClientArea.Rows.Add(new object[] { spon, Products[productIndex].ProductVersion.ToString()});
                            }
                            for (int j = 0; j < Products[productIndex].ProductVersion.HotFixes.Length; j++)
                            {
                                m_dataGridClientArea.Rows.Add(new object[] { Products[productIndex].SPON + " (HF-" + Products[productIndex].ProductVersion.HotFixes[j] + ")", Products[productIndex].ProductVersion.ToString() });
                                index++;
                            }
                        }
                        else
                        {
                            // This branch adds exactly one row, so index equals that row's
                            // position; the columns were set NotSortable in the constructor, which
                            // keeps rows in insertion order.
                            m_dataGridClientArea.Rows.Add(new object[] { Products[productIndex].DisplaySPON(), Products[productIndex].ProductVersion.ToString() });
                            if (Products[productIndex].isProductMarked)
                            {
                                m_dataGridClientArea.Rows[index].Cells[2].Value = Ralsanex.Platform.UpdateManager.Properties.Resources.License_Flag;
                                isFullKitPresent = true;
                            }
                        }
                        index++;
                    }
                }

                if (m_splashScreen != null) // Splash screen should be disposed after load customer updaters.
                {
                    SplashScreenProgressbar.UpdateProgress(ProgressActivity.RemoteConnection, ProgressState.RemoteConnectionInProgres, m_splashScreen);
                    Application.DoEvents();
                }

                m_dataGridClientArea.Refresh(); //to refresh MainView after loading a device

                // The Update Product wizard is enabled only if at least one listed product was
                // marked.
                if (isFullKitPresent)
                {
                    UpdateManagerInitializer.GetInstance().EnableUpdateProductWizard(true);
                }
                else
                {
                    UpdateManagerInitializer.GetInstance().EnableUpdateProductWizard(false);
                }

                #endregion
            }
            #endregion

            // Baselines come from the new-product installer; they are used only to decide whether
            // anything can be added.
            IBaseLineInformation[] baseLines = newProdInstaller.GetAllBaseLineInformation(false);
            bool newProductFound = false;
            if (m_splashScreen != null) // Splash screen should be disposed after load customer updaters.
            {
                SplashScreenProgressbar.UpdateProgress(ProgressActivity.Finish, ProgressState.Finish, m_splashScreen);
                Application.DoEvents();
            }

            // The service flag is set to the value GetIsProductCompatible returns.
            if (newProdInstaller.GetIsProductCompatible() == false)
            {
                appGlobalSettingService.IsInCompatibleProductPresent = false;
            }
            else
            {
                appGlobalSettingService.IsInCompatibleProductPresent = true;
            }


            // Stops at the first baseline with any new product, since one is enough to enable the
            // Add Product wizard.
            foreach (IBaseLineInformation baseLine in baseLines)
            {
                IProductInformation[] products = newProdInstaller.GetAllSoftwareProductNew(true, baseLine.BaseLineVersion, false);

                if (products.Length > 0)
                {
                    newProductFound = true;
                    break;
                }
            }


            UpdateManagerInitializer.GetInstance().EnableAddProductWizard(newProductFound);

            // Runs once: disposing and nulling the splash ends the progress steps in later
            // refreshes and lets the initialisation timer go on.
            if (m_splashScreen != null)//hide splash screen
            {
                m_splashScreen.Dispose();
                m_splashScreen = null;
                // When GetIsProductCompatible returns true, an information message is shown once,
                // after the splash closes.
                if (newProdInstaller.GetIsProductCompatible() == true)
                {
                    MessageBox.Show(Ralsanex.Platform.UpdateManager.Properties.Resources.General_NewUM1 + System.Environment.NewLine +
                            Ralsanex.Platform.UpdateManager.Properties.Resources.General_NewUM2, Ralsanex.Platform.UpdateManager.Properties.Resources.ConfirmationView_InCompatibleVersionMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the closing message is shown.
        /// </summary>
        public static bool ShowClosingMessage
        {
            // The getter reads the flag without taking threadLock.
            get
            {
                return s_showClosingMessage;
            }
            set
            {
                // Writes go through threadLock.
                lock (threadLock)
                {
                    s_showClosingMessage = value;
                }
            }
        }

        /// <summary>
        /// Stops the location monitor and detaches the import handler before the base tear-down;
        /// exceptions from these steps are caught and dropped, and base.DestroyView is skipped if
        /// an earlier step throws.
        /// </summary>
        public override void DestroyView()
        {
            try
            {
            m_tmrDefaultLocationMonitor.Enabled = false;            
            appGlobalSettingService.RequestImportConfiguration -= appGlobalSettingService_RequestImportConfiguration;

                base.DestroyView();
            }
            catch (Exception)
            {
                //ignore the disposed object
            }
        }


    }
}
