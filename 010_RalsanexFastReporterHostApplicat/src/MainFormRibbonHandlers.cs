/*
 * Handles the main window's ribbon and checkbox events for cloud login and logout, the compliance
 * tab and the Home tab's file and project commands. Login goes through SwitchLoginProcess or
 * TestFlowLogIn into ProcessAfterLogin, which checks activation and then updates the ribbon.
 * Logout first closes any open job project, then ends the cloud or Exchange session, then resets
 * the UI. Login state lives in Settings.Default flags such as TestFlow_IsLogIn and
 * TestFlow_IsLogOut, which most handlers read to pick a branch. Services such as windows and
 * handlers are fetched from the FastReporterHaServices locator rather than held in fields.
 */
namespace Ralsanex.FastReporter.HostApplication
{
    using Classes;
    using ContractLayer;
    using ContractLayer.Classes;
    using ContractLayer.Interfaces;
    using Dorlerex.Supervision.Client.Common;
    using ElvoNix;
    using ElvoNix.Entities;
    using ElvoNix.Interfaces;
    using static ElvoNix.Services.ECInformation;
    using FastReporterServices;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using Common;
    using ContractLayer.Enums;
    using Exchange;
    using FileOperations;
    using HostApplication.DockContent;
    using HostApplication.UIConroller;
    using Interfaces;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Common.UI.Controls.Services;
    using Ralsanex.FastReporter.HostApplication.TestFlowJobControl;
    using Ralsanex.FastReporter.HostApplication.UI.TestFlow;
    using Project_Control;
    using Properties;
    using System.Linq;
    using Updater;
    using UI.Controls;
    using UI.Register_And_Trial;
    using Services;
    using DevComponents.DotNetBar;
    using Ralsanex.FastReporter.HostApplication.UI;
    using Project_Control.Classes;
    using Dialogs;
    using Ralsanex.FastReporter.HostApplication.Services;
    using Utility = Ralsanex.FastReporter.HostApplication.Classes.Utility;
    using IU = Ralsanex.FastReporter.Common.UI.Controls.IconManager;
    using UI.Export_Data;

    partial class MainForm : RibbonForm
    {
        #region Checkbox handlers

        /// <summary>
        /// Logs in with the given credentials and chooses a tenant account, then registers the
        /// session on the server. The outcome goes into loginErrorMessage: empty on success,
        /// "Cancelled" on a lookup error, on null tenants, or when the account dialog is not
        /// confirmed. switchOperation lets an already logged-in user pick another account through
        /// the dialog.
        /// </summary>
        private void SwitchLoginProcess(string userName, string password, bool switchOperation = false)
        {
            // The credentials are saved before the tenant lookup, so TFUI already holds this user
            // when it is copied to TestFlow_LastLoggedInUserName after registration.
            Settings.Default.TFUI = userName;
            Settings.Default.TFP = password;

            string errMessage;
            // A non-empty errMessage takes priority over the tenant list; a null list with no
            // error is treated as bad credentials.
            List<Tenant> tenants = CommonMethods.GetTenants(userName, password, out errMessage);
            if (string.IsNullOrEmpty(errMessage))
            {
                if (tenants != null)
                {
                    loginErrorMessage = string.Empty;
                    TestFlowLogin testFlowLoginForm = new TestFlowLogin();
                    testFlowLoginForm.SetInitialData(userName, password);
                    // With several tenants the user may have to choose. The dialog is shown after
                    // an explicit logout or on an account switch. Otherwise, when the server is
                    // reachable, the last used account is authenticated silently. If the server is
                    // unreachable, the login is still marked OK.
                    if (tenants.Count > 1)
                    {
                        testFlowLoginForm.FillAccount(tenants);

                        if (Settings.Default.TestFlow_IsLogOut)
                        {
                            // After a logout, the dialog's owner is the MainForm taken from the
                            // service locator, not this instance.
                            testFlowLoginForm.DialogResult = testFlowLoginForm.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                        }
                        else if (switchOperation && !Settings.Default.TestFlow_IsLogOut)
                        {
                            testFlowLoginForm.DialogResult = testFlowLoginForm.ShowDialog(this);
                        }
                        else if (TestFlowConnectionUtility.CheckIfTestFlowServerIsAvailable(true, Settings.Default.TestFlow_IsLogIn))
                        {
                            TestFlowLoginManager.UserAccountAuthentication(userName, password, Settings.Default.TestFlow_LastAccountUsed, Settings.Default.TestFlow_SelectedAccountName);
                            testFlowLoginForm.DialogResult = DialogResult.OK;
                        }
                        else if (!Settings.Default.TestFlow_IsLogOut)
                        {
                            testFlowLoginForm.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        // With a single tenant there is nothing to choose, so tenants[0] is used
                        // directly. If the server is unreachable and the user had logged out,
                        // DialogResult stays unset and the attempt ends as "Cancelled".
                        if (TestFlowConnectionUtility.CheckIfTestFlowServerIsAvailable(true, Settings.Default.TestFlow_IsLogIn))
                        {
                            TestFlowLoginManager.UserAccountAuthentication(userName, password, tenants[0].Value, tenants[0].Display);
                            testFlowLoginForm.DialogResult = DialogResult.OK;
                        }
                        else if (!Settings.Default.TestFlow_IsLogOut)
                        {
                            testFlowLoginForm.DialogResult = DialogResult.OK;
                        }
                    }

                    if (testFlowLoginForm.DialogResult == DialogResult.OK)
                    {
                        // Without an internet connection the login still counts as successful
                        // (empty error), but the session is not registered and the login flags are
                        // left unchanged.
                        if (Utilities.IsInternetConnectionAvailable())
                        {
                            ActivityBar activityBar = new ActivityBar(Resources.LoginIsInProgress) {StartPosition = StartPosition};
                            activityBar.Owner = this;
                            // Registration runs in the Shown handler, so the modal activity bar is
                            // already on screen while it works. The bar object is passed in so the
                            // manager can report progress or close it.
                            activityBar.Shown += (s, ev) =>
                            {
                                TestFlowLoginManager.RegisterSessionOnServer(testFlowLoginForm.SelectedAccountName, activityBar);
                            };

                            activityBar.ShowDialog(this);

                            // These settings are written only after ShowDialog returns, so they
                            // reflect a finished registration.
                            Settings.Default.TestFlow_IsLogIn = true;
                            Settings.Default.TestFlow_LastLoggedInUserName = Settings.Default.TFUI;
                            Settings.Default.TestFlow_LastAccountUsed = testFlowLoginForm.SelectedAccountName;
                        }

                        loginErrorMessage = string.Empty;
                    }
                    else
                    {
                        loginErrorMessage = "Cancelled";
                    }
                }
                else
                {
                    loginErrorMessage = "Cancelled";
                    MessageBox.Show(this, Resources.TestFlow_InvalidUserNamePassword, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                loginErrorMessage = "Cancelled";
                MessageBox.Show(this, errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Switches the graph window to web-page mode before loading the cloud URL, so the page is
        /// shown in that mode. isTfsBrowserOpen records that the browser view is active.
        /// </summary>
        private void RibbonButtonTFSBrowser_Click(object sender, EventArgs e)
        {
            if (Utilities.IsInternetConnectionAvailable())
            {
                fastReporterHaService.GetService<GraphForm>().GraphicWindowMode = GraphWindowMode.WebPage;
                isTfsBrowserOpen = true;
                fastReporterHaService.GetService<GraphForm>().ShowGraphicsMessageGeneral(Settings.Default.TestFlow_WebUrl, true);
            }
            else
            {
                MessageBox.Show(Resources.NoInternetMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Toggles between cloud login and logout, or shows the maintenance notice. A null sender
        /// means a forced logout: projects are closed with forceClose and the method returns before
        /// the measurement refresh.
        /// </summary>
        public void RibbonButtonTFSLogin_Click(object sender, EventArgs e)
        {
            if (Utilities.IsInternetConnectionAvailable())
            {
                // The maintenance check applies only outside Exchange mode. A logged-out user gets
                // the basic-mode notice, and a logged-in user is offered a logout.
                if (Settings.Default.DORLEREX_Exchange_Mode == false && TestFlowNotificationService.DisplayTestFlowUnderMaintenanceMessage())
                {
                    if (Settings.Default.TestFlow_IsLogOut)
                        MessageBox.Show(Resources.Message_BasicMode_Work, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (Settings.Default.TestFlow_IsLogIn && MessageBox.Show(Resources.Message_QuestionLogoutTestFlowIsUnderMaintenance, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        Logout(false);
                }
                else
                {
                    if (sender == null)
                    {
                        Logout(true);
                        return;
                    }
                    else
                    {
                        // Being logged in to either the cloud service or Exchange makes the button
                        // log out. Otherwise Exchange mode opens the welcome screen and the other
                        // mode starts the cloud login.
                        if (Settings.Default.TestFlow_IsLogIn || Settings.Default.DORLEREX_Exchange_IsLoggedIn)
                            Logout(false);
                        else
                        {
                            if (Settings.Default.DORLEREX_Exchange_Mode)
                                fastReporterHaService.GetService<MainForm>().DisplayWelcomeScreen();
                            else
                                TestFlowLogIn();
                        }
                    }
                }

                // After any branch except the forced logout, the current measurement selection is
                // re-applied to the view controller and the files window. Nothing happens when the
                // selection is null or empty.
                List<IMeasurement> selectedMeasurementList = FastReporterHaServices.CreateInstance().GetService<IMeasurementWindowServices>().SelectedMeasurements;
                if (selectedMeasurementList != null && selectedMeasurementList.Count > 0)
                {
                    fastReporterHaService.GetService<IHaViewControllerServices>().Refresh(selectedMeasurementList);
                    fastReporterHaService.GetService<FilesWindow>().SetSelectedFiles(selectedMeasurementList);
                }
            }
            else
            {
                MessageBox.Show(Resources.NoInternetMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Starts an interactive cloud login unless the service reports maintenance, in which case
        /// only the basic-mode notice is shown.
        /// </summary>
        public void TestFlowLogIn()
        {
            if (TestFlowNotificationService.DisplayTestFlowUnderMaintenanceMessage())
            {
                MessageBox.Show(Resources.Message_BasicMode_Work, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            IamLogin iamLoginForm = new IamLogin(CallerScreen.Main);
            iamLoginForm.SetInitialData();
            // The dialog result is stored in this form's own DialogResult property and then
            // tested. Only OK goes on to ProcessAfterLogin, with the number of accounts the dialog
            // found.
            DialogResult = iamLoginForm.ShowDialog(this);
            if (DialogResult == DialogResult.OK)
            {
                ProcessAfterLogin(iamLoginForm.AccountCount);
            }
        }

        /// <summary>
        /// Sets the logged-in flags, decides whether the licence is active, and then updates the
        /// ribbon.
        /// </summary>
        private void ProcessAfterLogin(int accountCount)
        {
            Settings.Default.TestFlow_IsLogOut = false;
            Settings.Default.TestFlow_IsLogIn = true;

            // ResetActivation is called before IsOptionActivated is read, so the check runs on
            // fresh state rather than a cached result.
            IOption option = FastReporterHaServices.CreateInstance().GetService<IOptionServices>().GetOption("FR2-FC");
            option.ResetActivation();
            bool bFastReporterOptionActivated = option.IsOptionActivated;
            TestFlowUserPlan testFlowUserPlan = TestFlowActivation.TestFlowUserPlan;

            // The plan can only narrow activation. If the option is inactive, the plan is ignored
            // and the expired message appears. Example: option active, plan isActivated true,
            // isTrial true, IsTrailValid false gives false, so the message is shown.
            if (bFastReporterOptionActivated)
            {
                bFastReporterOptionActivated = testFlowUserPlan.isActivated;

                if (testFlowUserPlan.isTrial)
                {
                    // For trial plans the registry key is written before IsTrailValid is asked,
                    // and that answer replaces the plan's isActivated value.
                    TestFlowLoginManager.CheckAndWriteRegistryKey();
                    bFastReporterOptionActivated = TestFlowLoginManager.IsTrailValid();
                }
            }
            if (!bFastReporterOptionActivated)
            {
                TestFlowLoginManager.DisplayTrialExpiredMessage(fastReporterHaService, this, testFlowUserPlan);
            }

            UpdateUIAsPerLoginStatus();

            // Show Switch account button
            FastReporterHaServices.CreateInstance().GetService<MainForm>().TestFlowAccountCount = accountCount;
            // The switch-account button appears only for a logged-in user with more than one
            // account. Example: accountCount 2 shows it; 1 hides it and removes it from
            // customization.
            if (Settings.Default.TestFlow_IsLogIn && accountCount > 1)
            {
                CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = true;
            }
            else
            {
                CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = false;
            }

            SetCloudRibbonTab(false);
            LblUserName.Text = Settings.Default.TestFlow_Username;

            // The ribbon is refreshed and the checkbox and dock states are set last, after all
            // flags and labels above are final.
            ribbonFastReporter.Refresh();
            SetCheckBoxAndDockStatus();
        }

        /// <summary>
        /// Static, so every window, including MainForm itself, is resolved from the service
        /// locator.
        /// </summary>
        internal static void SetActionAfterLogin()
        {
            MatchedFilesWindow mactedFilesWindow = FastReporterHaServices.CreateInstance().GetService<MatchedFilesWindow>();
            ResultWindow resultWindow = FastReporterHaServices.CreateInstance().GetService<ResultWindow>();
            MeasurementsWindow measurementsWindow = FastReporterHaServices.CreateInstance().GetService<MeasurementsWindow>();

            // Result tabs are rebuilt only when there is a selection. Each visible page is cast to
            // ITabPage; an exception from one page is caught and ignored, so the loop goes on to
            // the next page.
            if (measurementsWindow != null && measurementsWindow.SelectedMeasurements.Any())
            {
                resultWindow.FillIdentificationGroups(measurementsWindow.SelectedMeasurements, true, string.Empty);
                foreach (TabPage tabPage in resultWindow.TabPages)
                {
                    if (tabPage.Visible)
                    {
                        try
                        {
                            ((ITabPage)tabPage).UpdateTabPage(measurementsWindow.SelectedMeasurements);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // The matched-files checkbox is always shown and checked. The window itself is shown
            // only when the locator returned an instance.
            FastReporterHaServices.CreateInstance().GetService<MainForm>().chkBoxMatchedFilesWindow.Visible = true;
            FastReporterHaServices.CreateInstance().GetService<MainForm>().chkBoxMatchedFilesWindow.Checked = true;

            if (mactedFilesWindow != null)
                FastReporterHaServices.CreateInstance().GetService<ViewController>().ShowMatchedFilesWindow(CheckState.Checked, false);
        }

        /// <summary>
        /// A logout happens only if closing the open project succeeds. A cancel from the user
        /// returns early and leaves both the session and the UI as they were.
        /// </summary>
        private void Logout(bool forceClose)
        {
            if (!CloseProjectBeforeLogout(forceClose))
                return;

            // The cloud session is checked first. An Exchange session is ended only when no cloud
            // login is active, and the UI reset runs in both cases.
            if (Settings.Default.TestFlow_IsLogIn)
                TestFlowLogout();
            else if (Settings.Default.DORLEREX_Exchange_IsLoggedIn)
                DorlerexExchangeLoginManager.PerformDorlerexExchangeLogout();

            UpdateUIAfterLogOut();
        }

        private static void TestFlowLogout()
        {
            // TFUI is read before the session is ended so that CleanJobFiles, which runs last,
            // still gets this user's value.
            string userFilePath = Settings.Default.TFUI;
            TestFlowLoginServices.ExecuteIamLogOut();

            Settings.Default.TestFlow_IsLogOut = true;
            Settings.Default.TestFlow_IsLogIn = false;
            Settings.Default.TestFlow_JobEdit = false;

            // The access and refresh tokens are blanked together with the flags, so nothing left
            // in settings can resume the session.
            Settings.Default.TestFlow_AccessToken = string.Empty;
            Settings.Default.TestFlow_RefreshToken = string.Empty;

            TestFlowUtility.CleanJobFiles(userFilePath);
        }

        /// <summary>
        /// Resets the ribbon to the logged-out state: hides switch-account, restores the login
        /// label, refreshes the cloud tab, re-checks the key option and reapplies the login-status
        /// layout.
        /// </summary>
        private void UpdateUIAfterLogOut()
        {
            EnableDisableHomeMenu();

            // Hide Switch account button
            CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = false;

            LblUserName.Text = Resources.TestFlow_LoginText;

            SetCloudRibbonTab(false);
            CloudRibbon.ribbonBarTestFlowExchange.Refresh();

            ManageFrKeyOption();
            UpdateUIAsPerLoginStatus();
        }

        /// <summary>
        /// Returns true when no open file is a BaseJobFile, because there is then no project to
        /// close. Otherwise it returns the project handler's result, which can be false when the
        /// user cancels.
        /// </summary>
        private bool CloseProjectBeforeLogout(bool forceClose)
        {
            bool status = true;
            if (fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Count(f => f is BaseJobFile) > 0)
            {
                status = fastReporterHaService.GetService<ProjectHandler>().CloseProject(SupportCancel, forceClose, false);
            }
            return status;
        }

        /// <summary>
        /// Rebuilds the result tabs and sets the matched-files window from the licence flag. Any
        /// exception in the whole body is caught and ignored, and the same happens for each tab
        /// page.
        /// </summary>
        private void SetActionAfterLogout(bool isFastReporterOptionActivated)
        {
            try
            {
                CheckState enumValue = CheckState.Unchecked;
                ResultWindow resultWindow = FastReporterHaServices.CreateInstance().GetService<ResultWindow>();
                MeasurementsWindow measurementsWindow = FastReporterHaServices.CreateInstance().GetService<MeasurementsWindow>();
                if (measurementsWindow != null && measurementsWindow.SelectedMeasurements.Count > 0)
                {
                    resultWindow.FillIdentificationGroups(measurementsWindow.SelectedMeasurements, true, string.Empty);
                    foreach (TabPage tabPage in resultWindow.TabPages)
                    {
                        if (tabPage.Visible)
                        {
                            try
                            {
                                ((ITabPage)tabPage).UpdateTabPage(measurementsWindow.SelectedMeasurements);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // The window opens only when the option is activated and the user's
                // ViewMatchedFilesWindow preference is on. Otherwise it is forced to Unchecked.
                if (isFastReporterOptionActivated && Settings.Default.ViewMatchedFilesWindow)
                {
                    enumValue = CheckState.Checked;
                }

                FastReporterHaServices.CreateInstance().GetService<ViewController>().ShowMatchedFilesWindow(enumValue, false);

                FastReporterHaServices.CreateInstance().GetService<MainForm>().chkBoxMatchedFilesWindow.Visible = isFastReporterOptionActivated;
                FastReporterHaServices.CreateInstance().GetService<MainForm>().chkBoxMatchedFilesWindow.Checked = isFastReporterOptionActivated;

                // While a cloud login is still active, the user name label and setting are left as
                // they are. Only a logged-out state overwrites them with the logout text.
                if (Settings.Default.TestFlow_IsLogIn)
                    return;

                LblUserName.Text = Resources.TestFlow_LogOutButton;
                Settings.Default.TestFlow_Username = Resources.TestFlow_LogOutButton;
            }
            catch
            {
            }
        }

        private void RibbonButtonSettings_Click(object sender, EventArgs e)
        {
            EcSettingsToolStripOperation();
        }

        void CloudRibbon_EcLoggedIn(object sender, EcLoggedInEventArgs args)
        {
            // The EC controls switch to logged-in mode only when an authentication token exists.
            // Otherwise the event is ignored.
            if (GetInstance().AuthenticationToken != null)
            {
                CloudRibbon.ChangeEcControlsTextIconAndState(true);
            }
        }

        #region Public Methods

        //Gets invoked when EC Log out
        void CloudRibbon_EcLoggedOut(object sender, EventArgs e)
        {
            CloudRibbon.ChangeEcControlsTextIconAndState(false);
        }

        /// <summary>
        /// Passes the requested state for one EC operation straight to the cloud ribbon.
        /// </summary>
        public void SetCloudRibbonEcControlsState(ECOperationsFormat ecOperatorFormat, bool value)
        {
            CloudRibbon.SetControlsState(ecOperatorFormat, value);
        }
        #endregion

        /// <summary>
        /// Chooses login or logout by comparing the button's current text with resource strings.
        /// This depends on the text set by ChangeEcControlsTextIconAndState, and a sender that is
        /// not a ButtonItem does nothing.
        /// </summary>
        private void RibbonButtonLogin_Click(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;

            if (null != button && button.Text.Equals(Resources.TestFlow_LoginButton))
            {
                ECLoginForm ec = new ECLoginForm();
                ec.ShowDialog(this);
                // The modal login form is disposed explicitly, because closing a form shown with
                // ShowDialog does not dispose it.
                ec.Dispose();
            }
            else if (null != button && button.Text.Equals(Resources.TestFlow_LogOutButton))
            {
                // The argument is true when the cloud user has not logged out.
                fastReporterHaService.GetService<IElvoNixServices>().LogOut(!Settings.Default.TestFlow_IsLogOut);
            }
        }

        /// <summary>
        /// Shows or hides the EC browser checkbox and keeps the browser window in step with it. The
        /// handler is called directly with null arguments so the window follows the new Checked
        /// value.
        /// </summary>
        public void ShowElvoNixOption(bool show)
        {
            if (Settings.Default.ViewECBrowserWindow1 && show)
            {
                if (Settings.Default.isECBrowserVisible)
                {
                    chkBoxElvoNixBrowser.Checked = true;
                    chkBoxElvoNixBrowser_CheckBoxCheckChanged(null, null);
                }
            }
            else if (Settings.Default.isECBrowserVisible)
            {
                chkBoxElvoNixBrowser.Checked = false;
                chkBoxElvoNixBrowser_CheckBoxCheckChanged(null, null);
                // The flag is set back to true after the handler runs, so the remembered
                // visibility survives hiding the option. The first branch reads it later to
                // re-check the box.
                Settings.Default.isECBrowserVisible = true;
            }
            else
            {
                chkBoxElvoNixBrowser.Checked = false;
                chkBoxElvoNixBrowser_CheckBoxCheckChanged(null, null);
            }

            chkBoxElvoNixBrowser.Visible = show;
            viewPanel.Refresh();
        }
        #endregion

        #region Compliance Tab Ribbon Methods


        /// <summary>
        /// Adds the compliance tab unselected, placed just before the ribbon's last item. Example:
        /// with 5 items it goes in at index 4. Its panel is added to the ribbon's controls so the
        /// tab has content to show.
        /// </summary>
        private void AddComplianceTab()
        {
            RibbonTabItem tabCompliance = complianceTab.GetRibbonTab();

            tabCompliance.Checked = false;

            ribbonFastReporter.Items.InsertRange(ribbonFastReporter.Items.Count - 1, new BaseItem[]
            {   
                tabCompliance
            });

            ribbonFastReporter.Controls.Add(complianceTab.compliancePanel);
        }

        internal void UpdateComplianceTab(bool status)
        {
            complianceTab.UpdateComplianceMenu(status);
        }

        internal void UpdateRecentJobComplianceTemplates()
        {
            complianceTab.UpdateRecentTemplateList();
        }

        /// <summary>
        /// Enables or disables all four compliance panels together. Does nothing when the tab has
        /// not been created. Inner states are then reset and the form redrawn so the change shows
        /// at once.
        /// </summary>
        internal void EnableDisableCompliancePanels(bool isLoggedInForPlus)
        {
            if (complianceTab != null)
            {
                complianceTab.definePanel.Enabled = isLoggedInForPlus;
                complianceTab.executePanel.Enabled = isLoggedInForPlus;
                complianceTab.complianceTemplatePanel.Enabled = isLoggedInForPlus;
                complianceTab.managementPanel.Enabled = isLoggedInForPlus;

                complianceTab.ResetEnableDisableStates();
                Redraw();
            }
        }

        #endregion

        #region Home Tab event handlers

        /// <summary>
        /// Validate commits any pending edit in the focused control before a new project replaces
        /// the current one; the other Home handlers call it for the same reason.
        /// </summary>
        private void ribBtnNewProject_Click(object sender, EventArgs e)
        {
            base.Validate();

            fastReporterHaService.GetService<ProjectHandler>().NewProject();
        }

        private void ribBtnNewConfiguration_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This functionality to be implemented.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ribBtnOpenProject_Click(object sender, EventArgs e)
        {
            base.Validate();

            // An empty path makes the controller handle the open without a preset location,
            // whereas ProjectButton_Click passes a stored path.
            fastReporterHaService.GetService<ViewController>().OpenProject(string.Empty);

        }

        private void ribBtnOpenFile_Click(object sender, EventArgs e)
        {
            base.Validate();

            fastReporterHaService.GetService<ViewController>().OpenFiles(string.Empty);
            EnableDisableFileMenu();
        }
        
        private void ribBtnOpenSampleFiles_Click(object sender, EventArgs e)
        {
            base.Validate();

            fastReporterHaService.GetService<ViewController>().OpenUserFiles();
            EnableDisableFileMenu();
        }

        /// <summary>
        /// The button's Tag holds the file path from the MRU list. The file is opened with an
        /// unknown measurement direction and added back to the MRU list.
        /// </summary>
        private void FileButton_Click(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            var files = new[] { button.Tag.ToString() };
            this.fastReporterHaService.GetService<FileManager>().HandleFileOpen(files, MeasurementDirection.Unknown);
            fastReporterHaService.GetService<ProjectHandler>().AddFileToMruManager(files.ToList());

            EnableDisableFileMenu();
        }

        private void ProjectButton_Click(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            string projectPath = button.Tag.ToString();

            fastReporterHaService.GetService<ViewController>().OpenProject(projectPath);

            EnableDisableFileMenu();
        }

        private void LocationButton_Click(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            string userFilePath = button.Tag.ToString();

            fastReporterHaService.GetService<ViewController>().OpenFiles(userFilePath);
            EnableDisableFileMenu();
        }

        /// <summary>
        /// Rebuilds the recent files, projects and locations galleries from settings each time the
        /// pointer hovers. Each gallery is cleared first, so entries are never duplicated and stay
        /// in the stored order.
        /// </summary>
        private void ribBtnOpen_MouseHover(object sender, EventArgs e)
        {
            base.Validate();

            ArrayList fileList = new ArrayList(Settings.Default.MRUFilesList);
            List<string> list = new List<string>();
            foreach (var item in fileList)
            {
                list.Add(item.ToString());
            }

            this.ribGalleryConFileList.SubItems.Clear();
            foreach (var item in list)
            {
                this.ribGalleryConFileList.SubItems.Add(CreateMruFileView(item));
            }

            ArrayList projectList = new ArrayList(Settings.Default.MRUProjectsList);
            List<string> projectListData = new List<string>();
            foreach (var item in projectList)
            {
                projectListData.Add(item.ToString());
            }

            this.ribGalleryConProjectList.SubItems.Clear();
            foreach (var item in projectListData)
            {
                this.ribGalleryConProjectList.SubItems.Add(CreateMruProjectView(item));
            }

            ArrayList locationList = new ArrayList(Settings.Default.MRULocationsList);
            List<string> locationListData = new List<string>();
            foreach (var item in locationList)
            {
                locationListData.Add(item.ToString());
            }

            this.ribGalleryConLocationList.SubItems.Clear();
            foreach (var item in locationListData)
            {
                this.ribGalleryConLocationList.SubItems.Add(CreateMruLocationView(item));
            }
        }

        /// <summary>
        /// The file menu is re-evaluated after the close, because the enabled commands depend on
        /// which files are still open.
        /// </summary>
        private void ribBtnCloseSelectedFile_Click(object sender, EventArgs e)
        {
            base.Validate();
            fastReporterHaService.GetService<FileManager>().RemoveSelectedFilesFromRepository(true);

            EnableDisableHomeMenu();
            EnableDisableFileMenu();
        }

        private void ribBtnCloseAllFiles_Click(object sender, EventArgs e)
        {
            base.Validate();

            DialogResult result = DialogResult.Cancel;
            // IsAnyFileEdited returns the user's answer about unsaved files. Cancel stops the
            // close; any other answer is passed to RemoveAllFilesFromRepository.
            result = fastReporterHaService.GetService<FileManager>().IsAnyFileEdited(true);
            if (result != DialogResult.Cancel)
            {
                fastReporterHaService.GetService<FileManager>().RemoveAllFilesFromRepository(result, false);
            }
        }
        #endregion
    }
}
