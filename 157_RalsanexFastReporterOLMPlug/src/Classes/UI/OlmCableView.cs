/*
 * Hosts a link view that draws the elements and fiber sections of the selected OLM measurements,
 * and connects it to the shared context menu, the element-and-section grid and the result window
 * tab page. One instance is kept through GetOlmGraphInstance, and the constructor registers it in
 * FastReporterHaService so other code can look it up. UpdateLinkView builds a target
 * multi-measurement through TargetMeasurementUtility, stores it in the static TargetMeasurements,
 * pushes it into the link view and then refreshes the tab page and grid; Close clears that shared
 * state. Selection, key and focus events from the link view are forwarded to the context menu and
 * to ElementSectionManagementModel. Context-menu and distance-unit handlers are always removed
 * before they are added, so each handler stays attached only once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Common.UI.Controls.Extensions;
using Ralsanex.Common.UI.Controls.NestedControls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using IElement = Ralsanex.FastReporter.LinkViewData.Interfaces.IElement;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    /// <summary>
    /// Implements IOlmGraph for the cable (link) view; the four thin panels form a border that
    /// turns dark blue while the link view has been clicked and turns white again when focus
    /// leaves.
    /// </summary>
    internal class OlmCableView : UserControl, IOlmGraph
    {
        #region Variables

        /// <summary>
        /// Set to false at the start of each UpdateLinkView and to true once elements have been
        /// pushed into the link view; the value is passed to the context menu when it clears its
        /// selected items.
        /// </summary>
        public bool IsGraphAvailable { get; set; }

        /// <summary>
        /// Win32 WM_PARENTNOTIFY, which a parent window receives when one of its child windows gets
        /// a mouse button press; WndProc compares WParam with the two button messages below.
        /// </summary>
        private const int WM_PARENTNOTIFY = 0x210;
        private static readonly IntPtr WmLbuttondown = new IntPtr(0x0201);
        private static readonly IntPtr WmRbuttondown = new IntPtr(0x0204);

        #endregion

        #region Ctor

        /// <summary>
        /// Emptied in Close.
        /// </summary>
        private readonly List<MeasurementPair> pairs = new List<MeasurementPair>();
        internal ToolStripSeparator ToolStripSeparator = new ToolStripSeparator();
        /// <summary>
        /// Its check state mirrors Settings.Default.ViewSection and switches the fiber sections of
        /// the link view on and off.
        /// </summary>
        private readonly ToolStripMenuItem viewSectionMenuItem = new ToolStripMenuItem(Ralsanex.FastReporter.iOLM.Properties.Resources.ViewSection);
        /// <summary>
        /// Shared context menu instance, taken once when the field is initialised and used by every
        /// selection handler below.
        /// </summary>
        private readonly OlmCommonViewContextMenu contextMenu = OlmCommonViewContextMenu.GetOlmGraphInstance();

        /// <summary>
        /// Changed only through SetEditableTypeValue; starts as View.
        /// </summary>
        public EditableFeatureType EditableType { get; private set; } = EditableFeatureType.View;
        private LinkView linkCableView;
        private ElementSectionManagementModel elementSectionManagmentModel;
        /// <summary>
        /// True after a left click inside the control (see WndProc) and false after a Leave, so
        /// focus is only given back to the link view when the user was working in it.
        /// </summary>
        private bool isLinkViewSelected;
        /// <summary>
        /// Backing field for GetOlmGraphInstance.
        /// </summary>
        private static OlmCableView olmGraphInstance;
        private bool isLimitedVersionOfFr;
        private IContainer components;
        private NestedPanel panel1;
        private NestedPanel panel2;
        private NestedPanel panel3;
        private NestedPanel panel4;
        private NestedTableLayoutPanel tableLayoutPanel1;
        private NestedPanel upperPanel;
        private NestedPanel lowerPanel;

        /// <summary>
        /// Builds a new control when none exists or when the previous one was disposed; the new
        /// instance replaces the old one in the service locator through the constructor.
        /// </summary>
        internal static OlmCableView GetOlmGraphInstance()
        {
            if (olmGraphInstance == null || olmGraphInstance.IsDisposed)
            {
                olmGraphInstance = new OlmCableView();
            }

            return olmGraphInstance;
        }

        private OlmCableView()
        {
            InitializeComponent();
            // Falls back to false when the application setting service is not registered.
            isLimitedVersionOfFr = FastReporterHaService.GetService<IApplicationSetting>()?.HideRestrictedFunctionalities ?? false;            
            // InitializeComponent must run first, because CreateLinkView places the link view in
            // tableLayoutPanel1.
            CreateLinkView();            
            upperPanel.Leave += linkView_Leave;
            lowerPanel.Leave += linkView_Leave;
            viewSectionMenuItem.Checked = Settings.Default.ViewSection;
            viewSectionMenuItem.CheckOnClick = true;
            viewSectionMenuItem.CheckedChanged += viewSectionMenuItem_CheckedChanged;
            ParentChanged += OLMGraphMultipleMeasurements_ParentChanged;
            if (ApplicationSetting != null)
            {
                ApplicationSetting.DistanceUnitChanged += ApplicationSetting_DistanceUnitChanged;
            }

            UnregisterEvents();
            RegisterEvents();
            // Drops any earlier registration so that GetService<OlmCableView> returns this
            // instance.
            if (FastReporterHaService.GetService<OlmCableView>() != null)
            {
                FastReporterHaService.RemoveService<OlmCableView>();
            }

            FastReporterHaService.AddService(this, typeof(OlmCableView));
            elementSectionManagmentModel = ElementSectionManagementModel.CreateInstance();
        }

        /// <summary>
        /// Can be called again to rebuild the view: the old link view first loses its handlers, so
        /// it no longer calls into this control, and is then cleared and disposed before a new one
        /// is created.
        /// </summary>
        internal void CreateLinkView()
        {
            if (linkCableView != null)
            {
                linkCableView.LinkedElementSelected -= linkView_LinkedElementSelected;
                linkCableView.FiberSectionSelected -= linkView_FiberSectionSelected;
                linkCableView.LinkViewDeleteKeyPressed -= linkView_LinkViewDeleteKeyPressed;
                linkCableView.Leave -= linkView_Leave;
                linkCableView.LinkViewEnter -= linkView_LinkViewEnter;
                linkCableView.LinkViewKeyPressed -= linkView_LinkViewKeyPressed;
                linkCableView.Clear();
                linkCableView.Dispose();
            }

            // Removes every child of the table, including upperPanel and lowerPanel, before the
            // new link view is added.
            if (tableLayoutPanel1.Controls.Count > 0)
            {
                tableLayoutPanel1.Controls.Clear();
            }

            // Starting settings for several measurements; SetGraphMode switches the display
            // options again on every update, depending on how many measurements are selected.
            linkCableView = new LinkView()
            {
                SameDistanceBetweenElements = false,
                ScrollingSupported = true,
                ShowElementNumber = true,
                ShowElementOccurence = true,
                LinkDetailsViewVisible = false,
                FiberSectionEnabled = true,
                ElementSelectionPixelRangeOverView = 3,
                DisplayLinkElementSectionLength = false,
                DisplayScrollBar = true,
                ShowLinkElementTooltip = true,
                FocusColorRequired = false,
                DistanceUnit = ReportSettings.DistanceUnit,
                LeftNavigationPanelWidth = 70,
                RightNavigationPanelWidth = 50,
                ShowNavigationButtons = false
            };
            linkCableView.Dock = DockStyle.Fill;
            linkCableView.LinkedElementSelected += linkView_LinkedElementSelected;
            linkCableView.FiberSectionSelected += linkView_FiberSectionSelected;
            linkCableView.LinkViewDeleteKeyPressed += linkView_LinkViewDeleteKeyPressed;
            linkCableView.Leave += linkView_Leave;
            linkCableView.LinkViewEnter += linkView_LinkViewEnter;
            linkCableView.LinkViewKeyPressed += linkView_LinkViewKeyPressed;
            // Column 0, row 1 is the middle table row, which has an absolute height of 200 pixels
            // between the two percentage rows.
            tableLayoutPanel1.Controls.Add(linkCableView, 0, 1);
            this.MinimumSize = new Size(400, 200);
            // Takes the width of the view controller service, or 0 when that service is missing.
            this.Width = HaViewControllerService?.Width ?? 0;
        }

        #endregion
        #region Context Menu Option

        /// <summary>
        /// Returns keyboard focus to the link view after the graph context menu closes, but only if
        /// the user had clicked into it.
        /// </summary>
        private void GraphContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (isLinkViewSelected)
            {
                linkCableView.SetFocus();
            }
        }

        private void GraphContextMenu_Opened(object sender, EventArgs e)
        {
            contextMenu.OpenCableViewContextMenu(sender);
        }

        /// <summary>
        /// Saves the new state to the user settings right away, so it is used as the starting value
        /// the next time a control is built.
        /// </summary>
        private void viewSectionMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            linkCableView.FiberSectionEnabled = viewSectionMenuItem.Checked;
            Settings.Default.ViewSection = viewSectionMenuItem.Checked;
            Settings.Default.Save();
            // The && conditions run from left to right, so CreateTabPage is only called when the
            // file type allows it and a main measurement exists; the details tab is refreshed only
            // when a tab page comes back.
            if (OlmFileProcessing.IsOnlyOlmOrBdrType() && elementSectionManagmentModel.MainMeasurement != null &&
                ElementAndSectionTabManager.GetInstance().CreateTabPage() != null)
            {
                contextMenu.UpdateElementAndSectionDetailsTabPage();
            }
        }

        /// <summary>
        /// Shortcut key action on link view selected element
        /// </summary>
        /// <param name="e"></param>
        private void linkView_LinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            // Editing shortcuts are allowed in the full product edition, or in other editions only
            // when exactly one measurement is selected.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full
                || ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
            {
                // KeyData must equal exactly Ctrl+C; a combination such as Ctrl+Shift+C does not
                // match.
                if (e.KeyData == (Keys.C | Keys.Control))
                {
                    OlmFileProcessing.Copy();
                }
            }
        }

        #endregion

        #region LinkView Events

        private void linkView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            // A selection made in the link view clears any zone left over from the other graph.
            elementSectionManagmentModel.SelectionZone = SelectionZone.NONE;
            contextMenu.FiberSectionSelected(e);
        }

        /// <summary>
        /// Deletes the element on Delete Key press
        /// </summary>
        private void linkView_LinkViewDeleteKeyPressed()
        {
            // Uses the same edition and single-measurement rule as the Ctrl+C shortcut.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full
                || ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
            {
                OlmFileProcessing.DeleteElement();
            }
        }

        /// <summary>
        /// On DistanceUnit change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationSetting_DistanceUnitChanged(object sender, SelectedDistanceUnitChangedEventArgs e)
        {
            // Reads the unit again from ReportSettings instead of from the event arguments.
            linkCableView.DistanceUnit = ReportSettings.DistanceUnit;
        }

        /// <summary>
        /// On link view element selection update the graph context menu items and ribbon options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            // After the zone is reset and the context menu is told about the selection, the ribbon
            // options are shown or hidden; this step is skipped when ViewControllerServices is not
            // the OLM view controller type.
            elementSectionManagmentModel.SelectionZone = SelectionZone.NONE;
            contextMenu.LinkElementSelected(e);
            (ServiceRepository.GetService<PlugServices>().ViewControllerServices as Ralsanex.FastReporter.OlmPlug.ViewControllerServices)?.OlmRibbonTab.ShowHideOptions();
        }

        #endregion

        #region Control Event

        /// <summary>
        /// Removing the handler before adding it keeps a single Leave subscription even when the
        /// control is placed in the same parent more than once.
        /// </summary>
        private void OLMGraphMultipleMeasurements_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                Parent.Leave -= Parent_Leave;
                Parent.Leave += Parent_Leave;
            }
        }

        private void Parent_Leave(object sender, EventArgs e)
        {
            // The chained assignment sets the four border panels and the control's own background
            // to white.
            panel4.BackColor = panel3.BackColor = panel2.BackColor = panel1.BackColor = BackColor = Color.FromArgb(255, 255, 255);
            isLinkViewSelected = false;
        }

        /// <summary>
        /// When focus enters the link view and another result tab is showing, the
        /// element-and-section tab is brought to the front; it is looked up by the same key that
        /// UpdateLinkView uses to remove it.
        /// </summary>
        private void linkView_LinkViewEnter()
        {
            var resultWindow = ServiceRepository.ResultWindowServices;
            var tabPage = (OlmElementAndSectionTabPage)resultWindow.GetTabPage("New OLM ElemetAndSectionTabPage");
            if (tabPage != null && resultWindow.SelectedTabPage != null && resultWindow.SelectedTabPage != tabPage && ActiveControl.Name == linkCableView.Name )
            {
                resultWindow.SelectedTabPage = tabPage;
            }
        }

        /// <summary>
        /// Same reset as Parent_Leave, but raised when focus leaves the link view or one of the
        /// spacer panels.
        /// </summary>
        private void linkView_Leave(object sender, EventArgs e)
        {
            panel4.BackColor = panel3.BackColor = panel2.BackColor = panel1.BackColor = BackColor = Color.FromArgb(255, 255, 255);
            isLinkViewSelected = false;
        }

        /// <summary>
        /// Handles mouse presses on child windows, because the link view's children get the click
        /// before this control does.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PARENTNOTIFY)
            {
                // A left press focuses the link view, marks it as selected and paints the border
                // panels dark blue.
                if (m.WParam == WmLbuttondown)
                {
                    if (linkCableView != null)
                    {
                        linkCableView.SetFocus();
                        isLinkViewSelected = true;
                        panel1.BackColor = panel2.BackColor = panel3.BackColor = panel4.BackColor = Color.FromArgb(0x10, 0x37, 0x7C);
                    }
                }
                else if (!isLinkViewSelected)
                {
                    linkCableView.SelectNextControl(linkCableView, false, false, true, true);
                }
            }
            // Always called, so default message handling still takes place after the custom
            // handling.
            base.WndProc(ref m);
        }

        #endregion

        #region GraphHandler Methods (IGraph)

        /// <summary>
        /// Does nothing until a main measurement has been loaded and the link view exists.
        /// </summary>
        public void RefreshLinkView()
        {
            if (elementSectionManagmentModel.MainMeasurement != null && linkCableView != null)
            {
                linkCableView.RefreshLinkView();
            }
        }

        #endregion

        #region IGraph Members  

        public void SetFocus()
        {
        }

        /// <summary>
        /// Rebuilds the view for the given measurements and selects one element;
        /// selectedMeasurementIndex -1 means nothing is selected (see Reset).
        /// </summary>
        public void UpdateLinkView(List<IMeasurement> measurements, int selectedMeasurementIndex, int elementIndex)
        {
            linkCableView.DisplayFormattingType = FormattingType.SplitterElement1;
            SetGraphMode();
            IElement elementToSelect = null;
            linkCableView.FiberSectionEnabled = Settings.Default.ViewSection;
            IsGraphAvailable = false;
            elementSectionManagmentModel = ElementSectionManagementModel.CreateInstance();
            Refresh();
            // The result is stored in a static field that the grid, GetImage and the start/end
            // selection methods also read.
            TargetMeasurementUtility.TargetMeasurements = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(measurements, false, ServiceRepository.OlmSettings, ServiceRepository.MeasurementWindowServices, OlmProperties.CreateInstance());
            elementToSelect = Reset(TargetMeasurementUtility.TargetMeasurements, selectedMeasurementIndex, elementIndex);            
            contextMenu.ClearSelectedItems(IsGraphAvailable);
            // Handlers are always removed here but added back only when a target measurement
            // exists, so an empty result leaves the context menu handlers detached.
            UnregisterEvents();
            if (TargetMeasurementUtility.TargetMeasurements != null)
            {
                ElementAndSectionTabManager.GetInstance().UpdateTabPage();
                if (elementToSelect != null)
                {
                    // Maps the link view's current selection type to the grid: LinkElement selects
                    // an element cell, and any other type selects a section cell.
                    ElementAndSectionGrid.GetInstance().SelectElementCellInGrid(elementToSelect,
                        linkCableView.SelectionType == Selection.LinkElement ? SelectionType.Element : SelectionType.Section);
                }
                RegisterEvents();
            }
            else
            {
                // With nothing to show, the tab page is removed, the view is emptied and the menus
                // and toolbar are brought back into step.
                ServiceRepository.ResultWindowServices.RemoveTabPage("New OLM ElemetAndSectionTabPage");
                Clear(); contextMenu.EnableDisableMenuItems();
                contextMenu.EnableDisableToolbarButtonsiOlm();
            }
            
        }

        /// <summary>
        /// One selected OLM measurement gets navigation buttons and section lengths without a
        /// scroll bar; zero or several get a scroll bar and element occurrence labels instead.
        /// </summary>
        private void SetGraphMode()
        {
            if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count == 1)
            {
                linkCableView.ShowElementOccurence = false;
                linkCableView.ShowElementNumber = true;
                linkCableView.ShowNavigationButtons = true;
                linkCableView.DisplayScrollBar = false;
                linkCableView.DisplayLinkElementSectionLength = true;
            }
            else
            {
                linkCableView.ShowElementOccurence = true;
                linkCableView.ShowElementNumber = true;
                linkCableView.ShowNavigationButtons = false;
                linkCableView.DisplayScrollBar = true;
                linkCableView.DisplayLinkElementSectionLength = false;
            }
        }

        /// <summary>
        /// Same flow as the other overload, but without selecting any element; the details tab is
        /// refreshed through the context menu rather than through ElementAndSectionTabManager.
        /// </summary>
        public void UpdateLinkView(List<IMeasurement> measurements)
        {
            linkCableView.DisplayFormattingType = FormattingType.SplitterElement1;
            SetGraphMode();
            linkCableView.FiberSectionEnabled = Settings.Default.ViewSection;
            IsGraphAvailable = false;
            linkCableView.RequiredlastLinkElementSelected = false;
            elementSectionManagmentModel = ElementSectionManagementModel.CreateInstance();
            Refresh();
            TargetMeasurementUtility.TargetMeasurements = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(measurements, false, ServiceRepository.OlmSettings, ServiceRepository.MeasurementWindowServices, OlmProperties.CreateInstance());
            MultipleTm(TargetMeasurementUtility.TargetMeasurements);
            contextMenu.ClearSelectedItems(IsGraphAvailable);
            UnregisterEvents();
            if (TargetMeasurementUtility.TargetMeasurements != null)
            {
                contextMenu.UpdateElementAndSectionDetailsTabPage();
                RegisterEvents();
            }
            else
            {
                ServiceRepository.ResultWindowServices.RemoveTabPage("New OLM ElemetAndSectionTabPage");
                Clear();
                contextMenu.EnableDisableMenuItems();
                contextMenu.EnableDisableToolbarButtonsiOlm();
            }
        }

        /// <summary>
        /// Any exception from loading the elements is shown in a message box; IsGraphAvailable
        /// stays false when SetElements throws.
        /// </summary>
        private void MultipleTm(ITargtetMultiMeasurement tm)
        {
            try
            {
                if (tm != null)
                {
                    linkCableView.SetElements(tm);
                    contextMenu.TargetMeasurementUpdate(tm);
                    IsGraphAvailable = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Return Linked list for Element details table
        /// </summary>        
        internal ElementLinkedList GetElementLinkedList()
        {
            // Returns the linked list behind the element table; MainMeasurement is read without a
            // null check, so a main measurement must be loaded before this is called.
            ElementLinkedList elementLinkedList = null;
            if (linkCableView != null)
            {
                ITargetMeasurement linkViewTargetMeasurement = null;
                OlmMeasurement olmMeasurement = null;
                OlmBidirectionalMeasurement olmBidirectionalMeasurement = null;
                OlmFileProcessing.CanLinkViewOrElementTabPageDisplay();
                // This local variable hides the field, so only the model returned here decides the
                // measurement type.
                ElementSectionManagementModel elementSectionManagmentModel = ElementSectionManagementModel.CreateInstance();
                // The bidirectional type is tested first; a reader object of neither type leaves
                // both locals null.
                if (elementSectionManagmentModel.MainMeasurement.MeasurementReaderObject is OlmBidirectionalMeasurement)
                {
                    olmBidirectionalMeasurement = elementSectionManagmentModel.MainMeasurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                }
                else if (elementSectionManagmentModel.MainMeasurement.MeasurementReaderObject is OlmMeasurement)
                {
                    olmMeasurement = elementSectionManagmentModel.MainMeasurement.MeasurementReaderObject as OlmMeasurement;
                }

                if (linkCableView.TargetMeasurement != null)
                {
                    linkViewTargetMeasurement = linkCableView.TargetMeasurement;
                }

                // With no target measurement in the link view yet, one is built from the main
                // measurement and pushed in; if neither type matched, null is passed.
                if (linkViewTargetMeasurement == null)
                {
                    if (olmBidirectionalMeasurement != null)
                    {
                        linkViewTargetMeasurement = new OlmBiDirectionalMeasurementDataBuilder(new MeasurementPair(olmBidirectionalMeasurement));
                    }
                    else if (olmMeasurement != null)
                    {
                        linkViewTargetMeasurement = new OlmMeasurementDataBuilder(new MeasurementPair(olmMeasurement));
                    }

                    linkCableView.SetElements(linkViewTargetMeasurement);
                }
                else
                {
                    if (olmBidirectionalMeasurement != null)
                    { 
                        // A target that already exists is rebuilt only when the primary
                        // measurement of its first pair differs from the main measurement, so
                        // repeated calls do not reload the view.
                        if (!linkViewTargetMeasurement.MeasurementPairs[0].PrimaryMeasurement.Equals(olmBidirectionalMeasurement))
                        {
                            linkViewTargetMeasurement = new OlmBiDirectionalMeasurementDataBuilder(new MeasurementPair(olmBidirectionalMeasurement));
                            linkCableView.SetElements(linkViewTargetMeasurement);
                        }
                    }
                    else if (olmMeasurement != null)
                    {
                        if (!linkViewTargetMeasurement.MeasurementPairs[0].PrimaryMeasurement.Equals(olmMeasurement))
                        {
                            linkViewTargetMeasurement = new OlmMeasurementDataBuilder(new MeasurementPair(olmMeasurement));
                            linkCableView.SetElements(linkViewTargetMeasurement);
                        }
                    }
                }

                // Read from the link view after any SetElements call above, so the list matches
                // what is displayed.
                elementLinkedList = linkCableView.TargetMeasurement.LinkViewSpecific.ElementsLinkedList;
            }
            return elementLinkedList;
        }

        /// <summary>
        /// Clears the link view, loads tm and, when measureIndex is not -1, selects the element
        /// group found at elementIndex; it returns the first element of that group, or null when
        /// nothing was found or tm is null.
        /// </summary>
        private IElement Reset(ITargtetMultiMeasurement tm, int measureIndex, int elementIndex)
        {
            IElement elementToSelect = null;
            if (tm != null)
            {
                ElementList selected = null;
                linkCableView.Clear();
                linkCableView.SetElements(tm);
                if (measureIndex != -1)
                {
                    selected = OlmFileProcessing.GetSelectedElement(tm, elementIndex);
                    contextMenu.TargetMeasurementUpdate(tm);
                    if (selected != null)
                    {
                        // Only the first element of the group is highlighted in the view, but
                        // every element of the group goes into SelectionDetails below.
                        linkCableView.SelectElement(selected[0]);
                        if (isLinkViewSelected)
                        {
                            linkCableView.SetFocus();
                        }
                        var selectedElements = new List<IElement>();
                        foreach (IElement element in selected)
                        {
                            selectedElements.Add(element);
                        }
                        elementSectionManagmentModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, selectedElements, null);
                        contextMenu.EnableDisableMenuItems();
                        contextMenu.EnableDisableToolbarButtonsiOlm();
                    }
                }

                // Set even when no element could be selected, as long as tm was loaded.
                IsGraphAvailable = true;
                if (selected != null && selected.Count > 0)
                {
                    elementToSelect = selected[0] as IElement;
                }
            }

            return elementToSelect;
        }

        /// <summary>
        /// Creates a snapshot of the link view for reports; a non-null ElementPair means a section
        /// is selected, otherwise the first selected element gives the index.
        /// </summary>
        public Image GetImage()
        {
            Selection selectionType = Selection.LinkElement;
            int elementIndex;
            if (elementSectionManagmentModel.ElementPair != null)
            {
                selectionType = Selection.LinkSection;
                elementIndex = ((IBaseElement)elementSectionManagmentModel.ElementPair.CurrentElements[0]).CableElementDetails.Node.Value.Index;
            }
            else
            {
                elementIndex = ((IBaseElement)elementSectionManagmentModel.SelectionDetails.SelectedElementList[0]).CableElementDetails.Node.Value.Index;
            }

            // The snapshot is built from a fresh target measurement of the selected OLM
            // measurements, not from the one stored in TargetMeasurements.
            return LinkView.GetSnapShotImage(TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(
                OlmBaseFileProcessing.SelectedOlmMeasurements,
                 false,
                 ServiceRepository.OlmSettings,
                 ServiceRepository.MeasurementWindowServices,
                 OlmProperties.CreateInstance()),
                ReportSettings.DistanceUnit,
                ServiceRepository.HaViewControllerService.Width,
                elementIndex,
                selectionType);
        }

        #endregion

        internal void SetEditableTypeValue(EditableFeatureType editable)
        {
            EditableType = editable;
        }


        /// <summary>
        /// Select a element from the graph, when an element is selected in details table
        /// </summary>
        /// <param name="elements"></param>
        public void SelectElementFromGraph(List<IElement> elements)
        {
            // Only the first element of the list is selected in the graph; an empty list does
            // nothing.
            if (elements.Count > 0)
            {
                linkCableView.SelectElement((IBaseElement)elements[0]);
            }
        }

        /// <summary>
        /// Select section from graph, if Section is selected from details table
        /// </summary>
        /// <param name="elements"></param>
        public void SelectSectionFromGraph(List<IElement> elements)
        {
            // As with elements, only the first entry is used to pick the section.
            if (elements.Count > 0)
            {
                linkCableView.SelectSection((IBaseElement)elements[0]);
            }
        }

        public void SetSelectionZone(SelectionZone zone)
        {
        }

        public void ScrollFiberIntoView(MeasurementPair pair)
        {
        }

        public void Clear()
        {
            linkCableView.Clear();
        }

        /// <summary>
        /// UnRegister Graph UI Events
        /// </summary>
        public void UnregisterEvents()
        {
            if (ApplicationSetting != null)
            {
                ApplicationSetting.DistanceUnitChanged -= ApplicationSetting_DistanceUnitChanged;
            }

            if (HaViewControllerService != null)
            {
                HaViewControllerService.GraphContextMenu.Opened -= GraphContextMenu_Opened;
                HaViewControllerService.GraphContextMenu.Closed -= GraphContextMenu_Closed;
            }
        }

        /// <summary>
        /// Register Graph UI Events
        /// </summary>
        private void RegisterEvents()
        {
            if (ApplicationSetting != null)
            {
                ApplicationSetting.DistanceUnitChanged += ApplicationSetting_DistanceUnitChanged;
            }

            if (HaViewControllerService != null)
            {
                HaViewControllerService.GraphContextMenu.Opened += GraphContextMenu_Opened;
                HaViewControllerService.GraphContextMenu.Closed += GraphContextMenu_Closed;
            }
        }


        /// <summary>
        /// Selection is made by distance position only; the fiber index and zone do not change the
        /// result.
        /// </summary>
        public void SelectElementFromGraphByPosition(int fiberIndex, double position, SelectionZone selectionZone)
        {
            linkCableView.SelectElement(position);
        }

        public void Copy()
        {
            OlmFileProcessing.Copy();
        }

        public void Cut() { }

        /// <summary>
        /// Uses the same edition and single-measurement rule as the Delete key handler.
        /// </summary>
        public void Delete()
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full
                || ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
            {
                OlmFileProcessing.DeleteElement();
            }
        }

        public void Paste() { }

        /// <summary>
        /// While the base resize runs, RequiredlastLinkElementSelected is forced to true and then
        /// restored to its earlier value.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (linkCableView != null)
            {
                bool lastLinkElementSelected = linkCableView.RequiredlastLinkElementSelected;
                linkCableView.RequiredlastLinkElementSelected = true;
                base.OnResize(e);
                linkCableView.RequiredlastLinkElementSelected = lastLinkElementSelected;
            }
        }

        public void UpdateIdentifiers()
        {
            TargetMeasurementUtility.UpdateIdentifiers(OlmBaseFileProcessing.SelectedOlmMeasurements);
        }

        /// <summary>
        /// Close Link view graph
        /// </summary>
        public void Close()
        {
            if (TargetMeasurementUtility.TargetMeasurements != null)
            {
                TargetMeasurementUtility.TargetMeasurements.Clear();
                TargetMeasurementUtility.TargetMeasurements = null;
            }

            pairs.Clear();
            UnregisterEvents();
            linkCableView.Clear();
        }

        /// <summary>
        /// Select element to be shown in table and chart based on selected link and Element
        /// </summary>
        /// <param name="spanInfo">Array connector element SpanInfo</param>
        public void SelectLinkStartOrEndElementFromGraph(SpanInfo spanInfo)
        {
            // Walks the linked list from its head, testing only the first element of each node;
            // (SpanInfo & spanInfo) == spanInfo needs every flag in spanInfo to be set, so asking
            // for two flags matches only a node that has both.
            var linkNode = linkCableView.TargtetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Head;
            do
            {
                if ((linkNode.Value[0].SpanInfo & spanInfo) == spanInfo)
                    break;
                linkNode = linkNode.Next;
            } while (linkNode != null);

            // When no node matches, the loop ends with null and nothing is selected, but the menus
            // and toolbar are still refreshed below.
            if (linkNode != null)
            {
                linkCableView.SelectElement(linkNode.Value[0]);
                IElement ieleement = linkNode.Value[0] as IElement;
                UpdateSelectedElementDetails(ieleement);
                ElementAndSectionGrid.GetInstance().SelectElementCellInGrid(ieleement, linkCableView.SelectionType == Selection.LinkElement ? SelectionType.Element : SelectionType.Section);
            }

            OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableMenuItems();
            OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableToolbarButtonsiOlm();
        }

        /// <summary>
        /// Finds the first element in any node whose span flags contain spanInfo and which belongs
        /// to the measurement pair at measureIndex, checking every element of each node.
        /// </summary>
        public void SelectLinkStartOrEndElementFromGraph(int measureIndex, SpanInfo spanInfo)
        {
            MeasurementPair measurementPair = null;
            // An index past the last pair leaves measurementPair null, so only elements without a
            // pair can match.
            if (measureIndex < TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Count)
            {
                measurementPair = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs[measureIndex];
            }

            var elements = TargetMeasurementUtility.TargetMeasurements.LinkViewSpecific.ElementsLinkedList;
            var elementNode = elements.Head;
            IBaseElement baseElement = null;
            do
            {
                foreach (IBaseElement item in elementNode.Value)
                {
                    if (((item.SpanInfo & spanInfo) == spanInfo) && (item.MeasurementPair == measurementPair))
                    {
                        baseElement = item;
                        break;
                    }
                }
                if (baseElement != null)
                {
                    break;
                }

                elementNode = elementNode.Next;
            } while (elementNode != null);

            // When nothing matches, the first element of the head node is selected.
            if (baseElement == null)
            {
                baseElement = elements.Head.Value[0];
            }

            var iElement = baseElement as IElement;
            linkCableView.SelectElement(baseElement);
            UpdateSelectedElementDetails(iElement);
            ElementAndSectionGrid.GetInstance().SelectElementCellInGrid(iElement, linkCableView.SelectionType == Selection.LinkElement ? SelectionType.Element : SelectionType.Section);
            OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableMenuItems();
            OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableToolbarButtonsiOlm();
        }

        /// <summary>
        /// Puts every element that shares the node of the given element into SelectionDetails as an
        /// element selection.
        /// </summary>
        private void UpdateSelectedElementDetails(IElement elementToSelect)
        {
            var selectedElements = new List<IElement>();
            foreach (IElement element in ((IBaseElement)elementToSelect).CableElementDetails.Node.Value)
            {
                selectedElements.Add(element);
            }

            elementSectionManagmentModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, selectedElements, null);
        }

        /// <summary>
        /// Handlers are removed first so the application settings and view controller services do
        /// not keep calling a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnregisterEvents();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four 2-pixel panels are docked to the left, top, right and bottom edges to form the
        /// border; the table has three rows of 50%, an absolute 200 pixels and 50%, with upperPanel
        /// in row 0 and lowerPanel in row 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Ralsanex.Common.UI.Controls.NestedControls.NestedPanel();
            this.panel2 = new Ralsanex.Common.UI.Controls.NestedControls.NestedPanel();
            this.panel3 = new Ralsanex.Common.UI.Controls.NestedControls.NestedPanel();
            this.panel4 = new Ralsanex.Common.UI.Controls.NestedControls.NestedPanel();
            this.tableLayoutPanel1 = new Ralsanex.Common.UI.Controls.NestedControls.NestedTableLayoutPanel();
            this.upperPanel = new Ralsanex.Common.UI.Controls.NestedControls.NestedPanel();
            this.lowerPanel = new Ralsanex.Common.UI.Controls.NestedControls.NestedPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2, 224);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(2, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(455, 2);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(455, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2, 222);
            this.panel3.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(2, 222);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(453, 2);
            this.panel4.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.upperPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lowerPanel, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(0, 200);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(453, 220);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // upperPanel
            // 
            this.upperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upperPanel.Location = new System.Drawing.Point(3, 3);
            this.upperPanel.Name = "upperPanel";
            this.upperPanel.Size = new System.Drawing.Size(447, 19);
            this.upperPanel.TabIndex = 0;
            // 
            // lowerPanel
            // 
            this.lowerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lowerPanel.Location = new System.Drawing.Point(3, 198);
            this.lowerPanel.Name = "lowerPanel";
            this.lowerPanel.Size = new System.Drawing.Size(447, 19);
            this.lowerPanel.TabIndex = 1;
            // 
            // OlmCableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "OlmCableView";
            this.Size = new System.Drawing.Size(457, 300);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
