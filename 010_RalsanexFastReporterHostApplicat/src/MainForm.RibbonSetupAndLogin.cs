/*
 * MainForm's constructor builds the main ribbon window. It registers services in the shared
 * service container, applies culture and settings, loads plugins, and builds the ribbon tabs and
 * controls while a splash form reports progress. When Exchange mode is off, or no Exchange login
 * is saved, it starts a background login task. Login and activation state later decide which
 * report and compliance panels are enabled, what the user-name label in the quick access toolbar
 * shows, and which activation mode goes to telemetry. A job-to-author dictionary is kept
 * alongside, pruned against the job files that are currently open.
 */
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.Contracts.Entities;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Contracts.ProjectSettingsUISection;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Extensions;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ElvoNix.BusinessLayer;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.UI;
using Ralsanex.FastReporter.HostApplication.ConnectServices;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.FindAndReport;
using Ralsanex.FastReporter.HostApplication.FindAutomation;
using Ralsanex.FastReporter.HostApplication.FindByAutomationIdService;
using Ralsanex.FastReporter.HostApplication.FindService;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.MeasurementGridInteraction;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.ProgressView;
using Ralsanex.FastReporter.HostApplication.SSO;
using Ralsanex.FastReporter.HostApplication.UI;
using Ralsanex.FastReporter.HostApplication.UI.EcpService;
using Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial;
using Ralsanex.FastReporter.HostApplication.UI.TestFlow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Ralsanex.FastReporter.HostApplication.ConsoleService;
namespace Ralsanex.FastReporter.HostApplication {
	internal partial class MainForm : RibbonForm {
		#region Declaration
		private string loginErrorMessage = string.Empty;
		private readonly string filesToBeOpen = string.Empty;
		private FormWindowState tempMainFormState = FormWindowState.Maximized;
		private List<string> filesOpen = new List<string>();
		/// <summary>
		/// Upper bound for quick access toolbar items: 25 by default, lowered to 15 in the
		/// constructor when not running on a physical PC (readonly still allows that assignment
		/// there).
		/// </summary>
		private readonly int maxQatItems = 25;
		/// <summary>
		/// Quick access toolbar label showing login state; its TextChanged handler decorates
		/// whatever text is assigned, so callers set only the base text.
		/// </summary>
		internal LabelItem LblUserName { get; } = new LabelItem("userName");
		#endregion
		#region Properties

		public bool IsAllTestDownloaded { get; set; } = true;

		public bool IsAutoRefreshOperationCompleted { get; private set; } = true;

		internal List<Bar> UnDockedBar { get; } = new List<Bar>();

		internal List<string> ExcludedListDuringAutoRefresh { get; } = new List<string>();
		#endregion

		#region Constructor
		/// <summary>
		/// The order of steps matters: services are added to the container before anything asks for
		/// them, the splash is shown before InitializeComponent, and InitPlug runs only after
		/// InitFastReporterHaServices and before the ribbon tabs are added.
		/// </summary>
		internal MainForm() {
			// The V2 setting is copied into the Exchange mode setting first, because every later
			// check in this constructor reads DORLEREX_Exchange_Mode.
			Properties.Settings.Default.DORLEREX_Exchange_Mode = Properties.Settings.Default.DORLEREX_Exchange_ModeV2;

			// On a non-physical PC the toolbar capacity drops from 25 to 15.
			if (!PlatformDetectionService.GetInstance().OnPhysicalPc) {
				this.maxQatItems = 15;
			}
			// Key activation and option services are registered before the application setting is
			// fetched, so the later activation and option lookups find them.
			fastReporterHaService = FastReporterServices.FastReporterHaServices.CreateInstance();
			var keyActivationService = new KeyActivationService();
			fastReporterHaService.AddService(keyActivationService);
			var optionsService = new OptionServices();
			fastReporterHaService.AddService<IOptionServices>(optionsService);
			iApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
			// Culture is applied once from the settings as first read, and again further down
			// after iApplicationSetting.Reload().
			SetApplicationCulture(iApplicationSetting);
			this.CreateResetQuickAccessToolbarMenu();
			// Outside Exchange mode the saved Exchange login flag is cleared and persisted, so the
			// check below always starts the trial login in that mode.
			if (!Properties.Settings.Default.DORLEREX_Exchange_Mode) {
				Properties.Settings.Default.DORLEREX_Exchange_IsLoggedIn = false;
				Properties.Settings.Default.Save();
			}

			if (!Properties.Settings.Default.DORLEREX_Exchange_Mode || !Properties.Settings.Default.DORLEREX_Exchange_IsLoggedIn) {
				// Runs on the thread pool while construction continues; the task is kept in
				// loginTask and receives this form before its components exist.
				this.loginTask = Task.Run(() => TestFlowLoginManager.ManageTrialFr3(this.fastReporterHaService, this));
			}
			this.IsControlInitialize = true;
			SupportCancel = true;
			// Clone gives a writable copy of the current culture, so its NaN symbol can be set to
			// "---" and the copy installed later as Application.CurrentCulture.
			System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)Application.CurrentCulture.Clone();
			culture.NumberFormat.NaNSymbol = "---";
			var pluginManagerObj = new PluginManager();
			fastReporterHaService.AddService(pluginManagerObj);
			// Plugins are only loaded here; InitPlug is called on the same PluginManager later,
			// after the container is initialised.
			pluginManagerObj.LoadPlugs();
			ShowCustomizationWizardDialog();

			// Graphics.FromHwnd(IntPtr.Zero) measures the screen; DpiX is 96 at 100% scaling and
			// 144 at 150%. The same reading is repeated after InitializeComponent and after the
			// splash closes.
			using (var graphics = Graphics.FromHwnd(IntPtr.Zero)) { DpiSetter.CurrentDpi = (int)graphics.DpiX; }
			this.Icon = fastReporterHaService.GetService<ProductManagement.FeatureController>().ApplicationIcon;
			// The splash learns whether an activation key is present and is advanced through 20,
			// 40, 60, 80 and 90 percent before SplashEnd and Close.
			var splash = new SplashFormProcess(keyActivationService.IsActivationKeyPresent);
			splash.Show();
			splash.Update();
			splash.SplashStart();
			InitializeComponent();
			// Seven items that SetDefaultQatMenuItem_Click reinserts when the toolbar is reset.
			defaultQatItems = new List<BaseItem>() { ribBtnQuickOpenProject, ribBtnQuickOpenFiles, ribBtnQuickSave, ribBtnQuickSaveAll, ribBtnQuickCloseFiles, ribBtnQuickUndo, ribBtnQuickRedo };

			using (var graphics = Graphics.FromHwnd(IntPtr.Zero)) { DpiSetter.CurrentDpi = (int)graphics.DpiX; }
			// The default Maximized state is captured and applied after the tab objects are
			// created, and the form is then minimized for the rest of the setup.
			FormWindowState tempState = this.tempMainFormState;
			this.complianceTab = new UI.RibbonTabComplianceMenu();
			this.ReportTab = new UI.RibbonTabReportMenu();
			this.CloudRibbon = new ElvoNix.UI.RibbonTabCloud();
			this.instrumentRibbon = new Instrument.UI.RibbonTabInstrument();
			culture.NumberFormat.NaNSymbol = "---";
			Application.CurrentCulture = culture;
			this.LocationChanged += MainForm_LocationChanged;
			WindowState = tempState;

			// Guarantees a non-null check-out list in the settings for code that reads it later.
			if (Properties.Settings.Default.CheckOutFiles == null) {
				Properties.Settings.Default.CheckOutFiles = new ArrayList();
			}
			splash.SetProgress(20);
			iApplicationSetting.Reload();
			SetApplicationCulture(iApplicationSetting);

			// Only the tick handler is attached here; no interval is set and the timer is not
			// started in this constructor.
			EcAutoRefreshTimer = new System.Windows.Forms.Timer();
			EcAutoRefreshTimer.Tick += ECAutoRefreshTimer_Tick;
			// The static repository gets the container before InitFastReporterHaServices runs.
			ECServiceRepository.FastReporterHaService = fastReporterHaService;
			InitFastReporterHaServices();
			generalProjectProperties = fastReporterHaService.GetService<IGeneralProjectProperties>();
			WindowState = FormWindowState.Minimized;
			splash.SetProgress(40);

			fastReporterHaService.GetService<PluginManager>().InitPlug();

			InitStaticSettings();
			InitUi();
			splash.SetProgress(60);
			var jobValidatorForm = new JobValidatorForm();
			fastReporterHaService.AddService(jobValidatorForm);
			splash.SetProgress(80);
			SetIdleTime();
			// Subscribes through the concrete ApplicationSetting type, which exposes the
			// AutoRefreshChanged event.
			fastReporterHaService.GetService<ApplicationSetting>().AutoRefreshChanged += AutoRefreshPath_AutoRefreshChanged;
			// The filter is installed application-wide, so it sees messages for every form, not
			// just this one.
			Application.AddMessageFilter(new MessageFilter());
			SetMenuItemsState();
			AddCloudRibbonTab();
			// The instrument tab is added only on a physical PC; the cloud, report and compliance
			// tabs are always added.
			if (PlatformDetectionService.GetInstance().OnPhysicalPc) {
				AddInstrumentRibbonTab();
			}

			AddReportTab();
			AddComplianceTab();

			SetElvoNixSettings();
			// The tooltip offers the other mode: while the graph window shows Graph it says
			// DisplayWebpage, otherwise DisplayGraphic.
			UpdateGraphicsToolTip(fastReporterHaService.GetService<GraphForm>().GraphicWindowMode == GraphWindowMode.Graph
				? Properties.Resources.DisplayWebpage
				: Properties.Resources.DisplayGraphic);
			ShowHideUpDownButton(true);
			EnableDisableFileMenu();
			homeTab.Click += this.homeTab_Click;

			EnableDisableHomeMenu();
			// Restores the ribbon's expanded or collapsed state saved in the settings.
			ToggleRibbonBarState(Properties.Settings.Default.RibbonBarState);
			splash.SetProgress(90);
			SetRibbonBarControls();
			SetEcBrowserState();
			this.HandleDockEvents();
			splash.SplashEnd();
			splash.Close();
			using (var graphics = Graphics.FromHwnd(IntPtr.Zero)) { DpiSetter.CurrentDpi = (int)graphics.DpiX; }

			((AzureTelemetryClient)fastReporterHaService.GetService<ITelemetryClient>()).InitializeTelemetryClient();
			// Runs after telemetry is initialised and the splash has closed, together with the
			// other Find box setup calls.
			FillFindInComboBox();
			SetLocation();
			SetTooltip();
			this.informationFinder = new global::FastReporter.BL.FindAndReplace.InformationFinder(fastReporterHaService);
		}

		private void SetTooltip() {
			ribBtnFindSelect.Tooltip = Common.Properties.Resources.Select;
			ribBtnFindOptions.Tooltip = Common.Properties.Resources.Options;
		}

		/// <summary>
		/// Compact Find layout for a non-physical PC: item spacing 40, a left margin of -51 pulling
		/// the text box left, and a width of 200.
		/// </summary>
		private void SetLocation() {
			if (!PlatformDetectionService.GetInstance().OnPhysicalPc) {
				itemContainerFindWhatContainer.ItemSpacing = 40;
				textBoxFindWhat.Margin.Left = -51;
				textBoxFindWhat.TextBoxWidth = 200;
			}
		}

		/// <summary>
		/// Six search scopes; General Identification is preselected.
		/// </summary>
		private void FillFindInComboBox() {
			this.cmbFindIn.Items.Add(Common.Properties.Resources.GeneralIdentification);
			this.cmbFindIn.Items.Add(Common.Properties.Resources.Identifiers);
			this.cmbFindIn.Items.Add(Common.Properties.Resources.IdentifiersName);
			this.cmbFindIn.Items.Add(Common.Properties.Resources.IdentifiersValue);
			this.cmbFindIn.Items.Add(Common.Properties.Resources.Comments);
			this.cmbFindIn.Items.Add(Common.Properties.Resources.FindFileName);
			this.cmbFindIn.SelectedItem = Common.Properties.Resources.GeneralIdentification;
		}

		//Method to disable panels in main ribbon bar if not logged in. Ribbon panels in this Tab are enabled if Login View activated.
		private void UpdateUIAsPerLoginStatus() {

			// TestFlow activation decides only trial-expiry handling, the cloud tab and the label;
			// the report and compliance panels and the login/logout actions follow the "FR2-FC"
			// option.
			var isLoggedIn = TestFlowActivation.IsTestFlowActivated();
			var optionServices = FastReporterHaServices.CreateInstance().GetService<IOptionServices>();
			var option = optionServices.GetOption("FR2-FC");
			this.ReportTab.SetReportPanelEnableState(option.IsOptionActivated);
			// The report panel is enabled when the option is activated and made visible only when
			// it is not.
			this.ReportTab.SetReportPanelVisible(!option.IsOptionActivated);
			EnableDisableCompliancePanels(option.IsOptionActivated);
			TestFlowLoginManager.SetActiveProduct(option.IsOptionActivated);
			if (option.IsOptionActivated) {
				SetActionAfterLogin();
			} else {
				SetActionAfterLogout(false);
			}

			// Trial-expiry actions run only when TestFlow is not activated, after the panels have
			// been set by the option.
			if (!isLoggedIn) {
				TestFlowLoginManager.SetActionAfterTrailExpired(TestFlowActivation.TestFlowUserPlan, fastReporterHaService, this);
			}
			SetCloudRibbonTab(isLoggedIn);
			SetLoginLabel(isLoggedIn);
			LogFastReporterActivationMode(option.IsOptionActivated);
		}

		/// <summary>
		/// Chooses one mode by priority: Exchange login, then TestFlow (which also logs its plan),
		/// then activation (Chinese OS or USB), else Basic. For example, no Exchange or TestFlow
		/// login with the option activated on a non-Chinese OS gives "USB Activated".
		/// </summary>
		public void LogFastReporterActivationMode(bool isOptionActivated) {
			var logModes = new Dictionary<string, string>();
			if (Properties.Settings.Default.DORLEREX_Exchange_IsLoggedIn) {
				logModes.Add("Mode", "Dorlerex Exchange");
			} else if (Properties.Settings.Default.TestFlow_IsLogIn) {
				logModes.Add("Mode", "TestFlow");
				logModes.Add("TestFlow Plan", TestFlowActivation.TestFlowUserPlan.planDisplayName);
			} else {
				if (isOptionActivated) {
					logModes.Add("Mode", ChineseOperatingSystemLoginService.IsChineseOperatingSystem() ? "Chinese OS" : "USB Activated");
				} else {
					logModes.Add("Mode", "Basic");
				}
			}
			// Every branch above adds "Mode", so this lookup always finds a value; it becomes the
			// telemetry user id before the event is sent.
			logModes.TryGetValue("Mode", out string mode);
			((AzureTelemetryClient)fastReporterHaService.GetService<ITelemetryClient>()).UpdateTelemetryUserId(mode);
			fastReporterHaService.GetService<ITelemetryClient>().TrackEvent("Activation Details", logModes);
		}

		/// <summary>
		/// Refreshes the UI from login state, and then acts only when no activation key is present,
		/// based on the stored login error message.
		/// </summary>
		private void UpdateUIAfterTestFlowLogin() {
			this.UpdateUIAsPerLoginStatus();
			if (!fastReporterHaService.GetService<KeyActivationService>().IsActivationKeyPresent) {
				var message = Properties.Settings.Default.TestFlowLoginErrorMessage;

				// "TrialExpired" shows the expiry message; every other case is handled only when
				// TestFlow is marked logged out.
				if (message == "TrialExpired") {
					TestFlowLoginManager.DisplayTrialExpiredMessage(fastReporterHaService, this, TestFlowActivation.TestFlowUserPlan);
				} else {
					if (Properties.Settings.Default.TestFlow_IsLogOut) {
						var accountCount = 0;
						if (string.IsNullOrEmpty(message)) {
							if (Properties.Settings.Default.DORLEREX_Exchange_Mode) {
								// With no error in Exchange mode the welcome screen is shown;
								// DialogResult is reset to None so the OK check below does not run
								// ProcessAfterLogin.
								this.DialogResult = DialogResult.None;
								this.DisplayWelcomeScreen();
							} else {
								var loginScreen = new TrialDialogFr3();
								this.DialogResult = loginScreen.ShowDialog(this);
								accountCount = loginScreen.AccountCount;
							}
						} else {
							// "IncorrectCredentials" skips the error box and goes straight to the
							// IamLogin dialog; any other message is shown first.
							if (message != "IncorrectCredentials") {
								var result = MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							var loginScreen = new IamLogin(CallerScreen.Main);
							loginScreen.SetInitialData();
							this.DialogResult = loginScreen.ShowDialog(this);
							accountCount = loginScreen.AccountCount;
						}
						// ProcessAfterLogin gets the account count from whichever dialog was
						// closed with OK.
						if (this.DialogResult == DialogResult.OK) {
							this.ProcessAfterLogin(accountCount);
						}
					}
				}
			}
			// Cleared on every path, so the same message is not acted on again at the next call.
			Properties.Settings.Default.TestFlowLoginErrorMessage = string.Empty;
		}


		/// <summary>
		/// Created at the start of the constructor, before InitializeComponent; only the button and
		/// its click handler are set up here.
		/// </summary>
		private void CreateResetQuickAccessToolbarMenu() {
			this.setDefaultQatMenuItem = new ButtonItem() {
				Name = "SetDefaultQatMenuItem",
				Text = Properties.Resources.SetDefaultQatText
			};
			this.setDefaultQatMenuItem.Click += SetDefaultQatMenuItem_Click;
		}

		/// <summary>
		/// Resets the toolbar. QatLayout is a string, so Contains is a substring match: any named
		/// item whose name appears in the saved layout is removed, and unnamed items stay. The
		/// defaults are then inserted at index 2, keeping the first two items in front.
		/// </summary>
		private void SetDefaultQatMenuItem_Click(object sender, EventArgs e) {
			if (this.qatCustomizeItem1.PopupControl != null) {
				this.qatCustomizeItem1.ClosePopup();
			}
			this.RemoveUserNameLabel();
			var items = this.ribbonFastReporter.QatLayout;
			var itemsToRemove = new List<BaseItem>();
			foreach (BaseItem item in this.ribbonFastReporter.QuickToolbarItems) {
				if (!string.IsNullOrEmpty(item.Name) && items.Contains(item.Name)) {
					itemsToRemove.Add(item);
				}
			}
			// Removal happens after the loop because changing QuickToolbarItems while enumerating
			// it would throw.
			itemsToRemove.ForEach(item => this.ribbonFastReporter.RemoveItemFromQuickAccessToolbar(item));
			this.ribbonFastReporter.QuickToolbarItems.InsertRange(2, this.defaultQatItems.ToArray());
			// The user-name label is re-added only when the toolbar sits above the ribbon.
			if (!this.ribbonFastReporter.QatPositionedBelowRibbon) {
				this.AddUserNameLabel();
			}
		}

		/// <summary>
		/// Sets icons and captions, then trims the view panel on a non-physical PC: the browser
		/// checkbox is removed, the minimum size is 120x104, and the update check button is hidden.
		/// </summary>
		private void SetRibbonBarControls() {
			try {
				// Set icons programmatically
				SetIcons();
				SetText();
				ribBtnQuickSaveAll.Image = Properties.Resources.SaveAll;
				if (!PlatformDetectionService.GetInstance().OnPhysicalPc) {
					windowsContainer2.SubItems.Remove(chkBoxElvoNixBrowser);
					viewPanel.MinimumSize = new Size(120, 104);
					viewPanel.TitleStyle.MarginBottom = 2;
					viewPanel.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
					ribBtnSupportCheckForUpdate.Visible = false;
				}
				// Keeps the undo and redo buttons in step with the shared UndoHistory instance.
				UndoHistory.Instance.CanUndoRedoChanged += UndoHistory_CanUndoRedoChanged;
			}
			catch (Exception) {
			}
		}

		private void UndoHistory_CanUndoRedoChanged(object sender, EventArgs e) {
			SetUndoRedoEnableState();
		}

		/// <summary>
		/// When the cloud browser option is off, the browser window is hidden as well as its
		/// checkbox.
		/// </summary>
		private void SetEcBrowserState() {
			if (Properties.Settings.Default.ViewECBrowserCloudOptions) {
				chkBoxElvoNixBrowser.Visible = true;
			} else {
				fastReporterHaService.GetService<MainDataForm>().HideEcBrowserWindow();
				chkBoxElvoNixBrowser.Visible = false;
			}
		}

		/// <summary>
		/// Startup state: activation is reset, the Exchange user picture and name are hidden, the
		/// check-in/out and copy menu items are disabled, and the graphics button follows
		/// DisplayWebInGraphic.
		/// </summary>
		private void SetMenuItemsState() {
			fastReporterHaService.GetService<KeyActivationService>().ResetActivation();
			pictureBox1.Visible = false;
			lblEcUsername.Visible = false;
			checkIn1ToolStripMenuItem.Enabled = false;
			download1FileToolStripMenuItem.Enabled = false;
			checkOut1ToolStripMenuItem.Enabled = false;
			discardcheckOut1ToolStripMenuItem.Enabled = false;
			makeACopy1ToolStripMenuItem.Enabled = false;
			btnGraphics.Enabled = Properties.Settings.Default.DisplayWebInGraphic;
			ribBtnSupportActivateTrail.Visible = false;
			ribLblSupportActivation.Visible = false;
		}

		/// <summary>
		/// Created disabled; the interval of 100,000,000 ms is about 27.8 hours.
		/// </summary>
		private void SetIdleTime() {
			this.TimerIdle = new System.Windows.Forms.Timer {
				Enabled = false,
				Interval = 100000000
			};
			TimerIdle.Tick += this.timerIdle_Tick;
		}

		/// <summary>
		/// Sets only the base text by priority: Plus or TestFlow login shows the TestFlow user
		/// name, an Exchange login shows the Exchange user's name (both fall back to LoginText when
		/// empty), otherwise TestFlow_LoginText. The TextChanged handler then appends the plan or
		/// workspace.
		/// </summary>
		internal void SetLoginLabel(bool isLoggedInForPlus) {
			if (isLoggedInForPlus || Properties.Settings.Default.TestFlow_IsLogIn) {
				LblUserName.Text = string.IsNullOrEmpty(Properties.Settings.Default.TestFlow_Username) ? Properties.Resources.LoginText : Properties.Settings.Default.TestFlow_Username;
			} else if (Properties.Settings.Default.DORLEREX_Exchange_IsLoggedIn) {
				LblUserName.Text = string.IsNullOrEmpty(DorlerexExchangeLoginManager.CurrentUser.Name) ? Properties.Resources.LoginText : DorlerexExchangeLoginManager.CurrentUser.Name;
			} else {
				LblUserName.Text = Properties.Resources.TestFlow_LoginText;
			}

		}

		/// <summary>
		/// Empties the captions of several buttons, moves the support popup 50 pixels up, and lets
		/// the windows container resize its items to fit.
		/// </summary>
		private void SetText() {
			ribBtnAutoDocumentation.Text = string.Empty;
			ribBtnSupport.PopupOffset = new Point(0, -50);
			ribBtnDuplicateMeasurementTool.Text = string.Empty;
			ribBtnApplyMeasurementSort.Text = string.Empty;
			ribBtnApplyFilesSort.Text = string.Empty;
			windowsContainer2.ResizeItemsToFit = true;

		}

		/// <summary>
		/// Creates the map on first use; adding an existing job id overwrites its author.
		/// </summary>
		internal void AddJobAuthorDetail(Guid jobId, string userId) {
			if (this.JobWithAuthor == null) {
				this.JobWithAuthor = new Dictionary<Guid, string>();
			}

			if (!this.JobWithAuthor.ContainsKey(jobId)) {
				this.JobWithAuthor.Add(jobId, userId);
			} else {
				this.JobWithAuthor[jobId] = userId;
			}
		}

		internal void CleanJobAuthorDetails() {
			if (this.JobWithAuthor != null) {
				this.JobWithAuthor.Clear();
			}
		}

		/// <summary>
		/// Keeps only the entries whose job id belongs to an open BaseJobFile. For example, with
		/// entries {A, B} and only job A open, B is removed. Keys are collected first because a
		/// dictionary cannot change while its Keys are enumerated.
		/// </summary>
		internal void UpdateJobAuthorDetails() {
			if (this.JobWithAuthor != null) {
				var openedFiles = this.fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Where(x => x is Ralsanex.FastReporter.ContractLayer.Classes.BaseJobFile).ToList();
				var jobIds = openedFiles.Select(x => ((Ralsanex.FastReporter.ContractLayer.Classes.BaseJobFile)x).JobId).ToList();
				var jobIdsToBeRemove = new List<Guid>();
				foreach (var item in this.JobWithAuthor.Keys) {
					if (!jobIds.Contains(item)) {
						jobIdsToBeRemove.Add(item);
					}
				}
				if (jobIdsToBeRemove.Count > 0) {
					foreach (var item in jobIdsToBeRemove) {
						if (this.JobWithAuthor.ContainsKey(item)) {
							this.JobWithAuthor.Remove(item);
						}
					}
				}
			}

		}

		/// <summary>
		/// Returns an empty string only when no map exists. Otherwise the id must have been added
		/// first, since the indexer throws KeyNotFoundException for an absent key.
		/// </summary>
		internal string GetAuthorDetails(Guid jobId) {
			if (this.JobWithAuthor != null) {
				return this.JobWithAuthor[jobId];
			}
			return string.Empty;
		}
		#endregion

		#region UserName Label
		/// <summary>
		/// The saved toolbar layout is applied before the label is added. The label is
		/// right-aligned, 300 wide, and its Tag holds the purchase-license URL. Assigning Text
		/// after the handler is attached runs the TextChanged decoration once.
		/// </summary>
		private void CreateUserNameLabel() {
			if (!string.IsNullOrEmpty(Properties.Settings.Default.QatLayout)) {
				this.ribbonFastReporter.QatLayout = Properties.Settings.Default.QatLayout;
			}
			this.LblUserName.ItemAlignment = eItemAlignment.Far;
			this.LblUserName.SymbolSize = 12.0f;
			this.LblUserName.Click += LblUserName_Click;
			this.LblUserName.TextChanged += LblUserName_TextChanged;
			this.LblUserName.Tag = Properties.Settings.Default.TestFlow_PurchaseLicenseURL;
			this.LblUserName.Width = 300;
			this.LblUserName.TextAlignment = StringAlignment.Far;
			this.LblUserName.Text = Properties.Resources.TestFlow_LoginText;
			this.AddUserNameLabel();
		}

		/// <summary>
		/// Reacts only while the label contains the login text (ignoring case). Exchange mode opens
		/// the welcome screen; otherwise TestFlow login runs and the view and files window are
		/// refreshed for the current measurement selection.
		/// </summary>
		private void LblUserName_Click(object sender, EventArgs e) {
			if (LblUserName.Text.ToLowerInvariant().Contains(Properties.Resources.TestFlow_LoginText.ToLowerInvariant())) {
				if (Properties.Settings.Default.DORLEREX_Exchange_Mode) {
					this.DisplayWelcomeScreen();
				} else {
					this.TestFlowLogIn();
					this.fastReporterHaService.GetService<IHaViewControllerServices>().Refresh(fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements);
					this.fastReporterHaService.GetService<FilesWindow>().SetSelectedFiles(fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements);
				}
			}
		}

		/// <summary>
		/// The handler assigns label.Text itself, which would raise TextChanged again, so it
		/// detaches first and reattaches at the end. Logout text becomes the login text. Login text
		/// gains " -  " plus starter mode when TestFlow is logged in. A user name U becomes "U -  "
		/// plus the plan name, or "U (" plus the workspace name and ")" under Exchange.
		/// </summary>
		private void LblUserName_TextChanged(object sender, EventArgs e) {
			this.LblUserName.TextChanged -= LblUserName_TextChanged;
			LabelItem label = (LabelItem)sender;
			if (LblUserName.Text.ToLowerInvariant().Contains(Properties.Resources.TestFlow_LogOutButton.ToLowerInvariant())) {
				label.Text = Properties.Resources.TestFlow_LoginText;
			} else if (LblUserName.Text.ToLowerInvariant().Contains(Properties.Resources.TestFlow_LoginText.ToLowerInvariant())) {
				label.Text = Properties.Settings.Default.TestFlow_IsLogIn ? label.Text + " -  " + Properties.Resources.TestFlow_StarterMode : label.Text;
			} else if (Properties.Settings.Default.TestFlow_IsLogIn) {
				label.Text = label.Text + " -  " + TestFlowActivation.TestFlowUserPlan.planDisplayName;
			} else if (Properties.Settings.Default.DORLEREX_Exchange_IsLoggedIn) {
				label.Text = label.Text + " (" + DorlerexExchangeLoginManager.CurrentUser.WorkSpace.DisplayName + ")";
			}

			// Underlined only when the final text equals LoginText ignoring case; any other text
			// uses the regular 9-point font.
			label.Font = label.Text.ToLowerInvariant().Equals(Properties.Resources.LoginText.ToLowerInvariant()) ? new Font(this.Font.Name, 9.0F, FontStyle.Underline) : new Font(this.Font.Name, 9.0F, FontStyle.Regular);
			LblUserName.Tooltip = label.Text;
			//refresh the caption label or else it overlaps the ribbon.
			var captionItems = ribbonFastReporter.RibbonStrip.GetItems("", typeof(SystemCaptionItem));
			((SystemCaptionItem)captionItems[captionItems.Count - 1]).Parent.Refresh();
			// Reattached only after all changes, so later assignments are decorated again.
			this.LblUserName.TextChanged += LblUserName_TextChanged;
		}
		#endregion
	}
}
