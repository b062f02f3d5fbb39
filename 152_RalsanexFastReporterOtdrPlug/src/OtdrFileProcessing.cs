using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Ralsanex.FastReporter.Common.Converter;
using Ralsanex.FastReporter.Complinace.Otdr;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.ColorPalette;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl;
using Ralsanex.FastReporter.Complinace.Otdr.Threashold;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ProgressBar;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.Classes.GraphTypeForm;
using Ralsanex.FastReporter.OtdrPlug.Classes.OtdrTraceMergeService;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable.BorderedHeader;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable.SummaryMetrics;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr;
using Ralsanex.Report.FoNet;
using Microsoft.Win32;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Only static state and methods, so every caller shares one settings object, one event grid
    /// and one measurement model. C# runs the static constructor before the first member access, so
    /// the model's change handlers are wired before any handler here can run.
    /// </summary>
    internal static class OtdrFileProcessing
    {
        #region .........................Private and Constant Variables...............................
        /// <summary>
        /// Shared view and marker flags such as GraphView, FiberView, Markers, OutsideSpan and the
        /// summary-metric toggles. Handlers change them and call Save to persist the new values.
        /// </summary>
        public static readonly OtdrPlugSettings OtdrPlugSettings = new OtdrPlugSettings();
        /// <summary>
        /// Event-table grid singleton. Its DataSource is read as an EventTable to choose between a
        /// full view-controller refresh and per-tab updates, and again to judge whether a smart
        /// template can be applied.
        /// </summary>
        private static readonly EventGrid EventGrid = EventGrid.CreateInstance();

        /// <summary>
        /// Holds the main and reference measurements that the combos, markers and menus follow. The
        /// marker click handlers reassign this field from CreateInstance before adding an event.
        /// </summary>
        public static MeasurementManagementModel MeasurementManagementModel;
        private static readonly ResourceManager CommonResourceManager;


        private static readonly IMeasurementWindowServices MeasurementWindowService;
        private static readonly IFileWindowServices FileWindowServices;

        public static Point OtdrPropertiesLocation;
        /// <summary>
        /// Property singleton that supplies the event matching method, pulse baseline, save options
        /// and automatic file matching rule. Its IsOtdrPropertiesModified flag gates the refresh in
        /// several property-change handlers.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();



        #region ............Public Static Varibales          
        /// <summary>
        /// This variable is used to inform that blank event is selected or not.
        /// If blank event is selected this variable value will be true otherwise false.
        /// </summary>
        public static bool IsBlankEventSelected = false;

        internal static bool IsMarkerASelected;
        internal static bool IsAllMarkerSelected;

        /// <summary>
        /// These bounds start as NaN until a value is computed. Any &lt;, &gt; or == comparison
        /// with NaN is false, so readers have to test double.IsNaN before comparing.
        /// </summary>
        internal static double MaximumIorDistance = double.NaN;
        internal static double MinimumIorDistance = double.NaN;

        /// <summary>
        /// maximum IOR value for the group index
        /// </summary>
        internal static double MaximumIor = double.NaN;

        /// <summary>
        /// minimum IOR value for the group index
        /// </summary>
        internal static double MinimumIor = double.NaN;

        /// <summary>
        ///  store list of file which have IOR out of range if necessary
        /// </summary>
        internal static HashSet<string> OutOfRangeFilesList = new HashSet<string>();
        /// <summary>
        /// Progress dialog of the running AXS reanalysis. AnalyzeAxsMeasurements creates it,
        /// activityBar_Shown updates and closes it, and the cancel handler is attached to it.
        /// </summary>
        private static ActivityBar activityBar;
        /// <summary>
        /// The cancel handler clears this flag, and the Shown loop checks it before each
        /// measurement. AnalyzeAxsMeasurements sets it back to true before every run, so an earlier
        /// cancel does not stop the next run.
        /// </summary>
        private static bool continueAnalysis =true;
        #endregion

        #endregion

        /// <summary>
        /// OtdrFileProcessing static constructor
        /// </summary>
        static OtdrFileProcessing()
        {
            // The services are read once into readonly fields. A service that is later replaced in
            // the repository would not be seen through these fields.
            MeasurementWindowService = ServiceRepository.MeasurementWindowServices;
            FileWindowServices = ServiceRepository.FilesWindowServices;
            MeasurementManagementModel = MeasurementManagementModel.CreateInstance();
            // Both handlers unsubscribe themselves while they run and subscribe again at the end,
            // so this is the only place where the first subscription is made.
            MeasurementManagementModel.MainMeasurementChanged += measurementManagementModel_MainMeasurementChanged;
            MeasurementManagementModel.ReferenceMeasurementChanged += measurementManagementModel_ReferenceMeasurementChanged;
            CommonResourceManager = ServiceRepository.ResourceManager;
        }



        /// <summary>
        /// This method is to update otdr tab page like summary,thresholds,events and refresh graph if needed. 
        /// </summary>
        /// <param name="measurements">measurement objects list</param>
        /// <param name="isRefresh">this decide to update graph or not</param>
        /// <param name="updateGraph">this decide to update graph or not</param>
        /// <param name="showBidirErrorMsg">decide to show error message</param>
        public static void RefreshOtdrPages(List<IMeasurement> measurements, bool isRefresh, bool updateGraph, bool showBidirErrorMsg)
        {
            // When there is no EventTable, or it does not support reverting the BA direction, a
            // non-empty list goes to the view controller for a full refresh with the active tab
            // kept. The code after this block runs only otherwise, or when the list is empty.
            var eventTable = EventGrid.CreateInstance().DataSource as EventTable;
            if (eventTable == null || eventTable.RevertBaSupported == false)
            {
                if (measurements.Count > 0)
                {
                    ServiceRepository.HaViewControllerService.RetainActiveTab = true;
                    ServiceRepository.HaViewControllerService.Refresh(measurements);
                    ServiceRepository.HaViewControllerService.RetainActiveTab = false;
                    return;
                }
            }
            // From here on the measurements parameter is not used. The list is rebuilt from the
            // measurement window's selection, keeping only OTDR and BDR entries, so other
            // measurement types never reach the tab pages.
            var listOfMeasurementToRefresh = new List<IMeasurement>();
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if ((measurement.MeasurementType == EnumReportType.OTDR.ToString()) || (measurement.MeasurementType == EnumReportType.BDR.ToString()))
                {
                    listOfMeasurementToRefresh.Add(measurement);
                }
            }
            // The bidirectional selection is rebuilt before UpdatePages, because the pages are
            // filled from it right after; showBidirErrorMsg is passed through unchanged.
            Supporting_Classes.CreateBidirectionalMeasurements.SetSelectedMeasurements(listOfMeasurementToRefresh, showBidirErrorMsg, false);
            UpdatePages(listOfMeasurementToRefresh);
            // Window info is refreshed for every measurement of each selected OTDR or BDR file,
            // not only the selected ones, so other traces in the same file also show current
            // values.
            var tempConfiguredMeasurements = new List<IMeasurement>();
            foreach (ITestFile file in FileWindowServices.SelectedFiles)
            {
                if ((file.FileType == EnumReportType.OTDR.ToString()) || (file.FileType == EnumReportType.BDR.ToString()))
                {
                    tempConfiguredMeasurements.AddRange(file.Measurements);
                }
            }
            MeasurementWindowService.UpdateMeasurementWindowInfo(tempConfiguredMeasurements, null);
            ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(ServiceRepository.FilesWindowServices.SelectedFiles);
            if (updateGraph)
            {
                // isRefresh is used only here, passed to the graph update. When updateGraph is
                // false the graph is left as it is.
                ServiceRepository.HaViewControllerService.UpdateGraph(isRefresh);
            }
            // The IOR range is recalculated last, after the pages and the window info reflect the
            // new data.
            PlugServices.CalculateMinMaxIor();
        }

        /// <summary>
        /// This method is to update otdr all tab pages like summary,thresholds,events and refresh graph if needed. 
        /// </summary>
        /// <param name="listOfMeasurementsToRefresh"></param>
        private static void UpdatePages(List<IMeasurement> listOfMeasurementsToRefresh)
        {
            // Pages are updated in a fixed order: summary, thresholds, result table, events, AXS
            // elements, OLM thresholds, then markers.
            IResultWindowServices resultWindowServices = ServiceRepository.ResultWindowServices;
            UpdateOtdrSummaryTabPage(listOfMeasurementsToRefresh, resultWindowServices);
            UpdateOtdrThresholdTabPage(listOfMeasurementsToRefresh, resultWindowServices);
            UpdateOtdrTableTabPage(listOfMeasurementsToRefresh, resultWindowServices);
            // Exceptions from the event, AXS element and OLM threshold updates are swallowed so
            // that the marker page is still refreshed. An exception in the event page also skips
            // the two updates that follow it.
            try
            {
                UpdateOtdrEventTabPage(listOfMeasurementsToRefresh, resultWindowServices);
                OtdrAxsElementTabPage otdrAxsElementTabPage = UpdateOtdrAxsElementTabPage(listOfMeasurementsToRefresh, resultWindowServices);
                // The OLM threshold page receives the AXS element page that was just updated. That
                // page is null when no such tab is registered.
                UpdateOlmThresholdTabPage(listOfMeasurementsToRefresh, resultWindowServices, otdrAxsElementTabPage);
            }
            catch { }
            UpdateOtdrMarkerTabPage(resultWindowServices);
        }

        /// <summary>
        /// This method is to update otdr summary tab page
        /// </summary>
        /// <param name="listOfMeasurementsToRefresh">list of measurement</param>
        /// <param name="resultWindowServices">result window services</param>
        public static void UpdateOtdrSummaryTabPage(List<IMeasurement> listOfMeasurementsToRefresh, IResultWindowServices resultWindowServices)
        {
            // A missing tab is ignored. A visible tab is rebuilt immediately, while a hidden one
            // only gets IsUpdateRequired set, so tabs that are not on screen are not rebuilt on
            // every refresh.
            var SummaryTabPage = resultWindowServices.GetTabPage(EnumTabPage.OtdrSummary.ToNameString()) as OtdrSummaryTabPage;
            if (SummaryTabPage == null) return;
            if (resultWindowServices.SelectedTabPage is OtdrSummaryTabPage)
            {
                SummaryTabPage.UpdateTabPage(listOfMeasurementsToRefresh);
            }
            else
            {
                SummaryTabPage.IsUpdateRequired = true;
            }
        }

        /// <summary>
        /// This method is to update otdr table tab page
        /// </summary>
        /// <param name="listOfMeasurementsToRefresh">list of measurement</param>
        /// <param name="resultWindowServices">result window services</param>
        public static void UpdateOtdrTableTabPage(List<IMeasurement> listOfMeasurementsToRefresh, IResultWindowServices resultWindowServices)
        {
            // Follows the same rule for the shared OTDR/OLM result table: it is rebuilt now only
            // when it is the selected tab, and flagged otherwise.
            var otdrOlmResultTable = resultWindowServices.GetTabPage(EnumTabPage.OlmResultTable.ToNameString()) as Ralsanex.FastReporter.OtdrOlm.UI.Pages.OtdrOlmResultTable;
            if (otdrOlmResultTable == null) return;
            if (resultWindowServices.SelectedTabPage is Ralsanex.FastReporter.OtdrOlm.UI.Pages.OtdrOlmResultTable)
            {
                otdrOlmResultTable.UpdateTabPage(listOfMeasurementsToRefresh);
            }
            else
            {
                otdrOlmResultTable.IsUpdateRequired = true;
            }
        }

        private static void UpdateOtdrMarkerTabPage(IResultWindowServices resultWindowServices)
        {
            // A visible marker tab goes through ShowMarkerTabPage(false), which also decides
            // whether the page should exist at all for the current main measurement. A hidden one
            // is only flagged.
            var otdrMarkersTabPage = resultWindowServices.GetTabPage(EnumTabPage.OtdrMarker.ToNameString()) as OtdrMarkersTabPage;
            if (otdrMarkersTabPage != null)
            {
                if (resultWindowServices.SelectedTabPage is OtdrMarkersTabPage)
                {
                    ShowMarkerTabPage(false);
                }
                else
                {
                    otdrMarkersTabPage.IsUpdateRequired = true;
                }
            }
        }

        private static void UpdateOlmThresholdTabPage(List<IMeasurement> listOfMeasurementsToRefresh, IResultWindowServices resultWindowServices, OtdrAxsElementTabPage otdrAxsElementTabPage)
        {
            // Unlike the lazily updated pages, this page is updated whether or not it is visible.
            // Its graph factory is then re-bound together with the AXS element page.
            var OlmThresholdTabPage = resultWindowServices.GetTabPage(EnumTabPage.OlmThreshold.ToNameString()) as ThresholdsTabPage;
            if (OlmThresholdTabPage != null)
            {
                OlmThresholdTabPage.UpdateTabPage(listOfMeasurementsToRefresh);
                OlmThresholdTabPage.UpdateGraphFactory(OtdrGraphFactory.GetInstance(), otdrAxsElementTabPage);
            }
        }

        private static OtdrAxsElementTabPage UpdateOtdrAxsElementTabPage(List<IMeasurement> listOfMeasurementsToRefresh, IResultWindowServices resultWindowServices)
        {
            // Updated whenever the tab exists, visible or not. The page is returned, possibly
            // null, so the OLM threshold step can use it.
            var otdrAxsElementTabPage = resultWindowServices.GetTabPage(EnumTabPage.OtdrAxsElement.ToNameString()) as OtdrAxsElementTabPage;
            otdrAxsElementTabPage?.UpdateTabPage(listOfMeasurementsToRefresh);
            return otdrAxsElementTabPage;
        }

        private static void UpdateOtdrEventTabPage(List<IMeasurement> listOfMeasurementsToRefresh, IResultWindowServices resultWindowServices)
        {
            // The event page is updated whenever it exists, without the visible-or-flagged split
            // used for the summary page.
            var otdrEventTabPage = resultWindowServices.GetTabPage(EnumTabPage.OtdrEvents.ToNameString()) as EventTabPage;
            otdrEventTabPage?.UpdateTabPage(listOfMeasurementsToRefresh);
        }

        private static void UpdateOtdrThresholdTabPage(List<IMeasurement> listOfMeasurementsToRefresh, IResultWindowServices resultWindowServices)
        {
            // This uses a direct cast rather than "as", so a tab registered under this name must
            // be an OtdrThresholdTabPage or null; any other type throws InvalidCastException.
            var otdrThresholdTabPage = (OtdrThresholdTabPage)resultWindowServices.GetTabPage(EnumTabPage.OtdrThreshold.ToNameString());
            if (otdrThresholdTabPage != null)
            {
                if (resultWindowServices.SelectedTabPage is OtdrThresholdTabPage)
                {
                    otdrThresholdTabPage.UpdateTabPage(listOfMeasurementsToRefresh);
                }
                else
                {
                    otdrThresholdTabPage.IsUpdateRequired = true;
                }
            }
        }

        /// <summary>
        /// This method sets the measurement window 
        /// </summary>
        internal static void SetMeasurementWindow()
        {
            var serviceProvider = ServiceRepository.FastReporterHaService;
            // The menu items are created on each call but added only when no item with the same
            // Name exists yet. The menu therefore never holds duplicates, and the marker click
            // handlers are attached only once.
            var analyzeItem = new ToolStripMenuItem(Otdr.Properties.Resource.AnalyseUnderOtdr)
            {
                Name = "AnalyzeItem"
            };
            analyzeItem.Click += AnalyzeItem_Click;
            var addEventMarkerA = new ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA)
            {
                Name = "AddEventMarkerA"
            };
            var addEventwithAllMarkers = new ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker)
            {
                Name = "AddEventwithAllMarkers"
            };
            // The analyze entry is present only while the selection holds OTDR or BDR types alone,
            // and it is removed for any other mix.
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(serviceProvider.GetService<IMeasurementWindowServices>().SelectedType))
            {
                if (!MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AnalyzeItem"))
                {
                    MeasurementWindowService.DockWindowContextMenu.Items.Add(analyzeItem);
                }
            }
            else
            {
                if (MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AnalyzeItem"))
                {
                    MeasurementWindowService.DockWindowContextMenu.Items.RemoveByKey("AnalyzeItem");
                }
            }
            // With no main measurement the marker-event entries are left as they are. A single
            // OTDR main trace gets both entries, enabled only when Markers and GraphView are both
            // on. Any other type, such as BDR, has them removed.
            if (MeasurementManagementModel.MainMeasurement != null)
            {
                if (MeasurementManagementModel.MainMeasurement.TraceMeasurement.MeasurementType == EnumReportType.OTDR.ToString())
                {
                    var item = MeasurementWindowService.DockWindowContextMenu.Items[MeasurementWindowService.DockWindowContextMenu.Items.Count - 1];
                    MeasurementWindowService.DockWindowContextMenu.Items.RemoveAt(MeasurementWindowService.DockWindowContextMenu.Items.Count - 1);
                    MeasurementWindowService.DockWindowContextMenu.Items.Add(item);
                    if (!MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AddEventMarkerA"))
                    {
                        MeasurementWindowService.DockWindowContextMenu.Items.Add(addEventMarkerA);
                        // The handler is attached through the last item, which is the
                        // addEventMarkerA instance that was just added.
                        MeasurementWindowService.DockWindowContextMenu.Items[MeasurementWindowService.DockWindowContextMenu.Items.Count - 1].Click += AddEventMarkerAItem_Click;
                    }
                    if (!MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AddEventwithAllMarkers"))
                    {
                        MeasurementWindowService.DockWindowContextMenu.Items.Add(addEventwithAllMarkers);
                        MeasurementWindowService.DockWindowContextMenu.Items[MeasurementWindowService.DockWindowContextMenu.Items.Count - 1].Click += AddEventWithAllMarkerItem_Click;
                    }
                    if (MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AddEventMarkerA"))
                    {
                        MeasurementWindowService.DockWindowContextMenu.Items["AddEventMarkerA"].Enabled = OtdrPlugSettings.Markers && OtdrPlugSettings.GraphView;
                    }
                    if (MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AddEventwithAllMarkers"))
                    {
                        MeasurementWindowService.DockWindowContextMenu.Items["AddEventwithAllMarkers"].Enabled = OtdrPlugSettings.Markers && OtdrPlugSettings.GraphView;
                    }
                }
                else
                {
                    if (MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AddEventMarkerA"))
                    {
                        MeasurementWindowService.DockWindowContextMenu.Items.RemoveByKey("AddEventMarkerA");
                    }
                    if (MeasurementWindowService.DockWindowContextMenu.Items.ContainsKey("AddEventwithAllMarkers"))
                    {
                        MeasurementWindowService.DockWindowContextMenu.Items.RemoveByKey("AddEventwithAllMarkers");
                    }
                }
            }
        }

        /// <summary>
        /// This method change main measurement when meaaurement changed and refresh combo
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private static void measurementManagementModel_MainMeasurementChanged(object sender, MainMeasurementChangedEventArgs e)
        {
            // Ignored unless the measurement window shows only OTDR or BDR types.
            if (!OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType)) return;
            // Unsubscribing avoids re-entering this handler if the combo selection change below
            // leads back to a main-measurement change. The subscription is restored after the
            // loop, before the marker and menu refresh.
            MeasurementManagementModel.MainMeasurementChanged -= measurementManagementModel_MainMeasurementChanged;
            foreach (object objBaseItem in ServiceRepository.HaViewControllerService.ToolStripContainerItemList)
            {
                // Only the combo tagged "toolStripMainMeasurement" is synced, and the loop breaks
                // after handling it. Other toolbar items are skipped.
                if (objBaseItem is ComboBoxItem objComboBoxItem && "toolStripMainMeasurement" == objComboBoxItem.Tag.ToString())
                {
                    // The first identifier is the default. When the main measurement has a
                    // wavelength, the first identifier containing it wins instead. Example:
                    // identifiers "F1 1310" and "F1 1550" with wavelength "1550" give "F1 1550";
                    // with no match "F1 1310" stays. An empty list throws at index 0.
                    List<string> identifiers = MeasurementManagementModel.MainMeasurement.TraceMeasurement.GetIdentifiersForMainMeasurement();
                    string currentMainMeasurementIdentifier = identifiers[0];
                    if (!string.IsNullOrEmpty(MeasurementManagementModel.MainMeasurement.Wavelength))
                    {
                        currentMainMeasurementIdentifier = identifiers.FirstOrDefault(id => id.Contains(MeasurementManagementModel.MainMeasurement.Wavelength)) ?? currentMainMeasurementIdentifier;
                    }

                    // Items may be ComboItem objects or plain strings. itemIndex counts every
                    // item, so it is the position of a string item, while ComboItem matches use
                    // IndexOf. Every match is selected in turn, so with duplicates the last match
                    // wins.
                    var itemCollection = objComboBoxItem.Items;
                    int itemIndex = -1;
                    foreach (var item in itemCollection)
                    {
                        itemIndex++;
                        if (item is ComboItem comboitem)
                        {
                            // if matches assign current index to selected index.
                            if (currentMainMeasurementIdentifier == comboitem.Text)
                            {
                                int selectIndex = objComboBoxItem.Items.IndexOf(comboitem);
                                // The Tag reads "fromPlug" only while SelectedIndex changes and is
                                // then restored, so code that reacts to the selection change and
                                // reads the Tag sees the different value.
                                objComboBoxItem.Tag = "fromPlug";
                                objComboBoxItem.SelectedIndex = selectIndex;
                                objComboBoxItem.Tag = "toolStripMainMeasurement";
                            }
                        }
                        else if (item is string)
                        {
                            if (currentMainMeasurementIdentifier == item.ToString())
                            {
                                objComboBoxItem.SelectedIndex = itemIndex;
                            }
                        }
                    }

                    // The text is cleared first and then set to the chosen identifier, a space and
                    // the localized main-measurement suffix.
                    objComboBoxItem.Text = String.Empty;
                    objComboBoxItem.Text = $"{currentMainMeasurementIdentifier} {Otdr.Properties.Resource.Main}";
                    break;
                }
            }
            // re-subscribes to main measurement changes
            MeasurementManagementModel.MainMeasurementChanged += measurementManagementModel_MainMeasurementChanged;

            // To Display Marker Tab page
            ShowMarkerTabPage(true);
            // The marker toolbar state is re-evaluated after the marker tab has been shown or
            // removed for the new main measurement.
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableMarkersToolBar();

            //set measurement window
            SetMeasurementWindow();
        }

        private static void FillMainMeasurementOnReferenceMeasurementChange(ComboBoxItem toolStrip)
        {
            // The combo and the shared temporary table are cleared together, so their rows stay
            // aligned. An empty selection, or a sort that returns null, leaves both empty.
            OtdrPlug.Classes.ViewControllerServices.MainMeasurementTempDataTable.Clear();
            toolStrip.Items.Clear();

            List<IMeasurement> sortedMeasurements;
            var measurementCollection = OtdrBaseFileProcessing.SelectedMeasurements;
            if (measurementCollection == null || measurementCollection.Count <= 0) return;
            // The sorted order fixes the combo order. Measurements that are neither OTDR nor BDR
            // are skipped.
            sortedMeasurements = OtdrBaseFileProcessing.GetSortedMeasurements(OtdrBaseFileProcessing.SelectedMeasurements);
            if (sortedMeasurements == null) return;
            foreach (IMeasurement objMeasurement in sortedMeasurements)
            {
                if (objMeasurement.MeasurementType != EnumReportType.OTDR.ToString() && objMeasurement.MeasurementType != EnumReportType.BDR.ToString()) continue;
                List<string> identifierElement = objMeasurement.GetIdentifiersForMainMeasurement();
                foreach (string identifier in identifierElement)
                {
                    toolStrip.Items.Add(identifier);
                    // Each identifier adds one row: RowIndex is the position of the item just
                    // added (Count - 1), followed by the file name, the measurement id and the
                    // wavelength taken from the identifier text. PerformReferenceMeasurement later
                    // searches these rows.
                    var wavelength = ExtractWavelength(identifier);
                    DataRow row = OtdrPlug.Classes.ViewControllerServices.MainMeasurementTempDataTable.NewRow();
                    row[(int)TableField.RowIndex] = (toolStrip.Items.Count - 1);
                    row[(int)TableField.FileName] = objMeasurement.TestFile.FileName;
                    row[(int)TableField.MeasurementId] = objMeasurement.MeasurementWindowInfo.MeasurementId.Value;
                    row[(int)TableField.WaveLength] = wavelength;
                    OtdrPlug.Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// The method is responsible for extracting wavelength from identifier text
        /// </summary>
        /// <param name="identifierText">identifier details</param>
        /// <returns></returns>
        public static string ExtractWavelength(string identifierText)
        {
            // Takes the text after the last dash, or the whole string when there is none
            // (LastIndexOf gives -1, so Substring(0) keeps everything). It then cuts at the first
            // "(", removes "nm" and trims. Example: "Fiber 12-1550 nm (SM)" gives "1550 nm (SM)",
            // then "1550 nm ", then "1550". A null argument throws.
            int indexOfLastDash = identifierText.LastIndexOf('-');
            string lastWord = identifierText.Substring(indexOfLastDash + 1);
            if (lastWord.Contains("("))
            {
                lastWord = lastWord.Split('(')[0];
            }
            return lastWord.Replace("nm", string.Empty).Trim();
        }

        /// <summary>
        /// This method updates the summary results and test parameters of the OTDR summary tab page.
        /// </summary>
        public static void ShowSummaryTabPage()
        {
            // When no summary tab is registered, a new page built from the selection is updated
            // instead. That page is not added to the result window here.
            IMeasurementWindowServices measurementWindowServices = ServiceRepository.GetService<IMeasurementWindowServices>();
            var SummaryTabPage = ServiceRepository.ResultWindowServices.GetTabPage(EnumTabPage.OtdrSummary.ToNameString()) as OtdrSummaryTabPage ??
                                new OtdrSummaryTabPage(measurementWindowServices.SelectedMeasurements);
            (SummaryTabPage).UpdateSummaryResultsAndTestParameters(measurementWindowServices.SelectedMeasurements);
        }


        /// <summary>
        /// This method shows the Marker tab page.
        /// </summary>
        public static TabPage ShowMarkerTabPage(bool removeTabPage)
        {
            // Returns null when there is no main measurement, when markers are off, or when the
            // trace cannot carry markers. In the last two cases an existing marker tab is removed.
            OtdrMarkersTabPage markerTabPage = null;
            if (MeasurementManagementModel.MainMeasurement != null)
            {
                bool updateMarker = true;
                IResultWindowServices resultWindowServices = ServiceRepository.ResultWindowServices;
                // A single-pulse trace for which DisplayMarker is true keeps markers only with a
                // SoftwareContext. A bidirectional trace for which DisplayMarker is true uses its
                // BA or AB sub-trace by TraceDirection, which must be single-pulse with a
                // SoftwareContext. Anything else, including a single trace with DisplayMarker
                // false, turns markers off.
                if (OtdrPlugSettings.Markers)
                {
                    Measure measureObject = MeasurementManagementModel.MainMeasurement.TraceMeasurement.MeasurementReaderObject as Measure;
                    if ((measureObject as SinglePulseTrace) != null && DisplayMarker())
                    {
                        if ((measureObject as SinglePulseTrace).SoftwareContext == null)
                        {
                            updateMarker = false;
                        }
                    }
                    else
                    {
                        var bidirTrace = measureObject as BidirectionalTrace;
                        if (bidirTrace != null && DisplayMarker())
                        {
                            SinglePulseTrace singleTrace;
                            if (MeasurementManagementModel.MainMeasurement.TraceDirection == MeasurementDirection.BA)
                            {
                                singleTrace = bidirTrace.TraceBA as SinglePulseTrace;
                            }
                            else
                            {
                                singleTrace = bidirTrace.TraceAB as SinglePulseTrace;
                            }
                            if (singleTrace == null || ((Trace)singleTrace).SoftwareContext == null)
                            {
                                updateMarker = false;
                            }
                        }
                        else
                        {
                            updateMarker = false;
                        }
                    }
                }
                if (OtdrPlugSettings.Markers)
                {
                    if (updateMarker)
                    {
                        // An existing page is updated in place, and a missing one is created. A
                        // new page is added only when removeTabPage is true, after any tab with
                        // the same name is removed. With removeTabPage false, a newly made page is
                        // only returned to the caller.
                        markerTabPage = resultWindowServices.GetTabPage(EnumTabPage.OtdrMarker.ToNameString()) as OtdrMarkersTabPage;
                        if (markerTabPage == null)
                        {
                            markerTabPage = new OtdrMarkersTabPage(MeasurementManagementModel.MainMeasurement.TraceMeasurement);
                            if (removeTabPage)
                            {
                                resultWindowServices.RemoveTabPage(EnumTabPage.OtdrMarker.ToNameString());
                                resultWindowServices.AddTabPage(markerTabPage);
                            }
                        }
                        else
                        {
                            markerTabPage.UpdateTabPage(MeasurementManagementModel.MainMeasurement.TraceMeasurement);
                        }
                    }
                    else
                    {
                        markerTabPage = resultWindowServices.GetTabPage(EnumTabPage.OtdrMarker.ToNameString()) as OtdrMarkersTabPage;
                        if (markerTabPage != null)
                        {
                            resultWindowServices.RemoveTabPage(EnumTabPage.OtdrMarker.ToNameString());
                        }
                        markerTabPage = null;
                    }
                }
                else
                {
                    markerTabPage = resultWindowServices.GetTabPage(EnumTabPage.OtdrMarker.ToNameString()) as OtdrMarkersTabPage;
                    if (markerTabPage != null)
                    {
                        resultWindowServices.RemoveTabPage(EnumTabPage.OtdrMarker.ToNameString());
                    }
                    markerTabPage = null;
                }
            }
            return markerTabPage;
        }

        /// <summary>
        /// This method change all combo based on reference measurement
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private static void measurementManagementModel_ReferenceMeasurementChanged(object sender, EventArgs e)
        {
            // Uses the same type guard and self-unsubscribe pattern as the main-measurement
            // handler, and subscribes again after the loop.
            if (!OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType)) return;
            MeasurementManagementModel.ReferenceMeasurementChanged -= measurementManagementModel_ReferenceMeasurementChanged;
            foreach (var baseItem in ServiceRepository.HaViewControllerService.ToolStripContainerItemList)
            {
                if (!(baseItem is ComboBoxItem comboBoxItem)) continue;
                // Both combos are found by Tag, and any other toolbar item is skipped.
                string currentRefMeasurementIdentifier = string.Empty;
                if ("toolStripMainMeasurement" == comboBoxItem.Tag.ToString())
                {
                    comboBoxItem.Text = string.Empty;
                    if (MeasurementManagementModel.ReferenceMeasurement != null)
                    {
                        // The reference identifier is the Identifiers1 field of the group looked
                        // up by localized resource names, then a space, then the measurement type.
                        // Example: "Link07" and "OTDR" give "Link07 OTDR". With no reference it
                        // stays empty.
                        currentRefMeasurementIdentifier = MeasurementManagementModel.ReferenceMeasurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value + " " + MeasurementManagementModel.ReferenceMeasurement.MeasurementWindowInfo.Type.Value;
                    }
                    // The main combo is rebuilt from the selection, and the entry equal to the
                    // reference identifier is selected, or the first entry when none matches.
                    // SelectedIndex is not touched when the list is empty.
                    FillMainMeasurementOnReferenceMeasurementChange(comboBoxItem);
                    int selectedIndex = 0;
                    for (int i = 0; i < comboBoxItem.Items.Count; i++)
                    {
                        if (comboBoxItem.Items[i].ToString() == currentRefMeasurementIdentifier)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }
                    if (comboBoxItem.Items.Count > 0)
                    {
                        comboBoxItem.SelectedIndex = selectedIndex;
                    }
                    continue;
                }
                // The reference combo keeps its items and only moves its selection to the matching
                // entry, or to index 0. It is skipped when there is no reference.
                if ("toolStripMeasurementRef" != comboBoxItem.Tag.ToString()) continue;
                if (MeasurementManagementModel.ReferenceMeasurement == null) continue;
                comboBoxItem.Text = string.Empty;
                currentRefMeasurementIdentifier = MeasurementManagementModel.ReferenceMeasurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value + " " + MeasurementManagementModel.ReferenceMeasurement.MeasurementWindowInfo.Type.Value;
                int selectedIndex2 = 0;
                for (int i = 0; i < comboBoxItem.Items.Count; i++)
                {
                    if (comboBoxItem.Items[i].ToString() == currentRefMeasurementIdentifier)
                    {
                        selectedIndex2 = i;
                        break;
                    }
                }
                if (comboBoxItem.Items.Count > 0)
                {
                    comboBoxItem.SelectedIndex = selectedIndex2;
                }
            }
            MeasurementManagementModel.ReferenceMeasurementChanged += measurementManagementModel_ReferenceMeasurementChanged;
        }

        #region ............Menu Tools Services          

        internal static int GetCheckedItemCount()
        {
            // Counts the enabled summary options among seven flags, so the result lies between 0
            // and 7.
            int count = 0;
            if (OtdrPlugSettings.Fourpt)
            {
                count += 1;
            }
            if (OtdrPlugSettings.ABlsaloss)
            {
                count += 1;
            }
            if (OtdrPlugSettings.ABlsaAtt)
            {
                count += 1;
            }
            if (OtdrPlugSettings.ABOrl)
            {
                count += 1;
            }
            if (OtdrPlugSettings.ThreePtRefl)
            {
                count += 1;
            }
            if (OtdrPlugSettings.TwoptSectAtt)
            {
                count += 1;
            }
            if (OtdrPlugSettings.ThreePtMaxRefl)
            {
                count += 1;
            }
            return count;
        }

        /// <summary>
        /// This method checks whether PatchCord can be added to other measurements.
        /// </summary>
        public static bool AllowAddToOtherMeasurements { get; set; }

        /// <summary>
        /// This method gets Selected Measurements
        /// </summary>
        public static List<IMeasurement> GetSelectedMeasurements()
        {
            return MeasurementWindowService.SelectedMeasurements;
        }

        internal static void CreateBidirectionalFilesMenuItem_Click(object sender, EventArgs e)
        {
            // Trial mode shows the activation dialog and stops. Otherwise the method proceeds when
            // features are fully enabled, or in any other mode when exactly two files are
            // selected. An AXS selection aborts, and only the ByNumber event matching method leads
            // to the analysis; other methods show an information box.
            if (ServiceRepository.FeatureController.Mode == (int)FeatureMode.Trial)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            if (ServiceRepository.FeatureController.Mode == (int)FeatureMode.Enabled || ((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles.Count == 2)
            {
                if (AxsFileValidation.IsAxsMeasurementSelected() == true)
                {
                    return;
                }
                if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByNumber)
                {
                    CreateBidirectionalFiles();
                }
                else
                {
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                        Otdr.Properties.Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// creates files in bidirectional mode.
        /// </summary>
        private static void CreateBidirectionalFiles()
        {
            if (((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles.Count <= 0) return;
            // The selection is copied into a new list before looping, so changes to the window's
            // selection during processing do not affect the iteration.
            var selectedFilesCopy = new List<ITestFile>(((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles);
            // AB-direction groups go into BTFileMeasurement and BA-direction groups into
            // ATFileMeasurement. Each entry is the measurement list of one file or of one linked
            // group. Other directions and file types are ignored.
            var ATFileMeasurement = new List<List<IMeasurement>>();
            var BTFileMeasurement = new List<List<IMeasurement>>();
            foreach (ITestFile otdrFile in selectedFilesCopy)
            {
                if (otdrFile.FileType == EnumReportType.OTDR.ToString())
                {
                    if (otdrFile.Direction == MeasurementDirection.AB)
                    {
                        BTFileMeasurement.Add(otdrFile.Measurements);
                    }
                    else if (otdrFile.Direction == MeasurementDirection.BA)
                    {
                        ATFileMeasurement.Add(otdrFile.Measurements);
                    }
                }
                // A linked group in a job file counts only if at least one of its members is in
                // the current measurement selection and its first member is OTDR. The first
                // member's direction decides which list it joins.
                if (otdrFile.FileType == EnumReportType.JOB.ToString())
                {
                    foreach (var item in otdrFile.LinkedMeasurements)
                    {
                        bool measureFound = false;
                        foreach (var m in item.Value)
                        {
                            measureFound = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(m);
                            if (measureFound)
                            {
                                break;
                            }
                        }
                        if (measureFound && item.Value[0].MeasurementType == EnumReportType.OTDR.ToString())
                        {
                            if (item.Value[0].Direction == MeasurementDirection.AB)
                            {
                                BTFileMeasurement.Add(item.Value);
                            }
                            if (item.Value[0].Direction == MeasurementDirection.BA)
                            {
                                ATFileMeasurement.Add(item.Value);
                            }
                        }
                    }
                }
            }
            BiDirectionalAnalysis bidirAnl = new BiDirectionalAnalysis();
            // Both lists, either of which may be empty, are passed with the matched pairs from the
            // matching window.
            bidirAnl.DoBidirectionalAnalysis(BTFileMeasurement,ATFileMeasurement, ((IMatchingDataService)ServiceRepository.MatchWindowServices).MatchedMeasurements);
        }

        internal static void AnalyzeItem_Click(object sender, EventArgs e)
        {
            // Trial mode blocks only multi-measurement analysis. An all-AXS selection is
            // reanalysed under a progress bar, and any other mix opens the trace analysis dialog.
            // TrueForAll is true for an empty list, so an empty selection takes the AXS path and
            // loops over nothing.
            if (ServiceRepository.FeatureController.Mode == (int)FeatureMode.Trial && MeasurementWindowService.SelectedMeasurements.Count > 1)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            bool allAxsMeasurements = MeasurementWindowService.SelectedMeasurements.TrueForAll(measurement => measurement is AxsMeasurement);
            if (allAxsMeasurements)
            {
                AnalyzeAxsMeasurements();
            }
            else
            {
                AnalyzeOtdrMeasurements();
            }
        }

        internal static void GraphicOrLinearView_Click(object sender, EventArgs e)
        {
            // Acts only when the pressed button was not already checked and the selection holds
            // OTDR or BDR types only, so clicking the active view changes nothing. The sender must
            // be a ToolStripButton, otherwise chkBtn is null and the check throws.
            var chkBtn = sender as ToolStripButton;
            if (chkBtn.CheckState != CheckState.Checked && OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType))
            {
                var factory = OtdrGraphFactory.GetInstance();
                var graph = factory.GetGraph(false);
                if (graph != null)
                {
                    // The current graph is cleared before the view flags flip, and UpdateGraph
                    // below draws the newly chosen view.
                    graph.Clear();
                }
                // The button Name decides the view: graphic view turns GraphView on and FiberView
                // off, and linear view does the reverse. Any other name leaves the flags unchanged
                // but still saves and refreshes.
                if (chkBtn.Name == "btnGraphicView")
                {
                    OtdrPlugSettings.GraphView = true;
                    OtdrPlugSettings.FiberView = false;
                }
                else if (chkBtn.Name == "btnLinearView")
                {
                    OtdrPlugSettings.GraphView = false;
                    OtdrPlugSettings.FiberView = true;
                }
                OtdrPlugSettings.Save();
                EnableDisableViewToolbarMenuItems();
                // Marker groups are rebuilt from the main measurement's trace, so a main
                // measurement has to exist when this runs.
                OtdrMarkersTabPage.BuildMarkerGroups(MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement);
                ServiceRepository.HaViewControllerService.UpdateGraph(false);

                // The toolbar item state is reset only when the graph in use is single-direction.
                if (factory.GetGraph(false) is OtdrSingleDirectionGraph)
                {
                    MeasurementManagementModel.CreateInstance().SetToolbarItemsState();
                }
                OtdrCommonViewContextMenu.GetInstance().GraphView.Checked = OtdrPlugSettings.GraphView;
                OtdrCommonViewContextMenu.GetInstance().FiberView.Checked = OtdrPlugSettings.FiberView;
            }
        }

        internal static void EnableDisableViewToolbarMenuItems()
        {
            //To Access Toolbar Control in DockWindow
            foreach (var item in ServiceRepository.HaViewControllerService.ToolStripContainerItemList)
            {
                // Looks only at the toolbar control named after the OTDR type. foreach casts every
                // item in it to ToolStripButton, so that toolbar must hold only buttons. Image and
                // CheckState follow the two view flags.
                if (item is Control control && control.Name == EnumReportType.OTDR.ToString())
                {
                    foreach (ToolStripButton buttonItem in ((ToolStrip)control).Items)
                    {
                        if (buttonItem.Name == "btnGraphicView")
                        {
                            buttonItem.Image = OtdrPlugSettings.GraphView ? Resources.ButtonGraphicViewEnabled_Image.ToBitmap() : Resources.ButtonGraphicViewDisabled_Image.ToBitmap();
                            buttonItem.CheckState = OtdrPlugSettings.GraphView ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else if (buttonItem.Name == "btnLinearView")
                        {
                            buttonItem.Image = OtdrPlugSettings.FiberView ? Resources.ButtonLinearViewEnabled_Image.ToBitmap() : Resources.ButtonLinearViewDisabled_Image.ToBitmap();
                            buttonItem.CheckState = OtdrPlugSettings.FiberView ? CheckState.Checked : CheckState.Unchecked;
                        }
                    }
                }
            }
        }


        internal static void AddEventWithAllMarkerItem_Click(object sender, EventArgs e)
        {
            // The basic-mode gate is told whether more than one measurement is selected and stops
            // the action when it disallows it.
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
               MeasurementWindowService.SelectedMeasurements.Count > 1))
            {
                return;
            }

            // Runs only with an OTDR/BDR-only selection, graph view and markers on, and a
            // single-direction graph; otherwise the click does nothing.
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType) && OtdrPlugSettings.GraphView && OtdrPlugSettings.Markers)
            {
                var graph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;

                if (graph != null)
                {
                    // All four marker positions are converted from the display distance unit to
                    // meters. They are passed in the order A, sub-A, B, sub-B, which differs from
                    // the order in which they are computed here.
                    double eventPosition =
                     OtdrBaseFileProcessing.TransformValueToMeters(graph.MarkerAPosition,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
                    double markerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(graph.MarkerBposition,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
                    double subMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(graph.SubMarkerAposition,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
                    double subMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(graph.SubMarkerBposition,
                        ServiceRepository.ApplicationSetting.DistanceUnit);

                    MeasurementManagementModel = MeasurementManagementModel.CreateInstance();
                    MeasurementManagementModel.AddEventWithAllMarkers(eventPosition, subMarkerAPosition, markerBPosition, subMarkerBPosition);
                }
            }
        }


        internal static void AddEventMarkerAItem_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
                MeasurementWindowService.SelectedMeasurements.Count > 1))
            {
                return;
            }

            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType) && OtdrPlugSettings.GraphView && OtdrPlugSettings.Markers)
            {
                if (OtdrGraphFactory.GetInstance().GetGraph(false) is OtdrSingleDirectionGraph graph)
                {
                    double eventPosition =
                        OtdrBaseFileProcessing.TransformValueToMeters(graph.MarkerAPosition,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                    // The bool returned by AddEventWithOneMarker sets whether the ribbon's
                    // delete-event button is enabled.
                    MeasurementManagementModel = MeasurementManagementModel.CreateInstance();
                    ((BaseItem)PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent).Enabled = MeasurementManagementModel.AddEventWithOneMarker(eventPosition);
                }
            }
        }

        public static void AnalyzeOtdrMeasurements()
        {
            // okToAllSor is passed by reference to every AllowAnalysisForTrace call, so one "OK to
            // all" answer silences the remaining rejection prompts for this run.
            bool okToAllSor = false;
            if (MeasurementWindowService.SelectedMeasurements.Count <= 0) return;
            // A new EventDetectionThresholds supplies the starting splice-loss, reflectance and
            // end-of-fiber values shown in the analysis dialog.
            var eventDetectionSettings = new EventDetectionThresholds();
            double eventThreshold = eventDetectionSettings.SpliceLoss;
            double reflThreshold = eventDetectionSettings.Reflectance;
            double deadZone = eventDetectionSettings.EndOfFiber;
            double eofThreshold = eventDetectionSettings.EndOfFiber;
            var otdrTraceList = new List<IMeasurement>();
            foreach (var measurement in MeasurementWindowService.SelectedMeasurements)
            {
                var testFile = measurement.TestFile;
                // Only measurements with a test file and a Trace reader object are considered;
                // others are skipped without a message.
                if (testFile == null || !(measurement.MeasurementReaderObject is Trace)) continue;
                AllowAnalysisForTrace(testFile, measurement, otdrTraceList, ref okToAllSor);
            }
            if (otdrTraceList.Count > 0)
            {
                var dlg = new AnalysisSettingForm(eventThreshold, reflThreshold, deadZone, eofThreshold, otdrTraceList);
                // Analysis starts only when the dialog returns OK, and the dialog is disposed
                // after it closes.
                if (dlg.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
                {
                    dlg.StartAnalysing();
                }
                dlg.Dispose();
            }
        }

        public static void AnalyzeAxsMeasurements()
        {
            // DoEvents lets pending UI messages run before the modal bar opens. The bar's range
            // runs from 0 to the number of selected measurements, with cancel support.
            Application.DoEvents();
            var perform = new ActivityBar(Ralsanex.FastReporter.iOLM.Properties.Resources.ActivityBarMessage, 0,
                MeasurementWindowService.SelectedMeasurements.Count,
                ServiceRepository.GetService<MainForm>())
            {
                Owner = ServiceRepository.GetService<MainForm>(),
                SetMessage = Ralsanex.FastReporter.iOLM.Properties.Resources.Message_Analyzing,
                IsCancelSupported = true,
                TopMost = false
            };
            // The handlers attach to this new instance only. The work happens in activityBar_Shown
            // once the dialog is on screen, and ShowDialog blocks until that handler closes the
            // bar.
            activityBar = perform;
            OtdrFileProcessing.activityBar.Shown += OtdrFileProcessing.activityBar_Shown;
            activityBar.CancelButtonClick += OtdrFileProcessing.activityBar_CancelButtonClick;
            OtdrFileProcessing.continueAnalysis = true;
            perform.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            perform.Dispose();
        }

        private static void activityBar_Shown(object sender, EventArgs e)
        {
            // i counts processed measurements and drives the bar's value. The DoEvents calls
            // between steps let a cancel click be processed. The flag is checked at the top of the
            // loop, so the measurement in progress always completes.
            OtdrFileProcessing.activityBar.Update();
            int i = 0;
            Application.DoEvents();
            foreach (IMeasurement measurement in MeasurementWindowService.SelectedMeasurements)
            {
                if (!OtdrFileProcessing.continueAnalysis){
                    break;
                }
                // Only OLM reader objects are reanalysed and have their data rebuilt. Other
                // measurements are still counted and have their file marked as modified.
                Ralsanex.Olm.OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement;
                if (olmMeasurement != null)
                {
                    OtdrBaseFileProcessing.ReanalyzeAxsMeasurement(olmMeasurement);
                    measurement.BuildMeasurementData();
                }
                Application.DoEvents();
                OtdrFileProcessing.activityBar.Value = ++i;
                OtdrFileProcessing.activityBar.Update();
                Application.DoEvents();
                // Each visited measurement's file is marked modified, whether or not it was
                // reanalysed.
                measurement.TestFile.IsModified = true;
            }
            // After the loop, whether it finished or was cancelled, the graph and pages are
            // refreshed for the whole selection. The bar is then forced to finish and closed,
            // which ends ShowDialog.
            ServiceRepository.HaViewControllerService.UpdateGraph(false);
            UpdatePages(MeasurementWindowService.SelectedMeasurements);
            if (OtdrFileProcessing.activityBar != null)
            {
                OtdrFileProcessing.activityBar.ForceFinish();
                OtdrFileProcessing.activityBar.Close();
            }
        }
        private static void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            OtdrFileProcessing.continueAnalysis = false;
        }



        private static void AllowAnalysisForTrace(ITestFile testFile, IMeasurement measurement, List<IMeasurement> otdrTraceList, ref bool okToAllSor)
        {
            // An OTDR file is allowed when its data grants analysis or it is detected as
            // iOLM-generated. A job file is allowed when the job data grants analysis or its model
            // name contains the marker text. In both cases loopback-generated measurements are
            // excluded. AXS files are always allowed, and other file types are rejected.
            bool allowAnalysis = false;
            if (testFile is OtdrFile)
            {
                allowAnalysis = (ValidateFileType((OtdrData)testFile.DataReaderObject) || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(testFile)) && !BaseLoopbackUtility.IsLoopBackGeneratedMeasurement(measurement);
            }
            else if (testFile is BaseJobFile otdrJobFile)
            {
                bool isiOlmSorInOTDrjob = false;
                var otdrData=measurement.JobFileDetails.DataReaderObject as OtdrData;
                // The model name of the job's data is lower-cased and searched for the lower-cased
                // marker text, so the match ignores case.
                if (OtdrBaseFileProcessing.GetModelName(otdrData).ToLower().Contains("iOLM".ToLower()))
                {
                    isiOlmSorInOTDrjob = true;
                }
                allowAnalysis = (ValidateFileType(otdrData) || isiOlmSorInOTDrjob) && !BaseLoopbackUtility.IsLoopBackGeneratedMeasurement(measurement);
            }
            else if (testFile is AxsTestFile)
            {
                allowAnalysis = true;
            }
            if (allowAnalysis)
            {
                otdrTraceList.Add(measurement);
                // For a bidirectional measurement, the same file's measurements that are not
                // already selected are appended, so they are analysed along with it.
                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    otdrTraceList.AddRange(measurement.TestFile.Measurements.Where(measurementUnderThisFile => !MeasurementWindowService.SelectedMeasurements.Contains(measurementUnderThisFile)));
                }
            }
            else
            {
                // The rejection message names the file. A single selection gets a plain message
                // box. A multiple selection gets an OK / OK-to-all dialog unless okToAllSor is
                // already set, and choosing OK to all sets it.
                string messageString = string.Format(Otdr.Properties.Resource.Message_NotAllowAnalysis,
                    Path.GetFileName(measurement.TestFile.FileName));
                if (MeasurementWindowService.SelectedMeasurements.Count == 1)
                {
                    MessageBox.Show(ServiceRepository.MainFormService, messageString, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (!okToAllSor)
                {
                    var messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, messageString, Otdr.Properties.Resource.OK, new[] { Otdr.Properties.Resource.OK, Otdr.Properties.Resource.OkToAll });
                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    if (messageDialog.SelectedButtonText == Otdr.Properties.Resource.OkToAll)
                    {
                        okToAllSor = true;
                    }
                }
            }
        }

        internal static bool ValidateFileType(OtdrData otdrData)
        {
            // Only the first single-pulse trace's permission flags are checked; the bitwise test
            // needs the Analyse bit set. Data with no single traces but some bidirectional traces
            // is allowed. Null data, or data with no traces, gives false.
            bool allowAnalysis = false;
            if (otdrData != null)
            {
                if (otdrData.SinglePulseTraces != null && otdrData.SinglePulseTraces.Count > 0)
                {
                    if ((otdrData.SinglePulseTraces[0].Permissions & Ralsanex.Otdr.TracePermission.Analyse) == Ralsanex.Otdr.TracePermission.Analyse)
                    {
                        allowAnalysis = true;
                    }
                }
                else if (otdrData.BidirectionalTraces != null && otdrData.BidirectionalTraces.Count > 0)
                {
                    allowAnalysis = true;
                }
            }
            return allowAnalysis;
        }

        #region ............Apply Reference As Template          

        /// <summary>
        /// This event appears to be handling the Apply Reference As Template menu item
        /// </summary>
        internal static void ApplyReferenceAsTemplateItem_Click(object sender, EventArgs e)
        {
            // Available only in fully enabled mode, otherwise the activation dialog is shown. An
            // AXS selection aborts, and the ByNumber matching method is required. The reference
            // file must then be OTDR or BDR, otherwise nothing happens.
            if (ServiceRepository.FeatureController.Mode == (int)FeatureMode.Enabled)
            {
                if (AxsFileValidation.IsAxsMeasurementSelected() == true)
                {
                    return;
                }
                if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByNumber)
                {
                    ITestFile referenceFile = ((IFilesSelectionService)ServiceRepository.FilesWindowServices).RefrenceFile;
                    if (referenceFile != null && (referenceFile.FileType == EnumReportType.BDR.ToString() || referenceFile.FileType == EnumReportType.OTDR.ToString()))
                    {
                        TemplateAnalysis templateAnalysis = TemplateAnalysis.CreateTemplateInstance();
                        templateAnalysis.DoTemplateAnalysis(((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles, referenceFile);
                    }
                }
                else
                {
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                        Otdr.Properties.Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
            }
        }

        #endregion

        #endregion

        public static List<string> GetSaveAsFileFullNamesOnSaveAs(string fullname, FileFormat eSaveFormat, ITestFile testFile)
        {
            // Formats other than SorBidirectional, FtbBidirectional and Bellcore200 get the path
            // back unchanged. A bidirectional format with exactly one measurement also keeps the
            // single path. Zero or two-or-more measurements, and Bellcore200 in every case, get
            // one path per single-pulse trace.
            bool MergeTraceNotSave = true;
            List<string> saveAsFileFullNames = new List<string>();
            if (eSaveFormat != FileFormat.SorBidirectional && eSaveFormat != FileFormat.FtbBidirectional && eSaveFormat != FileFormat.Bellcore200)
            {
                saveAsFileFullNames.Add(fullname);
                return saveAsFileFullNames;
            }
            int count = testFile.Measurements.Count;
            if (eSaveFormat == FileFormat.SorBidirectional || eSaveFormat == FileFormat.FtbBidirectional)
            {
                if (count == 1)
                {
                    saveAsFileFullNames.Add(fullname);
                    MergeTraceNotSave = false;
                }
            }
            if (eSaveFormat == FileFormat.SorBidirectional || eSaveFormat == FileFormat.FtbBidirectional)
            {
                if (count >= 2)
                {
                    MergeTraceNotSave = true;
                }
            }
            if (MergeTraceNotSave)
            {
                string Extension = Path.GetExtension(fullname);
                string FileName = Path.GetFileName(fullname);
                // The base name is the file name without its extension. Destpath is the full name
                // minus the file name, so it keeps the trailing folder separator.
                string DestinationFile = FileName.Substring(0, FileName.Length - Extension.Length);
                string Destpath = fullname.Substring(0, fullname.Length - FileName.Length);
                foreach (SinglePulseTrace singlePulseTrace in ((OtdrData)testFile.DataReaderObject).SinglePulseTraces)
                {
                    // The wavelength in meters is multiplied by 1e9 to get nanometers, 0.1 is
                    // added and Convert.ToInt32 rounds the result. Example: "C:\t\link.sor" with
                    // 1.55e-6 gives 1550.1, then 1550, then "C:\t\link_1550.sor". The data reader
                    // must be OtdrData.
                    string destfile = string.Format("{0}{1}_{2}{3}", Destpath, DestinationFile,
                        System.Convert.ToInt32((((double)singlePulseTrace.Wavelength) * 1000000000) + 0.1), Extension);
                    saveAsFileFullNames.Add(destfile);
                }
            }
            return saveAsFileFullNames;
        }

        public static bool SaveAs(ITestFile otdrFile, string fileFullName, FileFormat format)
        {
            // Zoom and marker positions are written into the file only in graph view, with the
            // save option on and a single-direction graph. The converter then writes the requested
            // format. The method returns true once the converter finishes; its exceptions
            // propagate to the caller.
            if (OtdrPlugSettings.GraphView && OtdrProperties.SaveZoomedAreaAndMarkersPositionValue)
            {
                var graph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                graph?.SaveZoomAndMarkers(otdrFile);
                if (graph != null)
                {
                    graph.UpdateSoftwareContextForMarkerPosition(otdrFile);
                }
            }
            OtdrData otdrData = (OtdrData)otdrFile.DataReaderObject;
            var fileConverter = new FileConverter();
            fileConverter.Save(otdrData, fileFullName, format, true);
            return true;
        }

        internal static FileSaveStatus SaveAs(OtdrData otdrData, string fileFullName, out string message)
        {
            // The status starts as Exception. The converter runs only when IoOperations confirms
            // the directory, whose status and message are returned. Any exception is mapped to a
            // status and message by HandleIoException.
            message = string.Empty;
            var result = FileSaveStatus.Exception;
            try
            {
                if (IoOperations.IsDirectoryExists(fileFullName, out message, out result))
                {
                    var fileConverter = new FileConverter();
                    fileConverter.Save(otdrData, fileFullName, FileFormat.Dorlerex, true);
                }
            }
            catch (Exception exception)
            {
                result = IoOperations.HandleIoException(exception, fileFullName, out message);
            }
            return result;
        }

        public static double CalculatePulseValue(double pulse)
        {
            // Converts seconds to nanoseconds, so 1e-8 gives 10. With pulse baseline 1 the value
            // is converted to a distance; other baselines keep nanoseconds.
            double value = pulse * (Math.Pow(10, 9));
            if (OtdrProperties.PulseBaseLine == 1)
            {
                value = OtdrBaseFileProcessing.ConvertPulseToDistance(value);
            }
            return value;
        }

        internal static bool IsEventOutOfSpan(Event otdrEvent, double spanStartPosition, double spanEndPosition, IMeasurement measure)
        {
            // Starts from true, meaning out of span, and turns false only when one of the rules
            // below places the event inside. A null event, or a type without a position, stays out
            // of span.
            bool status = true;
            bool fiberSectionFlag = false;
            bool lastEventSkip, lastButOneEventSkip;
            OtdrBaseFileProcessing.GetSpanStartEndValues(measure, out lastEventSkip, out lastButOneEventSkip, true, false);
            if (otdrEvent != null)
            {
                double eventPosition = double.NaN;
                // The position comes from a PhysicalEvent, a FiberSection or a
                // BidirectionalPhysicalEvent. A FiberSection also sets fiberSectionFlag, which
                // changes how the span end is treated. Any other type keeps NaN and fails every
                // comparison.
                if (otdrEvent is PhysicalEvent otdrPhyevent)
                {
                    eventPosition = otdrPhyevent.Position;
                }
                if (otdrEvent is FiberSection fiberSection)
                {
                    eventPosition = fiberSection.Position;
                    fiberSectionFlag = true;
                }
                else if (otdrEvent is BidirectionalPhysicalEvent bidirEvent)
                {
                    eventPosition = bidirEvent.Position;
                }
                // The position is normalised with FormatNumber to six digits before the range and
                // equality tests.
                eventPosition = Common.Utilities.FormatNumber(eventPosition, 6);
                // With both bounds known, the start is inclusive. The end is inclusive for events
                // but exclusive for fiber sections. Example, span 100 to 500: an event at 500 is
                // inside, a fiber section at 500 is outside, and 99.9 is outside.
                if (!double.IsNaN(spanStartPosition) && !double.IsNaN(spanEndPosition))
                {
                    if (eventPosition >= spanStartPosition && (eventPosition < spanEndPosition ||
                                                                  (eventPosition <= spanEndPosition &&
                                                                    fiberSectionFlag == false)))
                    {
                        status = false;
                    }
                }
                else if ((!double.IsNaN(spanStartPosition) && eventPosition == spanStartPosition) && lastEventSkip)
                {
                    status = false;
                }
                else if ((!double.IsNaN(spanEndPosition) && eventPosition == spanEndPosition) && lastButOneEventSkip)
                {
                    status = false;
                }
            }
            return status;
        }
        internal static bool IsProbeTemplate(List<string> tableList, Type enumType)
        {
            // Returns true as soon as any table name equals a name of the enum type, and false for
            // an empty list. enumType must be an enum, otherwise GetEnumNames throws.
            bool status = false;
            List<string> nameList = new List<string>(enumType.GetEnumNames());
            foreach (string templateName in tableList)
            {
                if (nameList.Contains(templateName))
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        internal static object ConvertImageIntoByte(Image image)
        {
            // Encodes the image as PNG bytes. It returns null for a null image or after an
            // OutOfMemoryException. The image is disposed in every case, so the caller must not
            // use it afterwards.
            byte[] result = null;
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    if (image != null)
                    {
                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        result = new byte[(int)stream.Length];
                        result = stream.ToArray();
                        stream.Close();
                    }
                }
            }
            catch (OutOfMemoryException)
            {
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                }
            }
            return result;
        }

        #region ............AddToOtherMeasurements:event can be added into other measurement tables". 

        internal static bool AllowAddToOtherMeasurement()
        {
            // The event grid decides. When it allows the action and finds an event, the target
            // measurements and the event are stored on the model for the later add. The grid's
            // answer is returned even when no event was found.
            bool isAllow = EventGrid.AllowAddToMeasurement();
            if (isAllow)
            {
                Event eventToAdd;
                var measurementsToFindForEvent = EventGrid.GetMeasurementsToAddEvent(out eventToAdd);
                if (eventToAdd != null)
                {
                    MeasurementManagementModel.MeasurementToAddEvents = new List<MeasurementTrace>(measurementsToFindForEvent);
                    MeasurementManagementModel.EventToAdd = eventToAdd;
                }
            }
            return isAllow;
        }
        #endregion
        #region AXS
        public static bool IsiOlmGeneratedSorFile(IMeasurement otdrMeasurement)
        {
            // True only for an OtdrMeasurement whose single-pulse trace has a model name
            // containing the marker text, compared case-insensitively.
            bool status=false;
            if (otdrMeasurement is OtdrMeasurement)
            {
                var sor = otdrMeasurement.MeasurementReaderObject as SinglePulseTrace;
                if (OtdrBaseFileProcessing.GetModelName(sor).ToLower().Contains("iOLM".ToLower()))
                {
                    status = true;
                }
            }
            return status;
        }
        /// <summary>
        /// Applies the same case-insensitive model-name test to optical data; null gives false.
        /// </summary>
        internal static bool IsiOlmGeneratedOpticalData(OpticalData objOpticalData)
        {
            bool isiOlmGeneratedSorFile = false;
            if (objOpticalData != null && OtdrBaseFileProcessing.GetModelName(objOpticalData).ToLower().Contains("iOLM".ToLower()))
            {
                isiOlmGeneratedSorFile = true;
            }
            return isiOlmGeneratedSorFile;
        }

        public static bool AreDwdmMeasurementsPresent(List<IMeasurement> measurements)
        {
            // Stops at the first DWDM measurement, and an empty list gives false. Every element
            // must implement IExtendedMeasurement, otherwise the cast throws.
            bool status = false;
            foreach (IMeasurement measurement in measurements)
            {
                if (((IExtendedMeasurement)measurement).IsDwdmMeasure == true)

                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        public static bool AreCwdmMeasurementsPresent(List<IMeasurement> measurements)
        {
            // Stops at the first CWDM measurement, and an empty list gives false. The same
            // IExtendedMeasurement cast applies to every element.
            bool status = false;
            foreach (IMeasurement measurement in measurements)
            {
                if (((IExtendedMeasurement)measurement).IsCwdmMeasure == true)
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        #endregion

        #region Smart Template Feature

        /// <summary>
        /// This property tells whether smart template can be applied
        /// </summary>
        public static bool AllowSmartTemplate
        {
            get
            {
                // Recomputed on every read, so it reflects the current selection and event table.
                return IsEnableSmartTemplate();
            }
        }

        /// <summary>
        /// This method is to apply smart template
        /// </summary>
        public static void ApplySmartTemplate()
        {
            // An option that exists but is not activated shows the activation dialog and stops. A
            // missing option does not block.
            IOption fr2FcOption = ServiceRepository.FastReporterHaService.GetService<IOptionServices>().GetOption(EnumOption.FR2FC.ToNameString());
            if (fr2FcOption != null && !fr2FcOption.IsOptionActivated)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FastReporterHaService.GetService<FeatureController>().IstrialExpired).ShowMessage();
                return;
            }

            // The shared selection is filled from the measurement window only when it is still
            // null.
            if (OtdrBaseFileProcessing.SelectedMeasurements == null)
            {
                OtdrBaseFileProcessing.SelectedMeasurements = GetSelectedMeasurements();
            }
            // After applying the template, the pages and graph are refreshed. A non-empty summary
            // is shown in a dialog, an empty one gives a success message, and a null summary shows
            // nothing.
            var summaryList = OtdrSmartTemplateOperation.ApplySmartTemplateOperation(OtdrBaseFileProcessing.SelectedMeasurements);

            RefreshOtdrPages(OtdrBaseFileProcessing.SelectedMeasurements, true, true, false);
            if (summaryList != null)
            {
                if (summaryList.Count > 0)
                {
                    ShowSmartTemplateSummary(summaryList, true);
                }
                else
                {
                    MessageBox.Show(Otdr.Properties.Resource.Message_Smart_Template_Success, Application.ProductName,
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// This method is to show smart template summary
        /// </summary>
        /// <param name="summaryList">Smart template summary list</param>
        private static void ShowSmartTemplateSummary(List<SmartTemplateSummaryDetails> summaryList, bool isOtdrSummary)
        {
            // The distance unit name is passed so the summary dialog can show distances in the
            // current unit.
            var smartTemplateSummary = new SmartTemplateSummary(summaryList, isOtdrSummary, ServiceRepository.ApplicationSetting.DistanceUnit.ToString());
            smartTemplateSummary.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        /// <summary>
        /// This method is to check smart template is enable or not
        /// </summary>
        /// <returns>Returns true if smart template enable else return false.</returns>
        private static bool IsEnableSmartTemplate()
        {
            // Returns false with no selection, with any trace whose event table is empty, or with
            // a mix of bidirectional and single traces. It also needs the option on, more than one
            // measurement selected, an OTDR/BDR-only selection, a matching method other than
            // ByNumber and an event table.
            bool hasOtdr = false, hasBdr = false;


            /* if no mesurements selected, disable menu itself */
            if (OtdrBaseFileProcessing.SelectedMeasurements == null) return false;
            foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
            {
                if (measurement.MeasurementReaderObject is BidirectionalTrace otdr)
                {
                    if (otdr.EventTable.Count == 0)
                        return false;
                    else
                        hasBdr = true;
                }
                else if (measurement.MeasurementReaderObject is SinglePulseTrace bidir)
                {
                    if (bidir.EventTable.Count == 0)
                        return false;
                    else
                        hasOtdr = true;
                }
            }

            if (hasBdr && hasOtdr)
                return false;



            if (!(OtdrProperties.IsEnableSmartTemplate &&
                  ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1 &&
                  OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType) &&
                  OtdrProperties.EventMatchingMethod != LinkViewData.LinkViewData.MatchingType.ByNumber))
                return false;

            EventTable eventTable = (EventTable)EventGrid.DataSource;
            if (eventTable == null) return false;

            // Different span ends across measurements are enough to enable the template.
            if (eventTable.MinSpanEnd != eventTable.MaxSpanEnd)
                return true;

            // Only columns whose name contains "Event" but not "Event_Object" are checked. The
            // caption's part before "@" is parsed as an int, and columns at or before MinSpanStart
            // or at or after MinSpanEnd are skipped unless that part is "-1". Example: with span 1
            // to 5, "3@..." and "-1@..." are checked while "5@..." is skipped. Any checked column
            // with events gives true.
            for (int columnIndex = 0; columnIndex < eventTable.Columns.Count; columnIndex++)
            {
                if (!eventTable.Columns[columnIndex].ColumnName.Contains("Event") ||
                    eventTable.Columns[columnIndex].ColumnName.Contains("Event_Object")) continue;
                var splitString = eventTable.Columns[columnIndex].Caption.Split("@".ToCharArray());

                if ((int.Parse(splitString[0]) <= eventTable.MinSpanStart ||
                    int.Parse(splitString[0]) >= eventTable.MinSpanEnd) &&
                    splitString[0] != (-1).ToString()) continue;
                if (EventGrid.GetEventList(columnIndex).Count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region ................Handle OTDR Properties Event          

        /// <summary>
        /// This method change file matching rule based .
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_AutoFileMatchingRuleModified(object sender, EventArgs e)
        {
            PlugServices PlugServices = ServiceRepository.GetService<PlugServices>();
            int selectedAutoMatchingRule = OtdrProperties.CreateInstance().AutomaticFileMatchingRule;
            // Rules 0 and 2 match by information in the file, and rule 1 matches by file name.
            // Other values leave the current rule unchanged. Each OTDR or BDR file's matching
            // information is then rebuilt.
            switch (selectedAutoMatchingRule)
            {
                case 0:
                    {
                        PlugServices.FileMatchingInformation.CurrentMatchingRule = FileMatchingRule.ByInformationPresentInFile;
                        break;
                    }
                case 1:
                    {
                        PlugServices.FileMatchingInformation.CurrentMatchingRule = FileMatchingRule.ByFileName;
                        break;
                    }
                case 2:
                    {
                        PlugServices.FileMatchingInformation.CurrentMatchingRule = FileMatchingRule.ByInformationPresentInFile;
                        break;
                    }
            }
            foreach (var file in ((IFilesSelectionService)ServiceRepository.FilesWindowServices).OpenedFileList)
            {
                if (file.FileType == EnumReportType.OTDR.ToString() || file.FileType == EnumReportType.BDR.ToString())
                {
                    var fileName = Path.GetFileNameWithoutExtension(file.FileName);
                    // Rule 0 adds the fiber-id resource. Rule 1 strips every ignored expression
                    // from the name without extension, so "Link01_AB.sor" with "_AB" ignored gives
                    // "Link01". Rule 2 only sets the rule and leaves the list empty.
                    file.MatchingInformation.Clear();
                    if (OtdrProperties.AutomaticFileMatchingRule == 0)
                    {
                        file.Service[0].FileMatchingInformation.CurrentMatchingRule = FileMatchingRule.ByInformationPresentInFile;
                        file.MatchingInformation.Add(Common.Properties.Resources.FiberId);
                        continue;
                    }
                    if (OtdrProperties.AutomaticFileMatchingRule == 1)
                    {
                        file.Service[0].FileMatchingInformation.CurrentMatchingRule = FileMatchingRule.ByFileName;
                        // The shared expression list is sorted in place with CompareByLength and
                        // then reversed for each file, so the removal order is the reverse of that
                        // comparison.
                        OtdrProperties.IgnoredExpressions.Sort(OtdrBaseFileProcessing.CompareByLength);
                        OtdrProperties.IgnoredExpressions.Reverse();
                        foreach (var ignoredExpressions in OtdrProperties.IgnoredExpressions)
                        {
                            fileName = fileName.Replace(ignoredExpressions, string.Empty);
                        }
                        file.MatchingInformation.Add(fileName);
                        continue;
                    }
                    if (OtdrProperties.AutomaticFileMatchingRule == 2)
                    {
                        file.Service[0].FileMatchingInformation.CurrentMatchingRule = FileMatchingRule.ByInformationPresentInFile;
                    }
                }
            }
            // The matched pairs are cleared unless matching uses information in the file. Matching
            // is then rerun and the pages refreshed.
            if (PlugServices.FileMatchingInformation.CurrentMatchingRule != FileMatchingRule.ByInformationPresentInFile)
            {
                ((IMatchingDataService)ServiceRepository.MatchWindowServices).MatchedMeasurements.Clear();
            }
            ServiceRepository.MatchWindowServices.UpdateMatching();
            RefreshOtdrPages(((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements, true, true, false);
        }

        /// <summary>
        /// This method updates the measurements when the pulse baseline changes
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_pulseLineModified(object sender, EventArgs e)
        {
            // Each opened OTDR or BDR measurement is updated with the Pulse criterion. The refresh
            // runs only while IsOtdrPropertiesModified is false, and setting it true means the
            // following handlers skip their own refresh until the flag is false again.
            var criteria = new Field("Pulse", Otdr.Properties.Resource.Pulse);
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    measurement.UpdateMeasurements(criteria);
                }
            }
            if (OtdrProperties.IsOtdrPropertiesModified == false)
            {
                RefreshOtdrPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, true, true, false);
                OtdrProperties.IsOtdrPropertiesModified = true;
            }
        }

        /// <summary>
        /// This method refreshes the OTDR pages when the event matching method changes
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_EventMatchingMethodModified(object sender, EventArgs e)
        {
            // Behind the same flag, the first handler of a batch refreshes and the rest do not.
            if (OtdrProperties.IsOtdrPropertiesModified == false)
            {
                RefreshOtdrPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, true, true, false);
                OtdrProperties.IsOtdrPropertiesModified = true;
            }
        }

        /// <summary>
        /// This method change event , span based on modify in thereshold details in Service setting windows.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_EventCalculationAndThresholdsModified(object sender, EventArgs e)
        {
            // Each opened OTDR or BDR measurement gets the Span criterion. Unlike the pulse
            // handler, the full view-controller refresh of these measurements runs whatever the
            // flag is, keeping the active tab.
            var criteria = new Field("Span", "Span");
            var collection = new List<IMeasurement>();
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    measurement.UpdateMeasurements(criteria);
                    collection.Add(measurement);
                }
            }
            if (OtdrProperties.IsOtdrPropertiesModified == false)
            {
                RefreshOtdrPages(((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements, true, true, false);
                OtdrProperties.IsOtdrPropertiesModified = true;
            }
            ServiceRepository.HaViewControllerService.RetainActiveTab = true;
            ServiceRepository.HaViewControllerService.Refresh(collection);
            ServiceRepository.HaViewControllerService.RetainActiveTab = false;
        }

        /// <summary>
        /// This method change NumericValuesPrecision  based on modify in thereshold details in Service setting windows.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_NumericValuesPrecisionModified(object sender, EventArgs e)
        {
            // The flag is set here without a refresh. The pages and view controller refresh only
            // when the selection holds OTDR or BDR types alone.
            var criteria = new Field("NumericValuesPrecisionModified", "NumericValuesPrecisionModified");
            var collection = new List<IMeasurement>();
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    measurement.UpdateMeasurements(criteria);
                    collection.Add(measurement);
                }
            }
            if (OtdrProperties.IsOtdrPropertiesModified == false)
            {
                OtdrProperties.IsOtdrPropertiesModified = true;
            }
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType))
            {
                RefreshOtdrPages(((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements, true, true, false);
                ServiceRepository.HaViewControllerService.RetainActiveTab = true;
                ServiceRepository.HaViewControllerService.Refresh(collection);
                ServiceRepository.HaViewControllerService.RetainActiveTab = false;
            }
        }

        /// <summary>
        /// This method change thresholds based on modify in thereshold details in Service setting windows.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_ThresholdsDeleted(object sender, ThresholdItemModifiedEventArgs e)
        {
            // Deleting and modifying thresholds both go through ApplyThreshold; only the criterion
            // name differs.
            Field criteria = new Field("threshold deleted", "threshold deleted");
            ApplyThreshold(criteria);
        }

        /// <summary>
        /// This method replace '.' if culture not have same as decimal symbol. 
        /// </summary>
        /// <param name="value">Text value.</param>
        public static string GetLocalizedString(string value)
        {
            // Every "." is replaced by the current UI culture's decimal separator, so "0.35" under
            // a comma culture gives "0,35". Null or empty text is returned unchanged.
            string localeNumberDecimalCharacter = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            if (!string.IsNullOrEmpty(value) && value.Contains("."))
            {
                value = value.Replace(".", localeNumberDecimalCharacter);
            }
            return value;
        }

        /// <summary>
        /// This method to update the threshold based on the selected values
        /// </summary>
        /// <param name="threshold">selected threshold</param>
        private static void ApplyThreshold(Field threshold)
        {
            // Every opened OTDR or BDR measurement is updated with the criterion. Pages are
            // refreshed only when some selected measurement is OTDR or BDR. Window info covers all
            // opened OTDR, BDR and JOB files.
            var currentMeasurementList = new List<IMeasurement>();
            var currentSelectedMeasurement = new List<IMeasurement>();
            var testFileList = new List<ITestFile>();
            foreach (ITestFile testFile in FileWindowServices.OpenedFileList)
            {
                if (testFile.FileType == EnumReportType.OTDR.ToString() || testFile.FileType == EnumReportType.BDR.ToString() || testFile.FileType == EnumReportType.JOB.ToString())
                {
                    testFileList.Add(testFile);
                }
            }
            foreach (IMeasurement measurement in ((IMeasurementSelectionService)MeasurementWindowService).OpenedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    measurement.UpdateMeasurements(threshold);
                    currentMeasurementList.Add(measurement);
                }
            }
            foreach (IMeasurement measurement in ((IMeasurementSelectionService)MeasurementWindowService).SelectedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    currentSelectedMeasurement.Add(measurement);
                }
            }
            if (currentSelectedMeasurement.Count > 0)
            {
                // The bidirectional selection is rebuilt from the whole selection. The threshold
                // tab, summary grid and event grid are then updated, and the graph is redrawn when
                // fiber view is on.
                Supporting_Classes.CreateBidirectionalMeasurements.SetSelectedMeasurements(((IMeasurementSelectionService)MeasurementWindowService).SelectedMeasurements, false, true);
                var resultWindowServices = ServiceRepository.ResultWindowServices;
                var otdrThresholdTabPage = (OtdrThresholdTabPage)resultWindowServices.GetTabPage(EnumTabPage.OtdrThreshold.ToNameString());
                otdrThresholdTabPage?.UpdateTabPage(currentSelectedMeasurement);
                var SummaryTabPage = (OtdrSummaryTabPage)resultWindowServices.GetTabPage(EnumTabPage.OtdrSummary.ToNameString());
                if (SummaryTabPage != null)
                {
                    SummaryTabPage.UpdateResultsGrid(currentSelectedMeasurement);
                }
                EventGrid.UpdateGrid();
                if (OtdrPlugSettings.FiberView)
                {
                    var otdrGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as IOtdrGraph;
                    otdrGraph?.DrawGraph(false);
                }
            }
            MeasurementWindowService.UpdateMeasurementWindowInfo(currentMeasurementList, null);
            FileWindowServices.UpdateFileWindowInfo(testFileList);
        }

        internal static List<IMeasurement> GetMeasurementsForThreshold(List<IMeasurement> listOfMeasurementsToUpdate)
        {
            // Starts from a copy of the shared selection and appends AB or BA OtdrMeasurement
            // items not already in it, keeping the original order first. A null shared selection
            // throws.
            var currentSelectedMeasurement = new List<IMeasurement>(OtdrBaseFileProcessing.SelectedMeasurements);
            foreach (var measurement in listOfMeasurementsToUpdate)
            {
                if (measurement is OtdrMeasurement && (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA) && !currentSelectedMeasurement.Contains(measurement))
                {
                    currentSelectedMeasurement.Add(measurement);
                }
            }
            return currentSelectedMeasurement;
        }

        /// <summary>
        /// This method change thresholds based on modify in thereshold details in Service setting windows.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_ThresholdsModified(object sender, ThresholdItemModifiedEventArgs e)
        {
            Field criteria = new Field("threshold modified", "threshold modified");
            ApplyThreshold(criteria);
        }

        /// <summary>
        /// This method change tolerance based on modify in thereshold details in Service setting windows.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_EventToleranceModified(object sender, EventArgs e)
        {
            var otdrMeasurements = new List<IMeasurement>();
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    otdrMeasurements.Add(measurement);
                }
            }
            // The refresh behind the flag uses the window's selected measurements.
            if (OtdrProperties.IsOtdrPropertiesModified == false)
            {
                RefreshOtdrPages(((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements, true, true, false);
                OtdrProperties.IsOtdrPropertiesModified = true;
            }
        }

        public static void OTDRProperties_OnSaveThresholdsInFileModified(object sender, EventArgs e)
        {
            // Only OtdrFile instances are touched, and only those whose thresholds taken from the
            // file changed. With the save-in-file option on they are marked modified; with it off
            // that mark is cleared.
            foreach (var file in ((IFilesSelectionService)ServiceRepository.FilesWindowServices).OpenedFileList)
            {
                if (!(file is OtdrFile otdrFile)) continue;
                if (OtdrProperties.SaveEventAndThresholdsInFile)
                {
                    if (otdrFile.IsThresholdsFromFileModified)
                    {
                        otdrFile.IsModified = true;
                    }
                }
                else if (otdrFile.IsThresholdsFromFileModified)
                {
                    otdrFile.IsModified = false;
                }
            }
        }

        /// <summary>
        /// This method change tolerance based on modify in thereshold details in Service setting windows.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void OTDRProperties_MacrobendToleranceModified(object sender, EventArgs e)
        {
            // Unlike the other handlers, this refresh passes every opened OTDR or BDR measurement
            // rather than the selection.
            var otdrMeasurements = new List<IMeasurement>();
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    otdrMeasurements.Add(measurement);
                }
            }
            if (OtdrProperties.IsOtdrPropertiesModified == false)
            {
                RefreshOtdrPages(otdrMeasurements, true, true, false);
                OtdrProperties.IsOtdrPropertiesModified = true;
            }
        }
        #endregion

        #region ............Handle GraphicViewContextMenuEvents          

        /// <summary>
        /// This method is to invert B to A axis
        /// </summary>
        /// <param name="status">This will emit based on menu checked status - invert B to A</param>
        public static void MenuInvertBToAAxis(bool status)
        {
            // The setting is persisted first. The graph is redrawn and its context menu updated
            // only in graph view with an OTDR/BDR-only selection.
            OtdrPlugSettings.InvertBtoAdBAxis = status;
            OtdrPlugSettings.Save();
            if (OtdrPlugSettings.GraphView && OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType))
            {
                var otdrGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                otdrGraph?.DrawGraph(true);
                OtdrGraphicViewContextMenu.GetInstance().UpdateContextMenu();
            }
        }

        /// <summary>
        /// This method is to set marker item
        /// </summary>
        /// <param name="status">This will emit based on menu checked status - Markers</param>
        public static void MenuMarkersItem(bool status)
        {
            // The setting is saved first, so ShowMarkerTabPage and DisplayMarker read the new
            // value. The tab, toolbars and menu follow. In graph view the markers are shown or
            // hidden, and marker modification is deactivated when markers are turned off.
            OtdrPlugSettings.Markers = status;
            OtdrPlugSettings.Save();
            ShowMarkerTabPage(true);
            OtdrGraphicViewContextMenu.GetInstance().UpdateMarkersToolBar();
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableMarkersToolBar();
            MeasurementManagementModel.SetToolbarItemsState();
            SetMeasurementWindow();
            if (OtdrPlugSettings.GraphView && OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType))
            {
                var otdrGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                otdrGraph?.ShowMarkers();
                OtdrGraphicViewContextMenu.GetInstance().UpdateContextMenu();
                if (!OtdrPlugSettings.Markers)
                    otdrGraph?.DeactivateMakerModification();
            }
        }

        /// <summary>
        /// This method is to set outside span item (show all events)
        /// </summary>
        /// <param name="status">This will emit based on menu checked status - All Events</param>
        public static void MenuOutsideSpanItem(bool status)
        {
            // The same value is written to the plug settings and to the IOtdrPlugSetting service,
            // so both stay in step before the graph and event grid redraw.
            OtdrPlugSettings.OutsideSpan = status;
            ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan = status;
            OtdrPlugSettings.Save();
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(MeasurementWindowService.SelectedType))
            {
                var graph = OtdrGraphFactory.GetInstance().GetGraph(false) as IOtdrGraph;
                graph?.DrawGraph(false);
                if (OtdrPlugSettings.GraphView)
                {
                    OtdrGraphicViewContextMenu.GetInstance().UpdateContextMenu();
                }
                EventGrid.CreateInstance().SetOutsideSpans();
                OtdrBaseFileProcessing.UpdateMeasurementWindowForOptionalColumns();
            }
        }

        /// <summary>
        /// This method is to set time format for measurement
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Time format change event arguments</param>
        public static void ApplicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e)
        {
            var criteria = new Field("TIMEFORMAT", "TIMEFORMAT");
            // Measurements are filtered by their file's type here, not by measurement type. One
            // with no data yet is built fully, and the rest get an incremental update.
            var openMeasurements = MeasurementWindowService.OpenedMeasurements.Where(measurement =>
            {
                string fileType = measurement.TestFile.FileType;
                return fileType == EnumReportType.OTDR.ToString() || fileType == EnumReportType.BDR.ToString();
            });
            foreach (IMeasurement measurement in openMeasurements)
            {
                if (measurement.MeasurementData.Count == 0)
                {
                    measurement.BuildMeasurementData();
                }
                else
                {
                    measurement.UpdateMeasurements(criteria);
                }
            }
        }

        /// <summary>
        /// This method is to show and hide time difference measurement window
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Show time difference event arguments</param>
        public static void ApplicationSetting_ShowTimeDifferenceChanged(object sender, ShowTimeDifferenceChangedEventArgs e)
        {
            // Uses the same file-type filter and build-or-update split as the time-format handler.
            var criteria = new Field("SHOWTIMEDIFFERENCE", "SHOWTIMEDIFFERENCE");
            var openMeasurements = MeasurementWindowService.OpenedMeasurements.Where(measurement =>
            {
                string fileType = measurement.TestFile.FileType;
                return fileType == EnumReportType.OTDR.ToString() || fileType == EnumReportType.BDR.ToString();
            });
            foreach (IMeasurement measurement in openMeasurements)
            {
                if (measurement.MeasurementData.Count == 0)
                {
                    measurement.BuildMeasurementData();
                }
                else
                {
                    measurement.UpdateMeasurements(criteria);
                }
            }
        }
        /// <summary>
        /// This method change story event when show visual clue applicationsettings changed.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public static void applicationSetting_ShowVisualClueChanged(object sender, ShowVisualClueChangedEventArgs e)
        {
            // SelectedType is compared against each single type and both comma-joined orders, so a
            // mixed OTDR and BDR selection also refreshes the event tab.
            if (ServiceRepository.MeasurementWindowServices.SelectedType == EnumReportType.OTDR.ToString() || ServiceRepository.MeasurementWindowServices.SelectedType == EnumReportType.BDR.ToString()
                || ServiceRepository.MeasurementWindowServices.SelectedType == (EnumReportType.OTDR.ToString() + "," + EnumReportType.BDR.ToString())
                || ServiceRepository.MeasurementWindowServices.SelectedType == (EnumReportType.BDR + "," + EnumReportType.OTDR.ToString()))
            {
                var tabPage = ServiceRepository.ResultWindowServices.GetTabPage(EnumTabPage.OtdrEvents.ToNameString()) as EventTabPage;
                if (tabPage != null)
                {
                    tabPage.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                }
            }
        }
        /// <summary>
        /// This method to update distance  based on DistanceUnitChanged
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Distance unit change event arguments</param>
        public static void ApplicationSetting_DistanceUnitChanged(object sender, SelectedDistanceUnitChangedEventArgs e)
        {
            // Thresholds are converted to the new unit first, so the measurements updated
            // afterwards read converted values. A full controller refresh then runs, keeping the
            // active tab.
            var currentMeasurements = new List<IMeasurement>();
            OtdrProperties.CreateInstance().UpdateThresholdsForDistanceUnitChanged();
            var criteria = new Field("DISTANCEUNIT", "DISTANCEUNIT");
            foreach (IMeasurement measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(criteria);
                    }
                    currentMeasurements.Add(measurement);
                }
            }
            ServiceRepository.HaViewControllerService.RetainActiveTab = true;
            ServiceRepository.HaViewControllerService.Refresh(currentMeasurements);
            ServiceRepository.HaViewControllerService.RetainActiveTab = false;
        }

        /// <summary>
        /// This method change story event when FileMatching Identifiers changed applicationsettings changed.
        /// </summary>
        /// <param name="sender">The reference to the event.</param>
        /// <param name="e">An FileMatchingIdentifiersChangedEventArgs that contains the event data.</param>
        public static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, MatchingEventArgs e)
        {
            // The two flags are independent, so one event can update identifiers,
            // reverse-direction support, both or neither.
            if (e.MatchingIdentifiersChanged)
            {
                foreach (IMeasurement measurement in MeasurementWindowService.OpenedMeasurements)
                {
                    if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                        measurement.UpdateMatchingIdentifiers();
                }
            }

            if (e.InvertedMatchingSupportChanged)
            {
                foreach (ITestFile testFile in ServiceRepository.FilesWindowServices.OpenedFileList)
                {
                    if (testFile.FileType == EnumReportType.OTDR.ToString())
                    {
                        testFile.IsReverseDirectionMatchingSupported = ServiceRepository.MatchingService.InvertedMatchingSupport;
                    }
                }
            }
        }

        #endregion

        public static void PerformMainMeasurement()
        {
            // The measurement chosen in the dialog becomes main in the AB direction. If events are
            // selected, the selection-change notification is raised and zoom is skipped; otherwise
            // zoom is applied in graph view.
            SelectedMeasurementsForm objSelectedMeasurementForm = new SelectedMeasurementsForm(EnumSelectedMeasurementType.Main);
            var userAction = objSelectedMeasurementForm.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            if (userAction == DialogResult.OK)
            {
                MeasurementManagementModel.SetMainMeasurement(objSelectedMeasurementForm.MainMeasurement, MeasurementDirection.AB, true, false);
                if (MeasurementManagementModel.SelectedEvents != null)
                {
                    MeasurementManagementModel.OnSelectedEventChanged();
                    return;
                }
                if (OtdrPlugSettings.GraphView)
                    (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.ApplyZoom();
            }
        }

        public static void PerformReferenceMeasurement()
        {
            // Any mode other than fully enabled shows a fixed message and stops.
            if (ServiceRepository.FeatureController.Mode != (int)FeatureMode.Enabled)
            {
                MessageBox.Show(@"This Feature is Blocked Untill Software Activation Procedure Is Not Completed!!");
                return;
            }
            SelectedMeasurementsForm objSelectedMeasurementForm = new SelectedMeasurementsForm(EnumSelectedMeasurementType.Reference);
            if (objSelectedMeasurementForm.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
            {
                MeasurementManagementModel.SetReferenceMeasurement(objSelectedMeasurementForm.ReferenceMeasurement, true);
                // Columns 1 and 2 of each row are compared to the reference's file name and
                // measurement id. On the first match the reference also becomes the main
                // measurement and the graph is redrawn.
                foreach (DataRow dataRow in OtdrPlug.Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows)
                {
                    if (dataRow[1].ToString() == MeasurementManagementModel.ReferenceMeasurement.TestFile.FileName && dataRow[2].ToString() == MeasurementManagementModel.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString())
                    {
                        MeasurementManagementModel.SetMainMeasurement(objSelectedMeasurementForm.ReferenceMeasurement, MeasurementDirection.AB, true, false);
                        if (OtdrGraphFactory.GetInstance().GetGraph(false) is IOtdrGraph otdrGraph)
                        {
                            otdrGraph.DrawGraph(false);
                        }
                        break;
                    }
                }
            }
        }

        public static void BtnSpanStart_Click(object sender, EventArgs e)
        {
            // Trial mode blocks this only for multi-measurement selections. The graph then sets
            // the span start itself.
            if (ServiceRepository.FeatureController.Mode == (int)FeatureMode.Trial && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            if (OtdrGraphFactory.GetInstance().GetGraph(false) is IOtdrGraph otdrGraph)
            {
                otdrGraph.SetSpanStart();
            }
        }

        public static void BtnSpanEnd_Click(object sender, EventArgs e)
        {
            // Uses the same trial gate as the span start, then lets the graph set the span end.
            if (ServiceRepository.FeatureController.Mode == (int)FeatureMode.Trial && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            if (OtdrGraphFactory.GetInstance().GetGraph(false) is IOtdrGraph otdrGraph)
            {
                otdrGraph.SetSpanEnd();
            }
        }

        public static void UpdateThresholdInMeasurements(ThresholdItemCollection modifyMesThresholds)
        {
            // The criterion carries the modified threshold collection to each measurement.
            Field criteria = new Field("mesthreshold modified", "mesthreshold modified", null, null, 0, modifyMesThresholds);
            List<IMeasurement> currentMeasurementList = new List<IMeasurement>();
            List<ITestFile> testFileList = new List<ITestFile>();
            foreach (IMeasurement measurement in ((IMeasurementSelectionService)MeasurementWindowService).SelectedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    measurement.UpdateMeasurements(criteria);
                    currentMeasurementList.Add(measurement);
                    // Each file is listed once, even when several of its measurements are updated.
                    if (!testFileList.Contains(measurement.TestFile))
                        testFileList.Add(measurement.TestFile);
                }
            }
            if (currentMeasurementList.Count > 0)
            {
                // After the bidirectional rebuild, the shared selection can hold measurements
                // missing from the window's selection. Those from OTDR or BDR files are updated
                // too and included in the summary and window info.
                Supporting_Classes.CreateBidirectionalMeasurements.SetSelectedMeasurements(MeasurementWindowService.SelectedMeasurements, false, false);
                foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    if (!MeasurementWindowService.SelectedMeasurements.Contains(measurement) && (measurement.TestFile.FileType == EnumReportType.OTDR.ToString() || measurement.TestFile.FileType == EnumReportType.BDR.ToString()))
                    {
                        measurement.UpdateMeasurements(criteria);
                        currentMeasurementList.Add(measurement);
                    }
                }
                IResultWindowServices resultWindowServices = ServiceRepository.ResultWindowServices;
                OtdrSummaryTabPage summaryTabPage = (OtdrSummaryTabPage)resultWindowServices.GetTabPage(EnumTabPage.OtdrSummary.ToNameString());
                if (summaryTabPage != null)
                {
                    summaryTabPage.UpdateResultsGrid(currentMeasurementList);
                }
                EventGrid.UpdateGrid();
            }
            ((IMeasurementSelectionService)MeasurementWindowService).UpdateMeasurementWindowInfo(currentMeasurementList, null);
            FileWindowServices.UpdateFileWindowInfo(testFileList);
        }

        public static void UpdatedEventCalculationInMeasurements(Field span)
        {
            List<IMeasurement> currentMeasurementList = new List<IMeasurement>();
            IResultWindowServices resultWindowServices;
            // The span criterion goes to the selected OTDR and BDR measurements before the
            // bidirectional rebuild. The summary and marker tabs use the visible-or-flagged rule,
            // while the event tab is always updated. The graph and IOR range come last.
            foreach (IMeasurement measurement in ((IMeasurementSelectionService)MeasurementWindowService).SelectedMeasurements)
            {
                if (measurement.MeasurementType == EnumReportType.OTDR.ToString() || measurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    measurement.UpdateMeasurements(span);
                    currentMeasurementList.Add(measurement);
                }
            }
            Supporting_Classes.CreateBidirectionalMeasurements.SetSelectedMeasurements(currentMeasurementList, true, false);
            //To update Summary results when Span and Events results modified.
            resultWindowServices = ServiceRepository.ResultWindowServices;
            var summaryTabPage = (OtdrSummaryTabPage)resultWindowServices.GetTabPage(EnumTabPage.OtdrSummary.ToNameString());
            if (summaryTabPage != null)
            {
                if (resultWindowServices.SelectedTabPage is OtdrSummaryTabPage)
                {
                    summaryTabPage.UpdateTabPage(currentMeasurementList);
                }
                else
                {
                    summaryTabPage.IsUpdateRequired = true;
                }
            }

            //Refreshing the Event Tab
            var otdrEventTabPage = (EventTabPage)resultWindowServices.GetTabPage(EnumTabPage.OtdrEvents.ToNameString());
            otdrEventTabPage?.UpdateTabPage(currentMeasurementList);

            //Refresh the Marker tab page containg the Event Summary values
            var otdrMarkersTabPage = (OtdrMarkersTabPage)resultWindowServices.GetTabPage(EnumTabPage.OtdrMarker.ToNameString());
            if (otdrMarkersTabPage != null)
            {
                if (resultWindowServices.SelectedTabPage is OtdrMarkersTabPage)
                {
                    ShowMarkerTabPage(false);
                }
                else
                {
                    otdrMarkersTabPage.IsUpdateRequired = true;
                }
            }

            //updated for Main Dock been stayed window
            List<IMeasurement> otdrMeasurementList = new List<IMeasurement>();
            foreach (ITestFile otdrFile in ((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles)
            {
                if (otdrFile.FileType == EnumReportType.OTDR.ToString() || otdrFile.FileType == EnumReportType.BDR.ToString())
                {
                    otdrMeasurementList.AddRange(otdrFile.Measurements);
                }
            }
            ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).UpdateMeasurementWindowInfo(otdrMeasurementList, null);
            ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles);
            ServiceRepository.HaViewControllerService.UpdateGraph(true);
            PlugServices.CalculateMinMaxIor();
        }
        internal static string GetPulseWithUnit(Trace trace)
        {
            var unit = string.Empty;
            // The pulse in seconds times 1e9 gives nanoseconds. With baseline 0, 1000 ns or more
            // is shown in µs, so 1e-6 s gives "1 µs" and 2e-8 s gives "20 ns". Baseline 1 gives a
            // distance in m, and any other baseline gives the number followed by a space and no
            // unit. The trace must be a SinglePulseTrace.
            double selectedPulse = ((SinglePulseTrace)trace).Pulse * (Math.Pow(10, 9));
            if (OtdrProperties.CreateInstance().PulseBaseLine == 0)
            {
                if ((selectedPulse / 1000) >= 1)
                {
                    unit = "µs";
                    selectedPulse = selectedPulse / 1000;
                }
                else
                {
                    unit = "ns";
                }
            }
            else if (OtdrProperties.CreateInstance().PulseBaseLine == 1)
            {
                selectedPulse = OtdrBaseFileProcessing.ConvertPulseToDistance(selectedPulse);
                unit = "m";
            }
            return (selectedPulse + " " + unit);
        }

        /// <summary>
        /// This method is to set sorted selected measurements
        /// </summary>
        internal static void SetSelectedMeasurementsOrder()
        {
            // Sorts by fiber id, then moves the measurement matching the reference file and
            // reference measurement to index 0.
            try
            {
                var measurementManagementModel = MeasurementManagementModel.CreateInstance();
                OtdrBaseFileProcessing.SelectedMeasurements.Sort(new MeasurementSortByFiberId());
                if (ServiceRepository.FilesWindowServices.RefrenceFile != null && measurementManagementModel.ReferenceMeasurement != null)
                {
                    // Changing the list inside foreach is possible only because break follows at
                    // once; the List<T> enumerator throws on the next MoveNext after a change. A
                    // match needs the same file name as both the reference file and the reference
                    // measurement, plus the same displayed measurement id.
                    foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                    {
                        if (measurement.TestFile.FileName == ServiceRepository.FilesWindowServices.RefrenceFile.FileName && measurement.TestFile.FileName == measurementManagementModel.ReferenceMeasurement.TestFile.FileName
                            && measurement.MeasurementWindowInfo.MeasurementId.DisplayValue == measurementManagementModel.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue)
                        {
                            OtdrBaseFileProcessing.SelectedMeasurements.Remove(measurement);
                            OtdrBaseFileProcessing.SelectedMeasurements.Insert(0, measurement);
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions whose throwing method is named ThrowOrIgnoreBadComparer end the
                // method quietly. Every other exception is rethrown with its original stack.
                if (exception.TargetSite.Name.Equals("ThrowOrIgnoreBadComparer"))
                    return;
                else
                    throw;
            }
        }
        internal static Bitmap GetEventImage(string type)
        {
            // A type that contains the merged text gets the merge icon, and the other types need
            // an exact match. An unknown type returns null.
            Bitmap image = null;

            if (type.Contains(Otdr.Properties.Resource.Merged))
            {
                image = Resources.OTDR_Type_MergeEvent_Image;
            }
            else if (type == Otdr.Properties.Resource.LaunchLevel)
            {
                image = Resources.OTDR_Type_LaunchLevel_Image;
            }
            else if (type == Otdr.Properties.Resource.PositiveFault)
            {
                image = Resources.OTDR_Type_PositiveSplice_Image;
            }
            else if (type == Otdr.Properties.Resource.NonReflectiveFault)
            {
                image = Resources.OTDR_Type_NegativeSplice_Image;
            }
            else if (type == Otdr.Properties.Resource.Echo)
            {
                image = Resources.OTDR_Type_Echo_Image;
            }
            else if (type == Otdr.Properties.Resource.ReflectiveFault)
            {
                image = Resources.OTDR_Type_Reflective_Image;
            }
            else if (type == Otdr.Properties.Resource.EndOfAnalysis)
            {
                image = Resources.OTDR_Type_EndOfAnalysis_Image;
            }
            else if (type == Otdr.Properties.Resource.ContinuousFiber)
            {
                image = Resources.OTDR_Type_ContinuousFiber_Image;
            }
            else if (type == Otdr.Properties.Resource.Coupler)
            {
                image = Resources.OTDR_Type_Coupler_Image;
            }
            else if (type == Otdr.Properties.Resource.Splitter)
            {
                image = Resources.Image_Splitter;
            }

            return image;
        }

        /// <summary>
        /// This method to get first event for measurement
        /// </summary>
        /// <param name="measurement">measurement to get events</param>
        /// <returns>return first event</returns>
        internal static PhysicalEvent GetFirstVisibleEvent(IMeasurement measurement)
        {
            PhysicalEvent firstEvent = null;
            bool lastEventSkip, lastButOneEventSkip;
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out lastEventSkip, out lastButOneEventSkip, true, false);
            // OTDR measurements read the single events table, and other types read the A-to-B
            // table. The span bounds start at -1 and are filled by GetSpanStartAndSpanEndPosition.
            var eventData = measurement.MeasurementType == EnumReportType.OTDR.ToString() ? measurement.MeasurementResultData["Measurement Events Table"] : measurement.MeasurementResultData["Trace A To B Measurement Events Table"];
            int spanStart = -1, spanEnder = -1;
            OtdrBaseFileProcessing.GetSpanStartAndSpanEndPosition(ref spanStart, ref spanEnder, measurement);
            if (eventData != null)
            {
                for (int index = 0; index < eventData.Rows.Count; index++)
                {
                    var row = eventData.Rows[index];
                    var eventObject = row[EnumExportColumnField.Event.ToColumnField()];
                    var eventPos = (int)row[EnumExportColumnField.EventId.ToColumnField()];
                    // && binds tighter than ||, so OutsideSpan alone accepts the first row.
                    // Otherwise the event id must lie within the inclusive span. Example: with a
                    // span of 2 to 6 and rows with ids 1 and 2, the event with id 2 is returned.
                    if (OtdrPlugSettings.OutsideSpan || eventPos >= spanStart && eventPos <= spanEnder)
                    {
                        if (eventObject is BidirectionalPhysicalEvent biDirectionalEvent)
                        {
                            firstEvent = biDirectionalEvent;
                        }
                        else
                        {
                            firstEvent = (PhysicalEvent)eventObject;
                        }
                        break;
                    }
                }
            }
            return firstEvent;
        }
        internal static string GetMarkerGroupName()
        {
            // The default name is used with no main measurement or with an OTDR main trace. A BDR
            // main trace gets the A-to-B or B-to-A group name by TraceDirection.
            var groupName = Otdr.Properties.Resource.Markers;
            if (MeasurementManagementModel.CreateInstance().MainMeasurement != null && MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement != null)
            {
                if (MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementType == EnumReportType.OTDR.ToString())
                {
                    groupName = Otdr.Properties.Resource.Markers;
                }
                else if (MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementType == EnumReportType.BDR.ToString())
                {
                    groupName = MeasurementManagementModel.CreateInstance().MainMeasurement.TraceDirection == MeasurementDirection.BA ? "Trace B To A Markers Summary" : "Trace A To B Markers Summary";
                }
            }
            return groupName;
        }
        #region MarkerFeatures
        internal static bool DisplayMarker()
        {
            // Needs a main measurement and markers on. A non-bidirectional trace shows markers in
            // graph view. A bidirectional trace needs graph view, bidirectional details, an AB or
            // BA direction and at least one selected physical event.
            bool showMarker;
            if (MeasurementManagementModel.MainMeasurement != null && OtdrPlugSettings.Markers)
            {
                if (MeasurementManagementModel.MainMeasurement.TraceMeasurement.Direction == MeasurementDirection.Bidir)
                {
                    if (OtdrPlugSettings.GraphView && OtdrPlugSettings.BiDirectionalDetails)
                    {
                        if ((MeasurementManagementModel.MainMeasurement.TraceDirection == MeasurementDirection.AB ||
                            MeasurementManagementModel.MainMeasurement.TraceDirection == MeasurementDirection.BA) &&
                            MeasurementManagementModel.SelectedEventType == SelectedEventType.PhysicalEvent && MeasurementManagementModel.SelectedEvents != null && MeasurementManagementModel.SelectedEvents.Count > 0)
                        {
                            showMarker = true;
                        }
                        else
                        {
                            showMarker = false;
                        }
                    }
                    else
                    {
                        showMarker = false;
                    }
                }
                else
                {
                    showMarker = true && OtdrPlugSettings.GraphView;
                }
            }
            else
            {
                showMarker = false;
            }
            return showMarker;
        }
        #endregion

        #region Threshold Grid          
        internal static void CheckThresholdItems(ThresholdItemChangedEventArgs e, ThresholdGrid grdOtdrThresholds)
        {
            // The loss-type names are kept with warning at or below fail. Span length and span ORL
            // are kept the other way round.
            List<string> lossThresholdTypes = new List<string> { Otdr.Properties.Resource.SpliceLoss, Otdr.Properties.Resource.UniDirSpliceLoss, Otdr.Properties.Resource.BidirSpliceLoss, Otdr.Properties.Resource.ConnectorLoss, Otdr.Properties.Resource.UniDirConnectorLoss, Otdr.Properties.Resource.BidirConnectorLoss, Otdr.Properties.Resource.SplitterLoss, Otdr.Properties.Resource.ReflectanceThreshold, Otdr.Properties.Resource.SpanLoss, Otdr.Properties.Resource.FiberSectionAttenuation, Otdr.Properties.Resource.MinimumFiberSectionLength };

            ThresholdItemCollection grdThresholdItemCollection = grdOtdrThresholds.ThresholdItems;

            // These values live outside the loop, so an item with a null FailValue or WarningValue
            // reuses the previous item's parsed number. A failed TryParse sets it to 0.
            var grdFailThreshold = 0.0;
            var grdWarnThreshold = 0.0;
            foreach (var item in e.ThresholdItems)
            {
                if (item.FailValue != null) double.TryParse(item.FailValue.DisplayValue, out grdFailThreshold);
                if (item.WarningValue != null) double.TryParse(item.WarningValue.DisplayValue, out grdWarnThreshold);

                var thresholdValueTuple = (grdFailThreshold, grdWarnThreshold);
                if (item.Name == Otdr.Properties.Resource.SpanLength || item.Name == Otdr.Properties.Resource.SpanORL)
                {
                    SetGridValueForSpanLengthOrSpanOrl(e, thresholdValueTuple, grdThresholdItemCollection, item);
                }
                else if (lossThresholdTypes.Contains(item.Name))
                {
                    SetGridValueForLossTypes(e, thresholdValueTuple, grdThresholdItemCollection, item);
                }
            }
        }

        private static void SetGridValueForLossTypes(ThresholdItemChangedEventArgs e, (double grdFailThreshol, double grdWarnThreshold) thresholdValueTuple, ThresholdItemCollection grdThresholdItemCollection, ThresholdItem threshold)
        {
            switch (e.FieldChanged)
            {
                case ThresholdItemFieldChanged.FailOrFailMin:
                    UpdateThresholdForFail(thresholdValueTuple, grdThresholdItemCollection, threshold);
                    break;
                case ThresholdItemFieldChanged.WarningOrIsApplyMax:
                    UpdateThresholdForWarning(thresholdValueTuple, grdThresholdItemCollection, threshold);
                    break;
            }
        }

        private static void UpdateThresholdForWarning((double grdFailThreshol, double grdWarnThreshold) thresholdValueTuple, ThresholdItemCollection grdThresholdItemCollection, ThresholdItem threshold)
        {
            // For loss types a warning above the fail value lifts the fail value of the first
            // matching grid row, same wavelength and name, to the warning. Example: fail 0.3 and
            // warning 0.5 make the grid fail 0.5.
            if (!(thresholdValueTuple.grdWarnThreshold > thresholdValueTuple.grdFailThreshol)) return;

            foreach (var gridThreshold in grdThresholdItemCollection.Where(gridThreshold => threshold.WaveLength == gridThreshold.WaveLength && threshold.Name == gridThreshold.Name))
            {
                if (threshold.WarningValue == null) break;
                gridThreshold.FailValue.Value = threshold.WarningValue.Value;
                break;
            }
        }

        private static void UpdateThresholdForFail((double grdFailThreshol, double grdWarnThreshold) thresholdValueTuple, ThresholdItemCollection grdThresholdItemCollection,
            ThresholdItem threshold)
        {
            // A fail value below the warning lowers the first matching grid row's warning to it.
            // Example: fail 0.2 and warning 0.3 make the grid warning 0.2.
            if (!(thresholdValueTuple.grdFailThreshol < thresholdValueTuple.grdWarnThreshold)) return;

            foreach (var gridThreshold in grdThresholdItemCollection.Where(gridThreshold => threshold.WaveLength == gridThreshold.WaveLength && threshold.Name == gridThreshold.Name))
            {
                if (threshold.FailValue == null) break;
                gridThreshold.WarningValue.Value = threshold.FailValue.Value;
                break;
            }
        }

        private static void SetGridValueForSpanLengthOrSpanOrl(ThresholdItemChangedEventArgs e, (double grdFailThreshol, double grdWarnThreshold) thresholdValueTuple, ThresholdItemCollection grdThresholdItemCollection, ThresholdItem threshold)
        {
            switch (e.FieldChanged)
            {
                case ThresholdItemFieldChanged.FailOrFailMin:
                    UpdateSpanLengthOrlThresholdForFail(thresholdValueTuple, grdThresholdItemCollection, threshold);
                    break;
                case ThresholdItemFieldChanged.WarningOrIsApplyMax:
                    UpdateSpanLengthOrlThresholdForWarning(thresholdValueTuple, grdThresholdItemCollection, threshold);
                    break;
            }
        }

        private static void UpdateSpanLengthOrlThresholdForWarning((double grdFailThreshol, double grdWarnThreshold) thresholdValueTuple, ThresholdItemCollection grdThresholdItemCollection, ThresholdItem threshold)
        {
            // For span length or ORL, a warning below the fail value sets the fail value of every
            // matching grid row to the warning.
            if (!(thresholdValueTuple.grdWarnThreshold < thresholdValueTuple.grdFailThreshol)) return;

            foreach (var gridThreshold in grdThresholdItemCollection.Where(gridThreshold => threshold.WaveLength == gridThreshold.WaveLength && threshold.Name == gridThreshold.Name).Where(_ => threshold.WarningValue != null))
            {
                gridThreshold.FailValue.Value = threshold.WarningValue.Value;
            }
        }

        private static void UpdateSpanLengthOrlThresholdForFail((double grdFailThreshol, double grdWarnThreshold) thresholdValueTuple, ThresholdItemCollection grdThresholdItemCollection, ThresholdItem threshold)
        {
            // Goes on when the fail value exceeds the warning, or when the warning is NaN or
            // infinite. Every matching row's warning then takes the fail value. Example: fail 30
            // and warning 27 set the warning to 30.
            if (!(thresholdValueTuple.grdFailThreshol > thresholdValueTuple.grdWarnThreshold) && !double.IsNaN(thresholdValueTuple.grdWarnThreshold) && !double.IsInfinity(thresholdValueTuple.grdWarnThreshold)) return;

            foreach (var gridThreshold in grdThresholdItemCollection.Where(gridThreshold => threshold.WaveLength == gridThreshold.WaveLength && threshold.Name == gridThreshold.Name).Where(_ => threshold.FailValue != null))
            {
                gridThreshold.WarningValue.Value = threshold.FailValue.Value;
            }
        }

        internal static void DisableForSpliceAndConnectorLoss(ThresholdGrid grdOtdrThresholds)
        {
            // Each flag records whether at least one selected measurement is of that kind.
            bool isOnlyOtdrMes = false;
            bool isOnlyBdrMes = false;

            foreach (IMeasurement measurement in ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements)
            {
                if (measurement is OtdrMeasurement)
                {
                    isOnlyOtdrMes = true;
                }
                if (measurement is BidirectionalMeasurement)
                {
                    isOnlyBdrMes = true;
                }
            }

            SetOtdrThresholdGridDisable(grdOtdrThresholds, isOnlyOtdrMes, isOnlyBdrMes);
        }

        private static void SetOtdrThresholdGridDisable(ThresholdGrid grdOtdrThresholds, bool isOnlyOtdrMes, bool isOnlyBdrMes)
        {
            // Only single-direction selections disable rows 2 and 4, and only bidirectional ones
            // disable rows 1 and 3. A mixed or empty selection leaves every row enabled.
            if (isOnlyOtdrMes)
            {
                if (!isOnlyBdrMes)
                {
                    grdOtdrThresholds.SetRowDisabled(2);
                    grdOtdrThresholds.SetRowDisabled(4);
                }
            }
            else if (isOnlyBdrMes)
            {
                grdOtdrThresholds.SetRowDisabled(1);
                grdOtdrThresholds.SetRowDisabled(3);
            }
        }

        #endregion

        internal static void EnableDisableMinimumSectionLength(ThresholdItemCollection thresholdItems, ThresholdGrid grdOtdrThresholds)
        {
            try
            {
                // The group is enabled only when the first item is the fiber-section attenuation
                // threshold. Nothing is ever disabled here, and exceptions are swallowed.
                if (thresholdItems != null && thresholdItems.Count > 0 && thresholdItems[0].Name == Otdr.Properties.Resource.FiberSectionAttenuation)
                {
                    grdOtdrThresholds.grpMinimumSectionLength.Enabled = true;
                }
            }
            catch (Exception)
            { }
        }

        internal static void EnableDisableMinimumSectionLength(ThresholdGrid grdOtdrThresholds)
        {
            // With thresholds taken from the file, the group is disabled when any fiber-section
            // attenuation item is not applied. A null item list leaves it untouched. Without
            // thresholds from the file it is disabled.
            bool enableFlag = true;

            if (OtdrProperties.UseCalculationThresholdsFromFile)
            {
                if (grdOtdrThresholds.ThresholdItems != null)
                {
                    if (grdOtdrThresholds.ThresholdItems.Count > 0)
                    {
                        if(grdOtdrThresholds.ThresholdItems.Any(item => item.Name == Otdr.Properties.Resource.FiberSectionAttenuation && !System.Convert.ToBoolean(item.IsApply.Value)))
                        {
                            enableFlag = false;
                        }
                    }
                    
                    grdOtdrThresholds.grpMinimumSectionLength.Enabled = enableFlag;
                }
            }
            else
            {
                grdOtdrThresholds.grpMinimumSectionLength.Enabled = false;
            }          
        }

        public static string GetWavelengthForMeasurement(IMeasurement measurement)
        {
            string wavelengthValue;
            // A single-pulse trace is formatted directly, and an OLM measurement uses its first
            // trace. Other reader objects give an empty string.
            switch (measurement.MeasurementReaderObject)
            {
                case SinglePulseTrace singleTrace:
                    wavelengthValue = FormatWavelength(singleTrace);
                    break;
                case Ralsanex.Olm.OlmMeasurement olmMeasurement:
                {
                    wavelengthValue = FormatWavelength(olmMeasurement.SinglePulseTraces[0]);
                    break;
                }
                default:
                    wavelengthValue = string.Empty;
                    break;
            }
            return wavelengthValue;
        }

        public static string FormatWavelength(SinglePulseTrace singleTrace)
        {
            // Non-DWDM traces go through the current formatter, while DWDM traces use the real
            // wavelength from the trace.
            return !OtdrOlm.OtdrOlmSummaryInformation.IsDwdmMeasure(singleTrace) ? OtdrFormatter.CurrentFormatter.FormatWavelength((double)singleTrace.Wavelength) : OtdrBaseFileProcessing.GetRealWavelength((Trace)singleTrace);
        }
    }
}
