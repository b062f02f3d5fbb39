/*
 * Builds and maintains the cloud ribbon tab of the main window. AddCloudRibbonTab inserts the tab
 * into the ribbon, attaches the click handlers and subscribes to login and logout events.
 * SetCloudRibbonTab then reconfigures the same controls (visibility, text, category and width) for
 * one of three states: a TestFlow Plus login, a DORLEREX Exchange login, or neither. The click
 * handlers pass work on to the workspace, results and login managers. State is shared mostly
 * through Settings.Default flags, which these methods read and, in a few places, overwrite.
 */
#region Usings
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using FastReporter.BL.FindAndReplace;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.ElvoNix.UI;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UI;
using Ralsanex.FastReporter.HostApplication.UI.TestFlow;
using Ralsanex.FastReporter.Instrument.UI;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
#endregion

namespace Ralsanex.FastReporter.HostApplication
{
    #region Class
    /// <summary>
    /// class extends DotNetBar.RibbonForm to provide main window and some related functionality
    /// </summary>
    internal partial class MainForm : RibbonForm
    {

        #region Fields

        private bool isTfsBrowserOpen;
        /// <summary>
        /// Provider of the cloud tab and its buttons. It is readonly, so the buttons wired in
        /// AddCloudRibbonTab stay on the same object for the whole life of the form.
        /// </summary>
        public readonly RibbonTabCloud CloudRibbon;
        /// <summary>
        /// Ribbon tab item taken from CloudRibbon.GetRibbonTab in AddCloudRibbonTab. It stays unset
        /// until that method runs.
        /// </summary>
        private RibbonTabItem cloudRibbonTab;
        private readonly RibbonTabComplianceMenu complianceTab;
        private int rightBarWindowCheckBoxCount;
        private int windowCheckCount;
        private readonly RibbonTabInstrument instrumentRibbon;
        private RibbonTabItem instrumentRibbonTab;
        internal RibbonTabReportMenu ReportTab;
        /// <summary>
        /// Service locator used here to resolve the FilesWindow (open-file count) and the
        /// ProjectHandler (closing the project before an account switch).
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaService;
        private readonly IApplicationSetting iApplicationSetting;
        private readonly IGeneralProjectProperties generalProjectProperties;
        private readonly InformationFinder informationFinder;
        private OptionsForm optionForm;
        private GeneralProperties generalProjectProp;
        /// <summary>
        /// Static, so this location and OptionFormLocation are shared by every MainForm instance
        /// rather than held per window.
        /// </summary>
        public static Point GeneralPropertiesLocation;
        public static Point OptionFormLocation;
        private ButtonItem setDefaultQatMenuItem;
        private QatCustomizePanel qatCustomizePanel;
        private bool isAlreadyPresent;
        private readonly Task loginTask;
        private readonly List<BaseItem> defaultQatItems;
        private ToolStripMenuItem logOutToolStrip;
        private ToolStripMenuItem ecSettingsToolStrip;
        private ContextMenuStrip ecContextMenu;
        private bool fileOpenInProgress;
        private ReadOnlyCollection<string> previousArgs;
        private bool openingFile;
        private IContainer components;
        private Label lblEcUsername;
        private PictureBox pictureBox1;
        private ToolStripSeparator toolStripSeparator9;
        public ToolStripMenuItem checkIn1ToolStripMenuItem;
        public ToolStripMenuItem download1FileToolStripMenuItem;
        public ToolStripMenuItem checkOut1ToolStripMenuItem;
        public ToolStripMenuItem discardcheckOut1ToolStripMenuItem;
        public ToolStripMenuItem makeACopy1ToolStripMenuItem;
        /// <summary>
        /// Ribbon that receives the cloud tab item and its panel in AddCloudRibbonTab.
        /// </summary>
        internal RibbonControl ribbonFastReporter;
        private RibbonPanel ribbonPanelHome;
        private RibbonBar clipboardPanel;
        private ApplicationButton fileMenuItem;
        private RibbonTabItem homeTab;
        private ButtonItem ribBtnQuickOpenProject;
        private QatCustomizeItem qatCustomizeItem1;
        private StyleManager styleManager1;
        private ButtonItem ribBtnNew;
        private ButtonItem ribBtnNewProject;
        internal ButtonItem ribBtnNewConfiguration;
        private ButtonItem ribBtnOpen;
        private ButtonItem ribBtnOpenProject;
        private ButtonItem ribBtnOpenFile;
        private ButtonItem ribBtnOpenSampleFiles;
        private ButtonItem ribBtnClose;
        private ButtonItem ribBtnCloseSelectedFile;
        private ButtonItem ribBtnCloseAllFiles;
        private ButtonItem ribBtnSave;
        private ButtonItem ribBtnSaveProject;
        private ButtonItem ribBtnSaveSelectedFiles;
        private ButtonItem ribBtnSaveAll;
        private ButtonItem ribBtnSaveAs;
        private ButtonItem ribBtnSaveAsProjectAs;
        private ButtonItem ribBtnSaveAsProjectAsTemplate;
        private ButtonItem ribBtnSaveAsSaveSelectedFileAs;
        private ButtonItem rbnBtnExport;
        private ButtonItem rbnBtnExportFCProjectSettings;
        private ButtonItem rbnBtnExportToJson;
        private ButtonItem rbnBtnImport;
        private ButtonItem ribBtnSetReferenceFile;
        private ButtonItem ribBtnPrint;
        private ButtonItem ribBtnPrintItem;
        private ButtonItem ribBtnPrintPreview;
        private ButtonItem ribBtnOption;
        private ButtonItem ribBtnSupport;
        private LabelItem ribLblSupportActivation;
        private ButtonItem ribBtnSupportActivateTrail;
        private ButtonItem ribBtnSupportRenewTrail;
        private LabelItem ribLblSupportProductInfo;
        private ButtonItem ribBtnSupportFR;
        private ButtonItem ribBtnSupportHelp;
        private ButtonItem ribBtnSupportCheckForUpdate;
        private ButtonItem ribBtnSupportTechnicalSupport;
        private ButtonItem ribBtnSupportAnalyticsData;
        private ButtonItem ribBtnExit;
        private Panel panel1;
        private Label label4;
        private Label label5;
        private Label label6;
        private DataGridView dataGridView1;
        private DataGridView dataGridView2;
        private DataGridView dataGridView3;
        private ItemContainer itemContainerClipboard;
        private ButtonItem ribBtnCut;
        internal ButtonItem ribBtnFindAndReplace;
        private ButtonItem ribBtnCopy;
        private ButtonItem ribBtnPaste;
        private ItemContainer SelectionContainer;
        private ButtonItem ribBtnDelete;
        private ButtonItem ribBtnSelection;
        private ButtonItem ribBtnSelectAll;
        private ButtonItem ribBtnInvertSelected;
        private ButtonItem ribBtnSamePassFailStatus;
        private ButtonItem ribBtnSameIdentifiers;
        private ButtonItem ribBtnSameType;
        private ButtonItem ribBtnSameDate;
        private RibbonBar directionPanel;
        private ButtonItem ribBtnDirectionAB;
        private ButtonItem ribBtnDirectionBA;
        private RibbonBar viewPanel;
        private ItemContainer windowsContainer1;
        internal CheckBoxItem chkBoxResultWindow;
        internal CheckBoxItem chkBoxMeasurements;
        internal CheckBoxItem chkBoxFilesWindow;
        private ItemContainer windowsContainer2;
        internal CheckBoxItem chkBoxMatchedFilesWindow;
        internal CheckBoxItem chkBoxIdentifiersWindow;
        internal CheckBoxItem chkBoxElvoNixBrowser;
        private ItemContainer itemContainer3;
        private RibbonBar measurementPanel;
        private ItemContainer itemContainerLabel;
        private LabelItem labelItem1;
        private LabelItem labelItem2;
        private ItemContainer itemContainerMeasurement;
        private RibbonBar toolsPanel;
        private ItemContainer itemContainerTools;
        private ButtonItem ribBtnAutoDocumentation;
        private ButtonItem ribBtnDuplicateMeasurementTool;
        private RibbonBar sortPanel;
        private ButtonItem ribBTnApplySortToOtherWindows;
        private ButtonItem ribBtnApplyMeasurementSort;
        private ButtonItem ribBtnApplyFilesSort;
        internal ComboBoxItem cmbMainMeasurement;
        private ButtonItem ribBtnQuickOpenFiles;
        internal ButtonItem ribBtnQuickSaveAll;
        internal ButtonItem ribBtnQuickCloseFiles;
        private ButtonItem ribBtnUp;
        internal ButtonItem ribBtnQuickSave;
        private ButtonItem ribBtnQuickUndo;
        private ButtonItem ribBtnQuickRedo;
        public ToolStripContainer toolStripContainer;
        private ItemContainer itemContainer10;
        private RibbonBar ribSettingPanel;
        private ButtonItem ribBtnSettings;
        private ButtonItem ribBtnOpenRecentFiles;
        public ComboBoxItem cmbReferenceMeasurement;
        private ButtonItem ribBtnOpenRecentProjects;
        private ButtonItem ribBtnOpenRecentLocation;
        private LabelItem labelItem3;
        private GalleryContainer ribGalleryConFileList;
        private LabelItem labelItem4;
        private GalleryContainer ribGalleryConProjectList;
        private LabelItem labelItem5;
        private GalleryContainer ribGalleryConLocationList;
        private SuperTooltip superTooltip1;
        private DockSite dockSite4;
        private DockSite dockSite1;
        private DockSite dockSite2;
        private DockSite dockSite3;
        private DockSite dockSite5;
        private DockSite dockSite6;
        private DockSite dockSite7;
        private DockSite dockSite8;
        public Bar barResult;
        public DockContainerItem dockContainerItemResult;
        public Bar barRight;
        public DockContainerItem dockContainerItemFileWindow;
        public DockContainerItem dockContainerItemMeasurement;
        public DockContainerItem dockContainerItemIdentifier;
        public DockContainerItem dockContainerItemMatchedFile;
        public PanelDockContainer panelDockContainerResult;
        public PanelDockContainer panelDockContainerMatchedFile;
        public PanelDockContainer panelDockContainerFileWindow;
        public PanelDockContainer panelDockContainerMeasurement;
        public PanelDockContainer panelDockContainerIdentifier;
        private DockContainerItem dockContainerItem1;
        private DockSite dockSite9;
        public Bar barMain;
        private DockContainerItem dockContainerItem2;
        public PanelDockContainer panelDockContainerMain;
        private Panel panel2;
        internal StatusStrip m_statusStrip;
        public ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        public DotNetBarManager dotNetBarManager1;
        private ImageList imageList1;
        public Bar barLeft;
        public PanelDockContainer panelDockContainerElvoNix;
        public DockContainerItem dockContainerItemElvoNix;
        public PanelDockContainer panelDockContainer1;
        private ItemContainer itemContainerDeletePaste;
        private RibbonBar ribbonBarGraphics;
        public ButtonItem btnGraphics;
        private RibbonBar fileBasicOperatnPanel;
        private ButtonItem btnOpenUserFile;
        private ButtonItem btnSaveFile;
        private ButtonItem ribBtnSupportUSBDongle;
        private SuperTooltipInfo btnGraphicsTooltipInfo;
        private RibbonBar selectMeasurementPanel;
        private ItemContainer itemContainerFindInContainer;
        private LabelItem labelItemFindIn;
        public ComboBoxItem cmbFindIn;
        private ItemContainer itemContainerFindWhatContainer;
        private LabelItem labelItemFindWhat;
        public TextBoxItem textBoxFindWhat;
        private ItemContainer itemContainerFindButtonsContainer;
        private ButtonItem ribBtnFindOptions;
        private ButtonItem ribBtnFindSelect;

        #endregion

        #region Cloud Ribbon Controls

        #region Ribbon Buttons Actions

        /// <summary>
        /// adding Cloud Tab
        /// </summary>
        private void AddCloudRibbonTab()
        {
            // Hide cloudribbon if accessed by virtualMachine
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                // The flag is cleared before ShowHideTab reads it on the next line, so on a
                // non-physical machine the tab is hidden whatever value the setting held. Swapping
                // the two steps would show the tab once before hiding it.
                Settings.Default.ViewECBrowserCloudOptions = false;
            }

            // ShowHideTab receives the setting's value at this moment only. A later change to
            // ViewECBrowserCloudOptions has no effect on the tab unless this is called again.
            CloudRibbon.ShowHideTab(Settings.Default.ViewECBrowserCloudOptions);
            CloudRibbon.btnChangeWorkSpace.Image = Resources.ExchangeAboutLogo;

            // Each button's Click event is bound to its handler here. Every call to this method
            // adds another subscription, so a handler fires once for each time the method has run.
            CloudRibbon.RibbonButtonLogin.Click += RibbonButtonLogin_Click;
            CloudRibbon.RibbonButtonSettings.Click += RibbonButtonSettings_Click;
            CloudRibbon.RibbonButtonTFSLogin.Click += RibbonButtonTFSLogin_Click;
            CloudRibbon.RibbonButtonTFSBrowser.Click += RibbonButtonTFSBrowser_Click;
            CloudRibbon.btnSwitchAccount.Click += BtnSwitchAccount_Click;
            CloudRibbon.btnUploadResults.Click += BtnUploadResults_Click;
            CloudRibbon.btnChangeWorkSpace.Click += BtnChangeWorkSpace_Click;
            // The tab item is fetched only after the handlers are wired. It is unchecked so that
            // adding it does not make it the selected tab.
            cloudRibbonTab = CloudRibbon.GetRibbonTab();
            this.cloudRibbonTab.Checked = false;
            // Inserting at Count - 1 puts the cloud tab just before the last existing ribbon item,
            // which stays last. For example, with 5 items the tab goes to index 4 and the old item
            // 4 moves to index 5. The ribbon needs at least one item here, because Count 0 would
            // give index -1.
            ribbonFastReporter.Items.InsertRange(ribbonFastReporter.Items.Count - 1, new BaseItem[] { cloudRibbonTab });
            // The tab's panel must also be added to the ribbon's controls, or the tab would have
            // no content to display when it is selected.
            ribbonFastReporter.Controls.Add(CloudRibbon.ribbonPanelCloudMenu);

            // Subscribes to events on the ECInformation singleton, so the cloud controls are
            // refreshed whenever an Exchange login or logout is raised elsewhere.
            ECInformation.GetInstance().EcLoggedIn += CloudRibbon_EcLoggedIn;
            ECInformation.GetInstance().EcLoggedOut += CloudRibbon_EcLoggedOut;
            // Sets the starting state of the login controls: they show the logged-in form if
            // either the TestFlow or the DORLEREX Exchange login flag is already true.
            CloudRibbon.ChangeTestFlowControlsTextIconAndState(Settings.Default.TestFlow_IsLogIn || Settings.Default.DORLEREX_Exchange_IsLoggedIn);
        }

        private void BtnChangeWorkSpace_Click(object sender, EventArgs e)
        {
            // Only delegates. Selecting a workspace is handled entirely by the login manager.
            DorlerexExchangeLoginManager.ChangeSelectedWorkSpace();
        }

        /// <summary>
        /// Updated the Cloud Tab Based on the product Plan (Lite/Plus) and the logged in account (TestFlow Plus Account/DORLEREX Exchange Account)
        /// </summary>
        internal void SetCloudRibbonTab(Boolean isLoggedInForPlus = false)
        {
            // The login controls are refreshed first, using the same either-flag rule as
            // AddCloudRibbonTab, before the branches below change visibility and labels.
            CloudRibbon.ChangeTestFlowControlsTextIconAndState(Settings.Default.TestFlow_IsLogIn || Settings.Default.DORLEREX_Exchange_IsLoggedIn);

            //Plus Account logged in -- Show TestFlow Title  -- Browser Title will depend on if the Exchange option active or not
            if (isLoggedInForPlus || Settings.Default.TestFlow_IsLogIn)
            {
                // The account count is read from the MainForm that the service locator resolves. A
                // count above 1 means there are several accounts to switch between, so the switch
                // button is shown.
                if (FastReporterHaServices.CreateInstance().GetService<MainForm>().TestFlowAccountCount > 1)
                {
                    CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = true;
                }
                else if (FastReporterHaServices.CreateInstance().GetService<MainForm>().TestFlowAccountCount == -1)
                {
                    if (Settings.Default.testFlowAccountCount > 1)
                        CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = true;
                    else
                        CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = false;
                }
                else
                {
                    CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = CloudRibbon.btnSwitchAccount.CanCustomize = false;
                }
                CloudRibbon.btnUploadResults.Visible = CloudRibbon.btnUploadResults.CanCustomize = false;
                CloudRibbon.ribbonBarTestFlowExchange.Text = Resources.TestFlowText;
                // In TestFlow mode, the browser button's caption depends on
                // DORLEREX_Exchange_Mode: the generic browser text when the mode is on, the
                // TestFlow browser text when it is off.
                CloudRibbon.RibbonButtonTFSBrowser.Text = Settings.Default.DORLEREX_Exchange_Mode ? Resources.BrowserText : Resources.TestFlowBrowserText;
                CloudRibbon.RibbonButtonTFSLogin.Category = Common.Properties.Resources.Category_CloudTabTestFlow;
                CloudRibbon.RibbonButtonTFSBrowser.Category = Common.Properties.Resources.Category_CloudTabTestFlow;
                CloudRibbon.btnChangeWorkSpace.Visible = CloudRibbon.btnChangeWorkSpace.CanCustomize = false;
                CloudRibbon.RibbonButtonTFSBrowser.Visible = CloudRibbon.RibbonButtonTFSBrowser.CanCustomize = true;
                // The width is set after the visibility changes, so the bar ends up at a fixed
                // width whichever buttons were shown above.
                CloudRibbon.ribbonBarTestFlowExchange.Width = 178;
            }
            // DORLEREX Exchange Account Logged In (Plus plan since DORLEREX Exchange is Plus product only)
            else if (Settings.Default.DORLEREX_Exchange_IsLoggedIn)
            {
                CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = false;
                CloudRibbon.btnUploadResults.Visible = CloudRibbon.btnUploadResults.CanCustomize = true;
                CloudRibbon.ribbonBarTestFlowExchange.Text = Resources.DorlerexExchangeText;
                CloudRibbon.RibbonButtonTFSBrowser.Visible = CloudRibbon.RibbonButtonTFSBrowser.CanCustomize = false;
                CloudRibbon.RibbonButtonTFSLogin.Category = Common.Properties.Resources.Category_CloudTabDorlerexExchange;
                CloudRibbon.RibbonButtonTFSBrowser.Category = Common.Properties.Resources.Category_CloudTabDorlerexExchange;

                // Reads CurrentUser.WorkSpaces directly, so a current user with a workspace list
                // is required whenever the Exchange login flag is set. The change-workspace button
                // appears only when there are at least two workspaces to choose from.
                if (DorlerexExchangeLoginManager.CurrentUser.WorkSpaces.Count > 1)
                {
                    CloudRibbon.btnChangeWorkSpace.Visible = CloudRibbon.btnChangeWorkSpace.CanCustomize = true;
                }
                else
                {
                    CloudRibbon.btnChangeWorkSpace.Visible = CloudRibbon.btnChangeWorkSpace.CanCustomize = false;
                }

                CloudRibbon.ribbonBarTestFlowExchange.Width = 178;
            }
            // Lite Plan Logged In (Only TestFlow Lite/DORLEREX Exchange Lite are available in the lite plan)
            else
            {
                CloudRibbon.btnSwitchAccount.Visible = CloudRibbon.btnSwitchAccount.CanCustomize = false;
                CloudRibbon.btnUploadResults.Visible = CloudRibbon.btnUploadResults.CanCustomize = false;
                CloudRibbon.RibbonButtonTFSBrowser.Text = Resources.TestFlowBrowserText;
                CloudRibbon.RibbonButtonTFSBrowser.Visible = CloudRibbon.RibbonButtonTFSBrowser.CanCustomize = false;
                // DORLEREX_Exchange_Mode selects the DORLEREX labels or the TestFlow labels, even
                // though no account is logged in.
                if (Settings.Default.DORLEREX_Exchange_Mode)
                {
                    CloudRibbon.ribbonBarTestFlowExchange.Text = Resources.DORLEREXText;
                    CloudRibbon.RibbonButtonTFSLogin.Category = Common.Properties.Resources.Category_CloudTabDorlerex;
                    CloudRibbon.RibbonButtonTFSBrowser.Category = Common.Properties.Resources.Category_CloudTabDorlerex;
                }
                else
                {
                    CloudRibbon.ribbonBarTestFlowExchange.Text = Resources.TestFlowText;
                    CloudRibbon.RibbonButtonTFSLogin.Category = Common.Properties.Resources.Category_CloudTabTestFlow;
                    CloudRibbon.RibbonButtonTFSBrowser.Category = Common.Properties.Resources.Category_CloudTabTestFlow;
                }

                CloudRibbon.btnChangeWorkSpace.Visible = CloudRibbon.btnChangeWorkSpace.CanCustomize = false;
                // This branch uses a narrower fixed width (84) than the two logged-in branches
                // (178).
                CloudRibbon.ribbonBarTestFlowExchange.Width = 84;
            }

        }

        /// <summary>
        /// Static because it uses no form state. The upload itself is left entirely to
        /// ResultsManagement.
        /// </summary>
        private static void BtnUploadResults_Click(object sender, EventArgs e)
        {
            ResultsManagement.UploadResults();
        }

        /// <summary>
        /// Enables/Disables the Upload button (plus and dorlerex exchange version)
        /// The button will be disabled if all files are closed
        /// </summary>
        private void EnableDisableUploadToExchangeMenu()
        {
            // The upload button is enabled only while at least one file is open. An empty
            // OpenedFileList (count 0) disables it. This must be called again whenever files are
            // opened or closed for the state to stay current.
            CloudRibbon.btnUploadResults.Enabled = fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Count >= 1;
        }

        /// <summary>
        /// Runs a series of checks, and each one can end the switch early: maintenance, internet
        /// access, then closing the open project. Only after all three does the new login run.
        /// </summary>
        private void BtnSwitchAccount_Click(object sender, EventArgs e)
        {
            // The maintenance check comes first, so during maintenance the user sees the
            // offline-mode message and neither connectivity nor project state is checked.
            if (TestFlowNotificationService.DisplayTestFlowUnderMaintenanceMessage())
            {
                MessageBox.Show(Ralsanex.FastReporter.HostApplication.Properties.Resources.Message_OffLineMode_Work,
                    System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Without an internet connection the switch stops here with an error message, before
            // any open project is touched.
            if (!Common.Utilities.IsInternetConnectionAvailable())
            {
                MessageBox.Show(Resources.NoInternetMessage, Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                
                return;
            }

            // Defaults to true so the switch continues when there is nothing to close: either no
            // files are open or the feature controller reports no project support.
            bool status = true;
            if (fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Count > 0
                && FastReporterHaServices.CreateInstance().GetService<FeatureController>().SupportProject)
            {
                // CloseProject returns false when the user chooses not to close the project. In
                // that case the check below aborts the switch so the open work is kept.
                status = fastReporterHaService.GetService<ProjectHandler>().CloseProject(SupportCancel, false, false);
            }
            // check if user select to close the open project or not to switch the TestFlow account
            if (!status)
            {
                return;
            }

            try
            {
                // Logs in again with the TFUI and TFP values held in Settings. The third argument
                // is passed as true on this path.
                SwitchLoginProcess(Settings.Default.TFUI, Settings.Default.TFP, true);

                // A non-empty loginErrorMessage after the login call marks a failed login. The
                // method returns before ProcessAfterLogin, so the post-login steps are skipped.
                if (!String.IsNullOrEmpty(loginErrorMessage))
                {
                    return;
                }

                // Runs only after a login that set no error message, and receives the current
                // TestFlowAccountCount.
                ProcessAfterLogin(TestFlowAccountCount);
            }
            catch (Exception ex)
            {
                // An unauthorized response is recognised only by "401" in the exception text. The
                // stored client credentials and last account are then cleared so they are not
                // reused. Other exceptions are reported to the user with their message.
                if (ex.Message.Contains("401"))
                {
                    MessageBox.Show(Resources.TestFlow_UnauthorizeUser, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Settings.Default.TestFlow_ClientId = string.Empty;
                    Settings.Default.TestFlow_clientSecret = string.Empty;
                    Settings.Default.TestFlow_LastAccountUsed = string.Empty;
                    // Runs after the stored values are cleared, so the follow-up action starts
                    // from emptied client id, secret and last-account settings.
                    TestFlowLoginManager.SetActionAfterTrailExpired(null, fastReporterHaService, this);
                }
                else
                {
                    // Any exception whose message does not contain "401" is shown to the user with
                    // its message. The stored credentials are left unchanged in that case.
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion
        #endregion

    }
    
    #endregion Class
}
