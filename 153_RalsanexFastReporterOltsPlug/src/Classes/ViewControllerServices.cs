/*
 * Builds the result tab pages, graph image, ribbon tab and context menu entries for optical loss
 * test measurements shown in the host application. Result pages are looked up by name in the
 * result window and reused when found, or created otherwise. The measurement kind reported by
 * OltsFileProcessing.GetSelectedMeasurementsType decides which set of pages is produced. One page
 * list is kept in a field and is cleared at the start of each BuildPages or UpdatePages call, so
 * every call returns the same list object with new contents. Context menu items are added once per
 * window, matched by item Name, and their visibility is recalculated when the ribbon is updated or
 * the files menu opens. Many interface members are left empty or return fixed values.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.WinForms;
using Ralsanex.FastReporter.Common.UI.WinForms.SessionHostWorkFlows;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enum;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Interfaces.ViewController;
using Ralsanex.FastReporter.OltsPlug.UserInterface;
using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM.Constant;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.UserInterface.Pages;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.WorkFlow;
using Ralsanex.FastReporter.WorkFlow.Session.StateDefinition;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Factory.Constant;
using Ralsanex.Oltsx.Measurement;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.WinForms;

#endregion

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    /// <summary>
    /// Implements the view-controller contract for this plug and keeps one ribbon tab, one
    /// apply-configuration menu item and one page list for its whole life.
    /// </summary>
    internal sealed class ViewControllerServices : IViewControllerServices
    {
        /// <summary>
        /// Filled and returned by both BuildPages and UpdatePages. A list returned earlier changes
        /// when either method runs again, because it is this same instance.
        /// </summary>
        private readonly List<TabPage> tabPages = new List<TabPage>();

        /// <summary>
        /// A single item that is put in the list returned by every GetFileWindowContextMenu call.
        /// Its text, visibility and click handler are set in EnableChangeApplyConfigContextMenu
        /// each time the files menu opens.
        /// </summary>
        private readonly ToolStripMenuItem oltsApplyConfiguration = new ToolStripMenuItem();

        /// <summary>
        /// The one ribbon tab instance that GetRibbonTab, ActivateMeasurementTab and
        /// UpdateMainFormRibbonControls all work on.
        /// </summary>
        private readonly RibbonTabOlts oltsRibbonTab = new RibbonTabOlts();

        /// <summary>
        /// Always reports an empty rectangle, and the setter discards the value it is given.
        /// </summary>
        public Rectangle DockFormSizeAndLocation
        {
            get { return default(Rectangle); }
            set { }
        }
        /// <summary>
        /// Both report false. ShowMainMeasurementDialog and ShowReferenceMeasurementDialog below
        /// are empty.
        /// </summary>
        public bool IsMainMeasurementSupported => false;
        public bool IsReferenceMeasurementSupported => false;

        public bool HandleActivityBarByPlug => false;

        /// <summary>
        /// Casts the ribbon tab item to ButtonItem before checking it. If the item is of another
        /// type, the cast throws InvalidCastException.
        /// </summary>
        public void ActivateMeasurementTab()
        {
            ((ButtonItem)oltsRibbonTab.GetRibbonTab()).Checked = true;
        }

        public void AddNewConfigFileEventHandler(ButtonItem configButton)
        {
        }

        /// <summary>
        /// The page set depends on the measurement kind. Any kind outside the four cases, such as
        /// Other, produces an empty list.
        /// </summary>
        public List<TabPage> BuildPages(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            tabPages.Clear();
            var selectedMeasurements = OltsFileProcessing.GetSelectedMeasurementsType(measurements);

            // Sets the shared OPM selection to the full input before dispatch. The OpmFasTest
            // branch replaces it later with a filtered list.
            Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements = measurements;
            switch (selectedMeasurements)
            {
                case SelectedMeasurementsType.OLTS:
                    BuildTabPagesForOltsMeasurements(measurements, currentTabPage);
                    break;
                case SelectedMeasurementsType.iOLTS:
                    BuildTabPageForIOltsMeasurements(measurements, currentTabPage);
                    break;
                case SelectedMeasurementsType.OpmFasTest:
                    BuildTabPagesForOpmFasTestMeasurement(measurements, currentTabPage);
                    break;
                case SelectedMeasurementsType.Ppm1:
                    BuildTabPagesForPpm1Measurement(measurements, currentTabPage);
                    break;
            }

            return tabPages;
        }

        /// <summary>
        /// Adds the summary, thresholds and table pages in that order. Only the page the user is
        /// looking at is refreshed at once. The summary and table pages are otherwise flagged with
        /// IsUpdateRequired so they can refresh when shown.
        /// </summary>
        private void BuildTabPageForIOltsMeasurements(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            var summaryItem = (iOltsSummaryTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OltsSummaryTabPage");
            if (summaryItem == null)
            {
                summaryItem = new iOltsSummaryTabPage(measurements);
            }

            if (currentTabPage is iOltsSummaryTabPage)
            {
                summaryItem.UpdateTabPage(measurements);
            }
            else
            {
                summaryItem.IsUpdateRequired = true;
            }
            
            tabPages.Add(summaryItem);

            // Unlike the other two pages, the thresholds page is not flagged when it is not
            // current, so it refreshes here only when it is the current page.
            var thresholdsTabPageItem = (iOltsThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("iOltsThresholdTabPage");
            if (thresholdsTabPageItem == null)
            {
                thresholdsTabPageItem = new iOltsThresholdsTabPage();
            }
            if (currentTabPage is iOltsThresholdsTabPage)
            {
                thresholdsTabPageItem.UpdateTabPage(measurements);
            }
            tabPages.Add(thresholdsTabPageItem);

            var tableTabItem = (iOltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("iOltsTablePage");
            if (tableTabItem == null)
            {
                tableTabItem = new iOltsTablePage(measurements);
            }
            if (currentTabPage is iOltsTablePage)
            {
                tableTabItem.UpdateTabPage(measurements);
            }
            else
            {
                tableTabItem.IsUpdateRequired = true;
            }
            tabPages.Add(tableTabItem);
        }

        /// <summary>
        /// Adds the threshold page and then the table page. Each is refreshed only when it is the
        /// current page.
        /// </summary>
        private void BuildTabPagesForOltsMeasurements(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            var summaryItem = (OltsThresholdTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OltsThresholdTabPage");
            if (summaryItem == null)
            {
                summaryItem = new OltsThresholdTabPage();
            }

            if (currentTabPage is OltsThresholdTabPage)
            {
                summaryItem.UpdateTabPage(measurements);
            }

            tabPages.Add(summaryItem);

            var tableTabItem = (OltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("TablePage");
            if (tableTabItem == null)
            {
                tableTabItem = new OltsTablePage(measurements);
            }

            if (currentTabPage is OltsTablePage)
            {
                tableTabItem.UpdateOltsTabPage(measurements);
            }

            // Runs whether or not the table was refreshed, so the tab title always follows the
            // first measurement. An empty list reaching this line makes measurements[0] throw
            // ArgumentOutOfRangeException.
            tableTabItem.SetTabPageText(measurements[0].MeasurementType);

            tabPages.Add(tableTabItem);
        }

        private void BuildTabPagesForOpmFasTestMeasurement(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            // Lets pending window messages, including user input, be processed before the summary
            // page is built.
            Application.DoEvents();
            BuildSummaryTabPageForOpmMfMeasurement(measurements, currentTabPage);

            // Recomputes the OPM selection from the measurement window's current selection, not
            // from the measurements argument. The call receives a copy, so changes it makes to the
            // list do not reach the window's own list.
            Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements = OltsFileProcessing.GetOpmLossMfBidirMeasurement(
                new List<IMeasurement>(ServiceRepository.MeasurementWindowService.SelectedMeasurements), out _,
                true);

            Application.DoEvents();

            // Adding thresholds tabpage
            OpmMfThresholdsTabPage opmMfThresholdPage = (OpmMfThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OpmMfThresholdTabPage");
            // A newly created thresholds page is not updated here. An existing one is always
            // updated, whether or not it is the current page.
            if (opmMfThresholdPage == null)
            {
                opmMfThresholdPage = new OpmMfThresholdsTabPage();
            }
            else
            {
                opmMfThresholdPage.UpdateTabPage(measurements);
            }

            tabPages.Add(opmMfThresholdPage);

            //Adding table/net loss tab pages
            var tableTabItem = (OltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("TablePage");
            if (tableTabItem == null)
            {
                tableTabItem = new OltsTablePage(measurements);
            }

            // When the table is not current, only its title is set, taken from the first entry of
            // the recomputed OPM selection. An empty selection makes that index throw.
            if (currentTabPage is OltsTablePage)
            {
                tableTabItem.UpdateOltsTabPage(Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements);
            }
            else
            {
                tableTabItem.SetTabPageText(Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements[0].MeasurementType);
            }

            // The table is left out only when the selection holds both an OpmLossBidirMeasurement
            // and an OpmLossMeasurement. For example, one of each makes both Any calls true, so
            // the page is skipped. Bidirectional entries alone make the second Any false, so the
            // page is added.
            if (!Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements.Any(m => m is OpmLossBidirMeasurement) || 
                !Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements.Any(m => m is Ralsanex.FastReporter.OltsPlug.OPM.OpmLossMeasurement))
            {
                tabPages.Add(tableTabItem);
            }
        }

        /// <summary>
        /// Same pattern as the other summary pages: refreshed now if current, otherwise flagged
        /// with IsUpdateRequired. It is always the first page added on the OPM path.
        /// </summary>
        private void BuildSummaryTabPageForOpmMfMeasurement(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            var summarytabPages = (OpmMfSummaryTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OpmMfSummaryTabpage");

            if (summarytabPages == null)
            {
                summarytabPages = new OpmMfSummaryTabPage(measurements);   
            }

            if (currentTabPage is OpmMfSummaryTabPage)
            {
                summarytabPages.UpdateTabPage(measurements);
            }
            else
            {
                summarytabPages.IsUpdateRequired = true;
            }

            tabPages.Add(summarytabPages);
        }

        /// <summary>
        /// Follows the same steps as the OLTS branch, with the same page names and the same
        /// first-measurement title rule.
        /// </summary>
        private void BuildTabPagesForPpm1Measurement(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            var summaryItem = (OltsThresholdTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OltsThresholdTabPage");
            if (summaryItem == null)
            {
                summaryItem = new OltsThresholdTabPage();
            }

            if (currentTabPage is OltsThresholdTabPage)
            {
                summaryItem.UpdateTabPage(measurements);
            }

            tabPages.Add(summaryItem);

            var tableTabItem = (OltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("TablePage");
            if (tableTabItem == null)
            {
                tableTabItem = new OltsTablePage(measurements);
            }

            if (currentTabPage is OltsTablePage)
            {
                tableTabItem.UpdateOltsTabPage(measurements);
            }

            tableTabItem.SetTabPageText(measurements[0].MeasurementType);

            tabPages.Add(tableTabItem);
        }
        public void ClearAfterSelectionChanged()
        {
        }

        /// <summary>
        /// The separator goes straight into the files window menu. The pass/fail and 24-fiber items
        /// are only returned to the caller, and only while no item with their Name exists in that
        /// menu. Once the host has added them, later calls return just the apply-configuration
        /// item.
        /// </summary>
        public List<ToolStripMenuItem> GetFileWindowContextMenu(List<IMeasurement> measurements)
        {
            var menuItems = new List<ToolStripMenuItem>();

            // The handler is detached before it is attached again, so it stays attached once no
            // matter how often this is called.
            ServiceRepository.FilesWindowServices.DockWindowContextMenu.Opening -= DockWindowContextMenu_Opening;
            ServiceRepository.FilesWindowServices.DockWindowContextMenu.Opening += DockWindowContextMenu_Opening;

            // ContainsKey matches on the item Name, so the Name strings set below are what prevent
            // duplicates.
            if (!ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
            {
                ToolStripSeparator toolStripSeperator = new ToolStripSeparator
                {
                    Name = "SeperatorGlobalPassFailStatus"
                };
                ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.Add(toolStripSeperator);
            }
            if (!ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
            {
                ToolStripMenuItem showStatesItem = new ToolStripMenuItem
                {
                    Text = ServiceRepository.ResourceManager.GetString("GlobalPassFailStatus"),
                    Name = "ContextMenuGlobalPassFailStatus"
                };
                showStatesItem.Click += showFileWindowGlobalPassFailItem_Click;
                showStatesItem.Enabled = true;
                menuItems.Add(showStatesItem);
            }
            if (!ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("Create 24 fiber loss file"))
            {
                ToolStripMenuItem create24FiberLossFileMenuItem = new ToolStripMenuItem
                {
                    Text = Ralsanex.FastReporter.Common.Properties.Resources.Create24FiberFile,
                    Name = "Create 24 fiber loss file"
                };
                create24FiberLossFileMenuItem.Click += ShowCreateFiberModeItemOnClick;
                // Starts disabled and hidden.
                create24FiberLossFileMenuItem.Enabled = false;
                create24FiberLossFileMenuItem.Visible = false;
                menuItems.Add(create24FiberLossFileMenuItem);
            }

            // Returned on every call. It is the same instance each time, not a new item.
            menuItems.Add(oltsApplyConfiguration);

            return menuItems;
        }

        /// <summary>
        /// Recalculates item visibility each time the menu opens, so the items reflect the
        /// selection at that moment rather than when they were created.
        /// </summary>
        private void DockWindowContextMenu_Opening(object sender, CancelEventArgs e)
        {
            ShowStateGlobalPassFailContextMenuItems();
            EnableChangeApplyConfigContextMenu();
        }

        /// <summary>
        /// An empty measurement selection hides and disables the item and leaves its click
        /// subscription unchanged. Otherwise the item is shown only when every selected measurement
        /// is an OltsxMeasurement.
        /// </summary>
        private void EnableChangeApplyConfigContextMenu()
        {
            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count == 0)
            {
                oltsApplyConfiguration.Visible = false;
                oltsApplyConfiguration.Enabled = false;
                return;
            }

            if (oltsApplyConfiguration != null)
            {
                // Detaches the handler before attaching it again below, so the item keeps exactly
                // one click subscription however often the menu opens.
                oltsApplyConfiguration.Click -= applyConfiguration_Click;
                foreach (var measurement in ServiceRepository.MeasurementWindowService.SelectedMeasurements)
                {
                    // The test covers the whole selection and does not depend on the loop
                    // variable, so each pass gives the same answer. One non-Oltsx measurement
                    // hides the item and ends the loop.
                    if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.TrueForAll(m => m is OltsxMeasurement))
                    {
                        oltsApplyConfiguration.Text = Resource.APPLY_CONFIGURATION_MENU_ITEM;
                        oltsApplyConfiguration.Visible = true;
                        oltsApplyConfiguration.Enabled = true;
                    }
                    else
                    {
                        oltsApplyConfiguration.Visible = false;
                        oltsApplyConfiguration.Enabled = false;
                        break;
                    }
                }

                oltsApplyConfiguration.Click += applyConfiguration_Click;
            }
        }

        /// <summary>
        /// Stops without opening anything when basic-mode settings refuse the operation. The second
        /// argument tells that check whether more than one measurement is selected.
        /// </summary>
        private void applyConfiguration_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
                return;

            var applyConfigurationDialog = new ApplyConfiguration(ServiceRepository.FastReporterHaService);
            // Opened modally, owned by the host main form.
            applyConfigurationDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        /// <summary>
        /// The separator and pass/fail item are shown only when at least one file is selected and
        /// every measurement of every selected file is an OltsxMeasurement. For example, with two
        /// files where the second holds one other measurement, both items are hidden.
        /// </summary>
        private void ShowStateGlobalPassFailContextMenuItems()
        {
            bool visible = true;
            if (ServiceRepository.FilesWindowServices.SelectedFiles.Count > 0)
            {
                foreach (var file in ServiceRepository.FilesWindowServices.SelectedFiles)
                {
                    if (!file.Measurements.TrueForAll(m => m is OltsxMeasurement))
                    {
                        visible = false;
                    }
                }
            }
            else
            {
                visible = false;
            }

            // Each item is looked up by Name and left alone if it is absent.
            if (ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
            {
                ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = visible;
            }
            if (ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
            {
                ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["ContextMenuGlobalPassFailStatus"].Visible = visible;
            }
        }

        private void ShowCreateFiberModeItemOnClick(object sender, EventArgs eventArgs)
        {
            OpmMfUnidirCreator.Check24FiberFilesCreation();
        }

        /// <summary>
        /// Collects pass/fail data only from selected files classified as iOLTS, taking all
        /// measurements in those files. Nothing is shown when no data was collected.
        /// </summary>
        private void showFileWindowGlobalPassFailItem_Click(object sender, EventArgs e)
        {
            PassFailInfoCollection passFailInfoOfSelectedMeasurement = new PassFailInfoCollection();
            foreach (ITestFile file in ServiceRepository.FilesWindowServices.SelectedFiles)
            {
                if (OltsFileProcessing.GetSelectedMeasurementsType(file.Measurements) == SelectedMeasurementsType.iOLTS)
                {
                    foreach (IMeasurement measurement in file.Measurements)
                    {
                        OltsFileProcessing.FillPassFailCollInformation(passFailInfoOfSelectedMeasurement, measurement);
                    }
                }
            }

            // The bubble is placed at the first selected row of the files window.
            Point p = ServiceRepository.FilesWindowServices.FirstSelectedRowLocation;
            if (passFailInfoOfSelectedMeasurement.Count > 0)
            {
                OltsFileProcessing.ShowIOlmBubbleForm(BubbleCreation.CreatePassFailInfoImage(
                    passFailInfoOfSelectedMeasurement, ServiceRepository.HaViewControllerService.MainForm), p);
            }
        }

        /// <summary>
        /// Only iOLTS selections get a graph. The shared graph instance is returned when
        /// UpdateGraph reports success, and null is returned in every other case.
        /// </summary>
        public Control GetImage(List<IMeasurement> measurements, bool keepZoomed)
        {
            
            if (OltsFileProcessing.GetSelectedMeasurementsType(measurements) == SelectedMeasurementsType.iOLTS)
            {
                LinearView oltsGraph = LinearView.GetOltsGraphInstance();

                if (oltsGraph.UpdateGraph(measurements))
                {
                    return oltsGraph;
                }
            }
            return null;
        }

        public List<ContextMenuStrip> GetMeasurementWindowContextMenu(List<IMeasurement> measurements)
        {
            return new List<ContextMenuStrip>();
        }

        /// <summary>
        /// Wraps the single ribbon tab and its panel, with a fixed RibbonIndex, in a new info
        /// object each call.
        /// </summary>
        public RibbonTabInfo GetRibbonTab()
        {
            return new RibbonTabInfo
            {
                RibbonIndex = 6,
                RibbonPanel = oltsRibbonTab.ribbonPanel1,
                RibbonTabItem = oltsRibbonTab.GetRibbonTab()
            };
        }

        public SuperTabInfo GetSuperTab()
        {
            return null;
        }

        public List<ToolStrip> GetToolStrips(bool applicationLaunchesForFirstTime)
        {
            return new List<ToolStrip>();
        }

        public void GlobalSettingChange(object sender, EventArgs e)
        {
        }

        public void RefreshAfterIdentifiersUpdated()
        {
        }

        public void ReStoreToolStripData()
        {
        }

        public void SaveToolStripData()
        {
        }

        public void ShowMainMeasurementDialog()
        {
        }

        public void ShowReferenceMeasurementDialog()
        {
        }

        public void UpdateGraphWindowContextMenu()
        {
        }

        /// <summary>
        /// Refreshes the ribbon options and makes sure the pass/fail items exist in the measurement
        /// and identifier menus. It then works out two flags for the menu items. The kind comes
        /// from the measurements argument, but the file check loops over the measurement window's
        /// own selection.
        /// </summary>
        public void UpdateMainFormRibbonControls(ArrayList toolStripControls, List<IMeasurement> measurements)
        {
            oltsRibbonTab.ShowHideOptions();
            var visible = false;
            var enableFileMenu = true;
            var selectedMeasurements = OltsFileProcessing.GetSelectedMeasurementsType(measurements);

            AddOltsMenuStripToMeasurementWindow();
            AddOltsMenuStripToIdentifierMeasurementView();

            // Only an iOLTS selection makes the pass/fail items visible.
            if (selectedMeasurements == SelectedMeasurementsType.iOLTS)
            {
                visible = true;
            }
            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 0)
            {
                foreach (var measurement in ServiceRepository.MeasurementWindowService.SelectedMeasurements)
                {
                    var testFile = measurement.TestFile;
                    // A JOB file is skipped when the kind is not Other. Any other file must have a
                    // FileType containing "OLTS": "OLTS Duplex" passes, while a type without that
                    // text clears the flag and stops the loop. No selection at all also clears it.
                    if (!testFile.FileType.Contains("JOB") || selectedMeasurements.Equals(SelectedMeasurementsType.Other))
                    {
                        if (!testFile.FileType.Equals("OLTS") && !testFile.FileType.Equals("OLTS Duplex") && !testFile.FileType.Contains("OLTS"))
                        {
                            enableFileMenu = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                enableFileMenu = false;
            }

            // The callee uses its first argument for the Enabled state and its second for the
            // Visible state of the pass/fail items.
            DockContentMenuItemsEnableDisable(visible, enableFileMenu);
        }

        /// <summary>
        /// Adds the separator and pass/fail item to the identifier window menu once, matched by
        /// Name. The click handler reads that window's own selection and row location.
        /// </summary>
        private void AddOltsMenuStripToIdentifierMeasurementView()
        {
            if (!ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
            {
                ToolStripSeparator toolStripSeperator = new ToolStripSeparator
                {
                    Name = "SeperatorGlobalPassFailStatus"
                };
                ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items.Add(toolStripSeperator);
                // Flips the new separator according to what Visible reports right after it is
                // added. UpdateMainFormRibbonControls then sets separator visibility again in the
                // same call.
                if (ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus")
                    && ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible)
                {
                    ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = false;
                }
                else
                {
                    ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = true;
                }
            }
            if (!ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
            {
                ToolStripMenuItem showStatesItem = new ToolStripMenuItem
                {
                    Text = ServiceRepository.ResourceManager.GetString("GlobalPassFailStatus"),
                    Name = "ContextMenuGlobalPassFailStatus"
                };
                showStatesItem.Click += showGlobalPassFailIdentifierWindowItem_Click;
                ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items.Add(showStatesItem);
            }
        }

        private void showGlobalPassFailIdentifierWindowItem_Click(object sender, EventArgs e)
        {
            ShowBubble(ServiceRepository.IdentifierWindowService.SelectedMeasurements, ServiceRepository.IdentifierWindowService.FirstSelectedRowLocation);
        }

        /// <summary>
        /// Same as the identifier version, but for the measurement window menu and that window's
        /// selection.
        /// </summary>
        private void AddOltsMenuStripToMeasurementWindow()
        {
            if (!ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
            {
                ToolStripSeparator toolStripSeperator = new ToolStripSeparator
                {
                    Name = "SeperatorGlobalPassFailStatus"
                };
                ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items.Add(toolStripSeperator);
                if (ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus")
                    && ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible)
                {
                    ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = false;
                }
                else
                {
                    ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = true;
                }
            }
            if (!ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
            {
                ToolStripMenuItem showStatesItem = new ToolStripMenuItem
                {
                    Text = ServiceRepository.ResourceManager.GetString("GlobalPassFailStatus"),
                    Name = "ContextMenuGlobalPassFailStatus"
                };
                showStatesItem.Click += showGlobalPassFailItem_Click;
                ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items.Add(showStatesItem);
            }
        }

        private void showGlobalPassFailItem_Click(object sender, EventArgs e)
        {
            ShowBubble(ServiceRepository.MeasurementWindowService.SelectedMeasurements, ServiceRepository.MeasurementWindowService.FirstSelectedRowLocation);
        }

        /// <summary>
        /// Only OltsxMeasurement entries contribute data, and other measurements are skipped. With
        /// none of them selected, no bubble appears.
        /// </summary>
        private static void ShowBubble(List<IMeasurement> selectedMeasurements, Point p)
        {
            PassFailInfoCollection passFailInfoOfSelectedMeasurement = new PassFailInfoCollection();

            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is OltsxMeasurement)
                {
                    OltsFileProcessing.FillPassFailCollInformation(passFailInfoOfSelectedMeasurement, measurement);
                }
            }

            if (passFailInfoOfSelectedMeasurement.Count > 0)
            {
                OltsFileProcessing.ShowIOlmBubbleForm(BubbleCreation.CreatePassFailInfoImage(passFailInfoOfSelectedMeasurement, 
                    ServiceRepository.HaViewControllerService.MainForm), p);
            }
        }

        /// <summary>
        /// The first parameter sets Enabled on the pass/fail items of all three windows. The second
        /// sets Visible on the items and separators of the measurement and identifier windows. The
        /// files window items get only Enabled, because their visibility is set when that menu
        /// opens.
        /// </summary>
        private static void DockContentMenuItemsEnableDisable(bool enableFileMenu, bool visible)
        {
            if (ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
            {
                ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["ContextMenuGlobalPassFailStatus"].Enabled = enableFileMenu;
                ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["ContextMenuGlobalPassFailStatus"].Visible = visible;
            }
            if (ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
            {
                ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = visible;
                // Even when visible is requested, the separator is hidden whenever the menu's
                // "Delete" item is enabled. The menu is expected to hold an item with that Name.
                if (visible && ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["Delete"].Enabled)
                {
                    ServiceRepository.MeasurementWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = false;
                }
            }
            if (ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
            {
                ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["ContextMenuGlobalPassFailStatus"].Enabled = enableFileMenu;
                ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["ContextMenuGlobalPassFailStatus"].Visible = visible;
            }
            if (ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
            {
                ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = visible;
                if (visible && ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["Delete"].Enabled)
                {
                    ServiceRepository.IdentifierWindowService.DockWindowContextMenu.Items["SeperatorGlobalPassFailStatus"].Visible = false;
                }
            }
            if (ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
            {
                ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items["ContextMenuGlobalPassFailStatus"].Enabled = enableFileMenu;
            }
            // The 24-fiber file command is enabled only for more than one selected measurement,
            // all of type Loss_MF. A single measurement gives false, and three Loss_MF
            // measurements give true.
            var measurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
            OltsFileProcessing.EnableCreateOpm24FiberFileMenu(measurements.Count > 1 &&
                                                              measurements.All(m => m.MeasurementType.Equals(Common.Properties.Resources.Loss_MF)));
        }

        /// <summary>
        /// Rebuilds the pages from the measurement window's current selection, whatever field
        /// changed.
        /// </summary>
        public List<System.Windows.Forms.TabPage> UpdateResultData(Field modifiedField)
        {
            return UpdatePages(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
        }

        /// <summary>
        /// Unlike BuildPages, it does not reset the shared OPM selection first. Each branch
        /// refreshes reused pages regardless of which page is current.
        /// </summary>
        private List<TabPage> UpdatePages(List<IMeasurement> measurements)
        {
            tabPages.Clear();
            var selectedMeasurements = OltsFileProcessing.GetSelectedMeasurementsType(measurements);
            switch (selectedMeasurements)
            {
                case SelectedMeasurementsType.OLTS:
                    UpdatePagesForOltsMeasurements(measurements);
                    break;
                case SelectedMeasurementsType.iOLTS:
                    UpdatePagesForIOltsMeasurements(measurements);
                    break;
                case SelectedMeasurementsType.OpmFasTest:
                    UpdatePagesForOpmFasTestMeasurements(measurements);
                    break;
                case SelectedMeasurementsType.Ppm1:
                    UpdatePagesForPpm1Measurements(measurements);
                    break;
            }
            return tabPages;
        }

        /// <summary>
        /// Pages are added in the order thresholds, table, summary. BuildPages puts the summary
        /// first for the same kind.
        /// </summary>
        private void UpdatePagesForOpmFasTestMeasurements(List<IMeasurement> measurements)
        {
            //Adding thresholds tabpage
            var opmMfThresholdPage = (OpmMfThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OpmMfThresholdTabPage");
            if (opmMfThresholdPage == null)
            {
                opmMfThresholdPage = new OpmMfThresholdsTabPage();
            }
            else
            {
                opmMfThresholdPage.UpdateTabPage(measurements);
            }

            tabPages.Add(opmMfThresholdPage);

            //Adding table/net loss tab pages
            var tableTabItem = (OltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("TablePage");
            // The shared OPM selection is recomputed only when the table page already exists. When
            // the page is new, the filter below reads the value from the last computation.
            if (tableTabItem == null)
            {
                tableTabItem = new OltsTablePage(measurements);
            }
            else
            {
                Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements = OltsFileProcessing.GetOpmLossMfBidirMeasurement(
                    new List<IMeasurement>(ServiceRepository.MeasurementWindowService.SelectedMeasurements),
                    out _, true);

                tableTabItem.UpdateOltsTabPage(Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements);
            }

            // Same rule as in BuildTabPagesForOpmFasTestMeasurement: the table is dropped only
            // when both loss measurement types are present.
            if (!Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements.Any(m => m is OpmLossBidirMeasurement) || 
                !Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements.Any(m => m is Ralsanex.FastReporter.OltsPlug.OPM.OpmLossMeasurement))
            {
                tabPages.Add(tableTabItem);
            }

            // Adding summary tab page
            var summarytabPages = (OpmMfSummaryTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OpmMfSummaryTabpage");

            if (summarytabPages == null)
            {
                summarytabPages = new OpmMfSummaryTabPage(measurements);
            }
            else
            {
                summarytabPages.UpdateTabPage(measurements);
            }

            tabPages.Add(summarytabPages);
        }

        /// <summary>
        /// An existing threshold page is reused as is. Only the table page is refreshed with the
        /// new measurements.
        /// </summary>
        private void UpdatePagesForPpm1Measurements(List<IMeasurement> measurements)
        {
            //Adding thresholds tabpage
            var thresholdTabPage = (OltsThresholdTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OltsThresholdTabPage");
            if (thresholdTabPage == null)
            {
                thresholdTabPage = new OltsThresholdTabPage();
            }
            tabPages.Add(thresholdTabPage);

            //Adding table/net loss tab pages
            var tableTabItem = (OltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("TablePage");
            if (tableTabItem == null)
            {
                tableTabItem = new OltsTablePage(measurements);
            }
            else
            {
                tableTabItem.UpdateOltsTabPage(measurements);
            }

            tabPages.Add(tableTabItem);
        }

        /// <summary>
        /// Same steps as the Ppm1 update: the threshold page is reused unchanged and the table is
        /// refreshed.
        /// </summary>
        private void UpdatePagesForOltsMeasurements(List<IMeasurement> measurements)
        {
            var thresholdTabPage = (OltsThresholdTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OltsThresholdTabPage");
            if (thresholdTabPage == null)
            {
                thresholdTabPage = new OltsThresholdTabPage();
            }
            tabPages.Add(thresholdTabPage);

            //Adding table/net loss tab pages
            var tableTabItem = (OltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("TablePage");
            if (tableTabItem == null)
            {
                tableTabItem = new OltsTablePage(measurements);
            }
            else
            {
                tableTabItem.UpdateOltsTabPage(measurements);
            }
            tabPages.Add(tableTabItem);
        }

        /// <summary>
        /// Builds each measurement's data before any page reads it. Every existing page is then
        /// refreshed, and missing ones are created from the same list.
        /// </summary>
        private void UpdatePagesForIOltsMeasurements(List<IMeasurement> measurements)
        {
            foreach (var measurement in measurements)
            {
                measurement.BuildMeasurementData();
            }

            //Adding summary tab page
            var summaryTabPage = (iOltsSummaryTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OltsSummaryTabPage");
            if (summaryTabPage == null)
            {
                summaryTabPage = new iOltsSummaryTabPage(measurements);
            }
            else
            {
                summaryTabPage.UpdateTabPage(measurements);
            }

            tabPages.Add(summaryTabPage);

            //Adding Thresholds tab page
            var thresholdsTabPageItem = (iOltsThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("iOltsThresholdTabPage");
            if (thresholdsTabPageItem == null)
            {
                thresholdsTabPageItem = new iOltsThresholdsTabPage();
            }
            else
            {
                thresholdsTabPageItem.UpdateTabPage(measurements);
            }
            tabPages.Add(thresholdsTabPageItem);

            //Adding table tab page
            var tableTabItem = (iOltsTablePage)ServiceRepository.ResultWindowServices.GetTabPage("iOltsTablePage");
            if (tableTabItem == null)
            {
                tableTabItem = new iOltsTablePage(measurements);
            }
            else
            {
                tableTabItem.UpdateTabPage(measurements);
            }
            tabPages.Add(tableTabItem);
        }

        public void ShowFileInternalStructure()
        {
        }
    }
}
