/*
 * Provides the OLM plug-in's view-controller service, which the host calls to build result tab
 * pages, supply the OLM tool strip, ribbon tab and job-validator super tab, and add OLM entries to
 * the files, measurement and identifier window context menus. Most decisions depend on whether the
 * current selection holds only OLM or BDR measurements, as reported by OlmFileProcessing. The
 * Enabled and Visible state of the menu items is recomputed from ServiceRepository's selected
 * measurements each time a menu opens or the ribbon refreshes. BuildPages and UpdatePages both
 * clear and refill one shared list of tab pages. Toolbar location and visibility persist through
 * the plug-in's Settings. Creating a new configuration copies the OlmData element of the default
 * project template into a chosen file, renames its test name and loads the file into the files
 * window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OLMPlug.UI;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.OlmPlug
{
	internal sealed class ViewControllerServices : IViewControllerServices
	{
		/// <summary>
		/// Created lazily by AddAnalyzeMenuItem and then reused, so the measurement window menu can
		/// be checked for this exact instance before it is added again.
		/// </summary>
		private ToolStripMenuItem analyzeItem;
		/// <summary>
		/// Set by GetOlmToolStrip. ReStoreToolStripData leaves the toolbar alone while this is
		/// still null, and SaveToolStripData then only saves the settings.
		/// </summary>
		private ToolStrip toolStripOlm;
		/// <summary>
		/// Replaced with a new instance on every GetSuperTab call.
		/// </summary>
		internal JobValidatorOlmTab JobValidatorSuperTab;
		/// <summary>
		/// Created on first use by BuildSummaryAndThresholdTabPages and kept for later builds.
		/// UpdatePages does not use this field; it looks the page up in the result window instead.
		/// </summary>
		private OlmSummaryTabPage olmSummaryTabPage;
		/// <summary>
		/// Same lifetime as olmSummaryTabPage: built once by BuildSummaryAndThresholdTabPages, then
		/// reused.
		/// </summary>
		private ThresholdsTabPage olmThresholdsTabPage;
		/// <summary>
		/// Reassigned when it is created for the files window and again when it is looked up by
		/// name as that menu opens, so afterwards it refers to the item actually in the menu.
		/// </summary>
		private ToolStripMenuItem globalPassFailContextmenuItem;
		/// <summary>
		/// Holds the same strip as toolStripOlm once GetOlmToolStrip has run. GetToolStrips uses it
		/// to return the existing strip instead of building a second one.
		/// </summary>
		private ToolStrip olmToolStrip;
		private ToolStripMenuItem applyConfigurationContextmenuItem;
		private ToolStripMenuItem createBidirectionalFileContextmenuItem;

		/// <summary>
		/// The setter saves the settings at once, so a new size and location survive a restart
		/// without a separate SaveToolStripData call.
		/// </summary>
		public System.Drawing.Rectangle DockFormSizeAndLocation
		{
			get
			{
				return Properties.Settings.Default.StandardOTDRViewSizeandLocation;
			}
			set
			{
				Properties.Settings.Default.StandardOTDRViewSizeandLocation = value;
				Properties.Settings.Default.Save();
			}
		}

		/// <summary>
		/// False while a virtual BDR message is displayed. In that case BuildPages creates no
		/// activity bar of its own and returns before the closing step.
		/// </summary>
		public bool HandleActivityBarByPlug
		{
			get
			{
				return !OlmFileProcessing.IsVirtualBdrMsgDisplay;
			}
		}

		/// <summary>
		/// Both measurement kinds are reported as unsupported, which is why
		/// ShowMainMeasurementDialog and ShowReferenceMeasurementDialog below have empty bodies.
		/// </summary>
		public bool IsMainMeasurementSupported
		{
			get
			{
				return false;
			}
		}

		public bool IsReferenceMeasurementSupported
		{
			get
			{
				return false;
			}
		}

		public void ShowMainMeasurementDialog()
		{
		}

		public void ShowReferenceMeasurementDialog()
		{
		}

		/// <summary>
		/// Visible doubles as the guard against subscribing twice. A button that is already visible
		/// is treated as wired and left untouched; a hidden one gets the click handler and is then
		/// shown.
		/// </summary>
		public void AddNewConfigFileEventHandler(ButtonItem configButton)
		{
			if (configButton.Visible)
			{
				return;
			}
			configButton.Click += ConfigButton_Click;
			configButton.Visible = true;
		}

		private void ConfigButton_Click(object sender, EventArgs e)
		{
			NewConfigurationMenuItem_Click();
		}

		/// <summary>
		/// In the full edition this offers a save dialog for a new .iolmcfg file; in any other
		/// edition mode it only shows the activation dialog. Overwrite prompting and name
		/// validation are switched off on the dialog because SaveAsFileDialog_FileOk performs those
		/// checks itself.
		/// </summary>
		internal void NewConfigurationMenuItem_Click()
		{
			if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
			{
				SaveFileDialog saveAsFileDialog = new SaveFileDialog
				{
					RestoreDirectory = false,
					CheckFileExists = false,
					Filter = iOLM.Properties.Resources.OLMConfigurationFile + "(*.iolmcfg)|*.iolmcfg",
					CheckPathExists = false,
					OverwritePrompt = false,
					ValidateNames = false,
					AddExtension = true,
					Title = Common.Properties.Resources.SaveAs
				};
				// Finishes the dialog setup, shows the dialog, creates the file and loads it.
				// Nothing else runs in this method after that call.
				SetSaveAsDialogSettings(saveAsFileDialog);
				return;
			}
			ActivateFeaturesMessageDialog activateFeaturesDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
			activateFeaturesDialog.ShowMessage();
		}

		/// <summary>
		/// Checking the ribbon tab item is what brings the OLM tab to the front of the ribbon.
		/// </summary>
		public void ActivateMeasurementTab()
		{
			OlmRibbonTab.GetRibbonTab().Checked = true;
		}

		/// <summary>
		/// Rebuilds the shared tabPages list for the current selection. When the reference file is
		/// an OLM or BDR file, its first OLM or BDR measurement becomes the model's reference
		/// measurement; Find gives null if none matches. The model's selected elements, selected
		/// sections and main measurement are reset before any page is built.
		/// </summary>
		public List<TabPage> BuildPages(List<IMeasurement> measurements, ITabPage page)
		{
			ActivityBar activityBar = null;
			OlmBaseFileProcessing.GetOrderedMeasurements();
			if (HandleActivityBarByPlug)
			{
				// The activity bar is opened before the page building starts. At the end it is
				// closed only if a window handle was created for it.
				activityBar = new ActivityBar(iOLM.Properties.Resources.ActivityBarMessage);
			}
			if (ServiceRepository.FilesWindowServices.RefrenceFile != null)
			{
				if (ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "iOLM" ||
					ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "iOLM BDR")
				{
					ElementSectionManagementModel.CreateInstance().ReferenceMeasurement = ServiceRepository.FilesWindowServices.RefrenceFile.Measurements.Find(m => m.MeasurementType == "iOLM" || m.MeasurementType == "iOLM BDR");
				}
			}
			// Clears the previous selection so the new pages do not start with stale element or
			// section choices.
			ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList = null;
			ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedSectionList = null;
			ElementSectionManagementModel.CreateInstance().MainMeasurement = null;
			tabPages.Clear();
			// Only measurements whose data list exists but is empty are built here. A null
			// MeasurementData is skipped, and measurements that already hold data are not rebuilt.
			foreach (IMeasurement measurement in measurements.Where(measurement => measurement.MeasurementData != null && !(measurement.MeasurementData.Count > 0)))
			{
				measurement.BuildMeasurementData();
			}
			// A pure OLM/BDR selection gets the summary page, the thresholds page and, when the
			// link view can be shown, the element-and-section page. A configuration-type selection
			// gets only summary and thresholds. Any other selection gets no OLM pages, and the
			// list is returned empty.
			if (OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				if (measurements.Count > 0)
				{
					BuildSummaryAndThresholdTabPages(measurements, page);
				}

				if (OlmFileProcessing.CanLinkViewOrElementTabPageDisplay())
				{
					var etab = ElementAndSectionTabManager.GetInstance().CreateTabPage();

					tabPages.Add(etab);
				}
			}
			else if (ServiceRepository.MeasurementWindowServices.SelectedType == iOLM.Properties.Resources.MeasurementTypeIOLM_Config && measurements.Count > 0)
			{
				BuildSummaryAndThresholdTabPages(measurements, page);
			}

			// Menu entries are added after the pages are built. Both helpers apply the same
			// OLM-only test and return early when restricted functions are hidden.
			AddAnalyzeMenuItem();
			AddOlmMenuForIdentifierMeasurementView();
			if (!HandleActivityBarByPlug)
			{
				return tabPages;
			}

			// Closing the activity bar is best-effort. Any failure is swallowed, so the built
			// pages are still returned.
			try
			{
				if (activityBar.Handle != IntPtr.Zero)
				{
					activityBar.Close();
					activityBar.Dispose();
				}
			}
			catch
			{
				// ignored
			}

			return tabPages;
		}

		/// <summary>
		/// Reuses the cached summary and thresholds pages. Each page gets new data only when it is
		/// the page passed in; otherwise it keeps its current content and is just added to the list
		/// again.
		/// </summary>
		private void BuildSummaryAndThresholdTabPages(List<IMeasurement> measurements, ITabPage page)
		{
			if (olmSummaryTabPage == null)
			{
				olmSummaryTabPage = new OlmSummaryTabPage(measurements);
			}

			if (page is OlmSummaryTabPage)
			{
				olmSummaryTabPage.UpdateTabPage(measurements);
			}

			if (olmSummaryTabPage != null)
			{
				tabPages.Add(olmSummaryTabPage);
			}

			if (olmThresholdsTabPage == null)
			{
				olmThresholdsTabPage = new ThresholdsTabPage(ServiceRepository.FastReporterHaService);
			}

			// The thresholds page receives the graph factory and the element page on every build,
			// so it always refers to the current instances.
			olmThresholdsTabPage.UpdateGraphFactory(OlmGraphFactory.GetInstance(), ElementAndSectionTabManager.GetInstance().GetTabPage());
			if (page is ThresholdsTabPage)
			{
				olmThresholdsTabPage.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
			}

			if (olmThresholdsTabPage != null)
			{
				tabPages.Add(olmThresholdsTabPage);
			}
		}

		/// <summary>
		/// Tears down the previous graph. A fiber view is closed and disposed, and a new fiber
		/// graph instance is created when more than one measurement is selected and all of them are
		/// OLM/BDR. When the old graph was a cable view, the target measurements are cleared
		/// instead. Finally the factory's graph, the model selection and the selected OLM
		/// measurement list are reset.
		/// </summary>
		public void ClearAfterSelectionChanged()
		{
			var factory = OlmGraphFactory.GetInstance();
			var graph = factory.GetGraph();
			if (graph is OlmFiberView fiberView)
			{
				fiberView.Close();
				fiberView.Dispose();
			}

			if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1 && OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				OlmFiberView.CreateGraphInstance();
			}

			if (graph is OlmCableView)
			{
				TargetMeasurementUtility.TargetMeasurements = null;
			}

			factory.ClearGraph();
			elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, null, null);
			OlmBaseFileProcessing.SelectedOlmMeasurements.Clear();
		}

		/// <summary>
		/// Returns null when restricted functions are hidden. Otherwise it returns only the items
		/// not yet present in the files window menu, matched by Name, so a repeated call yields an
		/// empty list. New items start disabled, and DockWindowContextMenu_Opening sets their state
		/// each time the menu opens.
		/// </summary>
		public List<ToolStripMenuItem> GetFileWindowContextMenu(List<IMeasurement> measurements)
		{
			List<ToolStripMenuItem> menulist = null;
			if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
			{
				menulist = new List<ToolStripMenuItem>();
				if (!ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"))
				{
					globalPassFailContextmenuItem = new ToolStripMenuItem(
						iOLM.Properties.Resources.GlobalPassFailStatus)
					{
						Enabled = false, Visible = false, Name = "iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"
					};
					globalPassFailContextmenuItem.Click -= ShowGlobalPassFailItem_Click;
					ServiceRepository.FilesWindowServices.DockWindowContextMenu.Opening += DockWindowContextMenu_Opening;
					menulist.Add(globalPassFailContextmenuItem);
				}

				if (!ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey(
						"Apply configuration"))
				{
					applyConfigurationContextmenuItem = new ToolStripMenuItem(
						iOLM.Properties.Resources.APPLY_CONFIGURATION_MENU_ITEM)
					{
						Enabled = false,
						Visible = false,
						Name = "Apply configuration"
					};
					applyConfigurationContextmenuItem.Click -= ApplyConfigurationFile_Click;
					ServiceRepository.FilesWindowServices.DockWindowContextMenu.Opening += DockWindowContextMenu_Opening;
					menulist.Add(applyConfigurationContextmenuItem);
				}
				if (!ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("Create bidirectional file"))
				{
					createBidirectionalFileContextmenuItem = new ToolStripMenuItem(iOLM.Properties.Resources.CreateBidirectionalFiles)
					{
						Enabled = false,
						Name = "Create bidirectional file"
					};
					// Unlike the other two items, this one is wired at once and not hidden here.
					// Whether it is enabled is left to OlmFileProcessing when the menu opens.
					createBidirectionalFileContextmenuItem.Click += OlmFileProcessing.createBidirFile_Click;
					ServiceRepository.FilesWindowServices.DockWindowContextMenu.Opening += DockWindowContextMenu_Opening;
					menulist.Add(createBidirectionalFileContextmenuItem);
				}
			}

			return menulist;
		}

		/// <summary>
		/// Proceeds only when basic mode allows the action for the current selection size, where
		/// more than one selected measurement counts as a multi-selection, and when the files hold
		/// raw data. The dialog opens only if thresholds from file are in use. After it closes,
		/// certification information is recomputed for every opened measurement, not only the
		/// selected ones.
		/// </summary>
		internal void ApplyConfigurationFile_Click(object sender, EventArgs e)
		{
			if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
					ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
			{
				return;
			}
			if (OlmFileProcessing.IsRawDataPresentInFile(false))
			{
				if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
						ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
				{
					return;
				}
				if (OlmProperties.CreateInstance().UseThresholdsFromFile)
				{
					ApplyConfigurationDialog applyConfigDialog = new ApplyConfigurationDialog(ServiceRepository.FastReporterHaService, true);
					applyConfigDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
					OlmFileProcessing.UpdateCertificationInformation(ServiceRepository.MeasurementWindowServices.OpenedMeasurements, true);
				}
				else
				{
					MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
						iOLM.Properties.Resources.CannotApplyConfigError_Message, Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(ServiceRepository.MainformService, iOLM.Properties.Resources.Message_RawDataNotPresent,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Runs on every opening of the files window menu, so each item reflects the selection at
		/// the moment the menu is shown.
		/// </summary>
		private void DockWindowContextMenu_Opening(object sender, CancelEventArgs e)
		{
			EnableChangeApplyConfigContextMenu();
			OlmFileProcessing.EnableCreateOlmBidirectionalFileMenu();
			EnableChangeGlobalPassFailContextMenu();
		}

		/// <summary>
		/// With no selection the item is hidden and disabled. Otherwise the item is read from the
		/// menu by name, and its handler is removed and then added back so repeated openings do not
		/// stack handlers. Its state comes from AreAllOlmMeasurements.
		/// </summary>
		private void EnableChangeGlobalPassFailContextMenu()
		{
			if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 0)
			{
				ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"].Visible = false;
				ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"].Enabled = false;
				return;
			}

			globalPassFailContextmenuItem =
				ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items[
					"iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"] as ToolStripMenuItem;

			if (globalPassFailContextmenuItem != null)
			{
				globalPassFailContextmenuItem.Click -= ShowGlobalPassFailItem_Click;
				var isEnable = true;
				var isVisible = true;
				AreAllOlmMeasurements(ref isEnable, ref isVisible);
				globalPassFailContextmenuItem.Visible = isVisible;
				globalPassFailContextmenuItem.Enabled = isEnable;
				globalPassFailContextmenuItem.Click += ShowGlobalPassFailItem_Click;
			}
		}

		/// <summary>
		/// The item is shown only when every selected measurement passes IsNonOlmFilePresent's
		/// test, and it is then enabled unless an unbalanced splitter measurement is selected. The
		/// click handler is always detached first and reattached only when the item is shown.
		/// </summary>
		private void EnableChangeApplyConfigContextMenu()
		{
			if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 0)
			{
				ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["Apply configuration"].Visible = false;
				ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["Apply configuration"].Enabled = false;
				return;
			}
			applyConfigurationContextmenuItem = ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["Apply configuration"] as ToolStripMenuItem;
			if (applyConfigurationContextmenuItem == null)
			{
				return;
			}
			applyConfigurationContextmenuItem.Click -= ApplyConfigurationFile_Click;
			if (!IsNonOlmFilePresent())
			{
				applyConfigurationContextmenuItem.Visible = true;
				applyConfigurationContextmenuItem.Enabled = !OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();
				applyConfigurationContextmenuItem.Click += ApplyConfigurationFile_Click;
			}
			else
			{
				applyConfigurationContextmenuItem.Visible = false;
				applyConfigurationContextmenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// A JOB file passes only when the measurement type is OLM or BDR; any other file must
		/// itself have the OLM or BDR file type. The JOB comparison ignores case, while the others
		/// are exact. The method returns true at the first measurement that fails and false for an
		/// empty selection.
		/// </summary>
		private static bool IsNonOlmFilePresent()
		{
			foreach (var measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
			{
				if (measurement.TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
				{
					if (measurement.MeasurementType.Equals("iOLM") || measurement.MeasurementType.Equals("iOLM BDR"))
					{
						continue;
					}
					else
					{
						return true;
					}
				}
				else if (!(measurement.TestFile.FileType == "iOLM" || measurement.TestFile.FileType == "iOLM BDR"))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the link-view control, or null when the link view cannot be shown or the graph
		/// reports that no graph is available. Size limits are checked as exceptions, and the catch
		/// block below cleans up and rethrows them.
		/// </summary>
		public Control GetImage(List<IMeasurement> measurements, bool keepZooming)
		{
			Control control = null;
			if (!OlmFileProcessing.CanLinkViewOrElementTabPageDisplay())
			{
				return null;
			}

			IOlmGraph graph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;
			var stateFlag = false;

			try
			{
				foreach (var measurement in measurements)
				{
					if (measurement is OlmBdrMeasurement)
					{
						// The reader object is cast according to the measurement kind. More than
						// 100 link elements, so 101 or more, sets the flag that raises the
						// element-count error below.
						stateFlag = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).LinkElements.Count > 100;
					}
					else
						stateFlag = ((OlmMeasurement)measurement.MeasurementReaderObject).LinkElements.Count > 100;
				}

				if (stateFlag)
				{
					throw new ArgumentException(Common.Properties.Resources.Message_Errorfor100orMoreElements);
				}

				// On a 32-bit system the view is built only for up to 600 selected OLM
				// measurements, and 601 or more raise an error. A 64-bit system has no limit here.
				if (Environment.Is64BitOperatingSystem)
				{
					UpdateView(graph);
				}
				else
				{
					if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count <= 600)
						UpdateView(graph);
					else
						throw new ArgumentException(iOLM.Properties.Resources.Message_Errorfor600orMorefiles);
				}

				if (graph.IsGraphAvailable)
				{
					control = graph as Control;
				}
			}
			catch (Exception)
			{
				// On any failure a cable graph rebuilds its link view, the selection and menu
				// states are reset, and the exception is rethrown so the caller sees the error.
				// The element-and-section page is removed unless the failure came from the
				// element-count check.
				var cableView = graph as OlmCableView;
				cableView?.CreateLinkView();
				elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, null, null);
				contextMenu.EnableDisableMenuItems();
				contextMenu.EnableDisableToolbarButtonsiOlm();
				if (!stateFlag)
				{
					ServiceRepository.ResultWindowServices.RemoveTabPage("New OLM ElemetAndSectionTabPage");
				}

				throw;
			}

			return control;
		}

		/// <summary>
		/// Draws the link view for the selected OLM measurements. It then shows or hides the FTTx
		/// column in the measurement and identifier windows together, so the two windows always
		/// agree.
		/// </summary>
		private static void UpdateView(IOlmGraph graph)
		{
			graph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, 0, 0);
			if (TargetMeasurementUtility.CanCreateFtTx(ServiceRepository.OlmSettings, OlmProperties.CreateInstance()))
			{
				ServiceRepository.MeasurementWindowServices.ShowColumn("FTTx");
				ServiceRepository.IdentifierWindowServices.ShowColumn("FTTx");
			}
			else
			{
				ServiceRepository.MeasurementWindowServices.HideColumn("FTTx");
				ServiceRepository.IdentifierWindowServices.HideColumn("FTTx");
			}
		}

		/// <summary>
		/// Returns null. The OLM entries for the measurement window are added to the host's
		/// existing menu by AddOlmMenuStripToMeasurementWindow instead.
		/// </summary>
		public List<ContextMenuStrip> GetMeasurementWindowContextMenu(List<IMeasurement> measurements)
		{
			return null;
		}

		/// <summary>
		/// Returns a single strip: the cached one if it exists, otherwise a newly built one. Its
		/// Tag carries the location the host should use, which is the default location on the first
		/// launch and the saved location otherwise.
		/// </summary>
		public List<ToolStrip> GetToolStrips(bool applicationLaunchesForFirstTime)
		{
			List<ToolStrip> toolStrips = new List<ToolStrip>();

			// must validate to set values when running on a VM.
			if (applicationLaunchesForFirstTime)
			{
				// On a first launch on a machine other than a physical PC, the toolbar, the
				// section column and the diagnostics column are switched off and elements are
				// shown as icons. The menu check marks are synced to the new values, and all of it
				// is saved at once.
				if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
				{
					Settings.Default.olmToolBarVisible = false;
					Settings.Default.DisplaySections = false;
					ElementAndSectionGridMenuItems.GetInstance().SectionColumnMenuItem.Checked =
						Properties.Settings.Default.DisplaySections;

					Settings.Default.ShowDiagnosticsColumn = false;
					ElementAndSectionGridMenuItems.GetInstance().DiagnosticsColumnMenuItem.Checked =
						Settings.Default.ShowDiagnosticsColumn;

					Settings.Default.DisplayElementType = "Icon";
					Settings.Default.Save();
				}
			}

			if (olmToolStrip == null)
			{
				ToolStrip toolStripOlm = GetOlmToolStrip();

				if (applicationLaunchesForFirstTime)
				{
					toolStripOlm.Tag = Settings.Default.olmToolBarLocationDefault;
				}
				else
				{
					toolStripOlm.Tag = Settings.Default.olmToolBarLocation;
				}


				toolStrips.Add(toolStripOlm);
			}
			else
			{
				olmToolStrip.Tag = applicationLaunchesForFirstTime
					? Settings.Default.olmToolBarLocationDefault
					: Settings.Default.olmToolBarLocation;
				toolStrips.Add(olmToolStrip);
			}

			return toolStrips;
		}

		/// <summary>
		/// Builds the OLM toolbar with six image buttons, all starting disabled.
		/// EnableOlmToolStripItems looks them up by these Name strings, so renaming a button means
		/// updating both places. The strip is stored in both toolStripOlm and olmToolStrip.
		/// </summary>
		private ToolStrip GetOlmToolStrip()
		{
			toolStripOlm = new ToolStrip
			{
				Text = "iOLM",
				Enabled = true,
				AllowDrop = true,
				AccessibleRole = AccessibleRole.ToolBar,
				Name = "iOLM"
			};
			// Location comes from the saved setting, while the Tag set later by GetToolStrips may
			// hold the default location on a first launch.
			SetOlmToolStripLocation(toolStripOlm);
			toolStripOlm.EndDrag += ToolStripOlmEndDrag;
			// Visible is assigned before VisibleChanged is subscribed, so this first assignment
			// does not write the setting back.
			toolStripOlm.Visible = Settings.Default.olmToolBarVisible;
			toolStripOlm.VisibleChanged += ToolStripOlmVisibleChanged;
			toolStripOlm.ParentChanged += ToolStripOlmParentChanged;
			// Every toolbar click first validates the main form, which raises validation on the
			// control that had focus before the command runs.
			toolStripOlm.ItemClicked += ToolStripOlmItemClicked;

			var toolStripButtonAnalyze = new ToolStripButton
			{
				AccessibleDescription = null,
				AccessibleName = null,
				BackgroundImage = null,
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				Name = "btniolmAnalyze",
				Image = Resource.btniolmAnalyze,
				Enabled = false,
				ToolTipText = iOLM.Properties.Resources.ToolTipTextAnalyse
			};
			toolStripButtonAnalyze.Click += OlmFileProcessing.AnalyzeItem_Click;

			var toolStripButtonAddElement = new ToolStripButton
			{
				AccessibleDescription = null,
				AccessibleName = null,
				BackgroundImage = null,
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				Name = "btnAddElement",
				Image = Resource.btnAddElement,
				Enabled = false,
				ToolTipText = iOLM.Properties.Resources.ToolTipTextAddElement
			};
			toolStripButtonAddElement.Click += BtnAddElement_Click;

			var toolStripButtonDeleteElement = new ToolStripButton
			{
				AccessibleDescription = null,
				AccessibleName = null,
				BackgroundImage = null,
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				Name = "btnDeleteElement",
				Image = Resource.btnDeleteElement,
				Enabled = false,
				ToolTipText = iOLM.Properties.Resources.ToolTipTextDeleteElement
			};
			toolStripButtonDeleteElement.Click += BtnDeleteElement_Click;

			var toolStripButtonChangeElement = new ToolStripButton
			{
				AccessibleDescription = null,
				AccessibleName = null,
				BackgroundImage = null,
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				Name = "btnChangeElement",
				Image = Resource.btnChangeElement,
				Enabled = false,
				ToolTipText = iOLM.Properties.Resources.ToolTipTextChangeElement
			};
			toolStripButtonChangeElement.Click += BtnChangeElement_Click;

			var toolStripButtonSetElementAsLinkStart = new ToolStripButton
			{
				AccessibleDescription = null,
				AccessibleName = null,
				BackgroundImage = null,
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				Name = "btnSetElementAsLinkStart",
				Image = Resource.PositionA,
				Enabled = false,
				ToolTipText = iOLM.Properties.Resources.ToolTipTextlinkStartElement
			};
			toolStripButtonSetElementAsLinkStart.Click += BtnSetElementAsLinkStart_Click;

			var toolStripButtonSetElementAsLinkEnd = new ToolStripButton
			{
				AccessibleDescription = null,
				AccessibleName = null,
				BackgroundImage = null,
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				Name = "btnSetElementAsLinkEnd",
				Image = Resource.PositionB,
				Enabled = false,
				ToolTipText = iOLM.Properties.Resources.ToolTipTextlinkEndElement
			};
			toolStripButtonSetElementAsLinkEnd.Click += BtnSetElementAsLinkEnd_Click;

			menuSmartTemplate.Click += MenuSmartTemplate_Click;
			toolStripOlm.Items.AddRange(new ToolStripItem[]
			{
				toolStripButtonAnalyze, toolStripButtonAddElement, toolStripButtonDeleteElement, toolStripButtonChangeElement, toolStripButtonSetElementAsLinkStart, toolStripButtonSetElementAsLinkEnd
			});
			olmToolStrip = toolStripOlm;
			return toolStripOlm;
		}

		private static void MenuSmartTemplate_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ApplySmartTemplate();
		}

		private static void BtnSetElementAsLinkEnd_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.SetElementAsLinkEnd();
		}

		private static void SetOlmToolStripLocation(ToolStrip toolStripOlm)
		{
			toolStripOlm.Location = Settings.Default.olmToolBarLocation;
		}

		/// <summary>
		/// RibbonIndex 3 matches the TabIndex 3 that GetSuperTab uses for the super tab. The ribbon
		/// item and panel come from the single shared RibbonTabOlm.
		/// </summary>
		public RibbonTabInfo GetRibbonTab()
		{
			return new RibbonTabInfo {RibbonIndex = 3, RibbonTabItem = OlmRibbonTab.GetRibbonTab(), RibbonPanel = OlmRibbonTab.ribbonPanel1};
		}

		/// <summary>
		/// Creates a new job-validator tab on every call and passes its FieldModified events on
		/// through the returned SuperTabInfo, so the host receives field edits without depending on
		/// the OLM tab type.
		/// </summary>
		public SuperTabInfo GetSuperTab()
		{
			JobValidatorSuperTab = new JobValidatorOlmTab();
			var superTabInfo = new SuperTabInfo();
			JobValidatorSuperTab.FieldModified += (_, e) => superTabInfo.OnFieldModified(e);
			superTabInfo.TabIndex = 3;
			superTabInfo.SuperTabControlPanel = JobValidatorSuperTab.superTabControlPanelOLM;
			superTabInfo.SuperTabItem = JobValidatorSuperTab.GetSuperTab();
			return superTabInfo;
		}

		/// <summary>
		/// Has no effect; a global setting change needs no action from this service.
		/// </summary>
		public void GlobalSettingChange(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reapplies the saved visibility, and the saved location as Tag, to the toolbar. Does
		/// nothing before the toolbar exists.
		/// </summary>
		public void ReStoreToolStripData()
		{
			if (toolStripOlm == null)
			{
				return;
			}

			toolStripOlm.Visible = Settings.Default.olmToolBarVisible;
			toolStripOlm.Tag = Settings.Default.olmToolBarLocation;
		}

		/// <summary>
		/// Captures the toolbar's current location and visibility when the toolbar exists. The
		/// settings are saved in either case.
		/// </summary>
		public void SaveToolStripData()
		{
			if (toolStripOlm != null)
			{
				Settings.Default.olmToolBarLocation = toolStripOlm.Location;
				Settings.Default.olmToolBarVisible = toolStripOlm.Visible;
			}

			Settings.Default.Save();
		}

		/// <summary>
		/// Adds only a separator, and only when projects are supported.
		/// </summary>
		public void UpdateGraphWindowContextMenu()
		{
			if (ServiceRepository.FeatureController.SupportProject)
			{
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());
			}
		}

		/// <summary>
		/// The modified field is not consulted; the pages are rebuilt from the whole current
		/// selection.
		/// </summary>
		public List<TabPage> UpdateResultData(Field modifiedField)
		{
			return UpdatePages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
		}

		/// <summary>
		/// The single ribbon tab instance shared by GetRibbonTab, ActivateMeasurementTab and
		/// UpdateMainFormRibbonControls.
		/// </summary>
		internal readonly RibbonTabOlm OlmRibbonTab = new RibbonTabOlm();
		/// <summary>
		/// The page list returned by both BuildPages and UpdatePages. Each clears it first, so a
		/// caller still holding the previous result sees it change.
		/// </summary>
		private readonly List<TabPage> tabPages = new List<TabPage>();
		private readonly ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
		/// <summary>
		/// Used only in GetImage's failure path, to reset the menu items and toolbar buttons.
		/// </summary>
		private readonly OlmCommonViewContextMenu contextMenu = OlmCommonViewContextMenu.GetOlmGraphInstance();
		/// <summary>
		/// Wired in GetOlmToolStrip, where its click applies the smart template.
		/// </summary>
		private readonly ToolStripMenuItem menuSmartTemplate = new ToolStripMenuItem(iOLM.Properties.Resources.Menu_Text_Smart_Template);

		/// <summary>
		/// Ribbon options are refreshed in every edition mode, but the toolbar buttons and context
		/// menus only in the full edition. The OLM strip is found by its Name "iOLM", and its
		/// current visibility is saved as the setting.
		/// </summary>
		public void UpdateMainFormRibbonControls(ArrayList toolStripControls, List<IMeasurement> measurements)
		{
			OlmRibbonTab.ShowHideOptions();
			if (ServiceRepository.FeatureController.Mode != Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
			{
				return;
			}

			foreach (var item in toolStripControls)
			{
				if (item is ToolStrip toolStrip && toolStrip.Name == "iOLM")
				{
					EnableOlmToolStripItems(toolStrip);
					Settings.Default.olmToolBarVisible = toolStrip.Visible;
				}
			}

			AddOlmMenuStripToMeasurementWindow();
			Settings.Default.Save();
		}

		/// <summary>
		/// Refreshes the graph only when the selection is non-empty and holds only OLM/BDR
		/// measurements.
		/// </summary>
		public void RefreshAfterIdentifiersUpdated()
		{
			if (OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 0)
				{
					OlmFileProcessing.RefreshGraphWhenIdentfiersUpdated();
				}
			}
		}

		/// <summary>
		/// Adds a separator and a global pass/fail item once to each of the measurement and
		/// identifier window menus. Each item opens the pass/fail view for the first selected row
		/// of its own window. The method then applies AreAllOlmMeasurements' result to both menus
		/// and hides a separator whenever that menu holds an AnalyzeItem. On the files window item
		/// it sets only Enabled.
		/// </summary>
		private void AddOlmMenuStripToMeasurementWindow()
		{
			var isEnable = true;
			var isVisible = true;

			#region Diagnostics Menu

			if (!ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"))
			{
				var seperator = new ToolStripSeparator
				{
					Name = "iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"
				};
				ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.Add(seperator);
			}

			if (!ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"))
			{
				var globalPassFailStatusContextMenu = new ToolStripMenuItem
				{
					Text = ServiceRepository.ResourceManager.GetString("GlobalPassFailStatus"),
					Name = "iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"
				};
				globalPassFailStatusContextMenu.Click += ShowGlobalPassFailItem_MeasurementWindow_Click;
				ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.Add(globalPassFailStatusContextMenu);
			}
			if (!ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"))
			{
				var seperator = new ToolStripSeparator
				{
					Name = "iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"
				};
				ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.Add(seperator);
			}
			if (!ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"))
			{
				var globalPassFailStatusContextMenu = new ToolStripMenuItem
				{
					Text = ServiceRepository.ResourceManager.GetString("GlobalPassFailStatus"),
					Name = "iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"
				};
				globalPassFailStatusContextMenu.Click += ShowGlobalPassFailItemFromIdentifierMeasurementView_Click;
				ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.Add(globalPassFailStatusContextMenu);
			}
			// Both flags start true and can only be lowered by AreAllOlmMeasurements.
			AreAllOlmMeasurements(ref isEnable, ref isVisible);
			if (ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"))
			{
				ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items["iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"].Enabled = isEnable;
				ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items["iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"].Visible = isVisible;
			}

			if (ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"))
			{
				ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items["iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"].Visible = isVisible && !ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.ContainsKey("AnalyzeItem");
			}
			if (ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"))
			{
				ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items["iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"].Enabled = isEnable;
				ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items["iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"].Visible = isVisible;
			}

			if (ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"))
			{
				ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items["iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"].Visible = isVisible && !ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.ContainsKey("AnalyzeItem");
			}
			#endregion
			if (ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"))
			{
				ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"].Enabled = isEnable;
			}
		}

		/// <summary>
		/// Lowers the flags at the first measurement that does not qualify and stops there;
		/// comparisons are exact. A file type other than OLM, BDR or JOB hides and disables. A
		/// non-OLM measurement in an OLM-type file disables but stays visible, and one in a JOB
		/// file disables and hides. An empty selection hides but leaves the enable flag as passed
		/// in.
		/// </summary>
		private static void AreAllOlmMeasurements(ref bool enableFileMenu, ref bool visible)
		{
			if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 0)
			{
				foreach (var measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
				{
					var testFile = measurement.TestFile;
					if (!(testFile.FileType.Equals("iOLM") || testFile.FileType.Equals("iOLM BDR") || testFile.FileType.Equals("JOB")))
					{
						visible = false;
						enableFileMenu = false;
						return;
					}
					if (!(measurement.MeasurementType.Equals("iOLM") || measurement.MeasurementType.Equals("iOLM BDR")))
					{
						enableFileMenu = false;
						visible = !testFile.FileType.Equals("JOB");
						return;
					}
				}
			}
			else
			{
				visible = false;
			}
		}
		private static void ShowGlobalPassFailItem_MeasurementWindow_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ShowGlobalPassFailStatus(ServiceRepository.MeasurementWindowServices.FirstSelectedRowLocation);
		}

		private static void ShowGlobalPassFailItemFromIdentifierMeasurementView_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ShowGlobalPassFailStatus(ServiceRepository.IdentifierWindowServices.FirstSelectedRowLocation);
		}

		/// <summary>
		/// With a selection, the analyze button is enabled only for a pure OLM/BDR selection and
		/// the five element buttons only otherwise, before DisableMenuItemsForVirtualBidir runs.
		/// For example, an all-OLM selection gives Analyze enabled and Add, Delete, Change, Link
		/// start and Link end disabled. With no selection all six buttons end up disabled.
		/// </summary>
		private static void EnableOlmToolStripItems(ToolStrip toolStripToUpdate)
		{
			var isOnlyOlmOrBdrType = OlmFileProcessing.IsOnlyOlmOrBdrType();
			
			toolStripToUpdate.Items["btnAddElement"].Enabled = false;
			toolStripToUpdate.Items["btnDeleteElement"].Enabled = false;
			toolStripToUpdate.Items["btnChangeElement"].Enabled = false;
			toolStripToUpdate.Items["btnSetElementAsLinkStart"].Enabled = false;
			toolStripToUpdate.Items["btnSetElementAsLinkEnd"].Enabled = false;
			toolStripToUpdate.Items["btniolmAnalyze"].Enabled = isOnlyOlmOrBdrType;

			toolStripToUpdate.Items["btnAddElement"].Enabled = !isOnlyOlmOrBdrType;
			toolStripToUpdate.Items["btnDeleteElement"].Enabled = !isOnlyOlmOrBdrType;
			toolStripToUpdate.Items["btnChangeElement"].Enabled = !isOnlyOlmOrBdrType;
			toolStripToUpdate.Items["btnSetElementAsLinkStart"].Enabled = !isOnlyOlmOrBdrType;
			toolStripToUpdate.Items["btnSetElementAsLinkEnd"].Enabled = !isOnlyOlmOrBdrType;

			if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count != 0)
			{
				EnableDisableOlmToolStripButtons();
			}
			else
			{
				toolStripToUpdate.Items["btniolmAnalyze"].Enabled = false;
				toolStripToUpdate.Items["btnAddElement"].Enabled = false;
				toolStripToUpdate.Items["btnDeleteElement"].Enabled = false;
				toolStripToUpdate.Items["btnChangeElement"].Enabled = false;
				toolStripToUpdate.Items["btnSetElementAsLinkStart"].Enabled = false;
				toolStripToUpdate.Items["btnSetElementAsLinkEnd"].Enabled = false;
			}
		}

		private static void EnableDisableOlmToolStripButtons()
		{
			OlmFileProcessing.DisableMenuItemsForVirtualBidir();
		}

		/// <summary>
		/// Works like BuildPages but reuses pages the result window already holds, found by the
		/// keys "Summary" and "OLM ThresholdTabPage", and creates them only when they are missing.
		/// Pages are produced only for a pure OLM/BDR selection; otherwise only the menus are
		/// updated and the list comes back empty.
		/// </summary>
		private List<TabPage> UpdatePages(List<IMeasurement> measurements)
		{
			var resultWindowServices = ServiceRepository.ResultWindowServices;
			tabPages.Clear();
			// This filter reads MeasurementResultData.Count directly, so every measurement must
			// have a non-null result list.
			foreach (IMeasurement measurement in measurements.Where(measurement => !(measurement.MeasurementResultData.Count > 0)))
			{
				measurement.BuildMeasurementData();
			}

			if (OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				#region OLM Summary Tab Page

				if (measurements.Count > 0)
				{
					var summaryTab = (OlmSummaryTabPage) resultWindowServices.GetTabPage("Summary");
					if (summaryTab == null)
					{
						summaryTab = new OlmSummaryTabPage(measurements);
					}
					tabPages.Add(summaryTab);
					#endregion

					var thresholdTabPage = (ThresholdsTabPage) resultWindowServices.GetTabPage("OLM ThresholdTabPage");
					if (thresholdTabPage == null)
					{
						thresholdTabPage = new ThresholdsTabPage(ServiceRepository.FastReporterHaService);
					}

					thresholdTabPage.UpdateGraphFactory(OlmGraphFactory.GetInstance(), ElementAndSectionTabManager.GetInstance().GetTabPage());
					tabPages.Add(thresholdTabPage);
				}

				if (OlmFileProcessing.CanLinkViewOrElementTabPageDisplay())
				{
					var etab = ElementAndSectionTabManager.GetInstance().CreateTabPage();
					if(etab != null)
					{
						tabPages.Add(etab);
						// The element page is always marked for update, but it is refilled
						// immediately only when it is the selected result page; otherwise only the
						// flag is set.
						etab.IsUpdateRequired = true;
						if(ServiceRepository.ResultWindowServices.SelectedTabPage is OlmElementAndSectionTabPage)
							etab.UpdateTabPage(measurements);
					}
				}
			}

			AddAnalyzeMenuItem();
			AddOlmMenuForIdentifierMeasurementView();
			return tabPages;
		}

		/// <summary>
		/// Adds the shared Analyze item and a new separator to the measurement window menu once,
		/// and only for a pure OLM/BDR selection. When the pass/fail separator exists, both are
		/// inserted at its index: the item goes in first, then the separator at the same index
		/// pushes it down. The final order is separator, Analyze, pass/fail separator.
		/// </summary>
		private void AddAnalyzeMenuItem()
		{
			if (ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
			{
				return;
			}

			if (analyzeItem == null)
			{
				analyzeItem = new ToolStripMenuItem(iOLM.Properties.Resources.AnalyseUnderOlm) { Name = "AnalyzeItem" };
				analyzeItem.Click += OlmFileProcessing.AnalyzeItem_Click;
			}

			if (ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.Contains(analyzeItem))
			{
				return;
			}
			var analyzeSeparator = new ToolStripSeparator() { Name = "AnalyzeItemSeperator" };
			
			if (!ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.ContainsKey("Analyze") && OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				if (!ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"))
				{
					ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.Add(analyzeSeparator);
					ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.Add(analyzeItem);
				}
				else
				{
					int index = ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.IndexOfKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS");
					ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.Insert(index, analyzeItem);
					ServiceRepository.MeasurementWindowServices.DockWindowContextMenu.Items.Insert(index, analyzeSeparator);
				}
			}
		}

		/// <summary>
		/// Points the dialog at a Configuration Files folder inside the folder that holds the
		/// default project template, and creates that folder if it is missing. For example, a
		/// template at D:\Data\Templates\Default.xml gives D:\Data\Templates\Configuration Files.
		/// </summary>
		private void SetSaveAsDialogSettings(SaveFileDialog saveAsFileDialog)
		{
			saveAsFileDialog.DefaultExt = Path.GetExtension(".iolmcfg");
			var iolmConfigDirectory = $"{Directory.GetParent(ServiceRepository.ApplicationSetting.DefaultProjectTemplatePath)}\\Configuration Files";

			if (!Directory.Exists(iolmConfigDirectory))
				Directory.CreateDirectory(iolmConfigDirectory);

			saveAsFileDialog.InitialDirectory = iolmConfigDirectory;
			saveAsFileDialog.FilterIndex = 0;
			saveAsFileDialog.ValidateNames = false;
			saveAsFileDialog.OverwritePrompt = false;
			// FileOk runs the name, overwrite and read-only checks that are switched off on the
			// dialog. Tag carries the extension that FileOk appends.
			saveAsFileDialog.FileOk += SaveAsFileDialog_FileOk;
			saveAsFileDialog.Tag = ".iolmcfg";
			var configCreationStatus = false;
			var formattedFileName = string.Empty;
			try
			{
				if (saveAsFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
				{
					// The extension is appended when the chosen name does not contain it anywhere,
					// so "Site" becomes "Site.iolmcfg".
					formattedFileName = saveAsFileDialog.FileName.Contains(".iolmcfg") ?
						saveAsFileDialog.FileName : saveAsFileDialog.FileName + ".iolmcfg";

					configCreationStatus = CreateConfigurationFile(formattedFileName);
				}
			}
			catch (FileNotFoundException ex)
			{
				MessageBox.Show(ex.Message);
			}
			catch (IOException ex)
			{
				MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, ex.Message, Application.ProductName);
			}
			catch (UnauthorizedAccessException)
			{
				string failureMsg = string.Format(iOLM.Properties.Resources.Message_FailToAccessFile, Path.GetDirectoryName(formattedFileName));
				MessageBox.Show(
					ServiceRepository.HaViewControllerService.MainForm,
					iOLM.Properties.Resources.Message_FailSaveConfigurationFile + Environment.NewLine + failureMsg,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch
			{
				MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, iOLM.Properties.Resources.Message_FileNameIsNotValid, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (!configCreationStatus)
			{
				return;
			}
			var files = new List<string> { formattedFileName };
			// The new file is opened in the files window right away, with BA as the direction
			// given to the loader.
			ServiceRepository.FilesWindowServices.LoadFiles(files.ToArray(), MeasurementDirection.BA);
		}

		/// <summary>
		/// Setting Cancel keeps the dialog open. A name with a character that is invalid in a
		/// Windows file name is rejected. For a valid name, the extension is appended when the name
		/// does not end with it, and a new file is accepted without asking. An existing file
		/// prompts: Yes accepts unless the file is read-only, and No keeps the dialog open.
		/// </summary>
		private void SaveAsFileDialog_FileOk(object sender, CancelEventArgs e)
		{
			var saveFileDialog = (SaveFileDialog)sender;
			try
			{
				var testSummaryFileName = saveFileDialog.FileName;
				var extensionName = saveFileDialog.Tag.ToString();
				var isFileValid = IsFileNameValid(Path.GetFileName(testSummaryFileName));
				if (isFileValid)
				{
					if (!testSummaryFileName.EndsWith(extensionName, StringComparison.Ordinal))
					{
						testSummaryFileName += extensionName;
					}

					if (!File.Exists(testSummaryFileName))
					{
						return;
					}

					DialogResult isOverwriteFile = MessageBox.Show(ServiceRepository.MainformService,
						string.Format(iOLM.Properties.Resources.Message_SaveAsFileExist, Path.GetFileName(saveFileDialog.FileName)), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (isOverwriteFile == DialogResult.Yes)
					{
						FileInfo fileInfo = new FileInfo(testSummaryFileName);
						if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						{
							MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
								iOLM.Properties.Resources.Message_readonlyFile, Application.ProductName, MessageBoxButtons.OK);

							e.Cancel = true; //Data will not be saved, If the file is read-only
							return;
						}
						e.Cancel = false;
						return;
					}
					if (isOverwriteFile == DialogResult.No)
					{
						e.Cancel = true; //Data will not be saved, If the file currently exists
						return;
					}
				}
				else
				{
					MessageBox.Show(ServiceRepository.MainformService, iOLM.Properties.Resources.Message_FileNameIsNotValid, Application.ProductName);
					e.Cancel = true;
				}
			}
			catch
			{
				MessageBox.Show(ServiceRepository.MainformService, iOLM.Properties.Resources.Message_FileNameIsNotValid, Application.ProductName);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The character class covers \ / : * ? " &lt; &gt; |, with the double quote supplied as
		/// character 34. A name containing any of them is invalid, so "a:b" fails and "ab" passes.
		/// </summary>
		private static bool IsFileNameValid(string inputFileName) => !Regex.Match(inputFileName, @"[\\\/\:\*\?\" + Convert.ToChar(34) + @"\<\>\|]").Success;

		/// <summary>
		/// Reads the default project template, stops at the first element named OlmData in any
		/// case, and writes that element's subtree, indented, as the whole new file. If there is no
		/// such element, nothing is written. XmlResolver is null so external resources are not
		/// resolved. Errors are reported in message boxes, and SetConfigurationName then decides
		/// the result in every case.
		/// </summary>
		private bool CreateConfigurationFile(string filePath)
		{
			try
			{
				var xmlReader = new XmlTextReader(ServiceRepository.ApplicationSetting.DefaultProjectTemplate) { WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null };
				var documentContent = new XmlDocument();
				XmlTextWriter xmlWriter = null;
				try
				{
					while (xmlReader.Read())
					{
						if (xmlReader.NodeType == XmlNodeType.Element)
						{
							if (xmlReader.Name.ToLower().Equals("OlmData".ToLower()))
							{
								var reader = xmlReader.ReadSubtree();
								xmlWriter = new XmlTextWriter(filePath, null) { Formatting = Formatting.Indented };
								documentContent.Load(reader);
								documentContent.Save(xmlWriter);
								break;
							}
						}
					}
				}
				finally
				{
					// The writer exists only once OlmData has been found. Both writer and reader
					// are closed even on error, so their file handles are released.
					xmlWriter?.Close();

					xmlReader.Close();
				}

			}
			catch (FileNotFoundException ex)
			{
				MessageBox.Show(ex.Message);
			}
			catch (IOException ex)
			{
				MessageBox.Show(ex.Message);
			}
			catch (UnauthorizedAccessException)
			{
				string failureMsg = string.Format(iOLM.Properties.Resources.Message_FailToAccessFile, Path.GetDirectoryName(filePath));
				MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
					iOLM.Properties.Resources.Message_FailSaveConfigurationFile + Environment.NewLine + failureMsg,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch
			{
				MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, iOLM.Properties.Resources.Message_FailSaveConfigurationFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return SetConfigurationName(filePath);
		}

		private static void ShowGlobalPassFailItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ShowGlobalPassFailStatus(ServiceRepository.FilesWindowServices.FirstSelectedRowLocation);
		}

		/// <summary>
		/// Adds an Analyze item and a separator to the identifier window menu for a pure OLM/BDR
		/// selection. When an item named AnalyzeItem is already there, it makes that item and its
		/// separator visible instead. Inserting before the pass/fail separator gives the order
		/// separator, Analyze, pass/fail separator, as in AddAnalyzeMenuItem.
		/// </summary>
		private static void AddOlmMenuForIdentifierMeasurementView()
		{
			if (ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
			{
				return;
			}
			var analyzeMenuItem = new ToolStripMenuItem(iOLM.Properties.Resources.AnalyseUnderOlm) { Name = "AnalyzeItem" };
			analyzeMenuItem.Click += OlmFileProcessing.AnalyzeItem_Click;
			if (ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.Contains(analyzeMenuItem))
			{
				return;
			}

			var analyzeSeperatorMenuItem = new ToolStripSeparator() { Name = "AnalyzeItemSeperator" };
			if (!OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				return;
			}

			if (!ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.ContainsKey("AnalyzeItem"))
			{
				if (!ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.ContainsKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"))
				{
					ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.Add(analyzeSeperatorMenuItem);
					ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.Add(analyzeMenuItem);
				}
				else
				{
					var index = ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.IndexOfKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS");
					ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.Insert(index, analyzeMenuItem);
					ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items.Insert(index, analyzeSeperatorMenuItem);
				}
			}
			else
			{
				ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items["AnalyzeItem"].Visible = true;
				ServiceRepository.IdentifierWindowServices.DockWindowContextMenu.Items["AnalyzeItemSeperator"].Visible = true;
			}
		}

		/// <summary>
		/// Reloads the written file and sets its test name to the file name without the extension,
		/// so "Site A.iolmcfg" gets the test name "Site A". Returns true when the file is saved,
		/// and also when the root is not OlmData, in which case the file is kept as it is. Returns
		/// false after any error.
		/// </summary>
		private bool SetConfigurationName(string filePath)
		{
			try
			{
				var documentContent = new XmlDocument();
				documentContent.Load(filePath);
				var navigator = documentContent.SelectSingleNode("OlmData");
				if (navigator == null)
				{
					return true;
				}

				SetTestName(navigator, filePath);
				documentContent.Save(filePath);
				return true;
			}
			catch (FileNotFoundException ex)
			{
				MessageBox.Show(ex.Message);
			}
			catch (IOException ex)
			{
				MessageBox.Show(ex.Message);
			}
			catch (UnauthorizedAccessException)
			{
				string failureMsg = string.Format(iOLM.Properties.Resources.Message_FailToAccessFile, Path.GetDirectoryName(filePath));
				MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
					iOLM.Properties.Resources.Message_FailSaveConfigurationFile + Environment.NewLine + failureMsg,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch
			{
				MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, iOLM.Properties.Resources.Message_FailSaveConfigurationFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return false;
		}

		/// <summary>
		/// Looks for a TestName child of the node. When there is none, it descends into the first
		/// child only and repeats until it finds a TestName or reaches a node without children.
		/// Siblings are never searched, so a TestName under a later child is left unchanged.
		/// </summary>
		private static void SetTestName(XmlNode firstChild, string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return;
			}

			var configNameNode = firstChild.SelectSingleNode("TestName");
			if (configNameNode != null)
			{
				configNameNode.InnerText = Path.GetFileNameWithoutExtension(path);
			}
			else if (firstChild.FirstChild != null)
			{
				SetTestName(firstChild.FirstChild, path);
			}
		}

		/// <summary>
		/// Dropping the toolbar asks the host to save the layout of the whole tool-strip container.
		/// </summary>
		private static void ToolStripOlmEndDrag(object sender, EventArgs e)
		{
			ServiceRepository.HaViewControllerService.SaveToolStripContainerData();
		}

		/// <summary>
		/// Persists the visibility immediately on every change.
		/// </summary>
		private static void ToolStripOlmVisibleChanged(object sender, EventArgs e)
		{
			Settings.Default.olmToolBarVisible = ((ToolStrip)sender).Visible;
			Settings.Default.Save();
		}

		private static void BtnSetElementAsLinkStart_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.SetElementAsLinkStart();
		}

		private static void BtnAddElement_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.AddElement();
		}

		private static void BtnChangeElement_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ChangeElementType();
		}

		private static void BtnDeleteElement_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.DeleteElement();
		}

		/// <summary>
		/// Each time the toolbar moves to another parent, its layout is set back to
		/// StackWithOverflow if the layout differs.
		/// </summary>
		private static void ToolStripOlmParentChanged(object sender, EventArgs e)
		{
			if (!(sender is ToolStrip toolstripView))
			{
				return;
			}

			if (toolstripView.LayoutStyle != ToolStripLayoutStyle.StackWithOverflow)
			{
				toolstripView.LayoutStyle = ToolStripLayoutStyle.StackWithOverflow;
			}
		}

		private static void ToolStripOlmItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ServiceRepository.HaViewControllerService.MainForm.Validate();
		}

		/// <summary>
		/// Not supported here; does nothing.
		/// </summary>
		public void ShowFileInternalStructure()
		{
		}
	}
}
