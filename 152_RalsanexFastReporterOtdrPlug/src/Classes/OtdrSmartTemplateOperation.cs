/*
 * Runs the auto-template pass over a set of OTDR measurements. A dialog collects add and delete
 * thresholds. Each event column of the shared event grid is then examined, and its event may be
 * copied into other measurements, deleted from the measurements that hold it, or used to set the
 * span end. The three static singletons (properties, measurement model and event grid) carry the
 * state between steps. The model's EventToAdd, MeasurementToAddEvents and SelectedEvents are
 * assigned for each column before the add, span-end and delete helpers read them, so those helpers
 * depend on that order. Per-measurement problems become SmartTemplateSummaryDetails rows,
 * collected in one list passed by reference through the helpers and returned to the caller.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Otdr;
    using Ralsanex.FastReporter.Otdr.Properties;
    using Ralsanex.FastReporter.OtdrPlug;
    using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
    using Ralsanex.FastReporter.OtdrPlug.Interfaces;
    using static Ralsanex.FastReporter.OtdrPlug.OtdrFileProcessing;
    using Ralsanex.FastReporter.OtdrPlug.UI;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Class implementing Smart Template Operations
    /// </summary>
    internal class OtdrSmartTemplateOperation
    {
        /// <summary>
        /// The OTDR properties
        /// </summary>
        private static readonly OtdrProperties OtdrProperties;

        /// <summary>
        /// The measurement management model
        /// </summary>
        private static readonly MeasurementManagementModel MeasurementManagementModel;

        /// <summary>
        /// The event grid
        /// </summary>
        private static EventGrid eventGrid;

        /// <summary>
        /// Initializes static members of the <see cref="OtdrSmartTemplateOperation"/> class.
        /// </summary>
        static OtdrSmartTemplateOperation()
        {
            // A static constructor runs once before the class is first used, so the three shared
            // singletons are fetched a single time and then reused by every smart template pass.
            if (OtdrProperties == null)
            {
                OtdrProperties = OtdrProperties.CreateInstance();
            }

            if (MeasurementManagementModel == null)
            {
                MeasurementManagementModel = MeasurementManagementModel.CreateInstance();
            }

            // eventGrid is the only field that is not readonly; SmartTemplateOperation fetches it
            // again if it is null when a pass starts.
            if (eventGrid == null)
            {
                eventGrid = EventGrid.CreateInstance();
            }
        }

        /// <summary>
        /// Applies the smart template operation.
        /// </summary>
        /// <param name="selectedMeasurement">The selected Measurement.</param>
        /// <returns>list of smartTemplate details</returns>
        public static List<SmartTemplateSummaryDetails> ApplySmartTemplateOperation(List<IMeasurement> selectedMeasurement)
        {
            // The default counts turn the stored percentages into a number of measurements. For
            // example, a percentage of 50 with 10 selected measurements gives (50 * 10) / 100 = 5.
            // The flags and percentages are copied so the form opens with the stored preferences.
            var smartTemplateSettings = new SmartTemplateSetting
            {
                DefaultAddEventCount = Convert.ToInt32((OtdrProperties.DefaultAddEventPercentage * selectedMeasurement.Count) / 100),
                DefaultAddEventPercentage = OtdrProperties.DefaultAddEventPercentage,
                DefaultDeleteEventCount = Convert.ToInt32((OtdrProperties.DefaultDeleteEventPercentage * selectedMeasurement.Count) / 100),
                DefaultDeleteEventPercentage = OtdrProperties.DefaultDeleteEventPercentage,
                IsEnableDeleteEvent = OtdrProperties.IsEnableDeleteEvent,
                IsEnableAddEvent = OtdrProperties.IsEnableAddEvent,
                IsEnableSmartTemplate = OtdrProperties.IsEnableSmartTemplate
            };

            // Starts empty and is filled only by the add, span-end and delete helpers. It is
            // returned even when no row was added.
            List<SmartTemplateSummaryDetails> summaryList = new List<SmartTemplateSummaryDetails>();

            // The form receives the settings object and the measurement count. After OK, the
            // enable flags and counts are read back from that same object, so the values it holds
            // when the dialog closes drive the pass.
            using (var smartTemplateForm = new SmartTemplateForm(smartTemplateSettings, selectedMeasurement.Count, true))
            {
                if (smartTemplateForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    OtdrSmartTemplateOperation.SmartTemplateOperation(
                        selectedMeasurement,
                        smartTemplateSettings.IsEnableAddEvent,
                        smartTemplateSettings.IsEnableDeleteEvent,
                        smartTemplateSettings.DefaultAddEventCount,
                        smartTemplateSettings.DefaultDeleteEventCount,
                        ref summaryList);

                    // Telemetry is recorded only when the dialog was confirmed. It is built from
                    // the files currently selected in the files window, not from the measurement
                    // list passed in.
                    AutoTemplateTelemetryOperation(ServiceRepository.FilesWindowServices.SelectedFiles);
                    return summaryList;
                }
                else
                {
                    // Returning null rather than an empty list lets the caller tell a cancelled
                    // dialog apart from a pass that ran with nothing to report.
                    return null;
                }
            }
        }

        /// <summary>
        /// Tracks the telemetry when smart templates are applied.
        /// </summary>
        /// <param name="listTestFiles">The test file list.</param>
        private static void AutoTemplateTelemetryOperation(List<ITestFile> listTestFiles)
        {
            var telemetryClient = ServiceRepository.GetService<ITelemetryClient>();
            var dictInstanceCount = new Dictionary<string, double>();
            var dictMeasureCount = new Dictionary<string, double>();

            // The two dictionaries created above are replaced through the out parameters. The
            // per-file and per-measurement counts are then sent under the event name "Auto
            // Template".
            Utilities.GetFileAndMeasurementCounts(listTestFiles, out dictInstanceCount, out dictMeasureCount);

            telemetryClient.TrackEventByFileAndMeasurement(
                "Auto Template",
                dictInstanceCount,
                dictMeasureCount);
        }

        /// <summary>
        /// Smarts the template operation.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <param name="isEnableAdd">if set to <c>true</c> [is enable add].</param>
        /// <param name="isEnableDelete">if set to <c>true</c> [is enable delete].</param>
        /// <param name="addCount">The add count.</param>
        /// <param name="deleteCount">The delete count.</param>
        /// <param name="summaryList">The summary list.</param>
        private static void SmartTemplateOperation(List<IMeasurement> measurements, bool isEnableAdd, bool isEnableDelete, int addCount, int deleteCount, ref List<SmartTemplateSummaryDetails> summaryList)
        {
            // Stops the column walk: once a span end has been applied, every later column fails
            // the first test below, so columns after it are neither added to nor deleted from.
            bool isSpanEndSet = false;
            if (eventGrid == null)
            {
                eventGrid = EventGrid.CreateInstance();
            }

            // The data source is set only when the grid has none, so a grid that is already bound
            // keeps its current table and the measurements argument is not applied to it.
            if (eventGrid.DataSource == null)
            {
                eventGrid.SetDataSource(measurements);
            }

            // Generate Event List
            var eventTable = (EventTable)eventGrid.DataSource;
            // Columns are walked left to right. Only names containing "Event" but not
            // "Event_Object" count, and the text after their first five characters is read as an
            // integer; for example, a name such as "Event12" gives 12.
            for (int i = 0; i < eventTable.Columns.Count; i++)
            {
                if (!isSpanEndSet && eventTable.Columns[i].ColumnName.Contains("Event") && !eventTable.Columns[i].ColumnName.Contains("Event_Object"))
                {
                    List<MeasurementTrace> selectedTraces = new List<MeasurementTrace>();
                    List<PhysicalEvent> selectedEvents = new List<PhysicalEvent>();
                    Dictionary<MeasurementTrace, List<Ralsanex.Otdr.Event>> listEvents = new Dictionary<MeasurementTrace, List<Ralsanex.Otdr.Event>>();

                    // The grid fills the three collections for column i. listEvents is later
                    // handed to SetSpanEnd or DeleteAllEventFromMeasurements, and
                    // AddToOtherMeasurement may extend it first.
                    eventGrid.GetEventListForSmartTemplate(i, ref selectedTraces, ref selectedEvents, ref listEvents);

                    // Find that the event is Span End and is same as global Span End
                    if ((int.Parse(eventTable.Columns[i].ColumnName.Remove(0, 5)) == eventTable.MinSpanEnd) && eventTable.MaxSpanEnd == eventTable.MinSpanEnd)
                    {
                        // SetSpanEnd returns true in both its paths, so no later column is
                        // processed after this call.
                        isSpanEndSet = SetSpanEnd(listEvents);
                    }
                    else
                    {
                        string[] eventCaptionValues = eventTable.Columns[i].Caption.Split("@".ToCharArray());
                        // The caption's first '@'-separated part must be above MinSpanStart and at
                        // most MinSpanEnd. For example, with MinSpanStart 0 and MinSpanEnd 8,
                        // captions starting 1 to 8 qualify and 0 or 9 do not. A leading "-1" is
                        // accepted as well.
                        if ((int.Parse(eventCaptionValues[0]) > eventTable.MinSpanStart && int.Parse(eventCaptionValues[0]) <= eventTable.MinSpanEnd) || eventCaptionValues[0] == "-1")
                        {
                            try
                            {
                                // status keeps its default unless the type lookup sets it. With no
                                // selected traces the lookup is skipped, and both type and status
                                // stay at their defaults.
                                EventStatus status = default(EventStatus);
                                EventType eventToInsert = selectedTraces.Count > 0 ? GetEventTypeToAddFromSelectedEvent(selectedEvents, ref status) : default(EventType);
                                // These model fields hand the column over to the helpers.
                                // AddToOtherMeasurement reads both of them, and the add and delete
                                // paths take EventToAdd.Position for their summary rows, so both
                                // fields must be set before either path runs.
                                MeasurementManagementModel.EventToAdd = selectedEvents.FirstOrDefault();
                                MeasurementManagementModel.MeasurementToAddEvents = selectedTraces;
                                // Span-end insertion applies when the span ends differ and the
                                // caption equals MinSpanEnd, or when the caption is "-1" and the
                                // column number equals MinSpanEnd. The event is inserted as a span
                                // end where traces were selected. SetSpanEnd then selects
                                // listEvents, which may by then include the inserted events.
                                if ((eventTable.MaxSpanEnd != eventTable.MinSpanEnd && eventCaptionValues[0] == eventTable.MinSpanEnd.ToString()) || (eventCaptionValues[0] == "-1" && int.Parse(eventTable.Columns[i].ColumnName.Remove(0, 5)) == eventTable.MinSpanEnd))
                                {
                                    if (selectedTraces.Count > 0)
                                    {
                                        AddToOtherMeasurement(eventToInsert, ref summaryList, true, ref listEvents, status);
                                    }

                                    isSpanEndSet = SetSpanEnd(listEvents);
                                }
                                else
                                {
                                    // Adding must be enabled, the column must hold at least
                                    // addCount events, and at least one trace must be selected.
                                    // For example, with addCount 5 a column with 6 events
                                    // qualifies and one with 4 does not. isValidEventToAdd keeps
                                    // the span start and span end columns out of this path.
                                    bool shouldAddEvent = isEnableAdd && selectedEvents.Count >= addCount && selectedTraces.Count > 0;
                                    bool isValidEventToAdd = eventCaptionValues[0] != eventTable.MinSpanEnd.ToString() && eventCaptionValues[0] != eventTable.MinSpanStart.ToString();
                                    if (shouldAddEvent && isValidEventToAdd)
                                    {
                                        AddToOtherMeasurement(eventToInsert, ref summaryList, false, ref listEvents, status);
                                    }
                                    else if (isEnableDelete && selectedEvents.Count <= deleteCount && int.Parse(eventCaptionValues[0]) < eventTable.MinSpanEnd && eventCaptionValues[0] != eventTable.MinSpanStart.ToString() && listEvents != null)
                                    {
                                        // Reached only when the add test failed. Deleting must
                                        // also be enabled, the column must hold at most
                                        // deleteCount events, and its caption must be below
                                        // MinSpanEnd and differ from MinSpanStart. For example,
                                        // with addCount 5 and deleteCount 2, one event is deleted,
                                        // three are left as they are, and six are added.
                                        DeleteAllEventFromMeasurements(listEvents, ref summaryList);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // An exception in one column, including one that escapes the
                                // delete helpers, is shown and the walk moves on to the next
                                // column. Rows already added stay in the list.
                                MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the span end.
        /// </summary>
        /// <param name="eventDict">The seleted event.</param>
        /// <returns>whether successfully operated or not</returns>
        private static bool SetSpanEnd(Dictionary<MeasurementTrace, List<Ralsanex.Otdr.Event>> eventDict)
        {
            try
            {
                // The events are put into the model's selection as cells first; SetSpanEnd takes
                // no events, so this selection is the only input this method gives it.
                MeasurementManagementModel.SetSelectedEvents(eventDict, EventTableSelectionType.Cell);
                MeasurementManagementModel.SetSpanEnd(false);
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // True is returned after an error as well, so the caller's isSpanEndSet becomes
                // true and the column walk stops either way.
                return true;
            }
        }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <param name="eventsToBeDeleted">The seleted event.</param>
        /// <param name="status">The status.</param>
        /// <returns>event type</returns>
        private static EventType GetEventTypeToAddFromSelectedEvent(List<PhysicalEvent> eventsToBeDeleted, ref EventStatus status)
        {
            try
            {
                // With a reference file loaded, type and status are copied from the reference
                // measurement's event whose Position equals that of the first selected event.
                // Without a reference file, or when no reference event matches, the majority of
                // the selected events decides.
                if (ServiceRepository.FilesWindowServices.RefrenceFile != null)
                {
                    if (MeasurementManagementModel.ReferenceMeasurement.MeasurementReaderObject is Ralsanex.Otdr.SinglePulseTrace)
                    {
                        var referenceTrace = MeasurementManagementModel.ReferenceMeasurement.MeasurementReaderObject as SinglePulseTrace;
                        var referenceEvent = referenceTrace.PhysicalEvents.FirstOrDefault(x => x.Position == eventsToBeDeleted.FirstOrDefault().Position);

                        if (referenceEvent != null)
                        {
                            status = referenceEvent.Status;
                            return referenceEvent.Type;
                        }
                        else
                        {
                            return GetEventTypeBasedOnOccurrences(eventsToBeDeleted, ref status);
                        }
                    }
                    else if (MeasurementManagementModel.ReferenceMeasurement.MeasurementReaderObject is Ralsanex.Otdr.BidirectionalTrace)
                    {
                        var referenceTrace = MeasurementManagementModel.ReferenceMeasurement.MeasurementReaderObject as Ralsanex.Otdr.BidirectionalTrace;
                        // For a bidirectional reference the AB trace is searched first. The BA
                        // trace is searched only when AB has no event at that position.
                        var referenceEvent = referenceTrace.TraceAB.PhysicalEvents.FirstOrDefault(x => x.Position == eventsToBeDeleted.FirstOrDefault().Position);
                        if (referenceEvent == null)
                        {
                            referenceEvent = referenceTrace.TraceBA.PhysicalEvents.FirstOrDefault(x => x.Position == eventsToBeDeleted.FirstOrDefault().Position);
                        }

                        if (referenceEvent != null)
                        {
                            status = referenceEvent.Status;
                            return referenceEvent.Type;
                        }
                        else
                        {
                            return GetEventTypeBasedOnOccurrences(eventsToBeDeleted, ref status);
                        }
                    }
                }
                else
                {
                    return GetEventTypeBasedOnOccurrences(eventsToBeDeleted, ref status);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached when a reference file exists but its reader object is neither trace type, or
            // after an exception. The type is then the default, and status keeps the value it had
            // on entry.
            return default(EventType);
        }

        /// <summary>
        /// Gets the type of the event based on occurrences.
        /// </summary>
        /// <param name="eventsToBeDeleted">The events to be deleted.</param>
        /// <param name="status">The status.</param>
        /// <returns>event type</returns>
        private static EventType GetEventTypeBasedOnOccurrences(List<PhysicalEvent> eventsToBeDeleted, ref EventStatus status)
        {
            // Types and statuses are counted in separate dictionaries, so the chosen status need
            // not come from the same events as the chosen type.
            var dctEventType = new Dictionary<EventType, int>();
            var dctEventStatus = new Dictionary<EventStatus, int>();
            foreach (var eventToBeDeleted in eventsToBeDeleted)
            {
                // Every event counts toward its type, whatever its status.
                if (dctEventType.ContainsKey(eventToBeDeleted.Type))
                {
                    dctEventType[eventToBeDeleted.Type]++;
                }
                else
                {
                    dctEventType.Add(eventToBeDeleted.Type, 1);
                }

                // Only an event whose status is exactly Manual is left out of the status count; a
                // Manual flag combined with other flags is still counted. Other events count only
                // when they are of type Reflection or carry a non-default status.
                if (eventToBeDeleted.Status != EventStatus.Manual)
                {
                    if (eventToBeDeleted.Type == EventType.Reflection || eventToBeDeleted.Status != default(EventStatus))
                    {
                        // CouplerPort is counted under Reflective. For example, one Reflective and
                        // two CouplerPort events give Reflective a count of 3.
                        if (eventToBeDeleted.Status == EventStatus.Reflective || eventToBeDeleted.Status == EventStatus.CouplerPort)
                        {
                            MaintainDictionaryAsPerStatus(ref dctEventStatus, EventStatus.Reflective);
                        }
                        else
                        {
                            MaintainDictionaryAsPerStatus(ref dctEventStatus, eventToBeDeleted.Status);
                        }
                    }
                }
            }

            // The most frequent status wins, or the default when nothing was counted. On a tie,
            // the first key met while enumerating the dictionary is taken.
            status = dctEventStatus.Count > 0 ? dctEventStatus.Where(x => x.Value == dctEventStatus.Max(y => y.Value)).Select(z => z.Key).FirstOrDefault() : default(EventStatus);
            // The type is chosen the same way; for example, two Reflection events against one of
            // another type give Reflection. An empty input yields the default type, because the
            // Where over an empty dictionary never evaluates Max.
            return dctEventType.Where(x => x.Value == dctEventType.Max(z => z.Value)).Select(y => y.Key).FirstOrDefault();
        }

        /// <summary>
        /// Maintains the dictionary as per status.
        /// </summary>
        /// <param name="dctEventStatus">The event status dictionary.</param>
        /// <param name="status">The status.</param>
        private static void MaintainDictionaryAsPerStatus(ref Dictionary<EventStatus, int> dctEventStatus, EventStatus status)
        {
            // Adds one occurrence of status, creating the key with a count of 1 the first time.
            if (dctEventStatus.ContainsKey(status))
            {
                dctEventStatus[status]++;
            }
            else
            {
                dctEventStatus.Add(status, 1);
            }
        }

        /// <summary>
        /// Adds the event to other measurements.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="summaryList">The summary list.</param>
        /// <param name="isSpanEnd">if set to <c>true</c> [is span end].</param>
        /// <param name="eventList">The event list.</param>
        /// <param name="status">The status.</param>
        private static void AddToOtherMeasurement(EventType eventType, ref List<SmartTemplateSummaryDetails> summaryList, bool isSpanEnd, ref Dictionary<MeasurementTrace, List<Ralsanex.Otdr.Event>> eventList, EventStatus status)
        {
            // Used only as the action label of the summary rows written below.
            var actionName = isSpanEnd ? Resource.SetSpanEnd : Resource.InsertAction;

            // In graph view, marker modification on the single-direction graph is switched off
            // before inserting. The cast yields null for other graph types, and the call is then
            // skipped.
            if (OtdrPlugSettings.GraphView)
            {
                var otdrGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                otdrGraph?.DeactivateMakerModification();
            }

            // Nothing happens, and no row is written, when the model has no main trace
            // measurement.
            if (MeasurementManagementModel.MainMeasurement.TraceMeasurement != null)
            {
                TracePermission traceTypePermission;
                // Permissions come from the single-pulse trace, or from the AB trace of a
                // bidirectional one.
                var refOtdrTrace = MeasurementManagementModel.MainMeasurement.TraceMeasurement.MeasurementReaderObject as SinglePulseTrace;
                if (refOtdrTrace != null)
                {
                    traceTypePermission = refOtdrTrace.Permissions;
                }
                else
                {
                    traceTypePermission = (MeasurementManagementModel.MainMeasurement.TraceMeasurement.MeasurementReaderObject as BidirectionalTrace).TraceAB.Permissions;
                }

                // The iOLM SOR check is made once, on the main measurement's file. It is reused
                // for every target below, where it also lets targets without Save permission
                // through.
                var isiOLMSORFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(MeasurementManagementModel.MainMeasurement.TraceMeasurement.TestFile);
                // If the main measurement may not be saved and is not an iOLM SOR file, one
                // "operation not supported" row naming its file is added and no trace is changed.
                if ((!traceTypePermission.HasFlag(TracePermission.Save)) && !isiOLMSORFile)
                {
                    var fileName = Path.GetFileName(MeasurementManagementModel.MainMeasurement.TraceMeasurement.TestFile.FileName);
                    var operationNotSupport = string.Format(Resource.Message_OperationNotSupport, fileName);
                    summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, MeasurementManagementModel.MainMeasurement, actionName, operationNotSupport));
                    return;
                }

                var traceMeasurement = new TraceMeasurements();
                bool isSelectedEventOLRB = false;
                if (MeasurementManagementModel.EventToAdd != null)
                {
                    // An event carrying the LaunchLevel flag is treated as an OLRB event. Only
                    // DWDM or CWDM measurements take it; every other target gets a "must be
                    // analyzed" row instead.
                    if (((PhysicalEvent)MeasurementManagementModel.EventToAdd).Status.HasFlag(EventStatus.LaunchLevel)) //// OLRB Event
                    {
                        isSelectedEventOLRB = true;
                    }
                }

                foreach (var traceEvent in MeasurementManagementModel.MeasurementToAddEvents)
                {
                    if (isSelectedEventOLRB && !((IExtendedMeasurement)traceEvent.TraceMeasurement).IsDwdmMeasure && !((IExtendedMeasurement)traceEvent.TraceMeasurement).IsCwdmMeasure)
                    {
                        summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, traceEvent, actionName, Resource.Message_TraceMustBeAnalyzed));
                        continue;
                    }

                    TracePermission traceTypePermissions;
                    if (traceEvent.TraceMeasurement.MeasurementReaderObject is SinglePulseTrace)
                    {
                        traceTypePermissions = ((SinglePulseTrace)traceEvent.TraceMeasurement.MeasurementReaderObject).Permissions;
                    }
                    else
                    {
                        traceTypePermissions = ((BidirectionalTrace)traceEvent.TraceMeasurement.MeasurementReaderObject).TraceAB.Permissions;
                    }

                    // A target without Save permission is skipped without a row, unless the main
                    // file is an iOLM SOR file.
                    if (traceTypePermissions.HasFlag(TracePermission.Save) || isiOLMSORFile)
                    {
                        BidirectionalTrace bdrTrace = null;
                        var traceMeaObj = (Measure)traceEvent.TraceMeasurement.MeasurementReaderObject;
                        SinglePulseTrace singleTrace = null;

                        // A single-pulse object is used directly, and its bidirectional parent is
                        // also fetched for re-analysis when the file direction is Bidir. A
                        // bidirectional object supplies its AB or BA trace by the target's
                        // direction. Any other direction leaves singleTrace null, and the target
                        // is skipped silently.
                        if (traceMeaObj is SinglePulseTrace)
                        {
                            singleTrace = (SinglePulseTrace)traceEvent.TraceMeasurement.MeasurementReaderObject;
                            if (traceEvent.TraceMeasurement.TestFile.Direction == MeasurementDirection.Bidir)
                            {
                                bdrTrace = MeasurementManagementModel.GetBdrTraceFromOtdrTrace(traceEvent.TraceMeasurement, singleTrace);
                            }
                        }
                        else if (traceMeaObj is BidirectionalTrace)
                        {
                            bdrTrace = traceMeaObj as BidirectionalTrace;
                            if (traceEvent.TraceDirection == MeasurementDirection.AB)
                            {
                                singleTrace = (SinglePulseTrace)bdrTrace.TraceAB;
                            }
                            else if (traceEvent.TraceDirection == MeasurementDirection.BA)
                            {
                                singleTrace = (SinglePulseTrace)bdrTrace.TraceBA;
                            }
                        }

                        if (singleTrace != null)
                        {
                            // A trace with an empty event table gets a "must be analyzed" row
                            // instead of an insertion.
                            if (MeasurementManagementModel.EventToAdd == null || singleTrace.EventTable.Count <= 0)
                            {
                                summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, traceEvent, actionName, Resource.Message_TraceMustBeAnalyzed));
                                continue;
                            }

                            traceMeasurement.Trace = singleTrace;
                            // Zero is used when the trace has no launch level event.
                            double launchLevelEventPos = 0;
                            if (singleTrace.EventTable.LaunchLevelEvent != null)
                            {
                                launchLevelEventPos = singleTrace.EventTable.LaunchLevelEvent.Position;
                            }

                            // The event must lie after the launch level event and no further than
                            // the position of sample index NumberOfSamples. For example, with the
                            // launch level at 10 and that end position at 5000, positions 10 and
                            // 5001 are refused while 10.5 and 5000 are accepted.
                            if (MeasurementManagementModel.EventToAdd.Position <= launchLevelEventPos || MeasurementManagementModel.EventToAdd.Position > singleTrace.ConvertSampleIndexToPosition(singleTrace.NumberOfSamples))
                            {
                                summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, traceEvent, actionName, Resource.Message_TraceMustBeAnalyzed));
                                continue;
                            }

                            var addUpdateEvent = new EventAnalysis();
                            // A clone, not the model's EventToAdd object, is handed to
                            // InsertEvent. Its sub-events are cleared and Manual is added to its
                            // status first.
                            var eventToAdd = (PhysicalEvent)MeasurementManagementModel.EventToAdd.Clone();

                            var eventToAddSubevents = eventToAdd.SubEvents;
                            if (eventToAddSubevents != null)
                            {
                                eventToAddSubevents.Clear();
                            }

                            addUpdateEvent.Trace = singleTrace;
                            eventToAdd.Status |= EventStatus.Manual;

                            try
                            {
                                PhysicalEvent analyedEvent;
                                // An AB target takes the event as it is. Any other direction first
                                // gets the event reversed against the single trace.
                                if (traceEvent.TraceDirection == MeasurementDirection.AB)
                                {
                                    analyedEvent = addUpdateEvent.InsertEvent(eventToAdd, true);
                                }
                                else
                                {
                                    var reverseEvent = EventAnalysis.ReverseEvent(eventToAdd, singleTrace);
                                    analyedEvent = addUpdateEvent.InsertEvent(reverseEvent, true);
                                }

                                // Set user's mod event options
                                if (singleTrace.PhysicalEvents.Contains(analyedEvent))
                                {
                                    analyedEvent.Status = status | EventStatus.Manual;
                                    analyedEvent.Type = eventType;
                                }

                                // For a span-end insertion, the event is appended to this trace's
                                // entry in eventList, creating the entry if it is missing, so the
                                // caller's SetSpanEnd selects it too. The analysed event is used
                                // when the main measurement is AB; otherwise the unreversed clone
                                // is used.
                                if (isSpanEnd)
                                {
                                    var traceEventData = MeasurementManagementModel.MainMeasurement.TraceDirection == MeasurementDirection.AB ? analyedEvent : eventToAdd;
                                    if (eventList.ContainsKey(traceEvent))
                                    {
                                        List<Ralsanex.Otdr.Event> physicalEvents = eventList[traceEvent];
                                        physicalEvents.Add(traceEventData);
                                        eventList[traceEvent] = physicalEvents;
                                    }
                                    else
                                    {
                                        var list = new List<Ralsanex.Otdr.Event>()
                                        {
                                            traceEventData
                                        };
                                        eventList.Add(traceEvent, list);
                                    }
                                }

                                // Each successful insertion is followed by re-analysis, a rebuild
                                // of the measurement data and the modified flag. bdrTrace stays
                                // null for a single-pulse target whose file is not Bidir.
                                MeasurementManagementModel.BidirAnalyze(bdrTrace);
                                traceEvent.TraceMeasurement.BuildMeasurementData();
                                traceEvent.TraceMeasurement.TestFile.IsModified = true;
                            }
                            catch (COMException)
                            {
                                // COM failures are reported as "must be analyzed", while other
                                // exceptions report their own message. In both cases the loop goes
                                // on with the next target.
                                summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, traceEvent, actionName, Resource.Message_TraceMustBeAnalyzed));
                            }
                            catch (Exception exception)
                            {
                                summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, traceEvent, actionName, exception.Message));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the summary details.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="measurementTrace">The measurement trace.</param>
        /// <param name="action">The action.</param>
        /// <param name="errorDescription">The error Description.</param>
        /// <returns>returns summary details</returns>
        private static SmartTemplateSummaryDetails GetSummaryDetails(double position, MeasurementTrace measurementTrace, string action, string errorDescription)
        {
            try
            {
                // The row shows the measurement identifier, or placeholder text when the
                // identifier is empty.
                var identifier = Utilities.GetIdentifiers(measurementTrace.TraceMeasurement);
                // The position is transformed by the application's distance unit and printed with
                // the configured number of decimals. For example, a precision of 2 gives the
                // format "F2", so 1234.5678 becomes "1234.57".
                double value = OtdrBaseFileProcessing.TransformValueByMeters(position, ServiceRepository.ApplicationSetting.DistanceUnit);
                string eventPosition = value.ToString("F" + OtdrProperties.DistanceAndLengthPrecisionValue.ToString());

                return new SmartTemplateSummaryDetails
                {
                    Measurement = string.IsNullOrEmpty(identifier) ? Resource.Text_For_No_Identifiers : identifier,
                    EventPosition = eventPosition,
                    ActionName = action,
                    Description = errorDescription
                };
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // After an exception the error is shown and null is returned. Callers add the result
            // as it is, so the summary list can then hold a null entry.
            return null;
        }

        /// <summary>
        /// Deletes all events from measurements.
        /// </summary>
        /// <param name="deleteEvents">The delete button.</param>
        /// <param name="summaryList">The summary list.</param>
        private static void DeleteAllEventFromMeasurements(Dictionary<MeasurementTrace, List<Ralsanex.Otdr.Event>> deleteEvents, ref List<SmartTemplateSummaryDetails> summaryList)
        {
            // With no selection yet, the model builds one from deleteEvents. Otherwise the
            // existing selection dictionary is emptied and refilled, so the model keeps the same
            // object. The keys come from a dictionary, so after Clear no Add meets a duplicate.
            if (MeasurementManagementModel.SelectedEvents == null)
            {
                MeasurementManagementModel.SetSelectedEvents(deleteEvents, EventTableSelectionType.Cell);
            }
            else
            {
                MeasurementManagementModel.SelectedEvents.Clear();
                foreach (KeyValuePair<MeasurementTrace, List<Ralsanex.Otdr.Event>> ev in deleteEvents)
                {
                    MeasurementManagementModel.SelectedEvents.Add(ev.Key, ev.Value);
                }
            }

            // With false, a selected bidirectional trace that has no direction adds no row.
            OtdrSmartTemplateOperation.DeleteEvents(false, ref summaryList);
        }

        /// <summary>
        /// Deletes the events.
        /// </summary>
        /// <param name="displayMessageForBdr">if set to <c>true</c> [display message for BDR].</param>
        /// <param name="summaryList">The summary list.</param>
        private static void DeleteEvents(bool displayMessageForBdr, ref List<SmartTemplateSummaryDetails> summaryList)
        {
            // isOkToAll stays empty in this method, so only displayMessageForBdr decides whether
            // the bidirectional no-direction row is written.
            string isOkToAll = string.Empty;
            if (MeasurementManagementModel.SelectedEvents != null)
            {
                if (MeasurementManagementModel.SelectedEvents.Count > 0)
                {
                    // Each selected trace and each PhysicalEvent in its list is handled on its
                    // own; non-physical entries are skipped.
                    foreach (var ev in MeasurementManagementModel.SelectedEvents)
                    {
                        if (ev.Value != null)
                        {
                            foreach (var otdrEvent in ev.Value)
                            {
                                if (otdrEvent is PhysicalEvent)
                                {
                                    var selectedEvent = (PhysicalEvent)otdrEvent;

                                    TracePermission traceTypePermissions;
                                    // The measurement type "OTDR" is read as a single-pulse reader
                                    // object. Every other type is read as bidirectional, with
                                    // permissions taken from its AB trace.
                                    if (ev.Key.TraceMeasurement.MeasurementType == "OTDR")
                                    {
                                        traceTypePermissions = ((SinglePulseTrace)ev.Key.TraceMeasurement.MeasurementReaderObject).Permissions;
                                    }
                                    else
                                    {
                                        traceTypePermissions = ((BidirectionalTrace)ev.Key.TraceMeasurement.MeasurementReaderObject).TraceAB.Permissions;
                                    }

                                    var isiOLMSORFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(ev.Key.TraceMeasurement.TestFile);
                                    // Deleting needs EditEventTable permission or an iOLM SOR
                                    // file; otherwise the event is skipped without a row.
                                    if (traceTypePermissions.HasFlag(TracePermission.EditEventTable) || isiOLMSORFile)
                                    {
                                        if (ev.Key.TraceMeasurement.MeasurementType == "OTDR")
                                        {
                                            if (selectedEvent != null)
                                            {
                                                var analysisOperation = new EventAnalysis();

                                                var trace = (SinglePulseTrace)ev.Key.TraceMeasurement.MeasurementReaderObject;
                                                analysisOperation.Trace = trace;
                                                bool isBdrTrace = false;
                                                BidirectionalTrace bdrTrace = null;
                                                // The bidirectional parent is fetched only when the
                                                // file direction is Bidir, and only then is it
                                                // re-analysed after the deletion.
                                                if (ev.Key.TraceMeasurement.TestFile.Direction == MeasurementDirection.Bidir)
                                                {
                                                    isBdrTrace = true;
                                                    bdrTrace = MeasurementManagementModel.GetBdrTraceFromOtdrTrace(ev.Key.TraceMeasurement, trace);
                                                }

                                                // Span end, span start and reflective-type events
                                                // are never deleted; each one gets a delete-error
                                                // row instead. These rows take their position from
                                                // the EventToAdd that SmartTemplateOperation set for
                                                // the current column.
                                                if ((selectedEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd ||
                                                    (selectedEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart ||
                                                    (selectedEvent.Type & (EventType.ReflectiveEvent | EventType.ReflectiveEvent)) == (EventType.ReflectiveEvent | EventType.ReflectiveEvent))
                                                {
                                                    summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, ev.Key, Resource.DeleteAction, Resource.Message_DeleteEventError));
                                                }
                                                else
                                                {
                                                    Ralsanex.Otdr.Event eventToDelete = null;

                                                    // The trace's own event is found by matching CursorA
                                                    // with the selected event, skipping fiber sections.
                                                    // The first match wins; with no match, nothing is
                                                    // deleted or rebuilt.
                                                    foreach (var opendOtdrEvent in trace.EventTable)
                                                    {
                                                        if (!(opendOtdrEvent is FiberSection))
                                                        {
                                                            if (((PhysicalEvent)opendOtdrEvent).CursorA == selectedEvent.CursorA)
                                                            {
                                                                eventToDelete = opendOtdrEvent;
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    try
                                                    {
                                                        // When CanDeleteEvent refuses, the event stays in
                                                        // place, but the trace is still re-analysed, rebuilt
                                                        // and marked modified.
                                                        if (eventToDelete != null)
                                                        {
                                                            if (EventAnalysis.CanDeleteEvent((Ralsanex.Otdr.Event)(PhysicalEvent)eventToDelete))
                                                            {
                                                                analysisOperation.DeleteEvent((PhysicalEvent)eventToDelete);
                                                            }

                                                            if (isBdrTrace)
                                                            {
                                                                MeasurementManagementModel.BidirAnalyze(bdrTrace);
                                                            }

                                                            ev.Key.TraceMeasurement.BuildMeasurementData();
                                                            ev.Key.TraceMeasurement.TestFile.IsModified = true;
                                                        }
                                                    }
                                                    catch (COMException comException)
                                                    {
                                                        // COM failures report the library's message, while
                                                        // any other exception reports the generic delete
                                                        // error. The loop then continues with the next
                                                        // event.
                                                        summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, ev.Key, Resource.DeleteAction, comException.Message));
                                                    }
                                                    catch (Exception)
                                                    {
                                                        summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, ev.Key, Resource.DeleteAction, Resource.Message_DeleteEventError));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (selectedEvent != null)
                                            {
                                                // A bidirectional trace with no direction cannot be
                                                // mapped to AB or BA. It produces only a row, and
                                                // only when displayMessageForBdr is true.
                                                if (ev.Key.TraceDirection != MeasurementDirection.None)
                                                {
                                                    var analysisOperation = new EventAnalysis();
                                                    var bdrTrace = (BidirectionalTrace)ev.Key.TraceMeasurement.MeasurementReaderObject;
                                                    SinglePulseTrace trace = null;

                                                    // AB and Bidir select the AB trace, and BA selects
                                                    // the BA trace.
                                                    if (ev.Key.TraceDirection == MeasurementDirection.AB || ev.Key.TraceDirection == MeasurementDirection.None || ev.Key.TraceDirection == MeasurementDirection.Bidir)
                                                    {
                                                        trace = (SinglePulseTrace)bdrTrace.TraceAB;
                                                    }
                                                    else if (ev.Key.TraceDirection == MeasurementDirection.BA)
                                                    {
                                                        trace = (SinglePulseTrace)bdrTrace.TraceBA;
                                                    }

                                                    analysisOperation.Trace = trace;

                                                    // The same protection as in the single-pulse branch:
                                                    // span end, span start and reflective-type events
                                                    // only get a delete-error row.
                                                    if ((selectedEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd || (selectedEvent.Type & (EventType.ReflectiveEvent | EventType.ReflectiveEvent)) == (EventType.ReflectiveEvent | EventType.ReflectiveEvent) ||
                                                        (selectedEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                                                    {
                                                        summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, ev.Key, Resource.DeleteAction, Resource.Message_DeleteEventError));
                                                    }
                                                    else
                                                    {
                                                        Ralsanex.Otdr.Event eventToDelete = null;

                                                        // The event is matched by CursorA, skipping fiber
                                                        // sections, as in the single-pulse branch.
                                                        foreach (var opendOtdrEvent in trace.EventTable)
                                                        {
                                                            if (!(opendOtdrEvent is FiberSection))
                                                            {
                                                                if (((PhysicalEvent)opendOtdrEvent).CursorA == selectedEvent.CursorA)
                                                                {
                                                                    eventToDelete = opendOtdrEvent;
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        try
                                                        {
                                                            if (eventToDelete != null)
                                                            {
                                                                if (EventAnalysis.CanDeleteEvent((Ralsanex.Otdr.Event)(PhysicalEvent)eventToDelete))
                                                                {
                                                                    analysisOperation.DeleteEvent((PhysicalEvent)eventToDelete);
                                                                }

                                                                // The bidirectional trace is re-analysed after every
                                                                // event that was found, whether or not
                                                                // CanDeleteEvent allowed the deletion.
                                                                MeasurementManagementModel.BidirAnalyze(bdrTrace);
                                                                ev.Key.TraceMeasurement.BuildMeasurementData();
                                                                ev.Key.TraceMeasurement.TestFile.IsModified = true;
                                                            }
                                                        }
                                                        catch (COMException comException)
                                                        {
                                                            // Only COM failures are caught here. Other
                                                            // exceptions leave this method and reach the
                                                            // per-column handler in SmartTemplateOperation,
                                                            // which shows them and moves on to the next column.
                                                            summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, ev.Key, Resource.DeleteAction, comException.Message));
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (displayMessageForBdr && isOkToAll != Resource.OkToAll)
                                                    {
                                                        summaryList.Add(GetSummaryDetails(MeasurementManagementModel.EventToAdd.Position, ev.Key, Resource.DeleteAction, Resource.DisplayMessageForBDRDelete));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
