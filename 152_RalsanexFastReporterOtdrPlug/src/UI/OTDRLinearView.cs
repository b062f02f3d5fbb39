using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.Loopback;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    public sealed partial class OtdrLinearView : UserControl, IOtdrGraph, IGraph, IEditFeatures
    {
        /// <summary>
        /// The wm parentnotify is windows message
        /// </summary>
        private const int WM_PARENTNOTIFY = 0x0210;

        /// <summary>
        /// The wm lbuttondown is window message for left mouse down
        /// </summary>
        private readonly IntPtr wmLbuttondown = new IntPtr(0x0201);

        /// <summary>
        /// The link fiber view is an instance of LinkFiberView.
        /// </summary>
        internal LinkFiberView LinkFiberView;

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        public ToolStripMenuItem AddEventItem { get; set; } = new ToolStripMenuItem(Resource.ToolTipTextAddEvent);

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        public ToolStripMenuItem DeleteEventItem { get; set; } = new ToolStripMenuItem(Resource.ToolTipTextDeletevent);

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        public ToolStripMenuItem ChangeEventItem { get; set; } = new ToolStripMenuItem(Resource.ToolTipTextChangevent);

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        public ToolStripMenuItem PropertiesItem { get; set; } = new ToolStripMenuItem(Resource.Menu_Text_Properties);

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        public ToolStripMenuItem SpanStartItem { get; set; } = new ToolStripMenuItem(Resource.ToolTipTextSpanStart);

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        public ToolStripMenuItem SpanEndItem { get; set; } = new ToolStripMenuItem(Resource.ToolTipTextSpanEnd);

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        public ToolStripMenuItem AddToOtherItem { get; set; } = new ToolStripMenuItem(Resource.Menu_Text_AddToOtherMeasurement);

        /// <summary>
        /// context menu for LinearControl
        /// </summary>
        internal ToolStripMenuItem SmartTemplate { get; set; } = new ToolStripMenuItem(Resource.Menu_Text_Smart_Template);

        /// <summary>
        /// The isLimitedVersionOfFr indicates restricted functionalities.
        /// </summary>
        private bool isLimitedVersionOfFr;

        /// <summary>
        /// The isLinkViewSelected is true if Linear view(LinearViewControl is selected)
        /// </summary>
        private bool isLinkViewSelected;

        /// <summary>
        /// The instance of the LinearControl.
        /// </summary>
        private static OtdrLinearView olmGraphobj;

        /// <summary>
        /// The targetMeasurements contains measurement pair and ShowElementsAfterB and ShowElementsBeforeA
        /// </summary>
        private ITargtetMultiMeasurement targetMeasurements;

        /// <summary>
        /// Flag to know if selected event is for a section or a physical event
        /// </summary>
        private bool isSectionSelected;

        /// <summary>
        /// The selection zone.
        /// </summary>
        private SelectionZone selectionZone;

        /// <summary>
        /// Selected event
        /// </summary>
        public IEvent SelectedEvent;

        /// <summary>
        /// Previous event
        /// </summary>
        public IEvent PreviousEvent;

        /// <summary>
        /// The Measurement Management object
        /// </summary>
        private MeasurementManagementModel measurementManagement = MeasurementManagementModel.CreateInstance();

        /// <summary>
        /// the Editable type which used by Home tab controls
        /// </summary>
        private EditableFeatureType editableType = EditableFeatureType.View;

        /// <summary>
        /// Component initialization
        /// </summary>
        public OtdrLinearView()
        {
            // LinkFiberView exists only after InitLinkFiberView has run, so that call has to come
            // before the view is added to mainPanel.
            InitializeComponent();
            InitLinkFiberView();
            InitializeContextMenu();
            // The starting width comes from the host view controller. mainPanel fills this control
            // and LinkFiberView fills mainPanel, so both follow this width.
            Width = ServiceRepository.HaViewControllerService.Width;
            mainPanel.Controls.Add(LinkFiberView);
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <returns>LinkView</returns>
        public static OtdrLinearView CreateInstance()
        {
            // One shared instance. Unlike GetOtdrGraphInstance, this does not replace an instance
            // that has been disposed.
            if (olmGraphobj == null)
            {
                olmGraphobj = new OtdrLinearView();
            }

            return olmGraphobj;
        }

        /// <summary>
        /// Tracks mouse clicks on child controls to mark the link view as selected.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Mouse presses on child controls, such as the link view, never reach this control's
            // own mouse events. Windows reports them to the parent as WM_PARENTNOTIFY, so this is
            // where a click into the view is seen.
            if (m.Msg == WM_PARENTNOTIFY)
            {
                // WParam has to equal WM_LBUTTONDOWN exactly. Only a left press marks the view as
                // selected.
                if (m.WParam == wmLbuttondown)
                {
                    if (LinkFiberView != null)
                    {
                        LinkFiberView.SetFocus();
                        isLinkViewSelected = true;
                        // The four 2-pixel edge panels from the designer form the frame. Dark blue
                        // marks the selected view, and the Leave handlers set them back to white.
                        panel4.BackColor = panel3.BackColor = panel2.BackColor = panel1.BackColor = Color.FromArgb(16, 55, 124);
                    }
                }
                else if (!isLinkViewSelected)
                {
                    // Any other child notification while the view is not selected leaves View
                    // enabled and Delete disabled on the Home tab.
                    LinkFiberView.SelectNextControl(LinkFiberView, false, false, true, true);
                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.View, true);
                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, false);
                }
            }

            // Base handling always follows, so the notification is only observed here and never
            // consumed.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Initializes the link fiber view.
        /// </summary>
        private void InitLinkFiberView()
        {
            LinkFiberView = new LinkFiberView
            {
                ShowSectionLength = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength
            };
            LinkFiberView.DisplayFormattingType = FormattingType.SignificantDigit;

            // Precision values are read once, here. A later change in OtdrProperties reaches this
            // view only when InitLinkFiberView runs again through AddFibersView.
            LinkFiberView.LossPrecision = OtdrProperties.CreateInstance().LossPrecisionValue;
            LinkFiberView.ReflectancePrecision = OtdrProperties.CreateInstance().ReflectancePrecisionValue;
            LinkFiberView.AttenuationPrecision = OtdrProperties.CreateInstance().AttenuationPrecisionValue;
            LinkFiberView.PositionOrDistancePrecision = OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;
            // Feet and miles get no fixed distance precision, and null leaves that formatting to
            // LinkFiberView. GetImage applies the same rule to snapshots.
            if (ServiceRepository.ApplicationSetting.DistanceUnit == Ralsanex.Kernos.Unit.ft || ServiceRepository.ApplicationSetting.DistanceUnit == Ralsanex.Kernos.Unit.mi)
            {
                LinkFiberView.PositionOrDistancePrecision = null;
            }

            isLimitedVersionOfFr = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().HideRestrictedFunctionalities;

            LinkFiberView.FiberSectionEnabled = true;
            LinkFiberView.ShowLinkElementTooltip = true;
            LinkFiberView.Dock = DockStyle.Fill;
            LinkFiberView.FocusColorRequired = false;
            LinkFiberView.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            // Unregistering first keeps a single subscription on the long-lived objects
            // (application settings and this control's ParentChanged) when this runs again from
            // AddFibersView. Removing a handler that was never added does nothing. This also
            // detaches SelectedEventChanged, which RegisterEvents does not add back;
            // SetSelectedEventAndSelectionType attaches it again.
            UnRegisterEvents();
            RegisterEvents();
        }

        /// <summary>
        /// Adds the fibers view.
        /// </summary>
        private void AddFibersView()
        {
            InitLinkFiberView();

            mainPanel.Controls.Add(LinkFiberView);
        }

        /// <summary>
        /// Register the events.
        /// </summary>
        private void RegisterEvents()
        {
            LinkFiberView.LinkViewDeleteKeyPressed += linkFiberView_LinkViewDeleteKeyPressed;
            LinkFiberView.LinkedElementSelected += linkFiberView_LinkedElementSelected;
            LinkFiberView.FiberSectionSelected += linkFiberView_FiberSectionSelected;
            LinkFiberView.Leave += linkFiberView_Leave;
            LinkFiberView.LinkViewKeyPressed += linkFiberView_LinkViewKeyPressed;
            LinkFiberView.FiberSelected += linkFiberView_FiberSelected;
            LinkFiberView.CableSummarySelected += LinkFiberView_CableSummarySelected;

            ServiceRepository.ApplicationSetting.DistanceUnitChanged += ApplicationSetting_DistanceUnitChanged;

            this.ParentChanged += OLMGraphMultipleMeasurements_ParentChanged;
        }

        /// <summary>
        /// Cable summary click. It switches to the cable zone, takes the elements of the head node
        /// of the view's own target, and selects the first of them in the view and in the event
        /// table. Elements that are not IEvent become null entries in the list.
        /// </summary>
        private void LinkFiberView_CableSummarySelected(EventArgs eventArgs)
        {
            LinkFiberView.SelectionZone = SelectionZone.CableSection;

            List<IEvent> selectedEvent = (from internalRecord in LinkFiberView.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Head.Value select internalRecord as IEvent).ToList();
            if (selectedEvent.Count > 0)
            {
                LinkFiberView.SelectElement((IBaseElement)selectedEvent[0]);
                SetSelectedEvents(selectedEvent[0]);
            }

            // In this class the reference-file menu is shown only for selections that resolve to a
            // single measurement. A cable summary does not, so the menu is hidden.
            OtdrCommonViewContextMenu.GetInstance().HideReferenceFileMenu();
        }

        /// <summary>
        /// Un registers the events.
        /// </summary>
        private void UnRegisterEvents()
        {
            LinkFiberView.LinkViewDeleteKeyPressed -= linkFiberView_LinkViewDeleteKeyPressed;
            LinkFiberView.LinkedElementSelected -= linkFiberView_LinkedElementSelected;
            LinkFiberView.FiberSectionSelected -= linkFiberView_FiberSectionSelected;
            LinkFiberView.Leave -= linkFiberView_Leave;
            LinkFiberView.LinkViewKeyPressed -= linkFiberView_LinkViewKeyPressed;
            LinkFiberView.FiberSelected -= linkFiberView_FiberSelected;
            LinkFiberView.CableSummarySelected -= LinkFiberView_CableSummarySelected;
            measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;
            ServiceRepository.ApplicationSetting.DistanceUnitChanged -= ApplicationSetting_DistanceUnitChanged;

            this.ParentChanged -= OLMGraphMultipleMeasurements_ParentChanged;
        }

        /// <summary>
        /// Handles the LinkViewFiberSelected event of the linkFiberView.
        /// </summary>
        /// <param name="eventArgs">The <see cref="Ralsanex.Olm.UI.LinkView.FiberSelectedEventArgs"/> instance containing the event data.</param>
        private void linkFiberView_FiberSelected(Ralsanex.Olm.UI.LinkView.FiberSelectedEventArgs eventArgs)
        {
            IMeasure singleEvent = eventArgs.Fiber.PrimaryMeasurement;
            // Detached so that SelectMainMeasurement and the table update do not raise
            // SelectedEventChanged back into SelectEventOrSection.
            // SetSelectedEventAndSelectionType attaches it again.
            measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;
            this.SelectMainMeasurement(singleEvent);

            // Pairs are matched by reference on PrimaryMeasurement. Find gives null when the
            // fiber's measurement is not in the current target, and the table selection is then
            // left as it was.
            MeasurementPair measurement = this.targetMeasurements.MeasurementPairs.Find(result => result.PrimaryMeasurement == eventArgs.Fiber.PrimaryMeasurement);
            if (measurement != null)
            {
                int measurementIndex = this.targetMeasurements.MeasurementPairs.IndexOf(measurement);
                // Fiber zone, so the event table receives a single cell.
                LinkFiberView.SelectionZone = SelectionZone.FiberSection;
                // Takes element 0 of the chosen measurement. GetSelectedElement falls back to the
                // first element of the list when that one is missing.
                IEvent eventForView = GetSelectedElement(measurementIndex, 0);
                LinkFiberView.SelectElement(eventForView);
                this.SetSelectedEvents(eventForView);
            }

            OtdrCommonViewContextMenu.GetInstance().ShowReferenceFileMenu(singleEvent);
        }

        /// <summary>
        /// Gets the element at specified measurement and element index.
        /// </summary>
        /// <param name="measureIndex">measure index.</param>
        /// <param name="elementIndexToBeSelected">element index.</param>
        /// <returns>IEvent at specified measurement and element index.</returns>
        private IEvent GetSelectedElement(int measureIndex, int elementIndexToBeSelected)
        {
            // Fallback order is (measureIndex, element), then (measureIndex, 0), then (0, 0). For
            // example, asking for (2, 5) when measurement 2 has no element 5 gives measurement 2's
            // element 0. Null comes back only when measurement 0 has no element 0 either.
            IEvent selectedEvent = null;

            // get the element with measure index and specified element index
            selectedEvent = this.GetElement(measureIndex, elementIndexToBeSelected);

            // if event is null, get the fiber section at measure index and element index 0
            if (selectedEvent == null)
            {
                selectedEvent = this.GetElement(measureIndex, 0);
            }

            // if event is still null, get the first element from linked list
            if (selectedEvent == null)
            {
                selectedEvent = this.GetElement(0, 0);
            }

            return selectedEvent;
        }

        /// <summary>
        /// Gets the element at specified measurement and element index.
        /// </summary>
        /// <param name="measureIndex">The measure index.</param>
        /// <param name="elementIndexToBeSelected">The element index to be selected.</param>
        /// <returns>IEvent at specified measurement and element index.</returns>
        private IEvent GetElement(int measureIndex, int elementIndexToBeSelected)
        {
            // Requires targetMeasurements from RedrawLinearView and a non-empty list, because Head
            // is read and walked before any null check.
            ElementNode elementListNode = this.targetMeasurements.LinkViewSpecific.ElementsLinkedList.Head;
            IEvent selectedEvent = null;
            int index = -1;

            do
            {
                index++;
                // Only the first record of measureIndex in each node is compared. The break below
                // then moves on to the next node, whether or not that record matched.
                foreach (IBaseElement record in elementListNode.Value)
                {
                    if (this.targetMeasurements.MeasurementPairs.IndexOf(record.MeasurementPair) == measureIndex)
                    {
                        // With one measurement pair the zone is forced to Fiber, as a side effect
                        // on the view, so cable indices are never used for a single measurement.
                        if (this.targetMeasurements.MeasurementPairs.Count == 1)
                        {
                            LinkFiberView.SelectionZone = SelectionZone.FiberSection;
                        }

                        if (LinkFiberView.SelectionZone == SelectionZone.FiberSection)
                        {
                            // The fiber zone compares the element's position within its fiber; the
                            // cable zone compares the position of its cable node. The same index
                            // therefore means different elements in the two zones.
                            if (record.FiberElementDetails.Index == elementIndexToBeSelected)
                            {
                                selectedEvent = record as IEvent;
                                return selectedEvent;
                            }
                        }
                        else
                        {
                            if (record.CableElementDetails.Node.Value.Index == elementIndexToBeSelected)
                            {
                                selectedEvent = record as IEvent;
                                return selectedEvent;
                            }
                        }

                        break;
                    }
                }

                elementListNode = elementListNode.Next;
            }
            while (elementListNode != null);

            // Null when no node holds a matching record.
            return selectedEvent;
        }

        /// <summary>
        /// Handles the LinkFiberKeyPressed event of the linkFiberView.
        /// </summary>
        /// <param name="e">The <see cref="Ralsanex.Olm.UI.LinkView.LinkViewKeyPressedEventArgs"/> instance containing the event data.</param>
        private void linkFiberView_LinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the LinkFiberLeave event of the linkFiberView.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void linkFiberView_Leave(object sender, EventArgs e)
        {
            // Focus has left the link view: the frame goes back to white and the selected flag is
            // cleared, so the next parent notification is handled as unselected.
            panel4.BackColor = panel3.BackColor = panel2.BackColor = panel1.BackColor = this.BackColor = Color.FromArgb(255, 255, 255);
            isLinkViewSelected = false;
        }

        /// <summary>
        /// Handles the LinkFiberViewLinkViewDeleteKeyPressed event of the linkFiberView.
        /// </summary>
        private void linkFiberView_LinkViewDeleteKeyPressed()
        {
            // Stored so that UpdateLinkView, after the delete, can restore the same zone.
            selectionZone = LinkFiberView.SelectionZone;

            // selecting only events not section
            if (LinkFiberView.SelectionDetails.SelectionType == Selection.LinkElement)
            {
                // If event is selected in cable part zone, then allow delete
                if (selectionZone == SelectionZone.CableSection)
                {
                    this.DeleteEvent();
                }
                else if (this.SelectedEvent != null && this.SelectedEvent.MeasurementPair.PrimaryMeasurement is SinglePulseTrace)
                {
                    // If event is selected in fiber part zone, then allow delete only for physical traces, not for bidirectional traces
                    this.DeleteEvent();
                }
            }
        }

        /// <summary>
        /// Deletes the event.
        /// </summary>
        public void DeleteEvent()
        {
            // In trial mode, deleting is limited to a single loaded measurement; with more than
            // one, only the activation dialog is shown. The same gate guards span start, span end,
            // properties, change and add-to-other.
            if (ServiceRepository.FeatureController.Mode == ApplicationMode.TrialMode && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            // Saved before the delete so the redraw restores this zone.
            selectionZone = LinkFiberView.SelectionZone;

            // True only when something was removed. Otherwise nothing is refreshed or redrawn.
            if (MeasurementManagementModel.CreateInstance().DeleteFromMeasurements(false, true))
            {
                // Detached during the refresh and redraw so the model's selection changes do not
                // re-enter SelectEventOrSection while the view is being rebuilt.
                measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;

                // Refresh Otdr Page
                OtdrFileProcessing.RefreshOtdrPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, false, false, false);
                // Passing false reads the indices before the redraw. GetMeasureAndEventIndex falls
                // back to the main measurement when the selected one was deleted.
                this.UpdateLinkView(false);

                // Sets the currrent event after deletion
                if (LinkFiberView.MainElement != null)
                {
                    this.SetSelectedEvents(LinkFiberView.MainElement as IEvent);
                }
            }
        }

        /// <summary>
        /// Handles the OTDRLinearView_FiberSectionSelectedHandler event of the linkFiberView.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Ralsanex.Olm.UI.LinkView.FiberSectionSelectedEventArgs"/> instance containing the event data.</param>
        private void linkFiberView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            // Any exception in section handling is swallowed, so a failed selection shows no
            // message.
            try
            {
                // Set even when the event carries neither a single event nor a list.
                isSectionSelected = true;

                // There are two shapes. CurrentEvent describes a section on one fiber.
                // CurrentEvents and PreviousEvents describe a section across several measurements,
                // one entry per measurement at the same index.
                if (e.CurrentEvent != null)
                {
                    selectionZone = LinkFiberView.SelectionZone;
                    this.SelectedEvent = e.CurrentEvent;
                    this.PreviousEvent = e.PreviousEvent;

                    measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;

                    IMeasure measure = e.CurrentEvent.MeasurementPair.PrimaryMeasurement;

                    // Maps the link view section, bounded by PreviousEvent and CurrentEvent, to
                    // the FiberSection row in the trace's event table.
                    Event selectedEvent = this.GetEventForFiberSection(measure, e.CurrentEvent, e.PreviousEvent);

                    this.SelectMainMeasurement(measure);

                    Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = new Dictionary<MeasurementTrace, List<Event>>();
                    this.GetSelectedEvents(selectedEvent, measure, ref selectedMeasurementsEvents);

                    // SectionEvent tells SelectEventOrSection to translate table rows back into
                    // sections when the selection comes back from the table.
                    MeasurementManagementModel.CreateInstance().SelectedEventType = SelectedEventType.SectionEvent;
                    // A single section is one table cell. SetSelectedEventAndSelectionType forces
                    // Cell outside the cable zone in any case.
                    this.SetSelectedEventAndSelectionType(selectedMeasurementsEvents, EventTableSelectionType.Cell);

                    // The menus switch to section mode, and editableType View drops Delete.
                    EnableDisableContextMenuforSection(this.SelectedEvent, this.PreviousEvent, true);
                    editableType = EditableFeatureType.View;
                    OtdrCommonViewContextMenu.GetInstance().ShowReferenceFileMenu(measure);
                }
                else if (e.CurrentEvents != null)
                {
                    selectionZone = LinkFiberView.SelectionZone;

                    measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;
                    // The section of the first measurement drives the main measurement and the
                    // menus.
                    this.SelectedEvent = e.CurrentEvents[0];
                    this.PreviousEvent = e.PreviousEvents[0];
                    IMeasure measure = e.CurrentEvents[0].MeasurementPair.PrimaryMeasurement;

                    this.SelectMainMeasurement(measure);
                    Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = new Dictionary<MeasurementTrace, List<Event>>();

                    bool isValidSection = true;
                    // Valid only when there is one section per measurement pair and as many start
                    // events as end events.
                    if (e.CurrentEvents.Count == this.targetMeasurements.MeasurementPairs.Count && e.CurrentEvents.Count == e.PreviousEvents.Count)
                    {
                        ElementNode nodeCurr = e.CurrentEvents[0].CableElementDetails.Node;
                        ElementNode nodePrev = e.PreviousEvents[0].CableElementDetails.Node;

                        // Each measurement is compared with the first. A measurement is rejected
                        // when either its end node or its start node differs from the first
                        // one's.
                        for (int i = 1; i < e.CurrentEvents.Count; i++)
                        {
                            if (e.CurrentEvents[i].CableElementDetails.Node != nodeCurr || e.PreviousEvents[i].CableElementDetails.Node != nodePrev)
                            {
                                isValidSection = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        isValidSection = false;
                    }

                    MeasurementManagementModel.CreateInstance().SelectedEventType = SelectedEventType.SectionEvent;
                    if (isValidSection)
                    {
                        for (int i = 0; i < e.CurrentEvents.Count; i++)
                        {
                            Event selectedEvent = GetEventForFiberSection(e.CurrentEvents[i].MeasurementPair.PrimaryMeasurement, e.CurrentEvents[i], e.PreviousEvents[i]);
                            this.GetSelectedEvents(selectedEvent, e.CurrentEvents[i].MeasurementPair.PrimaryMeasurement, ref selectedMeasurementsEvents);
                        }

                        // A valid cross-measurement section is selected as a column, with one
                        // FiberSection per trace.
                        this.SetSelectedEventAndSelectionType(selectedMeasurementsEvents, EventTableSelectionType.Column);
                    }
                    else
                    {
                        // An invalid section clears the table selection, and Properties is
                        // disabled below.
                        this.SetSelectedEventAndSelectionType(null, EventTableSelectionType.Cell);
                    }

                    EnableDisableContextMenuforSection(e.CurrentEvents[0], e.PreviousEvents[0], isValidSection);
                    editableType = EditableFeatureType.View;
                    OtdrCommonViewContextMenu.GetInstance().HideReferenceFileMenu();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives the event of the measurement trace that belongs to the m_CurrentSelectedFiberSection.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <returns>
        ///  the Event
        /// </returns>
        private Event GetEventForFiberSection(IMeasure measure, IEvent currEvent, IEvent preEvent)
        {
            // Returns the last FiberSection row met before the bounding event in the trace's event
            // table. Example: rows E0, S1, E1, S2, E2, with the section ending at E2, give S2. If
            // the bounding event is not found, the last FiberSection in the table is returned.
            EventCollection eventCollection = null;
            Event selectedEvent = null;

            // Only single-pulse and bidirectional traces supply an event table here. Any other
            // measure leaves eventCollection null.
            if (measure is SinglePulseTrace)
            {
                eventCollection = (measure as SinglePulseTrace).EventTable;
            }
            else if (measure is BidirectionalTrace)
            {
                eventCollection = (measure as BidirectionalTrace).EventTable;
            }

            bool isTraceSelected = false;
            EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
            // For a BA trace while the event table shows BA reverted (RevertBaSupported and not
            // only BA traces selected), the previous event bounds the search instead of the
            // current one. The same condition sets deltaA to -1 in SelectEventOrSection.
            if (currEvent.MeasurementPair.PrimaryMeasureDetails.Direction == Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection.BA)
            {
                if (eventTable != null && eventTable.RevertBaSupported && !eventTable.IsOnlyBaTraceSelected)
                {
                    isTraceSelected = true;
                }
            }

            foreach (Event evnt in eventCollection)
            {
                if (evnt is Ralsanex.Otdr.FiberSection)
                {
                    selectedEvent = evnt;
                }

                if (isTraceSelected)
                {
                    if (evnt.Equals(preEvent.OriginalLinkElement))
                    {
                        break;
                    }
                }
                else
                {
                    if (evnt.Equals(currEvent.OriginalLinkElement))
                    {
                        break;
                    }
                }
            }

            return selectedEvent;
        }

        /// <summary>
        /// Gets the selected event.
        /// </summary>
        /// <param name="fiberSectionEvent">The physical event.</param>
        /// <param name="selectedMeasurementsEvents">The selected events.</param>
        /// <param name="measure">The measure.</param>
        /// <returns>the measurement event list</returns>
        private void GetSelectedEvents(Event fiberSectionEvent, IMeasure measure, ref Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents)
        {
            // Only the first selected measurement whose reader object equals measure is used.
            foreach (IMeasurement measurement in Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements)
            {
                if (measurement.MeasurementReaderObject.Equals(measure))
                {
                    // Bidirectional measurements are keyed with direction BDR; all others use
                    // their own direction.
                    MeasurementDirection direction = measurement is BidirectionalMeasurement ? MeasurementDirection.Bidir : measurement.Direction;
                    MeasurementTrace measurementTrace = new MeasurementTrace(measurement, direction, OtdrFileProcessing.GetWavelengthForMeasurement(measurement));

                    List<Event> eventList;
                    // A new MeasurementTrace is built on every call, so adding to an existing
                    // entry depends on MeasurementTrace equality. Without it, each call makes its
                    // own entry.
                    if (selectedMeasurementsEvents.ContainsKey(measurementTrace))
                    {
                        eventList = selectedMeasurementsEvents[measurementTrace];
                        eventList.Add(fiberSectionEvent);
                        selectedMeasurementsEvents[measurementTrace] = eventList;
                    }
                    else
                    {
                        eventList = new List<Event> { fiberSectionEvent };
                        selectedMeasurementsEvents.Add(measurementTrace, eventList);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Handles the LinkFiberViewOnLinkElementSelected event of the linkFiberView.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Ralsanex.Olm.UI.LinkView.LinkElementEventArgs"/> instance containing the event data.</param>
        private void linkFiberView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            // Either a single element (e.Event) or all elements of a cable node (e.Events). The
            // first one drives the main measurement and the menus.
            if (e.Event != null)
            {
                selectionZone = LinkFiberView.SelectionZone;

                isSectionSelected = false;
                IMeasure measure = e.Event.MeasurementPair.PrimaryMeasurement;
                this.SelectedEvent = e.Event;

                this.TargtetMultiMeasurement.MeasurementPairs.IndexOf(e.Event.MeasurementPair);
                measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;

                this.SelectMainMeasurement(measure);

                MeasurementManagementModel.CreateInstance().SelectedEventType = SelectedEventType.PhysicalEvent;
                // Delete is added here, but EnableDisableContextMenuForEvent below sets the final
                // editableType.
                editableType |= EditableFeatureType.Delete;
                this.SetSelectedEvents(e.Event);

                this.EnableDisableContextMenuForEvent(this.SelectedEvent);
                OtdrCommonViewContextMenu.GetInstance().ShowReferenceFileMenu(measure);
            }
            else if (e.Events != null)
            {
                selectionZone = LinkFiberView.SelectionZone;

                isSectionSelected = false;
                IMeasure measure = e.Events[0].MeasurementPair.PrimaryMeasurement;
                this.SelectedEvent = e.Events[0];

                this.TargtetMultiMeasurement.MeasurementPairs.IndexOf(e.Events[0].MeasurementPair);
                measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;

                this.SelectMainMeasurement(measure);

                MeasurementManagementModel.CreateInstance().SelectedEventType = SelectedEventType.PhysicalEvent;
                editableType |= EditableFeatureType.Delete;
                // Column selects the rows of every measurement at that node together.
                this.SetSelectedEvents(e.Events, EventTableSelectionType.Column);

                this.EnableDisableContextMenuForEvent(this.SelectedEvent);
                OtdrCommonViewContextMenu.GetInstance().HideReferenceFileMenu();
            }
        }

        /// <summary>
        /// Sets the selected events.
        /// </summary>
        /// <param name="e">The IEvent.</param>
        private void SetSelectedEvents(IEvent e)
        {
            // In the fiber zone, only this event is selected, as a cell. In the cable zone, every
            // element of the event's cable node is selected as a column, so the table marks all
            // measurements at that node.
            if (e != null)
            {
                if (LinkFiberView.SelectionZone == SelectionZone.FiberSection)
                {
                    this.SetSelectedEvents(new List<IEvent> { e }, EventTableSelectionType.Cell);
                }
                else
                {
                    List<IEvent> eventCollection = new List<IEvent>();
                    foreach (IEvent e1 in e.CableElementDetails.Node.Value)
                    {
                        eventCollection.Add(e1);
                    }

                    this.SetSelectedEvents(eventCollection, EventTableSelectionType.Column);
                    editableType = EditableFeatureType.View | EditableFeatureType.Delete;
                }
            }
            else
            {
                // A null event clears the table selection, and editableType keeps only Delete.
                this.SetSelectedEvents(null, EventTableSelectionType.Cell);
                editableType = EditableFeatureType.Delete;
            }
        }

        /// <summary>
        /// Sets the selected event.
        /// </summary>
        /// <param name="eventList">The event.</param>
        /// <param name="selectionType">Type of the selection.</param>
        private void SetSelectedEvents(List<IEvent> eventList, EventTableSelectionType selectionType)
        {
            Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = new Dictionary<MeasurementTrace, List<Event>>();
            // A null list still passes an empty dictionary on, which clears the selection in the
            // model.
            if (eventList != null)
            {
                foreach (IEvent e in eventList)
                {
                    IMeasure measure = e.MeasurementPair.PrimaryMeasurement;
                    foreach (IMeasurement measurement in Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements)
                    {
                        if ((measurement.MeasurementReaderObject as IMeasure).Equals(measure))
                        {
                            List<Event> eventList1;

                            MeasurementDirection direction = measurement is BidirectionalMeasurement ? MeasurementDirection.Bidir : measurement.Direction;
                            MeasurementTrace measurementTrace = new MeasurementTrace(measurement, direction, OtdrFileProcessing.GetWavelengthForMeasurement(measurement));
                            // The table works with trace events, so each link element is mapped
                            // back to its OriginalLinkElement.
                            Event otdrEvent = e.OriginalLinkElement;

                            if (selectedMeasurementsEvents.ContainsKey(measurementTrace))
                            {
                                eventList1 = selectedMeasurementsEvents[measurementTrace];
                                eventList1.Add(otdrEvent);
                                selectedMeasurementsEvents[measurementTrace] = eventList1;
                            }
                            else
                            {
                                eventList1 = new List<Event> { otdrEvent };
                                selectedMeasurementsEvents.Add(measurementTrace, eventList1);
                            }

                            break;
                        }
                    }
                }
            }

            this.SetSelectedEventAndSelectionType(selectedMeasurementsEvents, selectionType);
        }

        /// <summary>
        /// Sets the selected event and selection type to the measurement window control
        /// Wrapped the events in different way depending upon the selection zone
        /// </summary>
        /// <param name="selectedMeasurementsEvents">selected measurement and events</param>
        /// <param name="selectionType">selection type</param>
        private void SetSelectedEventAndSelectionType(Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents, EventTableSelectionType selectionType)
        {
            // Detach before the push and attach after it. Otherwise the model's own
            // SelectedEventChanged would call SelectEventOrSection again for a selection that came
            // from this view. Doing -= first also keeps exactly one subscription, however often
            // this runs.
            measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;
            // Column selection is passed on only in the cable zone; the fiber zone always selects
            // single cells.
            if (LinkFiberView.SelectionZone == SelectionZone.CableSection)
            {
                MeasurementManagementModel.CreateInstance().SetSelectedEvents(selectedMeasurementsEvents, selectionType);
            }
            else
            {
                MeasurementManagementModel.CreateInstance().SetSelectedEvents(selectedMeasurementsEvents, EventTableSelectionType.Cell);
            }

            measurementManagement.SelectedEventChanged += OTDRLinearView_SelectedEventChanged;
        }

        /// <summary>
        /// Finds and selects the main measurement in the list of selected measurement window measurements.
        /// </summary>
        /// <param name="measure">The measure.</param>
        private void SelectMainMeasurement(IMeasure measure)
        {
            // The first selected measurement whose reader object equals measure becomes the main
            // measurement, in its own direction. With no match the main measurement is unchanged.
            foreach (IMeasurement measurement in Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements)
            {
                if (measurement.MeasurementReaderObject.Equals(measure))
                {
                    MeasurementManagementModel.CreateInstance().SetMainMeasurement(measurement, measurement.Direction, true, false);
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the DistanceUnitChanged event of the ApplicationSetting.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventArgs"/> instance containing the event data.</param>
        private void ApplicationSetting_DistanceUnitChanged(object sender, ContractLayer.ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventArgs e)
        {
            LinkFiberView.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
        }

        /// <summary>
        /// Event handler for Parent Changed event of the Link view
        /// </summary>
        /// <param name="sender">sender of Parent Changed event</param>
        /// <param name="e">Parent Changed event arguments</param>
        private void OLMGraphMultipleMeasurements_ParentChanged(object sender, EventArgs e)
        {
            // Doing -= before += keeps one Leave subscription when the control is placed in the
            // same container again.
            if (this.Parent != null)
            {
                this.Parent.Leave -= this.Parent_Leave;
                this.Parent.Leave += this.Parent_Leave;
            }
        }

        /// <summary>
        /// Handles the Leave event of the Parent.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Parent_Leave(object sender, EventArgs e)
        {
            panel4.BackColor = panel3.BackColor = panel2.BackColor = panel1.BackColor = this.BackColor = Color.FromArgb(255, 255, 255);
            isLinkViewSelected = false;
        }

        /// <summary>
        /// Handles the Closed event of the GraphContextMenu.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ToolStripDropDownClosedEventArgs"/> instance containing the event data.</param>
        private void GraphContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (isLinkViewSelected)
            {
                LinkFiberView.SetFocus();
            }
        }

        /// <summary>
        /// Determines whether [is cable part selected].
        /// </summary>
        /// <returns>
        /// True if true
        /// </returns>
        private bool DisplayCablePart()
        {
            // Cable part is drawn only with more than one measurement and the setting turned on.
            // The context menu offers the cable view item under the same count check.
            bool result = false;

            // This should be true, when cable part section is checked and measurements cound is greater than one
            if ((OtdrBaseFileProcessing.SelectedMeasurements.Count > 1) && OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Resets the specified target measurements.
        /// </summary>
        /// <param name="tm">The target measurements.</param>
        /// <param name="measureIndex">Index of the measure.</param>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="getEventIndexAfterDraw">shows whether to call the GetMeasureAndEventIndex after SetElements in case of Swap or Split</param>
        /// <returns>IEvent for LinkView</returns>
        private IEvent Reset(ITargtetMultiMeasurement tm, int measureIndex, int eventIndex, bool getEventIndexAfterDraw)
        {
            // Clears the view, redraws it from tm, and selects an element. With
            // getEventIndexAfterDraw, the passed indices are ignored and read again from the model
            // after drawing. Returns the view's main element, or null when tm is null or drawing
            // threw; all drawing exceptions are swallowed.
            IEvent selectedEvent = null;
            if (tm != null)
            {
                try
                {
                    LinkFiberView.Clear();
                    LinkFiberView.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

                    // while doing mouse over same measurement, to maintain selection SetElementsWithoutScroll is to be used
                    // Because the selected measurement can be changed due to split, so get the Target Multi Measurement properties after SetElements
                    if (getEventIndexAfterDraw)
                    {
                        LinkFiberView.SetElements(tm, this.DisplayCablePart(), isLinkViewSelected);
                        this.GetMeasureAndEventIndex(out measureIndex, out eventIndex);
                        IEvent evntForView = GetSelectedElement(measureIndex, eventIndex);
                        if (evntForView != null)
                        {
                            LinkFiberView.SelectElement(evntForView);
                        }
                    }
                    else
                    {
                        LinkFiberView.SetElements(tm, measureIndex, eventIndex, this.DisplayCablePart(), isLinkViewSelected);
                    }

                    // GetMeasureAndEventIndex never leaves measureIndex at -1, so with the callers
                    // in this class this branch always runs after a successful draw.
                    if (measureIndex != -1)
                    {
                        selectedEvent = LinkFiberView.MainElement as IEvent;
                        if (selectedEvent != null)
                        {
                            this.SetSelectedEvents(selectedEvent);
                            if (isLinkViewSelected)
                            {
                                LinkFiberView.SetFocus();
                            }
                        }
                    }
                }
                catch (Win32Exception)
                {
                }
                catch (Exception)
                {
                }
            }

            return selectedEvent;
        }

        /// <summary>
        /// Gets the index of the measure and event.
        /// </summary>
        /// <param name="measureIndex">Index of the measure.</param>
        /// <param name="eventIndex">Index of the event.</param>
        private void GetMeasureAndEventIndex(out int measureIndex, out int eventIndex)
        {
            // measureIndex stays -1 until it is resolved, and eventIndex stays 0 when no element
            // matches. On return, measureIndex is always 0 or more.
            measureIndex = -1;
            eventIndex = 0;
            Event otdrLinkEvent = null;

            // Only the first entry the dictionary enumerates, and its first event, are used.
            Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = measurementManagement.SelectedEvents;

            if ((selectedMeasurementsEvents != null) && (selectedMeasurementsEvents.Count > 0))
            {
                KeyValuePair<MeasurementTrace, List<Event>> pair = selectedMeasurementsEvents.First();
                IMeasure measure = pair.Key.TraceMeasurement.MeasurementReaderObject as IMeasure;

                // get the index of measurement from measurement pairs based on selection
                foreach (MeasurementPair measurementPair in this.targetMeasurements.MeasurementPairs)
                {
                    // Pairs are compared by reference with the selected trace's reader object.
                    if (measurementPair.PrimaryMeasurement == measure)
                    {
                        measureIndex = this.targetMeasurements.MeasurementPairs.IndexOf(measurementPair);
                        otdrLinkEvent = pair.Value[0];

                        break;
                    }
                }
            }

            // If measure is still not found, the deleted measurement might have been selected as user selection
            // Hence get the currely selected Main measurement, find it in measurement pair and then select the measurement
            if (measureIndex == -1)
            {
                // 0 when neither the selection nor the main measurement is among the current
                // pairs.
                measureIndex = 0;

                if (measurementManagement.MainMeasurement != null)
                {
                    IMeasure measure = measurementManagement.MainMeasurement.TraceMeasurement.MeasurementReaderObject as IMeasure;

                    // get the index of measurement from measurement pairs based on selection
                    foreach (MeasurementPair measurementPair in this.targetMeasurements.MeasurementPairs)
                    {
                        if (measurementPair.PrimaryMeasurement == measure)
                        {
                            measureIndex = this.targetMeasurements.MeasurementPairs.IndexOf(measurementPair);

                            break;
                        }
                    }
                }
            }

            if (this.targetMeasurements != null)
            {
                ElementNode elementListNode = this.targetMeasurements.LinkViewSpecific.ElementsLinkedList.Head;
                IEvent selectedEvent = null;
                if (otdrLinkEvent != null)
                {
                    // Match by reference on OriginalLinkElement. The fiber zone returns on the
                    // first hit with the element's fiber index. The cable zone runs to the end of
                    // the list, so the cable index of the last match wins.
                    do
                    {
                        if (elementListNode != null)
                        {
                            foreach (IEvent record in elementListNode.Value)
                            {
                                if (record.OriginalLinkElement == otdrLinkEvent)
                                {
                                    selectedEvent = record;
                                    break;
                                }
                            }
                        }

                        if (selectedEvent != null)
                        {
                            if (LinkFiberView.SelectionZone == SelectionZone.FiberSection)
                            {
                                eventIndex = selectedEvent.FiberElementDetails.Index;
                                return;
                            }
                            else
                            {
                                eventIndex = selectedEvent.CableElementDetails.Node.Value.Index;
                            }
                        }

                        elementListNode = elementListNode.Next;
                    }
                    while (elementListNode != null);
                }
            }
        }

        /// <summary>
        /// Selects the event or section.
        /// </summary>
        public void SelectEventOrSection()
        {
            Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = measurementManagement.SelectedEvents;

            // With a null or empty selection, the main measurement's first physical event is
            // selected further down.
            if ((selectedMeasurementsEvents != null) && (selectedMeasurementsEvents.Count > 0))
            {
                // Fiber-zone handling applies unless the table holds a column selection with more
                // than one measurement and cable part turned on. SelectEventOrSectionFromGraph
                // repeats this condition.
                if ((measurementManagement.EventTableSelectionType == EventTableSelectionType.None) || (OtdrBaseFileProcessing.SelectedMeasurements.Count == 1) || (measurementManagement.EventTableSelectionType != EventTableSelectionType.Column) || !OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection)
                {
                    LinkFiberView.SelectionZone = SelectionZone.FiberSection;
                    // Both the view and the saved zone change, so later redraws stay in Fiber.
                    selectionZone = SelectionZone.FiberSection;

                    KeyValuePair<MeasurementTrace, List<Event>> pair = selectedMeasurementsEvents.First();
                    IMeasurement otdrMeasurement = pair.Key.TraceMeasurement;
                    // deltaA picks the row next to a FiberSection that identifies its section in
                    // the link view: normally the following event, and for a reverted BA trace the
                    // preceding one. Example: rows E0, S1, E1 with S1 selected give E1, or E0 when
                    // reverted.
                    int deltaA = 1;
                    if (otdrMeasurement.Direction == MeasurementDirection.BA)
                    {
                        EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
                        if (eventTable != null && eventTable.RevertBaSupported && !eventTable.IsOnlyBaTraceSelected)
                        {
                            deltaA = -1;
                        }
                    }

                    IMeasure measure = otdrMeasurement.MeasurementReaderObject as IMeasure;

                    // get the index of measurement from measurement pairs based on selection
                    foreach (MeasurementPair measurementPair in this.targetMeasurements.MeasurementPairs)
                    {
                        if (measurementPair.PrimaryMeasurement == measure)
                        {
                            this.targetMeasurements.MeasurementPairs.IndexOf(measurementPair);
                            break;
                        }
                    }

                    if (pair.Value.Count > 0)
                    {
                        // A section row maps to a neighbouring event and selects the section
                        // (false). A physical event selects the element itself (true).
                        if (measurementManagement.SelectedEventType == SelectedEventType.SectionEvent)
                        {
                            EventCollection eventCollection = null;
                            if (pair.Key.TraceMeasurement.MeasurementReaderObject is SinglePulseTrace)
                            {
                                eventCollection = (pair.Key.TraceMeasurement.MeasurementReaderObject as SinglePulseTrace).EventTable;
                            }
                            else if (pair.Key.TraceMeasurement.MeasurementReaderObject is BidirectionalTrace)
                            {
                                eventCollection = (pair.Key.TraceMeasurement.MeasurementReaderObject as BidirectionalTrace).EventTable;
                            }

                            if (eventCollection != null)
                            {
                                for (int i = 0; i < eventCollection.Count; i++)
                                {
                                    // Reference match: the FiberSection row must be the same
                                    // object that is held in the selection.
                                    if (eventCollection[i] is Ralsanex.Otdr.FiberSection && eventCollection[i] == pair.Value[0])
                                    {
                                        // For Backward trace, need to decrement the index to get the previous event
                                        this.SelectEventOrSection(eventCollection[i + deltaA], false);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.SelectEventOrSection(pair.Value[0], true);
                        }
                    }
                }
                else
                {
                    // In the cable zone, all selected events together drive a node selection.
                    LinkFiberView.SelectionZone = SelectionZone.CableSection;

                    List<Ralsanex.Otdr.Event> eventForSectionList = new List<Ralsanex.Otdr.Event>();

                    if ((measurementManagement.SelectedEventType == SelectedEventType.PhysicalEvent) || (measurementManagement.SelectedEventType == SelectedEventType.AllEvents))
                    {
                        foreach (List<Event> selectedEvent in measurementManagement.SelectedEvents.Values)
                        {
                            eventForSectionList.AddRange(selectedEvent);
                        }

                        this.SelectEventOrSectionFromGraph(eventForSectionList, true);
                    }
                    else
                    {
                        // For sections, one neighbouring event is taken per trace under the same
                        // deltaA rule, then one cross-measurement section is selected.
                        foreach (KeyValuePair<MeasurementTrace, List<Event>> pair in measurementManagement.SelectedEvents)
                        {
                            IMeasurement otdrMeasurement = pair.Key.TraceMeasurement;
                            int deltaA = 1;
                            if (otdrMeasurement.Direction == MeasurementDirection.BA)
                            {
                                EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
                                if (eventTable != null && eventTable.RevertBaSupported && !eventTable.IsOnlyBaTraceSelected)
                                {
                                    deltaA = -1;
                                }
                            }

                            EventCollection eventCollection = null;
                            if (otdrMeasurement.MeasurementReaderObject is SinglePulseTrace)
                            {
                                eventCollection = (otdrMeasurement.MeasurementReaderObject as SinglePulseTrace).EventTable;
                            }
                            else if (otdrMeasurement.MeasurementReaderObject is BidirectionalTrace)
                            {
                                eventCollection = (otdrMeasurement.MeasurementReaderObject as BidirectionalTrace).EventTable;
                            }

                            if (eventCollection != null)
                            {
                                for (int i = 0; i < eventCollection.Count; i++)
                                {
                                    if (eventCollection[i] is Ralsanex.Otdr.FiberSection && eventCollection[i] == pair.Value[0])
                                    {
                                        eventForSectionList.Add(eventCollection[i + deltaA]);
                                        break;
                                    }
                                }
                            }
                        }

                        this.SelectEventOrSectionFromGraph(eventForSectionList, false);
                    }
                }
            }
            else if (measurementManagement.MainMeasurement != null)
            {
                // No selection at all: the first physical event of the main measurement is
                // selected. A single-pulse BA trace shown reverted takes the last one instead.
                Measure measure = measurementManagement.MainMeasurement.TraceMeasurement.MeasurementReaderObject as Measure;

                if (measure is SinglePulseTrace)
                {
                    PhysicalEventCollection eventCollection = (measure as SinglePulseTrace).PhysicalEvents;
                    if (eventCollection != null && eventCollection.Count > 0)
                    {
                        if (measurementManagement.MainMeasurement.TraceMeasurement.Direction == MeasurementDirection.BA)
                        {
                            EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
                            if (eventTable != null && eventTable.RevertBaSupported && !eventTable.IsOnlyBaTraceSelected)
                            {
                                this.SelectEventOrSection(eventCollection[eventCollection.Count - 1], true);
                            }
                            else
                            {
                                this.SelectEventOrSection(eventCollection[0], true);
                            }
                        }
                        else
                        {
                            this.SelectEventOrSection(eventCollection[0], true);
                        }
                    }
                }
                else if (measure is BidirectionalTrace)
                {
                    BidirectionalPhysicalEventCollection eventCollection = (measure as BidirectionalTrace).BidirectionalPhysicalEvents;
                    if (eventCollection != null && eventCollection.Count > 0)
                    {
                        this.SelectEventOrSection(eventCollection[0], true);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the otdr graph instance.
        /// </summary>
        /// <returns>
        /// linear view control
        /// </returns>
        internal static OtdrLinearView GetOtdrGraphInstance()
        {
            // Replaces the shared instance once it has been disposed, unlike CreateInstance.
            if (olmGraphobj == null || olmGraphobj.IsDisposed)
            {
                olmGraphobj = new OtdrLinearView();
            }

            return olmGraphobj;
        }

        /// <summary>
        /// Updates the view based on getEventIndexAfterDraw and changes to be done in link view as a feature of split/swap
        /// </summary>
        /// <param name="getEventIndexAfterDraw">Gets measurement and event index after draw operation. In this mode, previous selections are to be maintained</param>
        public void UpdateLinkView(bool getEventIndexAfterDraw)
        {
            // This will ensure to remove focus rectangle which otherwise appers as menu item tab disappears
            this.Refresh();

            // initially get the index to be used in SetElements or SetElementsWithoutScroll
            int measureIndex = 0;
            int eventIndex = 0;
            // With false, the indices come from the current selection before drawing. With true,
            // Reset reads them after SetElements, because a split or swap can change the
            // measurement pairs.
            if (!getEventIndexAfterDraw)
            {
                this.GetMeasureAndEventIndex(out measureIndex, out eventIndex);
            }

            if (measurementManagement.MainMeasurement != null)
            {
                // A bidirectional main measurement shown as its AB or BA trace is switched back to
                // the combined direction before drawing.
                if ((measurementManagement.MainMeasurement.TraceMeasurement.Direction == MeasurementDirection.Bidir) && (measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB || measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.BA))
                {
                    measurementManagement.SetMainMeasurement(measurementManagement.MainMeasurement.TraceMeasurement, MeasurementDirection.Bidir, true, false);
                }
            }

            // Runs before RedrawLinearView, which builds the measurement pairs from this list.
            OtdrFileProcessing.SetSelectedMeasurementsOrder();

            // Clear() disposes LinkFiberView, which also removes it from mainPanel, so a new one
            // is created and added here.
            if (!mainPanel.Controls.Contains(LinkFiberView))
            {
                this.AddFibersView();
            }

            if (isLinkViewSelected)
            {
                panel1.BackColor = panel1.BackColor = Color.FromArgb(16, 55, 124);
            }

            // If both Cable Part and Optical View are unchecked, then selectioZone should be SelectionZone.Fiber
            if (LinkFiberView.SelectionZone == SelectionZone.CableSection && !this.DisplayCablePart())
            {
                LinkFiberView.SelectionZone = SelectionZone.FiberSection;
            }
            else
            {
                // Otherwise, the zone saved in selectionZone by the last handler, Clear or Close
                // is restored.
                LinkFiberView.SelectionZone = selectionZone;
            }

            this.RedrawLinearView(getEventIndexAfterDraw, measureIndex, eventIndex);
            OtdrCommonViewContextMenu.GetInstance().EnableDisableMeasurementWindowMenuItems();
        }

        /// <summary>
        /// Redraws the linear view.
        /// </summary>
        /// <param name="getEventIndexAfterDraw">The get event index after draw.</param>
        /// <param name="measurementIndex">Index of the measurement.</param>
        /// <param name="eventIndex">Index of the event.</param>
        private void RedrawLinearView(bool getEventIndexAfterDraw, int measurementIndex, int eventIndex)
        {
            // Built from the selected measurements on every redraw. Null leaves the current
            // drawing untouched.
            this.targetMeasurements = TargetMeasurement.GetLinkViewTargetMultiMeasurement(OtdrBaseFileProcessing.SelectedMeasurements);
            if (this.targetMeasurements == null)
            {
                return;
            }

            // One setting controls the elements outside the span on both sides.
            this.targetMeasurements.ShowElementsAfterB = OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;
            this.targetMeasurements.ShowElementsBeforeA = OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;
            IEvent eventSelectedMainMeasurement = Reset(this.targetMeasurements, measurementIndex, eventIndex, getEventIndexAfterDraw);
            // The selection is pushed again after Reset, so a null result clears the table
            // selection and leaves editableType at Delete only.
            this.SetSelectedEvents(eventSelectedMainMeasurement);
            this.EnableDisableContextMenuForEvent(eventSelectedMainMeasurement);
        }

        /// <summary>
        /// Shows the section length.
        /// </summary>
        internal void ShowSectionLength()
        {
            LinkFiberView.ShowSectionLength = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength;
        }

        /// <summary>
        /// Shows the cable part section.
        /// </summary>
        internal void ShowCablePartSection()
        {
            if (this.targetMeasurements != null)
            {
                try
                {
                    int measureIndex, eventIndex;

                    // The indices are read before the view is cleared and redrawn, so the same
                    // element is selected again.
                    this.GetMeasureAndEventIndex(out measureIndex, out eventIndex);

                    LinkFiberView.Clear();
                    if (LinkFiberView.SelectionZone == SelectionZone.CableSection && !OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection)
                    {
                        LinkFiberView.SelectionZone = SelectionZone.FiberSection;
                    }

                    this.RedrawLinearView(false, measureIndex, eventIndex);
                }
                catch (Exception ex)
                {
                    // Unlike the other redraw paths, a failure here is shown to the user.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// This function draws the Graph
        /// </summary>
        /// <param name="keepZooming">parameter to know if graph is drawn when the zoom button is pressed - No impact on this function</param>
        public void DrawGraph(bool keepZooming)
        {
            // Application thresholds are applied only for drawing. The finally block reverts them
            // even when the update throws.
            try
            {
                // Draw linear graph between A and B if loaded measurement contains OTDR or BDR file type.
                if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
                {
                    // To display events based on application thresholds.
                    OtdrThresholdOperations.ApplyApplicationThresholds(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);

                    // Passing true keeps the selection by reading the indices after drawing.
                    this.UpdateLinkView(true);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // revert the application thresholds that are set to measurements.
                OtdrThresholdOperations.RevertApplicationThresholds(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// Handles the SelectedEventChanged event of the measurementManagement.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Ralsanex.FastReporter.OtdrPlug.Classes.SelectedEventChangedArgs"/> instance containing the event data.</param>
        private void OTDRLinearView_SelectedEventChanged(object sender, SelectedEventChangedArgs e)
        {
            // An empty selection is ignored, so the view keeps its last highlighted element.
            if ((this.measurementManagement.SelectedEvents != null) && (this.measurementManagement.SelectedEvents.Count > 0))
            {
                this.SelectEventOrSection();
            }
        }

        /// <summary>
        /// The clear method to clear all information 
        /// </summary>
        public void Clear()
        {
            try
            {
                // Events are detached first, so nothing reaches the view while it is being
                // disposed.
                this.UnRegisterEvents();

                if ((this.LinkFiberView != null) && !this.LinkFiberView.IsDisposed)
                {
                    // The zone is kept so that the next UpdateLinkView, which creates a new
                    // LinkFiberView, can restore it.
                    this.selectionZone = this.LinkFiberView.SelectionZone;
                }

                this.LinkFiberView.Clear();
                // Disposing removes LinkFiberView from mainPanel; UpdateLinkView adds a new one.
                this.LinkFiberView.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <returns></returns>
        public Image GetImage()
        {
            //The targetMeasurements are re-created and returned instead of using the reference of this.targetMeasurements
            //under consideration because the immediate status of matched elements, separated options etc. need to be taken.
            ITargtetMultiMeasurement targetMeasurements = TargetMeasurement.GetLinkViewTargetMultiMeasurement(OtdrBaseFileProcessing.SelectedMeasurements);

            // Same feet and miles rule as in InitLinkFiberView: no fixed distance precision.
            int? distanceAndLengthPrecisionValue = null;
            if (ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.ft && ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.mi)
            {
                distanceAndLengthPrecisionValue = OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;
            }

            // New instance of targetMeasurements for every snapshot call, hence taking default FormattingType as FormattingType.Scientific
            return LinkFiberView.GetSnapShotImage(targetMeasurements, ServiceRepository.ApplicationSetting.DistanceUnit, this.Size, LinkFiberView.SelectionDetails, LinkFiberView.HorizintalScrollPosition, LinkFiberView.VerticalScrollPosition, OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection, FormattingType.SignificantDigit, distanceAndLengthPrecisionValue);
        }

        /// <summary>
        /// Gets the context menu items.
        /// </summary>
        public void GetContextMenuItems()
        {
            OtdrCommonViewContextMenu otdrContextMenu = OtdrCommonViewContextMenu.GetInstance();
            // The handlers are detached while Checked is set from the settings, so restoring that
            // state does not act as a user toggle. They are attached again at the end.
            otdrContextMenu.FiberView.CheckedChanged -= otdrContextMenu.CableViewAndFiberView_CheckedChanged;
            otdrContextMenu.GraphView.CheckedChanged -= otdrContextMenu.CableViewAndFiberView_CheckedChanged;
            // The shared menu is rebuilt on each call, and the same item instances are added
            // again.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Clear();
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.CopyMenuItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.ReferenceFileMenuItem);
            if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
            {
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.MenuSmartTemplate);
            }

            // Graph View check etc settings as per settings.
            otdrContextMenu.GraphView.Checked = OtdrFileProcessing.OtdrPlugSettings.GraphView;
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.GraphView);

            // Fiber View check etc settings as per settings.
            otdrContextMenu.FiberView.Checked = OtdrFileProcessing.OtdrPlugSettings.FiberView;
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.FiberView);
            // The cable view option appears only with more than one measurement, matching
            // DisplayCablePart.
            if (OtdrBaseFileProcessing.SelectedMeasurements.Count > 1)
            {
                otdrContextMenu.DisplayCableViewSection.Checked = OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection;
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.DisplayCableViewSection);
            }

            // Section Length
            otdrContextMenu.ViewSectionLength.Checked = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength;
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.ViewSectionLength);

            // events actions.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(AddEventItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(DeleteEventItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ChangeEventItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(PropertiesItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(SpanStartItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(SpanEndItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(AddToOtherItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrContextMenu.OutSideSpanItem);

            // update context menu for outsidespan, open otdr analyser tool and event teamplate.
            this.UpdateContextMenu();

            otdrContextMenu.FiberView.CheckedChanged += otdrContextMenu.CableViewAndFiberView_CheckedChanged;
            otdrContextMenu.GraphView.CheckedChanged += otdrContextMenu.CableViewAndFiberView_CheckedChanged;
        }

        /// <summary>
        /// Selects the event or Section.
        /// </summary>
        /// <param name="evnt">The Event.</param>
        /// <param name="selectEvent">if set to <c>true</c> selects the event, else selects the Section.</param>
        private void SelectEventOrSection(Event evnt, bool selectEvent)
        {
            this.SelectEventOrSectionFromGraph(new List<Event> { evnt }, selectEvent);
        }

        /// <summary>
        /// Selects the event or section from  graph
        /// </summary>
        /// <param name="events">The event list.</param>
        /// <param name="selectEvent">Flag to indicate whether to select event or section</param>
        /// <remarks>
        /// One Event is selected if events.Count is 1 or all events of events have same parent physical event
        /// Encapsulates event in ListNode with Value as EventList
        /// </remarks>
        public void SelectEventOrSectionFromGraph(List<Event> events, bool selectEvent)
        {
            // Get FirstRecord; In this context every thing will be there in the first list node
            ElementNode elementListNode = this.targetMeasurements.LinkViewSpecific.ElementsLinkedList.Head;
            if (events.Count > 0)
            {
                // On the fiber path, only events[0] is looked for, and the first link element
                // mapping to it is selected as an element or as a section.
                if ((measurementManagement.EventTableSelectionType == EventTableSelectionType.None) || (OtdrBaseFileProcessing.SelectedMeasurements.Count == 1) || (measurementManagement.EventTableSelectionType != EventTableSelectionType.Column) || !OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection)
                {
                    IEvent selectedEvent = null;
                    do
                    {
                        if (elementListNode != null)
                        {
                            foreach (IEvent record in elementListNode.Value)
                            {
                                if (record.OriginalLinkElement.Equals(events[0]))
                                {
                                    selectedEvent = record;
                                    break;
                                }
                            }
                        }

                        if (selectedEvent != null)
                        {
                            break;
                        }

                        elementListNode = elementListNode.Next;
                    }
                    while (elementListNode != null);

                    if (selectedEvent != null)
                    {
                        if (selectEvent)
                        {
                            LinkFiberView.SelectElement(selectedEvent);
                        }
                        else
                        {
                            LinkFiberView.SelectSection(selectedEvent);
                        }
                    }
                }
                else
                {
                    // On the cable path, whole nodes are selected.
                    ElementList linkElements = null;
                    if (selectEvent)
                    {
                        do
                        {
                            // The first node holding any of the events is selected as a whole.
                            if (IsMatchedNode(events, elementListNode))
                            {
                                linkElements = elementListNode.Value;
                            }

                            if (linkElements != null)
                            {
                                break;
                            }

                            elementListNode = elementListNode.Next;
                        }
                        while (elementListNode != null);

                        if (linkElements != null)
                        {
                            LinkFiberView.SelectElementList(linkElements);
                        }
                    }
                    else
                    {
                        do
                        {
                            if (elementListNode != null)
                            {
                                ElementList curLinkElements = elementListNode.Value;
                                // A node with one element per given event is treated as a
                                // cross-measurement section. It is selected across the cable only
                                // when the previous node has the same count and both equal the
                                // number of measurement pairs; otherwise only its first element is
                                // selected, in the fiber zone.
                                if (curLinkElements.Count == events.Count)
                                {
                                    if (IsMatchedNode(events, elementListNode))
                                    {
                                        ElementNode prevNode = elementListNode.Previous;
                                        ElementNode curNode = elementListNode;
                                        if ((prevNode != null) && (prevNode.Value.Count == curNode.Value.Count) && (curNode.Value.Count == this.targetMeasurements.MeasurementPairs.Count))
                                        {
                                            LinkFiberView.SelectSection(curLinkElements);
                                        }
                                        else
                                        {
                                            LinkFiberView.SelectSection(curLinkElements[0], SelectionZone.FiberSection);
                                        }

                                        break;
                                    }
                                }
                                else
                                {
                                    // A node with a different count selects the section of the
                                    // element that maps to events[0]. linkElements stays null
                                    // here, so the walk continues through the whole list.
                                    foreach (IEvent selectedEvent in curLinkElements)
                                    {
                                        if (selectedEvent.OriginalLinkElement.Equals(events[0]))
                                        {
                                            LinkFiberView.SelectSection(selectedEvent, SelectionZone.FiberSection);
                                            break;
                                        }
                                    }
                                }
                            }

                            if (linkElements != null)
                            {
                                break;
                            }

                            elementListNode = elementListNode.Next;
                        }
                        while (elementListNode != null);
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether event in event list is present in the linked list node of selected measurements.
        /// </summary>
        /// <param name="evnts">The events list.</param>
        /// <param name="linkElementNode">Linked list node that has selected measurements event list.</param>
        /// <returns>
        /// True is success.
        /// </returns>
        private static bool IsMatchedNode(List<Event> evnts, ElementNode linkElementNode)
        {
            // True when at least one element of the node maps to any of evnts. A null node gives
            // false.
            bool matched = false;

            if (linkElementNode != null)
            {
                ElementList tmpLinkElementList = linkElementNode.Value;
                foreach (IBaseElement record in tmpLinkElementList)
                {
                    bool matchedEvent = false;
                    for (int indexLink = 0; indexLink < tmpLinkElementList.Count; indexLink++)
                    {
                        for (int indexEvents = 0; indexEvents < evnts.Count; indexEvents++)
                        {
                            if (((IEvent)tmpLinkElementList[indexLink]).OriginalLinkElement.Equals(evnts[indexEvents]))
                            {
                                matchedEvent = true;
                                break;
                            }
                        }

                        if (matchedEvent)
                        {
                            break;
                        }
                    }

                    if (matchedEvent)
                    {
                        matched = true;
                        break;
                    }
                }
            }

            return matched;
        }

        /// <summary>
        /// Updates the context menu.
        /// </summary>
        private void UpdateContextMenu()
        {
            // Skipped before the view exists.
            if (LinkFiberView != null)
            {
                OtdrCommonViewContextMenu.GetInstance().OutSideSpanItem.Checked = OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;

                OtdrCommonViewContextMenu.GetInstance().MenuSmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
                PlugServices.OtdrRibbon.ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
            }
        }

        /// <summary>
        /// Sets the Span start.
        /// </summary>
        public void SetSpanStart()
        {
            if ((ServiceRepository.FeatureController.Mode == ApplicationMode.TrialMode) && ((ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)))
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            bool setGlobally = false;
            // Saved for the redraw that follows the span change.
            selectionZone = LinkFiberView.SelectionZone;

            int measureIndex, eventIndex;

            // The indices are captured before the span moves, so an element can still be found
            // when no node carries the span start.
            this.GetMeasureAndEventIndex(out measureIndex, out eventIndex);

            measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;

            // Only the cable zone asks for a global span start.
            if (selectionZone == SelectionZone.CableSection)
            {
                setGlobally = true;
            }

            // The value of command remain false till the reset request done.
            if (measurementManagement.SetSpanStart(setGlobally))
            {
                IEvent selectedEvent = null;
                ElementLinkedList elementsLinkedList = this.targetMeasurements.LinkViewSpecific.ElementsLinkedList;
                if (elementsLinkedList != null && elementsLinkedList.Count > 0)
                {
                    ElementNode node = elementsLinkedList.Head;
                    do
                    {
                        // Only the first element of each node is tested for the span start flag,
                        // and the first such node wins.
                        IEvent evnt = node.Value[0] as IEvent;

                        // If Span is set Fiber Section
                        if (((evnt as IBaseElement).SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA)
                        {
                            selectedEvent = evnt;
                            break;
                        }

                        node = node.Next;
                    }
                    while (node != null);

                    if (selectedEvent == null)
                    {
                        // If Span start is not set Fiber Section, memset the event.
                        selectedEvent = this.GetSelectedElement(measureIndex, 0);
                    }
                }

                if (selectedEvent != null)
                {
                    LinkFiberView.SelectElement(selectedEvent);
                    SetSelectedEvents(selectedEvent);
                }

                this.EnableDisableContextMenuForEvent(selectedEvent);
            }
        }

        /// <summary>
        /// Sets the Span end.
        /// </summary>
        public void SetSpanEnd()
        {
            if ((ServiceRepository.FeatureController.Mode == ApplicationMode.TrialMode) && ((ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)))
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            bool setGlobally = false;
            selectionZone = LinkFiberView.SelectionZone;

            int measureIndex, eventIndex;

            this.GetMeasureAndEventIndex(out measureIndex, out eventIndex);

            measurementManagement.SelectedEventChanged -= OTDRLinearView_SelectedEventChanged;

            if (selectionZone == SelectionZone.CableSection)
            {
                setGlobally = true;
            }

            // The selection is restored from the indices captured before the change, whatever this
            // returns.
            measurementManagement.SetSpanEnd(setGlobally);

            // The value of command remain false till the reset request done.
            IEvent selectedEvent = this.GetSelectedElement(measureIndex, eventIndex);

            LinkFiberView.SelectElement(selectedEvent);
            SetSelectedEvents(selectedEvent);

            this.EnableDisableContextMenuForEvent(selectedEvent);
        }

        /// <summary>
        /// Gets the targt multi measurement.
        /// </summary>
        internal ITargtetMultiMeasurement TargtetMultiMeasurement
        {
            get
            {
                // The target the view holds from its last SetElements, not the targetMeasurements
                // field.
                return LinkFiberView.TargetMultiMeasurement;
            }
        }

        /// <summary>
        /// This function closes the graph 
        /// </summary>
        public void Close()
        {
            // After Close, targetMeasurements is null. Methods that walk it need UpdateLinkView
            // first.
            if (this.targetMeasurements != null)
            {
                this.targetMeasurements.Clear();
                this.targetMeasurements = null;
            }

            if ((this.LinkFiberView != null) && !this.LinkFiberView.IsDisposed)
            {
                this.selectionZone = this.LinkFiberView.SelectionZone;
            }

            this.UnRegisterEvents();
            // Unlike Clear, this only clears LinkFiberView and does not dispose it.
            LinkFiberView.Clear();
        }

        /// <summary>
        /// This function copies the image fof selected graph to clipboard
        /// </summary>
        public void Copy()
        {
            Image snapShotImage = this.GetImage();
            if (snapShotImage != null)
            {
                // Clipboard access needs an STA thread, which the UI thread of a Windows Forms
                // application is.
                Clipboard.SetImage(snapShotImage);
            }
        }

        /// <summary>
        /// This method cuts the selected graph
        /// </summary>
        public void Cut()
        {
        }

        /// <summary>
        /// Deletes an event based the editable type this.editableType by user.
        /// </summary>
        public void Delete()
        {
            // DeleteEvent runs only when editableType carries the Delete flag or equals
            // AddOrDelete.
            if (editableType == EditableFeatureType.Delete || editableType == EditableFeatureType.AddOrDelete || ((editableType & EditableFeatureType.Delete) == EditableFeatureType.Delete))
            {
                DeleteEvent();
            }
        }

        /// <summary>
        /// This method pastes the tempoary data copied from clipboard to selected graph
        /// </summary>
        public void Paste()
        {
        }

        /// <summary>
        /// The Editable feature type used by the Home tab controls for perform Edit operation.
        /// </summary>
        public EditableFeatureType EditableType
        {
            get
            {
                return this.editableType;
            }
        }

        /// <summary>
        /// Initializes the context menu items and their click handlers.
        /// </summary>
        private void InitializeContextMenu()
        {
            // Name values are identifiers only; the visible text comes from the resource strings
            // in the initializers.
            AddEventItem.Name = "Add Event";
            AddEventItem.Click += addEventItem_Click;
            DeleteEventItem.Name = "Delete Event";
            DeleteEventItem.Click += deleteEventItem_Click;
            ChangeEventItem.Name = "Change Event Type";
            ChangeEventItem.Click += changeEventItem_Click;
            PropertiesItem.Name = "Properties";
            PropertiesItem.Click += propertiesItem_Click;
            SpanStartItem.Name = "SpanStart";
            SpanStartItem.Click += spanStartItem_Click;
            SpanEndItem.Name = "SpanEnd";
            SpanEndItem.Click += spanEndItem_Click;
            AddToOtherItem.Name = "Add to other Measurements";
            AddToOtherItem.Click += addToOtherItem_Click;
            SmartTemplate.Name = "SmartTemplate";
            SmartTemplate.Click += smartTemplate_Click;
        }
    }
}
