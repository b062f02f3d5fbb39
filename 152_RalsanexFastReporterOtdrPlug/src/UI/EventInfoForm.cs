/*
 * Shows a dialog that lists the properties of one or more selected OTDR events or fiber sections
 * in a property grid, and writes the user's edits back to those events. The constructor copies the
 * selection and calls FillEventInfoGroupCollection. That method first scans the events to set
 * shared flags (reflective content, edit permission, read-only type) and then builds one field
 * group per event, choosing the builder by the selected event type. The builders read those flags
 * and update the span and type comparison fields, so the scans must run before any group is built.
 * Grid edits are recorded by field name; OK applies them to the copied events and asks the
 * measurement model to refresh, while an empty Type value rebuilds every group.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.Reflection;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Services.ProcessMessagePanel;
using Ralsanex.FastReporter.MeasurementAnalysis;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes.ComponentSelection;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventRemove;
using Ralsanex.FastReporter.Otdr.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// Event information form.
    /// </summary>
    internal sealed class EventInfoForm : BaseForm
    {
        /// <summary>
        /// Grid data built from eventInfoGroupCollection; it is replaced each time
        /// FillEventInfoGroupCollection runs.
        /// </summary>
        private Groups eventInfoGroups;
        /// <summary>
        /// One group per selected event, filled in selection order; it is cleared before a rebuild
        /// in grdEventProperties_FieldEdited.
        /// </summary>
        private readonly GroupCollection eventInfoGroupCollection = new GroupCollection();
        /// <summary>
        /// Decides which group builder runs and which edited keys btnOK_Click applies.
        /// </summary>
        private readonly SelectedEventType selectedEventType;
        private readonly OtdrProperties otdrProperties;
        private string eventTypeName = String.Empty;
        /// <summary>
        /// Copy of the caller's selection; the grid rebuild and btnOK_Click work from it. The
        /// constructor replaces this initial empty dictionary.
        /// </summary>
        private readonly Dictionary<MeasurementTrace, List<Event>> listOfLocalEvents = new Dictionary<MeasurementTrace, List<Event>>();
        /// <summary>
        /// Span label of the first span field built; later span fields are compared against it.
        /// </summary>
        private string spanTypeToChk = string.Empty;
        /// <summary>
        /// Cleared when any span field differs from spanTypeToChk. FillEventInfoGroupCollection
        /// then shows "---" in every span field.
        /// </summary>
        private bool isSpanTypeSame = true;
        private string eventTypeNameToChk = string.Empty;
        /// <summary>
        /// Pending edits keyed by grid field name ("Type", "Span start/span end", "Comments",
        /// "Attenuation"), each holding the latest display value entered.
        /// </summary>
        private Dictionary<string, string> updateValueDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Set once any physical event with sub-events is built, and stays set until a rebuild
        /// resets it. Every Type field built after that point is read-only and omits the
        /// non-reflective fault option.
        /// </summary>
        private bool isMergedEvent;
        /// <summary>
        /// Set by CheckIfSelectedEventsContainsReflectiveEvents; when true, physical event groups
        /// get a reflectance field.
        /// </summary>
        private bool containsReflectiveEvent;
        /// <summary>
        /// Holds the value computed for the last trace visited by
        /// CheckIfSelectedEventsContainsReflectiveEvents. When false, the Type and Comments fields
        /// are read-only.
        /// </summary>
        private bool permissionToEditFile;
        /// <summary>
        /// Set by ContainsEchoOrPossibleEchoEvent when a selected event is a launch level, end of
        /// analysis or continuous fiber event. The Type field then offers only the launch level
        /// option and is locked.
        /// </summary>
        private bool typeReadOnly;
        OtdrEnums.EventTypeName eventType;
        private IContainer components;
        private Button btn_Cancel;
        private Button btn_OK;
        private BaseGrid grdEventProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="Ralsanex.FastReporter.OtdrPlug.UI.EventInfoForm"/> class.
        /// </summary>
        /// <param name="selectedMultipleEvents">Selected Multiple Otdr Events.</param>
        /// <param name="eventType">SelectedEventType.</param>
        public EventInfoForm(Dictionary<MeasurementTrace, List<Event>> selectedMultipleEvents, SelectedEventType eventType)
        {
            // A null selection returns before the properties, the controls and the grid are
            // created.
            if (selectedMultipleEvents == null)
            {
                return;
            }

            // The field builders read precision values from otdrProperties, and
            // FillEventInfoGroupCollection writes into the grid created by InitializeComponent, so
            // both must exist before the fill.
            otdrProperties = OtdrProperties.CreateInstance();
            this.InitializeComponent();
            selectedEventType = eventType;
            // The copy keeps later changes to the caller's dictionary out of this form. The events
            // themselves are shared, so OK edits reach the caller's objects.
            listOfLocalEvents = new Dictionary<MeasurementTrace, List<Event>>(selectedMultipleEvents);
            FillEventInfoGroupCollection(selectedMultipleEvents);
            // Gives the label column half of the grid width.
            grdEventProperties.SetColumnWidth(0, (grdEventProperties.Width / 2));
            // The caption names sections only for the section selection; every other selection
            // uses the event caption.
            Text = eventType == SelectedEventType.SectionEvent ? Resource.OtdrEventSectionProperties : Resource.OtdrEventProperties;
            SetDpi(this);
        }

        /// <summary>
        /// Get event information groups.
        /// </summary>
        /// <param name="selectedEvents">Selected OTDR events.</param>
        private void FillEventInfoGroupCollection(Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            // These scans must precede the builders: the reflective scan sets
            // containsReflectiveEvent and permissionToEditFile, and the echo scan sets
            // typeReadOnly. All three flags are read while fields are built.
            CheckIfSelectedEventsContainsReflectiveEvents(selectedEvents);
            var containsEchoOrPossibleEchoEvent = ContainsEchoOrPossibleEchoEvent(selectedEvents);
            // True only when every physical event carries the echo or possible echo status;
            // BuildTypeInformationField uses it to decide whether Echo is offered as a type.
            var containsEchoOrPossibleEchoEventForAllTrace = ContainsEchoOrPossibleEchoForAllEvent(selectedEvents);
            var containsBidirEvent = ContainsBidirEvent(selectedEvents);
            var containsEventFromMultiModeTrace = ContainsEventFromMultiMode(selectedEvents);
            var allDwdmMeasures = false;
            // The DWDM/CWDM check runs only when no event in the scan is an echo or possible echo,
            // so the Coupler option is never added alongside echo events.
            if (!containsEchoOrPossibleEchoEvent)
            {
                allDwdmMeasures = AllDwdmMeasures(selectedEvents);
            }

            foreach (var selectedEvent in selectedEvents)
            {
                // The reader object is passed on as a Measure; BuildEventInformationGroup checks
                // whether it is a single-pulse or a bidirectional trace.
                var measure = selectedEvent.Key.TraceMeasurement.MeasurementReaderObject as Measure;
                // Test files that are not OtdrFile instances fall back to the DorlerexBellcore200
                // format. That format is not the competitor format, so the permission check in
                // BuildEventInformationGroup still applies.
                var fileFormat = selectedEvent.Key.TraceMeasurement.TestFile as OtdrFile != null
                    ? (selectedEvent.Key.TraceMeasurement.TestFile as OtdrFile).FileFormat
                    : FileFormat.DorlerexBellcore200;
                var measurementDirection = selectedEvent.Key.TraceDirection;
                foreach (var otdrEvent in selectedEvent.Value)
                {
                    // Single and multiple physical selections share one builder;
                    // BuildEventInformationGroup adds the span field only for a single physical
                    // selection.
                    switch (selectedEventType)
                    {
                        case SelectedEventType.PhysicalEvent:
                        case SelectedEventType.MultiplePhysicalEvent:
                            // The iOLM-generated check is made per trace because it can unlock the
                            // span field even when the trace lacks edit permission.
                            var isiOlmSorGenerated = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(selectedEvent.Key.TraceMeasurement.TestFile);
                            eventInfoGroupCollection.Add(BuildEventInformationGroup(otdrEvent, measurementDirection, containsBidirEvent, measure, fileFormat, isiOlmSorGenerated, containsEchoOrPossibleEchoEventForAllTrace));
                            break;
                        case SelectedEventType.SectionEvent:
                            eventInfoGroupCollection.Add(BuildSectionEventInformationGroup(otdrEvent));
                            break;
                        case SelectedEventType.AllEvents:
                            eventInfoGroupCollection.Add(BuildAllEventInformationGroup(otdrEvent));
                            break;
                        default:
                            break;
                    }
                }
            }

            // After all groups are built, a mixed selection shows "---" in every group's span
            // field rather than the first event's value. Only physical event groups carry this
            // field, and only BuildSpanTypeField clears isSpanTypeSame.
            if (!isSpanTypeSame)
            {
                foreach (var group in eventInfoGroupCollection)
                {
                    group.Fields["Span start/span end"].Value = "---";
                }
            }

            // check for couple type
            AddCoupleType(allDwdmMeasures);
            // check for splitter type
            AddSplitterType(containsEventFromMultiModeTrace, containsBidirEvent);
            eventInfoGroups = new Groups(Resource.EventProperties, eventInfoGroupCollection);
            grdEventProperties.SetData(eventInfoGroups, 7, true, false);
        }

        /// <summary>
        /// Returns true as soon as any trace is a DWDM or CWDM extended measurement; later traces
        /// are skipped. An empty selection or traces without IExtendedMeasurement give false.
        /// </summary>
        private static bool AllDwdmMeasures(Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            var result = false;
            foreach (var trace in selectedEvents.Keys)
            {
                if (result)
                {
                    continue;
                }

                if (trace.TraceMeasurement is IExtendedMeasurement extendedMeasurement)
                {
                    if (extendedMeasurement.IsDwdmMeasure || extendedMeasurement.IsCwdmMeasure)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Besides reporting whether a physical event has the echo or possible echo status, this
        /// scan sets typeReadOnly. The first launch level, end of analysis or continuous fiber
        /// event sets it and stops both loops, so echo events after that point are not examined.
        /// Each other physical event resets it to false. Non-physical selections leave both results
        /// untouched.
        /// </summary>
        private bool ContainsEchoOrPossibleEchoEvent
        (Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            bool containsEchoOrPossibleEchoEvent = false;
            foreach (KeyValuePair<MeasurementTrace, List<Event>> otdrEvents in selectedEvents)
            {
                foreach (var otdrEvent in otdrEvents.Value)
                {
                    if (selectedEventType == SelectedEventType.PhysicalEvent ||
                        selectedEventType == SelectedEventType.MultiplePhysicalEvent)
                    {
                        if (otdrEvent is PhysicalEvent physicalEvent)
                        {
                            if (!containsEchoOrPossibleEchoEvent)
                            {
                                if ((physicalEvent.Status & EventStatus.Echo) == EventStatus.Echo ||
                                    (physicalEvent.Status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                                {
                                    containsEchoOrPossibleEchoEvent = true;
                                }
                            }

                            // The name is resolved from status and type the same way
                            // BuildTypeInformationField does it, so both compare the same
                            // localized strings.
                            var eventName = OtdrBaseFileProcessing.GetEventNameString(
                                OtdrBaseFileProcessing.GetEventName
                                    (physicalEvent.Status, physicalEvent.Type, true));
                            if (eventName == Resource.LaunchLevel ||
                                eventName == Resource.EndOfAnalysis ||
                                eventName == Resource.ContinuousFiber)
                            {
                                typeReadOnly = true;
                                break;
                            }
                            typeReadOnly = false;
                        }
                    }
                }
                if (typeReadOnly)
                {
                    break;
                }
            }
            return containsEchoOrPossibleEchoEvent;
        }

        /// <summary>
        /// Starts at true and turns false at the first physical event with neither echo status.
        /// TakeWhile then stops the outer loop. An empty selection, or one with no physical events,
        /// returns true.
        /// </summary>
        private bool ContainsEchoOrPossibleEchoForAllEvent
        (Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            bool containsEchoOrPossibleEchoEvent = true;
            foreach (var selectedEvent in selectedEvents.TakeWhile(otdrEvents => containsEchoOrPossibleEchoEvent))
            {
                foreach (var otdrEvent in selectedEvent.Value)
                {
                    if (selectedEventType == SelectedEventType.PhysicalEvent ||
                        selectedEventType == SelectedEventType.MultiplePhysicalEvent)
                    {
                        if (otdrEvent is PhysicalEvent physicalEvent)
                        {
                            if ((physicalEvent.Status & EventStatus.Echo) != EventStatus.Echo &&
                                (physicalEvent.Status & EventStatus.PossibleEcho) != EventStatus.PossibleEcho)
                            {
                                containsEchoOrPossibleEchoEvent = false;
                                break;
                            }
                        }
                    }
                }
            }

            return containsEchoOrPossibleEchoEvent;
        }

        /// <summary>
        /// Checks if the selected events contain Reflective event
        /// </summary>
        private void CheckIfSelectedEventsContainsReflectiveEvents(Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            foreach (var selectedEvent in selectedEvents)
            {
                var measurement = selectedEvent.Key.TraceMeasurement;
                var isiOlmSorGenerated = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile);
                foreach (var otdrEvent in selectedEvent.Value)
                {
                    if (selectedEventType == SelectedEventType.PhysicalEvent ||
                        selectedEventType == SelectedEventType.MultiplePhysicalEvent)
                    {
                        if (otdrEvent is PhysicalEvent physicalEvent)
                        {
                            if (OtdrBaseFileProcessing.GetEventNameString(OtdrBaseFileProcessing.GetEventName
                                    (physicalEvent.Status, physicalEvent.Type, true))
                                != Resource.NonReflectiveFault)
                            {
                                containsReflectiveEvent = true;
                            }
                            else
                            {
                                containsReflectiveEvent = false;
                                break;
                            }
                        }
                    }
                }

                // Editing is allowed when the trace grants EditEventTable or the file is an
                // iOLM-generated SOR.
                if (((GetTracePermission(measurement) & TracePermission.EditEventTable) == TracePermission.EditEventTable) ||
                    (isiOlmSorGenerated == true))
                {
                    permissionToEditFile = true;
                }
                else
                {
                    permissionToEditFile = false;
                }

                if (!containsReflectiveEvent)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Adds Splitter to every Type field in the event property groups, unless a multimode trace
        /// or a bidirectional event is selected. It runs after all groups exist, so each Type
        /// option list gets the entry once.
        /// </summary>
        private void AddSplitterType(bool containsEventFromMultiModeTrace, bool containsBidirEvent)
        {
            if (containsEventFromMultiModeTrace|| containsBidirEvent)
            {
                return;
            }

            foreach (var optionField in eventInfoGroupCollection
                                        .Where(group => group.Name == Resource.EventProperties)
                                        .SelectMany(group => group.Fields)
                                        .Where(item => item.Name == "Type"))
            {
                if (optionField is OptionField field)
                {
                    field.Options.Add(Resource.Splitter);
                }
            }
        }

        /// <summary>
        /// Check for Bidirectional Events.
        /// </summary>
        /// <param name="selectedEvents">Selected Multiple Otdr Events.</param>
        /// <returns></returns>
        private static bool ContainsBidirEvent(Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            // Any bidirectional physical event in any trace makes the whole selection count as
            // bidirectional.
            return selectedEvents.SelectMany(otdrEvents => otdrEvents.Value).OfType<BidirectionalPhysicalEvent>().Any();
        }

        /// <summary>
        /// Check If the selected trace is Multimode.
        /// </summary>
        /// <param name="selectedEvents">Selected Multiple Otdr Events.</param>
        private static bool ContainsEventFromMultiMode(Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            // Only single-pulse traces are checked, and only through the fiber code of their first
            // physical fiber characteristics.
            return selectedEvents.Keys.Any(trace => trace.TraceMeasurement.MeasurementReaderObject is SinglePulseTrace otdrTrace &&
                                                    PhysicalFiberCharacteristics.IsMultiModeFiber(otdrTrace.FirstPhysicalFiberCharacteristics.FiberCode));
        }

        /// <summary>
        /// Appends Coupler to each Type field in the event property groups when AllDwdmMeasures
        /// found a DWDM or CWDM trace.
        /// </summary>
        private void AddCoupleType(bool allDwdmMeasures)
        {
            if (!allDwdmMeasures)
            {
                return;
            }

            foreach (var optionField in eventInfoGroupCollection
                .Where(group => group.Name == Resource.EventProperties)
                .SelectMany(group => group.Fields)
                .Where(item => item.Name == "Type"))
            {
                if (optionField is OptionField field)
                {
                    field.Options.Add(Resource.Coupler);
                }
            }
        }
        /// <summary>
        /// Gets the trace permission.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns></returns>
        private static TracePermission GetTracePermission(IMeasurement measurement)
        {
            // Single-pulse traces report their own permissions, and bidirectional traces report
            // the A-to-B trace's permissions. Any other reader object gets a default
            // TracePermission with no flags set.
            var measurementReaderObject = measurement.MeasurementReaderObject;
            switch (measurementReaderObject)
            {
                case SinglePulseTrace singlePulseTrace:
                    return singlePulseTrace.Permissions;
                case BidirectionalTrace bidirectionalTrace:
                    return bidirectionalTrace.TraceAB.Permissions;
            }
            return new TracePermission();
        }
        /// <summary>
        /// Builds all event information group.
        /// </summary>
        private Group BuildAllEventInformationGroup(Event selectedEvent)
        {
            var fieldCollection = new FieldCollection();
            switch (selectedEvent)
            {
                case FiberSection fiberSecionEvent:
                    fieldCollection.Add(BuildLossField(fiberSecionEvent.Loss));
                    fieldCollection.Add(BuildCommentsField(fiberSecionEvent.Comment));
                    break;
                case PhysicalEvent physicalEvent:
                    fieldCollection.Add(BuildLossField(physicalEvent.Loss));
                    fieldCollection.Add(BuildCommentsField(physicalEvent.Comment));
                    break;
                default:
                    break;
            }

            return new Group(Resource.EventProperties, fieldCollection);
        }
        /// <summary>
        /// Builds section event information group.
        /// </summary>
        private Group BuildSectionEventInformationGroup(Event selectedEvent)
        {
            var fieldCollection = new FieldCollection();
            if (selectedEvent is FiberSection fiberSecionEvent)
            {
                fieldCollection.Add(BuildLengthField(fiberSecionEvent.Length));
                fieldCollection.Add(BuildLossField(fiberSecionEvent.Loss));
                fieldCollection.Add(BuildAttenuationField(fiberSecionEvent.Attenuation));
                fieldCollection.Add(BuildCommentsField(fiberSecionEvent.Comment));
            }

            return new Group(Resource.SectionProperties, fieldCollection);
        }
        /// <summary>
        /// Build Event Information group.
        /// </summary>
        private Group BuildEventInformationGroup(Event selectedEvent, MeasurementDirection measurementDirection,
                                                 bool containsBidirEvent, Measure measure, FileFormat fileFormat, bool isiOlmSorGenerated, bool containsEchoOrPossibleEchoEvent)
        {
            // The bidirectional case is tested first so it takes precedence over the general
            // physical event case. Events of neither kind produce an empty group.
            var fieldCollection = new FieldCollection();

            switch (selectedEvent)
            {
                case BidirectionalPhysicalEvent bidirPhysicalEvent:
                    fieldCollection.Add(BuildTypeInformationField(bidirPhysicalEvent.Status, bidirPhysicalEvent.Type, false, containsEchoOrPossibleEchoEvent));
                    if (selectedEventType == SelectedEventType.PhysicalEvent)
                    {
                        fieldCollection.Add(BuildSpanTypeField(bidirPhysicalEvent.Status, false, containsBidirEvent, false));
                    }
                    fieldCollection.Add(BuildPositionField(bidirPhysicalEvent.Position));
                    fieldCollection.Add(BuildLossField(bidirPhysicalEvent.Loss));
                    if (containsReflectiveEvent)
                    {
                        // Bidirectional events show reflectance as NaN, and the field is added
                        // only when the selection counts as reflective.
                        fieldCollection.Add(BuildReflectanceField(double.NaN, false));
                    }
                    fieldCollection.Add(BuildCommentsField(bidirPhysicalEvent.Comment));
                    break;
                case PhysicalEvent physicalEvent:
                    // Sub-events mark a merged event. The flag is set before the Type field is
                    // built, so this event's type is locked and its option list omits the
                    // non-reflective fault.
                    if (physicalEvent.SubEvents.Count > 0)
                    {
                        isMergedEvent = true;
                    }

                    fieldCollection.Add(BuildTypeInformationField(physicalEvent.Status, physicalEvent.Type, false, containsEchoOrPossibleEchoEvent));
                    var showReverted = false;
                    // Reads a flag from the shared event grid's table; it feeds the event lookup
                    // and decides whether BA span labels are reversed.
                    var selectedTrace = ((EventTable)EventGrid.CreateInstance().DataSource).IsOnlyBaTraceSelected;
                    var otdrEvent = measure as SinglePulseTrace;
                    var physicalEventTrace = OtdrEventMatching.GetPhysicalEvent(otdrEvent, selectedEvent, selectedTrace);
                    if (measure is BidirectionalTrace bidirTrace)
                    {
                        // For BA direction with the B-to-A position column hidden, the lookup is
                        // redone on the BA trace after switching its locations to the A-to-B
                        // direction, so the position is taken from that trace. Otherwise only
                        // otdrEvent changes, which feeds the permission check below; the position
                        // still comes from the earlier lookup.
                        if (measurementDirection == MeasurementDirection.BA &&
                            !ServiceRepository.GetService<ColumnsVisible>().BToAPosition)
                        {
                            otdrEvent = bidirTrace.TraceBA as SinglePulseTrace;
                            if (otdrEvent != null)
                            {
                                otdrEvent.FiberInformation.LocationsDirection = LocationsDirection.AToB;
                                physicalEventTrace = OtdrEventMatching.GetPhysicalEvent(otdrEvent, selectedEvent, selectedTrace);
                            }
                        }
                        else
                        {
                            otdrEvent = bidirTrace.TraceAB as SinglePulseTrace;
                        }
                    }
                    // showReverted makes BuildSpanTypeField swap start and end labels for BA
                    // events unless only the BA trace is selected.
                    if (measurementDirection == MeasurementDirection.BA)
                    {
                        if (!selectedTrace)
                        {
                            showReverted = true;
                        }
                    }

                    // The span field is editable only with position-based matching. A
                    // non-competitor file also needs EditEventTable permission or an
                    // iOLM-generated SOR, unless no single-pulse trace was found. Example:
                    // position matching, a standard SOR, no permission, not iOLM → read-only.
                    var isPositionByMatching = otdrProperties.EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition;
                    if (isPositionByMatching && (fileFormat & FileFormat.Competitor) != FileFormat.Competitor)
                    {
                        if (otdrEvent != null && (otdrEvent.Permissions & TracePermission.EditEventTable) != TracePermission.EditEventTable)
                        {
                            if (!isiOlmSorGenerated)
                            {
                                isPositionByMatching = false;
                            }
                        }
                    }

                    if (selectedEventType == SelectedEventType.PhysicalEvent)
                    {
                        fieldCollection.Add(BuildSpanTypeField(physicalEvent.Status, isPositionByMatching, containsBidirEvent, showReverted));
                    }

                    fieldCollection.Add(BuildPositionField(physicalEventTrace.Position));
                    fieldCollection.Add(BuildLossField(physicalEvent.Loss));
                    if (containsReflectiveEvent)
                    {
                        // Saturated events make BuildReflectanceField show the value as a lower
                        // bound.
                        var saturated = ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated);
                        fieldCollection.Add(BuildReflectanceField(physicalEvent.Reflectance, saturated));
                    }
                    fieldCollection.Add(BuildCommentsField(physicalEvent.Comment));
                    break;
            }
            return new Group(Resource.EventProperties, fieldCollection);
        }
        /// <summary>
        /// Fill spanStartEndList.
        /// </summary>
        /// <param name="spanStartEndList">Passing empty span start/end list.</param>
        /// <param name="eEventStatus">>EventStatus</param>
        /// <param name="containsBidirEvent">Bidirectional Event.</param>
        private void FillSpanStartEndList(List<string> spanStartEndList, EventStatus eEventStatus, bool containsBidirEvent)
        {
            // The "---" choice is offered when the status has neither span flag, or when a
            // bidirectional event is in the selection; the span choices are always appended after
            // it. The && binds before ||, so a bidirectional selection always gets "---".
            if (!eEventStatus.ToString().Contains("SpanStart") && (!eEventStatus.ToString().Contains("SpanEnd")) || (containsBidirEvent))
            {
                spanStartEndList.Add("---");
            }
            spanStartEndList.Add(Resource.Form_SpanStart);
            spanStartEndList.Add(Resource.Form_SpanEnd);
            spanStartEndList.Add(Resource.Form_SpanStartSpanEnd);
        }
        /// <summary>
        /// Build Event Type  Information.
        /// </summary>
        private Field BuildSpanTypeField(EventStatus eEventStatus, bool isEnabled, bool containsBidirEvent, bool showReverted)
        {
            var spanStartEndList = new List<string>();
            FillSpanStartEndList(spanStartEndList, eEventStatus, containsBidirEvent);
            // The field is read-only unless BuildEventInformationGroup allowed span editing.
            var spanTypeField = new OptionField(spanStartEndList, "Span start/span end", Resource.Span_Type) { IsReadOnly = !isEnabled };

            var spanType = eEventStatus.ToString().Split(',');
            string selectedSpanType;
            // Both flags select the combined label. A single flag maps directly, or is swapped
            // when showReverted is set. Example: status SpanEnd with showReverted maps to the span
            // start label. Without a span flag, the first name in the status text goes to
            // GetSpanTypeString, which returns "---" for any name it does not know.
            if ((eEventStatus & EventStatus.SpanStart) == EventStatus.SpanStart &&
                (eEventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
            {
                selectedSpanType = GetSpanTypeString("SpanStartEnd");
            }
            else if ((eEventStatus & EventStatus.SpanStart) == EventStatus.SpanStart &&
                     !showReverted || (eEventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd &&
                     showReverted)
            {
                selectedSpanType = GetSpanTypeString(EventStatus.SpanStart.ToString());
            }
            else if ((eEventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd &&
                     !showReverted || (eEventStatus & EventStatus.SpanStart) == EventStatus.SpanStart && showReverted)
            {
                selectedSpanType = GetSpanTypeString(EventStatus.SpanEnd.ToString());
            }
            else
            {
                selectedSpanType = GetSpanTypeString(spanType[0].Trim());
            }

            // The first span field built sets the reference value. A later field that differs is
            // left without a value and clears isSpanTypeSame, so every span field ends as "---".
            if (spanTypeToChk == string.Empty)
            {
                spanTypeToChk = selectedSpanType;
            }

            if (selectedSpanType == spanTypeToChk)
            {
                spanTypeField.Value = selectedSpanType;
            }
            else
            {
                isSpanTypeSame = false;
            }
            return spanTypeField;
        }
        /// <summary>
        /// Build Event Type  Information.
        /// </summary>
        private Field BuildTypeInformationField(EventStatus eEventStatus, EventType eEventType, bool isBidirectional, bool containsEchoOrPossibleEchoEvent)
        {
            // The resolved type is also kept in the eventType and eventTypeName fields, so they
            // hold the last event built.
            eventType = OtdrBaseFileProcessing.GetEventName(eEventStatus, eEventType, true);
            eventTypeName = OtdrBaseFileProcessing.GetEventNameString(eventType);

            Field eventTypeField;
            // With typeReadOnly set, the only option is the launch level label. The value is still
            // set to the event's own type name below.
            if (typeReadOnly)
            {
                var launchLevelType = new List<string> { Resource.LaunchLevel };
                eventTypeField = new OptionField(launchLevelType, "Type", ServiceRepository.ResourceManager.GetString("Type")) { IsReadOnly = true };
            }
            else
            {
                var typeList = new List<string>();
                FillTypeList(typeList, containsEchoOrPossibleEchoEvent);
                eventTypeField = new OptionField(typeList, "Type", ServiceRepository.ResourceManager.GetString("Type"));
                if (isBidirectional)
                {
                    eventTypeField.IsReadOnly = true;
                }

                if (eventTypeNameToChk == string.Empty)
                {
                    eventTypeNameToChk = eventTypeName;
                }
            }

            // Each of missing edit permission and a merged event locks the field on its own;
            // neither removes the options.
            if (!permissionToEditFile)
            {
                eventTypeField.IsReadOnly = true;
            }

            eventTypeField.Value = eventTypeName;
            eventTypeNameToChk = eventTypeName;

            if (isMergedEvent)
            {
                eventTypeField.IsReadOnly = true;
            }

            return eventTypeField;
        }
        /// <summary>
        /// Builds the Attenuation Field.
        /// </summary>
        private RangeField BuildAttenuationField(double attenuation)
        {
            // The stored attenuation is multiplied by 1000 to show dB/km, so 0.00035 displays as
            // 0.35. The field is read-only and uses the configured attenuation precision.
            return new RangeField("Attenuation", Resource.Attenuation1, null, "dB/km", (ushort)otdrProperties.AttenuationPrecisionValue,
                ValueRange.EventAttenuationRange.MinAllowedValue, ValueRange.EventAttenuationRange.MaxAllowedValue,double.NaN)
            {
                Value = attenuation * Math.Pow(10, 3),
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Builds the Length Field.
        /// </summary>
        private Field BuildLengthField(double length)
        {
            var distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            // The length is converted from meters to the application's distance unit, and that
            // unit's name is used as the field unit.
            return new Field("Length", Resource.Length, null, distanceUnit.ToString(), (ushort)otdrProperties.DistanceAndLengthPrecisionValue)
            {
                Value = OtdrBaseFileProcessing.TransformValueByMeters(length, distanceUnit),
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Builds the Reflectance Field.
        /// </summary>
        private Field BuildReflectanceField(double reflectance, bool isSaturated)
        {
            // A saturated value becomes text with a leading ">" and the configured number of
            // decimals; for example, -14.2 with precision 2 shows ">-14.20". Other values stay
            // numeric, including the NaN passed for bidirectional events.
            var field = new Field("Refl", Resource.ReflectanceThreshold, null, "dB",
                    (ushort)otdrProperties.ReflectancePrecisionValue);

            if (isSaturated)
            {
                field.Value = ">" + reflectance.ToString("F" + otdrProperties.ReflectancePrecisionValue.ToString());
            }
            else
            {
                field.Value = reflectance;
            }

            field.IsReadOnly = true;
            return field;
        }
        /// <summary>
        /// Builds the Loss Field.
        /// </summary>
        private Field BuildLossField(double loss)
        {
            // The loss is shown read-only with the configured loss precision.
            return new Field("Loss", Resource.Loss, null, "dB", (ushort)otdrProperties.LossPrecisionValue)
            {
                Value = loss,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Builds the Position Field.
        /// </summary>
        private Field BuildPositionField(double position)
        {
            // The position is converted from meters to the application distance unit, the same way
            // as the length field.
            var distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            return new Field("Position", Resource.Position, null, distanceUnit.ToString(), (ushort)otdrProperties.DistanceAndLengthPrecisionValue)
            {
                Value = OtdrBaseFileProcessing.TransformValueByMeters(position, distanceUnit),
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Fill the Type List.
        /// </summary>
        private void FillTypeList(List<string> typeList, bool containsEchoOrPossibleEchoEvent)
        {
            // A merged event gets Reflective fault, Positive fault and, if allowed, Echo. Other
            // events get Non-reflective fault first, then the same list. Coupler and Splitter may
            // be appended later by AddCoupleType and AddSplitterType.
            if (isMergedEvent)
            {
                if (typeList.Contains(Resource.NonReflectiveFault))
                {
                    typeList.Remove(Resource.NonReflectiveFault);
                }

                FillTypeListExcludingNonReflectiveFault(typeList, containsEchoOrPossibleEchoEvent);
            }
            else
            {
                if (!typeList.Contains(Resource.NonReflectiveFault))
                {
                    typeList.Add(Resource.NonReflectiveFault);
                }

                FillTypeListExcludingNonReflectiveFault(typeList, containsEchoOrPossibleEchoEvent);
            }
        }

        private static void FillTypeListExcludingNonReflectiveFault(List<string> typeList, bool containsEchoOrPossibleEchoEvent)
        {
            typeList.Add(Resource.ReflectiveFault);
            typeList.Add(Resource.PositiveFault);

            // Echo is offered only when every physical event in the selection has an echo or
            // possible echo status.
            if (containsEchoOrPossibleEchoEvent)
            {
                typeList.Add(Resource.Echo);
            }
        }
        /// <summary>
        ///  Builds the Comments Field.
        /// </summary>
        private Field BuildCommentsField(string comment)
        {
            // A null comment is shown as an empty string. Without edit permission the comment is
            // read-only.
            var field = new Field("Comments", ServiceRepository.ResourceManager.GetString("Comments"));
            if (comment != null)
            {
                field.Value = comment;
            }
            else
            {
                field.Value = string.Empty;
            }

            if (!permissionToEditFile)
            {
                field.IsReadOnly = true;
            }
            return field;
        }
        /// <summary>
        /// Event Information form load event handler.
        /// </summary>
        private void EventInfoForm_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        ///  Cancel button click event.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Set SpanType.
        /// </summary>
        /// <param name="type">Span type.</param>
        private static string GetSpanTypeString(string type)
        {
            string mode;
            switch (type)
            {
                case nameof(EventStatus.SpanStart):
                    mode = Resource.Form_SpanStart;
                    break;
                case nameof(EventStatus.SpanEnd):
                    mode = Resource.Form_SpanEnd;
                    break;
                case "SpanStartEnd":
                    mode = Resource.Form_SpanStartSpanEnd;
                    break;
                default:
                    mode = "---";
                    break;
            }
            return mode;
        }
        /// <summary>
        /// Set SpanType.
        /// </summary>
        /// <param name="field">Span type.</param>
        private static void SetSpanType(KeyValuePair<string, string> field)
        {
            // The chosen label is passed to the measurement model instance returned by
            // CreateInstance. The "---" label and unknown values call nothing.
            var eventLocatorViewController = MeasurementManagementModel.CreateInstance();

            if (field.Value == Resource.Form_SpanStart)
            {
                eventLocatorViewController.SetSpanStart(false);
            }
            else if (field.Value == Resource.Form_SpanEnd)
            {
                eventLocatorViewController.SetSpanEnd(false);
            }
            else if (field.Value == Resource.Form_SpanStartSpanEnd)
            {
                eventLocatorViewController.SetSpanStartEndSame();
            }
        }

        /// <summary>
        /// Event Information OnKeyDown event handler.
        /// </summary>
        private void EventInfoForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused control.
            // Suppressing the key press keeps Delete and Backspace from also acting inside that
            // control.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Escape:
                    {
                        this.Close();
                        break;
                    }
                case System.Windows.Forms.Keys.Delete:
                    {
                        if (ActiveControl is IEditFeatures)
                        {
                            (ActiveControl as IEditFeatures)?.Delete();
                            e.SuppressKeyPress = true;
                        }
                        break;
                    }
                case System.Windows.Forms.Keys.Back:
                    {
                        if (ActiveControl is BaseGrid)
                        {
                            (ActiveControl as BaseGrid).Back();
                            e.SuppressKeyPress = true;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Ok button click event.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var spanTypeUpdated = false;

            // When other edits accompany a span change, the dictionary is rebuilt with the span
            // entry inserted last, so it is applied after the type and comment edits.
            if (updateValueDictionary.ContainsKey("Span start/span end") && updateValueDictionary.Count > 1)
            {
                var sortedDic = new Dictionary<string, string>();
                foreach (var item in updateValueDictionary)
                {
                    if (item.Key != "Span start/span end")
                    {
                        sortedDic.Add(item.Key, item.Value);
                    }
                }

                sortedDic.Add("Span start/span end", updateValueDictionary["Span start/span end"]);

                updateValueDictionary = sortedDic;
            }

            switch (selectedEventType)
            {
                case SelectedEventType.PhysicalEvent:
                case SelectedEventType.MultiplePhysicalEvent:
                    foreach (var field in updateValueDictionary)
                    {
                        switch (field.Key)
                        {
                            case "Type":
                                // The type change is applied to every event in the local selection
                                // at once.
                                EventTypeManagement.ChangeEventType(listOfLocalEvents, field.Value);
                                break;
                            case "Span start/span end":
                                SetSpanType(field);
                                // A span change skips the final UpdateEventInformation call below.
                                spanTypeUpdated = true;
                                break;
                            case "Comments":
                                {
                                    // Every non-null event in the selection gets the same comment,
                                    // replacing its existing one.
                                    var physicalEvents = listOfLocalEvents.SelectMany(otdrEvent => otdrEvent.Value).Where(iEvent => iEvent != null);
                                    foreach (var physicalEvent in physicalEvents)
                                    {
                                        physicalEvent.Comment = field.Value;
                                    }
                                    break;
                                }
                        }
                    }
                    break;
                case SelectedEventType.SectionEvent:
                    foreach (var field in updateValueDictionary)
                    {
                        switch (field.Key)
                        {
                            case "Comments":
                                {
                                    var sectionEvents = listOfLocalEvents.SelectMany(otdrEvent => otdrEvent.Value).Where(iEvent => iEvent != null);
                                    foreach (var sectionEvent in sectionEvents)
                                    {
                                        sectionEvent.Comment = field.Value;
                                    }
                                    break;
                                }
                            case "Attenuation":
                                {
                                    var fiberSection = listOfLocalEvents.SelectMany(otdrEvent => otdrEvent.Value).ToList();
                                    foreach (var item in fiberSection)
                                    {
                                        if (item is FiberSection section)
                                        {
                                            // Loss is recomputed from attenuation in dB/km and the
                                            // length in meters. Example: 0.35 entered for a 20000
                                            // m section gives 0.35 × 20 = 7.0 dB. The section is
                                            // then marked as changed.
                                            section.Loss = (System.Convert.ToDouble(field.Value) * (section.Length / 1000));
                                            section.Changed = true;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    break;
                case SelectedEventType.AllEvents:
                    foreach (var field in updateValueDictionary)
                    {
                        // The all-events selection applies only comment edits; other keys are
                        // ignored.
                        if (field.Key == "Comments")
                        {
                            var sectionEvents = listOfLocalEvents.SelectMany(otdrEvent => otdrEvent.Value).Where(iEvent => iEvent != null);
                            foreach (var sectionEvent in sectionEvents)
                            {
                                sectionEvent.Comment = field.Value;
                            }
                        }
                    }
                    break;
            }

            // The model refreshes only when at least one edit was recorded and no span change was
            // applied. After that, or with no edits, the form closes.
            if (!spanTypeUpdated && updateValueDictionary.Count > 0)
            {
                MeasurementManagementModel.CreateInstance().UpdateEventInformation();
            }
            Close();
        }

        private void grdEventProperties_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            // Only the first updated field of the event is used. Re-adding the key keeps the
            // latest value and moves that entry after the others.
            var name = e.Fields[0].Name;
            var value = e.Fields[0].DisplayValue;
            if (updateValueDictionary.ContainsKey(name))
            {
                updateValueDictionary.Remove(name);
            }
            updateValueDictionary.Add(name, value);

            if (name == "Type")
            {
                // An empty Type value rebuilds the groups from the local events; the collection
                // and flags are reset first.
                if (value == string.Empty)
                {
                    eventInfoGroupCollection.Clear();
                    isMergedEvent = false;
                    isSpanTypeSame = true;
                    spanTypeToChk = string.Empty;
                    eventTypeNameToChk = string.Empty;
                    FillEventInfoGroupCollection(listOfLocalEvents);
                    grdEventProperties.SetColumnWidth(0, (grdEventProperties.Width / 2));
                }
            }
        }

        /// <summary>
        /// Raises validation on the child controls, such as the grid, before the form closes.
        /// </summary>
        private void EventInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ValidateChildren();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing, then lets the base form release its
            // own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two buttons and the property grid and applies localized layout from the
        /// form's resources. Cancel is set as the form's cancel button, and both buttons carry
        /// dialog results. KeyPreview routes keys to EventInfoForm_KeyDown. FieldEdited, Load and
        /// FormClosing are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(EventInfoForm));
            this.btn_Cancel = new Button();
            this.btn_OK = new Button();
            this.grdEventProperties = new BaseGrid();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.AccessibleDescription = null;
            this.btn_Cancel.AccessibleName = null;
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.BackgroundImage = null;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Font = null;
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleDescription = null;
            this.btn_OK.AccessibleName = null;
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.BackgroundImage = null;
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Font = null;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btnOK_Click);
            // 
            // grdEventProperties
            // 
            this.grdEventProperties.AccessibleDescription = null;
            this.grdEventProperties.AccessibleName = null;
            resources.ApplyResources(this.grdEventProperties, "grdEventProperties");
            this.grdEventProperties.BackgroundImage = null;
            this.grdEventProperties.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdEventProperties.Name = "grdEventProperties";
            this.grdEventProperties.ShowNotAllowedMessage = true;
            this.grdEventProperties.FieldEdited += new UpdatedFieldsEventHandler(this.grdEventProperties_FieldEdited);
            // 
            // EventInfoForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btn_Cancel;
            this.Controls.Add(this.grdEventProperties);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Icon = null;
            this.KeyPreview = true;
            this.Name = "EventInfoForm";
            this.Load += new EventHandler(this.EventInfoForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.EventInfoForm_FormClosing);
            this.KeyDown += new KeyEventHandler(this.EventInfoForm_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
