/*
 * Runs the settings dialog of the update manager. The constructor picks one of two settings views
 * by device type and suspends view refreshes on the shared global setting service. The OK handler
 * validates the chosen package location and asks for credentials when the path is on a network
 * drive or contains a double backslash. It then writes the settings on a worker thread while a
 * wait box is shown, checks for incompatible products, and finally re-enables and fires the main
 * view refresh. Cancel marks the settings as not committed and calls GetSettings on the service.
 * The OK and Cancel buttons are registered for automation while the form is shown and unregistered
 * when it closes.
 */
using System;
using System.Linq;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using UpdateManager.Definitions;
using System.ComponentModel;
using Ralsanex.Kernos.UI.Automation;
using System.Threading;
using Ralsanex.Platform.UpdateManager.Services;
using System.Runtime.Remoting;
using System.IO;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using System.Text.RegularExpressions;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Platform.UpdateManager
{
    public class SettingsWorkSpace : SingleWorkspaceForm
    {
        #region Fields(3)

        /// <summary>
        /// Shared settings state. Its LocationType, SoftwarePackagePath and ShowRecentProducts
        /// values are what the OK handler commits.
        /// </summary>
        private readonly IAppGlobalSettingService globalSettingService;
        private WaitMessageBox waitMessageBox;
        /// <summary>
        /// Assigned in the OK handler before the worker thread starts, and read from that thread by
        /// ApplySettings, so it must be set before ApplySettings runs.
        /// </summary>
        private global::UpdateManager.Definitions.ISettingsManager settingsMgr;
        /// <summary>
        /// Builder for the authentication popup. It is created on demand for each credential prompt
        /// and set back to null right after, so every prompt gets a new builder.
        /// </summary>
        private DeckWorkspaceBuilder m_builder;

        private XButton m_btnCancel;
        private XButton m_btnOk;
        private XLabel m_lblWizardTitle;
        private readonly IWorkContext m_workContext;
        private readonly IContainer components;
        
        #endregion Fields

        #region Constructors(1)

        public SettingsWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            components = null;
            this.InitializeComponent();

            // Places the embedded view inside the 512x400 client area, below the title label and
            // ending at y 337, above the buttons at y 352.
            WorkspaceView.GetControl().Size = new System.Drawing.Size(508, 295);
            WorkspaceView.GetControl().Location = new System.Drawing.Point(2, 42);

            this.globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            // Refreshes stay suspended while the dialog is open. The only EnableRefreshView call
            // is in the finally block of the OK handler.
            this.globalSettingService.DisableRefreshView();

            // FTB200v2 and FTB1 devices get SettingsView_v2 under the view name LocationTypev2.
            // Every other device type gets SettingsView under LocationType.
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
            {
                formWorkspaceBuilder.Controller.AddView(
                                               new PageBuilder<SettingsView_v2>(workContext,
                                                       new ViewID(typeof(SettingsView_v2), 1)),
                                                new ViewInfo("LocationTypev2", String.Empty));
            }
            else
            {
                formWorkspaceBuilder.Controller.AddView(
                                               new PageBuilder<SettingsView>(workContext,
                                                       new ViewID(typeof(SettingsView), 1)),
                                                new ViewInfo("LocationType", String.Empty));
            }

            m_lblWizardTitle.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionView_Settings;
            m_workContext = workContext;
            // KeyPreview lets the form receive F1 even while a child control has focus.
            KeyPreview = true;

            this.KeyUp += new KeyEventHandler(this.SettingsWorkSpace_KeyUp);

        }

        #endregion Constructors

        #region Methods

        void SettingsWorkSpace_KeyUp(object sender, KeyEventArgs e)
        {
            // Only F1 is handled. The help service is looked up on each press, and the call is
            // skipped when there is no work context.
            if (e.KeyCode == Keys.F1)
            {
                //open help browser
                if(WorkContext != null)
                    WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // The flag is cleared before GetSettings is called on the service, and the form closes
            // without writing anything.
            globalSettingService.IsSettingsCommitted = false;
            globalSettingService.GetSettings();
            Close();
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // A new wait box is created on every OK click. Both ApplySettings and the finally
            // block call StopWait on it.
            waitMessageBox = new WaitMessageBox();

            try
            {
                Cursor = Cursors.WaitCursor;

                //Commit the user settings into setting info
                SettingType slectedLocation = globalSettingService.LocationType;

                // Reads the current entry so that ShowRecentProducts and LocationType can be
                // overwritten from the service before the path is validated.
                settingsMgr = SettingsWrapper.GetInstance();

                ISettingsInfo settingsInfo = settingsMgr.ReadSettingEntry();

                settingsInfo.ShowRecentProducts = globalSettingService.ShowRecentProducts;
                settingsInfo.LocationType = globalSettingService.LocationType;

                // The path must be runs of characters other than space, slash, asterisk, question
                // mark, quote, angle brackets and bar, separated by spaces, with no leading or
                // trailing space. For example, C:\Pkg Dir matches, while C:/Pkg and a path
                // starting with a space do not.
                Regex regexForPath = new Regex(@"^[^ /*?""<>|]+([ ]+[^ /*?""<>|]+)*$");

                // Any location type other than SoftwareUpdate needs a user-entered path, checked
                // in order: not empty, then matching the pattern and accepted by DirectoryInfo,
                // then rooted. Each failed check shows its own warning and leaves the dialog open.
                if (settingsInfo.LocationType != SettingType.SoftwareUpdate)
                {
                    //Commmit only for Powerfolder case
                    if (globalSettingService.SoftwarePackagePath != "")
                    {
                        if (regexForPath.IsMatch(globalSettingService.SoftwarePackagePath) && CheckDirectoryInfo(globalSettingService.SoftwarePackagePath))
                        {
                            // D:\Pkg and \\server\share are rooted, so they proceed; a relative
                            // path such as Pkg\sub gets the proper-path warning.
                            if (Path.IsPathRooted(globalSettingService.SoftwarePackagePath))
                            {
                                DriveInfo[] drives = DriveInfo.GetDrives();

                                settingsInfo.SoftwarePackagePath = globalSettingService.SoftwarePackagePath;
                                foreach(var drive in drives)
                                {
                                    // drive.Name is a root such as Z:\, so a path like Z:\Pkg
                                    // opens a modal credential prompt. The prompt appears once for
                                    // each network drive whose name occurs in the path.
                                    if(drive.DriveType == DriveType.Network && globalSettingService.SoftwarePackagePath.Contains(drive.Name))
                                    {
                                        if (m_builder == null)
                                            m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

                                        var auth = new AuthenticationForm(WorkContext, m_builder);
                                        auth.ShowDialog();
                                        auth.Dispose();
                                        // Lets pending window messages run after the modal dialog
                                        // has been disposed and before the loop continues.
                                        Application.DoEvents();
                                        auth = null;

                                        m_builder = null;
                                    }
                                }

                                // Any path containing a double backslash, such as \\server\share,
                                // gets its own prompt, even if a drive prompt was already shown
                                // above.
                                if(globalSettingService.SoftwarePackagePath.Contains(@"\\"))
                                {
                                    if (m_builder == null)
                                        m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

                                    var auth = new AuthenticationForm(WorkContext, m_builder);
                                    auth.ShowDialog();
                                    auth.Dispose();
                                    Application.DoEvents();
                                    auth = null;

                                    m_builder = null;
                                }

                                // The settings entry is written on a separate thread. The wait box
                                // is started here and stopped by that thread when the write
                                // finishes, and then the form closes.
                                Thread applyThread = new Thread(new ThreadStart(ApplySettings));
                                applyThread.Start();
                                waitMessageBox.StartWait();
                                Close();
                            }
                            else
                            {
                                MessageBox.Show(global::Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionView_ProperPath, global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_PleaseSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show(global::Ralsanex.Platform.UpdateManager.Properties.Resources.SettingView_ProperPath + Environment.NewLine + global::Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionView_ProperPath, global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_PleaseSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(global::Ralsanex.Platform.UpdateManager.Properties.Resources.SettingsView_NullPathMessage + Environment.NewLine + global::Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionView_ProperPath, global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_PleaseSelect, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else//Commmit only for LocalMachine
                {
                    // SoftwareUpdate always stores the fixed SettingsPath instead of any path the
                    // user entered.
                    settingsInfo.SoftwarePackagePath = UpdateManagerConstants.SettingsPath;
                    Thread applyThread = new Thread(new ThreadStart(ApplySettings));
                    applyThread.Start();
                    waitMessageBox.StartWait();
                    Close();
                }

                // This flag is set on every path that does not throw, including the paths above
                // that only showed a warning.
                globalSettingService.IsSettingsCommitted = true;

                // Compatibility is queried again only when the settings changed. In that case the
                // flag takes the value returned by GetIsProductCompatible, and the message is
                // shown when it ends up true. When nothing changed, the flag kept from before
                // decides.
                if (globalSettingService.IsSettingsChanged)
                {
                    globalSettingService.IsInCompatibleProductPresent = false;

                    //If incompatible packages are present
                    INewProducts newProductMgr = NewProductsWrapper.GetInstance();

                    if (newProductMgr.GetIsProductCompatible() == false)
                    {
                        globalSettingService.IsInCompatibleProductPresent = false;
                    }
                    else
                    {
                        globalSettingService.IsInCompatibleProductPresent = true;
                    }

                    if (globalSettingService.IsInCompatibleProductPresent)
                    {
                        MessageBox.Show(global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_NewUM1 + Environment.NewLine + global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_NewUM2, global::Ralsanex.Platform.UpdateManager.Properties.Resources.ConfirmationView_InCompatibleVersionMessage, MessageBoxButtons.OK);
                    }
                }
                else
                {
                    if (globalSettingService.IsInCompatibleProductPresent)
                    {
                        MessageBox.Show(global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_NewUM1 + Environment.NewLine + global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_NewUM2, global::Ralsanex.Platform.UpdateManager.Properties.Resources.ConfirmationView_InCompatibleVersionMessage, MessageBoxButtons.OK);
                    }
                }
            }
            finally
            {
                // Runs even when validation or writing throws. Refreshes are re-enabled and the
                // main view refresh is fired, then the wait box is stopped and the arrow cursor
                // restored.
                this.globalSettingService.EnableRefreshView();
                WorkContext.Services.GetService<IAppGlobalSettingService>().Fire_RefreshMainView();
                waitMessageBox.StopWait();
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Returns false when the DirectoryInfo constructor rejects the string, for example because
        /// of invalid characters. It does not check that the folder exists.
        /// </summary>
        bool CheckDirectoryInfo(string path)
        {
            bool result;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                result = true;
            }
            catch (ArgumentException)
            {
                result = false;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Runs on the worker thread started by the OK handler. It copies the location type and
        /// path from the service into settingsMgr.SettingInfo, writes the entry, and then stops the
        /// wait box.
        /// </summary>
        private void ApplySettings()
        {
            settingsMgr.SettingInfo.LocationType = globalSettingService.LocationType;
            settingsMgr.SettingInfo.SoftwarePackagePath = globalSettingService.SoftwarePackagePath;
            settingsMgr.WriteSettingEntry();
            waitMessageBox.StopWait();
        }

        /// <summary>
        /// Registration runs after the base OnShown, bracketed by BeginRegistration and
        /// EndRegistration, using each button's ControlID set in InitializeComponent.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnOk.ControlID, m_btnOk);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnCancel.ControlID, m_btnCancel);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        /// <summary>
        /// Unregisters the same two ControlIDs before the base closing logic runs, mirroring the
        /// registration in OnShown.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnOk.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnCancel.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();

            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the title at the top left and the OK and Cancel buttons side by side at the
        /// bottom right, and gives each button the AvsControlID used for automation registration.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOk = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblWizardTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            this.m_lblWizardTitle.Location = new System.Drawing.Point(2, 5);
            this.m_lblWizardTitle.AutoSize = true;
            this.m_lblWizardTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblWizardTitle.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.m_lblWizardTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblWizardTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnCancel.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnCancel.Location = new System.Drawing.Point(407, 352);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 35);
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Cancel;
            this.m_btnCancel.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.WaitForUpdate = false;
            this.m_btnCancel.WaitForUpdateTimeout = 1000;
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.m_btnCancel.ControlID = new AvsControlID("SettingsWizard.CancelButton");               
            this.m_btnOk.ControlID = new AvsControlID("SettingsWizard.OKButton");
            this.m_btnOk.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnOk.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.Location = new System.Drawing.Point(305, 352);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(100, 35);
            this.m_btnOk.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_btnOk.TabIndex = 0;
            this.m_btnOk.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Ok;
            this.m_btnOk.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.WaitForUpdate = false;
            this.m_btnOk.WaitForUpdateTimeout = 1000;
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_lblWizardTitle);
            this.Name = "LocationType Wizard";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
