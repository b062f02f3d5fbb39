/*
 * Holds one shared set of context-menu items for the OTDR views and keeps their check states, the
 * persisted plug settings and the ribbon buttons in step. The static field builds the single
 * instance when the type is first used, and GetInstance hands it out. The constructor reads each
 * item's starting state from settings and wires its handler. Switching between the linear and
 * graphic views runs through CableViewAndFiberView_CheckedChanged, which calls ViewEnableState to
 * keep exactly one view selected and save it, then redraws the graph, rebuilds markers and
 * re-enables toolbar, ribbon and menu items. The reference-file item needs ShowReferenceFileMenu
 * to be called first, so that its Tag holds the measure and its text shows whether the next click
 * sets or clears the reference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.Otdr;
using OtdrAxsMeasurement = Ralsanex.FastReporter.Otdr.AXS.AxsMeasurement;
using OtdrBaseFileProcessing = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing;
using OtdrResource = Ralsanex.FastReporter.Otdr.Properties.Resource;
using Ralsanex.Umm;
using IMeasurement = Ralsanex.FastReporter.ContractLayer.IMeasurement;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// The constructor is private, so the static field below holds the only instance, and callers
    /// reach it through GetInstance.
    /// </summary>
    internal class OtdrCommonViewContextMenu
    {
        /// <summary>
        /// These setters replace the backing field only. The constructor attached the handlers to
        /// the items it created, so an item assigned here carries none of them.
        /// </summary>
        public ToolStripMenuItem DisplayCableViewSection
        {
            get { return displayCableViewSection; }
            set { displayCableViewSection = value; }
        }

        public ToolStripMenuItem OutSideSpanItem
        {
            get { return outSideSpanItem; }
            set { outSideSpanItem = value; }
        }

        public ToolStripMenuItem ViewSectionLength
        {
            get { return viewSectionLength; }
            set { viewSectionLength = value; }
        }

        public ToolStripMenuItem FiberView
        {
            get { return fiberView; }
            set { fiberView = value; }
        }

        public ToolStripMenuItem GraphView
        {
            get { return graphView; }
            set { graphView = value; }
        }

        public ToolStripMenuItem MenuVirtualBdr
        {
            get { return menuVirtualBdr; }
            set { menuVirtualBdr = value; }
        }

        /// <summary>
        /// The captions matter beyond display. ViewEnableState tells the graphic and linear items
        /// apart by comparing sender.ToString(), which returns the item's Text, against these same
        /// resource strings.
        /// </summary>
        private ToolStripMenuItem fiberView = new ToolStripMenuItem(OtdrResource.LinearView);
        private ToolStripMenuItem graphView = new ToolStripMenuItem(OtdrResource.GraphicView);
        private ToolStripMenuItem menuVirtualBdr = new ToolStripMenuItem(OtdrResource.Menu_VirtualBDR);
        private ToolStripMenuItem viewSectionLength = new ToolStripMenuItem(OtdrResource.ViewSectionLength);
        private ToolStripMenuItem displayCableViewSection = new ToolStripMenuItem(OtdrResource.DisplayCableViewSection);

        internal ToolStripMenuItem CopyMenuItem = new ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("Copy"));
        internal ToolStripMenuItem ReferenceFileMenuItem = new ToolStripMenuItem(OtdrResource.Menu_Text_SetAsRefrence);
        internal ToolStripMenuItem MenuSmartTemplate = new ToolStripMenuItem(OtdrResource.Menu_Text_Smart_Template);
        private ToolStripMenuItem outSideSpanItem = new ToolStripMenuItem(OtdrResource.OutsideSpan);

        /// <summary>
        /// This initialiser runs once, on first use of the type, so the constructor reads the
        /// settings at that moment.
        /// </summary>
        private static OtdrCommonViewContextMenu cableViewContextMenu = new OtdrCommonViewContextMenu();

        private OtdrCommonViewContextMenu()
        {
            CopyMenuItem.Click += CopyMenuItem_Click;

            // The item stays hidden until ShowReferenceFileMenu shows it and stores the measure in
            // its Tag.
            ReferenceFileMenuItem.Visible = false;
            ReferenceFileMenuItem.Click += ReferenceFileMenuItem_Click;

            // Checked is set before the handler is attached, so seeding the state from settings
            // does not run the view-switch logic.
            fiberView.Checked = OtdrPlugSettings.Default.FiberView;
            // With CheckOnClick, a click flips Checked and raises CheckedChanged, which is why
            // these items react to CheckedChanged instead of Click.
            fiberView.CheckOnClick = true;
            fiberView.CheckedChanged += CableViewAndFiberView_CheckedChanged;

            graphView.Checked = OtdrPlugSettings.Default.GraphView;
            graphView.CheckOnClick = true;
            graphView.CheckedChanged += CableViewAndFiberView_CheckedChanged;

            menuVirtualBdr.Checked = OtdrPlugSettings.Default.DisplayVirtualBDR;
            menuVirtualBdr.CheckOnClick = true;
            menuVirtualBdr.CheckedChanged += menuVirtualBDR_CheckedChanged;

            viewSectionLength.Checked = OtdrPlugSettings.Default.ViewSectionLength;
            viewSectionLength.CheckOnClick = true;
            viewSectionLength.CheckedChanged += ViewSectionLength_CheckedChanged;

            displayCableViewSection.Checked = OtdrPlugSettings.Default.DisplayCablePartSection;
            displayCableViewSection.CheckOnClick = true;
            displayCableViewSection.CheckedChanged += DisplayCablePartSection_CheckedChanged;
            outSideSpanItem.CheckOnClick = true;
            outSideSpanItem.Name = "Outside Span";
            // Unlike the items above, this one is seeded from OtdrFileProcessing.OtdrPlugSettings
            // and not from OtdrPlugSettings.Default.
            outSideSpanItem.Checked = OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;
            outSideSpanItem.Click += outSideSpanItem_Click;

            // This only captures the value at construction. CableViewAndFiberView_CheckedChanged
            // reads it again on each view switch.
            MenuSmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
            MenuSmartTemplate.Click += MenuSmartTemplate_Click;
        }

        /// <summary>
        /// The item's current text decides the action. The set-as-reference caption sets the
        /// reference, unless the product is in trial mode, in which case an activation dialog
        /// appears and nothing else happens. Any other caption clears the reference in both the
        /// measurement model and the files window, then restores the set caption.
        /// </summary>
        private void ReferenceFileMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem refMenu = sender as ToolStripMenuItem;
            if (refMenu.Text == OtdrResource.Menu_Text_SetAsRefrence)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial)
                {
                    new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                    return;
                }
                else
                {
                    // The Tag was filled by ShowReferenceFileMenu. If it holds no IMeasure, the
                    // cast yields null and no selected measurement will match it.
                    IMeasure measure = refMenu.Tag as IMeasure;
                    SetMeasurementAsReference(measure);
                }
            }
            else
            {
                MeasurementManagementModel.CreateInstance().SetReferenceMeasurement(null, true);
                ServiceRepository.FilesWindowServices.RefrenceFile = null;
                ReferenceFileMenuItem.Text = OtdrResource.Menu_Text_SetAsRefrence;
            }
        }

        /// <summary>
        /// Finds the IMeasurement whose reader object is the same instance as measure. It searches
        /// the measurement window's selection first, then OtdrBaseFileProcessing's selection. If
        /// neither has a match, nothing changes.
        /// </summary>
        private void SetMeasurementAsReference(IMeasure measure)
        {
            IMeasurement selectedMeasurement = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.FirstOrDefault(m => m.MeasurementReaderObject == measure);
            if (selectedMeasurement == null)
            {
                selectedMeasurement = OtdrBaseFileProcessing.SelectedMeasurements.FirstOrDefault(m => m.MeasurementReaderObject == measure);
            }

            if (selectedMeasurement != null)
            {
                // The reference file is replaced when none is set or when its file name differs. A
                // file with the same name keeps the existing object.
                if (ServiceRepository.FilesWindowServices.RefrenceFile == null)
                {
                    ServiceRepository.FilesWindowServices.RefrenceFile = selectedMeasurement.TestFile;
                }
                else if (ServiceRepository.FilesWindowServices.RefrenceFile != null && ServiceRepository.FilesWindowServices.RefrenceFile.FileName != selectedMeasurement.TestFile.FileName)
                {
                    ServiceRepository.FilesWindowServices.RefrenceFile = selectedMeasurement.TestFile;
                }

                // OTDR measurements become the reference as they are. BDR files are reduced to
                // their average measurement. Any other type updates the reference file but not the
                // model.
                if (selectedMeasurement.TestFile.FileType == "OTDR")
                {
                    MeasurementManagementModel.CreateInstance().SetReferenceMeasurement(selectedMeasurement, true);
                }
                else if (selectedMeasurement.TestFile.FileType == "BDR")
                {
                    // This reads RefrenceFile, which the steps above have just pointed at the
                    // measurement's file, or at a file with the same name.
                    MeasurementManagementModel.CreateInstance().SetReferenceMeasurement(OtdrBaseFileProcessing.GetAverageMeasurementFromBdrFile(ServiceRepository.FilesWindowServices.RefrenceFile), true);
                }
            }
        }

        /// <summary>
        /// Call this before the menu opens. It stores the measure that a later click will use and
        /// sets the caption to either set or clear.
        /// </summary>
        internal void ShowReferenceFileMenu(IMeasure measurement)
        {
            ReferenceFileMenuItem.Visible = true;
            ReferenceFileMenuItem.Tag = measurement;
            SetRefernceFileMenuText(measurement);
        }

        internal void HideReferenceFileMenu()
        {
            ReferenceFileMenuItem.Visible = false;
        }

        private void SetRefernceFileMenuText(IMeasure measurement)
        {
            ITestFile refTestFile = ServiceRepository.FilesWindowServices.RefrenceFile;
            // The clear caption appears only when the reference file is OTDR or BDR, and one of
            // its OTDR or BDR measurements has a reader object that is the very same object as
            // measurement. A null measurement, or no reference file, gives the set caption.
            if (refTestFile != null && (refTestFile.FileType == "OTDR" || refTestFile.FileType == "BDR"))
            {
                IEnumerable<object> measurementFromRefFile = refTestFile.Measurements.Where(m => m.MeasurementType == "OTDR" || m.MeasurementType == "BDR").Select(m => m.MeasurementReaderObject);
                if (measurement != null && measurementFromRefFile.Any(m => m == measurement))
                {
                    ReferenceFileMenuItem.Text = OtdrResource.ClearReferenceFile;
                }
                else
                {
                    ReferenceFileMenuItem.Text = OtdrResource.Menu_Text_SetAsRefrence;
                }
            }
            else
            {
                ReferenceFileMenuItem.Text = OtdrResource.Menu_Text_SetAsRefrence;
            }
        }

        private void MenuSmartTemplate_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.ApplySmartTemplate();
        }

        /// <summary>
        /// The new state is written to both the file-processing settings and the IOtdrPlugSetting
        /// service. Views refresh only when the selection consists solely of OTDR or BDR data.
        /// </summary>
        private void menuVirtualBDR_CheckedChanged(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.DisplayVirtualBDR = menuVirtualBdr.Checked;
            ServiceRepository.GetService<IOtdrPlugSetting>().DisplayVirtualBdr = menuVirtualBdr.Checked;
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
            {
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// Copies the current graph's image to the clipboard. A null image leaves the clipboard
        /// unchanged.
        /// </summary>
        private static void CopyMenuItem_Click(object sender, EventArgs e)
        {
            OtdrGraphFactory graph = OtdrGraphFactory.GetInstance();
            Image img = graph.GetGraph(false).GetImage();
            if (img != null)
            {
                Clipboard.SetImage(img);
            }
        }

        /// <summary>
        /// This method displays the Graphical OTDR view or the Optical Fiber View of Otdr
        /// </summary>
        public void CableViewAndFiberView_CheckedChanged(object sender, EventArgs e)
        {
            // The view change can alter whether the smart template applies, so the item's enabled
            // state is read again here.
            MenuSmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
            // For selections that are not purely OTDR or BDR, only the check states and settings
            // are synchronised. No graph work is done.
            bool otdrBdrFileType = OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType);
            if (otdrBdrFileType)
            {
                OtdrGraphFactory graph = OtdrGraphFactory.GetInstance();

                // The current graph is cleared before the switch, so the new view starts from an
                // empty canvas.
                if (graph.GetGraph(false) != null)
                {
                    graph.GetGraph(false).Clear();
                }

                // This runs first so that the GraphView and FiberView settings already hold the
                // new choice when the ribbon and toolbar code below reads them. Setting the other
                // item's Checked inside ViewEnableState raises this handler again for that item,
                // so one click runs this method twice, once nested.
                ViewEnableState(sender);

                // Marker groups are rebuilt from the main measurement's trace, unless any selected
                // measurement is an AXS measurement.
                if (!ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is OtdrAxsMeasurement))
                {
                    OtdrMarkersTabPage.BuildMarkerGroups(MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement);
                }
                // Of the two runs caused by one click, only the run for the item that is now
                // checked redraws the graph and repositions the markers.
                if ((sender as ToolStripMenuItem).Checked)
                {
                    ServiceRepository.HaViewControllerService.UpdateGraph(false);
                    OtdrSingleDirectionGraph otdrSingleDirectionGraph = graph.GetGraph(false) as OtdrSingleDirectionGraph;
                    if (otdrSingleDirectionGraph != null)
                    {
                        otdrSingleDirectionGraph.GetEventMarkerPosition();
                        OtdrSingleDirectionGraph.CreateInstance().ShowMarkers();
                        MeasurementManagementModel.CreateInstance().SetToolbarItemsState();
                    }
                }

                // Markers is assumed when the factory does not implement IEditFeatures. This is a
                // flag test, so an EditableType of Markers plus Thresholds enables both home-tab
                // groups. Nothing is disabled here.
                EditableFeatureType editFeatureType = EditableFeatureType.Markers;
                if (graph is IEditFeatures)
                {
                    editFeatureType = (graph as IEditFeatures).EditableType;
                }

                EnableDisableMenubarToolbar();

                if ((editFeatureType & EditableFeatureType.Markers) == EditableFeatureType.Markers)
                {
                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Markers, true);
                }
                if ((editFeatureType & EditableFeatureType.Thresholds) == EditableFeatureType.Thresholds)
                {
                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Thresholds, true);
                }

                // The ribbon toggles mirror the settings. Graphic view disables the add-event
                // button, and linear view disposes the modify markers.
                PlugServices.OtdrRibbon.ribBtnOTDRGraphicView.Checked = OtdrFileProcessing.OtdrPlugSettings.GraphView;
                PlugServices.OtdrRibbon.ribBtnOTDRLinearView.Checked = OtdrFileProcessing.OtdrPlugSettings.FiberView;
                if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
                {
                    PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = false;
                }
                else if (OtdrFileProcessing.OtdrPlugSettings.FiberView)
                {
                    MeasurementManagementModel.CreateInstance().DisposeModifyMarkers();
                }

                PlugServices.OtdrRibbon.SetDefaultSetting();
            }
            else
            {
                ViewEnableState(sender);
            }
        }

        /// <summary>
        /// Refreshes the zoom items, the add-event items, the view toolbar and the Y-spacing
        /// toolbar, all from the current view settings.
        /// </summary>
        private void EnableDisableMenubarToolbar()
        {
            EnableDisableZoomMenuItem();
            EnableDisableMeasurementWindowMenuItems();
            OtdrFileProcessing.EnableDisableViewToolbarMenuItems();
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableYSpacingToolBar();
        }

        /// <summary>
        /// Brings the two check marks in line with settings that changed elsewhere. The handler is
        /// detached around each assignment so that syncing the check mark does not start another
        /// view switch.
        /// </summary>
        internal void ManageViewChange()
        {
            EnableDisableMenubarToolbar();
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableYSpacingToolBar();

            fiberView.CheckedChanged -= CableViewAndFiberView_CheckedChanged;
            fiberView.Checked = OtdrFileProcessing.OtdrPlugSettings.FiberView;
            fiberView.CheckedChanged += CableViewAndFiberView_CheckedChanged;

            graphView.CheckedChanged -= CableViewAndFiberView_CheckedChanged;
            graphView.Checked = OtdrFileProcessing.OtdrPlugSettings.GraphView;
            graphView.CheckedChanged += CableViewAndFiberView_CheckedChanged;
        }

        /// <summary>
        /// Disables or enables the Zoom menu
        /// </summary>
        private void EnableDisableZoomMenuItem()
        {
            // Looks among the container items for the control named zoomToolStripMenuItem, treats
            // it as a ToolStrip, and enables it and its buttons only while the graphic view is
            // active.
            if (ServiceRepository.HaViewControllerService.ToolStripContainerItemList != null)
            {
                foreach (var obj in ServiceRepository.HaViewControllerService.ToolStripContainerItemList)
                {
                    if (obj is Control)
                    {
                        Control control = obj as Control;
                        if (control.Name == "zoomToolStripMenuItem")
                        {
                            control.Enabled = OtdrFileProcessing.OtdrPlugSettings.GraphView;
                            foreach (var item in (control as ToolStrip).Items)
                            {
                                (item as ToolStripButton).Enabled = OtdrFileProcessing.OtdrPlugSettings.GraphView;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Persists the new state, mirrors it on the ribbon button, saves, and refreshes the
        /// section lengths in both the linear view and the AXS fiber view.
        /// </summary>
        private void ViewSectionLength_CheckedChanged(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength = viewSectionLength.Checked;
            PlugServices.OtdrRibbon.ribBtnOTDRSectionLength.Checked = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength;
            OtdrFileProcessing.OtdrPlugSettings.Save();
            OtdrLinearView.GetOtdrGraphInstance().ShowSectionLength();
            OtdrAxsFiberView.GetOtdrGraphInstance().UpdateShowSectionLength();
        }

        /// <summary>
        /// Follows the same pattern as section length, but only the linear view is refreshed.
        /// </summary>
        private void DisplayCablePartSection_CheckedChanged(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection = displayCableViewSection.Checked;
            PlugServices.OtdrRibbon.ribBtnOTDRDisplayCableView.Checked = OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection;
            OtdrFileProcessing.OtdrPlugSettings.Save();
            OtdrLinearView.GetOtdrGraphInstance().ShowCablePartSection();
        }

        /// <summary>
        /// Resolves the view from whichever item changed, so exactly one of the two views ends up
        /// on. For example, unchecking the graphic item turns FiberView on and checks the linear
        /// item, so both can never be off together. A sender matching neither caption changes
        /// nothing, and settings are saved in every case.
        /// </summary>
        internal void ViewEnableState(object sender)
        {
            if (sender.ToString() == OtdrResource.GraphicView)
            {
                if (graphView.Checked)
                {
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = false;
                    fiberView.Checked = false;

                    OtdrFileProcessing.OtdrPlugSettings.GraphView = true;
                    graphView.Checked = true;
                }
                else
                {
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = true;
                    fiberView.Checked = true;

                    OtdrFileProcessing.OtdrPlugSettings.GraphView = false;
                    graphView.Checked = false;
                }
            }
            else if (sender.ToString() == OtdrResource.LinearView)
            {
                if (fiberView.Checked)
                {
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = true;
                    fiberView.Checked = true;

                    OtdrFileProcessing.OtdrPlugSettings.GraphView = false;
                    graphView.Checked = false;
                }
                else
                {
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = false;
                    fiberView.Checked = false;

                    OtdrFileProcessing.OtdrPlugSettings.GraphView = true;
                    graphView.Checked = true;
                }
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }

        internal void EnableDisableMeasurementWindowMenuItems()
        {
            IMeasurementWindowServices measurementWindow = ServiceRepository.MeasurementWindowServices;

            // The add-event ribbon buttons are enabled only when the graphic view is active, the
            // main trace's measurement type is OTDR, and the Markers setting is on.
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView
                    && MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementType == "OTDR"
                        && OtdrFileProcessing.OtdrPlugSettings.Markers && OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {

                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = true;
                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = true;
            }
            else
            {
                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = false;
            }

            // Only the dock context-menu items named AddEventwithAllMarkers or AddEventMarkerA are
            // touched. They follow the same rule as the ribbon buttons above.
            foreach (ToolStripItem item in measurementWindow.DockWindowContextMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    if (item.Name == "AddEventwithAllMarkers" || item.Name == "AddEventMarkerA")
                    {
                        #region Add Event menus

                        if (OtdrFileProcessing.OtdrPlugSettings.GraphView
                            && MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementType == "OTDR"
                                && OtdrFileProcessing.OtdrPlugSettings.Markers && OtdrFileProcessing.OtdrPlugSettings.GraphView)
                        {
                            item.Enabled = true;
                            continue;
                        }
                        else
                        {
                            item.Enabled = false;
                        }

                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// This uses Click instead of CheckedChanged. With CheckOnClick, Checked has already
        /// flipped by the time Click is raised, so sender.Checked is the new state.
        /// </summary>
        private void outSideSpanItem_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.OutsideSpan = ((ToolStripMenuItem)sender).Checked;
            ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan = ((ToolStripMenuItem)sender).Checked;
            PlugServices.OtdrRibbon.ribBtnOTDROutsideSpans.Checked = OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;
            OtdrFileProcessing.OtdrPlugSettings.Save();

            (OtdrGraphFactory.GetInstance().GetGraph(false) as IOtdrGraph)?.DrawGraph(false);
            EventGrid.CreateInstance().SetOutsideSpans();

            OtdrBaseFileProcessing.UpdateMeasurementWindowForOptionalColumns();
        }

        /// <summary>
        /// Returns the single instance built by the static initialiser, so every caller shares the
        /// same menu items and their state.
        /// </summary>
        internal static OtdrCommonViewContextMenu GetInstance()
        {
            return cableViewContextMenu;
        }
    }
}
