/*
 * Part of the main ribbon window: it wires mouse and tab events of the docking bars, builds the
 * ElvoNix user label with its context menu and login state, assigns ribbon icons, and drives two
 * timers: one that re-checks ElvoNix login and offers a browser refresh, and one that reloads
 * files from an auto-refresh folder. Most handlers resolve collaborators such as ViewController,
 * FeatureController and the dock windows from the shared service container at call time.
 * HandleDockEvents and SetElvoNixSettings each only add handlers, so calling either twice would
 * make every event fire its handler twice. Label visibility and text follow ECInformation's
 * logged-in and logged-out events.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos.Log;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.LogMessages;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.ContractLayer.Services;
using Ralsanex.FastReporter.ContractLayer.Concrete;
using Ralsanex.FastReporter.BL.MeasurementDetachedObjects;
using Ralsanex.FastReporter.Instrument.HwManager;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Otdr.Common;
using Ralsanex.FastReporter.HostApplication.Loader;
using DevComponents.DotNetBar;
using System.Drawing;
using Ralsanex.FastReporter.BL.WebBrowser;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Controls;
using System.Xml.Serialization;
using Ralsanex.FastReporter.Common.Utility;
using DevComponents.DotNetBar.Ribbon;
using Newtonsoft.Json;
using Ralsanex.FastReporter.Common.Json;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.ContractLayer.Concrete.Commands;
using Ralsanex.FastReporter.Instrument.Instances;
using Ralsanex.FastReporter.Instrument.Services.Interfaces;
using Ralsanex.FastReporter.Instrument.GpibManager;
using Ralsanex.FastReporter.Common.Brand;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.TestFlow.JobManager.Client;
using Ralsanex.TestFlow.MTR.Manager.Calc;
using System.Data.SQLite;
using System.Security.Cryptography;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.ElvoNix.UI;
using System.Security.Cryptography.X509Certificates;
using Ralsanex.FastReporter.OtdrPlug.Common;
using Ralsanex.FastReporter.ElvoNix.Base;
using DevComponents.DotNetBar.Metro;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ElvoNix;
using Ralsanex.FastReporter.ElvoNix.ContractLayer.Data;
using Ralsanex.FastReporter.Common;

namespace Ralsanex.FastReporter.HostApplication {
	internal partial class MainForm : DevComponents.DotNetBar.RibbonForm {

		/// <summary>
		/// Subscribes the three bars and six dock items to one shared MouseDown handler; tab change
		/// and tab close on barLeft and barResult are routed to the barRight handlers, while
		/// barRight itself only gets the MouseDown subscription here.
		/// </summary>
		private void HandleDockEvents() {
			this.barRight.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.barLeft.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.barResult.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.barLeft.DockTabChange += new DevComponents.DotNetBar.DotNetBarManager.DockTabChangeEventHandler(this.barRight_DockTabChange);
			this.barLeft.DockTabClosed += new DevComponents.DotNetBar.DockTabClosingEventHandler(this.barRight_DockTabClosed);
			this.barResult.DockTabChange += new DevComponents.DotNetBar.DotNetBarManager.DockTabChangeEventHandler(this.barRight_DockTabChange);
			this.barResult.DockTabClosed += new DevComponents.DotNetBar.DockTabClosingEventHandler(this.barRight_DockTabClosed);
			this.dockContainerItemFileWindow.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.dockContainerItemIdentifier.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.dockContainerItemMatchedFile.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.dockContainerItemMeasurement.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.dockContainerItemResult.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
			this.dockContainerItemElvoNix.MouseDown += new MouseEventHandler(Bar_MouseDown);
		}
		
		/// <summary>
		/// A single click focuses the clicked dock item or bar and then refreshes the Edit menu; a
		/// double click floats a dock item. Click counts other than 1 and 2 do nothing, and any
		/// exception from either branch is caught here and not rethrown.
		/// </summary>
		private void Bar_MouseDown(object sender, MouseEventArgs e) {
			try {
				if (e.Clicks == 1) {
					// The sender can be either a DockContainerItem or a Bar, because both kinds
					// are subscribed in HandleDockEvents; the item cast is tried first.
					DockContainerItem DockContainerItem = sender as DockContainerItem;
					if (DockContainerItem != null) {
						DockContainerItem.Focus();
					} else {
						Bar Bar = sender as Bar;
						if (Bar != null) {
							Bar.Focus();
						}
					}
					// NONE is kept when GetEditFeatures returns null, so the Edit menu is still
					// updated, just with no editable feature.
					EditableFeatureType editableFeature = EditableFeatureType.NONE;
					IEditFeatures editFeatures = this.GetEditFeatures(null);
					if (editFeatures != null) {
						editableFeature = editFeatures.EditableType;
					}
					this.fastReporterHaService.GetService<ViewController>().UpdateEditMenuItems(editableFeature);
				} else if (e.Clicks == 2) {
					DockContainerItem DockContainerItem = sender as DockContainerItem;
					if (DockContainerItem != null) {
						// Floats the item a quarter of the form's size in from its top-left
						// corner, plus 200 pixels on each axis; a form at (100, 50) sized 800x600
						// gives (100+200+200, 50+150+200) = (500, 400).
						this.dotNetBarManager1.Float(DockContainerItem, Point.Add(new Point(this.Location.X + this.Size.Width / 4, this.Location.Y + this.Size.Height / 4), new Size(200, 200)));
					}
				}
			} catch {

			}
		}

		/// <summary>
		/// Builds a context menu with a settings item and a logout item and attaches it to the user
		/// label, subscribes to the singleton ECInformation login and logout events, then either
		/// logs in with stored credentials or forces a logout. Subscribing before the login attempt
		/// lets a logged-in event raised during that attempt reach MainForm_EcLoggedIn.
		/// </summary>
		private void SetElvoNixSettings() {
			ecContextMenu = new ContextMenuStrip();
			ecSettingsToolStrip = new ToolStripMenuItem()
			{
				Text = Properties.Resources.ElvoNix_Settings
			};
			logOutToolStrip = new ToolStripMenuItem()
			{
				Text = Properties.Resources.LogoutButton
			};

			//create first menu item
			ecContextMenu.Items.Add(ecSettingsToolStrip);
			ecSettingsToolStrip.Click += EcSettingsToolStripClick;
			//create second menu item
			ecContextMenu.Items.Add(logOutToolStrip);
			logOutToolStrip.Click += LogOutToolStripClick;

			lblEcUsername.ContextMenuStrip = ecContextMenu;

			ElvoNix.Services.ECInformation.GetInstance().EcLoggedIn += MainForm_EcLoggedIn;
			ElvoNix.Services.ECInformation.GetInstance().EcLoggedOut += MainForm_EcLoggedOut;

			lblEcUsername.MouseClick += lblEcUsername_MouseClick;
			lblEcUsername.VisibleChanged += lblEcUsername_VisibleChanged;

			//Login with already logged in credentials
			if (Properties.Settings.Default.ECAutomaticLogin && generalProjectProperties.EcRememberCredentialsSelectedValue)
			{
				// Automatic login happens only when both the application setting and the
				// remember-credentials choice are on; the stored password is decrypted with
				// CipherUtility before it is passed to the login call.
				string strPassword = CipherUtility.Decrypt<TripleDESCryptoServiceProvider>(generalProjectProperties.EcPasswordSelectedValue, "password", "salt");
				bool loginstatus;
				Elvonixutilities.LogInElvoNix(generalProjectProperties.EcUsernameSelectedValue, strPassword, generalProjectProperties.EcUrlSelectedValue, FastReporterHaServices.CreateInstance().GetService<MainForm>(),out loginstatus);
			}
			else
			{
				// In every other case an explicit logout is performed, so the session state
				// matches the decision not to log in automatically.
				AuthenticationService authenticationservice = new AuthenticationService();
				authenticationservice.Logout();
            }
			
		}

		/// <summary>
		/// Header and body of the Graphics button's super tooltip get the same text, and the
		/// tooltip is re-registered on btnGraphics so the new text is used.
		/// </summary>
		public void UpdateGraphicsToolTip(string tooltip) {
			btnGraphicsTooltipInfo.HeaderText = tooltip;
			btnGraphicsTooltipInfo.BodyText = tooltip;
			superTooltip1.SetSuperTooltip(btnGraphics, this.btnGraphicsTooltipInfo);
		}
		/// <summary>
		/// On a physical PC the Support buttons get 24x24 images and the Edition and Project
		/// buttons get explicit 16x16 images; otherwise Support buttons use 16x16 and the Edition
		/// and Project buttons use the overload without a size. The find, sort and clipboard
		/// buttons, and btnGraphics, get the same call in both cases.
		/// </summary>
		private void SetIcons() {
			// File Options
			IconManager.UpdateImages(ribBtnNew, "File_New.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnOpen, "folder_open.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnClose, "close.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnSave, "save.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnSaveAs, "save_as.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(this.rbnBtnImport, "document-import.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(this.rbnBtnExport, "document-export.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnSetReferenceFile, "document-favorite.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnPrint, "print.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnOption, "application-gear.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnSupport, "user-info.png", IconManager.IconSize.SIZE16x16);
			IconManager.UpdateImages(ribBtnExit, "close_window.png", IconManager.IconSize.SIZE16x16);

			// Support Options
			if (PlatformDetectionService.GetInstance().OnPhysicalPc) {
				IconManager.UpdateImages(ribBtnSupportActivateTrail, "Trial.png", IconManager.IconSize.SIZE24x24);
				IconManager.UpdateImages(ribBtnSupportRenewTrail, "TrialMore.png", IconManager.IconSize.SIZE24x24);
				IconManager.UpdateImages(ribBtnSupportFR, "info.png", IconManager.IconSize.SIZE24x24);
				IconManager.UpdateImages(ribBtnSupportHelp, "help.png", IconManager.IconSize.SIZE24x24);
				IconManager.UpdateImages(ribBtnSupportCheckForUpdate, "application-update.png", IconManager.IconSize.SIZE24x24);
				IconManager.UpdateImages(ribBtnSupportTechnicalSupport, "internet_grey-info.png", IconManager.IconSize.SIZE24x24);
				IconManager.UpdateImages(ribBtnSupportAnalyticsData, "Analytics Data.png", IconManager.IconSize.SIZE24x24);
				IconManager.UpdateImages(ribBtnSupportUSBDongle, "Install FR USB Dongle Driver.png", IconManager.IconSize.SIZE24x24);

				// Edition Options
				IconManager.UpdateImages(ribBtnSelectAll, "select_all.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBtnInvertSelected, "select_invert.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBtnSamePassFailStatus, "documents-ok.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBtnSameIdentifiers, "documents-info.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBtnSameType, "documents-sameType.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBtnSameDate, "documents-sameDate.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBtnFindSelect, "select.png");
				IconManager.UpdateImages(this.ribBtnFindOptions, "Options Find.png");
				IconManager.UpdateImages(this.ribBtnAutoDocumentation, "document_text-edit.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBtnDuplicateMeasurementTool, "types-warn.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.ribBTnApplySortToOtherWindows, "sort-windows.png");

				// Project Options
				IconManager.UpdateImages(this.ribBtnSettings, "settings_options.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.btnSaveFile, "save.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(this.btnOpenUserFile, "folder_open.png", IconManager.IconSize.SIZE16x16);

				// View Options
				IconManager.UpdateImages(this.btnGraphics, "Web browser.png", IconManager.IconSize.SIZE16x16);
			} else {
				IconManager.UpdateImages(ribBtnSupportActivateTrail, "Trial.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(ribBtnSupportRenewTrail, "TrialMore.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(ribBtnSupportFR, "info.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(ribBtnSupportHelp, "help.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(ribBtnSupportCheckForUpdate, "application-update.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(ribBtnSupportTechnicalSupport, "internet_grey-info.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(ribBtnSupportAnalyticsData, "Analytics Data.png", IconManager.IconSize.SIZE16x16);
				IconManager.UpdateImages(ribBtnSupportUSBDongle, "Install FR USB Dongle Driver.png", IconManager.IconSize.SIZE16x16);


				// Edition Options
				IconManager.UpdateImages(ribBtnSelectAll, "select_all.png");
				IconManager.UpdateImages(this.ribBtnInvertSelected, "select_invert.png");
				IconManager.UpdateImages(this.ribBtnSamePassFailStatus, "documents-ok.png");
				IconManager.UpdateImages(this.ribBtnSameIdentifiers, "documents-info.png");
				IconManager.UpdateImages(this.ribBtnSameType, "documents-sameType.png");
				IconManager.UpdateImages(this.ribBtnSameDate, "documents-sameDate.png");
				IconManager.UpdateImages(this.ribBtnFindSelect, "select.png");
				IconManager.UpdateImages(this.ribBtnFindOptions, "Options Find.png");
				IconManager.UpdateImages(this.ribBtnAutoDocumentation, "document_text-edit.png");
				IconManager.UpdateImages(this.ribBtnDuplicateMeasurementTool, "types-warn.png");
				IconManager.UpdateImages(this.ribBTnApplySortToOtherWindows, "sort-windows.png");

				// Project Options
				IconManager.UpdateImages(this.ribBtnSettings, "settings_options.png");
				IconManager.UpdateImages(this.btnSaveFile, "save.png");
				IconManager.UpdateImages(this.btnOpenUserFile, "folder_open.png");

				// View Options
				IconManager.UpdateImages(this.btnGraphics, "Web browser.png", IconManager.IconSize.SIZE16x16);
			}

			IconManager.UpdateImages(this.ribBtnSelection, "select.png");
			IconManager.UpdateImages(this.ribBtnCut, "clipboard_cut.png");
			IconManager.UpdateImages(this.ribBtnFindAndReplace, "Replace.png");
			IconManager.UpdateImages(ribBtnCopy, "clipboard_copy.png");
			IconManager.UpdateImages(ribBtnPaste, "clipboard_paste.png");
			IconManager.UpdateImages(ribBtnDelete, "trash_bin.png");
			IconManager.UpdateImages(this.ribBtnApplyFilesSort, "sort-files.png");
			IconManager.UpdateImages(this.ribBtnApplyMeasurementSort, "sort-measurements.png");

			// Output Options
			string toolTip = (GraphWindowMode.WebPage == FastReporterHaServices.CreateInstance().GetService<GraphForm>().GraphicWindowMode) ?
								Ralsanex.FastReporter.HostApplication.Properties.Resources.DisplayGraphic :
								Ralsanex.FastReporter.HostApplication.Properties.Resources.DisplayWebpage;

			UpdateGraphicsToolTip(toolTip);
		}

		/// <summary>
		///  Fix to avoid flashing of main form when the browser window
		/// </summary>
		protected override void OnValidated(EventArgs e) {
			// The base handler runs first; afterwards the five dock windows are validated in a
			// fixed order: measurements, identifiers, files, matched files, results.
			base.OnValidated(e);
			MeasurementsWindow measurementWindow = fastReporterHaService.GetService<MeasurementsWindow>();
			IdentifierWindow identifierWindow = fastReporterHaService.GetService<IdentifierWindow>();
			FilesWindow filesWindow = fastReporterHaService.GetService<FilesWindow>();
			MatchedFilesWindow matchedFilesWindow = fastReporterHaService.GetService<MatchedFilesWindow>();
			ResultWindow resultWindow = fastReporterHaService.GetService<ResultWindow>();
			measurementWindow.ValidateChildren();
			identifierWindow.ValidateChildren();
			filesWindow.ValidateChildren();
			matchedFilesWindow.ValidateChildren();
			resultWindow.ValidateChildren();
		}

		/// <summary>
		/// Read whenever the window handle is created; the extended-style bit is ORed onto the base
		/// value, so all styles the base class sets are kept.
		/// </summary>
		protected override CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x02000000;
				return cp;
			}
		}

		/// <summary>
		/// Width in pixels of the text drawn in the control's font, measured with TextRenderer's
		/// default single-line formatting.
		/// </summary>
		public int GetTextWidth(Control control, string text) {
			// Calculate Control Text width
			return TextRenderer.MeasureText(text, control.Font).Width;
		}

		/// <summary>
		/// Returns a direct child of the given control whose bounds intersect another child's
		/// bounds, or null when there are no children or no overlaps. A control is yielded once per
		/// sibling it overlaps, and the loop keeps the last one yielded.
		/// </summary>
		public Control GetOverlapedControls(Control control) {
			Control useControl = null;

			//https://stackoverflow.com/a/33839096          
			var parent = from item in control.Controls.Cast<Control>()
						 select new { item, rectangle = new Rectangle(item.Left, item.Top, item.Width, item.Height) };

			//find and select controls which overlaps with each other. https://stackoverflow.com/a/4446828
			var result = from a in parent
						 from sr in (from ctrl in control.Controls.Cast<Control>() where ctrl != a.item select new Rectangle(ctrl.Left, ctrl.Top, ctrl.Width, ctrl.Height))
						 where a.rectangle.IntersectsWith(sr)
						 select a.item;

			//assign overlaped controls
			foreach (Control c in result) {
				// With children A, B, C where only A and B intersect, the sequence is A then B, so
				// B is returned.
				useControl = c;
			}

			return useControl;
		}

		private void LogOutToolStripClick(object sender, EventArgs e) {
			// Delegates logout to the ElvoNix service, passing true.
			fastReporterHaService.GetService<IElvoNixServices>().LogOut(true);
		}

		private void EcSettingsToolStripClick(object sender, EventArgs e) {
			EcSettingsToolStripOperation();
		}

		/// <summary>
		/// In trial mode the activate-features dialog is shown, with the trial-expired flag,
		/// instead of the settings; otherwise GeneralProperties is created with 3, stored in
		/// generalProjectProp, and shown modally with this form as owner.
		/// </summary>
		private void EcSettingsToolStripOperation() {
			FeatureController featureController = this.fastReporterHaService.GetService<FeatureController>();
			if (featureController.Mode == FeatureController.MODE.TRIAL) {
				ActivateFeaturesMessageDialog activateFeaturesMessageBox = new ActivateFeaturesMessageDialog(this.fastReporterHaService.GetService<FeatureController>().IstrialExpired);
				activateFeaturesMessageBox.ShowMessage();
			} else {
				generalProjectProp = new GeneralProperties(3);
				generalProjectProp.ShowDialog(this);
			}
		}

		private void lblEcUsername_VisibleChanged(object sender, EventArgs e)
		{
			// Runs on every visibility change of the label, in either direction, so the menu
			// cannot stay open while the label is hidden or reshown.
			ecContextMenu.Close();
		}
		/// <summary>
		/// When auto-refresh is disabled the timer stops itself. When enabled, a login is checked
		/// first: if not logged in, a login dialog is shown only when automatic login is on and
		/// credentials are not remembered, and every other not-logged-in case is treated as Cancel.
		/// Any result other than Cancel, including being logged in already, leads to a yes/no
		/// warning, and Yes refreshes the ElvoNix browser.
		/// </summary>
		private void ECAutoRefreshTimer_Tick(object sender, EventArgs e)
        {
			if (ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>().ECAutoRefreshEnable)
			{
				var authenticationservice = new AuthenticationService();
				var loginresult = DialogResult.OK;
				// Login status is compared as the exact string "Logged In"; any other text counts
				// as logged out.
				if (!authenticationservice.GetLoginStatus().Equals("Logged In"))
				{
					if (Properties.Settings.Default.ECAutomaticLogin && !generalProjectProperties.EcRememberCredentialsSelectedValue)
					{

						// The timer is stopped around the modal dialog so further ticks cannot
						// open more dialogs while it is shown; the form is disposed right after it
						// closes.
						EcAutoRefreshTimer.Stop();
						var ecLoginForm = new ECLoginForm();
						loginresult = ecLoginForm.ShowDialog(this);
						ecLoginForm.Dispose();
						EcAutoRefreshTimer.Start();
					}
					else
					{
						loginresult = DialogResult.Cancel;
					}
				}

				if (loginresult != DialogResult.Cancel)
				{
					// Stopped for the same reason while the warning box is open; it is restarted
					// whether the user answers Yes or No.
					EcAutoRefreshTimer.Stop();
					var noteUserNotRefreshed = Properties.Resources.ECAutoRefreshWarning_Message;
					var autoRefreshWarning = MessageBox.Show(this, noteUserNotRefreshed, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (autoRefreshWarning == DialogResult.Yes)
					{
						fastReporterHaService.GetService<EcBrowserWindow>().UpdateEcBroser();
					}
					EcAutoRefreshTimer.Start();
				}
			}
            else
            {
				EcAutoRefreshTimer.Stop();
            }
		}

		/// <summary>
		/// Get-only auto property, so it can only be assigned in a constructor or initializer of
		/// MainForm.
		/// </summary>
		public Timer EcAutoRefreshTimer { get; }
		/// <summary>
		/// Hides the icon and the label and resets the label text with the stored user name, so the
		/// next time it is made visible it already holds text.
		/// </summary>
		private void MainForm_EcLoggedOut(object sender, EventArgs e)
		{
			pictureBox1.Visible = false;
			lblEcUsername.Visible = false;
			lblEcUsername.Text = Properties.Resources.ECConnectedLabel + "(" + generalProjectProperties.EcUsernameSelectedValue + ")";
		}
		
		/// <summary>
		/// Only a left click acts, and only when the ViewECBrowserWindow1 setting is on.
		/// </summary>
		private void lblEcUsername_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && Properties.Settings.Default.ViewECBrowserWindow1)
			{
				EcBrowserWindow ecBrowserWindow = fastReporterHaService.GetService<EcBrowserWindow>();
				// In the Tab, Border, Auto or Floating state the browser window is reparented into
				// the main dock panel, filled, made borderless and shown; in any other state the
				// ViewController shows it with a checked state.
				if (ecBrowserWindow.DotNetBarDockForm.BarState == eBarState.Tab || ecBrowserWindow.DotNetBarDockForm.BarState == eBarState.Border || ecBrowserWindow.DotNetBarDockForm.BarState == eBarState.Auto || ecBrowserWindow.DotNetBarDockForm.BarState == eBarState.Floating)
				{
					panelDockContainerMain.Controls.Add(ecBrowserWindow);
					barMain.Controls.Add(panelDockContainerMain);
					ecBrowserWindow.Dock = DockStyle.Fill;
					ecBrowserWindow.FormBorderStyle = FormBorderStyle.None;
					ecBrowserWindow.Show();
				}
				else
				{
					FastReporterHaServices.CreateInstance().GetService<ViewController>().ShowEcBrowserWindow(CheckState.Checked);
				}
			}
		}
		#region ElvoNixMenuItem

		/// <summary>
		/// Update Dorlerex connect login information 
		/// </summary>
		private void MainForm_EcLoggedIn(object sender, ECInformation.EcLoggedInEventArgs e) {
			// Forwards the user name carried by the event.
			UpdateEcLoginInformation(e.UserName);
		}

		/// <summary>
		/// Does nothing while ECInformation has no authentication token, so the label keeps its
		/// current text and visibility. With a token and user name user1, the label shows
		/// ECConnectedLabel followed by " (user1)".
		/// </summary>
		internal void UpdateEcLoginInformation(string userName) {
			if (ECInformation.GetInstance().AuthenticationToken != null) {
				pictureBox1.Visible = true;
				lblEcUsername.Visible = true;
				lblEcUsername.Text = Properties.Resources.ECConnectedLabel + " (" + userName + ")";
            }
        }

        #endregion
        /// <summary>
        /// A changed path stops the idle timer, marks its Tag as "Stopped", clears the exclusion
        /// list and reloads files from the new folder at once; in every case the timer then gets
        /// the event's interval and is enabled.
        /// </summary>
        private void AutoRefreshPath_AutoRefreshChanged(object sender, AutoRefreshEventArgs e)
        {
            if (e.IsPathChanged)
            {
                TimerIdle.Stop();
                TimerIdle.Tag = "Stopped";
                ExcludedListDuringAutoRefresh.Clear();
                LoadFilesFromAutoRefreshFolder(true);
            }
            if (TimerIdle != null)
            {
                // A Windows Forms timer rejects an interval of zero or less, so the event must
                // carry a positive interval.
                TimerIdle.Interval = e.Interval;
                TimerIdle.Enabled = true;
            }
        }

        private void timerIdle_Tick(object sender, EventArgs e)
        {
            // Each tick reloads the auto-refresh folder with the same argument used after a path
            // change.
            LoadFilesFromAutoRefreshFolder(true);
        }

        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
           
        }
    }
}
