/*
 * Coordinates the host's UI by reacting to file-added, selection-changed, edit and settings
 * events, and keeps the ribbon, menus, context menus, dock windows, result pages and graph in step
 * with the current file and measurement selection. Services are fetched on demand from the shared
 * FastReporterHaServices container. Per-type work such as building result pages, charts and ribbon
 * controls is handed to the plug chosen for the selected measurement type. Most updates start in
 * measurementServices_SelectedMeasurementChanged, which rebuilds result pages and graph and then
 * recomputes menu state; RetainActiveTab, set around programmatic refreshes, stops that path from
 * switching the ribbon tab. It also opens files and projects, prints and exports reports, and
 * saves or restores dock layout, window visibility and main form position through application
 * settings, with many commands gated on FeatureController.Mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using FastReporter.BL.Classes;
using FastReporter.BL.MeasurementMatching;
using FastReporter.BL.PlugOperations;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.AsposeReports.ExcelService;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.HostApplication.AutoDocumentation.Settings;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.HostApplication.Helper_Classes;
using Ralsanex.FastReporter.HostApplication.MeasurementMatching;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.ReportingServices;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using PrinterSettings = System.Drawing.Printing.PrinterSettings;
using Ralsanex.FastReporter.HostApplication.ReportingServices.UI;
using Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Application = System.Windows.Forms.Application;
using Field = Ralsanex.FastReporter.ContractLayer.Field;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Ralsanex.FastReporter.HostApplication.UIConroller
{
    internal sealed class ViewController : ReportConfigurations, IHaViewControllerServices, IMeasurementToolbarService
    {
        #region Declaration
        /// <summary>
        /// Created on the first GetExcelService call and reused for every later call.
        /// </summary>
        private IExcelServices excelServices;
        private readonly FastReporterHaServices fastReporterHaServices;

        /// <summary>
        /// Fetched through a fresh CreateInstance call when the controller is built.
        /// SetPlugMatchingRule copies its MatchingRule to every plug, and Refresh reads the same
        /// rule to decide whether the matched-window table is reset.
        /// </summary>
        private readonly IGeneralProjectProperties generalProjectProperties = FastReporterHaServices.CreateInstance().GetService<IGeneralProjectProperties>();

        // mainform object to access mainform properties
        private readonly MainForm mainForm;

        // Reference to the Project Handler object
        private ProjectHandler projectHandler;

        /// <summary>
        /// Static, so every instance shares one filter text. BuildFilterString writes it and both
        /// OpenFiles and OpenUserFiles hand it to their dialogs. It stays empty until
        /// BuildFilterString has run.
        /// </summary>
        private static string filterStrings = string.Empty;
        /// <summary>
        /// Taken from the container in the constructor. It is read from the container again after
        /// each open dialog and before the open-file path is saved, so those steps use the
        /// container's current FileManager.
        /// </summary>
        private FileManager fileManager;
        private readonly PluginManager pluginManager = null;
        private string dockPanelFilePath = string.Empty;

        public System.Collections.Generic.Dictionary<string, object> SharedApplicationSettings { get; } = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// The one context menu shared by charts. BuildGraphContextMenu fills it in the
        /// constructor, UpdateGraphContextMenu clears and rebuilds it whenever a chart is shown,
        /// and ManageFlicker detaches it from controls that are being removed.
        /// </summary>
        public ContextMenuStrip GraphContextMenu { get; set; } = new ContextMenuStrip();

        // Control reference for graph window.
        private Control chartControl;
        /// <summary>
        /// Ribbon controls that plugs refresh on every selection change. InitViewToolBars builds
        /// it, and ToolStripContainerItemList exposes it. While it is null, UpdateToolStrips clears
        /// nothing and asks no plug to update.
        /// </summary>
        public ArrayList MainFormControlsList;
        private readonly XmlDocument xmlDoc = new XmlDocument();

        private readonly ResourceManager resourceManager;
        /// <summary>
        /// Progress window for larger selections. The selection handler creates it, and
        /// CloseActivityBar or the error paths in UpdateGraph close it and reset the field to null,
        /// so a null value means none is open.
        /// </summary>
        private ActivityBar activityBar;
        /// <summary>
        /// Dock forms that are disposed and the list cleared when a trial-state session closes, and
        /// when a selection has no plug for its type.
        /// </summary>
        private readonly List<DockContent.DockForm> dockableForms = new List<DockContent.DockForm>();
        /// <summary>
        /// Static list of directions in the order AddMeasurementDirection registered them. The open
        /// dialogs pick the entry at the chosen filter position minus one, so the registration
        /// order has to follow the order of the filter entries.
        /// </summary>
        private static readonly List<MeasurementDirection> MeasurementDirectionList = new List<MeasurementDirection>();

        private delegate void InvokeDelegate(List<TabPage> tabpages);
        #endregion

        /// <summary>
        /// Wires the controller to its collaborators. Handlers for the identifier window and
        /// application settings are attached only when the container returns those services. The
        /// EditOperations events are static, so subscribing here binds this instance to them.
        /// BuildGraphContextMenu runs here so GraphContextMenu already holds its Copy item before
        /// any chart is attached.
        /// </summary>
        public ViewController(FastReporterHaServices fastReporterHaServices)
        {
            this.fastReporterHaServices = fastReporterHaServices;
            fileManager = fastReporterHaServices.GetService<FileManager>();
            fileManager.NewFileAdded += fileManager_newFileAdded;
            mainForm = fastReporterHaServices.GetService<MainForm>();
            fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurementChanged += measurementServices_SelectedMeasurementChanged;
            IdentifierWindow identifierWindow = fastReporterHaServices.GetService<IdentifierWindow>();
            if (identifierWindow != null)
            {
                identifierWindow.SelectedMeasurementChanged += measurementServices_SelectedMeasurementChanged;
            }
            pluginManager = fastReporterHaServices.GetService<PluginManager>();
            BuildGraphContextMenu();
            ApplicationSetting applicationSetting = fastReporterHaServices.GetService<ApplicationSetting>();
            if (applicationSetting != null)
            {
                applicationSetting.RefreshTabData += applicationSetting_RefreshTabData;
                applicationSetting.MatchingOptionChanged += applicationSetting_MatchingOptionChanged;
            }
            EditOperations.EditOperationStarted += EditOperations_EditOperationStarted;
            EditOperations.EditOperationFinished += EditOperations_EditOperationFinished;
            EditOperations.EnableRibbonMenuItems += EditOperations_EnableOnEditStarted;
            resourceManager = fastReporterHaServices.GetService<ResourceManager>();
        }

        #region Public Methods

        /// <summary>
        /// Maps one check-in, check-out, discard, download or copy operation to its File menu item.
        /// The ribbon controls are then always given the same state through
        /// SetCloudRibbonEcControlsState, so an operation missing from the switch still changes the
        /// ribbon.
        /// </summary>
        public void EnableDisableEC_Operations(ECOperationsFormat ecOperFormat, bool value)
        {
            switch (ecOperFormat)
            {
                case ECOperationsFormat.CheckInSingle:
                    mainForm.checkIn1ToolStripMenuItem.Enabled = value;
                    break;
                case ECOperationsFormat.CheckOutSingle:
                    mainForm.checkOut1ToolStripMenuItem.Enabled = value;
                    break;
                case ECOperationsFormat.DiscardCheckOutSingle:
                    mainForm.discardcheckOut1ToolStripMenuItem.Enabled = value;
                    break;
                case ECOperationsFormat.Download:
                    mainForm.download1FileToolStripMenuItem.Enabled = value;
                    break;
                case ECOperationsFormat.ExportSingle:
                    mainForm.makeACopy1ToolStripMenuItem.Enabled = value;
                    break;
            }
            mainForm.SetCloudRibbonEcControlsState(ecOperFormat, value);
        }

        /// <summary>
        /// Handles the zoom buttons. A zoom mode is stored only when the first plug in the list
        /// reports OTDR as its first supported type and the sender's tag is one of the four zoom
        /// modes. A checked button's tag is saved as ZoomOption, and an unchecked button is left
        /// unchecked. The click is then passed to the graph form.
        /// </summary>
        public void zoom_Click(object sender)
        {
            foreach (IUiPlugService plug in pluginManager.Plugs)
            {
                if (plug.SupportedMeasurementInfo != null && plug.SupportedMeasurementInfo.Count > 0)
                    if (plug.SupportedMeasurementInfo[0] != null && plug.SupportedMeasurementInfo[0].SupportedMeasurementType == "OTDR")
                        if (sender is ButtonItem)
                            if (((ButtonItem)sender).Tag.ToString() == "ButtonA1"
                                 || ((ButtonItem)sender).Tag.ToString() == "ButtonA2"
                                 || ((ButtonItem)sender).Tag.ToString() == "Button4Markers"
                                 || ((ButtonItem)sender).Tag.ToString() == "ButtonFromFile")
                            {
                                if (((ButtonItem)sender).Checked)
                                {
                                    // Saving at once makes the chosen zoom mode survive a restart,
                                    // even if the settings are never saved again in this session.
                                    Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ZoomOption = ((ButtonItem)sender).Tag.ToString();
                                    ((ButtonItem)sender).Checked = true;
                                    Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.Save();
                                }
                                else
                                {
                                    ((ButtonItem)sender).Checked = false;
                                }
                            }
                break;
            }
            // Only the first control on the graph form that implements IGraphFeatureService
            // receives the zoom, with the button tag as the mode. The method returns right after
            // that call.
            foreach (Control con in fastReporterHaServices.GetService<GraphForm>().Controls)
            {

                if (con != null && con is IGraphFeatureService)
                {
                    ((IGraphFeatureService)con).Zoom_Ribbon(((ButtonItem)sender).Tag.ToString(), sender);
                    return;
                }
            }

        }

        /// <summary>
        /// Turns a home-tab feature into the menu text that MainForm.EnableDisableMenu looks up.
        /// Any other feature value is ignored.
        /// </summary>
        public void EnableDisableHomeTabControls(HomeTabFeature operation, bool enabled)
        {
            switch (operation)
            {
                case HomeTabFeature.Cut:
                    mainForm.EnableDisableMenu("Cut", enabled, string.Empty);
                    break;
                case HomeTabFeature.Copy:
                    mainForm.EnableDisableMenu("Copy", enabled, string.Empty);
                    break;
                case HomeTabFeature.Paste:
                    mainForm.EnableDisableMenu("Paste", enabled, string.Empty);
                    break;
                case HomeTabFeature.Delete:
                    mainForm.EnableDisableMenu("Delete", enabled, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Lazy accessor. ExportExcelReports.GetInstance is called only while the field is still
        /// null.
        /// </summary>
        internal IExcelServices GetExcelService()
        {
            if (excelServices == null)
            {
                excelServices = ExportExcelReports.GetInstance();
            }
            return excelServices;
        }

        /// <summary>
        /// The Apply Sort items in both windows' context menus and on the ribbon follow whether any
        /// file is open.
        /// </summary>
        internal void EnableApplySortMenuItem()
        {
            if (fastReporterHaServices.GetService<FilesWindow>().OpenedFileList.Count > 0)
            {
                fastReporterHaServices.GetService<FilesWindow>().DockWindowContextMenu.Items["tsmiApplySort"].Enabled = true;
                fastReporterHaServices.GetService<MeasurementsWindow>().DockWindowContextMenu.Items["tsmiApplySort"].Enabled = true;

                mainForm.EnableDisableMenu("Apply Sort to other Windows", true, string.Empty);
                mainForm.EnableDisableMenu("Apply Sort to file Windows", true, string.Empty);
                mainForm.EnableDisableMenu("Apply Sort to Measurement Windows", true, string.Empty);
            }
            else
            {
                // With no files open, sort state is reset too. Both windows clear their modified
                // flags and the matching sort returns to Default, so the next opened files start
                // unsorted.
                fastReporterHaServices.GetService<FilesWindow>().DockWindowContextMenu.Items["tsmiApplySort"].Enabled = false;
                fastReporterHaServices.GetService<MeasurementsWindow>().DockWindowContextMenu.Items["tsmiApplySort"].Enabled = false;
                fastReporterHaServices.GetService<FilesWindow>().SourceModified = false;
                fastReporterHaServices.GetService<MeasurementsWindow>().SourceModified = false;
                MatchingHandlerBl.MatchingSortWay = MatchingDataBy.Default;

                mainForm.EnableDisableMenu("Apply Sort to other Windows", false, string.Empty);
                mainForm.EnableDisableMenu("Apply Sort to file Windows", false, string.Empty);
                mainForm.EnableDisableMenu("Apply Sort to Measurement Windows", false, string.Empty);
            }
        }

        private void applicationSetting_MatchingOptionChanged(object sender, EventArgs e)
        {
            SetPlugMatchingRule();
        }

        /// <summary>
        /// Copies the project's current matching rule onto every plug's file matching information.
        /// Runs when the matching option changes in application settings.
        /// </summary>
        internal void SetPlugMatchingRule()
        {
            fastReporterHaServices.GetService<PluginManager>().Plugs.ForEach(plug =>
            {
                plug.FileMatchingInformation.CurrentMatchingRule = generalProjectProperties.MatchingRule;
            });
        }

        /// <summary>
        /// Set to true by AddToolbarsUsingPhysicalLocation once the plug ribbon tabs have been
        /// added. Nothing in this class sets it back.
        /// </summary>
        public bool IsApplicationInLoadingState { get; set; }

        /// <summary>
        /// Width of the graph form. When the form has no laid-out width yet (0), for example before
        /// it is shown, the graph's own GraphWidth is returned instead.
        /// </summary>
        public int Width
        {
            get
            {
                GraphForm graphForm = fastReporterHaServices.GetService<GraphForm>();

                if (graphForm.Width > 0)
                {
                    return graphForm.Width;
                }

                return graphForm.GraphWidth;
            }
        }

        #endregion Public Methods

        /// <summary>
        /// The end of an edit turns off the three clipboard commands. EditOperationFinished does
        /// the same for callers outside the event.
        /// </summary>
        private void EditOperations_EditOperationFinished(object sender, EventArgs e)
        {
            mainForm.EnableDisableMenu("Cut", false, string.Empty);
            mainForm.EnableDisableMenu("Copy", false, string.Empty);
            mainForm.EnableDisableMenu("Paste", false, string.Empty);
        }

        private void EditOperations_EnableOnEditStarted(object sender, EventArgs e)
        {
            mainForm.EnableDisableMenu("Cut", true, string.Empty);
            mainForm.EnableDisableMenu("Copy", true, string.Empty);
            mainForm.EnableDisableMenu("Paste", true, string.Empty);
        }

        /// <summary>
        /// Turns on Cut, Copy and Paste unless the edit comes from a CustomIdentifierGrid while a
        /// job file is among the selected files. In that case the clipboard menus keep their
        /// current state.
        /// </summary>
        private void EditOperations_EditOperationStarted(object sender, EventArgs e)
        {
            bool hasJobFile = fastReporterHaServices.GetService<FilesWindow>().SelectedFiles.Any(x => x is BaseJobFile);
            if (!hasJobFile || !(sender is Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid.CustomIdentifierGrid))
            {
                mainForm.EnableDisableMenu("Cut", true, string.Empty);
                mainForm.EnableDisableMenu("Copy", true, string.Empty);
                mainForm.EnableDisableMenu("Paste", true, string.Empty);
            }
        }

        public void EditOperationFinished()
        {
            mainForm.EnableDisableMenu("Cut", false, string.Empty);
            mainForm.EnableDisableMenu("Copy", false, string.Empty);
            mainForm.EnableDisableMenu("Paste", false, string.Empty);
        }

        /// <summary>
        /// Set to true around programmatic refreshes in Refresh and MakeDirectionChanges. While it
        /// is true, the selection-changed path keeps the current ribbon tab instead of activating
        /// the measurement tab or Home. A new file resets it to false.
        /// </summary>
        public bool RetainActiveTab { get; set; }

        #region internal methods
        /// <summary>
        /// Shows the SOR/ASCII export item only when every selected file qualifies. If the
        /// selection contains a job file, a job file qualifies when all its measurements are iOLM
        /// or iOLM BDR, and any other file qualifies when its custom properties hold
        /// IsExportSorAscii. The loop stops at the first file that fails. Only whether the property
        /// exists is tested; its boolean value is ignored.
        /// </summary>
        internal void UpdateSorExportMenuItem(ToolStripItem sorExportMenuItem)
        {
            FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
            int selectedFilesCount = filesWindow.SelectedFiles.Count;
            if (selectedFilesCount > 0)
            {
                if (filesWindow.SelectedFiles.Any(x => x is BaseJobFile))
                {
                    bool isVisible = true;
                    foreach (ITestFile testFile in filesWindow.SelectedFiles)
                    {
                        if (testFile is BaseJobFile)
                        {
                            if (
                                testFile.Measurements.Any(
                                    jobTest => !jobTest.MeasurementType.Equals("iOLM")
                                               && !jobTest.MeasurementType.Equals("iOLM BDR")))
                            {
                                isVisible = false;
                            }
                            if (isVisible)
                            {
                                continue;
                            }
                            break;
                        }
                        else
                        {
                            bool isExportSorAscii;

                            if (
                                !testFile.CustomProperties.TryGet("IsExportSorAscii",
                                    out isExportSorAscii))
                            {
                                isVisible = false;
                                break;
                            }
                        }
                    }
                    sorExportMenuItem.Visible = isVisible;
                }
                else
                {
                    bool isCustomProperty;

                    // Without job files, the first file is checked first. If it lacks the
                    // property, the item is hidden without looking at the rest.
                    if (filesWindow.SelectedFiles[0].CustomProperties.TryGet("IsExportSorAscii",
                            out isCustomProperty))
                    {
                        // Each file is checked in order. Example: with three files where the
                        // second lacks the property, the first sets Visible to true, and the
                        // second sets it to false and returns.
                        if (filesWindow.SelectedFiles.Count > 1)
                        {
                            for (int i = 0; i <= filesWindow.SelectedFiles.Count - 1; i++)
                            {
                                if (filesWindow.SelectedFiles[i].CustomProperties.TryGet("IsExportSorAscii",
                                    out isCustomProperty))
                                    sorExportMenuItem.Visible = true;
                                else
                                {
                                    sorExportMenuItem.Visible = false;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            bool isSorAsciiExport;
                            if (filesWindow.SelectedFiles[0].CustomProperties.TryGet("IsExportSorAscii", out isSorAsciiExport))
                                sorExportMenuItem.Visible = true;
                        }
                    }
                    else
                        sorExportMenuItem.Visible = false;
                }
            }
            else if (selectedFilesCount == 0)
            {
                // With nothing selected, the item is always hidden.
                sorExportMenuItem.Visible = false;
            }

        }

        /// <summary>
        /// Visible whenever at least one file is selected. The visibility just set is also
        /// returned.
        /// </summary>
        internal bool UpdateExportToJsonMenuItem(ToolStripItem exportToJsonMenuItem)
        {
            FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
            int selectedFilesCount = filesWindow.SelectedFiles.Count;
            exportToJsonMenuItem.Visible = selectedFilesCount != 0;
            return exportToJsonMenuItem.Visible;

        }

        /// <summary>
        /// Update Create Uni Dir Otdr Menu Item
        /// </summary>
        /// <param name="createUniDirOtdrMenuItem"></param>
        /// <returns></returns>
        internal bool UpdateCreateUniDirOtdrMenuItem(ToolStripItem createUniDirOtdrMenuItem)
        {
            {
                // Visible only when every selected file has FileType BDR, tested with an exact,
                // case-sensitive comparison. Nothing selected hides it. Returns the visibility it
                // has just set.
                FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
                if (filesWindow.SelectedFiles.Count == 0)
                {
                    createUniDirOtdrMenuItem.Visible = false;
                }
                else
                {
                    bool BDR_MeasurementType = true;
                    if (filesWindow.SelectedFiles.Count > 0)
                    {
                        foreach (ITestFile fileName in filesWindow.SelectedFiles)
                        {
                            if (fileName.FileType != "BDR")
                            {
                                BDR_MeasurementType = false;
                                break;
                            }
                        }
                        createUniDirOtdrMenuItem.Visible = BDR_MeasurementType;
                    }
                }
                return createUniDirOtdrMenuItem.Visible;
            }
        }
        /// <summary>
        /// Hidden as soon as any selected file is neither an AXS nor an OTDR test file, is of type
        /// BDR, or already has a SorType custom property. With nothing selected the item stays
        /// visible.
        /// </summary>
        public void UpdateExportToSorMenuItem(ToolStripItem exportToSorToolStripItem)
        {
            FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
            bool isMenuVisible = true;
            if (filesWindow.SelectedFiles.Count > 0)
            {
                if (filesWindow.SelectedFiles.Any(file => !(file is Ralsanex.FastReporter.Otdr.AXS.AxsTestFile || file is Ralsanex.FastReporter.OtdrPlug.OtdrFile) || file.FileType == "BDR" || file.CustomProperties.TryGet("SorType", out string sorExportable)))
                {
                    isMenuVisible = false;
                }
            }
            exportToSorToolStripItem.Visible = isMenuVisible;
        }

        /// <summary>
        /// First empties every combo box in MainFormControlsList, then lets each plug refill the
        /// ribbon controls for the current selection. Clearing first means entries from the
        /// previous selection cannot stay behind when no plug adds anything.
        /// </summary>
        private void UpdateToolStrips(IMeasurementWindowServices iMeasurementWindowServices)
        {
            if (MainFormControlsList != null)
                foreach (object item in MainFormControlsList)
                {
                    if (item is ComboBoxItem cmbItem)
                        cmbItem.Items.Clear();
                }
            foreach (IUiPlugService plug in pluginManager.Plugs)
            {
                if (MainFormControlsList != null)
                    plug.ViewControllerServices.UpdateMainFormRibbonControls(MainFormControlsList, iMeasurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// The Direction item and its A-to-B and B-to-A sub-items, in both the files and
        /// measurement context menus, are enabled only when at least one file is selected and every
        /// selected file supports a change of direction.
        /// </summary>
        private void EnableDisableDirectionItems()
        {
            bool isDirectionEnabled = true;
            if (fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles.Count > 0)
            {
                foreach (ITestFile file in fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles)
                {
                    if (!file.IsDirectionChangeSupported)
                    {
                        isDirectionEnabled = false;
                        break;
                    }
                }
            }
            else
            {
                isDirectionEnabled = false;
            }
            fastReporterHaServices.GetService<IFileWindowServices>().DockWindowContextMenu.Items["tsmiDirection"].Enabled = isDirectionEnabled;
            ((ToolStripMenuItem)fastReporterHaServices.GetService<IFileWindowServices>().DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiAtoB"].Enabled = isDirectionEnabled;
            ((ToolStripMenuItem)fastReporterHaServices.GetService<IFileWindowServices>().DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiBtoA"].Enabled = isDirectionEnabled;

            fastReporterHaServices.GetService<IMeasurementWindowServices>().DockWindowContextMenu.Items["tsmiDirection"].Enabled = isDirectionEnabled;
            ((ToolStripMenuItem)fastReporterHaServices.GetService<IMeasurementWindowServices>().DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiAtoB"].Enabled = isDirectionEnabled;
            ((ToolStripMenuItem)fastReporterHaServices.GetService<IMeasurementWindowServices>().DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiBtoA"].Enabled = isDirectionEnabled;
        }
        #endregion

        /// <summary>
        /// Gets the tab pages for the selection from the plug, passing the current tab page, and
        /// then adds them and fills the identification groups. Layout is suspended on the window,
        /// its layout panel and its tab control, so all these changes lead to one layout pass when
        /// layout resumes. The method is static and works only on its arguments.
        /// </summary>
        internal static void BuildPages(List<IMeasurement> selectedMeasurements, bool setEditableGrid, ResultWindow resultWindow, IViewControllerServices viewControllerService)
        {
            ITabPage currentTab = resultWindow.CurrentTabPage;
            List<TabPage> tabpages = viewControllerService.BuildPages(selectedMeasurements, currentTab);
            resultWindow.SuspendLayout();
            resultWindow.tabLayoutPanel.SuspendLayout();
            resultWindow.resultsTabControl.SuspendLayout();
            resultWindow.AddPages(tabpages);
            resultWindow.FillIdentificationGroups(selectedMeasurements, setEditableGrid, string.Empty);
            resultWindow.tabLayoutPanel.ResumeLayout();
            resultWindow.resultsTabControl.ResumeLayout();
            resultWindow.ResumeLayout();
        }

        /// <summary>
        /// Runs after the file manager has added files; events with no new files are ignored. The
        /// order matters: menus, report and compliance state come first. Then the files window
        /// refreshes and selects the new files, matching is rebuilt on a fresh table, the
        /// measurement window selects by that file selection, and last the identifier view is
        /// loaded.
        /// </summary>
        private void fileManager_newFileAdded(object sender, EventArgs e)
        {
            RetainActiveTab = false;
            if (((FileAddedEventArgs)e).NewlyAddedFiles.Count > 0)
            {
                UpdateMenuItems();
                UpdateReportMenuOptions();
                UpdateComplianceTab();
                FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
                if (filesWindow != null)
                {
                    filesWindow.UpdateFileWindow();
                    filesWindow.SetSelectedFiles(((FileAddedEventArgs)e).NewlyAddedFiles);
                }
                // Matching of files on opening new file.
                MatchingHandler matchingHandler = fastReporterHaServices.GetService<MatchingHandler>();
                if (matchingHandler != null)
                {
                    // Clearing empties the old table for any code still holding it before a new
                    // table replaces it. UpdateMatching(true) then fills the new one.
                    DataPool.MatchedWindowDataTable.Clear();
                    DataPool.MatchedWindowDataTable = new DataTable();
                    matchingHandler.UpdateMatching(true);
                }
                MeasurementsWindow measurementsWindow = fastReporterHaServices.GetService<MeasurementsWindow>();
                if (measurementsWindow != null)
                {
                    measurementsWindow.UpdateMeasurementWindow();
                    if (filesWindow != null)
                    {
                        measurementsWindow.SetSelectedMeasurements(filesWindow.SelectedFiles, false);
                    }
                }
                IdentifierWindow identifierWindow = fastReporterHaServices.GetService<IdentifierWindow>();
                if (identifierWindow != null)
                {
                    // The identifier view's starting value comes from the first new file's first
                    // measurement: its first matching display value if there is one. Otherwise it
                    // is Miscellaneous when the Identifiers field is empty, or "[ ]" when that
                    // field has a value. A file without measurements leaves it empty.
                    string selectedMatchingValue = string.Empty;
                    if (((FileAddedEventArgs)e).NewlyAddedFiles.Count > 0)
                    {
                        ITestFile testFile = ((FileAddedEventArgs)e).NewlyAddedFiles[0];
                        if (testFile.Measurements.Count > 0)
                            if (testFile.Measurements[0].MatchingInfo.Count > 0)
                                selectedMatchingValue = testFile.Measurements[0].MatchingInfo[0].DisplayValue;
                        if (string.IsNullOrEmpty(selectedMatchingValue) && testFile.Measurements.Count > 0)
                            selectedMatchingValue =
                                string.IsNullOrEmpty(
                                    testFile.Measurements[0].MeasurementWindowInfo.MeasurementsIdFields["Identifiers"]
                                        .DisplayValue)
                                    ? Ralsanex.FastReporter.HostApplication.Properties.Resources.Miscellaneous
                                    : "[ ]";
                    }
                    identifierWindow.LoadIdendifiersMeasurementView(selectedMatchingValue);
                }
            }
        }

        /// <summary>
        /// The report menu is enabled exactly when at least one file is open.
        /// </summary>
        internal void UpdateReportMenuOptions()
        {
            if (fastReporterHaServices.GetService<FilesWindow>().OpenedFileList.Count > 0)
            {
                fastReporterHaServices.GetService<MainForm>().EnableDisableReportMenu(true);
            }
            else
            {
                fastReporterHaServices.GetService<MainForm>().EnableDisableReportMenu(false);
            }
        }

        /// <summary>
        /// Startup order. The dock windows first get drag and drop but are not shown yet. Plugs
        /// then hook their handlers to the New Configuration button. Last, the MRU list, menus and
        /// direction panel are set up for the empty starting selection.
        /// </summary>
        public void InitMainForm()
        {
            LoadNewDockWindow(false);
            AddMainMenuItemsFromPlug();

            LoadMruList();
            UpdateMenuItems();
            CheckDirectionMenuItemOrUpdateDirectionToolBar();
        }

        /// <summary>
        /// With isShowDockWindow false, only drag and drop is attached. With true, the graph is
        /// always embedded, and each other window is embedded and shown only when its View setting
        /// is on. Every form is first made non-top-level, because WinForms will not add a top-level
        /// form as a child control.
        /// </summary>
        public void LoadNewDockWindow(bool isShowDockWindow)
        {
            //Pre-instantiating Forms 
            GraphForm frmGraph = FastReporterHaServices.CreateInstance().GetService<GraphForm>();
            frmGraph.TopLevel = false;

            ResultWindow resultWindow = fastReporterHaServices.GetService<ResultWindow>();
            resultWindow.TopLevel = false;

            FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
            filesWindow.TopLevel = false;

            EcBrowserWindow ecBrowserWindow = fastReporterHaServices.GetService<EcBrowserWindow>();
            ecBrowserWindow.TopLevel = false;

            MeasurementsWindow measurements = fastReporterHaServices.GetService<MeasurementsWindow>();
            measurements.TopLevel = false;

            MatchedFilesWindow matchedFiles = fastReporterHaServices.GetService<MatchedFilesWindow>();
            matchedFiles.TopLevel = false;

            IdentifierWindow identifier = fastReporterHaServices.GetService<IdentifierWindow>();
            identifier.TopLevel = false;

            if (isShowDockWindow)
            {
                mainForm.panelDockContainer1.Dock = DockStyle.Fill;
                mainForm.panelDockContainer1.Controls.Add(frmGraph);

                mainForm.barMain.Controls.Add(mainForm.panelDockContainerMain);
                frmGraph.Dock = DockStyle.Fill;
                frmGraph.FormBorderStyle = FormBorderStyle.None;
                frmGraph.Show();

                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewResultWindow)
                {
                    mainForm.panelDockContainerResult.Controls.Add(resultWindow);
                    resultWindow.Dock = DockStyle.Fill;
                    resultWindow.FormBorderStyle = FormBorderStyle.None;
                    resultWindow.AutoScroll = false;
                    resultWindow.Show();
                }
                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewFilesWindow)
                {
                    mainForm.panelDockContainerFileWindow.Controls.Add(filesWindow);
                    filesWindow.Dock = DockStyle.Fill;
                    filesWindow.FormBorderStyle = FormBorderStyle.None;
                    filesWindow.Show();
                }
                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewECBrowserWindow1)
                {
                    mainForm.panelDockContainerElvoNix.Controls.Add(ecBrowserWindow);
                    ecBrowserWindow.Dock = DockStyle.Fill;
                    ecBrowserWindow.FormBorderStyle = FormBorderStyle.None;
                    ecBrowserWindow.Show();
                }
                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewMeasurementWindow)
                {
                    mainForm.panelDockContainerMeasurement.Controls.Add(measurements);
                    measurements.Dock = DockStyle.Fill;
                    measurements.FormBorderStyle = FormBorderStyle.None;
                    measurements.Show();
                }

                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewIdentifierWindow)
                {
                    mainForm.panelDockContainerIdentifier.Controls.Add(identifier);
                    identifier.Dock = DockStyle.Fill;
                    identifier.FormBorderStyle = FormBorderStyle.None;
                    identifier.Show();
                }
                // Show matched files window checking 
                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewMatchedFilesWindow && CheckIfMatchingSupported())
                {
                    mainForm.panelDockContainerMatchedFile.Controls.Add(matchedFiles);
                    matchedFiles.Dock = DockStyle.Fill;
                    matchedFiles.FormBorderStyle = FormBorderStyle.None;
                    matchedFiles.Show();
                }

                // Focus ends on the files window, so keyboard commands go there once the layout is
                // in place.
                filesWindow.Focus();
                filesWindow.Activate();
            }
            else
            {
                // drag and drop 
                DragDropManager dragDropManager = new DragDropManager();
                // The main form is the drag-and-drop parent. The inner container of each window is
                // registered as a drop area, and the matched-files window only when matching is
                // supported.
                dragDropManager.Parent = mainForm;
                dragDropManager.SetDragDrop(resultWindow.Controls["resultsTabControl"]);
                dragDropManager.SetDragDrop(filesWindow.Controls["filesWindowSplitContainer"]);
                dragDropManager.SetDragDrop(measurements.Controls["measurementWindowSplitContainer"]);
                dragDropManager.SetDragDrop(identifier.Controls["splitContainerIdentifier"]);
                dragDropManager.SetDragDrop(frmGraph);
                if (CheckIfMatchingSupported())
                    dragDropManager.SetDragDrop(matchedFiles.Controls["tableLayoutPanel"]);
            }
        }

        /// <summary>
        /// True when the supported fields of application contain DataCom or Fttx with a true flag.
        /// Once it is true, later entries cannot turn it back to false.
        /// </summary>
        private bool CheckIfMatchingSupported()
        {
            bool isMatchingSupported = false;
            foreach (KeyValuePair<FieldOfApplication, bool> foaInfo in fastReporterHaServices.GetService<IApplicationSetting>().SupportedFoa)
            {
                if (foaInfo.Key == FieldOfApplication.DataCom || foaInfo.Key == FieldOfApplication.Fttx)
                    if (!isMatchingSupported)
                        isMatchingSupported = foaInfo.Value;
            }
            return isMatchingSupported;
        }

        /// <summary>
        /// Passes the chosen Select Same menu text to the matching selection method of the
        /// measurement window. Unknown text does nothing.
        /// </summary>
        public void MeasurementSelection(string menuSelected)
        {
            switch (menuSelected)
            {
                case "Same Pass/Fail Status":
                    fastReporterHaServices.GetService<MeasurementsWindow>().SelectMeasurementsOfSameStatus();
                    break;
                case "Same Fiber":
                    fastReporterHaServices.GetService<MeasurementsWindow>().SelectMeasurementsOfSameFiber();
                    break;
                case "Same Type":
                    fastReporterHaServices.GetService<MeasurementsWindow>().SelectMeasurementsOfSameType();
                    break;
                case "Same Date":
                    fastReporterHaServices.GetService<MeasurementsWindow>().SelectMeasurementsOfSameDate();
                    break;
            }
        }
        /// <summary>
        /// Recomputes the Edit and selection menus from the active editor's editable type and the
        /// dock window that was active before. The switch sets a starting state for each type, and
        /// the blocks after it override that state in order, so the last call for a menu wins.
        /// Example: SelectedFiles in the files window with files open keeps Delete on and Copy off
        /// and turns Select All on, but SetInvertMenuItem at the end turns Select All off again if
        /// every open file is already selected.
        /// </summary>
        public void UpdateEditMenuItems(EditableFeatureType editableType)
        {
            switch (editableType)
            {
                case EditableFeatureType.Delete:
                    mainForm.EnableDisableMenu("Copy", true, string.Empty);
                    mainForm.EnableDisableMenu("Delete", false, string.Empty);
                    mainForm.EnableDisableMenu("Paste", false, string.Empty);
                    mainForm.EnableDisableMenu("Cut", false, string.Empty);
                    mainForm.EnableDisableMenu("Select All", false, string.Empty);
                    mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Date", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Type", false, string.Empty);
                    break;
                case EditableFeatureType.TestPlan:
                    mainForm.EnableDisableMenu("Cut", true, string.Empty);
                    mainForm.EnableDisableMenu("Copy", false, string.Empty);
                    mainForm.EnableDisableMenu("Delete", false, string.Empty);
                    mainForm.EnableDisableMenu("Paste", false, string.Empty);
                    break;
                case EditableFeatureType.DataPoints:
                    mainForm.EnableDisableMenu("Paste", true, string.Empty);
                    mainForm.EnableDisableMenu("Cut", false, string.Empty);
                    mainForm.EnableDisableMenu("Copy", false, string.Empty);
                    mainForm.EnableDisableMenu("Delete", false, string.Empty);
                    break;
                case EditableFeatureType.SelectedFiles:
                    mainForm.EnableDisableMenu("Delete", true, string.Empty);
                    mainForm.EnableDisableMenu("Cut", false, string.Empty);
                    mainForm.EnableDisableMenu("Copy", false, string.Empty);
                    mainForm.EnableDisableMenu("Paste", false, string.Empty);
                    break;
                case EditableFeatureType.SelectedMeasurements:
                    mainForm.EnableDisableMenu("Cut", true, string.Empty);
                    mainForm.EnableDisableMenu("Copy", true, string.Empty);
                    mainForm.EnableDisableMenu("Paste", true, string.Empty);
                    mainForm.EnableDisableMenu("Delete", true, string.Empty);
                    break;
                case EditableFeatureType.None:
                    mainForm.EnableDisableMenu("Cut", false, string.Empty);
                    mainForm.EnableDisableMenu("Copy", false, string.Empty);
                    mainForm.EnableDisableMenu("Paste", false, string.Empty);
                    mainForm.EnableDisableMenu("Delete", false, string.Empty);
                    mainForm.EnableDisableMenu("Select All", false, string.Empty);
                    mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Date", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                    mainForm.EnableDisableMenu("Same Type", false, string.Empty);
                    break;
                default:
                    // Combined flags: when both the Delete and SelectedFiles bits are set, Copy
                    // and Delete are turned on and Cut and Paste off. Any other combination not
                    // named in the switch leaves the menus as they are.
                    if ((editableType & (EditableFeatureType.Delete | EditableFeatureType.SelectedFiles))
                        == (EditableFeatureType.Delete | EditableFeatureType.SelectedFiles))
                    {
                        mainForm.EnableDisableMenu("Copy", true, string.Empty);
                        mainForm.EnableDisableMenu("Delete", true, string.Empty);
                        mainForm.EnableDisableMenu("Cut", false, string.Empty);
                        mainForm.EnableDisableMenu("Paste", false, string.Empty);
                    }
                    break;
            }

            // In the files window with files open, Select All and Delete are forced on and Copy
            // off, whatever the switch chose.
            if (mainForm.PreDockContent is FilesWindow && fastReporterHaServices.GetService<FilesWindow>().OpenedFileList.Count > 0)
            {
                mainForm.EnableDisableMenu("Select All", true, string.Empty);
                mainForm.EnableDisableMenu("Copy", false, string.Empty);
                mainForm.EnableDisableMenu("Delete", true, string.Empty);
            }
            // The result and graph windows have no list to select from, so all selection commands
            // are turned off there.
            if (mainForm.PreDockContent is ResultWindow || mainForm.PreDockContent is GraphForm)
            {
                mainForm.EnableDisableMenu("Select All", false, string.Empty);
                mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
                mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                mainForm.EnableDisableMenu("Same Date", false, string.Empty);
                mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                mainForm.EnableDisableMenu("Same Type", false, string.Empty);

                if (mainForm.PreDockContent is GraphForm)
                {
                    GraphForm graphForm = mainForm.PreDockContent as GraphForm;
                    if (graphForm != null)
                        if (graphForm.IsGraphAvailable)
                        {
                            // With a chart available, Copy follows the editor: off in Mode 0 or
                            // when nothing is editable, on for Delete or SelectedMeasurements, and
                            // unchanged for other types. Replace is on whenever Mode is not 0.
                            if (fastReporterHaServices.GetService<FeatureController>().Mode == 0 || editableType == EditableFeatureType.None)
                            {
                                mainForm.EnableDisableMenu("Copy", false, string.Empty);
                            }
                            else if (editableType == EditableFeatureType.Delete
                                || editableType == EditableFeatureType.SelectedMeasurements)
                            {
                                mainForm.EnableDisableMenu("Copy", true, string.Empty);
                            }
                            mainForm.EnableDisableMenu("Replace", fastReporterHaServices.GetService<FeatureController>().Mode != 0, string.Empty);
                        }
                }
            }
            // In the measurement window, each Same command is enabled only when the window has
            // something to compare against: a selected fiber id, a status, a date, or one type
            // shared by the whole selection.
            if (mainForm.PreDockContent is MeasurementsWindow)
            {
                mainForm.EnableDisableMenu("Select All", true, string.Empty);
                IMeasurementWindowServices measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
                // Enable Same Fiber Menu only when a fiber id is selected
                if (string.IsNullOrEmpty(fastReporterHaServices.GetService<MeasurementsWindow>().SelectedFiberId))
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiFiber"].Enabled = false;
                    mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                }
                else
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiFiber"].Enabled = true;
                    mainForm.EnableDisableMenu("Same Identifiers", true, string.Empty);
                }
                if (string.IsNullOrEmpty(fastReporterHaServices.GetService<MeasurementsWindow>().SelectedStatus))
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiStatus"].Enabled = false;
                    mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                }
                else
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiStatus"].Enabled = true;
                    mainForm.EnableDisableMenu("Same Pass Fail Status", true, string.Empty);
                }
                if (string.IsNullOrEmpty(fastReporterHaServices.GetService<MeasurementsWindow>().SelectedDate))
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiDate"].Enabled = false;
                    mainForm.EnableDisableMenu("Same Date", false, string.Empty);
                }
                else
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiDate"].Enabled = true;
                    mainForm.EnableDisableMenu("Same Date", true, string.Empty);
                }
                if (EnableDisableSelectBySameTypeMenuItem())
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiType"].Enabled = true;
                    mainForm.EnableDisableMenu("Same Type", true, string.Empty);

                }
                else
                {
                    measurementWindowServices.DockWindowContextMenu.Items["tsmiType"].Enabled = false;
                    mainForm.EnableDisableMenu("Same Type", false, string.Empty);
                }
            }
            else
            {
                mainForm.EnableDisableMenu("Same Type", false, string.Empty);
                mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                mainForm.EnableDisableMenu("Same Date", false, string.Empty);
            }
            // The same-fiber rules run after the window checks and can turn every Same command off
            // again when all measurements are selected.
            SetSameFiberMenuItem();

            // When the measurement option is off, the Same commands are off everywhere, which
            // overrides all the blocks above.
            if (!mainForm.MeasurementOption)
            {
                mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                mainForm.EnableDisableMenu("Same Type", false, string.Empty);
                mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                mainForm.EnableDisableMenu("Same Date", false, string.Empty);
            }

            // Select All / Invert Selected menu on matched window and result window.
            if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                //if matched window is focused, we should not disable "Select all and Invert selected Menu"
                if (fastReporterHaServices.GetService<MatchedFilesWindow>().ContainsFocus)
                {
                    // With the matched-files window focused, Select All and Invert Selected are
                    // only switched off, and only when the measurement option is off.
                    if (!mainForm.MeasurementOption)
                    {
                        mainForm.EnableDisableMenu("Select All", false, string.Empty);
                        mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
                    }
                }
                //if result window is focused, we should disable "Select all and Invert selected Menu" if option is not enabled.
                else if (fastReporterHaServices.GetService<ResultWindow>().ContainsFocus)
                {
                    // With the result window focused, the measurement option decides. Off turns
                    // the selection and Same commands off; on turns Select All and Invert Selected
                    // on.
                    if (!mainForm.MeasurementOption)
                    {
                        mainForm.EnableDisableMenu("Select All", false, string.Empty);
                        mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
                        mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                        mainForm.EnableDisableMenu("Same Type", false, string.Empty);
                        mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                        mainForm.EnableDisableMenu("Same Date", false, string.Empty);
                    }
                    else
                    {
                        mainForm.EnableDisableMenu("Select All", true, string.Empty);
                        mainForm.EnableDisableMenu("Invert Selected", true, string.Empty);
                    }
                }

            }

            // Runs last, so its check on whether everything is already selected has the final say
            // on Select All and Invert Selected.
            SetInvertMenuItem(mainForm.PreDockContent);
        }

        /// <summary>
        /// Returns true when nothing is selected or when every selected measurement has the same
        /// type text as the first one. Example: types OTDR, OTDR, OLTS give false once the third
        /// item is reached.
        /// </summary>
        public bool EnableDisableSelectBySameTypeMenuItem()
        {
            bool enableDisableSelectBySamepassFailStatusMenu = true;
            if (fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 0)
            {
                List<IMeasurement> measurements = fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements;
                string measurementType = measurements[0].MeasurementWindowInfo.Type.Value.ToString();
                foreach (IMeasurement measurement in measurements)
                {
                    if (!measurementType.Equals(measurement.MeasurementWindowInfo.Type.Value.ToString()))
                    {
                        enableDisableSelectBySamepassFailStatusMenu = false;
                        break;
                    }
                }
            }
            return enableDisableSelectBySamepassFailStatusMenu;
        }

        /// <summary>
        /// Select All and Invert Selected have nothing left to do once everything is selected. In
        /// the measurement or files window they are on only while the selected count differs from
        /// the opened count, and in any other window they are off.
        /// </summary>
        private void SetInvertMenuItem(DockForm dockContent)
        {
            if (dockContent is MeasurementsWindow)
            {
                if (fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements.Count == fastReporterHaServices.GetService<MeasurementsWindow>().OpenedMeasurements.Count)
                {
                    mainForm.EnableDisableMenu("Select All", false, string.Empty);
                    mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
                }
                else
                {
                    mainForm.EnableDisableMenu("Select All", true, string.Empty);
                    mainForm.EnableDisableMenu("Invert Selected", true, string.Empty);
                }
            }
            else if (dockContent is FilesWindow)
            {
                if (fastReporterHaServices.GetService<FilesWindow>().SelectedFiles.Count == fastReporterHaServices.GetService<FilesWindow>().OpenedFileList.Count)
                {
                    mainForm.EnableDisableMenu("Select All", false, string.Empty);
                    mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
                }
                else
                {
                    mainForm.EnableDisableMenu("Select All", true, string.Empty);
                    mainForm.EnableDisableMenu("Invert Selected", true, string.Empty);
                }
            }
            else
            {
                mainForm.EnableDisableMenu("Select All", false, string.Empty);
                mainForm.EnableDisableMenu("Invert Selected", false, string.Empty);
            }
        }

        /// <summary>
        /// When every opened measurement is selected, all four Same context items and menus are
        /// turned off. Otherwise, if no Fttx measurement is selected and the first selected one has
        /// a Fiber ID field, the fiber item and Same Identifiers are on only when every selected
        /// measurement has that fiber id. In all other cases those items keep their state.
        /// </summary>
        private void SetSameFiberMenuItem()
        {
            IMeasurementWindowServices iMeasurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            bool enableFiber = true;

            // We'll disable SameFiber menu item if all the measurements are selected
            // See FR3-6298
            if (fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements.Count == fastReporterHaServices.GetService<MeasurementsWindow>().OpenedMeasurements.Count)
            {
                iMeasurementWindowServices.DockWindowContextMenu.Items["tsmiFiber"].Enabled = false;
                iMeasurementWindowServices.DockWindowContextMenu.Items["tsmiDate"].Enabled = false;
                iMeasurementWindowServices.DockWindowContextMenu.Items["tsmiStatus"].Enabled = false;
                iMeasurementWindowServices.DockWindowContextMenu.Items["tsmiType"].Enabled = false;
                mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                mainForm.EnableDisableMenu("Same Type", false, string.Empty);
                mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                mainForm.EnableDisableMenu("Same Date", false, string.Empty);
            }
            else
            {
                // if selection contains FTTx measurement then disabling same fiber measurement menu
                if (!CheckIfFttxSelected())
                {
                    if (fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements.Count > 0)
                    {
                        //Check if a fiber id is there, if not no need to enable the fiber menus
                        if (fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements[0].MeasurementWindowInfo.MeasurementsIdFields["Fiber ID"] != null)
                        {
                            // The ids are compared as text. Example: with ids F1, F1 and F2, the
                            // loop stops at the third one and the fiber items are turned off.
                            string fiberId =
                                fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements[0]
                                    .MeasurementWindowInfo.MeasurementsIdFields["Fiber ID"].Value.ToString();

                            foreach (
                                IMeasurement measurement in
                                    fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements)
                            {
                                if (measurement.MeasurementWindowInfo.MeasurementsIdFields["Fiber ID"].Value.ToString
                                        () != fiberId)
                                {
                                    enableFiber = false;
                                    break;
                                }
                            }

                            if (enableFiber)
                            {
                                fastReporterHaServices.GetService<IMeasurementWindowServices>().DockWindowContextMenu.Items["tsmiFiber"].Enabled = true;
                                mainForm.EnableDisableMenu("Same Identifiers", true, string.Empty);
                            }
                            else
                            {
                                fastReporterHaServices.GetService<IMeasurementWindowServices>().DockWindowContextMenu.Items["tsmiFiber"].Enabled = false;
                                mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True as soon as one selected measurement belongs to the Fttx field of application.
        /// </summary>
        private bool CheckIfFttxSelected()
        {
            bool isFttxFound = false;
            foreach (IMeasurement measurement in fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements)
            {
                if (measurement.FieldOfApplication == FieldOfApplication.Fttx)
                {
                    isFttxFound = true;
                    break;
                }
            }
            return isFttxFound;
        }

        /// <summary>
        /// With at least one file open, file-level commands are turned on; with none, they are
        /// turned off together with the Same commands. The Duplicate Measurement Tool follows
        /// whether more than one measurement is selected, unless restricted functions are hidden,
        /// in which case it is left as it is. The method ends by refreshing the sort and View menu
        /// state.
        /// </summary>
        public void UpdateMenuItems()
        {
            FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
            if (filesWindow.OpenedFileList.Count > 0)
            {
                filesWindow.CheckIfAutoDocumentationSupported();

                mainForm.EnableDisableMenu("Clipboard", true, string.Empty);
                mainForm.EnableDisableMenu("Delete", true, string.Empty);
                mainForm.EnableDisableMenu("Auto Documentation", true, string.Empty);
                mainForm.EnableDisableMenu("Replace", true, string.Empty);
                mainForm.EnableDisableMenu("Select Measurement By Keyword", true, string.Empty);
            }
            else
            {
                mainForm.EnableDisableMenu("Delete", false, string.Empty);
                mainForm.EnableDisableMenu("Clipboard", false, string.Empty);
                mainForm.EnableDisableMenu("Auto Documentation", false, string.Empty);
                mainForm.EnableDisableMenu("Same Date", false, string.Empty);
                mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                mainForm.EnableDisableMenu("Same Identifiers", false, string.Empty);
                mainForm.EnableDisableMenu("Same Pass Fail Status", false, string.Empty);
                mainForm.EnableDisableMenu("Replace", false, string.Empty);
                mainForm.EnableDisableMenu("Select Measurement By Keyword", false, string.Empty);
            }
            if (!fastReporterHaServices.GetService<IApplicationSetting>().HideRestrictedFunctionalities)
            {
                mainForm.EnableDisableMenu("Duplicate Measurement Tool", (fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements.Count > 1), string.Empty);
            }
            EnableApplySortMenuItem();
            UpdateViewMenuItems();
        }

        /// <summary>
        /// Enabling switches the graph window to web-page mode, shows the page and sets the graphic
        /// tooltip. Disabling calls SwitchBetweenWebAndGraphView(false).
        /// </summary>
        public void UpdateDisplayWebPageToolStrip(bool isEnabled)
        {
            mainForm.btnGraphics.Enabled = isEnabled;
            if (isEnabled)
            {
                fastReporterHaServices.GetService<GraphForm>().GraphicWindowMode = GraphWindowMode.WebPage;
                fastReporterHaServices.GetService<GraphForm>().ManageWebPageDisplay();
                mainForm.UpdateGraphicsToolTip(Resources.DisplayGraphic);
            }
            else
            {
                SwitchBetweenWebAndGraphView(false);
            }
        }

        /// <summary>
        /// With updateOnlyWhenDisplayWebPage true, nothing happens unless DisplayWebInGraphic is
        /// set. When the method runs and that setting is on, the mode toggles between Graph and
        /// WebPage and the tooltip changes with it; with the setting off, graph mode is forced.
        /// </summary>
        public void SwitchBetweenWebAndGraphView(bool updateOnlyWhenDisplayWebPage)
        {
            bool updateView = false;
            if (updateOnlyWhenDisplayWebPage)
            {
                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.DisplayWebInGraphic)
                {
                    updateView = true;
                }
            }
            else
                updateView = true;
            if (updateView)
            {
                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.DisplayWebInGraphic)
                {
                    if (fastReporterHaServices.GetService<GraphForm>().GraphicWindowMode == GraphWindowMode.Graph)
                    {
                        fastReporterHaServices.GetService<GraphForm>().GraphicWindowMode = GraphWindowMode.WebPage;
                        mainForm.UpdateGraphicsToolTip(Resources.DisplayWebpage);
                    }
                    else
                    {
                        fastReporterHaServices.GetService<GraphForm>().GraphicWindowMode = GraphWindowMode.Graph;
                        mainForm.UpdateGraphicsToolTip(Resources.DisplayGraphic);
                    }
                }
                else
                {
                    fastReporterHaServices.GetService<GraphForm>().GraphicWindowMode = GraphWindowMode.Graph;
                    mainForm.UpdateGraphicsToolTip(Resources.DisplayGraphic);
                }
                // The web page is refreshed when no plug handles the selected type or the window
                // is now in web-page mode. The graph is then redrawn with zoom kept.
                IViewControllerServices viewControllerService =
                    (PlugOperationServices.GetPlugBySupportedMeasurementCombination(fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedType) as IUiPlugService)?.ViewControllerServices;
                if (viewControllerService == null || fastReporterHaServices.GetService<GraphForm>().GraphicWindowMode == GraphWindowMode.WebPage)
                {
                    fastReporterHaServices.GetService<GraphForm>().ManageWebPageDisplay();
                }
                UpdateGraph(true);
            }
        }

        /// <summary>
        /// Adds the plug's file-window items to the files window context menu. AddRange keeps the
        /// items already there, so each call adds another set. A null list adds nothing.
        /// </summary>
        public void UpdateFilesWindowContextMenu(IUiPlugService plug)
        {
            List<ToolStripMenuItem> listOfToolStripMenuItems =
                plug.ViewControllerServices.GetFileWindowContextMenu(fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements);
            if (listOfToolStripMenuItems != null)
            {
                fastReporterHaServices.GetService<IFileWindowServices>().DockWindowContextMenu.Items.AddRange(listOfToolStripMenuItems.ToArray());
            }
        }

        /// <summary>
        /// Keeps the window tick marks in the matched-files window's menu in step with which
        /// windows are visible. All of these checks are skipped when that window is missing.
        /// </summary>
        public void UpdateViewMenuItems()
        {
            if (fastReporterHaServices.GetService<FilesWindow>().Visible == false &&
                fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmFile.Checked = false;
            }
            else if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmFile.Checked = true;
            }
            if (fastReporterHaServices.GetService<MeasurementsWindow>().Visible == false &&
                fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmMeasure.Checked = false;
            }
            else if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmMeasure.Checked = true;
            }
            if (fastReporterHaServices.GetService<IdentifierWindow>().Visible == false &&
                fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmIdentifiers.Checked = false;
            }
            else if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmIdentifiers.Checked = true;
            }


            // When matching is supported, the main-form checkbox and the menu tick follow whether
            // the matched-files window is visible. Otherwise the checkbox is disabled.
            if (CheckIfMatchingSupported())
            {
                if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
                {
                    if (fastReporterHaServices.GetService<MatchedFilesWindow>().Visible == false)
                    {
                        mainForm.chkBoxMatchedFilesWindow.Checked = false;
                        fastReporterHaServices.GetService<MatchedFilesWindow>().TsmMatchedFile.Checked = false;
                    }
                    else
                    {
                        mainForm.chkBoxMatchedFilesWindow.Checked = true;
                        fastReporterHaServices.GetService<MatchedFilesWindow>().TsmMatchedFile.Checked = true;
                    }
                }
            }
            else
            {
                mainForm.chkBoxMatchedFilesWindow.Enabled = false;
            }
        }

        /// <summary>
        /// Sends changed measurements back through the UI. The measurement and identifier views
        /// update first, then the files window with each owning file once, then matching. Last, the
        /// selection-changed handler runs for the current selection with RetainActiveTab set, so
        /// results and graph are rebuilt without switching the ribbon tab.
        /// </summary>
        public void Refresh(List<IMeasurement> selectedMeasurementList)
        {
            List<ITestFile> selectedFiles = new List<ITestFile>();
            IMeasurementWindowServices iMeasurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();

            iMeasurementWindowServices.UpdateMeasurementWindowInfo(selectedMeasurementList, null);
            fastReporterHaServices.GetService<IdentifierWindow>().UpdateMeasurementWindowInfo(selectedMeasurementList, null);
            foreach (IMeasurement img in selectedMeasurementList)
            {
                if (!selectedFiles.Contains(img.TestFile))
                    selectedFiles.Add(img.TestFile);
            }
            fastReporterHaServices.GetService<IFileWindowServices>().UpdateFileWindowInfo(selectedFiles);
            if (generalProjectProperties.MatchingRule != FileMatchingRule.None)
            {
                // The old matched table is emptied and replaced only while a matching rule is
                // active. UpdateMatching(false) runs in either case whenever a matching handler
                // exists.
                DataPool.MatchedWindowDataTable.Clear();
                DataPool.MatchedWindowDataTable = new DataTable();
            }
            fastReporterHaServices.GetService<MatchingHandler>()?.UpdateMatching(false);
            RetainActiveTab = true;
            fastReporterHaServices.GetService<MeasurementsWindow>().OnMeasurementSelectionChanged(new SelectedMeasurementChangedEventArgs(iMeasurementWindowServices.SelectedMeasurements,
                                                                                                   iMeasurementWindowServices.SelectedType, true));
            RetainActiveTab = false;
        }

        /// <summary>
        /// Shows or hides the files window and keeps the matched-files menu tick in step. The
        /// WindowCheckCount tests are passed to MainDataForm as they are. An undocked bar for this
        /// window, or the right bar, is shown or hidden along with it.
        /// </summary>
        public void ShowFilesWindow(CheckState isChecked)
        {
            if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmFile.CheckState = isChecked;
            }
            if (isChecked.Equals(CheckState.Checked))
            {
                fastReporterHaServices.GetService<MainDataForm>().ShowFileWindow(mainForm.WindowCheckCount == 1);
                if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
                {
                    // FirstOrDefault takes whichever of the two names comes first in UnDockedBar,
                    // so it may be the right bar that is shown.
                    Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemFileWindow" ||
                                                              o.Name == "barRight").FirstOrDefault();
                    if (bar != null)
                    {
                        bar.Show();
                    }
                }
                return;
            }
            fastReporterHaServices.GetService<MainDataForm>().HideFileWindow((mainForm.WindowCheckCount > 0));

            if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
            {
                Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemFileWindow" ||
                                                          o.Name == "barRight").FirstOrDefault();
                if (bar != null)
                {
                    bar.Hide();
                    return;
                }
                // Reached when no matching undocked bar exists. The right bar is hidden once none
                // of its items is visible.
                if (GetRightBarPanelEnableCount() < 1)
                    mainForm.barRight.Hide();
            }
            else if (GetRightBarPanelEnableCount() < 1)
                mainForm.barRight.Hide();
        }

        // Show eBrowser window with file menu item check state
        public void ShowEcBrowserWindow(CheckState isChecked)
        {
            // The checkbox, the window and the ViewECBrowserWindow1 setting change together, so
            // LoadNewDockWindow(true) brings back the same state later.
            mainForm.chkBoxElvoNixBrowser.CheckState = isChecked;
            if (isChecked.Equals(CheckState.Checked))
            {
                fastReporterHaServices.GetService<MainDataForm>().ShowEcBrowserWindow();
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewECBrowserWindow1 = true;
            }
            else
            {
                fastReporterHaServices.GetService<MainDataForm>().HideEcBrowserWindow();
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewECBrowserWindow1 = false;
            }
        }

        // Show Measurement window with file menu item check state 
        public void ShowMeasurementsWindow(CheckState isChecked)
        {
            // for updating from meny item.
            if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                // Follows the same show and hide pattern as ShowFilesWindow, using the measurement
                // window's undocked bar.
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmMeasure.CheckState = isChecked;
            }
            if (isChecked.Equals(CheckState.Checked))
            {
                fastReporterHaServices.GetService<MainDataForm>().ShowMeasurementWindow(mainForm.WindowCheckCount == 1);
                if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
                {
                    Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemMeasurement" ||
                                                              o.Name == "barRight").FirstOrDefault();
                    if (bar != null)
                    {
                        bar.Show();
                    }
                }
                return;
            }
            fastReporterHaServices.GetService<MainDataForm>().HideMeasurementWindow((mainForm.WindowCheckCount > 0));

            if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
            {
                Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemMeasurement" ||
                                                          o.Name == "barRight").FirstOrDefault();
                if (bar != null)
                {
                    bar.Hide();
                    return;
                }
                if (GetRightBarPanelEnableCount() < 1)
                    mainForm.barRight.Hide();
            }
            else if (GetRightBarPanelEnableCount() < 1)
                mainForm.barRight.Hide();
        }

        // Show matched files window with file menu item check state
        public void ShowMatchedFilesWindow(CheckState isChecked, bool displayMessage)
        {
            // In full state, the tick and checkbox follow the request and the window is shown or
            // hidden. In trial state the window can only be closed: if its checkbox is checked,
            // the activation message appears when displayMessage is set and the window is hidden.
            // Any other mode does nothing.
            if (fastReporterHaServices.GetService<FeatureController>().Mode == (int)FeatureController.FeatureMode.FullState)
            {
                fastReporterHaServices.GetService<MatchedFilesWindow>().TsmMatchedFile.CheckState = isChecked;
                mainForm.chkBoxMatchedFilesWindow.CheckState = isChecked;
                if (isChecked.Equals(CheckState.Checked))
                {
                    fastReporterHaServices.GetService<MainDataForm>().ShowMatchedFilesWindow(mainForm.WindowCheckCount == 1);

                    if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
                    {
                        Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemMatchedFile" ||
                                                                  o.Name == "barRight").FirstOrDefault();

                        if (bar != null)
                        {
                            bar.Show();
                        }
                    }
                    return;
                }
                HideMatchedWindow();
            }
            else if (fastReporterHaServices.GetService<FeatureController>().Mode == (int)FeatureController.FeatureMode.TrialState)
            {
                // In trial state the request itself is ignored. Only a checked checkbox leads to
                // the window being hidden.
                if (mainForm.chkBoxMatchedFilesWindow.Checked)
                {
                    if (displayMessage)
                    {
                        ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(fastReporterHaServices.GetService<FeatureController>().IstrialExpired);
                        trialMsg.ShowMessage();

                    }
                    HideMatchedWindow();
                }
            }
        }

        /// <summary>
        /// Hides the matched-files window and its undocked bar. If that bar is not undocked, the
        /// right bar is hidden once it has no visible items.
        /// </summary>
        private void HideMatchedWindow()
        {
            fastReporterHaServices.GetService<MainDataForm>().HideMatchedFilesWindow((mainForm.WindowCheckCount > 0));

            if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
            {
                Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemMatchedFile" ||
                                                          o.Name == "barRight").FirstOrDefault();
                if (bar != null)
                {
                    bar.Hide();
                    return;
                }
                if (GetRightBarPanelEnableCount() < 1)
                    mainForm.barRight.Hide();
            }
            else if (GetRightBarPanelEnableCount() < 1)
                mainForm.barRight.Hide();
        }

        /// <summary>
        /// The identifier window's version of the same show and hide pattern. It always uses
        /// MatchedFilesWindow for the menu tick, so that service must exist.
        /// </summary>
        internal void ShowIdentifiersViewWindow(CheckState isChecked)
        {
            fastReporterHaServices.GetService<MatchedFilesWindow>().TsmIdentifiers.CheckState = isChecked;
            if (isChecked.Equals(CheckState.Checked))
            {
                fastReporterHaServices.GetService<MainDataForm>().ShowIdentifiersViewWindow(mainForm.WindowCheckCount == 1);

                if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
                {
                    Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemIdentifier" ||
                                                              o.Name == "barRight").FirstOrDefault();
                    if (bar != null)
                    {
                        bar.Show();
                    }
                }
                return;
            }
            fastReporterHaServices.GetService<MainDataForm>().HideIdentifiersViewWindow((mainForm.WindowCheckCount > 0));

            if (mainForm.UnDockedBar != null && mainForm.UnDockedBar.Count > 0)
            {
                Bar bar = mainForm.UnDockedBar.Where(o => o.Name == "dockContainerItemIdentifier" ||
                                                          o.Name == "barRight").FirstOrDefault();
                if (bar != null)
                {
                    bar.Hide();
                    return;
                }
                if (GetRightBarPanelEnableCount() < 1)
                    mainForm.barRight.Hide();
            }
            else if (GetRightBarPanelEnableCount() < 1)
                mainForm.barRight.Hide();
        }

        /// <summary>
        /// Counts the visible items in the right bar; callers hide the bar when the count is 0.
        /// Example: items with visibility true, false and true give 2.
        /// </summary>
        private int GetRightBarPanelEnableCount()
        {
            int count = 0;
            foreach (BaseItem brItem in mainForm.barRight.Items)
            {
                if (brItem.Visible)
                {
                    count++;
                }
            }
            return count;
        }

        // Added to make changes for Set as Direction
        internal void MakeDirectionChanges(MeasurementDirection measurementDirection)
        {
            // Applies a direction to the measurements of the selected files. RetainActiveTab stays
            // true for the whole call, so the refresh that follows keeps the ribbon tab, and it is
            // reset at the end.
            RetainActiveTab = true;
            List<IMeasurement> measurements = new List<IMeasurement>();

            // Disable direction change functionality manually for selected measurements
            bool changeDirection = true;
            // In Mode 0 the change is refused for a selection of several measurements, or for a
            // single selection whose first selected file cannot change direction. When refused,
            // the panel is set back from the files' real directions and the activation message
            // appears.
            if (fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 1)
            {
                if (fastReporterHaServices.GetService<FeatureController>().Mode == 0)
                    changeDirection = false;
            }
            else if (fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 0
                && fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles.Count > 0
                && !fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles[0].IsDirectionChangeSupported
                && fastReporterHaServices.GetService<FeatureController>().Mode == 0)
                changeDirection = false;

            if (changeDirection)
            {
                // Every measurement of every selected file gets the Direction field, not only the
                // selected measurements. Each one is collected for the Refresh at the end.
                foreach (ITestFile file in fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles)
                {
                    foreach (IMeasurement measurement in file.Measurements)
                    {
                        Field field = new Field("Direction", "Direction",
                                                measurementDirection);
                        measurement.UpdateMeasurements(field);
                        measurements.Add(measurement);
                    }
                }

                ArrayList toolStripContainers = fastReporterHaServices.GetService<IHaViewControllerServices>().ToolStripContainerItemList;
                List<IMeasurement> selectedMeasurements = fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements;

                // Only plugs that offer tool strips refresh their ribbon controls for the current
                // selection.
                foreach (IUiPlugService plug in fastReporterHaServices.GetService<PluginManager>().Plugs)
                {
                    if (plug.ViewControllerServices.GetToolStrips(false).Count > 0)
                    {
                        plug.ViewControllerServices.UpdateMainFormRibbonControls(toolStripContainers,
                                                                                 selectedMeasurements);
                    }
                }

                fastReporterHaServices.GetService<IHaViewControllerServices>().Refresh(measurements);
            }
            else
            {
                CheckDirectionMenuItemOrUpdateDirectionToolBar();
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(fastReporterHaServices.GetService<FeatureController>().IstrialExpired);
                trialMsg.ShowMessage();
            }
            RetainActiveTab = false;
        }

        // menu item click event handlers
        public void CutFunction()
        {
            // Each clipboard command goes to the active editor returned by GetEditFeatures(null),
            // and only when it returns one.
            if (mainForm.GetEditFeatures(null) != null)
            {
                mainForm.GetEditFeatures(null).Cut();
            }
        }

        /// <summary>
        /// Copy also goes to the chart when the chart supports editing, so the chart and the active
        /// editor can both copy.
        /// </summary>
        public void CopyFunction()
        {
            if (chartControl != null && chartControl is IEditFeatures)
            {
                ((IEditFeatures)chartControl).Copy();
            }
            if (mainForm.GetEditFeatures(null) != null)
            {
                mainForm.GetEditFeatures(null).Copy();
            }
        }

        public void PasteFunction()
        {
            if (mainForm.GetEditFeatures(null) != null)
            {
                mainForm.GetEditFeatures(null).Paste();
            }
        }

        public void SaveAsSelectedFiles()
        {
            // File commands run only when mainForm.Validate() succeeds, meaning the control that
            // last lost focus passed validation.
            if (mainForm.Validate())
            {
                fastReporterHaServices.GetService<FileManager>().SaveAsSelectedFiles();
            }
        }

        private void ExportSelectedFiles()
        {
            if (mainForm.Validate())
            {
                fastReporterHaServices.GetService<FileManager>().ExportSelectedFiles();
            }
        }

        public void CreateOtdrUnidir()
        {
            if (mainForm.Validate())
            {
                fastReporterHaServices.GetService<FileManager>().CreateOtdrUniDirFiles();
            }
        }

        public void OpenFiles(string openFilePath = "")
        {
            // An explicit path is used as the start folder first. Otherwise the saved OpenFilePath
            // is used, set to the user's Documents folder the first time. The last used filter is
            // restored. After OK, the chosen folder is stored on the file manager and in settings,
            // and the files are passed on with the direction tied to the chosen filter.
            OpenFileDialog fileBrowser = new OpenFileDialog { Filter = filterStrings };
            fileManager.OpenFileDialogPath = openFilePath;
            if (string.IsNullOrEmpty(fileManager.OpenFileDialogPath))
            {
                if (string.IsNullOrEmpty(Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.OpenFilePath))
                {
                    Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.OpenFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                fileBrowser.InitialDirectory = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.OpenFilePath;
            }
            else
            {
                fileBrowser.InitialDirectory = fileManager.OpenFileDialogPath;
            }
            if (fileManager.OpenFileDialogFilterIndex != -1)
            {
                fileBrowser.FilterIndex = fileManager.OpenFileDialogFilterIndex;
            }
            fileBrowser.Multiselect = true;
            if (fileBrowser.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) == DialogResult.OK)
            {
                string[] files = fileBrowser.FileNames;
                if (files.Length != 0)
                {
                    fileManager.OpenFileDialogPath = Path.GetDirectoryName(files[0]);
                    Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.OpenFilePath = fileManager.OpenFileDialogPath;
                }
                mainForm.Refresh();
                // Read from the container again, so the open goes through its current FileManager.
                fileManager = fastReporterHaServices.GetService<FileManager>();
                fileManager.OpenFileDialogFilterIndex = fileBrowser.FilterIndex;
                MeasurementDirection measurementDirection = MeasurementDirection.Unknown;
                // FilterIndex is 1-based while MeasurementDirectionList is 0-based, so the filter
                // at index n maps to entry n-1. With 3 directions and FilterIndex 3, entry 2 is
                // used. A FilterIndex beyond the list leaves the direction Unknown.
                if (MeasurementDirectionList.Count >= fileBrowser.FilterIndex)
                    measurementDirection = MeasurementDirectionList[fileBrowser.FilterIndex - 1];
                fileManager.HandleFileOpen(files, measurementDirection);
            }
        }

        // added for opening user files
        public void OpenUserFiles()
        {
            // The start folder depends on the platform. A 64-bit build, or a physical PC or Ftb1
            // according to PlatformDetectionService, looks in one User Files folder under the
            // shared documents folder; other platforms look in a different one. A missing folder
            // falls back to Documents. Unlike OpenFiles, the chosen folder goes only to the file
            // manager and is not written to settings here.
            OpenFileDialog fileBrowser = new OpenFileDialog { Filter = filterStrings };
            if (fastReporterHaServices.GetService<FeatureController>().IsFr64Bit)
            {
                string sharedDocsPath = IoHelper.GetSharedDocsFolder();
                if (!string.IsNullOrEmpty(sharedDocsPath))
                {
                    string userFilesFolder = Path.Combine(sharedDocsPath, "DORLEREX\\User Files");
                    if (!string.IsNullOrEmpty(userFilesFolder) && Directory.Exists(userFilesFolder))
                    {
                        fileBrowser.InitialDirectory = userFilesFolder;
                    }
                    else
                    {
                        fileBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
                else
                {
                    fileBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            else
            {
                string sharedDocsPath = IoHelper.GetSharedDocsFolder();
                PlatformDetectionService platformDetectionService = PlatformDetectionService.GetInstance();
                if (platformDetectionService.OnPhysicalPc || platformDetectionService.OnPhysicalFtb1)
                {
                    if (!string.IsNullOrEmpty(sharedDocsPath))
                    {
                        string userFilesFolder = Path.Combine(sharedDocsPath, "DORLEREX\\User Files");
                        if (!string.IsNullOrEmpty(userFilesFolder) && Directory.Exists(userFilesFolder))
                        {
                            fileBrowser.InitialDirectory = userFilesFolder;
                        }
                        else
                        {
                            fileBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                    }
                    else
                    {
                        fileBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(sharedDocsPath))
                    {
                        string userFilesFolder = Path.Combine(sharedDocsPath, "FastReporter3\\User Files");
                        if (!string.IsNullOrEmpty(userFilesFolder) && Directory.Exists(userFilesFolder))
                        {
                            fileBrowser.InitialDirectory = userFilesFolder;
                        }
                        else
                        {
                            fileBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                    }
                    else
                    {
                        fileBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
            }
            if (fileManager.OpenFileDialogFilterIndex != -1)
            {
                fileBrowser.FilterIndex = fileManager.OpenFileDialogFilterIndex;
            }
            fileBrowser.Multiselect = true;
            if (fileBrowser.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) == DialogResult.OK)
            {
                string[] files = fileBrowser.FileNames;
                if (files.Length != 0)
                {
                    fileManager.OpenFileDialogPath = Path.GetDirectoryName(files[0]);
                }
                mainForm.Refresh();
                fileManager = fastReporterHaServices.GetService<FileManager>();
                fileManager.OpenFileDialogFilterIndex = fileBrowser.FilterIndex;
                MeasurementDirection measurementDirection = MeasurementDirection.Unknown;
                // FilterIndex is 1-based and the list is 0-based, so entry FilterIndex-1 is used.
                // A selection beyond the registered directions falls back to Unknown.
                if (MeasurementDirectionList.Count >= fileBrowser.FilterIndex)
                    measurementDirection = MeasurementDirectionList[fileBrowser.FilterIndex - 1];

                fileManager.HandleFileOpen(files, measurementDirection);
            }
        }

        // Display Auto Documentation form
        public void ShowAutoDocumentationForm()
        {
            // Does nothing while restricted functions are hidden. In full state the form opens,
            // unless a JOB file (type compared without regard to case) is selected, which shows a
            // not-allowed message instead. In any other mode the activation dialog appears.
            if (!fastReporterHaServices.GetService<IApplicationSetting>().HideRestrictedFunctionalities)
            {
                FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
                if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
                {
                    if (fastReporterHaServices.GetService<FilesWindow>().SelectedFiles.Any(
                        x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), Resources.Message_OperationNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        AutoDocumentation.Settings.AutoDocumentation autoDocumentation = new AutoDocumentation.Settings.AutoDocumentation();
                        autoDocumentation.ShowAutoDocForm();
                    }
                }
                else
                {
                    ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                    trialMsg.ShowMessage();
                }
            }
        }

        /// <summary>
        /// Full-state check in front of ExportSelectedFiles. Other modes show the activation
        /// dialog.
        /// </summary>
        public void ShowExportToSorMenu()
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
            {
                ExportSelectedFiles();

            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
            }
        }

        public void ShowCreateOtdrUniDirMenu()
        {
            // Full-state check. It gets the ViewController from the container instead of calling
            // this instance directly.
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();

            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
            {
                fastReporterHaServices.GetService<ViewController>().CreateOtdrUnidir();
            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
            }
        }

        // Method used to open a project file
        public void OpenProject(string projectPath)
        {
            // Works only in full state. With an empty path the user picks a project, starting in
            // the last project folder; cancelling leaves the path empty, so nothing is opened. A
            // picked path becomes the next start location of the dialog.
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
            {
                projectHandler = fastReporterHaServices.GetService<ProjectHandler>();

                if (projectPath == string.Empty)
                {
                    OpenFileDialog fileBrowser = new OpenFileDialog { Filter = ConfigStrings.SaveProjectDialogFilter, InitialDirectory = projectHandler.OpenProjectDialogPath };
                    if (fileBrowser.ShowDialog(fastReporterHaServices.GetService<MainForm>()) == DialogResult.OK)
                    {
                        projectPath = fileBrowser.FileName;
                        projectHandler.OpenProjectDialogPath = projectPath;
                    }
                }
                if (!(projectPath == String.Empty))
                    projectHandler.OpenProject(projectPath);
            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
            }
        }

        /// <summary>
        /// Lets each plug attach its own handler to the New Configuration ribbon button.
        /// </summary>
        private void AddMainMenuItemsFromPlug()
        {
            foreach (IUiPlugService plug in pluginManager.Plugs)
            {
                plug.ViewControllerServices.AddNewConfigFileEventHandler(mainForm.ribBtnNewConfiguration);
            }
        }

        public void SetMainFormText(string projectPath)
        {
            // The title uses the file name up to its first dot. Example: Site.A.prj splits into
            // Site, A and prj; name[0] contains no backslash, so lastIndex is -1 and Substring(0)
            // keeps Site.
            string[] name = new FileInfo(projectPath).Name.Split(".".ToCharArray());
            if (name.Length != 0)
            {
                int lastIndex = name[0].LastIndexOf("\\", StringComparison.Ordinal);
                SetMainFormTextAsPerModeOfApplication(name, lastIndex);
            }
        }

        private void SetMainFormTextAsPerModeOfApplication(string[] name, int lastIndex)
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            // With projects supported, the title is the project name, " - ", an optional template
            // part and the product name, for example "Site - Std - Product". Otherwise it is only
            // the product name.
            if (featureController.SupportProject)
            {
                mainForm.Text = name[0].Substring(lastIndex + 1) + " - "
                                + GetTemplateFileName() + featureController.ProductName;
            }
            else
            {
                mainForm.Text = featureController.ProductName;
            }
        }

        private string GetTemplateFileName()
        {
            // Returns the template name followed by " - ", or an empty string. Nothing is added
            // unless displaying the template name is on in the project properties or in settings.
            string tempProjectTemplate = string.Empty;

            if (generalProjectProperties.DisplayProjectTemplateFilenameSelectedValue ||
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.DisplayProjectTemplateFilename)
            {
                //if template file is null that means that we have created
                // a new project and selected a template for that session of FR
                if (ProjectHandler.ProjectPath == string.Empty)
                {
                    tempProjectTemplate = generalProjectProperties.TempProjectTemplate;
                    string defaultProjectTemplate = fastReporterHaServices.GetService<IApplicationSetting>().DefaultProjectTemplate;
                    // Without a saved project, the default template's name is used when no
                    // temporary template is set and the default file exists. Otherwise the name of
                    // TemplateFile is used.
                    if (tempProjectTemplate == string.Empty && File.Exists(defaultProjectTemplate))
                    {
                        tempProjectTemplate =
                                    Path.GetFileNameWithoutExtension(defaultProjectTemplate);
                    }
                    else
                    {
                        tempProjectTemplate = Path.GetFileNameWithoutExtension(generalProjectProperties.TemplateFile);
                    }

                }
                // else if project was opened show the template that was saved in the project
                else if (generalProjectProperties.TemplateFile != string.Empty)
                {
                    tempProjectTemplate = Path.GetFileNameWithoutExtension(generalProjectProperties.TemplateFile);
                }

                //if a new template is selected after opening a project

                if (TemplateList.TemplateName != string.Empty)
                    tempProjectTemplate = Path.GetFileNameWithoutExtension(TemplateList.TemplateName);

                // A template picked later through TemplateList replaces both. Example:
                // TemplateName C:\t\Std.xml gives "Std - ", and an empty result stays empty
                // without the separator.
                tempProjectTemplate = tempProjectTemplate == string.Empty
                                           ? string.Empty
                                           : tempProjectTemplate + " - ";
            }
            return tempProjectTemplate;
        }

        // Method used to load most recent list
        private void LoadMruList()
        {
            fastReporterHaServices.GetService<MruManager>().LoadMruList(mainForm);
        }

        // opens a selected project from recent projects list
        public void RecentProjectItem_Click(object sender, EventArgs e)
        {
            // Always opens the entry chosen by GetMruProjectIndex(0), which is the last item of
            // MRUProjectsList. A file that no longer exists shows an error message instead of
            // opening.
            int tempIndex = 0;
            int argIndex = GetMruProjectIndex(tempIndex);
            string projectPath = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MRUProjectsList[argIndex].ToString();

            if (!File.Exists(projectPath))
            {
                MessageBox.Show(mainForm, string.Format(Ralsanex.FastReporter.HostApplication.Properties.Resources.FailToOpenProjectError, projectPath), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                OpenProject(projectPath);
            }
        }

        private int GetMruProjectIndex(int tempIndex)
        {
            // Counts from the end of the list. With 4 entries, tempIndex 0 gives 3 and tempIndex 1
            // gives 2.
            return
                System.Convert.ToInt32(
                    Math.Abs(Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MRUProjectsList.Count - 1 - tempIndex));
        }

        // method used to print preview
        public void PrintPreview()
        {
            // Print preview only validates and then resets the Edit menus to the state with no
            // editor.
            if (mainForm.Validate())
            {
                UpdateEditMenuItems(EditableFeatureType.None);
            }
        }

        // method used to print Full Report
        internal void PrintReport()
        {
            // Needs at least one installed printer; otherwise a no-printer message appears. After
            // the print dialog is confirmed, the report is built from the template and the
            // selected measurements. It is printed with the orientation, printer, collation, copy
            // count and print-to-file choice from the report settings.
            if (PrinterSettings.InstalledPrinters.Count > 0)
            {
                if (mainForm.Validate())
                {
                    ReportSettings reportSettings = fastReporterHaServices.GetService<ReportSettings>();
                    PrintForm printForm = new PrintForm();
                    if (printForm.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) == DialogResult.OK)
                    {
                        var reportGenerator = fastReporterHaServices.GetService<ReportGenerator>();
                        // Tables remembered from an earlier report are cleared, so this report
                        // starts without them.
                        reportGenerator.PreviousTableList.Clear();

                        ReportDocument report = null;
                        bool isPrinted = false;
                        try
                        {
                            report = reportGenerator.GetReport(reportSettings.TemplateFilePath, fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements, null);
                            if (report != null)
                            {
                                isPrinted = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (report != null)
                            {
                                report.Close();
                                report.Dispose();
                            }
                            MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        if (isPrinted)
                        {
                            try
                            {
                                report.PrintOptions.PaperOrientation =
                                    reportSettings.PrinterSettings.PageSett.Landscape
                                        ? PaperOrientation.Landscape
                                        : PaperOrientation.Portrait;

                                PrinterSettings printerSettings = new PrinterSettings();
                                printerSettings.PrinterName = reportSettings.PrinterSettings.PrinterName;
                                printerSettings.Collate = reportSettings.PrinterSettings.IsCollateApply;
                                // PrinterSettings.Copies is a short, so the stored count is
                                // narrowed here.
                                printerSettings.Copies = (short)reportSettings.PrinterSettings.NumberOfCopies;
                                printerSettings.PrintToFile = reportSettings.PrinterSettings.PrintToFile;
                                report.PrintToPrinter(printerSettings, new System.Drawing.Printing.PageSettings(), false);
                            }
                            catch (Exception)
                            {
                                mainForm.BringToFront();
                                MessageBox.Show(mainForm, Resources.PrintErrorMsg, Application.ProductName);
                            }
                            finally
                            {
                                // The finally block releases the report's database and the report
                                // itself whether printing worked or not. A failed build never
                                // reaches it, because isPrinted stays false.
                                report.Database.Dispose();
                                report.Close();
                                report.Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(mainForm, Resources.Message_NoPrinter);
            }
        }

        // Exporting report from measurement window 
        public void ExportReport(List<IMeasurement> measurements)
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
            {
                // The report type is true unless the saved export filter index is 1. The other
                // options also come from settings.
                bool reportType = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ExportFilterIndex != 1;
                ExportReportForm exportForm = new ExportReportForm(measurements, reportType, Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.AllowSeparateReportGeneration, Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ChkViewerState, false, Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.checkByIdentifiers);
                if (exportForm.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) == DialogResult.OK)
                {
                    if (exportForm.IsUseFileNamePattern)
                    {
                        exportForm.GenerateReportUsingFilenamePattern(false, "");
                    }
                    else if (exportForm.IsExportSettingsProper)
                    {
                        exportForm.PerformExportOperation("");
                    }
                    UpdateReportMenuOptions();
                }
            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
            }
        }

        public bool ExportReport(List<IMeasurement> measurements, bool reportType, bool isGenerateIndividual, bool isStartReportViewer, bool isExportCall, bool isIdentifiers)
        {
            // Same flow as the other overload, with options from the caller. Returns true when the
            // dialog was confirmed, even if neither export branch ran, and false on cancel or
            // outside full state.
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
            {
                ExportReportForm exportForm = new ExportReportForm(measurements, reportType, isGenerateIndividual, isStartReportViewer, isExportCall, isIdentifiers);
                if (exportForm.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) == DialogResult.OK)
                {
                    if (exportForm.IsUseFileNamePattern)
                    {
                        exportForm.GenerateReportUsingFilenamePattern(false, "");
                    }
                    else if (exportForm.IsExportSettingsProper)
                    {
                        exportForm.PerformExportOperation("");
                    }
                    return true;
                }
                return false;
            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
                return false;
            }
        }

        public List<string> ExportReportFromRecentTemplate(List<IMeasurement> measurements, string templatePath, bool reportType, bool isGenerateIndividual, bool isStartReportViewer, bool isIdentifiers, bool isStarterReport = false, string exportPath = "")
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();

            // Exports with a recent template and no dialog. The template is saved to settings
            // before the mode check, so it is stored even when the export is refused. A starter
            // report skips the full-state check. Only the file-name-pattern path returns its
            // generated list; the direct export and the refused case return an empty list.
            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ReportTemplate = templatePath;

            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState || isStarterReport)
            {
                var exportForm = new ExportReportForm(measurements, reportType, isGenerateIndividual, isStartReportViewer, false, isIdentifiers);
                exportForm.GenerateReportFromRecentTemplateCall(isStarterReport);
                if (exportForm.IsUseFileNamePattern)
                {
                    return exportForm.GenerateReportUsingFilenamePattern(true, exportPath);
                }
                else if (exportForm.IsExportSettingsProper)
                {
                    exportForm.PerformExportOperation(exportPath);
                }
            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
            }
            return new List<string>();
        }

        internal void LaunchDuplicateMeasurementsTool()
        {
            // Full-state check in front of the modal duplicate measurements tool.
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
            {
                var duplicateMeasurementsTool = new DuplicatedMeasurementsToolForm();
                duplicateMeasurementsTool.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
            }
        }

        // method used to save locations
        internal void SaveLocations()
        {
            // Saves the plugs' tool strip data, the visibility of each window, and the last open
            // folder.
            SaveToolStripContainerData();
            SaveViewMenuItemsState();
            SaveOpenFilePathLocation();
        }

        private void SaveOpenFilePathLocation()
        {
            // The file manager's last folder is stored only when one has been recorded, so an
            // empty value never overwrites the saved path.
            fileManager = fastReporterHaServices.GetService<FileManager>();
            if (fileManager.OpenFileDialogPath != string.Empty)
            {
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.OpenFilePath = fileManager.OpenFileDialogPath;
            }
        }

        private void SaveViewMenuItemsState()
        {
            // Saves each window's checkbox state. The broadband matched-window flag is written
            // only when the DataCom entry in SupportedFoa is true.
            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewResultWindow = mainForm.chkBoxResultWindow.Checked;
            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewFilesWindow = mainForm.chkBoxFilesWindow.Checked;
            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewIdentifierWindow = mainForm.chkBoxIdentifiersWindow.Checked;
            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewMeasurementWindow = mainForm.chkBoxMeasurements.Checked;
            bool isMatchingSupported = false;
            foreach (var foaInfo in fastReporterHaServices.GetService<IApplicationSetting>().SupportedFoa)
            {
                if (foaInfo.Key == FieldOfApplication.DataCom)
                    isMatchingSupported = foaInfo.Value;
            }
            if (isMatchingSupported)
            {
                if (fastReporterHaServices.GetService<FeatureController>().Mode == (int)FeatureController.FeatureMode.FullState)
                    Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MatchedFileWindowStateBroadband = mainForm.chkBoxMatchedFilesWindow.Checked;
                else
                    Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MatchedFileWindowStateBroadband = true;
            }
            // Outside full state, both matched-window settings are saved as true instead of being
            // read from the checkbox.
            if (fastReporterHaServices.GetService<FeatureController>().Mode == (int)FeatureController.FeatureMode.FullState)
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewMatchedFilesWindow = mainForm.chkBoxMatchedFilesWindow.Checked;
            else
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewMatchedFilesWindow = true;
        }

        public Control GetGraphControl(string name)
        {
            return fastReporterHaServices.GetService<GraphForm>().Controls[name];
        }

        // Method that updates graph window
        public void UpdateGraph(bool keepZoomed)
        {
            // Redraws the graph for the selection through the plug for the selected type; without
            // such a plug nothing changes. A chart is requested only when something is selected,
            // so with nothing selected chartControl keeps the value it had before.
            GraphForm graphForm = fastReporterHaServices.GetService<GraphForm>();
            IMeasurementWindowServices measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();

            // get the control based on selection and isgrpahshown
            IPlugService selectedWindow = PlugOperationServices.GetPlugBySupportedMeasurementCombination(measurementWindowServices.SelectedType);
            IViewControllerServices viewControllerService = (selectedWindow as IUiPlugService)?.ViewControllerServices;
            if (viewControllerService == null)
            {
                return;
            }
            if (measurementWindowServices.SelectedMeasurements.Count > 0)
            {
                try
                {
                    // keepZoomed lets the plug keep the current zoom. The selection handler passes
                    // ContainsSameMeasurements here.
                    chartControl = viewControllerService.GetImage(measurementWindowServices.SelectedMeasurements, keepZoomed);
                }
                catch (ArgumentException ae)
                {
                    // An argument error clears the chart, so the web page is shown further down.
                    // The activity bar is closed before the message box, and only if its window
                    // handle exists.
                    chartControl = null;
                    if (activityBar != null)
                    {
                        if (activityBar.Handle != IntPtr.Zero)
                        {
                            activityBar.Close();
                            activityBar.Dispose();
                            activityBar = null;
                        }
                    }
                    MessageBox.Show(ae.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (GraphGenerationException gx)
                {
                    // A graph generation error leaves the previous chart reference as it was. Only
                    // the activity bar is closed and the message shown.
                    if (activityBar != null)
                    {
                        if (activityBar.Handle != IntPtr.Zero)
                        {
                            activityBar.Close();
                            activityBar.Dispose();
                            activityBar = null;
                        }
                    }
                    MessageBox.Show(gx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }

            // In web-page mode with web display in the graphic turned on, the chart is built but
            // not attached.
            if (fastReporterHaServices.GetService<GraphForm>().GraphicWindowMode == GraphWindowMode.WebPage &&
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.DisplayWebInGraphic)
            {
                return;
            }
            // control can be null if selection has resulted in selectedMeasurements message
            if (chartControl != null)
            {
                // creating graph context menu that is then added while adding the control to graph window
                UpdateGraphContextMenu(measurementWindowServices, viewControllerService);


                chartControl.ContextMenuStrip = GraphContextMenu;

                chartControl.Dock = DockStyle.Fill;

                // A chart that is already on the form is left in place, so the swap and focus
                // change happen only for a new control.
                if (!graphForm.Controls.Contains(chartControl))
                {
                    ManageFlicker(graphForm);

                    graphForm.IsGraphAvailable = true;
                    chartControl.Focus();
                }
            }
            else
            {
                graphForm.ManageWebPageDisplay();
            }
        }

        /// <summary>
        /// Adds the chart control to the graph form and removes the other controls.
        /// </summary>
        /// <param name="graphForm"></param>
        private void ManageFlicker(GraphForm graphForm)
        {
            // Adds the new chart before removing the old controls, so the form is never empty in
            // between. The font is read before adding and set again afterwards, so the chart keeps
            // it instead of taking on the graph form's ambient font. The controls to remove are
            // collected first, because removing them while indexing Controls would shift the
            // indices.
            Font tempFont = chartControl.Font;
            graphForm.Controls.Add(chartControl);
            chartControl.Font = tempFont;
            int graphformControlCount = graphForm.Controls.Count;
            var controlsTobeRemoved = new List<Control>();
            for (int i = 0; i <= graphformControlCount - 1; i++)
                if (graphForm.Controls[i] != chartControl)
                {
                    controlsTobeRemoved.Add(graphForm.Controls[i]);
                }
            foreach (Control removeControl in controlsTobeRemoved)
            {
                // Detaching the shared GraphContextMenu leaves it attached only to the new chart.
                removeControl.ContextMenuStrip = null;
                graphForm.Controls.Remove(removeControl);
            }
            graphForm.ActiveControl = chartControl;


        }

        // Created graph context menu for every plug
        private void UpdateGraphContextMenu(IMeasurementWindowServices measurementWindowServices, IViewControllerServices viewControllerService)
        {
            // Clears the menu and adds the base Copy item again, then lets the plug add its own
            // graph window items.
            GraphContextMenu.Items.Clear();
            BuildGraphContextMenu();
            viewControllerService.UpdateGraphWindowContextMenu();
        }

        // called in project handler and is used to check if any file is a reference file and updates the caption of it
        public void CheckReferenceFileMenuCaption()
        {
            // With exactly one file selected, the reference item shows the Clear caption when that
            // file's name equals DataPool.ReferenceFile's name, and the Set caption otherwise. Any
            // other number of selected files shows the Set caption.
            if (fastReporterHaServices.GetService<FilesWindow>().SelectedFiles.Count == 1)
            {
                foreach (ITestFile currentSelectedItem in fastReporterHaServices.GetService<FilesWindow>().SelectedFiles)
                {
                    if (DataPool.ReferenceFile != null)
                    {
                        if (currentSelectedItem.FileName == DataPool.ReferenceFile.FileName)
                        {
                            fastReporterHaServices.GetService<FilesWindow>().DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.ClearReferanceFile;
                        }
                        else
                        {
                            fastReporterHaServices.GetService<FilesWindow>().DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.SetAsReferenceFile;
                        }
                    }
                    else
                    {
                        fastReporterHaServices.GetService<FilesWindow>().DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.SetAsReferenceFile;
                    }
                }
            }
            else
            {
                fastReporterHaServices.GetService<FilesWindow>().DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.SetAsReferenceFile;
            }
        }

        internal void ApplySetAsRefGridStyle(string setAsReference)
        {
            // Decides by the caption passed in. The Set caption marks the selected files as
            // reference, and any other caption clears the reference. Works only in full state.
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == (int)FeatureController.FeatureMode.FullState)
            {
                if (setAsReference == Resources.SetAsReferenceFile)
                {
                    fastReporterHaServices.GetService<FilesWindow>().SetSelectedFileAsReferenceFile(fastReporterHaServices.GetService<FilesWindow>().SelectedFiles);
                }
                else
                {
                    fastReporterHaServices.GetService<FilesWindow>().SetSelectedFileAsReferenceFile(null);
                }
            }
            else
            {
                ActivateFeaturesMessageDialog trialMsg = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                trialMsg.ShowMessage();
            }
        }
        #region ToolStripContainers
        public ArrayList ToolStripContainerItemList
        {
            // Another name for MainFormControlsList, provided for IHaViewControllerServices.
            get { return MainFormControlsList; }
            set { MainFormControlsList = value; }
        }

        internal void InitViewToolBars()
        {
            // Plug ribbon tabs are added first. Then the main-form controls that plugs update on
            // every selection change are collected.
            AddToolbarsUsingPhysicalLocation();
            MainFormControlsList = new ArrayList { mainForm.cmbMainMeasurement, mainForm.ribBtnQuickSaveAll, mainForm.ribBtnQuickSave, mainForm.cmbReferenceMeasurement };
        }

        private void AddToolbarsUsingPhysicalLocation()
        {
            // Create a list of all the Ribbon tabs and panels that need to be added to the main form 
            List<RibbonTabInfo> ribTabList = new List<RibbonTabInfo>();
            RibbonTabInfo rbTabInfo;

            // Collects each plug's ribbon tab, skipping plugs that have none, and adds any online
            // report button a plug offers to the main form.
            foreach (IUiPlugService plug in pluginManager.Plugs)
            {
                rbTabInfo = plug.ViewControllerServices.GetRibbonTab();
                if (rbTabInfo.RibbonTabItem != null)
                {
                    ribTabList.Add(rbTabInfo);
                }
                ButtonItem generateNoteButton = plug.GetGenerateOnlineReportButton();
                if (generateNoteButton != null)
                {
                    addOnlineReportButton(generateNoteButton);
                }
            }
            AddRibbonTab(ribTabList);
            IsApplicationInLoadingState = true;
        }
        private void addOnlineReportButton(ButtonItem btn)
        {
            fastReporterHaServices.GetService<MainForm>().AddGenerateReportButton(btn);
        }
        private void AddRibbonTab(List<RibbonTabInfo> ribTabList)
        {
            // Tabs are sorted by RibbonIndex, highest first, and each is inserted at position 2.
            // Each insert pushes the earlier ones right, so they end up in ascending order.
            // Example: indices 5 and 3 — 5 goes in at 2, then 3 goes in at 2 and 5 moves to 3.
            // Every tab is unchecked, so none of them becomes active.
            ribTabList = ribTabList.OrderByDescending(x => x.RibbonIndex).ToList();
            foreach (RibbonTabInfo rbinfo in ribTabList)
            {
                ((ButtonItem)rbinfo.RibbonTabItem).Checked = false;
                mainForm.ribbonFastReporter.Items.Insert(2, rbinfo.RibbonTabItem);
                mainForm.ribbonFastReporter.Controls.Add(rbinfo.RibbonPanel);
            }
        }
        #endregion ToolStripContainers

        #region Save And Load Window Menu

        /// <summary>
        /// Saves the dock layout and definition to per-user config files when the main form closes.
        /// In trial state the dock forms are disposed and the list cleared first.
        /// </summary>
        internal void SaveDockWindowsStateOnClosing()
        {
            // method to save files when the closing event occurs

            if (!mainForm.chkBoxMatchedFilesWindow.Visible && fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
            {
                // The matched-files window is made invisible before saving when its checkbox is
                // hidden, matching is not supported and the broadband state flag is set.
                if (!CheckIfMatchingSupported() && Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MatchedFileWindowStateBroadband)
                    if (fastReporterHaServices.GetService<MatchedFilesWindow>() != null)
                        fastReporterHaServices.GetService<MatchedFilesWindow>().Visible = false;
            }
            if (fastReporterHaServices.GetService<FeatureController>().Mode == (int)FeatureController.FeatureMode.TrialState)
            {
                foreach (DockForm dockForm in dockableForms)
                    dockForm.Dispose();
                dockableForms.Clear();
            }

            // Layout and definition go to two separate files whose paths are built from the
            // product name.
            mainForm.dotNetBarManager1.SaveLayout(GetDockLayoutFilePath());
            mainForm.dotNetBarManager1.SaveDefinition(GetDockDefinitionFilePath());
        }

        // load from xml method
        internal void LoadFromDockManagerXml()
        {
            // Restores the saved layout when the file exists. Windows are then embedded with
            // LoadNewDockWindow(true) whether or not loading worked, so a layout that cannot be
            // read still gives visible windows. LoadForms then sets the matched-files state.
            try
            {
                if (File.Exists(GetDockLayoutFilePath()))
                {

                    try
                    {
                        mainForm.dotNetBarManager1.LoadLayout(GetDockLayoutFilePath());
                        LoadNewDockWindow(true);
                    }
                    catch (Exception)
                    {
                        LoadNewDockWindow(true);
                    }
                }
                else
                {
                    LoadNewDockWindow(true);
                }

                LoadForms();

            }
            catch
            {
            }
        }

        /// <summary>
        /// The matched-files checkbox is off when matching is not supported or the feature
        /// controller does not enable matched files. Otherwise it follows ViewMatchedFilesWindow,
        /// and the window is made visible when the broadband state is also set.
        /// SetCheckBoxAndDockStatus then applies the checkboxes to the dock.
        /// </summary>
        private void LoadForms()
        {
            // set the checstate for the matched files window here 
            if (!CheckIfMatchingSupported() || !fastReporterHaServices.GetService<FeatureController>().SupportMatchedFiles)
            {
                mainForm.chkBoxMatchedFilesWindow.Checked = false;
            }
            else
            {
                mainForm.chkBoxMatchedFilesWindow.Checked = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewMatchedFilesWindow;

                if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ViewMatchedFilesWindow)
                {
                    MatchedFilesWindow matchedFilesWindow = fastReporterHaServices.GetService<MatchedFilesWindow>();
                    if (Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MatchedFileWindowStateBroadband)
                    {
                        matchedFilesWindow.Visible = true;
                    }
                }
            }
            // Update the dock form 
            mainForm.SetCheckBoxAndDockStatus();
        }

        /// <summary>
        /// Example: product name P gives the parent of LocalUserAppDataPath, then
        /// P\Layout_FR3.config.
        /// </summary>
        private string GetDockLayoutFilePath()
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            string path = featureController.ProductName + "\\" + "Layout_FR3" + ".config";
            return Path.Combine(GetLocalUserPath(featureController), path);
        }

        /// <summary>
        /// Uses the parent folder of Application.LocalUserAppDataPath, whose last folder is the
        /// product version, so the files do not depend on the version. The product subfolder is
        /// created when missing, so saving can write there.
        /// </summary>
        private static string GetLocalUserPath(FeatureController featureController)
        {
            string userPath = Path.GetDirectoryName(Application.LocalUserAppDataPath);
            if (userPath != null)
            {
                if (!Directory.Exists(Path.Combine(userPath, featureController.ProductName)))
                {
                    Directory.CreateDirectory(Path.Combine(userPath, featureController.ProductName));
                }
            }
            return userPath;
        }

        private string GetDockDefinitionFilePath()
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            string path = featureController.ProductName + "\\" + "Definition_FR3" + ".config";
            return Path.Combine(GetLocalUserPath(featureController), path);
        }

        // method to save the position of main form
        internal void SaveMainFormPosition()
        {
            // Size and location are saved as they are.
            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MainFormSize = mainForm.Size;
            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MainFormLocation = mainForm.Location;

            // A minimized window is saved as maximized, so the next start never opens minimized.
            if (mainForm.WindowState == FormWindowState.Minimized)
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MainFormState = FormWindowState.Maximized;
            else
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.MainFormState = mainForm.WindowState;
        }

        #endregion Save And Load Window Menu

        #region other Methods

        // method to launch help
        internal void LaunchHelp()
        {
            // Looks in the startup folder for the help file named by the resource, formatted with
            // the product name, and then for a fixed fallback name. If neither exists, a no-help
            // message is shown.
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            string helpPath = Application.StartupPath + string.Format(Resources.Helpfile_FastReporter, featureController.ProductName);
            if (!File.Exists(helpPath))
                helpPath = Application.StartupPath + string.Format("\\Help FastReporter 3.pdf", featureController.ProductName);
            if (File.Exists(helpPath))
            {
                Help.ShowHelp(mainForm, helpPath);
            }
            else
            {
                MessageBox.Show(mainForm, Resources.Message_NoHelpfile);
            }
        }

        // method to update Status Band
        internal void UpdateStatusBar()
        {
            // Writes "| " followed by the Selected resource, filled with file and measurement
            // counts as selected/opened, into the second status strip item. Example: 2 of 5 files
            // and 7 of 20 measurements pass "2/5" and "7/20".
            IFileWindowServices iFileWindowServices = fastReporterHaServices.GetService<IFileWindowServices>();
            IMeasurementWindowServices measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();

            string updatedStatusText = "| " + string.Format(Resources.Selected, iFileWindowServices.SelectedFiles.Count + "/" +
                                       iFileWindowServices.OpenedFileList.Count, measurementWindowServices.SelectedMeasurements.Count + "/" +
                                       measurementWindowServices.OpenedMeasurements.Count);
            mainForm.m_statusStrip.Items[1].Text = updatedStatusText;
        }

        /// <summary>
        /// Each plug saves its own tool strip data. Called from SaveLocations.
        /// </summary>
        public void SaveToolStripContainerData()
        {
            foreach (IUiPlugService plug in fastReporterHaServices.GetService<PluginManager>().Plugs)
            {
                plug.ViewControllerServices.SaveToolStripData();
            }
        }

        public ToolStripStatusLabel StatusLabel
        {
            get
            {
                return mainForm.toolStripStatusLabel2;
            }
        }

        public void UpdateQatButtonImage(ButtonItem control)
        {
            mainForm.UpdateQatButtonImage(control);
        }

        // Update form object that is required in deriving classes
        public Form MainForm
        {
            get
            {
                return mainForm;
            }
        }

        public void AddGraphErrorMessage()
        {
            // displays a messaage on the graph window saying that there is error in loading graph
            fastReporterHaServices.GetService<GraphForm>().ShowErrorLoadingGraphMessage();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set from outside this class. CanMeasurementToolbarBeEnabled needs it to be non-null
        /// before the measurement toolbar can be enabled.
        /// </summary>
        public IMeasurement MainMeasurement { get; set; }

        public IMeasurement ReferenceMeasurement { get; set; }

        /// <summary>
        /// Raised through the On helpers below with null event arguments. ReferenceFileChanged also
        /// sends a null sender.
        /// </summary>
        public event EventHandler ReferenceFileChanged;
        public event EventHandler MainMeasurementSelectionChanged;
        public event EventHandler ReferenceMeasurementSelectionChanged;
        public event EventHandler MeasurementsOrderChanged;
        public event EventHandler ActiveDocContentChanged;
        #endregion
        #region Methods
        public void OnReferenceFileChanged()
        {
            if (ReferenceFileChanged != null)
                ReferenceFileChanged(null, null);
        }

        /// <summary>
        /// A settings change that affects tab data refreshes all opened measurements, not only the
        /// selected ones, through the service interface.
        /// </summary>
        private void applicationSetting_RefreshTabData(object sender, EventArgs e)
        {
            IMeasurementWindowServices measurementWindowService = this.fastReporterHaServices.GetService<IMeasurementWindowServices>();
            fastReporterHaServices.GetService<IHaViewControllerServices>().Refresh(measurementWindowService.OpenedMeasurements);
        }
        internal void OnReferenceMeasurementSelectionChanged(object sender)
        {
            if (ReferenceMeasurementSelectionChanged != null)
                this.ReferenceMeasurementSelectionChanged(sender, null);
        }

        internal void OnMeasurementsOrderChanged(object sender)
        {
            if (MeasurementsOrderChanged != null)
                MeasurementsOrderChanged(sender, null);
        }

        internal void OnActiveDocContentChanged(object sender)
        {
            if (ActiveDocContentChanged != null)
                ActiveDocContentChanged(sender, null);
        }

        internal void OnMainMeasurementSelectionChanged(object sender)
        {
            if (MainMeasurementSelectionChanged != null)
                MainMeasurementSelectionChanged(sender, null);
        }

        /// <summary>
        /// Adds the Copy item to GraphContextMenu. In trial state it is hidden while restricted
        /// functions are hidden.
        /// </summary>
        private void BuildGraphContextMenu()
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            ToolStripMenuItem copyMenuItem = new ToolStripMenuItem(Properties.Resources.CopyText);
            if (featureController.Mode == (int)FeatureController.FeatureMode.TrialState)
            {
                copyMenuItem.Visible = !fastReporterHaServices.GetService<IApplicationSetting>().HideRestrictedFunctionalities;
            }
            copyMenuItem.Click += tsmiCopy_Click;
            copyMenuItem.EnabledChanged += tsmiCopy_EnabledChanged;
            // Ctrl+C is registered on the item but not shown in its text.
            copyMenuItem.ShortcutKeys = (Keys.C | Keys.Control);
            copyMenuItem.ShowShortcutKeys = false;
            GraphContextMenu.Items.Add(copyMenuItem);
        }

        /// <summary>
        /// When the Copy item's enabled state changes, the Edit menus are recomputed from the
        /// chart's editable type, if the chart supports editing.
        /// </summary>
        private void tsmiCopy_EnabledChanged(object sender, EventArgs e)
        {
            if (chartControl != null)
                if (chartControl is IEditFeatures)
                    UpdateEditMenuItems(((IEditFeatures)chartControl).EditableType);
        }

        /// <summary>
        /// Copy uses the chart's own IEditFeatures first. A plain BaseChart is put on the clipboard
        /// as an image. Without a chart nothing happens.
        /// </summary>
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            if (chartControl != null)
                if (chartControl is IEditFeatures)
                    ((IEditFeatures)chartControl).Copy();
                else if (chartControl as BaseChart != null)
                {
                    BaseChart chart = chartControl as BaseChart;
                    Clipboard.SetImage(chart.GetChartImage());
                }

        }

        internal void CheckDirectionMenuItemOrUpdateDirectionToolBar()
        {
            // Sets the direction panel from the selected files. The first selected file gives the
            // reference direction, taken from its first measurement when it is a job file.
            MeasurementDirection measurement = MeasurementDirection.Unknown;
            bool changeDirection = true;
            bool isOPMOrPmd = false;
            bool hasJobFile =
                fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles.Any(
                      x => x is BaseJobFile);
            // With no file selected, changeDirection is false from the start.
            if (fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles.Count > 0)
            {
                if (((fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles[0])) is BaseJobFile)
                {
                    measurement =
                    fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles[0].Measurements[0].Direction;
                }
                else
                {
                    measurement =
                    fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles[0].Direction;
                }
            }

            else
            {
                changeDirection = false;
            }

            // changeDirection becomes false when any file, or any measurement in a job file,
            // differs from the reference. isOPMOrPmd marks any non-job file that cannot change
            // direction.
            foreach (ITestFile file in fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles)
            {
                if (file is BaseJobFile)
                {
                    foreach (IMeasurement meas in file.Measurements)
                    {
                        if (measurement != meas.Direction)
                        {
                            changeDirection = false;
                        }
                    }
                }
                else
                {
                    if (measurement != file.Direction)
                    {
                        changeDirection = false;
                    }
                    if (!file.IsDirectionChangeSupported)
                    {
                        isOPMOrPmd = true;

                    }
                }

            }
            // A file that cannot change direction turns the panel off. A shared AB or BA turns it
            // on with that button marked, and a shared Unknown turns it off. Mixed directions or
            // no selected file turn it on only while measurements are selected.
            if (isOPMOrPmd)
            {
                mainForm.EnableDisableMenu("DirectionPanel", false, string.Empty);
            }
            else
            {
                if (changeDirection)
                {
                    if (measurement == MeasurementDirection.AB)
                    {
                        mainForm.EnableDisableMenu("DirectionPanel", true, "AB");
                    }
                    else if (measurement == MeasurementDirection.BA)
                    {
                        mainForm.EnableDisableMenu("DirectionPanel", true, "BA");
                    }
                    else
                    {
                        mainForm.EnableDisableMenu("DirectionPanel", false, string.Empty);
                    }
                }
                else
                {
                    bool isDisable = this.fastReporterHaServices.GetService<MeasurementsWindow>()
                                    .SelectedMeasurements.Any();
                    mainForm.EnableDisableMenu("DirectionPanel", isDisable, string.Empty);
                }
            }
            // A job file in the selection turns the direction panel off last, overriding every
            // case above.
            if (hasJobFile)
            {
                mainForm.DisableDirectionPanel();
            }
        }

        /// <summary>
        /// Builds the shared open-dialog filter. The job file extension goes in front of the test
        /// file patterns, and the job filter in front of the specific filters. The result joins the
        /// all-test-files entry, the specific filters and the all-files entry with '|'.
        /// </summary>
        public static void BuildFilterString(string allTestFiles, string filterString)
        {
            // The parameters are changed locally only. Because filterStrings is static, the last
            // call decides the filter for every instance.
            allTestFiles = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.JobFileExtension + ";" + allTestFiles;
            filterString = Resources.JobFileFilter + filterString;

            string jobFiles = string.Empty;
            if (allTestFiles != string.Empty)
            {
                jobFiles = string.Format(Resources.AllTestFiles, allTestFiles, allTestFiles) + "|";
            }
            if (filterString == string.Empty)
            {
                filterStrings = Resources.AllFiles;
            }
            else
            {
                filterStrings = jobFiles + filterString + "|" + Resources.AllFiles;
            }
        }
        #endregion

        /// <summary>
        /// Adds in call order, which has to match the filter order the open dialogs map into this
        /// list.
        /// </summary>
        public static void AddMeasurementDirection(MeasurementDirection measurementDirection)
        {
            MeasurementDirectionList.Add(measurementDirection);
        }

        public void ExportToOtdrsorFile()
        {
            ShowExportToSorMenu();
        }

        /// <summary>
        /// The file manager's last folder when one has been recorded, otherwise the saved
        /// OpenFilePath setting.
        /// </summary>
        public string OpenFilePath
        {
            get
            {
                if (fileManager != null && fileManager.OpenFileDialogPath != string.Empty)
                {
                    return fileManager.OpenFileDialogPath;
                }
                return Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.OpenFilePath;
            }
        }

        /// <summary>
        /// Lets the measurement window set its context items to match the ribbon.
        /// </summary>
        private void EnableDisableMeasurementSelectionMenuItems()
        {
            fastReporterHaServices.GetService<MeasurementsWindow>().EnableDisableContextMenuItemsForRibbon();
        }

        private void measurementServices_SelectedMeasurementChanged(object sender,
                                                                     SelectedMeasurementChangedEventArgs e)
        {
            // Main reaction to a selection change in the measurement or identifier window. Plugs
            // first drop state tied to the previous selection.
            fastReporterHaServices.GetService<PluginManager>().Plugs.ForEach(plug =>
            {
                ((IUiPlugService)plug).ViewControllerServices.ClearAfterSelectionChanged();
            });

            bool setEditableGrid = true;
            ResultWindow resultWindow = fastReporterHaServices.GetService<ResultWindow>();
            FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
            GraphForm graphForm = fastReporterHaServices.GetService<GraphForm>();

            IUiPlugService iUiPlugService = PlugOperationServices.GetPlugBySupportedMeasurementCombination(e.SelectedType) as IUiPlugService;
            IViewControllerServices viewControllerService = iUiPlugService?.ViewControllerServices;
            IMeasurementWindowServices iMeasurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();

            // The analyze, marker and pass/fail context items are removed before the menus are
            // recomputed for the new selection.
            UpdateContextMenu();

            filesWindow.CheckIfAutoDocumentationSupported();
            mainForm.EnableDisableMenu("Replace", (e.SelectedMeasurements.Count > 0), string.Empty);
            mainForm.EnableDisableMenu("Select Measurement By Keyword", (e.SelectedMeasurements.Count > 0), string.Empty);
            mainForm.EnableDisableFileMenu();

            // An activity bar is shown for more than two measurements and is closed once the
            // result window and graph have been rebuilt.
            if (e.SelectedMeasurements.Count > 2)
                activityBar = new ActivityBar(Resources.ActivityBarMessage);
            // For two or more measurements, trial state makes the identification grid read-only
            // and the Duplicate Measurement Tool is turned on. Fewer turn the tool off.
            if (e.SelectedMeasurements.Count > 1)
            {
                if (featureController.Mode == (int)FeatureController.FeatureMode.TrialState)
                    setEditableGrid = false;
                mainForm.EnableDisableMenu("Duplicate Measurement Tool", true, string.Empty);
            }
            else if (e.SelectedMeasurements.Count > 1 && filesWindow.SelectedFiles.Count > 1 && !filesWindow.SelectedFiles[0].IsSaveSupported)
            {
                if (featureController.Mode == (int)FeatureController.FeatureMode.TrialState)
                    setEditableGrid = false;
            }
            else
            {
                mainForm.EnableDisableMenu("Duplicate Measurement Tool", false, string.Empty);
            }
            // New measurements always start in graph mode. Showing the same measurements again
            // keeps the current mode.
            if (e.SelectedMeasurements.Count > 0 && !e.ContainsSameMeasurements)
            {
                graphForm.GraphicWindowMode = GraphWindowMode.Graph;
            }
            UpdateResultWindowAndGraph(e, viewControllerService, resultWindow, setEditableGrid, iMeasurementWindowServices, graphForm);

            IEditFeatures ieditfeature = mainForm.GetEditFeatures(null);
            if (ieditfeature != null)
            {
                UpdateEditMenuItems(ieditfeature.EditableType);
            }

            resultWindow.SetLabelTextForMeasurementType(GetDisplayType(e));
            CloseActivityBar();
            EnableDisableDirectionItems();
            EditOperationFinished();
            UpdateStatusBar();

            CheckDirectionMenuItemOrUpdateDirectionToolBar();
            UpdateMeasurementToolbar();
            EnableApplySortMenuItem();
            EnableDisableMeasurementSelectionMenuItems();

            // Home is selected when the selection covers zero or several groups from
            // UpdatedElvoNixOptions, unless RetainActiveTab asks to keep the current tab.
            List<string> elvoNixOptions = UpdatedElvoNixOptions();
            if (elvoNixOptions.Count == 0 || elvoNixOptions.Count > 1)
            {
                if (!RetainActiveTab)
                {
                    SetHomeAsActiveRibbonTab();
                }
            }

            UpdateReportMenuOptions();
            UpdateComplianceTab();
        }

        /// <summary>
        /// Joins the comma-separated type again with ", ". Example: "OTDR,OLTS" becomes "OTDR,
        /// OLTS", and an empty type gives an empty string.
        /// </summary>
        private static string GetDisplayType(SelectedMeasurementChangedEventArgs e)
        {
            string displayType = string.Empty;
            foreach (string str in e.SelectedType.Split(",".ToCharArray()))
            {
                displayType = !string.IsNullOrEmpty(displayType) ? displayType + ", " + str : str;
            }
            return displayType;
        }

        /// <summary>
        /// With a plug for the type, pages, tool strips and graph are rebuilt, and unless
        /// RetainActiveTab is set, all ribbon tabs are unchecked and the plug activates its
        /// measurement tab. Without a plug, tool strips are cleared, dock forms disposed, plug
        /// pages removed and the web page shown.
        /// </summary>
        private void UpdateResultWindowAndGraph(SelectedMeasurementChangedEventArgs e, IViewControllerServices viewControllerService, ResultWindow resultWindow, bool setEditableGrid, IMeasurementWindowServices iMeasurementWindowServices, GraphForm graphForm)
        {
            if (viewControllerService != null && resultWindow != null)
            {
                bool restartActivityBar = false;
                // Plugs that handle their own activity bar get it closed while pages are built,
                // and a new one is opened afterwards.
                if (viewControllerService.HandleActivityBarByPlug)
                {
                    CloseActivityBar();
                    restartActivityBar = true;
                }
                BuildPages(e.SelectedMeasurements, setEditableGrid, resultWindow, viewControllerService);
                if (restartActivityBar)
                    activityBar = new ActivityBar(Resources.ActivityBarMessage);
                UpdateToolStrips(iMeasurementWindowServices);
                UpdateGraph(e.ContainsSameMeasurements);

                if (!RetainActiveTab)
                {
                    foreach (object item in mainForm.ribbonFastReporter.Items)
                    {
                        RibbonTabItem ribbonTabItem = item as RibbonTabItem;
                        if (ribbonTabItem != null)
                        {
                            ribbonTabItem.Checked = false;
                        }
                    }
                    viewControllerService.ActivateMeasurementTab();
                }
            }
            else
            {
                UpdateToolStrips(iMeasurementWindowServices);
                foreach (DockForm dockForm in dockableForms)
                    dockForm.Dispose();
                dockableForms.Clear();
                if (resultWindow != null)
                {
                    // remove custom Controls 
                    resultWindow.RemovePlugPages();
                    resultWindow.Refresh();

                    //TO get the webpage or graph 
                    graphForm.ManageWebPageDisplay();

                    // With no type and nothing selected, the identification groups are built
                    // without measurement data.
                    if (e.SelectedType == string.Empty && e.SelectedMeasurements.Count == 0)
                    {
                        // for identification entry we populate the values from last experiment
                        resultWindow.BuildIdentificationGroups();
                    }

                    if (e.SelectedType != string.Empty && e.SelectedMeasurements.Count > 0)
                    {
                        // The identification tab is added again when the measurement window
                        // reports a field of application and the tab is missing.
                        if (iMeasurementWindowServices.FieldOfApplication != default(FieldOfApplication) && !resultWindow.resultsTabControl.TabPages.Contains(resultWindow.tabpageIdentification))
                        {
                            resultWindow.resultsTabControl.TabPages.Add(resultWindow.tabpageIdentification);
                        }

                        if (e.SelectedMeasurements.Count > 0)
                        {
                            resultWindow.FillIdentificationGroups(e.SelectedMeasurements, setEditableGrid, string.Empty);
                        }
                        else
                        {
                            resultWindow.BuildIdentificationGroups();
                        }

                        if (resultWindow.SelectedTabPage != null)
                        {
                            resultWindow.CurrentSelectedTabPageId = resultWindow.SelectedTabPage.Name;
                        }

                        if (!resultWindow.resultsTabControl.TabPages.Contains(resultWindow.tabpageIdentification))
                        {
                            // add back identification tab if it is missing
                            resultWindow.resultsTabControl.TabPages.Add(resultWindow.tabpageIdentification);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Sorts the selected measurements into distinct display groups. OPM, PPM, OPMPPM and CDPMD
        /// files add their measurement type; BDR and OTDR become OTDR; every OLTS variant becomes
        /// OLTS; iOLM Config adds nothing; any other file type adds itself. Example: two OTDR files
        /// and one OLTS Bidir file give OTDR and OLTS.
        /// </summary>
        private static List<string> UpdatedElvoNixOptions()
        {
            var displayTypes = new List<string>();

            if (ECServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 0)
            {
                foreach (IMeasurement measurement in ECServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements)
                {
                    switch (measurement.TestFile.FileType)
                    {
                        case "OPM":
                        case "PPM":
                        case "OPMPPM":
                        case "CDPMD":
                            if (displayTypes.Contains(measurement.MeasurementType))
                                continue;
                            displayTypes.Add(measurement.MeasurementType);
                            break;

                        case "iOLM":
                        case "iOLM BDR":
                            // In iOLM files, the first iOLM or iOLM BDR measurement adds iOLM.
                            // Later ones are skipped, and iOLM BDR is never added under its own
                            // name.
                            if (!displayTypes.Contains("iOLM"))
                                if (measurement.MeasurementType == "iOLM" || measurement.MeasurementType == "iOLM BDR")
                                {
                                    displayTypes.Add("iOLM");
                                    break;
                                }
                            if (displayTypes.Contains(measurement.MeasurementType))
                                continue;
                            if (measurement.MeasurementType != "iOLM BDR")
                                displayTypes.Add(measurement.MeasurementType);
                            break;

                        // A continue inside this switch moves on to the next measurement, which
                        // here has the same effect as break.
                        case "BDR":
                        case "OTDR":
                            if (displayTypes.Contains("OTDR"))
                                continue;
                            displayTypes.Add("OTDR");
                            break;

                        case "OLTS Duplex":
                        case "OLTS":
                        case "OLTS Bidir":
                            if (displayTypes.Contains("OLTS"))
                                continue;
                            displayTypes.Add("OLTS");
                            break;

                        case "iOLM Config":
                            break;
                        default:
                            if (!displayTypes.Contains(measurement.TestFile.FileType))
                                displayTypes.Add(measurement.TestFile.FileType);
                            break;
                    }
                }
            }
            return displayTypes;
        }

        /// <summary>
        /// Removes the analyze, event-marker, span, IOR and global pass/fail items by key from the
        /// identifier and measurement context menus and leaves the common items in place. Keys
        /// missing from a menu are skipped, so repeated calls change nothing further.
        /// </summary>
        private void UpdateContextMenu()
        {
            ContextMenuStrip measurementContextStrip = fastReporterHaServices.GetService<IMeasurementWindowServices>()
                .DockWindowContextMenu;
            ContextMenuStrip identifierContextStrip = fastReporterHaServices.GetService<IIdentifiersWindowServices>().
                DockWindowContextMenu;

            //Above context menu contain lot of common menu,which should not be removed,
            //So removed specific menu.
            if (identifierContextStrip.Items.ContainsKey("AnalyzeItemSeperator"))
                identifierContextStrip.Items.RemoveByKey("AnalyzeItemSeperator");
            if (identifierContextStrip.Items.ContainsKey("AnalyzeItem"))
                identifierContextStrip.Items.RemoveByKey("AnalyzeItem");
            if (identifierContextStrip.Items.ContainsKey("AddEventMarkerA"))
                identifierContextStrip.Items.RemoveByKey("AddEventMarkerA");
            if (identifierContextStrip.Items.ContainsKey("AddEventwithAllMarkers"))
                identifierContextStrip.Items.RemoveByKey("AddEventwithAllMarkers");
            if (identifierContextStrip.Items.ContainsKey("SetSpansDistance"))
                identifierContextStrip.Items.RemoveByKey("SetSpansDistance");
            if (identifierContextStrip.Items.ContainsKey("SetIORbyDistance"))
                identifierContextStrip.Items.RemoveByKey("SetIORbyDistance");
            //FR3-5318
            if (identifierContextStrip.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
                identifierContextStrip.Items.RemoveByKey("SeperatorGlobalPassFailStatus");
            if (identifierContextStrip.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
                identifierContextStrip.Items.RemoveByKey("ContextMenuGlobalPassFailStatus");

            // These two iOLm keys are removed from the identifier menu only.
            if (identifierContextStrip.Items.ContainsKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS"))
                identifierContextStrip.Items.RemoveByKey("iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS");
            if (identifierContextStrip.Items.ContainsKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS"))
                identifierContextStrip.Items.RemoveByKey("iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS");

            // measurement window.

            if (measurementContextStrip.Items.ContainsKey("AnalyzeItemSeperator"))
                measurementContextStrip.Items.RemoveByKey("AnalyzeItemSeperator");
            if (measurementContextStrip.Items.ContainsKey("AnalyzeItem"))
                measurementContextStrip.Items.RemoveByKey("AnalyzeItem");
            if (measurementContextStrip.Items.ContainsKey("AddEventMarkerA"))
                measurementContextStrip.Items.RemoveByKey("AddEventMarkerA");
            if (measurementContextStrip.Items.ContainsKey("AddEventwithAllMarkers"))
                measurementContextStrip.Items.RemoveByKey("AddEventwithAllMarkers");
            if (measurementContextStrip.Items.ContainsKey("SetSpansDistance"))
                measurementContextStrip.Items.RemoveByKey("SetSpansDistance");
            if (measurementContextStrip.Items.ContainsKey("SetIORbyDistance"))
                measurementContextStrip.Items.RemoveByKey("SetIORbyDistance");
            //FR3-5318
            if (measurementContextStrip.Items.ContainsKey("SeperatorGlobalPassFailStatus"))
                measurementContextStrip.Items.RemoveByKey("SeperatorGlobalPassFailStatus");
            if (measurementContextStrip.Items.ContainsKey("ContextMenuGlobalPassFailStatus"))
                measurementContextStrip.Items.RemoveByKey("ContextMenuGlobalPassFailStatus");
        }

        /// <summary>
        /// The compliance tab is enabled exactly when at least one file is open.
        /// </summary>
        private void UpdateComplianceTab()
        {
            fastReporterHaServices.GetService<MainForm>().UpdateComplianceTab(fastReporterHaServices.GetService<FilesWindow>().OpenedFileList.Count > 0);
        }

        /// <summary>
        /// Selects the ribbon item at index 1 when it is a tab. With a single item, or something
        /// other than a tab there, nothing changes.
        /// </summary>
        private void SetHomeAsActiveRibbonTab()
        {
            if (mainForm.ribbonFastReporter.Items.Count > 1)
            {
                if (mainForm.ribbonFastReporter.Items[1] is RibbonTabItem)
                {
                    ((RibbonTabItem)mainForm.ribbonFastReporter.Items[1]).Checked = true;
                    ((RibbonTabItem)mainForm.ribbonFastReporter.Items[1]).Select();
                }
            }
        }

        /// <summary>
        /// Closes, disposes and forgets the activity bar when one is open, so a second call does
        /// nothing.
        /// </summary>
        private void CloseActivityBar()
        {
            if (activityBar != null)
            {
                try
                {
                    activityBar.Close();
                    activityBar.Dispose();
                    activityBar = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The toolbar is enabled only when something is selected, every selected measurement
        /// supports a main measurement, and MainMeasurement is set. Example: with two selected and
        /// one lacking support, the result is false before MainMeasurement is checked.
        /// </summary>
        internal bool CanMeasurementToolbarBeEnabled()
        {
            bool enableToolbar = true;
            if (fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 0)
            {
                if (fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count == 1)
                {
                    enableToolbar = fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements[0].SupportMainMeasurement && this.MainMeasurement != null;
                }
                else
                {
                    foreach (IMeasurement measurement in fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements)
                    {
                        if (!measurement.SupportMainMeasurement)
                        {
                            enableToolbar = false;
                            break;
                        }
                    }
                    if (enableToolbar)
                    {
                        enableToolbar = this.MainMeasurement != null;
                    }
                }
            }
            else
            {
                enableToolbar = false;
            }
            return enableToolbar;
        }

        /// <summary>
        /// Applies that result to the measurement panel. Runs at the end of every selection change.
        /// </summary>
        private void UpdateMeasurementToolbar()
        {
            mainForm.EnableDisableMenu("MeasurementPanel", CanMeasurementToolbarBeEnabled(), string.Empty);
        }

    }
}
