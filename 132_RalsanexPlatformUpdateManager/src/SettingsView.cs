/*
 * A settings page where the user chooses the deployment location for update packages and whether
 * only the most recent product versions are shown. On load it reads the stored entry from the
 * settings manager and sets the radio buttons, the path box and the check box from it. After that,
 * the location and display handlers write each choice into the shared global setting service and
 * raise its IsSettingsChanged flag. Each radio button has a CheckedChanged and a
 * CheckedChangedCommitted handler, and both update the same service fields. The automation IDs of
 * the interactive controls are registered when the view is shown and unregistered when it is
 * destroyed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    public class SettingsView : Page
    {
        /// <summary>
        /// Set to Other or UserGivenLocation by the committed radio handlers and otherwise only
        /// read and written through DriveType.
        /// </summary>
        private Media m_Media;
        private string m_networkPath;
        /// <summary>
        /// Last folder confirmed in the browse dialog; it is put back into the path box when the
        /// user-location button is committed.
        /// </summary>
        private string m_removablePath;
        private DeckWorkspaceBuilder m_builder;
        private PopupLogerForm m_popupLoggerForm;
        private IAppGlobalSettingService globalSettingService;
        private readonly System.ComponentModel.IContainer components;
        private XLabel m_lblTitle;
        private XRadioButton m_rbtnSoftwareUpdateDirectory;
        private XRadioButton m_rbtnUserLocation;
        private XTextBox m_tbPath;
        private XButton m_btnBrowse;
        private XCheckBox m_chkMostRecentProductVersion;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private XLabel m_lblPath;
        private XButton m_btnLogger;
        private System.Windows.Forms.GroupBox m_grbDeployementLocation;
        private System.Windows.Forms.GroupBox m_grbDisplayOptions;

        public SettingsView()
        {
            components = null;
        }

        /// <summary>
        /// Builds the controls and then copies the stored settings into them, using WorkContext to
        /// reach the global setting service.
        /// </summary>
        private void InitializeUI()
        {
            this.InitializeComponent();
            this.m_grbDeployementLocation.Enabled = true;
            this.m_lblTitle.BringToFront();
            ISettingsManager server = SettingsWrapper.GetInstance();
            ISettingsInfo settingsInfo = server.ReadSettingEntry();

            // The service is fetched before the switch below because setting Checked or the path
            // text raises handlers that write to it. For example, a stored SoftwareUpdate entry
            // fires the software-update CheckedChanged handler, which seeds the service with that
            // location type and its fixed path.
            this.globalSettingService = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);

            // A location type other than these two leaves both buttons and the path box as the
            // designer set them.
            switch (settingsInfo.LocationType)
            {
                case SettingType.SoftwareUpdate:
                    this.m_rbtnSoftwareUpdateDirectory.Checked = true;
                    this.m_tbPath.Enabled = false;
                    break;
                case SettingType.UserGivenLocation:
                    this.m_rbtnUserLocation.Checked = true;
                    this.m_tbPath.Enabled = true;
                    break;
            }

            // Only a user-given location shows its stored path; in software-update mode the box
            // stays empty.
            if (settingsInfo.LocationType != SettingType.SoftwareUpdate)
            {
                this.m_tbPath.Text = settingsInfo.SoftwarePackagePath;
            }
            else
            {
                this.m_tbPath.Text = "";
            }

            // Assigning Checked can fire the check box handler, which copies the value into the
            // service and marks the settings changed.
            this.m_chkMostRecentProductVersion.Checked = settingsInfo.ShowRecentProducts;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.InitializeUI();
        }

        #region Properties

        public Media DriveType
        {
            get { return m_Media; }
            set { m_Media = value; }
        }

        public string NetworkPath
        {
            get { return m_networkPath; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    m_networkPath = value;
                }
            }
        }

        public string RemovablePath
        {
            get { return m_removablePath; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    m_removablePath = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Marks the settings changed on every commit, including one that unchecks this button.
        /// Only when the button ends up checked does it reset m_Media to Other and disable the path
        /// box, its label and the browse button.
        /// </summary>
        private void m_rbtnSoftwareUpdateDirectory_CheckedChangedCommitted(object sender, System.EventArgs e)
        {
            this.globalSettingService.IsSettingsChanged = true;
            if (this.m_rbtnSoftwareUpdateDirectory.Checked)
            {
                this.m_Media = Media.Other;
                this.m_tbPath.Text = "";
                this.m_tbPath.Enabled = false;
                this.m_lblPath.Enabled = false;
                this.m_btnBrowse.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the dialog at the current path when one is typed. On OK the chosen folder goes
        /// into m_removablePath, the path box and the service. The change flag is raised even if
        /// the dialog is cancelled.
        /// </summary>
        private void m_btnBrowse_Click(object sender, System.EventArgs e)
        {
            this.globalSettingService.IsSettingsChanged = true;
            if (!string.IsNullOrEmpty(this.m_tbPath.Text))
            {
                this.folderBrowserDialog1.SelectedPath = this.m_tbPath.Text;
            }

            this.folderBrowserDialog1.Description = Resources.SelectionView_LocationGroupHeading;

            DialogResult result = this.folderBrowserDialog1.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.m_removablePath = this.folderBrowserDialog1.SelectedPath;
                // Assigning the text also runs m_tbPath_TextChanged, which compares the new path
                // with the stored one.
                this.m_tbPath.Text = this.m_removablePath;
                this.globalSettingService.SoftwarePackagePath = this.m_tbPath.Text;
            }
        }

        private void m_chkMostRecentProductVersion_CheckedChanged(object sender, System.EventArgs e)
        {
            this.globalSettingService.ShowRecentProducts = this.m_chkMostRecentProductVersion.Checked;
            this.globalSettingService.IsSettingsChanged = true;
        }

        /// <summary>
        /// Does not test Checked, so each time it runs it switches the service to SoftwareUpdate
        /// with the fixed path. The null check lets it run before InitializeUI has fetched the
        /// service.
        /// </summary>
        private void m_rbtnSoftwareUpdateDirectory_CheckedChanged(object sender, System.EventArgs e)
        {
            if (globalSettingService != null)
            {
                this.globalSettingService.LocationType = SettingType.SoftwareUpdate;
                this.globalSettingService.SoftwarePackagePath = "D:\\SoftwareUpdate";
            }

            this.m_tbPath.Text = "";
            this.m_tbPath.ReadOnly = true;
            this.m_lblPath.Enabled = false;
            this.m_btnBrowse.Enabled = false;
        }

        /// <summary>
        /// Builds a popup deck workspace builder and the installation history form when they are
        /// missing, then shows the form modally. Afterwards it disposes the form and clears both
        /// fields, so every click builds new ones.
        /// </summary>
        private void m_btnLogger_Click(object sender, System.EventArgs e)
        {
            if (this.m_builder == null)
            {
                this.m_builder = new DeckWorkspaceBuilder(
                    new ViewID(
                    typeof(DeckWorkspace),
                    new ViewContext("Popup")),
                    false,
                    false);
            }

            if (this.m_popupLoggerForm == null)
            {
                this.m_popupLoggerForm = new PopupLogerForm(this.WorkContext, this.m_builder);
                this.m_popupLoggerForm.Text = Resources.SelectionView_InstallationHistory;
            }

            this.m_popupLoggerForm.ShowDialog();
            this.m_popupLoggerForm.Dispose();
            // Handles pending window messages after the disposed form closes and before the
            // references are dropped.
            System.Windows.Forms.Application.DoEvents();
            this.m_popupLoggerForm = null;
            this.m_builder = null;
        }

        /// <summary>
        /// Mirrors typed text into the service only in user-location mode. It then re-reads the
        /// stored entry and flags a change when the service path differs from it and is not empty.
        /// For example, stored "X" and typed "Y" raise the flag, while clearing the box does not.
        /// </summary>
        private void m_tbPath_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.m_rbtnSoftwareUpdateDirectory.Checked)
            {
                this.globalSettingService.SoftwarePackagePath = this.m_tbPath.Text;
            }

            ISettingsManager server = SettingsWrapper.GetInstance();
            ISettingsInfo settingsInfo = server.ReadSettingEntry();
            
            //// Need to check whether the old path is same as the current path selected (to set this.globalSettingService.IsSettingsChanged = true)
            if (settingsInfo.SoftwarePackagePath != this.globalSettingService.SoftwarePackagePath)
            {
                if (!string.IsNullOrEmpty(this.globalSettingService.SoftwarePackagePath))
                {
                    this.globalSettingService.IsSettingsChanged = true;
                    settingsInfo.SoftwarePackagePath = this.globalSettingService.SoftwarePackagePath;
                }
            }
        }
        
        /// <summary>
        /// Makes the path editable and restores the last browsed folder. Setting the text runs
        /// TextChanged before the service path and location type are written here. If no folder has
        /// been browsed yet, m_removablePath is null and the box becomes empty.
        /// </summary>
        private void m_rbtnUserLocation_CheckedChangedCommitted(object sender, System.EventArgs e)
        {
            this.globalSettingService.IsSettingsChanged = true;
            if (this.m_rbtnUserLocation.Checked)
            {
                this.m_tbPath.ReadOnly = false;
                this.m_lblPath.Enabled = true;
                this.m_btnBrowse.Enabled = true;
                this.m_Media = Media.UserGivenLocation;
                this.m_tbPath.Text = this.m_removablePath;
                this.globalSettingService.SoftwarePackagePath = this.m_tbPath.Text;
                this.globalSettingService.LocationType = SettingType.UserGivenLocation;
            }
        }

        /// <summary>
        /// Unlike the software-update handler, this one has no null check on the service and
        /// assumes InitializeUI has already run. It loads the service's current path into the box
        /// and enables every path control.
        /// </summary>
        private void m_rbtnUserLocation_CheckedChanged(object sender, System.EventArgs e)
        {
            this.globalSettingService.LocationType = SettingType.UserGivenLocation;
            this.m_tbPath.Text = this.globalSettingService.SoftwarePackagePath;
            this.m_tbPath.ReadOnly = false;
            this.m_lblPath.Enabled = true;
            this.m_btnBrowse.Enabled = true;
            this.m_tbPath.Enabled = true;
        }
        
        #region IView overrides

        /// <summary>
        /// Controls are registered before the base view is shown.
        /// </summary>
        public override void ShowView(IViewInfo displayInfo)
        {
            this.registerControls();
            base.ShowView(displayInfo);
        }

        /// <summary>
        /// Registers six interactive controls between BeginRegistration and EndRegistration; the
        /// title, the path label and the group boxes are left out. Any control added here also
        /// needs a matching entry in unregisterControls.
        /// </summary>
        private void registerControls()
        {
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_chkMostRecentProductVersion.ControlID, this.m_chkMostRecentProductVersion);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_rbtnUserLocation.ControlID, this.m_rbtnUserLocation);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_rbtnSoftwareUpdateDirectory.ControlID, this.m_rbtnSoftwareUpdateDirectory);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_btnLogger.ControlID, this.m_btnLogger);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_btnBrowse.ControlID, this.m_btnBrowse);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_tbPath.ControlID, this.m_tbPath);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        public override void DestroyView()
        {
            this.unregisterControls();
            base.DestroyView();
        }

        /// <summary>
        /// Removes the same six control IDs that registerControls adds, inside a Begin/End
        /// unregistration pair.
        /// </summary>
        private void unregisterControls()
        {
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_chkMostRecentProductVersion.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_rbtnUserLocation.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_rbtnSoftwareUpdateDirectory.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_btnLogger.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_btnBrowse.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_tbPath.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion IView overrides

        /// <summary>
        /// Creates the controls, sets their layout, wires their event handlers and gives each
        /// interactive control the automation ID that registerControls uses. It runs from
        /// InitializeUI during load, so the control fields are null before then.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblTitle = new XLabel();
            this.m_rbtnSoftwareUpdateDirectory = new XRadioButton();
            this.m_rbtnUserLocation = new XRadioButton();
            this.m_tbPath = new XTextBox();
            this.m_btnBrowse = new XButton();
            this.m_chkMostRecentProductVersion = new XCheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.m_lblPath = new XLabel();
            this.m_btnLogger = new XButton();
            this.m_grbDeployementLocation = new System.Windows.Forms.GroupBox();
            this.m_grbDisplayOptions = new System.Windows.Forms.GroupBox();
            this.m_grbDeployementLocation.SuspendLayout();
            this.m_grbDisplayOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 15F);
            this.m_lblTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTitle.Location = new System.Drawing.Point(12, 10);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(100, 23);
            this.m_lblTitle.TabIndex = 0;
            this.m_lblTitle.Text = Resources.SelectionView_Settings;
            this.m_lblTitle.UseCompatibleTextRendering = true;
            // 
            // m_rbtnSoftwareUpdateDirectory
            // 
            this.m_rbtnSoftwareUpdateDirectory.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_rbtnSoftwareUpdateDirectory.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnSoftwareUpdateDirectory.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_rbtnSoftwareUpdateDirectory.Location = new System.Drawing.Point(6, 31);
            this.m_rbtnSoftwareUpdateDirectory.Name = "m_rbtnSoftwareUpdateDirectory";
            this.m_rbtnSoftwareUpdateDirectory.Size = new System.Drawing.Size(150, 25);
            this.m_rbtnSoftwareUpdateDirectory.TabIndex = 1;
            this.m_rbtnSoftwareUpdateDirectory.TabStop = true;
            this.m_rbtnSoftwareUpdateDirectory.Text = Resources.SelectionView_SoftwareUpdate;
            this.m_rbtnSoftwareUpdateDirectory.UseVisualStyleBackColor = true;
            this.m_rbtnSoftwareUpdateDirectory.CheckedChangedCommitted += new System.EventHandler(this.m_rbtnSoftwareUpdateDirectory_CheckedChangedCommitted);
            this.m_rbtnSoftwareUpdateDirectory.CheckedChanged += new System.EventHandler(this.m_rbtnSoftwareUpdateDirectory_CheckedChanged);
            this.m_rbtnSoftwareUpdateDirectory.ControlID = new AvsControlID("LocationType.DefaultLocation");
            // 
            // m_rbtnUserLocation
            // 
            this.m_rbtnUserLocation.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_rbtnUserLocation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnUserLocation.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_rbtnUserLocation.Location = new System.Drawing.Point(6, 64);
            this.m_rbtnUserLocation.Name = "m_rbtnUserLocation";
            this.m_rbtnUserLocation.Size = new System.Drawing.Size(209, 25);
            this.m_rbtnUserLocation.TabIndex = 3;
            this.m_rbtnUserLocation.TabStop = true;
            this.m_rbtnUserLocation.Text = Resources.Settings_LblLocation;
            this.m_rbtnUserLocation.UseVisualStyleBackColor = true;
            this.m_rbtnUserLocation.CheckedChangedCommitted += new System.EventHandler(this.m_rbtnUserLocation_CheckedChangedCommitted);
            this.m_rbtnUserLocation.CheckedChanged += new System.EventHandler(this.m_rbtnUserLocation_CheckedChanged);
            this.m_rbtnUserLocation.ControlID = new AvsControlID("LocationType.UserLocation");
            // 
            // m_tbPath
            // 
            this.m_tbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.Location = new System.Drawing.Point(6, 113);
            this.m_tbPath.Name = "m_tbPath";
            this.m_tbPath.Size = new System.Drawing.Size(314, 22);
            this.m_tbPath.TabIndex = 5;
            this.m_tbPath.TextChanged += new System.EventHandler(this.m_tbPath_TextChanged);
            this.m_tbPath.ControlID = new AvsControlID("LocationType.Path");
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.ControlID = new AvsControlID("LocationType.Browse");
            this.m_btnBrowse.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnBrowse.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnBrowse.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnBrowse.Location = new System.Drawing.Point(340, 100);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(100, 35);
            this.m_btnBrowse.TabIndex = 6;
            this.m_btnBrowse.Text = Resources.Button_Browse;
            this.m_btnBrowse.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnBrowse.UseVisualStyleBackColor = true;
            this.m_btnBrowse.WaitForUpdate = false;
            this.m_btnBrowse.WaitForUpdateTimeout = 1000;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_chkMostRecentProductVersion
            // 
            this.m_chkMostRecentProductVersion.AutoSize = true;
            this.m_chkMostRecentProductVersion.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkMostRecentProductVersion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkMostRecentProductVersion.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkMostRecentProductVersion.Location = new System.Drawing.Point(9, 15);
            this.m_chkMostRecentProductVersion.Name = "m_chkMostRecentProductVersion";
            this.m_chkMostRecentProductVersion.MinimumSize = new System.Drawing.Size(445, 50);
            this.m_chkMostRecentProductVersion.TabIndex = 7;
            this.m_chkMostRecentProductVersion.Text = Resources.Settings_RecentCheck;
            this.m_chkMostRecentProductVersion.UseCompatibleTextRendering = true;
            this.m_chkMostRecentProductVersion.UseVisualStyleBackColor = true;
            this.m_chkMostRecentProductVersion.CheckedChanged += new System.EventHandler(this.m_chkMostRecentProductVersion_CheckedChanged);
            this.m_chkMostRecentProductVersion.ControlID = new AvsControlID("AddProducts.LocationType.MostRecentProduct");
            // 
            // m_lblPath
            // 
            this.m_lblPath.AutoSize = true;
            this.m_lblPath.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPath.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPath.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPath.Location = new System.Drawing.Point(6, 94);
            this.m_lblPath.Name = "m_lblPath";
            this.m_lblPath.Size = new System.Drawing.Size(38, 16);
            this.m_lblPath.TabIndex = 4;
            this.m_lblPath.Text = Resources.Settings_Path;
            // 
            // m_btnLogger
            // 
            this.m_btnLogger.ControlID = new AvsControlID("LoggerButton");
            this.m_btnLogger.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnLogger.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnLogger.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnLogger.Location = new System.Drawing.Point(23, 250);
            this.m_btnLogger.Name = "m_btnLogger";
            this.m_btnLogger.Size = new System.Drawing.Size(192, 35);
            this.m_btnLogger.TabIndex = 10;
            this.m_btnLogger.Text = Resources.Settings_HistoryButton;
            this.m_btnLogger.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnLogger.UseVisualStyleBackColor = true;
            this.m_btnLogger.WaitForUpdate = false;
            this.m_btnLogger.WaitForUpdateTimeout = 1000;
            this.m_btnLogger.Click += new System.EventHandler(this.m_btnLogger_Click);
            // 
            // m_grbDeployementLocation
            // 
            this.m_grbDeployementLocation.Controls.Add(this.m_rbtnUserLocation);
            this.m_grbDeployementLocation.Controls.Add(this.m_rbtnSoftwareUpdateDirectory);
            this.m_grbDeployementLocation.Controls.Add(this.m_tbPath);
            this.m_grbDeployementLocation.Controls.Add(this.m_lblPath);
            this.m_grbDeployementLocation.Controls.Add(this.m_btnBrowse);
            this.m_grbDeployementLocation.Location = new System.Drawing.Point(23, 12);
            this.m_grbDeployementLocation.Name = "m_grbDeployementLocation";
            this.m_grbDeployementLocation.Size = new System.Drawing.Size(460, 148);
            this.m_grbDeployementLocation.TabIndex = 11;
            this.m_grbDeployementLocation.TabStop = false;
            this.m_grbDeployementLocation.Text = Resources.SelectionView_LocationGroupHeading;
            // 
            // m_grbDisplayOptions
            // 
            this.m_grbDisplayOptions.Controls.Add(this.m_chkMostRecentProductVersion);
            this.m_grbDisplayOptions.Location = new System.Drawing.Point(23, 170);
            this.m_grbDisplayOptions.Name = "m_grbDisplayOptions";
            this.m_grbDisplayOptions.Size = new System.Drawing.Size(460, 72);
            this.m_grbDisplayOptions.TabIndex = 12;
            this.m_grbDisplayOptions.TabStop = false;
            this.m_grbDisplayOptions.Text = Resources.Settings_DisplayOption;
            // 
            // SettingsView
            // 
            this.Controls.Add(this.m_grbDisplayOptions);
            this.Controls.Add(this.m_grbDeployementLocation);
            this.Controls.Add(this.m_btnLogger);
            this.Name = "SettingsView";
            this.Size = new System.Drawing.Size(500, 295);
            this.m_grbDeployementLocation.ResumeLayout(false);
            this.m_grbDeployementLocation.PerformLayout();
            this.m_grbDisplayOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
