namespace Ralsanex.FastReporter.OtdrPlug
{
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Contractlayer = Ralsanex.FastReporter.ContractLayer;
    using FastReporterEnum = Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Otdr;
    using Ralsanex.FastReporter.Otdr.AXS;
    using Ralsanex.FastReporter.Otdr.Properties;
    using Ralsanex.FastReporter.OtdrPlug.Classes;
    using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
    using Ralsanex.FastReporter.OtdrPlug.Data.OtdrMeasurements;
    using Ralsanex.FastReporter.OtdrPlug.Interfaces;
    using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
    using Ralsanex.FastReporter.OtdrPlug.UI;
    using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;

    #region EventArgs

    /// <summary>
    /// Represents the method that will handle the MainMeasurementChanged event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A MainMeasurementChangedEventArgs that contains the event data.</param>
    internal delegate void MainMeasurementChangedEventHandler(object sender, MainMeasurementChangedEventArgs e);

    #endregion EventArgs

    /// <summary>
    /// <para>Purpose: This Class acts as a model used to manage a measurement and view.</para>
    /// <para>Events raised: MainMeasurementChanged(measurement changed), SelectedEventsChanged(selected event(s) changed),
    /// SpanEndChanged (span end changed), EventAdded (event added to a OTDR measurement), 
    /// BdrTraceAdded (trace added to BDR measurement), EventDeleted (event deleted from a measurement).</para>
    /// <para>Public methods: SetMainMeasurement, SetSelectedEvents, SetReferenceMeasurement, SetSpanStart, 
    /// SetSpanEnd, SetSpanStartEndSame, ShowProperties, AddEvent, AddToOtherMeasurements, DeleteFromMeasurements.</para>
    /// <para>Collaborator: ServiceRepository, OtdrGraph, EventGrid, OtdrLinearView.</para>
    /// <para>Role: Model.</para>
    /// </summary>
    internal class MeasurementManagementModel : Classes.ExcelExport.IMeasurementManagementModel
    {
        #region Fields
        /// <summary>
        /// Each of the strings in this group holds the button text last chosen in an OK / OK-to-all
        /// dialog, and DisplayMessage skips the dialog once a field equals Resource.OkToAll. The
        /// span-start and span-end passes reset this field, canSpanStartOrSpanEndBeSet and
        /// setSpansAllowOrNotDialogiOlmSorSelectedText to Resource.OK, so each pass shows those
        /// messages again.
        /// </summary>
        private string setSpansAllowOrNotDialogSelectedText = Resource.OK;
        /// <summary>
        /// Carries the OK-to-all choice for the permission message that SetSpans shows when several
        /// events are selected. The span passes do not reset it, so an OK-to-all choice keeps
        /// suppressing that message in later passes of this shared instance.
        /// </summary>
        private string setSpansAllowOrNotDialogSorSelectedText = Resource.OK;
        private string setSpansAllowOrNotDialogiOlmSorSelectedText = Resource.OK;
        /// <summary>
        /// Carries the OK-to-all choice for the span-location error that SetSpans shows when the
        /// requested span start lies after the span end. It is reset to Resource.OK at the start of
        /// each span-start, span-end and span-by-distance pass.
        /// </summary>
        private string canSpanStartOrSpanEndBeSet = Resource.OK;
        /// <summary>
        /// Carries the OK-to-all choice for the message of an OverlappingPhysicalEventsException
        /// caught in SetSpans. spanStartException plays the same part for any other exception
        /// there; neither is reset by the span passes.
        /// </summary>
        private string spanStartError = Resource.OK;
        private string spanStartException = Resource.OK;
        /// <summary>
        /// Backing field for the instance handed out by CreateInstance. SetToolbarItemsState,
        /// AddEventWithAllMarkers, AddEventWithOneMarker and ModifyEventMarkersPositions read this
        /// field directly instead of using this, so they need CreateInstance to have run first.
        /// </summary>
        private static MeasurementManagementModel measurementManagementModel;
        /// <summary>
        /// The matched events captured by ModifyEventMarkers from EventGrid.GetMatchedEvents, one
        /// entry per measurement trace, where a null entry in a list stands for a measurement
        /// without a matching event. ModifyEventMarkersForMultiEvents works through it,
        /// UpdateEventInformation updates it when isApplyEventMarkersPosition is set, and
        /// DisposeModifyMarkers clears it.
        /// </summary>
        private Dictionary<MeasurementTrace, List<Ralsanex.Otdr.Event>> selectedEventForModifyMarkers;
        /// <summary>
        /// True only after the user agreed, under matching by position, to apply the marker
        /// positions to the other measurements. ModifyEventMarkers resets it to false at each call
        /// in graph view, and UpdateEventInformation reads it to choose between the matched events
        /// and the plain selection.
        /// </summary>
        private bool isApplyEventMarkersPosition;
        #endregion Fields

        #region Events

        /// <summary>
        /// Raised when the properties of an event are modified
        /// </summary>
        public event EventHandler SelectedEventPropertiesModified;

        /// <summary>
        /// Raised when the span start is changed.
        /// </summary>
        public event EventHandler SpanStartChanged;

        /// <summary>
        /// Raised when the span start and end are changed.
        /// </summary>
        public event EventHandler SpanStartEndChanged;

        /// <summary>
        /// The SpanEndChanged event is fired when the span end is changed.
        /// </summary>
        public event EventHandler SpanEndChanged;

        /// <summary>
        /// Occurs when the main measurement changed.
        /// </summary>
        public event MainMeasurementChangedEventHandler MainMeasurementChanged;

        /// <summary>
        /// Occurs when the reference measurement changed.
        /// </summary>
        public event EventHandler ReferenceMeasurementChanged;

        /// <summary>
        /// The EventAdded event is fired by the AddToOtherMeasurement method when an event is added to other measurements.
        /// </summary>
        public event EventHandler EventAdded;

        /// <summary>
        /// Occurs when event(s) are deleted from a measurement.
        /// </summary>
        public event EventHandler EventDeleted;

        /// <summary>
        /// Event is raised when the selected event(s) are changed.
        /// </summary>
        public event SelectedEventChangedEventHandler SelectedEventChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Event which is to be added in other measurements.
        /// </summary>
        public Event EventToAdd
        {
            // AddToOtherMeasurement clones this event and casts it to PhysicalEvent, so a non-null
            // value must be a PhysicalEvent. When it is null, each target measurement gets the
            // trace-must-be-analyzed message instead of an insert.
            get;
            set;
        }

        /// <summary>
        /// Gets the selected event(s).
        /// </summary>
        /// <value>The selected event(s).</value>
        public Dictionary<MeasurementTrace, List<Event>> SelectedEvents
        {
            // Replaced as a whole by SetSelectedEvents, never edited in place here. The span
            // commands take the first event of each list as the position source, and null or an
            // empty dictionary means nothing is selected, which makes most commands do nothing.
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the measurements to which events are to be added.
        /// </summary>
        public List<MeasurementTrace> MeasurementToAddEvents
        {
            // AddToOtherMeasurement iterates this list. Its count also picks the error style: with
            // at most one entry a plain message box is shown, with more an OK / OK-to-all dialog
            // lets the user silence repeats.
            get;
            set;
        } = new List<MeasurementTrace>();

        /// <summary>
        /// Set the selected event(s).
        /// </summary>
        /// <param name="measureEventList">Event(s) which are to be selected.</param>
        public void SetSelectedEvents(Dictionary<MeasurementTrace, List<Event>> measureEventList, EventTableSelectionType selectionType = EventTableSelectionType.Cell)
        {
            // Both values are stored before OnSelectedEventChanged runs, so the subscribers and
            // SetToolbarItemsState see the new selection and its selection type. Passing null or
            // an empty dictionary turns off the buttons that need a selection.
            this.SelectedEvents = measureEventList;
            this.EventTableSelectionType = selectionType;
            OnSelectedEventChanged();
        }

        /// <summary>
        /// Gets the type of the event table selection.
        /// </summary>
        /// <value>The type of the event table selection.</value>
        public EventTableSelectionType EventTableSelectionType
        {
            // With Cell selection, the span and delete commands run even when events are matched
            // by number; for other selection types, those commands need matching by position.
            get;
            private set;
        }

        /// <summary>
        /// Raise when the selected event(s) are changed.
        /// </summary>
        public void OnSelectedEventChanged()
        {
            // The toolbar is recomputed only while at least one handler is attached to
            // SelectedEventChanged; with no subscriber the method does nothing, ribbon state
            // included.
            if (SelectedEventChanged != null)
            {
                // Raise the SelectedEventChanged event
                SelectedEventChanged(this, new SelectedEventChangedArgs(this.EventTableSelectionType));
                // When OtdrFileProcessing reports a blank event selected, the four named buttons
                // of the toolstrip named "OTDR" are switched off, and the normal ribbon recompute
                // is skipped for this change.
                if (OtdrFileProcessing.IsBlankEventSelected)
                {
                    foreach (object item in ServiceRepository.HaViewControllerService.ToolStripContainerItemList)
                    {
                        // Items that are not Controls are skipped, and only the control named
                        // "OTDR" is treated as a ToolStrip.
                        Control control = item as Control;
                        if (control != null && control.Name == "OTDR")
                        {
                            // The foreach casts every item of that strip to ToolStripButton, so
                            // the strip is expected to hold only buttons; any other item type
                            // would throw InvalidCastException here.
                            foreach (ToolStripButton toolStripItem in ((ToolStrip)control).Items)
                            {
                                if (toolStripItem.Name == "btnSpanStart" || toolStripItem.Name == "btnSpanEnd" ||
                                    toolStripItem.Name == "btnEventProperties" || toolStripItem.Name == "btnAdd2Other")
                                {
                                    toolStripItem.Enabled = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    SetToolbarItemsState();
                }
            }

        }

        /// <summary>
        /// After this, an UpdateEventInformation call with isApplyEventMarkersPosition still set
        /// finds no matched events and updates nothing.
        /// </summary>
        internal void DisposeModifyMarkers()
        {
            this.selectedEventForModifyMarkers = null;
        }

        #region isToolbarItemsEnabled
        /// <summary>
        /// If toolbar items are enabled or not.
        /// </summary>
        internal void SetToolbarItemsState()
        {
            // Recomputes the enabled state of the ribbon buttons from SelectedEventType,
            // SelectedEvents, MainMeasurement, the plug settings and the selected measurement
            // types. The blocks run in order, and the last one (span start and end) may return
            // early, which skips nothing since no block follows it.
            OtdrUtilities.IsSupportBatchProcessing(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, ServiceRepository.MeasurementWindowServices.SelectedType);
            //if cell is selected event properties item must be disabled.
            if (SelectedEventType == SelectedEventType.None
                  || SelectedEventType == SelectedEventType.SectionEvent
                  || SelectedEventType == SelectedEventType.AllEvents
                  || SelectedEventType == SelectedEventType.MultiplePhysicalEvent)
            {
                // For the None, SectionEvent, AllEvents and MultiplePhysicalEvent selection types,
                // Properties follows whether anything is selected; with an empty selection, Delete
                // and Change Event Type are switched off as well.
                if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
                {
                    PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;
                }
                else
                {
                    PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = false;
                }
                // The AXS grid menu helper runs after the lines above, so when any selected
                // measurement is an AxsMeasurement its own ribbon states take precedence over
                // those just set.
                if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement))
                {
                    OtdrAxsElementGridMenuItems.GetInstance().EnableDisableRibbonItems();
                }
            }
            else
            {
                // Reached for PhysicalEvent and any other selection type not listed above.
                PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = false;
            }

            // Modify Event Marker needs all of these: markers displayed, selection type None, a
            // selected key that matches the main measurement, a non-empty selection from at most
            // one measurement, a valid marker check, and both the GraphView and Markers settings
            // on.
            if (OtdrFileProcessing.DisplayMarker())
            {
                //if cell is selected modify event marker item must be disabled.
                if (SelectedEventType == SelectedEventType.None)
                {
                    bool isSelectedEvent = false;

                    // to check whether selected events belongs to the file which is displayed in linear graph.
                    if (this.SelectedEvents != null)
                    {
                        // A key counts only if file name, measurement id and trace direction all
                        // equal the main measurement's. Example: main is file X, id 3, AB; a key
                        // for file X, id 3, BA does not count.
                        foreach (var item in this.SelectedEvents.Keys)
                        {
                            if (item.TraceMeasurement.TestFile.FileName == this.MainMeasurement.TraceMeasurement.TestFile.FileName
                                && item.TraceMeasurement.MeasurementWindowInfo.MeasurementId == MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId
                                && item.TraceDirection == this.MainMeasurement.TraceDirection)
                            {
                                isSelectedEvent = true;
                                break;
                            }
                        }
                    }

                    // Values.Count equals the number of keys, so this allows at most one
                    // measurement in the selection, however many events its list holds.
                    if (isSelectedEvent && this.SelectedEvents != null && this.SelectedEvents.Count > 0 && SelectedEvents.Values.Count <= 1)
                    {
                        if (this.IsValidEventForMarkerModification()
                            && OtdrFileProcessing.OtdrPlugSettings.GraphView == true
                            && OtdrFileProcessing.OtdrPlugSettings.Markers == true)
                        {
                            PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = true;
                        }
                        else
                        {
                            PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                        }
                    }
                    else
                    {
                        PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                    }
                }
                else
                {
                    PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                }
            }
            else
            {
                PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
            }


            // Reads the shared instance through the static field. When there is no main
            // measurement, Add To Other Measurement keeps whatever state it had before this call.
            if (measurementManagementModel.MainMeasurement != null)
            {
                //if cell is selected add to other measurement item must be disabled.
                if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
                {
                    // Needs exactly one measurement key, selection type None, and
                    // OtdrFileProcessing.AllowAddToOtherMeasurements, which is recomputed after
                    // each add.
                    if (OtdrFileProcessing.AllowAddToOtherMeasurements && this.SelectedEvents.Count == 1 && SelectedEventType == SelectedEventType.None)
                    {
                        PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = true;
                    }
                    else
                    {
                        PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
                    }
                }
                else
                {
                    PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
                }
            }

            //if single file is selected add event with 2 markers items must be disabled in marker dialog.

            if (OtdrFileProcessing.DisplayMarker() && OtdrFileProcessing.OtdrPlugSettings.GraphView == true
                && OtdrFileProcessing.OtdrPlugSettings.Markers == true)
            {
                // SelectedType is a comma-separated list of type names. Example: "OTDR,XYZ"
                // enables all three items on the first name, then the second name switches off the
                // two add buttons and stops, which leaves ribBarMarker enabled.
                foreach (string typeName in ServiceRepository.MeasurementWindowServices.SelectedType.Split(','))
                {
                    if (typeName != ("OTDR") && typeName != ("BDR"))
                    {
                        PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                        break;
                    }
                    else
                    {
                        PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = true;
                        PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = true;
                        PlugServices.OtdrRibbon.ribBarMarker.Enabled = true;
                    }
                }
            }
            else
            {
                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                PlugServices.OtdrRibbon.ribBarMarker.Enabled = false;
            }

            // Marker From File needs an OTDR main measurement and both graph-view and marker
            // settings on; a BDR main measurement switches it off.
            if (MainMeasurement != null && MainMeasurement.TraceMeasurement.MeasurementType == ("OTDR")
                && OtdrFileProcessing.OtdrPlugSettings.GraphView == true && OtdrFileProcessing.OtdrPlugSettings.Markers == true)
            {
                PlugServices.OtdrRibbon.ribBtnOTDRMarkerFromFile.Enabled = true;
            }
            else
            {
                PlugServices.OtdrRibbon.ribBtnOTDRMarkerFromFile.Enabled = false;
            }

            //if cell is selected span start item must be disabled.
            if (SelectedEventType == SelectedEventType.None)
            {
                // With selection type None, span start and end need a non-empty selection; if the
                // shared instance or its main measurement is null, both buttons keep their
                // previous state.
                if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
                {
                    if (measurementManagementModel != null && measurementManagementModel.MainMeasurement != null)
                    {
                        // Unknown and Bidir main directions switch both span buttons off and end
                        // the method here.
                        if (measurementManagementModel.MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.Unknown
                            || measurementManagementModel.MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.Bidir)
                        {
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                            return;
                        }

                        // In the linear view, a bidirectional main measurement enables span
                        // buttons only when the link view's selection zone is Element; zone NONE
                        // disables them, and every other case enables them.
                        OtdrLinearView otdrLinearView = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrLinearView;
                        if (otdrLinearView != null)
                        {
                            if (otdrLinearView.LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Element
                            && measurementManagementModel.MainMeasurement.TraceMeasurement is BidirectionalMeasurement)
                            {
                                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
                                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
                                return;
                            }
                            else if (otdrLinearView.LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.NONE
                                && measurementManagementModel.MainMeasurement.TraceMeasurement is BidirectionalMeasurement)
                            {
                                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                                return;
                            }

                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
                            return;
                        }

                        //Disable span start and end for BDR backward direction in bidirectional graph.
                        if (measurementManagementModel.MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.Bidir)
                        {
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                            return;
                        }

                        // Reached when the current graph is not a linear view and the main
                        // direction is AB or BA.
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
                    }
                }
                else
                {
                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                }
            }
            //Set span start and span end item must be disabled when fiber end or fiber section is selected
            else if (SelectedEventType == SelectedEventType.SectionEvent
                || SelectedEventType == SelectedEventType.AllEvents)
            {
                // For the remaining selection types, such as PhysicalEvent or
                // MultiplePhysicalEvent, the span buttons keep their previous state.
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
            }
        }

        #region ValidEventForMarkerModification
        /// <summary>
        /// Looks up the main measurement's trace in its own direction and returns false only when
        /// that trace has no event table. The position conversions below run on the trace for a
        /// span start at position 0 and for a single selected physical event whose CursorA is 0;
        /// they do not change the result.
        /// </summary>
        private bool IsValidEventForMarkerModification()
        {
            bool isValidationSucceeded = true;
            Trace trace = GetTrace(MainMeasurement.TraceMeasurement, MainMeasurement.TraceDirection);
            if (trace.EventTable != null)
            {
                // The cast requires the trace to be a SinglePulseTrace; any other Trace type
                // throws InvalidCastException here.
                TraceMeasurements traceMeasurement = new TraceMeasurements
                {
                    Trace = (SinglePulseTrace)trace
                };
                if (trace.EventTable.SpanStartEvent != null && trace.EventTable.SpanStartEvent.Position == 0)
                {
                    (traceMeasurement.Trace as SinglePulseTrace).ConvertSampleIndexToPosition(
                        trace.EventTable.SpanStartEvent.CursorAIndex);
                }

                foreach (List<Event> item in this.SelectedEvents.Values)
                {
                    // Only applies when exactly one measurement key is selected and its first
                    // event is physical.
                    if (this.SelectedEvents.Count == 1 && item[0] is PhysicalEvent)
                    {
                        PhysicalEvent physicalEvent = item[0] as PhysicalEvent;
                        if (physicalEvent != null && physicalEvent.CursorA == 0)
                        {
                            (traceMeasurement.Trace as SinglePulseTrace).ConvertSampleIndexToPosition(
                                physicalEvent.CursorAIndex);
                        }
                    }
                }
            }
            else
            {
                isValidationSucceeded = false;
            }
            return isValidationSucceeded;
        }
        #endregion Validate Event
        #endregion

        /// <summary>
        /// Gets or sets the type of the selected event.
        /// </summary>
        /// <value>The type of the selected event.</value>
        public SelectedEventType SelectedEventType
        {
            get;
            set;
        }

        /// <summary>
        /// Set the main measurement.
        /// </summary>
        /// <param name="mainMeasurement">Measurement to be set as main measurement.</param>
        /// <param name="traceDirection">Trace direction of the main measurement.</param>
        /// <param name="allow">column is set as main measure (true) or not (false)</param>
        /// <param name="setBdrAsMain">BDR measure must set as main measure (true) or not (false)</param>
        public void SetMainMeasurement(Contractlayer.IMeasurement mainMeasurement, FastReporterEnum.MeasurementDirection traceDirection, bool allow = true, bool setBdrAsMain = false)
        {
            // Reselecting the same file and measurement id as the current main keeps the
            // wavelength already held, so a direction change does not look it up again. A
            // different measurement gets its wavelength from GetWavelengthForMeasurement, and a
            // null measurement passes an empty string, which the other overload ignores while it
            // clears the main measurement.
            string wavelength = string.Empty;
            if (mainMeasurement != null)
            {
                if (this.MainMeasurement != null
                    && this.MainMeasurement.TraceMeasurement.TestFile.FileName == mainMeasurement.TestFile.FileName
                    && this.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value == mainMeasurement.MeasurementWindowInfo.MeasurementId.Value)
                {
                    wavelength = MainMeasurement.Wavelength;
                }
                else
                {
                    wavelength = OtdrFileProcessing.GetWavelengthForMeasurement(mainMeasurement);
                }
            }

            this.SetMainMeasurement(mainMeasurement, traceDirection, wavelength, allow, setBdrAsMain);
        }

        /// <summary>
        /// Set the main measurement.
        /// </summary>
        /// <param name="mainMeasurement">Measurement to be set as main measurement.</param>
        /// <param name="traceDirection">Trace direction of the main measurement.</param>
        /// <param name="wavelength">Wavelength of the measurement.</param>
        /// <param name="allow">column is set as main measure (true) or not (false)</param>
        /// <param name="setBdrAsMain">BDR measure must set as main measure (true) or not (false)</param>
        public void SetMainMeasurement(Contractlayer.IMeasurement mainMeasurement, FastReporterEnum.MeasurementDirection traceDirection, string wavelength, bool allow, bool setBdrAsMain = false)
        {
            // Only "OTDR" and "BDR" measurement types are accepted; any other type leaves the
            // current main measurement untouched and raises no event.
            if (mainMeasurement != null)
            {
                string measurementType = mainMeasurement.MeasurementType;
                if (measurementType == "OTDR" || (measurementType == "BDR"))
                {
                    MeasurementTrace currentMeasurement =
                        new MeasurementTrace(mainMeasurement, traceDirection, wavelength);

                    // Main is replaced when file name, measurement id, direction or wavelength
                    // differs, and always when the test file is Bidir. Example: same file, id 2,
                    // AB, same wavelength gives no change and no event; the same request with BA
                    // replaces it.
                    if (this.MainMeasurement == null
                        || this.MainMeasurement.TraceMeasurement.TestFile.FileName != currentMeasurement.TraceMeasurement.TestFile.FileName
                        || this.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value != currentMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value
                        || this.MainMeasurement.TraceDirection != traceDirection
                        || this.MainMeasurement.Wavelength != wavelength
                        || mainMeasurement.TestFile.Direction == Contractlayer.Enums.MeasurementDirection.Bidir)
                    {
                        // With setBdrAsMain on a Bidir file, the first measurement in that file
                        // whose direction is not Bidir becomes main, as AB with an empty
                        // wavelength, if it is among the selected measurements. The event args
                        // then carry AB, not the direction passed in.
                        if (setBdrAsMain && currentMeasurement.TraceMeasurement.TestFile.Direction
                            == FastReporterEnum.MeasurementDirection.Bidir)
                        {
                            Contractlayer.IMeasurement findMeasurement =
                                currentMeasurement.TraceMeasurement.TestFile.Measurements.Find(
                                delegate(Contractlayer.IMeasurement measure) { return measure.Direction != Contractlayer.Enums.MeasurementDirection.Bidir; });
                            if (findMeasurement != null && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(findMeasurement))
                            {
                                traceDirection = FastReporterEnum.MeasurementDirection.AB;
                                currentMeasurement = new MeasurementTrace(findMeasurement, traceDirection, string.Empty);
                                this.MainMeasurement = currentMeasurement;
                                // Every branch that assigns MainMeasurement also mirrors its
                                // measurement into the view controller service, so both always
                                // refer to the same measurement.
                                ServiceRepository.HaViewControllerService.MainMeasurement = currentMeasurement.TraceMeasurement;
                            }
                            else
                            {
                                this.MainMeasurement = currentMeasurement;
                                ServiceRepository.HaViewControllerService.MainMeasurement = currentMeasurement.TraceMeasurement;
                            }
                        }
                        else
                        {
                            this.MainMeasurement = currentMeasurement;
                            ServiceRepository.HaViewControllerService.MainMeasurement = currentMeasurement.TraceMeasurement;
                        }
                        // With allow false, the main measurement changes quietly: state and mirror
                        // are updated but MainMeasurementChanged is not raised.
                        if (allow)
                        {
                            OnMainMeasurementChanged(new MainMeasurementChangedEventArgs(traceDirection));
                        }
                    }
                }
            }
            else
            {
                // A null measurement clears both the model and the view controller mirror and
                // raises no event.
                this.MainMeasurement = null;
                ServiceRepository.HaViewControllerService.MainMeasurement = null;
            }
        }
        
        /// <summary>
        /// Gets the measurement which is the main measure(the measure that will be displayed in the 
        /// linear gragh when the linear graph get focus).
        /// </summary>
        /// <value>The measurement which is the main measure.</value>
        public MeasurementTrace MainMeasurement
        {
            // Null until SetMainMeasurement accepts an OTDR or BDR measurement. Many methods here
            // dereference it without a check, among them GetSinglePulseTrace, the add-event
            // methods and IsValidEventForMarkerModification.
            get;
            private set;
        }

        /// <summary>
        /// Called when main measurement is changed.
        /// </summary>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing
        /// the event data.</param>
        private void OnMainMeasurementChanged(MainMeasurementChangedEventArgs eventArgs)
        {
            // Check that there are objects subscribed to the event.
            if (MainMeasurementChanged != null)
            {
                // Raise the event
                MainMeasurementChanged(this, eventArgs);
            }
        }
        /// <summary>
        /// Gets the measurement which will be used as reference measurement.
        /// </summary>
        /// <value>The reference measurement.</value>
        public Contractlayer.IMeasurement ReferenceMeasurement
        {
            // Set only through SetReferenceMeasurement, which mirrors the same measurement into
            // the view controller service.
            get;
            private set;
        }

        /// <summary>
        /// Set the measurement which will be used as reference measurement.
        /// </summary>
        /// <param name="measurement">Measurement which will be used as reference measurement.</param>
        /// <param name="raiseEvent">Indicates to raise the ReferenceChangedMeasurement or not.</param>
        public void SetReferenceMeasurement(Contractlayer.IMeasurement measurement, bool raiseEvent = true)
        {
            // The measurement is stored and mirrored before ReferenceMeasurementChanged is raised,
            // so handlers read the new value; with raiseEvent false nobody is notified.
            this.ReferenceMeasurement = measurement;
            ServiceRepository.HaViewControllerService.ReferenceMeasurement = measurement;
            if (raiseEvent)
            {
                this.OnReferenceChangedMeasurement();
            }
        }

        /// <summary>
        /// Called when reference measurement is changed.
        /// </summary>
        private void OnReferenceChangedMeasurement()
        {
            if (ReferenceMeasurementChanged != null)
            {
                // Handlers get null as EventArgs, so they must read the new value from the model.
                this.ReferenceMeasurementChanged(this, null);
            }
        }

        /// <summary>
        /// Set the span start to selected event position.
        /// </summary>
        /// <param name="displayMsgForBdr">Display message for bdr or not.</param>
        /// <returns>Returns true if span start is successfully modified else false.</returns>
        public bool SetSpanStart(bool displayMsgForBdr)
        {
            // Runs only when events are matched by position or the grid selection is by cell;
            // otherwise the match-by-number message is shown and false is returned.
            bool returnValue = false;
            if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition || this.EventTableSelectionType == EventTableSelectionType.Cell)
            {
                returnValue = this.SetSpanStartInMeasurement(displayMsgForBdr);
            }
            else
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Ralsanex.FastReporter.Otdr.Properties.Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return returnValue;
        }

        /// <summary>
        /// Set the span start to selected event position.
        /// </summary>
        /// <param name="displayMsgForBdr">Display message for bdr or not.</param>
        /// <returns>Returns true if span start is successfully modified else false.</returns>
        private bool SetSpanStartInMeasurement(bool displayMsgForBdr)
        {
            // Sets the span start at the first selected event of each measurement key and returns
            // true if at least one key succeeded. OTDR keys change their own trace; BDR keys
            // either show an information dialog or go through SetSpanStartBdr. With nothing
            // selected, a selection made only of AxsMeasurement goes through the AXS helper.
            bool returnValue = false;
            string displayResult = string.Empty;
            if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
            {
                string dialogResult = string.Empty;

                // Resets the OK-to-all choices so messages suppressed in an earlier pass are shown
                // again in this one.
                setSpansAllowOrNotDialogSelectedText = Resource.OK;
                canSpanStartOrSpanEndBeSet = Resource.OK;
                setSpansAllowOrNotDialogiOlmSorSelectedText = Resource.OK;
                bool setAnalyzeForBdr = false;
                BidirectionalTrace bidirTrace = null;

                foreach (KeyValuePair<MeasurementTrace, List<Event>> pair in this.SelectedEvents)
                {
                    bool result = false;

                    // Keys with an empty event list are skipped and count as failed.
                    if (pair.Value.Count > 0)
                    {
                        Contractlayer.IMeasurement measurement = pair.Key.TraceMeasurement;

                        if (measurement.MeasurementType == "OTDR")
                        {
                            // The first event of the list must be a PhysicalEvent, since its
                            // position is read through a cast. When the grid's event table
                            // supports reverting BA and not only BA traces are selected, a BA
                            // measurement gets its span end set instead of its start.
                            EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
                            if (eventTable != null && eventTable.RevertBaSupported && !eventTable.IsOnlyBaTraceSelected
                                && measurement.Direction == Contractlayer.Enums.MeasurementDirection.BA)
                            {
                                result =
                                SetSpanEnd(((PhysicalEvent)pair.Value[0]).Position, measurement);
                            }
                            else
                            {
                                result =
                                SetSpanStart(((PhysicalEvent)pair.Value[0]).Position, measurement);
                            }

                            // For a Bidir file, GetBdrTraceFromOtdrTrace puts this trace into the
                            // matching direction slot of the file's bidirectional trace, so the
                            // bidirectional analysis run after a success sees the new span.
                            if (measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir)
                            {
                                setAnalyzeForBdr = true;
                                SinglePulseTrace singleTrace = ((SinglePulseTrace)measurement.MeasurementReaderObject);
                                bidirTrace = GetBdrTraceFromOtdrTrace(measurement, singleTrace);
                            }
                        }
                        else if (measurement.MeasurementType == "BDR" && pair.Value[0] is PhysicalEvent)
                        {
                            // With displayMsgForBdr true, a BDR key is not changed at all; it only
                            // shows the information dialog, and OK-to-all stops that dialog for
                            // the remaining keys of this call.
                            if (displayMsgForBdr)
                            {
                                if (displayResult != Resource.OkToAll)
                                {

                                    MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                                       Application.ProductName, Resource.DisplayMessageForBDRSpanStart, Resource.OK,
                                      Resource.OK, Resource.OkToAll);
                                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                    displayResult = messageDialog.SelectedButtonText;
                                }
                            }
                            else
                            {
                                result = SetSpanStartBdr(((PhysicalEvent)pair.Value[0]).Position, pair.Key, ref dialogResult);
                            }
                        }
                    }

                    // After a successful change the measurement data are rebuilt and the test file
                    // is marked modified, so the views and save logic pick up the new span.
                    if (result)
                    {
                        if (setAnalyzeForBdr)
                        {
                            BidirAnalyze(bidirTrace);
                        }

                        pair.Key.TraceMeasurement.BuildMeasurementData();
                        pair.Key.TraceMeasurement.TestFile.IsModified = true;
                    }

                    // The return value latches on the first success. Example: keys that give
                    // false, true, false make the method return true.
                    if (!returnValue)
                    {
                        returnValue = result;
                    }
                }

                // A successful span-start pass raises SpanEndChanged, and the toolbar is refreshed
                // only in that case.
                if (returnValue)
                {
                    OnSpanEndChanged();
                    SetToolbarItemsState();
                }
            }
            else if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.All(m => m is AxsMeasurement))
            {
                // All returns true for an empty sequence, so this branch is also taken when
                // nothing is selected and no measurement is selected; it always reports success.
                // The argument true asks the helper for span start.
                SetSpanStartEndInformation.SetSpanStartSpanEndForAxs(true);
                this.OnSpanEndChanged();
                return true;
            }

            return returnValue; 
        }

        /// <summary>
        /// Set the span end to selected event position.
        /// </summary>
        /// <param name="displayMsgForBdr">If true shows message on setting span end or start for BDR</param>
        /// <returns>Returns true if span end is successfully modified else false.</returns>
        public bool SetSpanEnd(bool displayMsgForBdr)
        {
            // Runs only when events are matched by position or the grid selection is by cell;
            // otherwise the match-by-number message is shown and false is returned.
            bool returnValue = false;
            if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition || this.EventTableSelectionType == EventTableSelectionType.Cell)
            {
                returnValue = SetSpanEndInMeasurement(displayMsgForBdr);
            }
            else
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Ralsanex.FastReporter.Otdr.Properties.Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return returnValue;
        }

        /// <summary>
        /// Set the span end to selected event position.
        /// </summary>
        /// <param name="displayMsgForBdr">If true shows message on setting span end or start for BDR</param>
        /// <returns>Returns true if span end is successfully modified else false.</returns>
        private bool SetSpanEndInMeasurement(bool displayMsgForBdr)
        {
            // Mirrors SetSpanStartInMeasurement for the span end, with the same OK-to-all
            // handling, BA swapping and AXS fallback.
            string displayResult = string.Empty;

            // Deactivate the marker modification if event marker position only is modified and markers are disabled. 
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                // Any marker modification in progress on the single-direction graph is switched
                // off before the span changes.
                OtdrSingleDirectionGraph singleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (singleDirectionGraph != null)
                {
                    singleDirectionGraph.DeactivateMakerModification();
                }
            }

            bool returnValue = false;
            if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
            {
                string dialogResult = string.Empty;

                // Resets the same OK-to-all choices as the span-start pass, so suppressed messages
                // show again.
                setSpansAllowOrNotDialogSelectedText = Resource.OK;
                canSpanStartOrSpanEndBeSet = Resource.OK;
                setSpansAllowOrNotDialogiOlmSorSelectedText = Resource.OK;

                // Each key's first event supplies the position. Unlike the span-start pass, the
                // bidirectional trace and its flag are set up fresh for each key.
                foreach (KeyValuePair<MeasurementTrace, List<Event>> pair in this.SelectedEvents)
                {
                    bool result = false;
                    BidirectionalTrace bidirTrace = null;
                    Contractlayer.IMeasurement measurement = pair.Key.TraceMeasurement;

                    bool setAnalyzeForBdr = false;

                    if (measurement.MeasurementType == "OTDR")
                    {
                        EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
                        // When the grid supports reverting BA and not only BA traces are selected,
                        // a BA measurement gets its span start set instead of its end.
                        if (eventTable != null && eventTable.RevertBaSupported && !eventTable.IsOnlyBaTraceSelected
                            && measurement.Direction == Contractlayer.Enums.MeasurementDirection.BA)
                        {
                            result = SetSpanStart(((PhysicalEvent)pair.Value[0]).Position, measurement);
                        }
                        else 
                        {                        
                            result = SetSpanEnd(((PhysicalEvent)pair.Value[0]).Position, measurement);
                        }

                        if (measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir)
                        {
                            setAnalyzeForBdr = true;
                            SinglePulseTrace singleTrace = ((SinglePulseTrace)measurement.MeasurementReaderObject);
                            bidirTrace = GetBdrTraceFromOtdrTrace(measurement, singleTrace);
                        }
                    }
                    else if (pair.Value[0] is PhysicalEvent)
                    {
                        // With displayMsgForBdr true, the BDR key is not changed; only the
                        // information dialog is shown, and OK-to-all stops it for the remaining
                        // keys.
                        if (displayMsgForBdr)
                        {
                            if (displayResult != Resource.OkToAll)
                            {
                                MessageDialog messageDialog = new MessageDialog(
                                    System.Drawing.SystemIcons.Information, Application.ProductName,
                                    Resource.DisplayMessageForBDRSpanEnd, Resource.OK, Resource.OK, Resource.OkToAll);
                                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                displayResult = messageDialog.SelectedButtonText;
                            }
                        }
                        else
                        {
                            result = SetSpanEndBdr(((PhysicalEvent)pair.Value[0]).Position, pair.Key, ref dialogResult);
                        }
                    }

                    if (result)
                    {
                        if (setAnalyzeForBdr)
                        {
                            BidirAnalyze(bidirTrace);
                        }

                        pair.Key.TraceMeasurement.BuildMeasurementData();
                        pair.Key.TraceMeasurement.TestFile.IsModified = true;
                    }

                    if (!returnValue)
                    {
                        returnValue = result;
                    }
                }

                if (returnValue)
                {
                    OnSpanEndChanged();
                }

                // The toolbar is refreshed after every pass with a selection, including one where
                // nothing changed.
                this.SetToolbarItemsState();
            }
            else if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.All(m => m is AxsMeasurement))
            {
                // The argument false asks the AXS helper for span end; the method always reports
                // success on this path.
                SetSpanStartEndInformation.SetSpanStartSpanEndForAxs(false);
                this.OnSpanEndChanged();
                return true;
            }

            return returnValue;
        }

        /// <summary>
        /// Set the span start and span end to selected event position.
        /// </summary>
        public void SetSpanStartEndSame()
        {
            // Puts span start and span end at the first selected event of each OTDR file. Keys
            // from other file types only get the cannot-be-same message, counted against the
            // number of selected keys.
            if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
            {
                string dialogResult = string.Empty;

                foreach (KeyValuePair<MeasurementTrace, List<Event>> pair in this.SelectedEvents)
                {
                    Contractlayer.IMeasurement measurement = pair.Key.TraceMeasurement;

                    // This branch tests the test file's FileType, not the measurement type tested
                    // by the span-start and span-end passes.
                    if (pair.Key.TraceMeasurement.TestFile.FileType == "OTDR")
                    {
                        // The event's position is used for both ends; SetSpans accepts it because
                        // start equal to end passes its start-not-after-end check.
                        SetSpanStartEndSame(((PhysicalEvent)pair.Value[0]).Position, pair.Key.TraceMeasurement);
                        if (measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir)
                        {
                            SinglePulseTrace singleTrace = ((SinglePulseTrace)measurement.MeasurementReaderObject);
                            BidirectionalTrace bidirTrace = GetBdrTraceFromOtdrTrace(measurement, singleTrace);

                            BidirAnalyze(bidirTrace);
                        }

                        pair.Key.TraceMeasurement.BuildMeasurementData();
                        pair.Key.TraceMeasurement.TestFile.IsModified = true;
                    }
                    else if (pair.Value[0] is PhysicalEvent)
                    {
                        SetSpanStartEndSameBdr(ref dialogResult, this.SelectedEvents.Count);
                    }
                }

                // SpanStartEndChanged is raised and the toolbar refreshed whenever something was
                // selected, whether or not any span actually changed.
                OnSpanStartEndChanged();

                //Set ribbon item state
                SetToolbarItemsState();
            }
        }


        /// <summary>
        /// Show Property Dialog
        /// </summary>
        public void ShowProperties()
        {
            // The dialog is modal on the main form and gets both the selection and its selection
            // type; an empty selection shows nothing.
            if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
            {
                EventInfoForm dlg = new EventInfoForm(this.SelectedEvents, this.SelectedEventType);
                dlg.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }
        }

        /// <summary>
        /// Inserts an event built from all four marker positions into the main measurement's trace,
        /// in the main measurement's direction, using the positions exactly as given. On success
        /// the new event becomes the selection.
        /// </summary>
        public void AddEventWithAllMarkers(double markerAPosition, double subMarkerAPosition, double markerBPosition, double subMarkerBPosition)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrSingleDirectionGraph singleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (singleDirectionGraph != null)
                {
                    singleDirectionGraph.DeactivateMakerModification();
                }
            }
            Dictionary<MeasurementTrace, List<Event>> addedEvents = new Dictionary<MeasurementTrace, List<Event>>();
            TraceMeasurements traceMeasurement = new TraceMeasurements();
            string result = string.Empty;

            // Reads the main measurement through the static shared instance, so CreateInstance
            // must have run and a main measurement must be set.
            Contractlayer.IMeasurement measurementTrace = measurementManagementModel.MainMeasurement.TraceMeasurement;
            ///If single file is selected and if a marker is inserted while match by position , main measurement will be AB direction, 
            ///need to check which direction is actually there in main measurment track trace direction
            TracePermission tracePermission = GetTracePermission(measurementTrace);
            // Edits need the EditEventTable permission, unless the IsiOlmGeneratedSorFile check
            // flags the file.
            bool isiOlmGeneratedSorFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurementTrace.TestFile);
            
            // If TracePermissions does not allow editing it and user is not an iOLM user, return.
            if ((tracePermission & TracePermission.EditEventTable) != TracePermission.EditEventTable && !isiOlmGeneratedSorFile)
            {
                string resource = Path.GetFileName(measurementTrace.TestFile.FileName);
                string message = string.Format(Resource.Message_OperationNotSupport, resource);
                MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            SinglePulseTrace singleTrace = this.GetSinglePulseTrace(measurementTrace);
            if (singleTrace != null)
            {
                //Validate whether the trace is analyzed or not
                if (singleTrace.EventTable.Count <= 0)
                {
                    // A trace with an empty event table has not been analyzed. One target gives a
                    // message box; several give an OK / OK-to-all dialog.
                    if (this.MeasurementToAddEvents.Count <= 1)
                    {
                        MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_TraceMustBeAnalyzed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        if (result != Resource.OkToAll)
                        {
                            MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName, Resource.Message_TraceMustBeAnalyzed, Resource.OK, Resource.OK, Resource.OkToAll);
                            messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        }
                    }
                }
                else
                {
                    traceMeasurement.Trace = singleTrace;
                    //launch length for absolute
                    double launchLength = 0;
                    if (singleTrace.EventTable.LaunchLevelEvent != null)
                    {
                        launchLength = singleTrace.EventTable.LaunchLevelEvent.Position;
                    }

                    //validating the event position
                    if (markerAPosition <= launchLength || markerAPosition > singleTrace.ConvertSampleIndexToPosition(singleTrace.NumberOfSamples))
                    {
                        MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_EventCannotBeInserted, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        EventAnalysis analysis = new EventAnalysis();
                        PhysicalEvent physicalEvent = new PhysicalEvent();
                        analysis.Trace = singleTrace;
                        try
                        {
                            physicalEvent.CursorA = markerAPosition;
                            physicalEvent.SubCursorA = subMarkerAPosition;
                            physicalEvent.CursorB = markerBPosition;
                            physicalEvent.SubCursorB = subMarkerBPosition;
                            physicalEvent.Status = EventStatus.Added;

                            // The matching tolerance comes from the trace's pulse width, so events
                            // close to the new one can be merged with it during insertion.
                            double tolerance = ToleranceUtility.GetTolerance(OtdrFileProcessing.GetPulseWithUnit(singleTrace), singleTrace);
                            analysis.EventMatchingTolerance = tolerance;

                            PhysicalEvent eventToInsert = physicalEvent;
                            eventToInsert.Type = EventType.Event;
                            // The second argument is false here, while AddEvent passes true for
                            // the same call.
                            analysis.InsertEvent(eventToInsert, false); //Always insert as finally need a summary analysis over file

                            // The new event is found afterwards by position: the first physical
                            // event within the default tolerance of marker A. Example: marker at
                            // 5000 m with a tolerance of 10 searches 4990 to 5010, and an existing
                            // event at 4995 that comes first in the table is the one picked.
                            double acceptanceZone = EventMatching.ComputeDefaultTolerance(singleTrace);
                            double minPosition = markerAPosition - acceptanceZone;
                            double maxPosition = markerAPosition + acceptanceZone;

                            //Get the newly added event from the selected trace
                            for (int i = 0; i < analysis.Trace.EventTable.Count; i++)
                            {
                                PhysicalEvent physicalEvent1 = analysis.Trace.EventTable[i] as PhysicalEvent;
                                if (physicalEvent1 != null && physicalEvent1.Position >= minPosition && physicalEvent1.Position <= maxPosition)
                                {
                                    MeasurementTrace traceMeasurement1 = new MeasurementTrace(measurementTrace, MainMeasurement.TraceDirection, MainMeasurement.Wavelength);
                                    List<Event> events = new List<Event>();
                                    try
                                    {
                                        events.Add(singleTrace.EventTable[i] as PhysicalEvent);
                                    }
                                    catch { }

                                    // Only one key is added, built from the main measurement's
                                    // direction and wavelength, so the new selection holds at most
                                    // one event.
                                    addedEvents.Add(traceMeasurement1, events);
                                    break;
                                }
                            }

                            // A single-direction reader gives no bidirectional trace, so the
                            // file's Bidir measurement is looked up; that call also writes this
                            // trace into its matching slot. It is null when the file has none, and
                            // BidirAnalyze ignores null.
                            BidirectionalTrace bidirTrace = measurementTrace.MeasurementReaderObject as BidirectionalTrace;

                            if (bidirTrace == null)
                            {
                                bidirTrace = GetBdrTraceFromOtdrTrace(measurementTrace, singleTrace);
                            }

                            BidirAnalyze(bidirTrace);

                            measurementTrace.BuildMeasurementData();
                            measurementTrace.TestFile.IsModified = true;
                        }
                        catch (COMException)
                        {
                            // COM failures and all other failures show the same cannot-insert
                            // message, and addedEvents stays as built so far.
                            MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_EventCannotBeInserted, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_EventCannotBeInserted, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            // After a successful insert: set the selection type, refresh the OTDR pages, recompute
            // the add-to-other flag, refresh the toolbar, select the new event and enable Delete.
            if (addedEvents.Count > 0)
            {
                this.SelectedEventType = SelectedEventType.PhysicalEvent;

                OtdrFileProcessing.RefreshOtdrPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, true, true, false);
                OtdrFileProcessing.AllowAddToOtherMeasurements = OtdrFileProcessing.AllowAddToOtherMeasurement();
                this.SetToolbarItemsState();
                measurementManagementModel.SetSelectedEvents(addedEvents);
                PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
            }
        }

        /// <summary>
        /// Add event in both measurements.
        /// </summary>
        /// <param name="markerAPosition">Position of marker A in meters.</param>
        /// <returns>Returns true if event is added else false.</returns>
        public bool AddEventWithOneMarker(double markerAPosition)
        {
            // Inserts an event at marker A in the main measurement through AddEvent, then selects
            // it and refreshes the views. Returns whether the insert succeeded.
            bool returnValue = false;
            string result = string.Empty;
            Event addedEvent = null;
            List<Contractlayer.IMeasurement> measList = null;
            Dictionary<MeasurementTrace, List<Event>> addedEvents = new Dictionary<MeasurementTrace, List<Event>>();

            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrSingleDirectionGraph singleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (singleDirectionGraph != null)
                {
                    // Any marker modification in progress is switched off before the insert.
                    singleDirectionGraph.DeactivateMakerModification();
                }
            }

            /// If single file is selected and if a marker is inserted while match by position , main measurement will be AB direction, 
            /// need to check which direction is actually there in main measurment track trace direction.
            Contractlayer.IMeasurement measurementTrace = measurementManagementModel.MainMeasurement.TraceMeasurement;
            
            // processCount 1 and a null measList put AddEvent in single-measurement mode, so every
            // error shows a plain message box.
            AddEvent(markerAPosition, ref returnValue, ref result, measurementTrace, ref addedEvents, ref addedEvent, ref measList, 1);

            // An empty addedEvents leaves selection and views untouched.
            this.RefreshGraphAfterAddEvent(addedEvents);

            return returnValue;
        }

        /// <summary>
        /// Add event to measurement.
        /// </summary>
        /// <param name="markerAPosition">Position of marker A in meters.</param>
        /// <param name="returnValue">Return true if event is added then else false</param>
        /// <param name="result">Addtion of event is done. Display ok to all if multiple measurements are selected.</param>
        /// <param name="measurementTrace">Measurement to add the event</param>
        /// <param name="addedEvents">Stores the new added event.</param>
        /// <param name="addedEvent">Stores the new added event(for iOLM report).</param>
        /// <param name="measList">List of selected measurements.</param>
        /// <param name="processCount">Process count for multimeasurment and single measurement</param>
        public bool AddEvent(double markerAPosition, ref bool returnValue, ref string result, Contractlayer.IMeasurement measurementTrace, ref Dictionary<MeasurementTrace, List<Event>> addedEvents, 
            ref Event addedEvent, ref List<Contractlayer.IMeasurement> measList, int processCount)
        {
            // Inserts an event at marker A into one measurement's trace in the main measurement's
            // direction. On success it stores the new event under a new key in addedEvents and in
            // addedEvent, and sets returnValue to true; that value is both the ref output and the
            // return value. The ref result string lets a caller that loops over measurements carry
            // the OK-to-all choice from one call to the next.
            TraceMeasurements traceMeasurement = new TraceMeasurements();
            TracePermission tracePermission = GetTracePermission(measurementTrace);
            string errorResult = string.Empty;

            // Check whether user is an iOLM user or not. If true, then display title number for OTDR iOLM dropped SOR file.
            bool isiOlmGeneratedSorFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurementTrace.TestFile);

            // If TracePermissions does not allow editing it and user is not an iOLM user, return.
            if ((tracePermission & TracePermission.EditEventTable) != TracePermission.EditEventTable && !isiOlmGeneratedSorFile)
            {
                string resource = Path.GetFileName(measurementTrace.TestFile.FileName);
                string message = string.Format(Resource.Message_OperationNotSupport, resource);
                // A processCount greater than 1 means several measurements are processed, so the
                // not-supported message goes into an OK / OK-to-all dialog whose choice is written
                // back into result.
                if (processCount > 1)
                {
                    if (result != Resource.OkToAll)
                    {
                        MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName, message, Resource.OK, Resource.OK, Resource.OkToAll);
                        messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        result = messageDialog.SelectedButtonText;
                    }
                }
                else
                {
                    MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Cleared first so the caller sees null whenever this call adds nothing.
                addedEvent = null;
                SinglePulseTrace singleTrace = this.GetSinglePulseTrace(measurementTrace);
                if (singleTrace != null)
                {
                    //Validate whether the trace is analyzed or not
                    if (singleTrace.EventTable.Count <= 0)
                    {
                        // Uses the count of MeasurementToAddEvents, not processCount, to choose
                        // between a message box and a dialog for an unanalyzed trace.
                        if (this.MeasurementToAddEvents.Count <= 1)
                        {
                            MessageBox.Show(ServiceRepository.MainFormService,
                                Resource.Message_TraceMustBeAnalyzed, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (result != Resource.OkToAll)
                        {
                            MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                                      Application.ProductName,
                                      Resource.Message_TraceMustBeAnalyzed, Resource.OK, Resource.OK,
                                      Resource.OkToAll);
                            messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                            result = messageDialog.SelectedButtonText;
                        }
                    }
                    else
                    {
                        traceMeasurement.Trace = singleTrace;

                        //launch length for absolute
                        double launchLength = 0;
                        if (singleTrace.EventTable.LaunchLevelEvent != null)
                        {
                            launchLength = singleTrace.EventTable.LaunchLevelEvent.Position;
                        }

                        //validating the event position
                        if (markerAPosition <= launchLength || markerAPosition > singleTrace.ConvertSampleIndexToPosition(singleTrace.NumberOfSamples))
                        {
                            MessageBox.Show(ServiceRepository.MainFormService,
                                Resource.Message_EventCannotBeInserted, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            EventAnalysis analysis = new EventAnalysis();
                            PhysicalEvent physicalEvent = new PhysicalEvent();
                            analysis.Trace = singleTrace;
                            try
                            {
                                physicalEvent.CursorA = markerAPosition;
                                physicalEvent.Status = EventStatus.Added;

                                double tolerance = ToleranceUtility.GetTolerance(OtdrFileProcessing.GetPulseWithUnit(singleTrace), singleTrace);
                                analysis.EventMatchingTolerance = tolerance;

                                // Passing true runs the summary analysis after the insert.
                                analysis.InsertEvent(physicalEvent, true); // To execution summary analysis after completion.

                                // The new event is found as the first physical event within
                                // ±ComputeDefaultTolerance of marker A. Example: a marker at 3000
                                // m with a tolerance of 8 matches an event at 2995.
                                double acceptanceZone = EventMatching.ComputeDefaultTolerance(singleTrace);
                                double minPosition = markerAPosition - acceptanceZone;
                                double maxPosition = markerAPosition + acceptanceZone;

                                //Get the newly added event from the selected trace
                                for (int i = 0; i < analysis.Trace.EventTable.Count; i++)
                                {
                                    PhysicalEvent physicalEvent1 = analysis.Trace.EventTable[i] as PhysicalEvent;
                                    if (physicalEvent1 != null && physicalEvent1.Position >= minPosition && physicalEvent1.Position <= maxPosition)
                                    {
                                        // The key uses the main measurement's direction and this
                                        // measurement's own wavelength lookup.
                                        MeasurementTrace traceMeasurement1 = new MeasurementTrace(measurementTrace, MainMeasurement.TraceDirection, OtdrFileProcessing.GetWavelengthForMeasurement(measurementTrace));
                                        List<Event> events = new List<Event>();
                                        try
                                        {
                                            // Failures in the helper are swallowed, and the key is
                                            // still added with an empty list.
                                            AddNewlyAddedEvents(out addedEvent, singleTrace, i, events);
                                        }
                                        catch { }

                                        addedEvents.Add(traceMeasurement1, events);
                                        break;
                                    }
                                }

                                BidirectionalTrace bidirTrace = measurementTrace.MeasurementReaderObject as BidirectionalTrace;

                                if (bidirTrace == null)
                                {
                                    bidirTrace = GetBdrTraceFromOtdrTrace(measurementTrace, singleTrace);
                                }

                                BidirAnalyze(bidirTrace);

                                measurementTrace.BuildMeasurementData();
                                measurementTrace.TestFile.IsModified = true;

                                // Set only after the bidirectional analysis and data rebuild have
                                // run without throwing.
                                returnValue = true;
                            }
                            catch (COMException e)
                            {
                                string message = e.Message;
                                // A non-empty measList marks multi-measurement mode and uses an OK
                                // / OK-to-all dialog with the COM error text; otherwise a plain
                                // message box shows it.
                                if (measList != null && measList.Count > 0)
                                {
                                    if (errorResult != Resource.OkToAll)
                                    {
                                        MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Error,
                                            Application.ProductName, message,
                                            Resource.OK, Resource.OK, Resource.OkToAll);
                                        messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(ServiceRepository.MainFormService,
                                     message, Application.ProductName,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            catch (Exception)
                            {
                                // Other failures show the cannot-insert message, and the dialog
                                // choice is written back into result.
                                if (measList != null && measList.Count > 0)
                                {
                                    if (result != Resource.OkToAll)
                                    {
                                        MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Error,
                                         Application.ProductName,
                                         Resource.Message_EventCannotBeInserted, Resource.OK, Resource.OK,
                                         Resource.OkToAll);
                                        messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                        result = messageDialog.SelectedButtonText;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(ServiceRepository.MainFormService,
                                    Resource.Message_EventCannotBeInserted, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// To get the newly added event.
        /// </summary>
        /// <param name="addedEvent">newly added event</param>
        /// <param name="singleTrace">single trace</param>
        /// <param name="i">iteration value</param>
        /// <param name="events">list of events</param>
        private static void AddNewlyAddedEvents(out Event addedEvent, SinglePulseTrace singleTrace, int i, List<Event> events)
        {
            // The caller has already checked that index i holds a PhysicalEvent. Marking it
            // Changed flags the event as edited, and the same object is both added to the list and
            // returned through addedEvent.
            PhysicalEvent singleTraceEvent = singleTrace.EventTable[i] as PhysicalEvent;
            singleTraceEvent.Changed = true;
            events.Add(singleTraceEvent);
            addedEvent = singleTraceEvent;
        }

        /// <summary>
        /// Get single trace of the measurement.
        /// </summary>
        /// <param name="measurementTrace">Measurement whose trace has to be taken.</param>
        /// <returns>Returns the trace of the measurement.</returns>
        internal SinglePulseTrace GetSinglePulseTrace(Contractlayer.IMeasurement measurementTrace)
        {
            // Uses the main measurement's direction to pick the AB or BA trace, so a main
            // measurement must be set.
            return GetTrace(measurementTrace, MainMeasurement.TraceDirection) as SinglePulseTrace;
        }

        /// <summary>
        /// Get single trace of the measurement.
        /// </summary>
        /// <param name="measurementTrace">Measurement whose trace has to be taken.</param>
        /// <param name="direction">Direction of the trace to be taken.</param>
        /// <returns>Returns the trace of the measurement.</returns>
        private static SinglePulseTrace GetSinglePulseTrace(Contractlayer.IMeasurement measurementTrace, FastReporterEnum.MeasurementDirection direction)
        {
            // Returns null when the trace for that direction is not a SinglePulseTrace.
            return GetTrace(measurementTrace, direction) as SinglePulseTrace;
        }

        /// <summary>
        /// Get trace of the measurement.
        /// </summary>
        /// <param name="measurementTrace">Measurement whose trace has to be taken.</param>
        /// <param name="direction">Direction of the trace to be taken.</param>
        /// <returns>Returns the trace of the measurement.</returns>
        private static Trace GetTrace(Contractlayer.IMeasurement measurementTrace, FastReporterEnum.MeasurementDirection direction)
        {
            // For an AxsMeasurement, the first single-pulse trace of its OlmMeasurement is used. A
            // reader that is already a Trace is returned whatever direction is asked for; a
            // BidirectionalTrace gives TraceAB for AB and TraceBA for BA; any other case, Bidir
            // and Unknown included, gives null.
            Ralsanex.Kernos.Optical.Measure measure;
            if (measurementTrace is AxsMeasurement)
            {
                measure = ((Ralsanex.Olm.OlmMeasurement)measurementTrace.MeasurementReaderObject).SinglePulseTraces[0];
            }
            else
            {
                measure = (Ralsanex.Kernos.Optical.Measure)measurementTrace.MeasurementReaderObject;
            }

            var traceSinglePulse = measure as Trace;

            if (traceSinglePulse != null)
            {
                return traceSinglePulse;
            }


            var bidirTrace = measure as BidirectionalTrace;

            if (bidirTrace != null)
            {
                if (direction == FastReporterEnum.MeasurementDirection.AB)
                {
                    return bidirTrace.TraceAB;
                }

                BidirectionalTrace bidirectionalTrace = bidirTrace;
                if (direction == FastReporterEnum.MeasurementDirection.BA)
                {
                    return bidirectionalTrace.TraceBA;
                }
            }

            return null;
        }

        /// <summary>
        /// Get trace permission
        /// </summary>
        /// <param name="measurementTrace">Measurement of which permission has to be retrieved</param>
        /// <returns>Trace permission</returns>
        private static TracePermission GetTracePermission(Contractlayer.IMeasurement measurementTrace)
        {
            // A single-pulse reader gives its own permissions; any other reader is cast to
            // BidirectionalTrace, and the AB trace's permissions stand for both directions.
            TracePermission tracePermission;
            var singlePulseTrace = measurementTrace.MeasurementReaderObject as SinglePulseTrace;
            if (singlePulseTrace != null)
            {
                tracePermission = singlePulseTrace.Permissions;
            }
            else
            {
                tracePermission = ((BidirectionalTrace)measurementTrace.MeasurementReaderObject).TraceAB.Permissions;
            }
            return tracePermission;
        }

        /// <summary>
        /// Refresh the graph after an event is added.
        /// </summary>
        /// <param name="addedEvents">Events which are added to measurement(s).</param>
        public void RefreshGraphAfterAddEvent(Dictionary<MeasurementTrace, List<Event>> addedEvents)
        {
            // Selection type and toolbar are updated before the pages refresh, and
            // SetSelectedEvents then recomputes the toolbar again through OnSelectedEventChanged
            // when handlers are attached. An empty dictionary changes nothing.
            if (addedEvents.Count > 0)
            {
                this.SelectedEventType = SelectedEventType.PhysicalEvent;
                this.SetToolbarItemsState();

                OtdrFileProcessing.RefreshOtdrPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, true, true, false);

                this.SetSelectedEvents(addedEvents, this.EventTableSelectionType);

                OtdrFileProcessing.AllowAddToOtherMeasurements = OtdrFileProcessing.AllowAddToOtherMeasurement();
            }
        }

        #region Modify Event Markers
        /// <summary>
        /// Modify Event marker positions for a selected event.
        /// </summary>
        public void ModifyEventMarkers()
        {
            // Applies the single-direction graph's four marker positions to the selected event of
            // the main measurement. If several measurements are selected, more than one matched
            // and that first step worked, it offers to apply the same positions to the matched
            // events of the other measurements. Does nothing outside graph view or when the
            // current graph is not single-direction.
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrSingleDirectionGraph singleDirectionGraph =
                    OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                // Cleared on each run so UpdateEventInformation only uses the matched set after
                // the user confirms it this time.
                this.isApplyEventMarkersPosition = false;

                if (singleDirectionGraph != null)
                {
                    double cursorAPosition = singleDirectionGraph.MarkerAPosition;
                    double cursorBPosition = singleDirectionGraph.MarkerBposition;
                    double subCursorAPosition = singleDirectionGraph.SubMarkerAposition;
                    double subCursorBPosition = singleDirectionGraph.SubMarkerBposition;

                    EventGrid grid = EventGrid.CreateInstance();
                    // Captured before the single-event change, so the matched set describes the
                    // events as they were before their markers moved.
                    this.selectedEventForModifyMarkers = grid.GetMatchedEvents();

                    bool validSelection = this.ModifyEventMarkersForSingleEvent(cursorAPosition, cursorBPosition, subCursorAPosition, subCursorBPosition);

                    // Offers the multi-measurement step only when more than one measurement is
                    // selected, more than one matched entry exists, and the single-event change
                    // returned true.
                    if ((ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1 && 
                        this.selectedEventForModifyMarkers.Count > 1)
                        && validSelection)
                    {
                        if (MessageBox.Show(Resource.Message_ApplyEventMarkersPosToOtherMeas, Application.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // An expired trial shows the activation dialog and stops, leaving only
                            // the main measurement's event changed.
                            if (ServiceRepository.FeatureController.Mode
                                == Ralsanex.FastReporter.ProductManagement.FeatureController.TrialMode.Expired)
                            {
                                new Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog
                                    (ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                                return;
                            }

                            // Applying to other measurements needs matching by position; with
                            // matching by number only the message is shown and the flag stays
                            // false.
                            if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
                            {
                                this.isApplyEventMarkersPosition = true;
                                this.ModifyEventMarkersForMultiEvents(cursorAPosition, cursorBPosition, subCursorAPosition, subCursorBPosition);
                            }
                            else
                            {
                                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Modify Event marker positions for a selected multi events.
        /// </summary>
        /// <param name="cursorAPosition">Position of event cursor A</param> 
        /// <param name="cursorBPosition">Position of event cursor B</param>
        /// <param name="subCursorAPosition">Position of sub event cursor A</param>
        /// <param name="subCursorBPosition">Position of sub event cursor B</param>
        private void ModifyEventMarkersForMultiEvents(double cursorAPosition, double cursorBPosition, double subCursorAPosition, double subCursorBPosition)
        {
            // Moves the markers of each matched event in the other measurements and inserts a new
            // event where a measurement had no match. The main measurement's own entry is skipped
            // because it was already handled. Errors per measurement show an OK / OK-to-all /
            // Cancel dialog: OK-to-all silences later errors, and Cancel stops the whole loop.
            bool okToAllOrCancelPressed = false;
            if (this.selectedEventForModifyMarkers != null && this.selectedEventForModifyMarkers.Count > 0)
            {
                foreach (var pair in this.selectedEventForModifyMarkers)
                {
                    // An entry is skipped only when its measurement and direction both equal the
                    // main measurement's; entries with Unknown direction are never skipped.
                    if (pair.Key.TraceDirection != FastReporterEnum.MeasurementDirection.Unknown)
                    {
                        if (pair.Key.TraceMeasurement.Equals(MainMeasurement.TraceMeasurement))
                        {
                            if (pair.Key.TraceDirection.Equals(MainMeasurement.TraceDirection))
                            {
                                continue;
                            }
                        }
                    }

                    if (pair.Value != null)
                    {
                        try
                        {
                            foreach (Event evt in pair.Value)
                            {
                                if (evt != null)
                                {
                                    // Bidirectional events go through
                                    // ModifyBidirEventMarkersPositions with the main measurement's
                                    // direction, single-direction physical events with their own
                                    // key's direction.
                                    BidirectionalPhysicalEvent bidEvent = evt as BidirectionalPhysicalEvent;
                                    if (bidEvent != null)
                                    {
                                        //modify BDR event markers here
                                        ModifyBidirEventMarkersPositions(bidEvent, pair.Key.TraceMeasurement, cursorAPosition,
                                                                            cursorBPosition, subCursorAPosition,
                                                                            subCursorBPosition, MainMeasurement.TraceDirection);
                                    }
                                    else if (evt is PhysicalEvent)
                                    {
                                        ModifyEventMarkersPositions(evt, pair.Key.TraceMeasurement, cursorAPosition,
                                                                            cursorBPosition, subCursorAPosition,
                                                                            subCursorBPosition, pair.Key.TraceDirection);
                                    }
                                }
                                else
                                {
                                    // A null entry marks a measurement without a matching event,
                                    // so a new event is inserted at the marker positions.
                                    InsertEventForModifyMarkers(pair.Key.TraceMeasurement, cursorAPosition, cursorBPosition,
                                                                subCursorAPosition, subCursorBPosition);
                                }
                            }
                        }
                        catch (COMException)
                        {
                            // One error ends the handling of the current measurement's list; the
                            // loop then moves on to the next entry unless Cancel was chosen.
                            if (!okToAllOrCancelPressed)
                            {
                                MessageDialog messageDialog = new MessageDialog
                                    (
                                        System.Drawing.SystemIcons.Error,
                                        Application.ProductName,
                                        Resource.Message_EventMarkersPosErrorOnSelecMeas,
                                        Resource.OK,
                                        Resource.OK,
                                        Resource.OkToAll,
                                        Resource.Cancel
                                    );
                                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                string dialogResult = messageDialog.SelectedButtonText;
                                if (dialogResult == Resource.OkToAll)
                                {
                                    okToAllOrCancelPressed = true;
                                }
                                else if (dialogResult == Resource.Cancel)
                                {
                                    return;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            if (!okToAllOrCancelPressed)
                            {
                                MessageDialog messageDialog = new MessageDialog
                                    (
                                        System.Drawing.SystemIcons.Error,
                                        Application.ProductName,
                                        Resource.Message_EventMarkersPosErrorOnSelecMeas,
                                        Resource.OK,
                                        Resource.OK,
                                        Resource.OkToAll,
                                        Resource.Cancel
                                    );
                                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                string dialogResult = messageDialog.SelectedButtonText;
                                if (dialogResult == Resource.OkToAll)
                                {
                                    okToAllOrCancelPressed = true;
                                }
                                else if (dialogResult == Resource.Cancel)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Modify Event marker positions for a selected event.
        /// </summary>
        /// <param name="measurement">Measurement of corresponding matched event.</param>
        /// <param name="cursorAPosition">Position of event cursor A</param> 
        /// <param name="cursorBPosition">Position of event cursor B</param>
        /// <param name="subCursorAPosition">Position of sub event cursor A</param>
        /// <param name="subCursorBPosition">Position of sub event cursor B</param>
        private void InsertEventForModifyMarkers(Contractlayer.IMeasurement measurement, double cursorAPosition, double cursorBPosition,
                                                    double subCursorAPosition, double subCursorBPosition)
        {
            // Inserts a new event at the given marker positions into a measurement that has none
            // matching. Only single-pulse readers are handled, and bidirectional readers are left
            // unchanged. An out-of-range marker throws, so the caller's error dialog reports it.
            string result = string.Empty;

            TraceMeasurements traceMeasurement = new TraceMeasurements();

            // Check whether user is an iOLM user or not. If true, then display title number for OTDR iOLM dropped SOR file
            bool isiOlmGeneratedSorFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile);

            TracePermission tracePermission = GetTracePermission(measurement);
            // If TracePermissions does not allow editing it and user is not an iOLM user, return.
            if ((tracePermission & TracePermission.EditEventTable) != TracePermission.EditEventTable && !isiOlmGeneratedSorFile)
            {
                    string resource = Path.GetFileName(measurement.TestFile.FileName);
                    string message = string.Format(Resource.Message_OperationNotSupport, resource);
                    MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
            }

            SinglePulseTrace singleTrace = null;
            Ralsanex.Kernos.Optical.Measure measure = (Ralsanex.Kernos.Optical.Measure)measurement.MeasurementReaderObject;
            //Extract SinglePulseTrace from given trace
            if (measure is SinglePulseTrace)
            {
                //Validate whether the trace is analyzed or not
                singleTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
            }

            if (singleTrace != null)
            {
                var analysis = new EventAnalysis();

                // An unanalyzed trace shows a message and returns; with several target
                // measurements the OK / OK-to-all dialog is used.
                if (singleTrace.EventTable.Count <= 0)
                {
                    if (this.MeasurementToAddEvents.Count <= 1)
                    {
                        MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_TraceMustBeAnalyzed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else
                    {
                        if (result != Resource.OkToAll)
                        {
                            MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName, Resource.Message_TraceMustBeAnalyzed, Resource.OK, Resource.OK, Resource.OkToAll);
                            messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                            return;
                        }
                    }
                }
                else
                {
                    // launch length for absolute
                    traceMeasurement.Trace = singleTrace;
                    double launchLength = 0;
                    if (singleTrace.EventTable.LaunchLevelEvent != null)
                    {
                        launchLength = singleTrace.EventTable.LaunchLevelEvent.Position;
                    }

                    //validating the event position
                    if (cursorAPosition <= launchLength || cursorAPosition > singleTrace.ConvertSampleIndexToPosition(singleTrace.NumberOfSamples))
                    {
                        // This throw leaves the method and reaches the Exception handler in
                        // ModifyEventMarkersForMultiEvents, which shows its error dialog.
                        throw new Exception();
                    }

                    var physicalEvent = new PhysicalEvent();
                    analysis.Trace = singleTrace;

                    var traceReaderObject = measurement.MeasurementReaderObject as SinglePulseTrace;
                    double tolerance = ToleranceUtility.GetTolerance(OtdrFileProcessing.GetPulseWithUnit(traceReaderObject), traceReaderObject);
                    analysis.EventMatchingTolerance = tolerance;

                    // The marker positions arrive in the application's distance unit and are
                    // converted to meters before they are stored on the event.
                    physicalEvent.SubCursorA = OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    physicalEvent.CursorA = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    physicalEvent.CursorB = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    physicalEvent.SubCursorB = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    physicalEvent.Status = EventStatus.Added;
                    
                    PhysicalEvent eventToInsert = physicalEvent;
                    eventToInsert.Type = EventType.Event;
                    
                    // Passing false skips the summary analysis after the insert.
                    analysis.InsertEvent(eventToInsert, false); // To execution summary analysis after completion.

                    measurement.BuildMeasurementData();
                    measurement.TestFile.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Modify Event marker positions for a selected event.
        /// </summary>
        /// <param name="cursorAPosition">Position of event cursor A</param> 
        /// <param name="cursorBPosition">Position of event cursor B</param>
        /// <param name="subCursorAPosition">Position of sub event cursor A</param>
        /// <param name="subCursorBPosition">Position of sub event cursor B</param>
        private bool ModifyEventMarkersForSingleEvent(double cursorAPosition, double cursorBPosition, double subCursorAPosition, double subCursorBPosition)
        {
            // Applies the marker positions to every physical event selected in the main
            // measurement and returns the result of the last one processed. Example: with two
            // events where the first gives true and the second throws, the error is shown and true
            // is returned.
            bool returnValue = false;

            if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
            {
                foreach (var pair in this.SelectedEvents)
                {
                    if (pair.Value != null)
                    {
                        // Keys for any other measurement are left for
                        // ModifyEventMarkersForMultiEvents.
                        if(!pair.Key.TraceMeasurement.Equals(MainMeasurement.TraceMeasurement))
                        {
                            continue;
                        }

                        foreach (Event evt in pair.Value)
                        {
                            if (evt is PhysicalEvent)
                            {
                                try
                                {
                                    returnValue = ModifyEventMarkersPositions(evt, pair.Key.TraceMeasurement,
                                                                        cursorAPosition, cursorBPosition, subCursorAPosition,
                                                                        subCursorBPosition, pair.Key.TraceDirection);
                                }
                                catch (Exception)
                                {
                                    // The failure is reported per event and does not change the
                                    // result kept so far.
                                    MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_EventModificationFailed,
                                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Modify Event marker positions for a selected event.
        /// </summary>
        /// <param name="otdrEvent">A selected event</param> 
        /// <param name="measurement">Measurement of corresponding matched event.</param>
        /// <param name="cursorAPosition">Position of event cursor A</param> 
        /// <param name="cursorBPosition">Position of event cursor B</param>
        /// <param name="subCursorAPosition">Position of sub event cursor A</param>
        /// <param name="subCursorBPosition">Position of sub event cursor B</param>
        /// <param name="direction">Direction of the measurement.</param>
        private bool ModifyEventMarkersPositions(Event otdrEvent, Contractlayer.IMeasurement measurement,
                                                        double cursorAPosition, double cursorBPosition,
                                                        double subCursorAPosition, double subCursorBPosition,
                                                        FastReporterEnum.MeasurementDirection direction)
        {
            // Moves one event's markers: it clones the event, sets its four cursor positions in
            // meters, swaps the original for the changed one in the trace for the given direction,
            // then selects the changed event again. Returns true when the edit was allowed and
            // ran, false when permissions block it.
            bool returnValue = false;

            Dictionary<MeasurementTrace, List<Event>> addedEvents = new Dictionary<MeasurementTrace, List<Event>>();

            PhysicalEvent orgEvent = (PhysicalEvent)otdrEvent;
            PhysicalEvent newEvent = (PhysicalEvent)otdrEvent.Clone();

            bool isiOlmGeneratedSorFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile);

            if (measurement.MeasurementType == "BDR")
            {
                // For a BDR measurement whose requested direction is opposite to the main
                // measurement's, marker A is mapped to the other direction and the others keep
                // their offsets from A. Example: A 1000, B 1050, sub A 980, sub B 1100 m, with A
                // mapped to 9000, give B 9050, sub A 8980 and sub B 9100.
                if ((direction == FastReporterEnum.MeasurementDirection.BA && MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.AB)
                || (direction == FastReporterEnum.MeasurementDirection.AB && MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.BA))
                {
                    BidirectionalTrace bidirectionalTrace = measurement.MeasurementReaderObject as BidirectionalTrace;

                    double convertedCursorAPosition = BidirectionalAnalysis.ConvertABPositionToBAPosition
                                                            (OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit),
                                                                bidirectionalTrace);

                    double tempVal = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                                    - OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double convertedCursorBPosition = convertedCursorAPosition + tempVal;

                    tempVal = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                               - OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double convertedSubCursorAPosition = convertedCursorAPosition - tempVal;

                    tempVal = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                              - OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double convertedSubCursorBPosition = convertedCursorAPosition + tempVal;

                    newEvent.CursorA = convertedCursorAPosition;
                    newEvent.CursorB = convertedCursorBPosition;
                    newEvent.SubCursorA = convertedSubCursorAPosition;
                    newEvent.SubCursorB = convertedSubCursorBPosition;
                }
                else
                {
                    newEvent.CursorA = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    newEvent.CursorB = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    newEvent.SubCursorA = OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    newEvent.SubCursorB = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                }
            }
            else
            {
                newEvent.CursorA = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                newEvent.CursorB = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                newEvent.SubCursorA = OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                newEvent.SubCursorB = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
            }
            
            TracePermission tracePermission = GetTracePermission(measurement);

            // Editing needs EditEventTable, unless the IsiOlmGeneratedSorFile check flags the
            // file.
            if ((((tracePermission) & TracePermission.EditEventTable) == TracePermission.EditEventTable) || isiOlmGeneratedSorFile)
            {
                SinglePulseTrace singleTrace = GetSinglePulseTrace(measurement, direction);

                EventAnalysis analysis = new EventAnalysis();
                analysis.Trace = singleTrace;

                // The replacement is built from the clone's cursor fields and status but keeps the
                // original event's Type.
                PhysicalEvent modifiedEvent = new PhysicalEvent();

                modifiedEvent.Comment = newEvent.Comment;
                modifiedEvent.CursorAIndex = newEvent.CursorAIndex;
                modifiedEvent.CursorA = newEvent.CursorA;
                modifiedEvent.CursorBIndex = newEvent.CursorBIndex;
                modifiedEvent.CursorB = newEvent.CursorB;
                modifiedEvent.Type = orgEvent.Type;
                modifiedEvent.Status = newEvent.Status;
                modifiedEvent.SubCursorAIndex = newEvent.SubCursorAIndex;
                modifiedEvent.SubCursorA = newEvent.SubCursorA;
                modifiedEvent.SubCursorBIndex = newEvent.SubCursorBIndex;
                modifiedEvent.SubCursorB = newEvent.SubCursorB;
                modifiedEvent.Changed = true;
                
                // Passing false skips the summary analysis after the change.
                analysis.ModifyEvent(orgEvent, modifiedEvent, false);

                double eventMatchingTolerance;
                if (singleTrace != null)
                {
                    // The default tolerance is divided by 1000 here. Example: a tolerance of 5000
                    // gives 5, so a marker at 1200 m searches 1195 to 1205.
                    eventMatchingTolerance = EventMatching.ComputeDefaultTolerance(singleTrace) / 1000;
                }
                else
                {
                    eventMatchingTolerance = ValueRange.MinEventMatchTolerance;
                }

                double minPosition = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit) - eventMatchingTolerance;
                double maxPosition = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit) + eventMatchingTolerance;

                //Get the newly added event from the selected trace
                for (int i = 0; i < analysis.Trace.EventTable.Count; i++)
                {
                    PhysicalEvent physicalEvent1 = analysis.Trace.EventTable[i] as PhysicalEvent;
                    if (physicalEvent1 != null && physicalEvent1.Position >= minPosition && physicalEvent1.Position <= maxPosition)
                    {
                        // The new key always describes the main measurement, whatever measurement
                        // argument was passed in.
                        MeasurementTrace traceMeasurement1 = new MeasurementTrace(measurementManagementModel.MainMeasurement.TraceMeasurement, measurementManagementModel.MainMeasurement.TraceDirection, measurementManagementModel.MainMeasurement.Wavelength);
                        List<Event> events = new List<Event>();
                        // With no single-pulse trace, the key is added with an empty list.
                        if (singleTrace != null)
                        {
                            try
                            {
                                events.Add(singleTrace.EventTable[i]);
                            }
                            catch { }
                        }

                        addedEvents.Add(traceMeasurement1, events);
                        break;
                    }
                }

                // For a Bidir file the changed trace is written into the bidirectional trace
                // before it is reanalyzed.
                if (measurement.TestFile.Direction == Contractlayer.Enums.MeasurementDirection.Bidir)
                {
                    BidirectionalTrace bidirectionalTrace = GetBdrTraceFromOtdrTrace(measurement, singleTrace);
                    BidirAnalyze(bidirectionalTrace);
                }
                
                measurement.BuildMeasurementData();
                measurement.TestFile.IsModified = true;

                // The selection is replaced by the moved event, and the add-to-other flag is
                // recomputed from it.
                if (addedEvents.Count > 0)
                {
                    this.SelectedEventType = SelectedEventType.PhysicalEvent;

                    measurementManagementModel.SetSelectedEvents(addedEvents);
                    measurementManagementModel.SetSelectedEvents(addedEvents);
                    OtdrFileProcessing.AllowAddToOtherMeasurements = OtdrFileProcessing.AllowAddToOtherMeasurement();
                }
                returnValue = true;
            }
            else
            {
                // The message names the file whose permissions block repositioning.
                string message = string.Format(Resource.Message_RepostionOperationNotSupport, Path.GetFileName(measurement.TestFile.FileName));
                MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return returnValue;
        }

        /// <summary>
        /// Modify Event marker positions for a selected event.
        /// </summary>
        /// <param name="otdrEvent">A selected event</param> 
        /// <param name="measurement">Measurement of corresponding matched event.</param>
        /// <param name="cursorAPosition">Position of event cursor A</param> 
        /// <param name="cursorBPosition">Position of event cursor B</param>
        /// <param name="subCursorAPosition">Position of sub event cursor A</param>
        /// <param name="subCursorBPosition">Position of sub event cursor B</param>
        /// <param name="direction">Direction of the measurement.</param>
        private void ModifyBidirEventMarkersPositions(BidirectionalPhysicalEvent otdrEvent, Contractlayer.IMeasurement measurement,
                                                    double cursorAPosition, double cursorBPosition,
                                                    double subCursorAPosition, double subCursorBPosition, 
                                                    FastReporterEnum.MeasurementDirection direction)
        {
            // Moves one bidirectional event's markers on a clone, then lets BidirectionalAnalysis
            // swap it in. The direction argument picks which side, EventAB or EventBA, gets the
            // positions. When that side differs from the main measurement's direction, marker A is
            // mapped with ConvertABPositionToBAPosition and the other markers keep their offsets,
            // as in ModifyEventMarkersPositions.
            BidirectionalPhysicalEvent newBidirectionEvent = (BidirectionalPhysicalEvent)otdrEvent.Clone();

            // BA with a BA main measurement takes the meters directly; BA with any other main
            // direction is converted.
            if (direction == FastReporterEnum.MeasurementDirection.BA)
            {
                if (this.MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.BA)
                {
                    ((PhysicalEvent)newBidirectionEvent.EventBA).CursorA = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    ((PhysicalEvent)newBidirectionEvent.EventBA).CursorB = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    ((PhysicalEvent)newBidirectionEvent.EventBA).SubCursorA = OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    ((PhysicalEvent)newBidirectionEvent.EventBA).SubCursorB = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                }
                else
                {
                    BidirectionalTrace bidirectionalTrace = measurement.MeasurementReaderObject as BidirectionalTrace;

                    double convertedCursorAPosition = BidirectionalAnalysis.ConvertABPositionToBAPosition
                                                            (OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit),
                                                                bidirectionalTrace);

                    double tempVal = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                                    - OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double convertedCursorBPosition = convertedCursorAPosition + tempVal;

                    tempVal = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                               - OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double convertedSubCursorAPosition = convertedCursorAPosition - tempVal;

                    tempVal = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                              - OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double convertedSubCursorBPosition = convertedCursorAPosition + tempVal;

                    ((PhysicalEvent)newBidirectionEvent.EventBA).CursorA = convertedCursorAPosition;
                    ((PhysicalEvent)newBidirectionEvent.EventBA).CursorB = convertedCursorBPosition;
                    ((PhysicalEvent)newBidirectionEvent.EventBA).SubCursorA = convertedSubCursorAPosition;
                    ((PhysicalEvent)newBidirectionEvent.EventBA).SubCursorB = convertedSubCursorBPosition;
                }
            }
            else if (MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.AB)
            {
                ((PhysicalEvent)newBidirectionEvent.EventAB).CursorA = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                ((PhysicalEvent)newBidirectionEvent.EventAB).CursorB = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                ((PhysicalEvent)newBidirectionEvent.EventAB).SubCursorA = OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                ((PhysicalEvent)newBidirectionEvent.EventAB).SubCursorB = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
            }
            else
            {
                // Reached when the direction is not BA and the main direction is not AB; the
                // converted positions then go into EventAB.
                BidirectionalTrace bidirectionalTrace = measurement.MeasurementReaderObject as BidirectionalTrace;

                double convertedCursorAPosition = BidirectionalAnalysis.ConvertABPositionToBAPosition
                                                        (OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit),
                                                            bidirectionalTrace);

                double tempVal = OtdrBaseFileProcessing.TransformValueToMeters(cursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                                - OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                double convertedCursorBPosition = convertedCursorAPosition + tempVal;

                tempVal = OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                            - OtdrBaseFileProcessing.TransformValueToMeters(subCursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                double convertedSubCursorAPosition = convertedCursorAPosition - tempVal;

                tempVal = OtdrBaseFileProcessing.TransformValueToMeters(subCursorBPosition, ServiceRepository.ApplicationSetting.DistanceUnit)
                            - OtdrBaseFileProcessing.TransformValueToMeters(cursorAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                double convertedSubCursorBPosition = convertedCursorAPosition + tempVal;

                ((PhysicalEvent)newBidirectionEvent.EventAB).CursorA = convertedCursorAPosition;
                ((PhysicalEvent)newBidirectionEvent.EventAB).CursorB = convertedCursorBPosition;
                ((PhysicalEvent)newBidirectionEvent.EventAB).SubCursorA = convertedSubCursorAPosition;
                ((PhysicalEvent)newBidirectionEvent.EventAB).SubCursorB = convertedSubCursorBPosition;
            }

            // Only the EditEventTable permission is checked here, without the
            // IsiOlmGeneratedSorFile exception of the single-direction path; without it the edit
            // is skipped with no message.
            if ((((GetTracePermission(measurement)) & TracePermission.EditEventTable) == TracePermission.EditEventTable))
            {
                BidirectionalTrace bidirectionalTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
                BidirectionalAnalysis analysis = new BidirectionalAnalysis();

                // The last argument, true, is passed to ModifyBidirEvent along with the original
                // event and its changed clone.
                analysis.ModifyBidirEvent(bidirectionalTrace, otdrEvent, newBidirectionEvent, true);
                measurement.BuildMeasurementData();
                measurement.TestFile.IsModified = true;
            }
        }

        #endregion Modify Event Markers

        /// <summary>
        /// Add event to other measurements.
        /// </summary>
        public void AddToOtherMeasurements()
        {
            // Copying events to other measurements needs matching by position; otherwise only the
            // match-by-number message is shown.
            if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
            {
                this.AddToOtherMeasurement();
            }
            else
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Ralsanex.FastReporter.Otdr.Properties.Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Add event to other measurement.
        /// </summary>
        private void AddToOtherMeasurement()
        {
            // Deactivate the marker modification if event marker position only is modified and markers are disabled. 
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                // Any marker modification in progress is switched off before copying.
                OtdrSingleDirectionGraph singleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (singleDirectionGraph != null)
                {
                    singleDirectionGraph.DeactivateMakerModification();
                }
            }

            // Inserts a copy of EventToAdd into each measurement in MeasurementToAddEvents. It
            // checks the main measurement's permission first, then for each target a coupler rule,
            // its own permission, an analyzed trace and the position bounds. A copy is reversed
            // when target and main directions differ, and EventAdded is raised once if any insert
            // worked.
            bool bEventAdded = false;
            if (MainMeasurement.TraceMeasurement != null)
            {
                // Same permission rule as GetTracePermission: the single-pulse permissions, or the
                // AB permissions of a bidirectional reader.
                TracePermission tracePermission;
                var singlePulseTrace = MainMeasurement.TraceMeasurement.MeasurementReaderObject as SinglePulseTrace;
                if (singlePulseTrace != null)
                {
                    tracePermission = singlePulseTrace.Permissions;
                }
                else
                {
                    tracePermission = ((BidirectionalTrace)MainMeasurement.TraceMeasurement.MeasurementReaderObject).TraceAB.Permissions;
                }

                // Check whether user is an iOLM user or not. If true, then display title number for OTDR iOLM dropped SOR file
                bool isiOlmGeneratedSorFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(MainMeasurement.TraceMeasurement.TestFile);

                // If TracePermissions does not allow editing it and user is not an iOLM user, return.
                if ((tracePermission & TracePermission.EditEventTable) != TracePermission.EditEventTable && !isiOlmGeneratedSorFile)
                {
                    string resource = Path.GetFileName(MainMeasurement.TraceMeasurement.TestFile.FileName);
                    string message = string.Format(Resource.Message_OperationNotSupport, resource);
                    MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                TraceMeasurements traceMeasurement = new TraceMeasurements();
                string result = string.Empty;
                string errorResult = string.Empty;
                bool analyse = false;
                bool isCouplerEvent = false;

                // A coupler-port event may go only into measurements reported as DWDM or CWDM
                // measures; it is checked through IExtendedMeasurement, which each target must
                // implement.
                if (this.EventToAdd != null
                    && (((PhysicalEvent)this.EventToAdd).Status & EventStatus.CouplerPort) == EventStatus.CouplerPort)
                {
                    isCouplerEvent = true;
                }

                foreach (MeasurementTrace measurement in this.MeasurementToAddEvents)
                {
                    if (isCouplerEvent && !(measurement.TraceMeasurement as Interfaces.IExtendedMeasurement).IsDwdmMeasure
                        && !(measurement.TraceMeasurement as Interfaces.IExtendedMeasurement).IsCwdmMeasure)
                    {
                        // A single target gets a message box and is skipped; with several, the
                        // dialog records the choice in errorResult.
                        if (this.MeasurementToAddEvents.Count <= 1)
                        {

                            MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_CouplerEvent, Application.ProductName,
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                            continue;
                        }
                        else
                        {
                            if (errorResult != Resource.OkToAll)
                            {

                                MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName,
                                             Resource.Message_CouplerEvent, Resource.OK, Resource.OK, Resource.OkToAll);
                                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                errorResult = messageDialog.SelectedButtonText;
                                continue;
                            }
                        }
                    }

                    TracePermission tracePermission1;
                    var singlePulseTrace1 = measurement.TraceMeasurement.MeasurementReaderObject as SinglePulseTrace;
                    if (singlePulseTrace1 != null)
                    {
                        tracePermission1 = singlePulseTrace1.Permissions;
                    }
                    else
                    {
                        // A bidirectional target whose file holds just one measurement makes the
                        // method rebuild every selected OTDR measurement after a successful copy.
                        if (measurement.TraceMeasurement.TestFile.Measurements.Count == 1)
                        {
                            analyse = true;
                        }
                        tracePermission1 = ((BidirectionalTrace)measurement.TraceMeasurement.MeasurementReaderObject).TraceAB.Permissions;
                    }
                    // If TracePermissions allows editing it or it is an iOLM user, proceed.
                    if ((tracePermission1 & TracePermission.EditEventTable) == TracePermission.EditEventTable || isiOlmGeneratedSorFile)
                    {
                        // Always true, so BidirAnalyze runs after every insert; it does nothing
                        // when traceBidir is null, as for a single-direction file.
                        bool analyseForBdr = true;
                        BidirectionalTrace traceBidir = null;
                        Ralsanex.Kernos.Optical.Measure measure1 = (Ralsanex.Kernos.Optical.Measure)measurement.TraceMeasurement.MeasurementReaderObject;
                        SinglePulseTrace singleTrace = null;
                        // A single-pulse target in a Bidir file is written into that file's
                        // bidirectional trace; a bidirectional target supplies TraceAB or TraceBA
                        // by its direction, and any other direction leaves singleTrace null, which
                        // skips the target.
                        if (measure1 is SinglePulseTrace)
                        {
                            singleTrace = (SinglePulseTrace)measurement.TraceMeasurement.MeasurementReaderObject;
                            if (measurement.TraceMeasurement.TestFile.Direction == Contractlayer.Enums.MeasurementDirection.Bidir)
                            {
                                traceBidir = GetBdrTraceFromOtdrTrace(measurement.TraceMeasurement, singleTrace);
                            }
                        }
                        else
                        {
                            BidirectionalTrace bidirectionalTrace = measure1 as BidirectionalTrace;
                            if (bidirectionalTrace != null)
                            {
                                traceBidir = bidirectionalTrace;

                                if (measurement.TraceDirection == FastReporterEnum.MeasurementDirection.AB)
                                {
                                    singleTrace = (SinglePulseTrace)traceBidir.TraceAB;
                                }
                                else if (measurement.TraceDirection == FastReporterEnum.MeasurementDirection.BA)
                                {
                                    singleTrace = (SinglePulseTrace)traceBidir.TraceBA;
                                }
                            }
                        }


                        if (singleTrace != null)
                        {
                            //Validate whether the trace is analyzed or not
                            if (this.EventToAdd == null || singleTrace.EventTable.Count <= 0)
                            {
                                if (this.MeasurementToAddEvents.Count <= 1)
                                {
                                    MessageBox.Show(ServiceRepository.MainFormService,
                                        Resource.Message_TraceMustBeAnalyzed, Application.ProductName,
                                        MessageBoxButtons.OK);
                                }
                                else
                                {
                                    if (result != Resource.OkToAll)
                                    {
                                        MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                                                 Application.ProductName,
                                                 Resource.Message_TraceMustBeAnalyzed, Resource.OK, Resource.OK,
                                                 Resource.OkToAll);
                                        messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                        result = messageDialog.SelectedButtonText;
                                    }
                                }
                            }
                            else
                            {
                                traceMeasurement.Trace = singleTrace;

                                //launch length for absolute
                                double launchLength = 0;
                                if (singleTrace.EventTable.LaunchLevelEvent != null)
                                {
                                    launchLength = singleTrace.EventTable.LaunchLevelEvent.Position;
                                }

                                //validating the event position
                                if (this.EventToAdd.Position <= launchLength || this.EventToAdd.Position > singleTrace.ConvertSampleIndexToPosition(singleTrace.NumberOfSamples))
                                {
                                    if (this.MeasurementToAddEvents.Count <= 1)
                                    {
                                        MessageBox.Show(ServiceRepository.MainFormService,
                                            Resource.Message_EventCannotBeInserted, Application.ProductName,
                                            MessageBoxButtons.OK);
                                    }
                                    else
                                    {
                                        if (result != Resource.OkToAll)
                                        {
                                            MessageDialog messageDialog =
                                                new MessageDialog(System.Drawing.SystemIcons.Information,
                                                Application.ProductName,
                                                Resource.Message_EventCannotBeInserted, Resource.OK, Resource.OK,
                                                Resource.OkToAll);
                                            messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                            result = messageDialog.SelectedButtonText;
                                        }
                                    }
                                }
                                else
                                {
                                    var analysis = new EventAnalysis();

                                    // Cloned so EventToAdd itself stays unchanged for the next
                                    // target, and sub-events are cleared so only the main event is
                                    // copied.
                                    var physicalEvent = (PhysicalEvent)EventToAdd.Clone();
                                    var subEvents = physicalEvent.SubEvents;
                                    if (subEvents != null)
                                    {
                                        subEvents.Clear();
                                    }
                                    analysis.Trace = singleTrace;
                                    var evtStatus = physicalEvent.Status;
                                    // Clears the Manual bit and sets Added while keeping every
                                    // other status bit.
                                    evtStatus &= ~EventStatus.Manual;
                                    physicalEvent.Status = evtStatus | EventStatus.Added;
                                    try
                                    {
                                        // The copy is reversed with EventAnalysis.ReverseEvent
                                        // whenever target and main directions differ. Example:
                                        // main AB and target BA gives a reversed copy; a target
                                        // with Unknown direction also takes the else branch, so
                                        // with an AB main it is reversed too.
                                        if (measurement.TraceDirection == FastReporterEnum.MeasurementDirection.AB)
                                        {
                                            if (MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.BA)
                                            {
                                                PhysicalEvent revPhysicalEvent = EventAnalysis.ReverseEvent(physicalEvent, singleTrace);
                                                analysis.InsertEvent(revPhysicalEvent, true);
                                            }
                                            else
                                            {
                                                analysis.InsertEvent(physicalEvent, true);
                                            }
                                        }
                                        else
                                        {
                                            if (MainMeasurement.TraceDirection == FastReporterEnum.MeasurementDirection.AB)
                                            {
                                                PhysicalEvent revPhysicalEvent = EventAnalysis.ReverseEvent(physicalEvent, singleTrace);
                                                analysis.InsertEvent(revPhysicalEvent, true);
                                            }
                                            else
                                            {
                                                analysis.InsertEvent(physicalEvent, true);
                                            }
                                        }
                                        // Set before the analysis and rebuild, so an exception
                                        // thrown by the rebuild still counts as a successful copy.
                                        bEventAdded = true;
                                        if (analyseForBdr)
                                        {
                                            this.BidirAnalyze(traceBidir);
                                        }
                                        measurement.TraceMeasurement.BuildMeasurementData();
                                        measurement.TraceMeasurement.TestFile.IsModified = true;
                                    }
                                    catch (COMException exception)
                                    {
                                        string message = exception.Message;
                                        if (this.MeasurementToAddEvents.Count <= 1)
                                        {
                                            MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName,
                                                 MessageBoxButtons.OK);
                                        }
                                        else
                                        {
                                            if (result != Resource.OkToAll)
                                            {
                                                MessageDialog messageDialog =
                                               new MessageDialog(System.Drawing.SystemIcons.Information,
                                               Application.ProductName, message,
                                               Resource.OK, Resource.OK, Resource.OkToAll);
                                                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                                result = messageDialog.SelectedButtonText;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        if (this.MeasurementToAddEvents.Count <= 1)
                                        {
                                            MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_EventCannotBeInserted,
                                                Application.ProductName, MessageBoxButtons.OK);
                                        }
                                        else
                                        {
                                            if (result != Resource.OkToAll)
                                            {
                                                MessageDialog messageDialog =
                                                  new MessageDialog(System.Drawing.SystemIcons.Information,
                                                  Application.ProductName,
                                                  Resource.Message_EventCannotBeInserted, Resource.OK, Resource.OK,
                                                  Resource.OkToAll);
                                                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                                result = messageDialog.SelectedButtonText;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (bEventAdded)
                {
                    // Rebuilds every selected OTDR measurement only when some bidirectional target
                    // came from a single-measurement file.
                    foreach (Contractlayer.IMeasurement measure in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                    {
                        if (analyse && measure.MeasurementType == "OTDR")
                        {
                            measure.BuildMeasurementData();
                            measure.TestFile.IsModified = true;
                        }
                    }
                    this.OnAddToOtherMeasurements();
                }
            }
        }

        /// <summary>
        /// Get a bidiretional trace from an OTDR trace.
        /// </summary>
        /// <param name="measurement">Measurement from which the bidirectional trace is to taken</param>
        /// <param name="singleTrace">otdr trace data</param>
        /// <returns>Return bidirectioanlTrace object.</returns>
        public BidirectionalTrace GetBdrTraceFromOtdrTrace(Contractlayer.IMeasurement measurement, Trace singleTrace)
        {
            // Finds the first Bidir measurement in the same test file and writes singleTrace into
            // its AB or BA slot according to the measurement's direction, so the bidirectional
            // trace shares that trace object. Returns null when the file has no Bidir measurement,
            // and leaves the slots untouched when the direction is neither AB nor BA.
            BidirectionalTrace bidirectionalTrace = null;
            foreach (Contractlayer.IMeasurement measure in measurement.TestFile.Measurements)
            {
                if (measure.Direction == FastReporterEnum.MeasurementDirection.Bidir)
                {
                    //To update corresponding Bdr trace.
                    bidirectionalTrace = (BidirectionalTrace)measure.MeasurementReaderObject;

                    //Set AB trace to bidirectional object.
                    if (measurement.Direction == FastReporterEnum.MeasurementDirection.AB)
                    {
                        bidirectionalTrace.TraceAB = singleTrace;
                    }
                    else if (measurement.Direction == FastReporterEnum.MeasurementDirection.BA)
                    {
                        bidirectionalTrace.TraceBA = singleTrace;
                    }

                    break;
                }
            }

            return bidirectionalTrace;
        }

        /// <summary>
        /// Delete the selected events from measurement(s).
        /// </summary>
        /// <param name="raiseDeletedEvent">Raise the Delete event or not.</param>
        /// <param name="displayMessageForBdr">Display message for bdr or not.</param>
        /// <returns>Returns true if an event is deleted else false.</returns>
        public bool DeleteFromMeasurements(bool raiseDeletedEvent, bool displayMessageForBdr)
        {
            // Deleting needs matching by position or a cell selection; otherwise only the
            // match-by-number message is shown and false is returned.
            bool returnValue = false;
            if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition || this.EventTableSelectionType == EventTableSelectionType.Cell)
            {
                returnValue = this.DeleteEvents(raiseDeletedEvent, displayMessageForBdr);
            }
            else
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Ralsanex.FastReporter.Otdr.Properties.Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return returnValue;
        }

        /// <summary>
        /// Delete the selected events.
        /// </summary>
        /// <param name="raiseDeletedEvent">Raise the deleted events if set to true.</param>
        /// <param name="displayMessageForBdr">Display message for bdr or not.</param>
        /// <returns>Return true if events are deleted else false.</returns>
        private bool DeleteEvents(bool raiseDeletedEvent, bool displayMessageForBdr)
        {
            // Deletes every selected physical event the permissions allow, asking for confirmation
            // once for the whole call. Cancel stands for not asked yet; the first allowed event
            // shows the Yes/No box, and an answer of No stops every later deletion without asking
            // again.
            DialogResult deleteResult = DialogResult.Cancel;
            bool returnResult = false;

            // errorResult serves delete errors and protected events, errorResult1 the
            // not-supported message, errorResult2 the message for files flagged by the
            // IsiOlmGeneratedSorFile check, and errorResult3 the BDR information dialog. Each
            // keeps its own OK-to-all choice.
            string errorResult = string.Empty;
            string errorResult1 = string.Empty;
            string errorResult2 = string.Empty;
            string errorResult3 = string.Empty;

            if (this.SelectedEvents != null && this.SelectedEvents.Count > 0)
            {
                foreach (KeyValuePair<MeasurementTrace, List<Event>> pair in this.SelectedEvents)
                {
                    
                    Contractlayer.ITestFile varFile = pair.Key.TraceMeasurement.TestFile;
                    // Copied into a local so it can be passed by ref to the message helpers, which
                    // read how many events the key holds.
                    var deleteSelectedEvent = pair;
                    if (pair.Value != null)
                    {
                        foreach (Event selectedEvent in pair.Value)
                        {
                            PhysicalEvent physicalEvent = selectedEvent as PhysicalEvent;
                            if (physicalEvent != null)
                            {
                                TracePermission tracePermission;
                                // An OTDR measurement's reader is cast to SinglePulseTrace; any
                                // other measurement type is cast to BidirectionalTrace and its AB
                                // permissions are used.
                                if (pair.Key.TraceMeasurement.MeasurementType == "OTDR")
                                {
                                    tracePermission = ((SinglePulseTrace)pair.Key.TraceMeasurement.MeasurementReaderObject).Permissions;
                                }
                                else
                                {
                                    tracePermission = ((BidirectionalTrace)pair.Key.TraceMeasurement.MeasurementReaderObject).TraceAB.Permissions;
                                }

                                // Check whether user is an iOLM user or not. If true, then display title number for OTDR iOLM dropped SOR file
                                bool isiOlmGeneratedSorFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(varFile);

                                // Proceed only if TracePermissions allow deleting or the file is an iOLM generated one.
                                if ((tracePermission & TracePermission.DeleteEvent) == TracePermission.DeleteEvent || isiOlmGeneratedSorFile)
                                {
                                    if (deleteResult == DialogResult.Cancel)
                                    {
                                        deleteResult = MessageBox.Show(ServiceRepository.MainFormService,
                                            Resource.Message_DeleteEventWarning,
                                            Application.ProductName,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    }

                                    if (deleteResult == DialogResult.Yes)
                                    {
                                        if (pair.Key.TraceMeasurement.MeasurementType == "OTDR")
                                        {
                                            if (selectedEvent is PhysicalEvent)
                                            {
                                                EventAnalysis analysis = new EventAnalysis();
                                                SinglePulseTrace varTrace = (SinglePulseTrace)pair.Key.TraceMeasurement.MeasurementReaderObject;
                                                analysis.Trace = varTrace;

                                                bool analyseForBdr = false;
                                                BidirectionalTrace bidirTrace = null;
                                                if (pair.Key.TraceMeasurement.TestFile.Direction == Contractlayer.Enums.MeasurementDirection.Bidir)
                                                {
                                                    analyseForBdr = true;
                                                    bidirTrace = GetBdrTraceFromOtdrTrace(pair.Key.TraceMeasurement, varTrace);
                                                }

                                                // Span-start and end-of-fiber events, and events
                                                // whose Type has both the EndOfFiber and Event bits,
                                                // are protected and only produce the delete error
                                                // message.
                                                if ((physicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber
                                                    || (physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart
                                                    || (physicalEvent.Type & (EventType.EndOfFiber | EventType.Event)) == (EventType.EndOfFiber | EventType.Event))

                                                {
                                                    DisplayMessageInDelete(ref errorResult, ref deleteSelectedEvent);
                                                }
                                                else
                                                {
                                                    Event eventToDelete = null;
                                                    // The trace's own event is found by exact CursorA
                                                    // equality rather than by reference, skipping fiber
                                                    // sections. Example: a selected event with CursorA
                                                    // 1523.4 matches only a table event with that exact
                                                    // value.
                                                    for (int i = 0; i < varTrace.EventTable.Count; i++)
                                                    {
                                                        if (!(varTrace.EventTable[i] is FiberSection)
                                                            && ((PhysicalEvent)varTrace.EventTable[i]).CursorA == physicalEvent.CursorA)
                                                        {
                                                            eventToDelete = varTrace.EventTable[i];
                                                            break;
                                                        }
                                                    }
                                                    try
                                                    {
                                                        if (eventToDelete != null)
                                                        {
                                                            // When CanDeleteEvent refuses, nothing is removed,
                                                            // but the trace is still reanalyzed, the data
                                                            // rebuilt and the call reports a deletion.
                                                            if (EventAnalysis.CanDeleteEvent(eventToDelete))
                                                            {
                                                                analysis.DeleteEvent((PhysicalEvent)eventToDelete);
                                                            }
                                                            if (analyseForBdr)
                                                            {
                                                                this.BidirAnalyze(bidirTrace);
                                                            }
                                                            pair.Key.TraceMeasurement.BuildMeasurementData();
                                                            pair.Key.TraceMeasurement.TestFile.IsModified = true;
                                                            returnResult = true;
                                                        }
                                                    }
                                                    catch (COMException ce)
                                                    {
                                                        DisplayComExceptionForDelete(ref errorResult, ref deleteSelectedEvent, ce);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // A single key with a single event shows the raw
                                                        // exception text; every other case uses the OK /
                                                        // OK-to-all dialog with the generic delete error.
                                                        if (this.SelectedEvents.Count <= 1)
                                                        {
                                                            if (pair.Value.Count <= 1)
                                                            {
                                                                MessageBox.Show(ServiceRepository.MainFormService, ex.Message,
                                                                    Application.ProductName, MessageBoxButtons.OK);
                                                            }
                                                            else
                                                            {
                                                                if (errorResult != Resource.OkToAll)
                                                                {
                                                                    MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName,
                                                                                Resource.Message_DeleteEventError, Resource.OK, Resource.OK, Resource.OkToAll);
                                                                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                                                    errorResult = messageDialog.SelectedButtonText;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (errorResult != Resource.OkToAll)
                                                            {
                                                                MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                                                                         Application.ProductName, Resource.Message_DeleteEventError,
                                                                         Resource.OK, Resource.OK, Resource.OkToAll);
                                                                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                                                errorResult = messageDialog.SelectedButtonText;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (selectedEvent is PhysicalEvent)
                                            {
                                                // A BDR key with Unknown direction deletes nothing
                                                // and only shows the information dialog when
                                                // displayMessageForBdr is true.
                                                if (pair.Key.TraceDirection != FastReporterEnum.MeasurementDirection.Unknown)
                                                {
                                                    EventAnalysis analysis = new EventAnalysis();
                                                    BidirectionalTrace bidirTrace = (BidirectionalTrace)pair.Key.TraceMeasurement.MeasurementReaderObject;
                                                    SinglePulseTrace singleTrace = null;

                                                    // AB and Bidir directions delete from TraceAB, BA
                                                    // from TraceBA.
                                                    if ((pair.Key.TraceDirection == FastReporterEnum.MeasurementDirection.AB)
                                                      || (pair.Key.TraceDirection == FastReporterEnum.MeasurementDirection.Unknown)
                                                      || (pair.Key.TraceDirection == FastReporterEnum.MeasurementDirection.Bidir))
                                                    {
                                                        singleTrace = (SinglePulseTrace)bidirTrace.TraceAB;
                                                    }
                                                    else if (pair.Key.TraceDirection == FastReporterEnum.MeasurementDirection.BA)
                                                    {
                                                        singleTrace = (SinglePulseTrace)bidirTrace.TraceBA;
                                                    }

                                                    analysis.Trace = singleTrace;

                                                    if ((physicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber
                                                     || (physicalEvent.Type & (EventType.EndOfFiber | EventType.Event)) == (EventType.EndOfFiber | EventType.Event)
                                                     || (physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                                                    {
                                                        DisplayMessageInDelete(ref errorResult, ref deleteSelectedEvent);
                                                    }
                                                    else
                                                    {
                                                        Event eventToDelete = null;
                                                        foreach (Event tempEvt in singleTrace.EventTable)
                                                        {
                                                            if (!(tempEvt is FiberSection) && ((PhysicalEvent)tempEvt).CursorA == physicalEvent.CursorA)
                                                            {
                                                                eventToDelete = tempEvt;
                                                                break;
                                                            }
                                                        }
                                                        // Only COMException is handled on this path; any
                                                        // other exception leaves the method.
                                                        try
                                                        {
                                                            if (eventToDelete != null)
                                                            {
                                                                if (EventAnalysis.CanDeleteEvent((PhysicalEvent)eventToDelete))
                                                                {
                                                                    analysis.DeleteEvent((PhysicalEvent)eventToDelete);
                                                                }
                                                                this.BidirAnalyze(bidirTrace);
                                                                pair.Key.TraceMeasurement.BuildMeasurementData();
                                                                pair.Key.TraceMeasurement.TestFile.IsModified = true;
                                                                returnResult = true;
                                                            }
                                                        }
                                                        catch (COMException ce)
                                                        {
                                                            DisplayComExceptionForDelete(ref errorResult, ref deleteSelectedEvent, ce);
                                                        }
                                                    }
                                                }
                                                else if (displayMessageForBdr)
                                                {
                                                    if (errorResult3 != Resource.OkToAll)
                                                    {
                                                        MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                                                             Application.ProductName, Resource.DisplayMessageForBDRDelete, Resource.OK,
                                                             Resource.OK, Resource.OkToAll);
                                                        messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                                        errorResult3 = messageDialog.SelectedButtonText;
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //Display errors for iOLM and other user
                                    bool isiOlmUserError = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(pair.Key.TraceMeasurement.TestFile);

                                    // Files flagged by the IsiOlmGeneratedSorFile check get the
                                    // deletion error and the check's own message joined, both
                                    // formatted with the file name; other files get the
                                    // not-supported message.
                                    string errorMessagesIOlmSorFile;

                                    // iOLM files get the deletion and iOLM messages with the file
                                    // name, other files Message_OperationNotSupport with it.
                                    if (isiOlmUserError)
                                        // Display deletion error message and the title number
                                        errorMessagesIOlmSorFile = string.Format
                                            (
                                                Resource.Message_EventDeletionError + " " 
                                                + Resource.Message_iOLMSorOperationError,
                                                Path.GetFileName(pair.Key.TraceMeasurement.TestFile.FileName)
                                            );
                                    else
                                        errorMessagesIOlmSorFile = string.Format(Resource.Message_OperationNotSupport, Path.GetFileName(pair.Key.TraceMeasurement.TestFile.FileName));

                                    // Display error message for iOLM user
                                    if (isiOlmUserError)
                                        DisplayMessage(errorMessagesIOlmSorFile, ref errorResult2);
                                    else
                                        // Display error message for other user
                                        DisplayMessage(errorMessagesIOlmSorFile, ref errorResult1);
                                }
                            }
                        }
                    }
                }
            }


            // EventDeleted is raised only if the caller asked, the user confirmed with Yes, and at
            // least one deletion path reported success.
            if (raiseDeletedEvent && deleteResult == DialogResult.Yes && returnResult)
            {
                this.OnDeleteFromMeasurement();
            }

            return returnResult;
        }

        /// <summary>
        /// Display messages if com exception occurs.
        /// </summary>
        /// <param name="result">Dislog box result.</param>
        /// <param name="deleteSelectedEvent">Selected event to be deleted.</param>
        /// <param name="e">COMException</param>
        private void DisplayComExceptionForDelete(ref string result, ref KeyValuePair<MeasurementTrace, List<Event>> deleteSelectedEvent, COMException e)
        {
            // One selected key holding one event gets a plain message box with the COM text.
            // Several events or keys get the OK / OK-to-all dialog, and result carries the choice.
            if (this.SelectedEvents.Count <= 1)
            {
                if (deleteSelectedEvent.Value.Count <= 1)
                {
                    MessageBox.Show(ServiceRepository.MainFormService, e.Message,
                        Application.ProductName, MessageBoxButtons.OK);
                }
                else
                {
                    if (result != Resource.OkToAll)
                    {
                        MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName,
                                    e.Message, Resource.OK, Resource.OK, Resource.OkToAll);
                        messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        result = messageDialog.SelectedButtonText;
                    }
                }
            }
            else
            {
                if (result != Resource.OkToAll)
                {
                    MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                             Application.ProductName, e.Message,
                             Resource.OK, Resource.OK, Resource.OkToAll);
                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    result = messageDialog.SelectedButtonText;

                }
            }
        }

        /// <summary>
        /// Display the message(s) in delete event operation.
        /// </summary>
        /// <param name="result">Dislog box result.</param>
        /// <param name="deleteSelectedEvent">Selected event to be deleted.</param>
        private void DisplayMessageInDelete(ref string result, ref KeyValuePair<MeasurementTrace, List<Event>> deleteSelectedEvent)
        {
            // Same choice between message box and dialog as DisplayComExceptionForDelete, with the
            // fixed delete-error text.
            if (this.SelectedEvents.Count <= 1)
            {
                if (deleteSelectedEvent.Value.Count <= 1)
                {
                    MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_DeleteEventError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (result != Resource.OkToAll)
                    {
                        MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                                   Application.ProductName, Resource.Message_DeleteEventError,
                                   Resource.OK, Resource.OK, Resource.OkToAll);
                        messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        result = messageDialog.SelectedButtonText;
                    }
                }
            }
            else
            {
                if (result != Resource.OkToAll)
                {
                    MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                               Application.ProductName, Resource.Message_DeleteEventError,
                               Resource.OK, Resource.OK, Resource.OkToAll);
                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    result = messageDialog.SelectedButtonText;
                }
            }
        }

        /// <summary>
        /// Set span start and span end same position.
        /// </summary>
        /// <param name="dialogResult">Result of the dialog box.</param>
        /// <param name="selectedMeasurementCount">Number of measurements selected.</param>
        private void SetSpanStartEndSameBdr(ref string dialogResult, int selectedMeasurementCount)
        {
            // Setting start and end at the same event is refused for BDR measurements; this only
            // informs the user, with a message box for one key and a dialog when there are
            // several.
            if (selectedMeasurementCount <= 1)
            {
                MessageBox.Show(ServiceRepository.MainFormService,
                    Resource.Message_SpanCannotBeSameEvent, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (dialogResult != Resource.OkToAll)
                {
                    MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information,
                        Application.ProductName, Resource.Message_SpanCannotBeSameEvent, Resource.OK,
                        Resource.OK, Resource.OkToAll);
                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    dialogResult = messageDialog.SelectedButtonText;
                }
            }
        }


        /// <summary>
        /// Set span end to selected event position.
        /// </summary>
        /// <param name="spanEndPosition">Position of event the span end is to be set.</param>
        /// <param name="measurement">Measurement of the event to be set as span start.</param>
        /// <param name="dialogResult">Result of the setSpansallowOrNot or setSpansiOlmorsor dialog box..</param>
        /// <returns>Returns true, if span end is set to selected event else false.</returns>
        private bool SetSpanEndBdr(double spanEndPosition, MeasurementTrace measurement, ref string dialogResult)
        {
            // Moves the span end of a BDR measurement on its AB trace (for AB or Unknown) or BA
            // trace, keeping the current span start, and reanalyzes on success. A Bidir direction
            // finds no trace and returns false silently.
            bool returnResult = false;
            if (measurement.TraceMeasurement.MeasurementReaderObject != null)
            {
                BidirectionalTrace bidirTrace = measurement.TraceMeasurement.MeasurementReaderObject as BidirectionalTrace;
                if (bidirTrace != null)
                {
                    Trace singleTrace = null;
                    if (measurement.TraceDirection == FastReporterEnum.MeasurementDirection.AB ||
                        measurement.TraceDirection == FastReporterEnum.MeasurementDirection.Unknown)
                    {
                        singleTrace = bidirTrace.TraceAB as Trace;
                    }
                    else if (measurement.TraceDirection == FastReporterEnum.MeasurementDirection.BA)
                    {
                        singleTrace = bidirTrace.TraceBA as Trace;
                    }

                    if (singleTrace != null)
                    {
                        // A missing span start counts as 0. Example: no span start and a requested
                        // end of 0 are equal, so the request is refused.
                        double spanStartPosition = 0;
                        if (singleTrace.EventTable.SpanStartEvent != null)
                        {
                            spanStartPosition = singleTrace.EventTable.SpanStartEvent.Position;
                        }

                        if (spanStartPosition != spanEndPosition)
                        {
                            returnResult = this.SetSpans(spanStartPosition, singleTrace, spanEndPosition, measurement.TraceMeasurement);
                            if (returnResult)
                            {
                                this.BidirAnalyze(bidirTrace);
                            }
                        }
                        else
                        {
                            // One selected key gets a message box; several keys get the dialog
                            // whose choice dialogResult carries.
                            if (this.SelectedEvents.Count == 1)
                            {
                                MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_SpanCannotBeSameEvent,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                if (dialogResult != Resource.OkToAll)
                                {
                                    MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName,
                                                    Resource.Message_SpanCannotBeSameEvent, Resource.OK, Resource.OK, Resource.OkToAll);
                                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                    dialogResult = messageDialog.SelectedButtonText;
                                }
                            }
                        }
                    }
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Set span start to selected event position.
        /// </summary>
        /// <param name="spanStartPosition">Position of event the span start is to be set.</param>
        /// <param name="measurement">Measurement of the event to be set as span start.</param>
        /// <param name="dialogResult">Result of the setSpansallowOrNot or setSpansiOlmorsor dialog box..
        /// </param>
        /// <returns>Returns true, if span start is set to selected event else false.</returns>
        private bool SetSpanStartBdr(double spanStartPosition, MeasurementTrace measurement, ref string dialogResult)
        {
            // Moves the span start of a BDR measurement on its AB trace (for AB or Unknown) or BA
            // trace, keeping the current span end, and reanalyzes on success. Any other direction
            // returns true at once without changing anything.
            bool result = false;
            BidirectionalTrace bidirTrace = (BidirectionalTrace)measurement.TraceMeasurement.MeasurementReaderObject;

            Trace singleTrace;
            if (measurement.TraceDirection == FastReporterEnum.MeasurementDirection.AB ||
                measurement.TraceDirection == FastReporterEnum.MeasurementDirection.Unknown)
            {
                singleTrace = bidirTrace.TraceAB as Trace;
            }
            else if (measurement.TraceDirection == FastReporterEnum.MeasurementDirection.BA)
            {
                singleTrace = bidirTrace.TraceBA as Trace;
            }
            else
            {
                return true;
            }

            if (singleTrace != null)
            {
                // The trace must already have a span end event, since its position is read without
                // a null check.
                double spanEndPosition = singleTrace.EventTable.SpanEndEvent.Position;

                // Equal start and end positions are refused with the cannot-be-same message.
                if (spanStartPosition != spanEndPosition)
                {
                    result = this.SetSpans(spanStartPosition, singleTrace, spanEndPosition, measurement.TraceMeasurement);
                    if (result)
                    {
                        this.BidirAnalyze(bidirTrace);
                    }
                }
                else
                {
                    if (this.SelectedEvents.Count == 1)
                    {
                        MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_SpanCannotBeSameEvent, Application.ProductName);
                    }
                    else
                    {
                        if (dialogResult != Resource.OkToAll)
                        {
                            MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName,
                                            Resource.Message_SpanCannotBeSameEvent, Resource.OK, Resource.OK, Resource.OkToAll);
                            messageDialog.ShowDialog();
                            dialogResult = messageDialog.SelectedButtonText;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Analyses the bidirectional measurement.
        /// </summary>
        /// <param name="bidirTrace">BidirectionalTrace object.</param>
        /// <param name="abTrace">AB trace of the bidirectional trace.</param>
        /// <param name="baTrace">BA trace of the bidirectional trace.</param>
        /// <returns>Boolean</returns>
        private bool BidirAnalyze(BidirectionalTrace bidirTrace, SinglePulseTrace abTrace, SinglePulseTrace baTrace)
        {
            // Reanalyzes the bidirectional trace and reports success only when the result holds
            // more than one event. With one event or fewer, or when the analysis throws,
            // ResetTrace analyzes again and shows the reason; a null trace returns false.
            bool isSuccess = false;

            if (bidirTrace != null)
            {
                try
                {
                    BidirectionalAnalysis bidirAnalyse = new BidirectionalAnalysis
                    {
                        BidirectionalTrace = bidirTrace
                    };

                    bidirAnalyse.Analyse();
                    if (bidirTrace.EventTable.Count > 1)
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        this.ResetTrace(bidirTrace, Resource.Message_LessEvents);
                    }
                }
                catch (Exception ex)
                {
                    this.ResetTrace(bidirTrace, ex.Message);
                    isSuccess = false;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Analyse bidirectional trace
        /// </summary>
        /// <param name="bidirTrace">Bidirectional trace</param>
        /// <param name="displayMessage">Message to be displayed</param>
        private void ResetTrace(BidirectionalTrace bidirTrace, string displayMessage)
        {
            // Runs the analysis again with default options, then shows the message in a modal
            // error dialog. An exception from this analysis is not caught here.
            BidirectionalAnalysis bidirAnalyse = new BidirectionalAnalysis
            {
                BidirectionalTrace = bidirTrace
            };

            bidirAnalyse.Analyse();
            MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Error, Application.ProductName,
                            displayMessage, Resource.OK, Resource.OK);
            messageDialog.ShowDialog();
        }

        /// <summary>
        /// analyses the bidirectional trace
        /// </summary>
        /// <param name="bidirTrace">Bidirectional trace</param>
        public void BidirAnalyze(BidirectionalTrace bidirTrace)
        {
            // Runs the bidirectional analysis with the compatible-pulse and different-IOR/helix
            // checks on and build errors thrown, and swallows any exception. Callers get no
            // report, so a failed analysis leaves the trace as the analysis left it.
            if (bidirTrace != null)
            {
                try
                {
                    BidirectionalAnalysis bidirAnalyse = new BidirectionalAnalysis
                    {
                        BidirectionalTrace = bidirTrace,
                        CheckCompatiblePulse = true,
                        CheckDifferentIorHelixRbs = true,
                        ThrowOnBuildError = true
                    };
                    bidirAnalyse.Analyse();
                }
                catch { }
            }
        }

        /// <summary>
        /// Set span start and span end at the same position.
        /// </summary>
        /// <param name="spanStartEndEvent">Position where the span start and span end are to be set.</param>
        /// <param name="iMeasurement">Measurement whose spans are to be set.</param>
        private void SetSpanStartEndSame(double spanStartEndEvent, Contractlayer.IMeasurement iMeasurement)
        {
            // The reader object must be a Trace, and both span ends are set to the same position.
            Trace singleTrace = (Trace)iMeasurement.MeasurementReaderObject;
            this.SetSpans(spanStartEndEvent, singleTrace, spanStartEndEvent, iMeasurement);
        }

        /// <summary>
        /// Sets the span start.
        /// </summary>
        /// <param name="spanStartPosition">Position of event where the span start is to be  set.</param>
        /// <param name="measurement">Measurement of the event where span start is to be set.</param>
        /// <returns>Returns true, if span start is set to selected event else false.</returns>
        private bool SetSpanStart(double spanStartPosition, Contractlayer.IMeasurement measurement)
        {
            // Keeps the current span end, or 0 when none exists, and moves only the start. Equal
            // positions are refused only in Bidir files. Example: a single-direction trace without
            // a span end and a start at 500 m reaches SetSpans with 500 > 0, which shows the
            // location error.
            bool result = false;

            Trace singleTrace = (Trace)measurement.MeasurementReaderObject;
            double spanEndPosition = 0;

            if (singleTrace.EventTable.SpanEndEvent != null)
            {
                spanEndPosition = singleTrace.EventTable.SpanEndEvent.Position;
            }

            if (measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir && spanStartPosition == spanEndPosition)
            {
                MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_SpanCannotBeSameEvent, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                result = this.SetSpans(spanStartPosition, singleTrace, spanEndPosition, measurement);
            }

            return result;
        }

        /// <summary>
        /// Sets the span end.
        /// </summary>
        /// <param name="spanEndPosition">Position of event where the span end is to be set.</param>
        /// <param name="measurement">Measurement of the event where span end is to be set.</param>
        /// <returns>Returns true, if span end is set to selected event else false.</returns>
        private bool SetSpanEnd(double spanEndPosition, Contractlayer.IMeasurement measurement)
        {
            // Keeps the current span start, or 0 when none exists, and moves only the end. Equal
            // positions are refused only in Bidir files.
            bool result = false;

            Trace singleTrace = (Trace)measurement.MeasurementReaderObject;
            double spanStartPosition = 0;
            if (singleTrace.EventTable.SpanStartEvent != null)
            {
                spanStartPosition = singleTrace.EventTable.SpanStartEvent.Position;
            }

            if (measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir && spanStartPosition == spanEndPosition)
            {
                MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_SpanCannotBeSameEvent, Application.ProductName);
            }
            else
            {
                result = this.SetSpans(spanStartPosition, singleTrace, spanEndPosition, measurement);
            }

            return result;
        }

        /// <summary>
        /// Sets the span start and span end of the trace.
        /// </summary>
        /// <param name="spanStartPosition">Span start position.</param>
        /// <param name="trace">Single OTDR trace.</param>
        /// <param name="spanEndPosition">Span end position.</param>
        /// <param name="traceMeasurement">Measurement of the trace.</param>
        /// <returns>Returns true, if span is set to selected event else false.</returns>
        private bool SetSpans(double spanStartPosition, Trace trace, double spanEndPosition, Contractlayer.IMeasurement traceMeasurement)
        {
            // Applies a span start and end to one trace after checking order and permissions, and
            // returns true only when EventAnalysis.SetSpans ran. Errors go through DisplayMessage,
            // so with several selected keys they appear in dialogs that OK-to-all can silence.
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrSingleDirectionGraph singleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (singleDirectionGraph != null)
                {
                    singleDirectionGraph.DeactivateMakerModification();
                }
            }

            // Competitor-format files skip the permission check below, as do files flagged by the
            // IsiOlmGeneratedSorFile check.
            FileFormat tempFileFormat = FileFormat.Unknown;

            OtdrFile otdrFile = traceMeasurement.TestFile as OtdrFile;
            if (otdrFile != null)
            {
                tempFileFormat = otdrFile.FileFormat;
            }

            // Check whether user is an iOLM user or not. If true, then display title number for OTDR iOLM dropped SOR file
            bool isiOlmGeneratedSorFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(traceMeasurement.TestFile);

            bool spanResult = false;

            // Start equal to end is allowed here; a start after the end shows the span-location
            // error.
            if (spanStartPosition <= spanEndPosition)
            {
                try
                {
                    // With one selected key, the trace argument's own permissions are checked and
                    // it must be a SinglePulseTrace. With several, the measurement's reader is
                    // checked, using the AB permissions for a bidirectional reader.
                    if (SelectedEvents.Count == 1)
                    {
                        if ((((SinglePulseTrace)trace).Permissions & TracePermission.EditEventTable) != TracePermission.EditEventTable
                            && !isiOlmGeneratedSorFile && (tempFileFormat & FileFormat.Competitor) != FileFormat.Competitor)
                        {
                            string resource = Path.GetFileName(traceMeasurement.TestFile.FileName);
                            string message = string.Format(Resource.Message_OperationNotSupport, resource);
                            MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return spanResult;
                        }
                    }
                    else
                    {
                        var singleTrace = traceMeasurement.MeasurementReaderObject as SinglePulseTrace;
                        if (singleTrace != null)
                        {
                            if ((singleTrace.Permissions & TracePermission.EditEventTable) != TracePermission.EditEventTable
                                && !isiOlmGeneratedSorFile && (tempFileFormat & FileFormat.Competitor) != FileFormat.Competitor)
                            {
                                string resource = Path.GetFileName(traceMeasurement.TestFile.FileName);
                                string message = string.Format(Resource.Message_OperationNotSupport, resource);
                                DisplayMessage(message, ref this.setSpansAllowOrNotDialogSorSelectedText);
                                return spanResult;
                            }
                        }
                        else
                        {
                            var biDirTrace = traceMeasurement.MeasurementReaderObject as BidirectionalTrace;
                            if (biDirTrace != null)
                            {
                                if ((biDirTrace.TraceAB.Permissions & TracePermission.EditEventTable) != TracePermission.EditEventTable
                                    && !isiOlmGeneratedSorFile && (tempFileFormat & FileFormat.Competitor) != FileFormat.Competitor)
                                {
                                    string resource = Path.GetFileName(traceMeasurement.TestFile.FileName);
                                    string message = string.Format(Resource.Message_OperationNotSupport, resource);
                                    DisplayMessage(message, ref this.setSpansAllowOrNotDialogSorSelectedText);
                                    return spanResult;
                                }
                            }
                        }
                    }

                    // Missing span events count as 0. When both requested positions equal the
                    // current ones, nothing is called and false is returned with no message.
                    // Example: current 0 and 12000 with a request for 0 and 12000 returns false; a
                    // request for 100 and 12000 sets the spans.
                    double speanStart = 0;
                    double spanEnd = 0;
                    if (trace.EventTable.SpanStartEvent != null)
                    {
                        speanStart = trace.EventTable.SpanStartEvent.Position;
                    }
                    if (trace.EventTable.SpanEndEvent != null)
                    {
                        spanEnd = trace.EventTable.SpanEndEvent.Position;
                    }

                    if (speanStart != spanStartPosition || spanEnd != spanEndPosition)
                    {
                        var varEventAnallysis = new EventAnalysis
                                       {
                                           Trace = trace
                                       };
                        // True when the new span end lies past the fiber end event. Example: fiber
                        // end at 15000 m and a requested end at 15200 m give true.
                        bool isFiberEndEvent = trace.EventTable.FiberEndEvent != null && spanEndPosition > trace.EventTable.FiberEndEvent.Position;

                        varEventAnallysis.SetSpans(spanStartPosition, spanEndPosition, isFiberEndEvent);


                        // If the spanStart was previously incorrect, it could lead to incorrect Trace.External[OtdrMeasurement.cSpanLengthId] value.
                        // This would become persistent if it was never corrected.
                        if (double.IsNaN(varEventAnallysis.Trace.SpansLength))
                        {
                            // Temporary rule to make sure the external values are valid.
                            double spanX = 0.0;
                            double spanY = 0.0;
                            if (trace.EventTable.SpanStartEvent != null)
                            {
                                spanX = trace.EventTable.SpanStartEvent.Position;
                            }
                            if (trace.EventTable.SpanEndEvent != null)
                            {
                                spanY = trace.EventTable.SpanEndEvent.Position;
                            }
                            // SetSpans is called again with the positions the span events now hold
                            // (0 for a missing one), so SpansLength is worked out from those
                            // positions.
                            varEventAnallysis.SetSpans(spanX, spanY, isFiberEndEvent);
                        }

                        spanResult = true;
                    }
                }
                catch (Exception exception)
                {
                    spanResult = false;

                    // Overlap errors show the exception's own text; every other error shows the
                    // generic cannot-set-span-start message. Each has its own OK-to-all memory.
                    if (exception is OverlappingPhysicalEventsException)
                    {
                        this.DisplayMessage(exception.Message, ref this.spanStartError);
                    }
                    else
                    {
                        this.DisplayMessage(Resource.Message_UnableToSetSpanStart, ref this.spanStartException);
                    }
                }
            }
            else
            {
                this.DisplayMessage(Resource.Message_SpanLocationError, ref this.canSpanStartOrSpanEndBeSet);
            }
            return spanResult;
        }

        /// <summary>
        /// Display dialog according to the measurement(s) selected.
        /// </summary>
        /// <param name="displayMessage">Message to be displayed.</param>
        /// <param name="messageInput">Result of the dialog box</param>
        private void DisplayMessage(string displayMessage, ref string messageInput)
        {
            // A single selected key always gets a plain message box. With several keys, the dialog
            // is skipped once messageInput holds OK-to-all, and the button text chosen is written
            // back.
            if (this.SelectedEvents.Count == 1)
            {
                MessageBox.Show(ServiceRepository.MainFormService, displayMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (messageInput != Resource.OkToAll)
                {
                    MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName, displayMessage, Resource.OK, Resource.OK, Resource.OkToAll);
                    messageDialog.ShowDialog();
                    messageInput = messageDialog.SelectedButtonText;
                }
            }
        }

        /// <summary>
        /// Called when event is added to other measurement.
        /// </summary>
        private void OnAddToOtherMeasurements()
        {
            // Handlers get null as EventArgs, as with the other notifications here.
            if (EventAdded != null)
            {
                // Raise the event
                EventAdded(this, null);
            }
        }

        /// <summary>
        /// Called when an event is deleted from the measurement(s).
        /// </summary>
        private void OnDeleteFromMeasurement()
        {
            if (EventDeleted != null)
            {
                // Raise the event
                EventDeleted(this, null);
            }
        }

        /// <summary>
        /// Called when span end is changed.
        /// </summary>
        private void OnSpanEndChanged()
        {
            if (SpanEndChanged != null)
            {
                // Raise the event
                SpanEndChanged(this, null);
            }
        }

        /// <summary>
        /// Called when span start and span end are changed.
        /// </summary>
        private void OnSpanStartEndChanged()
        {
            if (SpanStartEndChanged != null)
            {
                // Raise the event
                SpanStartEndChanged(this, null);
            }
        }

        /// <summary>
        /// Call when selected event properties are changed.
        /// </summary>
        private void OnSelectedEventPropertiesModified()
        {
            if (SelectedEventPropertiesModified != null)
            {
                SelectedEventPropertiesModified(this, null);
            }
        }

        /// <summary>
        /// Get MeasurementManagementModel class instance.
        /// </summary>
        /// <returns>MeasurementManagementModel class instance.</returns>
        public static MeasurementManagementModel CreateInstance()
        {
            // Created on the first call, and every later call returns the same object. Methods
            // that read the static field directly need this call to have happened first.
            if (measurementManagementModel == null)
            {
                measurementManagementModel = new MeasurementManagementModel();
            }
            return measurementManagementModel;
        }

        /// <summary>
        /// Update event informations.
        /// </summary>
        public void UpdateEventInformation()
        {
            // The selection is captured first so it can be set again afterwards. The matched
            // events are updated only after a confirmed multi-measurement marker change, and the
            // plain selection otherwise.
            Dictionary<MeasurementTrace, List<Event>> events = SelectedEvents;
            if (this.isApplyEventMarkersPosition)
            {
                if (this.selectedEventForModifyMarkers != null)
                {
                    this.UpdateEventInfo(this.selectedEventForModifyMarkers);
                }
            }
            else
            {
                this.UpdateEventInfo(SelectedEvents);
            }

            // With no handler for SelectedEventPropertiesModified, the model reselects the events
            // and refreshes every OTDR page itself; otherwise it leaves that to the handlers.
            if (SelectedEventPropertiesModified == null)
            {
                this.SetSelectedEvents(events);
                // Refresh all otdr tabs if Selected events are modified.
                OtdrFileProcessing.RefreshOtdrPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, true, true, false);
            }
            else
            {
                OnSelectedEventPropertiesModified();
            }
        }

        /// <summary>
        /// Update the event information.
        /// </summary>
        /// <param name="eventsList">Events whose measurements are to be updated.</param>
        private void UpdateEventInfo(Dictionary<MeasurementTrace, List<Event>> eventsList)
        {
            // Brings the measurements behind the given events up to date. A single-pulse trace in
            // a Bidir file is written back into the file's bidirectional trace without reanalysis.
            // A bidirectional reader with AB or BA direction in a Bidir file is reanalyzed. Every
            // key is then rebuilt and marked modified, even when its list holds no physical event.
            foreach (KeyValuePair<MeasurementTrace, List<Event>> pair in eventsList)
            {
                foreach (Event evt in pair.Value)
                {
                    if (evt is PhysicalEvent)
                    {
                        Contractlayer.IMeasurement measurement = pair.Key.TraceMeasurement;
                        SinglePulseTrace singleTrace = measurement.MeasurementReaderObject as SinglePulseTrace;
                        if (singleTrace != null)
                        {
                            if (measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir)
                            {
                                GetBdrTraceFromOtdrTrace(measurement, singleTrace);
                            }
                        }
                        else
                        {
                            BidirectionalTrace bidirTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
                            if (bidirTrace != null)
                            {
                                if (pair.Key.TraceDirection == FastReporterEnum.MeasurementDirection.AB ||
                                    pair.Key.TraceDirection == FastReporterEnum.MeasurementDirection.BA)
                                {
                                    if (measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir)
                                    {
                                        this.BidirAnalyze(bidirTrace);
                                    }
                                }
                            }
                        }
                    }
                }

                pair.Key.TraceMeasurement.BuildMeasurementData();
                pair.Key.TraceMeasurement.TestFile.IsModified = true;
            }
        }

        /// <summary>
        /// Sets the spans by distance.
        /// </summary>
        /// <param name="spanDistanceDetails">Change Span By Distance Helper Class</param>
        public bool SetSpansByDistance(ChangeSpanByDistanceHelper spanDistanceDetails)
        {
            // Sets spans from launch, span or receive lengths given in the helper. Success
            // rebuilds the data and marks the file modified; a failure while setting span start or
            // end rebuilds without the modified mark. The toolbar is refreshed in all cases.
            spanDistanceDetails.IsFileOriginError = false;
            spanDistanceDetails.IsSpanLocationError = false;
            setSpansAllowOrNotDialogSelectedText = Resource.OK;
            canSpanStartOrSpanEndBeSet = Resource.OK;
            bool isValue = this.SetSpanByDistanceBdr(spanDistanceDetails);
            if (isValue)
            {
                spanDistanceDetails.Measurement.BuildMeasurementData();
                spanDistanceDetails.Measurement.TestFile.IsModified = true;
            }
            else if (spanDistanceDetails.IsSettingSpanEndError || spanDistanceDetails.IsSettingSpanStartError)
            {
                spanDistanceDetails.Measurement.BuildMeasurementData();
            }
            this.SetToolbarItemsState();
            return isValue;
        }

        /// <summary>
        /// Sets the span by distance for bidirectional trace.
        /// </summary>
        /// <param name="spanDistanceDetails">Chane Span By Distance Helper class</param>
        /// <returns>setspandistancevalue</returns>
        private bool SetSpanByDistanceBdr(ChangeSpanByDistanceHelper spanDistanceDetails)
        {
            // Handles three cases. A plain single-direction trace is changed alone. A
            // single-direction trace in a Bidir file is first written into the file's
            // bidirectional trace, which is then reanalyzed and its measurement rebuilt. A
            // bidirectional reader has AB changed, then BA, then is reanalyzed. Copies of the AB
            // and BA traces are taken before any change.
            bool returnResult = false;

            spanDistanceDetails.IsFileOriginError = false;
            spanDistanceDetails.IsSpanLocationError = false;
            spanDistanceDetails.IsSpanStartEndAtSameLocation = false;

            BidirectionalTrace bidirTrace = null;
            Ralsanex.Kernos.Optical.Measure measure =
                (Ralsanex.Kernos.Optical.Measure)spanDistanceDetails.Measurement.MeasurementReaderObject;
            SinglePulseTrace singleTrace = null;

            Contractlayer.IMeasurement measurementForBdr = null;
            SinglePulseTrace baTrace = null;
            SinglePulseTrace clonedAbTrace = null;
            SinglePulseTrace clonedBaTrace = null;

            bool isBidirSor = false;

            if (measure is SinglePulseTrace)
            {
                singleTrace = (SinglePulseTrace)spanDistanceDetails.Measurement.MeasurementReaderObject;

                if (spanDistanceDetails.Measurement.TestFile.Direction == FastReporterEnum.MeasurementDirection.Bidir)
                {
                    isBidirSor = true;
                    // A Bidir file is expected to contain a Bidir measurement; the first one found
                    // is used.
                    measurementForBdr = spanDistanceDetails.Measurement.TestFile.Measurements.Find(
                        delegate(Contractlayer.IMeasurement a) { return a.Direction == FastReporterEnum.MeasurementDirection.Bidir; });
                    bidirTrace = (BidirectionalTrace)measurementForBdr.MeasurementReaderObject;

                    if (clonedAbTrace == null)
                    {
                        clonedAbTrace = ((Ralsanex.Kernos.Optical.Measure)bidirTrace.TraceAB).Clone() as SinglePulseTrace;
                    }

                    if (clonedBaTrace == null)
                    {
                        clonedBaTrace = ((Ralsanex.Kernos.Optical.Measure)bidirTrace.TraceBA).Clone() as SinglePulseTrace;
                    }

                    if (spanDistanceDetails.Measurement.Direction == FastReporterEnum.MeasurementDirection.AB)
                    {
                        bidirTrace.TraceAB = singleTrace;
                    }
                    else
                    {
                        bidirTrace.TraceBA = singleTrace;
                    }
                }
            }
            else
            {
                BidirectionalTrace bidirectionalTrace = measure as BidirectionalTrace;
                if (bidirectionalTrace != null)
                {
                    bidirTrace = bidirectionalTrace;

                    if (clonedAbTrace == null)
                    {
                        clonedAbTrace = ((Ralsanex.Kernos.Optical.Measure)bidirTrace.TraceAB).Clone() as SinglePulseTrace;
                    }

                    if (clonedBaTrace == null)
                    {
                        clonedBaTrace = ((Ralsanex.Kernos.Optical.Measure)bidirTrace.TraceBA).Clone() as SinglePulseTrace;
                    }

                    singleTrace = (SinglePulseTrace)bidirTrace.TraceAB;
                    baTrace = (SinglePulseTrace)bidirTrace.TraceBA;
                }
            }


            if (singleTrace != null)
            {
                returnResult = SetSpanByDistanceWithValues(spanDistanceDetails, singleTrace);

                // BA is processed only after AB succeeded, and the analysis runs only after both
                // succeeded, so a failure on AB leaves BA unchanged.
                if (baTrace != null && returnResult)
                {
                    returnResult = SetSpanByDistanceWithValues(spanDistanceDetails, baTrace);
                    if (returnResult)
                    {
                        returnResult = BidirAnalyze(bidirTrace, clonedAbTrace, clonedBaTrace);
                    }
                }
                else if (isBidirSor)
                {
                    returnResult = BidirAnalyze(bidirTrace, clonedAbTrace, clonedBaTrace);
                    measurementForBdr.BuildMeasurementData();
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Sets the span by distance with values.
        /// </summary>
        /// <param name="spanDistanceDetails">Change Span By distance Helper object.</param>
        /// <param name="singleTrace">SingleTrace object.</param>
        /// <returns>setspandistancevalue</returns>
        private bool SetSpanByDistanceWithValues(ChangeSpanByDistanceHelper spanDistanceDetails, SinglePulseTrace singleTrace)
        {
            // Sets spans on one trace from the helper's lengths. It resets the helper's error
            // flags, then reports the outcome through them: file origin, analysis needed, span
            // location, same location, or failure on start or end. Returns true only when
            // EventAnalysis reports no failure; any exception returns false without setting a
            // flag.
            bool retValue = false;
            spanDistanceDetails.IsFileOriginError = false;
            spanDistanceDetails.IsSpanLocationError = false;
            spanDistanceDetails.IsSpanStartEndAtSameLocation = false;
            spanDistanceDetails.IsSettingSpanStartError = false;
            spanDistanceDetails.IsSettingSpanEndError = false;

            try
            {
                if ((((SinglePulseTrace)spanDistanceDetails.Measurement.MeasurementReaderObject).Permissions & TracePermission.EditEventTable) != TracePermission.EditEventTable
                   && !OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(spanDistanceDetails.Measurement.TestFile))
                {
                    spanDistanceDetails.IsFileOriginError = true;
                }
                else
                {
                    // A trace without events or without span start and end events needs analysis
                    // first, and the method returns false.
                    if (singleTrace.EventTable == null || singleTrace.EventTable.Count == 0
                    || singleTrace.EventTable.SpanStartEvent == null || singleTrace.EventTable.SpanEndEvent == null)
                    {
                        spanDistanceDetails.IsTraceAnalysisNeeded = true;
                    }
                    else
                    {
                        var eventAnalysis = new EventAnalysis
                                            {
                                                Trace = singleTrace
                                            };
                        // The helper's lengths are in the application's distance unit and are
                        // converted to meters here.
                        double launchLength = OtdrBaseFileProcessing.TransformValueToMeters(spanDistanceDetails.LaunchFiberLength, ServiceRepository.ApplicationSetting.DistanceUnit);
                        double spanLength = OtdrBaseFileProcessing.TransformValueToMeters(spanDistanceDetails.SpanLength, ServiceRepository.ApplicationSetting.DistanceUnit);
                        double receiveFiberLength = OtdrBaseFileProcessing.TransformValueToMeters(spanDistanceDetails.ReceiveFiberLength, ServiceRepository.ApplicationSetting.DistanceUnit);

                        double eventMatchingTolerance = ToleranceUtility.GetTolerance(OtdrFileProcessing.GetPulseWithUnit(singleTrace), singleTrace);
                        eventAnalysis.EventMatchingTolerance = eventMatchingTolerance;

                        double totalDistance = 0;

                        var otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo(singleTrace, false);
                        double maxMarkerToEndDistance = OtdrBaseFileProcessing.TransformValueToMeters(OtdrBaseFileProcessing.GetMaxValue(singleTrace), ServiceRepository.ApplicationSetting.DistanceUnit);

                        if (spanDistanceDetails.Measurement.MeasurementType == "BDR")
                        {
                            double reverseDistance;
                            totalDistance = ((OtdrMeasurement)
                                spanDistanceDetails.Measurement).GetAbsoluteLengthForBidirectionalFiles(singleTrace, 
                                spanDistanceDetails.Measurement, out reverseDistance);
                        }
                        else
                        {
                            totalDistance = ((OtdrMeasurement)spanDistanceDetails.Measurement).GetAbsoluteLength(singleTrace);
                        }

                        // The absolute length is converted the same way as the user's lengths
                        // before the comparisons below.
                        totalDistance = OtdrBaseFileProcessing.TransformValueToMeters(totalDistance, ServiceRepository.ApplicationSetting.DistanceUnit);

                        if (singleTrace.EventTable.SpanEndEvent != null)
                        {
                            double totalLength;
                            if (spanDistanceDetails.Measurement.MeasurementType == "BDR")
                            {
                                totalLength = ((BidirectionalTrace)spanDistanceDetails.Measurement.MeasurementReaderObject).TraceAB.SpansLength;
                            }
                            else
                            {
                                totalLength = ((SinglePulseTrace)spanDistanceDetails.Measurement.MeasurementReaderObject).SpansLength;
                            }

                            if (singleTrace.EventTable.LaunchLevelEvent != null)
                            {
                                // The launch level event's absolute position is added to the span
                                // length. Example: SpansLength 10000 with the launch level at -150
                                // m gives 10150.
                                totalLength = totalLength + Math.Abs(singleTrace.EventTable.LaunchLevelEvent.Position);
                            }

                            double currentSpanStart = singleTrace.EventTable.SpanStartEvent.Position;

                            if (singleTrace.EventTable.LaunchLevelEvent != null)
                            {
                                currentSpanStart = currentSpanStart + Math.Abs(singleTrace.EventTable.LaunchLevelEvent.Position);
                            }

                            if (!spanDistanceDetails.IsSpanLength)
                            {
                                // Without an explicit span length, a first value is the distance
                                // from span end to the receive fiber length. Example: span end 800
                                // and receive 1000 give 200; a span start of 300 then fails, since
                                // 800 ≤ 1000 and 200 < 300. Comparisons round to one decimal.
                                spanLength = Math.Abs(singleTrace.EventTable.SpanEndEvent.Position - receiveFiberLength);

                                if (Math.Round(singleTrace.EventTable.SpanEndEvent.Position, 1) <= Math.Round(receiveFiberLength, 1)
                                    && Math.Round(spanLength, 1) < Math.Round(singleTrace.EventTable.SpanStartEvent.Position, 1))
                                {
                                    spanDistanceDetails.IsSpanLocationError = true;
                                    return false;
                                }

                                if (spanDistanceDetails.Measurement.MeasurementType == "BDR")
                                {
                                    if (Math.Round(singleTrace.EventTable.SpanEndEvent.Position, 1) <= Math.Round(receiveFiberLength, 1) &&
                                        Math.Round(spanLength, 1) == Math.Round(currentSpanStart, 1))
                                    {
                                        spanDistanceDetails.IsSpanStartEndAtSameLocation = true;
                                        return false;
                                    }
                                }

                                // Replaced by total length minus receive fiber length once the
                                // checks above pass.
                                spanLength = totalLength - receiveFiberLength;

                            }

                            // A launch length beyond the total length is a location error.
                            // Example: launch 10200 against a total of 10150 fails.
                            if (Math.Round(launchLength, 1) > Math.Round(totalLength, 1))
                            {
                                spanDistanceDetails.IsSpanLocationError = true;
                                return false;
                            }

                            if (spanDistanceDetails.Measurement.MeasurementType == "BDR")
                            {
                                // For BDR, a launch length equal to the total or a span length of
                                // 0 would put start and end at the same place, which is refused.
                                if (Math.Round(launchLength, 1) == Math.Round(totalLength, 1) || spanLength == 0)
                                {
                                    spanDistanceDetails.IsSpanStartEndAtSameLocation = true;
                                    return false;
                                }
                            }
                            // When the launch length changed, it must not pass the absolute
                            // length. Without an explicit span length, that length becomes total
                            // minus launch. Example: total 10150 and launch 500 give 9650.
                            if (spanDistanceDetails.IsLauchFiberLengthChanged)
                            {
                                if (Math.Round(launchLength, 1) > Math.Round(totalDistance, 1))
                                {
                                    spanDistanceDetails.IsSpanLocationError = true;
                                    return false;
                                }
                                else
                                {
                                    if (Math.Round(launchLength, 1) <= Math.Round(totalLength, 1))
                                    {
                                        if (!spanDistanceDetails.IsSpanLength)
                                        {
                                            spanLength = totalLength - launchLength;
                                        }
                                    }
                                    else
                                    {
                                        spanDistanceDetails.IsSpanLocationError = true;
                                        return false;
                                    }
                                }
                            }
                        }

                        EventAnalysis.SetSpansFailResult result;
                        // An explicit span length uses launch plus span; otherwise launch plus
                        // receive fiber length decides both ends.
                        if (spanDistanceDetails.IsSpanLength)
                        {
                            result = eventAnalysis.SetSpansWithLaunchAndSpanLength(launchLength, spanLength);
                        }
                        else
                        {
                            result = eventAnalysis.SetSpansWithLaunchReceive(launchLength, receiveFiberLength);
                        }

                        // Only NoFail counts as success; a failure on start or end sets the
                        // matching helper flag, and any other result leaves every flag clear.
                        switch (result)
                        {
                            case EventAnalysis.SetSpansFailResult.NoFail:
                                retValue = true;
                                break;
                            case EventAnalysis.SetSpansFailResult.FailOnSpanStart:
                                spanDistanceDetails.IsSettingSpanStartError = true;
                                break;
                            case EventAnalysis.SetSpansFailResult.FailOnSpanEnd:
                                spanDistanceDetails.IsSettingSpanEndError = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Setting original marker position before saving.
        /// </summary>
        /// <param name="testFile">Current OTDR file.</param>
        public void SetOriginalMarkerPositionBeforeSave(Contractlayer.ITestFile testFile)
        {
            // Before saving, each OTDR measurement that has a SoftContFromFile gets its four
            // marker positions reset to the values from that file. All four are marked changed so
            // each is applied; measurements of other types or without that data are skipped.
            foreach (Contractlayer.IMeasurement measurement in testFile.Measurements)
            {
                if (measurement != null && measurement.MeasurementType == "OTDR")
                {
                    var tempMeasurement = measurement as OtdrMeasurement;
                    var sorFile = tempMeasurement != null ? tempMeasurement.SoftContFromFile : null;
                    if (sorFile != null)
                    {
                        MarkerPositions markerPositions = new MarkerPositions(sorFile.SubCursorA, sorFile.CursorA, sorFile.CursorB, sorFile.SubCursorB)
                        {
                            SubMarkerAChanged = true,
                            MarkerAChanged = true,
                            MarkerBChanged = true,
                            SubMarkerBChanged = true
                        };
                        tempMeasurement.UpdateMeasurementsForMarkers(markerPositions, true);
                    }
                }
            }
        }
        #endregion Methods
    }
}
