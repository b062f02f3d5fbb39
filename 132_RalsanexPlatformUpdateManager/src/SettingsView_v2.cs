/*
 * Lets the user choose where update packages are deployed from and whether only the most recent
 * product versions are shown, and keeps an app-wide settings service in step with the controls. On
 * load, InitializeUI builds the controls, reads the stored settings entry, scans the drives for a
 * removable disk, and sets the radio buttons, path box and check box from what it finds. After
 * that, each control handler writes its change into the shared IAppGlobalSettingService and
 * usually sets IsSettingsChanged. A timer keeps the removable-drive button's label and enabled
 * state matched to the service. ShowView and DestroyView register and unregister six controls with
 * the automation registration service.
 */
using System;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using System.Windows.Forms;
using System.IO;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Settings View.
    /// </summary>
    public partial class SettingsView_v2 
        : Page
    {
        /// <summary>
        /// Set to Other when the software update button is committed and to UserGivenLocation when
        /// the user location button is committed. It is exposed through DriveTypes.
        /// </summary>
        private MediaType m_Media;
        private string m_networkPath;
        /// <summary>
        /// Holds the folder last picked in the browse dialog. It is copied back into the path box
        /// when the user location button is committed.
        /// </summary>
        private string m_removablePath;       
        /// <summary>
        /// Both are created on demand by the history button and set back to null after the dialog
        /// closes, so each click builds a fresh pair.
        /// </summary>
        DeckWorkspaceBuilder m_builder = null;
        PopupLogerForm m_popupLoggerForm = null;
        
        /// <summary>
        /// Fetched in InitializeUI. Every handler except the software update CheckedChanged uses it
        /// without a null check, so those handlers assume InitializeUI has already run.
        /// </summary>
        private IAppGlobalSettingService globalSettingService;

        /// <summary>
        /// Builds no controls. InitializeComponent runs later, from OnLoad through InitializeUI, so
        /// the control fields stay null until the page loads.
        /// </summary>
        public SettingsView_v2()
            : base()
        {
        }

        //Added a new method to do all the UI initialization.
        private void InitializeUI()
        {
            //Initialize UI Components
            InitializeComponent();

            //Enabling the Group Deployment Location
            m_tmrDefaultLocationMonitor.Enabled = true;
            m_grbDeployementLocation.Enabled = true;            
            m_lblTitle.BringToFront();

            {
                //Reading data from Setting.config file.
                ISettingsManager settingManager = SettingsWrapper.GetInstance();
                // The stored entry supplies the initial location type, package path and
                // recent-products flag.
                ISettingsInfo _settingsInfo = settingManager.ReadSettingEntry();

                //Getting from Services.
                globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
                // Each removable drive overwrites RemovableDiskName, so with several present the
                // last one enumerated wins. With none, the service keeps whatever value it already
                // had.
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo driveInfo in allDrives)
                {
                    if (driveInfo.DriveType == DriveType.Removable)
                    {
                        globalSettingService.RemovableDiskName = driveInfo.Name;
                    }
                }
                if (globalSettingService.RemovableDiskName != null)
                {
                    // DriveInfo names end in a backslash, so a drive named E:\ appears as E: in
                    // the label.
                    string driveLetter = globalSettingService.RemovableDiskName.Replace("\\", "");
                    m_rbtnSoftwareUpdateDirectory.Enabled = true;
                    m_rbtnSoftwareUpdateDirectory.Text = Resources.SelectionView_Location + " (" + driveLetter + ")";
                }
                else
                {
                    // Without a removable disk, the default-location option cannot be chosen.
                    m_rbtnSoftwareUpdateDirectory.Enabled = false;
                    m_rbtnSoftwareUpdateDirectory.Text = Resources.SelectionView_Location;
                }

                //Based on the location type setting the corresponding button as selected.
                switch (_settingsInfo.LocationType)
                {
                    // A location type other than these two leaves both radio buttons unchecked and
                    // the path box in its designer state.
                    case SettingType.SoftwareUpdate:
                        m_rbtnSoftwareUpdateDirectory.Checked = true;
                        m_tbPath.Enabled = false;
                        break;

                    case SettingType.UserGivenLocation:
                        m_rbtnUserLocation.Checked = true;
                        m_tbPath.Enabled = true;
                        break;
                }

                // Only the software update type blanks the path box. Every other type, including
                // ones the switch ignores, shows the stored package path.
                if (_settingsInfo.LocationType != SettingType.SoftwareUpdate)
                {
                    m_tbPath.Text = _settingsInfo.SoftwarePackagePath;
                }
                else
                {
                    m_tbPath.Text = "";
                }
                //Value from Config is set to UI.
                m_chkMostRecentProductVersion.Checked = _settingsInfo.ShowRecentProducts;
            }
        }

        /// <summary>
        /// Base loading runs first, and then the controls are built and filled from the settings.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //Added a new method to do all the UI initialization.
            InitializeUI();
        }

        /// <summary>
        /// Gets/Sets the DriveType. 
        /// </summary>
        public MediaType DriveTypes
        {
            get
            {
                return m_Media;
            }
            set
            {
                m_Media = value;
            }
        }

        /// <summary>
        /// Gets/Sets the NetworkPath.
        /// </summary>
        public string NetworkPath
        {
            get
            {
                return m_networkPath;
            }
            set
            {
                // Null or empty values are ignored, so assigning "" after "D:\pkg" leaves "D:\pkg"
                // in place.
                if (!String.IsNullOrEmpty(value))
                {
                    m_networkPath = value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets the RemovableDriveLocationPath.
        /// </summary>
        public string RemovablePath
        {
            get
            {
                return m_removablePath;
            }
            set
            {
                // Follows the same rule as NetworkPath: empty input keeps the previous path.
                if (!String.IsNullOrEmpty(value))
                {
                    m_removablePath = value;
                }
            }
        }

        /// <summary>
        /// Sets the changed flag on every commit, but clears and disables the path controls only
        /// when this button ended up checked.
        /// </summary>
        private void m_rbtnSoftwareUpdateDirectory_CheckedChangedCommitted(object sender, EventArgs e)
        {
            this.globalSettingService.IsSettingsChanged = true;
            if (m_rbtnSoftwareUpdateDirectory.Checked)
            {
                m_Media = MediaType.Other;
                this.m_tbPath.Text = "";
                this.m_tbPath.Enabled = false;
                this.m_lblPath.Enabled = false;
                this.m_btnBrowse.Enabled = false;
            }           
        }
        
        /// <summary>
        /// Runs every 5000 ms once InitializeUI enables the timer. It does not scan drives itself;
        /// it only mirrors the RemovableDiskName the service holds at that moment.
        /// </summary>
        private void m_tmrDefaultLocationMonitor_Tick(object sender, System.EventArgs e)
        {
            
            if (globalSettingService.RemovableDiskName != null)
            {
                string driveLetter = globalSettingService.RemovableDiskName.Replace("\\", "");
                m_rbtnSoftwareUpdateDirectory.Text = Resources.SelectionView_Location + " (" + driveLetter + ")";
                m_rbtnSoftwareUpdateDirectory.Enabled = true;

            }
            else
            {
                m_rbtnSoftwareUpdateDirectory.Text = Resources.SelectionView_Location;
                m_rbtnSoftwareUpdateDirectory.Enabled = false;
            }
        }

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
           
            this.globalSettingService.IsSettingsChanged = true;

            // Opens the dialog at the typed folder when there is one; otherwise the dialog's own
            // default is used.
            if (!String.IsNullOrEmpty(this.m_tbPath.Text))
            {
                this.folderBrowserDialog1.SelectedPath = this.m_tbPath.Text;
            }
            
            this.folderBrowserDialog1.Description = Resources.SelectionView_LocationGroupHeading;

           
            DialogResult result = folderBrowserDialog1.ShowDialog();

            // On OK, the chosen folder goes to m_removablePath, the text box and the service, and
            // setting the text also runs m_tbPath_TextChanged. On Cancel, only the
            // IsSettingsChanged flag set above remains.
            if (result == DialogResult.OK)
            {
                this.m_removablePath = this.folderBrowserDialog1.SelectedPath;
                this.m_tbPath.Text = this.m_removablePath;
                globalSettingService.SoftwarePackagePath = this.m_tbPath.Text;
            }

        }

        /// <summary>
        /// Writes the box's new state straight into the service and sets the changed flag.
        /// </summary>
        private void m_chkMostRecentProductVersion_CheckedChanged(object sender, System.EventArgs e)
        {
            globalSettingService.ShowRecentProducts = m_chkMostRecentProductVersion.Checked;
            this.globalSettingService.IsSettingsChanged = true;
        }

        /// <summary>
        /// Handles any change of this button's checked state without testing Checked. When the
        /// service is available, it writes the software update location type and a fixed package
        /// path into it. The null check lets the handler run before InitializeUI fetches the
        /// service.
        /// </summary>
        private void m_rbtnSoftwareUpdateDirectory_CheckedChanged(object sender, System.EventArgs e)
        {
            if (globalSettingService != null)
            {
                globalSettingService.LocationType = SettingType.SoftwareUpdate;
                globalSettingService.SoftwarePackagePath = "E:\\";
            }                
            this.m_tbPath.Text = "";
            // This handler makes the box read-only, while the committed handler disables it. The
            // user location handlers undo both.
            this.m_tbPath.ReadOnly = true;
            this.m_lblPath.Enabled = false;
            this.m_btnBrowse.Enabled = false;
        }

        /// <summary>
        /// Opens the installation history as a modal popup, hosted on a deck workspace built for a
        /// Popup view context.
        /// </summary>
        private void m_btnLogger_Click(object sender, System.EventArgs e)
        {
            if (null == m_builder)
            {
                ViewID viewID = new ViewID(typeof(DeckWorkspace), new ViewContext("Popup"));                
                m_builder = new DeckWorkspaceBuilder(viewID, false, false);
            }
            
            if (null == m_popupLoggerForm)
            {
                m_popupLoggerForm = new PopupLogerForm(this.WorkContext, m_builder);
                m_popupLoggerForm.Text = Resources.SelectionView_InstallationHistory;
            }
            // ShowDialog blocks until the popup closes. The form is then disposed, pending
            // messages are pumped, and both references are dropped so the next click starts over.
            m_popupLoggerForm.ShowDialog();
            m_popupLoggerForm.Dispose();
            Application.DoEvents();
            m_popupLoggerForm = null;
            m_builder = null;
        }

        /// <summary>
        /// Outside software update mode, the typed text becomes the service's package path. The
        /// handler then compares the service path with a freshly read settings entry. For example,
        /// a stored D:\pkg and a typed D:\pkg2 set the changed flag, while clearing the box leaves
        /// the flag alone because an empty service path is skipped.
        /// </summary>
        private void m_tbPath_TextChanged(object sender, EventArgs e)
        {
            if (!m_rbtnSoftwareUpdateDirectory.Checked)
            {
                globalSettingService.SoftwarePackagePath = this.m_tbPath.Text;
            }             
            {
                ISettingsManager settingManager = SettingsWrapper.GetInstance();
                // A new entry is read on every text change.
                ISettingsInfo _settingsInfo = settingManager.ReadSettingEntry();

                if (_settingsInfo.SoftwarePackagePath != globalSettingService.SoftwarePackagePath)
                {                    
                    if (globalSettingService.SoftwarePackagePath != null && globalSettingService.SoftwarePackagePath != "")
                    {
                        this.globalSettingService.IsSettingsChanged = true;
                        _settingsInfo.SoftwarePackagePath = globalSettingService.SoftwarePackagePath;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the last browsed folder back into the path box and the service, and switches the
        /// service to the user location type. If no folder has been browsed yet, m_removablePath is
        /// null.
        /// </summary>
        private void m_rbtnUserLocation_CheckedChangedCommitted(object sender, EventArgs e)
        {
            this.globalSettingService.IsSettingsChanged = true;
            if (m_rbtnUserLocation.Checked == true)
            {
                this.m_tbPath.ReadOnly = false;
                this.m_lblPath.Enabled = true;
                this.m_btnBrowse.Enabled = true;
                m_Media = MediaType.UserGivenLocation;
                this.m_tbPath.Text = this.m_removablePath;
                globalSettingService.SoftwarePackagePath = this.m_tbPath.Text;
                globalSettingService.LocationType = SettingType.UserGivenLocation;
            }
        }

        /// <summary>
        /// Unlike the committed handler, this one shows the service's current package path rather
        /// than the last browsed folder. It also re-enables the box that the software update
        /// handlers disabled.
        /// </summary>
        private void m_rbtnUserLocation_CheckedChanged(object sender, System.EventArgs e)
        {
            globalSettingService.LocationType = SettingType.UserGivenLocation;
            this.m_tbPath.Text = globalSettingService.SoftwarePackagePath;
            this.m_tbPath.ReadOnly = false;
            this.m_lblPath.Enabled = true;
            this.m_btnBrowse.Enabled = true;
            this.m_tbPath.Enabled = true;
        }
        #region AutomationSupport

        /// <summary>
        /// Controls are registered before the base view is shown, so automation can find them as
        /// soon as the view appears.
        /// </summary>
        public override void ShowView(IViewInfo displayInfo)
        {
            this.registerControls();
            base.ShowView(displayInfo);
        }
        /// <summary>
        /// Registers six controls between BeginRegistration and EndRegistration, keyed by the
        /// ControlID each one got in InitializeComponent. The service is looked up again for each
        /// call.
        /// </summary>
        private void registerControls()
        {
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();

            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_chkMostRecentProductVersion.ControlID, this.m_chkMostRecentProductVersion);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_rbtnUserLocation.ControlID, this.m_rbtnUserLocation);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_rbtnSoftwareUpdateDirectory.ControlID, this.m_rbtnSoftwareUpdateDirectory);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_btnLogger.ControlID, this.m_btnLogger);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_btnBrowse.ControlID, this.m_btnBrowse);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_tbPath.ControlID, this.m_tbPath);
            
            WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        /// <summary>
        /// Unregistration runs before the base teardown, mirroring the order in ShowView.
        /// </summary>
        public override void DestroyView()
        {
            this.unregisterControls();
            base.DestroyView();
        }

        /// <summary>
        /// Removes the same six ControlIDs that registerControls adds, so a control added there
        /// needs a matching line here.
        /// </summary>
        private void unregisterControls()
        {
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();

            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_chkMostRecentProductVersion.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_rbtnUserLocation.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_rbtnSoftwareUpdateDirectory.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_btnLogger.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_btnBrowse.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_tbPath.ControlID);

            WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }
        #endregion
    }
}
