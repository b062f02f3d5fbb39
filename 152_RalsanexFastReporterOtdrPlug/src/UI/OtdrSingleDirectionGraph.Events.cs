/*
 * Keeps the graph's four markers (sub-marker a, marker A, marker B, sub-marker b) in step with the
 * event table, the grid and the measurement model. GetEventMarkerPosition reads the cursors of a
 * single selected event or fiber section and pushes them into the main measurement.
 * MoveMarkerToNewPosition handles a value typed into the grid: it selects markers by the lock
 * settings, moves the marker on the graph, then calls UpdateMeasurementMarkerValuesFromGrid, which
 * converts the positions to meters and applies them to every selected measurement.
 * SaveZoomAndMarkers and UpdateSoftwareContextForMarkerPosition copy zoom or cursor values into
 * the software contexts of a test file's selected measurements.
 */
namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Forms;
    using Classes;
    using Common;
    using ContractLayer;
    using ContractLayer.Enums;
    using ContractLayer.Interfaces;
    using iOLM;
    using Kernos;
    using Kernos.UI.Framework.Extension;
    using Otdr;
    using Otdr.AXS;
    using Otdr.FileConverter;
    using Otdr.Properties;
    using Ralsanex.Otdr.SignalProcessing;
    using Ralsanex.Otdr.Windows.Forms;
    using Ralsanex.Otdr.Windows.Forms.Export;
    using Ralsanex.Otdr.Windows.Forms.GenericHelpers;
    using Ralsanex.Otdr.Windows.Forms.Graph;
    using OtdrOlm.UI.Interfaces;
    using OtdrPlugin.Supporting_Classes;
    using Plugins;

    using Ralsanex.Otdr;
    using SwCtx = Ralsanex.Otdr.SoftwareContext;
    using OtdrEvent = Ralsanex.Otdr.Event;
    using Point = System.Drawing.Point;
    using Steema.TeeChart.Styles;
    using Supporting_Classes;
    using DevComponents.DotNetBar.Controls;

    //******************************************** Behaviours **************************************
    // Partial Behaviours
    internal partial class OtdrSingleDirectionGraph
    {
        #region Marker Position

        /// <summary>
        /// Positions the markers from the event table selection. It only runs when a main
        /// measurement exists and its TraceDirection is neither Bidir nor AB_BA. The first
        /// selected-event entry whose list holds exactly one usable event sets the markers, and the
        /// method then returns. The lock settings are cleared while this happens and put back
        /// afterwards.
        /// </summary>
        internal void GetEventMarkerPosition()
        {
            // Both combined directions are excluded here, so every path below works with one trace
            // direction.
            if (this.measurementManagement.MainMeasurement != null && (this.measurementManagement.MainMeasurement.TraceDirection != MeasurementDirection.Bidir) && (this.measurementManagement.MainMeasurement.TraceDirection != MeasurementDirection.AB_BA))
            {
                // A null or empty selection falls through to the else-if below, which can only
                // deactivate the graph markers.
                if (this.measurementManagement.SelectedEvents != null && this.measurementManagement.SelectedEvents.Count >= 1)
                {
                    foreach (var singleItem in this.measurementManagement.SelectedEvents)
                    {
                        // Each dictionary entry maps a trace to the events selected on it; the key
                        // is used below to find that trace's event table.
                        var eventFromTable = singleItem.Value;
                        if (eventFromTable != null)
                        {
                            // Lists with two or more events are skipped, so a multi-selection
                            // never moves the markers.
                            if (eventFromTable.Count == 1)
                            {
                                // All four positions start at zero. Further down, a position still
                                // at zero is replaced by the position of its sample index. For
                                // example, markerA = 0 with markerAIndex = 120 becomes
                                // ConvertSampleIndexToPosition(120).
                                double subMArkerA = 0;
                                double markerA = 0;
                                double markerB = 0;
                                double subMarkerB = 0;
                                int subMarkerAIndex = 0;
                                int markerAIndex = 0;
                                int markerBIndex = 0;
                                int subMarkerBIndex = 0;
                                // Set only when a physical event or a fiber section provides
                                // cursors; without it the entry is skipped and the loop moves on.
                                bool markerPositionFound = false;

                                if (this.measurementManagement.SelectedEventType == SelectedEventType.PhysicalEvent)
                                {
                                    PhysicalEvent physicalEvent;
                                    // For a BDR measurement viewed in the BA direction, the
                                    // forward event is reversed against the BA trace so its
                                    // cursors match the displayed direction. The casts assume the
                                    // BDR measurement is a BidirectionalMeasurement whose reader
                                    // is a BidirectionalTrace.
                                    if (this.measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR" && this.measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.BA)
                                    {
                                        // Reverse cursors to support BA measurements
                                        var forwardEvent = eventFromTable[0] as PhysicalEvent;
                                        var singlePulseTrace = ((BidirectionalTrace)((BidirectionalMeasurement)this.measurementManagement.MainMeasurement.TraceMeasurement).MeasurementReaderObject).TraceBA as SinglePulseTrace;
                                        physicalEvent = EventAnalysis.ReverseEvent(forwardEvent, singlePulseTrace);
                                    }
                                    else
                                    {
                                        // The as-cast yields null for any other event type, which
                                        // leaves markerPositionFound false.
                                        physicalEvent = eventFromTable[0] as PhysicalEvent;
                                    }

                                    if (physicalEvent != null)
                                    {
                                        // A physical event supplies all four cursors and their
                                        // sample indexes directly.
                                        subMarkerAIndex = physicalEvent.SubCursorAIndex;
                                        markerAIndex = physicalEvent.CursorAIndex;
                                        markerBIndex = physicalEvent.CursorBIndex;
                                        subMarkerBIndex = physicalEvent.SubCursorBIndex;
                                        subMArkerA = physicalEvent.SubCursorA;
                                        markerA = physicalEvent.CursorA;
                                        markerB = physicalEvent.CursorB;
                                        subMarkerB = physicalEvent.SubCursorB;
                                        markerPositionFound = true;
                                    }
                                }
                                else
                                {
                                    // In the fiber-section case, any selected event that is not a
                                    // FiberSection leaves markerPositionFound false.
                                    FiberSection fiberSection = eventFromTable[0] as FiberSection;
                                    if (fiberSection != null)
                                    {
                                        // Bug 27752: For fiber sections find the pair physical event, whose CursorB will be cursorA for this particular section
                                        bool isPhysicalEventFound = false;
                                        // The section is looked up in its own trace's event table
                                        // by reference, to find the entry that comes before it.
                                        var sopTrace = MeasurementManagementModel.CreateInstance().GetSinglePulseTrace(singleItem.Key.TraceMeasurement);

                                        // The loop stops at the first match that has a physical
                                        // event just before it. A match at index 0 has no
                                        // predecessor and is passed over.
                                        for (int i = 0; i < sopTrace.EventTable.Count; i++)
                                        {
                                            if (sopTrace.EventTable[i] == eventFromTable[0])
                                            {
                                                // For first event we will not find previous event
                                                if (i >= 1 && sopTrace.EventTable[i - 1] is PhysicalEvent)
                                                {
                                                    // The preceding physical event's CursorB sets both
                                                    // sub-marker a and marker A, so the section starts
                                                    // where that event ends.
                                                    var previousEvent = sopTrace.EventTable[i - 1] as PhysicalEvent;
                                                    subMarkerAIndex = previousEvent.CursorBIndex;
                                                    markerAIndex = previousEvent.CursorBIndex;
                                                    subMArkerA = previousEvent.CursorB;
                                                    markerA = previousEvent.CursorB;
                                                    isPhysicalEventFound = true;
                                                    break; // Once pair is found, break the loop
                                                }
                                            }
                                        }

                                        // If pair is not found, then use the current section CursorA
                                        if (!isPhysicalEventFound)
                                        {
                                            // Used when the section is first in the table or
                                            // follows a non-physical entry: both A-side markers
                                            // take the section's own CursorA.
                                            subMarkerAIndex = fiberSection.CursorAIndex;
                                            markerAIndex = fiberSection.CursorAIndex;
                                            subMArkerA = fiberSection.CursorA;
                                            markerA = fiberSection.CursorA;
                                        }

                                        // Set the second markers with fiberSection's current CursorB
                                        markerBIndex = fiberSection.CursorBIndex;
                                        // Both B-side markers take the section's CursorB, so each
                                        // B-side pair sits on the same point.
                                        subMarkerBIndex = fiberSection.CursorBIndex;
                                        markerB = fiberSection.CursorB;
                                        subMarkerB = fiberSection.CursorB;
                                        markerPositionFound = true;
                                    }
                                }

                                // From here on the collected cursors are applied to the main
                                // measurement and the graph.
                                if (markerPositionFound)
                                {
                                    // Get the current fast line
                                    var currentFastLines = this.measurementsWithLine.GetFastLines(
                                        this.measurementManagement.MainMeasurement.TraceMeasurement,
                                        this.measurementManagement.MainMeasurement.Wavelength);
                                    // Only the first fast line returned for the main measurement
                                    // and its wavelength is used as the marker series.
                                    if (currentFastLines != null)
                                    {
                                        var fastLineSeries = currentFastLines[0];
                                        var currentFastLine = (FastLineCustom)fastLineSeries;
                                        // The markers are re-attached only when no series is
                                        // associated yet or its Tag differs from the current
                                        // line's Tag. Any exception from the assignment is
                                        // swallowed, so the marker update below still runs.
                                        var associatedFastLine = (FastLineCustom)this.graph.Markers.AssociatedSeries;

                                        // Move the markers only if the associated fast line is not connected to the current fast line
                                        if (associatedFastLine == null
                                            || (associatedFastLine != null && currentFastLine.Tag != associatedFastLine.Tag))
                                        {
                                            try
                                            {
                                                this.graph.Markers.AssociatedSeries = fastLineSeries;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }

                                    // The three lock flags are saved and cleared, so each marker
                                    // is set to its own position without dragging locked partners.
                                    // They are restored after the marker groups are rebuilt.
                                    var lockaA = OtdrFileProcessing.OtdrPlugSettings.LockaA;
                                    var lockBb = OtdrFileProcessing.OtdrPlugSettings.LockBb;
                                    var lockAll = OtdrFileProcessing.OtdrPlugSettings.LockAll;

                                    OtdrFileProcessing.OtdrPlugSettings.LockaA = false;
                                    OtdrFileProcessing.OtdrPlugSettings.LockBb = false;
                                    OtdrFileProcessing.OtdrPlugSettings.LockAll = false;

                                    // The unidirectional OTDR path reads positions from the
                                    // measurement's single-pulse trace.
                                    var uniDirectionMeasurement = this.measurementManagement.MainMeasurement.TraceMeasurement as OtdrMeasurement;
                                    if (uniDirectionMeasurement != null && uniDirectionMeasurement.MeasurementType == "OTDR")
                                    {
                                        var singlePulseTrace = (SinglePulseTrace)uniDirectionMeasurement.MeasurementReaderObject;
                                        // A zero position falls back to the position of its sample
                                        // index; any non-zero position is used as read.
                                        MarkerPositions markerPositions = new MarkerPositions(
                                            subMArkerA == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(subMarkerAIndex) : subMArkerA,
                                            markerA == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(markerAIndex) : markerA,
                                            markerB == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(markerBIndex) : markerB,
                                            subMarkerB == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(subMarkerBIndex) : subMarkerB);
                                        // All four flags are raised so the update applies every
                                        // position, not just the ones a user moved.
                                        markerPositions.SubMarkerAChanged = true;
                                        markerPositions.MarkerAChanged = true;
                                        markerPositions.MarkerBChanged = true;
                                        markerPositions.SubMarkerBChanged = true;
                                        // Passes true, which is also what the grid path passes for
                                        // the main measurement, as opposed to other selected
                                        // measurements.
                                        uniDirectionMeasurement.UpdateMeasurementsForMarkers(markerPositions, true);
                                    }
                                    else
                                    {
                                        // The bidirectional path picks the BA or AB trace by the
                                        // main measurement's direction. Any other direction leaves
                                        // the trace null, and no update happens.
                                        var bidirectionMeasurement = this.measurementManagement.MainMeasurement.TraceMeasurement as BidirectionalMeasurement;
                                        SinglePulseTrace singlePulseTrace = null;

                                        if (bidirectionMeasurement != null)
                                        {
                                            if (this.measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.BA)
                                            {
                                                singlePulseTrace = ((BidirectionalTrace)bidirectionMeasurement.MeasurementReaderObject).TraceBA as SinglePulseTrace;
                                            }
                                            else if (this.measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB)
                                            {
                                                singlePulseTrace = ((BidirectionalTrace)bidirectionMeasurement.MeasurementReaderObject).TraceAB as SinglePulseTrace;
                                            }

                                            if (singlePulseTrace != null)
                                            {
                                                MarkerPositions markerPositions = new MarkerPositions(
                                                    subMArkerA == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(subMarkerAIndex) : subMArkerA,
                                                    markerA == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(markerAIndex) : markerA,
                                                    markerB == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(markerBIndex) : markerB,
                                                    subMarkerB == 0 ? singlePulseTrace.ConvertSampleIndexToPosition(subMarkerBIndex) : subMarkerB);
                                                markerPositions.SubMarkerAChanged = true;
                                                markerPositions.MarkerAChanged = true;
                                                markerPositions.MarkerBChanged = true;
                                                markerPositions.SubMarkerBChanged = true;
                                                // The direction is passed along so the bidirectional
                                                // measurement can apply the positions to the
                                                // matching side.
                                                bidirectionMeasurement.UpdateMeasurementsForMarkers(markerPositions, this.measurementManagement.MainMeasurement.TraceDirection, true);
                                            }
                                        }
                                    }

                                    // For AXS measurements the loop ends here. UpdateMarkers, the
                                    // marker-group rebuild and the lock restore below are not
                                    // reached.
                                    if (this.measurementManagement.MainMeasurement.TraceMeasurement is AxsMeasurement)
                                    {
                                        break;
                                    }

                                    // Redraws the graph markers from the updated measurement, then
                                    // rebuilds the markers tab groups from it.
                                    this.UpdateMarkers();
                                    OtdrMarkersTabPage.BuildMarkerGroups(this.measurementManagement.MainMeasurement.TraceMeasurement);
                                    OtdrFileProcessing.OtdrPlugSettings.LockaA = lockaA;
                                    OtdrFileProcessing.OtdrPlugSettings.LockBb = lockBb;
                                    OtdrFileProcessing.OtdrPlugSettings.LockAll = lockAll;
                                    // Returning here means only the first positioned entry in the
                                    // selection is ever applied.
                                    return;
                                }
                            }
                        }
                    }
                }
                else if (this.measurementManagement.MainMeasurement.TraceMeasurement.Direction == MeasurementDirection.Bidir)
                {
                    // Reached only when no events are selected; the check uses the measurement's
                    // Direction property, not the TraceDirection tested above.
                    graph.Markers.Active = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Commits edited event markers. The selection is read after ModifyEventMarkers and before
        /// UpdateEventInformation, then set again as a cell selection, so the same events remain
        /// selected in the table.
        /// </summary>
        private void SaveEventMarkerPosition()
        {
            this.measurementManagement.ModifyEventMarkers();
            Dictionary<MeasurementTrace, List<OtdrEvent>> selectedEvents = this.measurementManagement.SelectedEvents;
            this.measurementManagement.UpdateEventInformation();
            this.measurementManagement.SetSelectedEvents(selectedEvents, EventTableSelectionType.Cell);
        }

        /// <summary>
        /// For each measurement of the test file that is also in SelectedMeasurements, writes the
        /// graph's current zoom range into that measurement's software context. X limits are
        /// converted to meters; Y limits are stored as they are. Only zoom values are written here.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Bug 11820 - Bad Architecture")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Bug 11820 - Bad Architecture + Bug 26050 Cleanup of catch clause")]
        internal void SaveZoomAndMarkers(ITestFile testFile)
        {
            foreach (var testFileMeasure in testFile.Measurements)
            {
                // Membership uses the list's own equality, and Find matches by reference, so
                // source is the same object as testFileMeasure.
                if (OtdrBaseFileProcessing.SelectedMeasurements.Contains(testFileMeasure))
                {
                    IMeasurement source = OtdrBaseFileProcessing.SelectedMeasurements.Find(x => x == testFileMeasure);
                    if (source != null)
                    {
                        SwCtx otdrSoftwareContext;

                        // Every non-Bidir measurement is cast to a single-pulse reader. A Bidir
                        // measurement stores its zoom in the AB trace's context only.
                        if (source.Direction != MeasurementDirection.Bidir)
                        {
                            otdrSoftwareContext = ((SinglePulseTrace)source.MeasurementReaderObject).SoftwareContext;
                        }
                        else
                        {
                            otdrSoftwareContext = ((BidirectionalTrace)source.MeasurementReaderObject).TraceAB.SoftwareContext;
                        }

                        // GraphMaximumX and GraphMinimumX are in the display unit and are
                        // converted to meters for the context; for example, 2 km would be stored
                        // as 2000 m.
                        otdrSoftwareContext.ManualZoomXMax = OtdrBaseFileProcessing.TransformValueByMeters(this.GraphMaximumX, Ralsanex.Kernos.Unit.m);
                        otdrSoftwareContext.ManualZoomXMin = OtdrBaseFileProcessing.TransformValueByMeters(this.GraphMinimumX, Ralsanex.Kernos.Unit.m);
                        otdrSoftwareContext.ManualZoomYMax = this.GraphMaximumY;
                        otdrSoftwareContext.ManualZoomYMin = this.GraphMinimumY;
                    }
                }
            }
        }

        /// <summary>
        /// Set SoftwareContext from measurement for CursorA,B and Subcursor
        /// </summary>
        /// <param name="testFile"></param>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Bug 11820 - Bad Architecture")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Bug 11820 - Bad Architecture + Bug 26050 Cleanup of catch clause")]
        public void UpdateSoftwareContextForMarkerPosition(ITestFile testFile)
        {
            // Only AB or BA measurements in SelectedMeasurements are handled. Their live context's
            // cursors A and B and both sub-cursors are copied into SoftContFromFile. When
            // SoftContFromFile is null, nothing is done.
            foreach (var testFileMeasure in testFile.Measurements)
            {
                if (OtdrBaseFileProcessing.SelectedMeasurements.Contains(testFileMeasure))
                {
                    IMeasurement source = OtdrBaseFileProcessing.SelectedMeasurements.Find(x => x == testFileMeasure);
                    // Bidir and combined directions are excluded, so the single-pulse cast below
                    // matches the reader.
                    if (source != null && (source.Direction == MeasurementDirection.AB || source.Direction == MeasurementDirection.BA))
                    {
                        // A direct cast, so the test file's measurement must be an OtdrMeasurement
                        // once its direction is AB or BA.
                        OtdrMeasurement measurement = (OtdrMeasurement)testFileMeasure;
                        if (measurement.SoftContFromFile != null)
                        {
                            SwCtx otdrSoftwareContext = ((SinglePulseTrace)source.MeasurementReaderObject).SoftwareContext;
                            // Copies the four cursors from the trace's live context to the copy
                            // kept from the file.
                            measurement.SoftContFromFile.CursorA = otdrSoftwareContext.CursorA;
                            measurement.SoftContFromFile.CursorB = otdrSoftwareContext.CursorB;
                            measurement.SoftContFromFile.SubCursorA = otdrSoftwareContext.SubCursorA;
                            measurement.SoftContFromFile.SubCursorB = otdrSoftwareContext.SubCursorB;

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Updates the measurement marker values from grid.
        /// </summary>
        internal void UpdateMeasurementMarkerValuesFromGrid(CursorTool changedMakrer, double newPosition)
        {
            // Builds one MarkerPositions in meters from the graph's current marker X values and
            // applies it to every selected measurement. Only OTDR and BDR main measurements are
            // handled. With a null changedMakrer the positions stay as constructed and every
            // changed flag is false.
            var markerPositions = new MarkerPositions();
            double subMarkerA = this.graph.Markers.SubMarkerA.XValue;
            double markerA = this.graph.Markers.MarkerA.XValue;
            double markerB = this.graph.Markers.MarkerB.XValue;
            double subMarkerB = this.graph.Markers.SubMarkerB.XValue;

            if (this.measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" || this.measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
            {
                // The marker group name is needed only by the clamping fallbacks, which read the
                // stored A or B field.
                var groupName = OtdrFileProcessing.GetMarkerGroupName();

                if (changedMakrer != null)
                {
                    // Each branch puts newPosition on the changed marker and on any other marker
                    // whose graph value equals the changed marker's. For example, with a and A
                    // both at 1.2, a change to a at 1.5 gives a = A = 1.5.
                    if (changedMakrer == this.graph.Markers.SubMarkerA)
                    {
                        // Clamp the value based on the limit
                        if (newPosition < this.graph.Markers.SubMarkerA.MinimumXValue)
                        {
                            // A value below the sub-marker's minimum is raised to that minimum.
                            newPosition = this.graph.Markers.SubMarkerA.MinimumXValue;
                        }

                        if (newPosition > this.graph.Markers.SubMarkerA.MaximumXValue)
                        {
                            // Above the maximum, the value becomes the stored marker A field
                            // rather than MaximumXValue. The cast assumes that field holds a boxed
                            // double.
                            newPosition = (double)this.measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[groupName].GroupsList[Resource.MarkersTabText].Fields["A"].Value;
                        }

                        // Positions are converted from the application's distance unit to meters
                        // before they reach the measurement; 0.5 km becomes 500 m.
                        markerPositions.SubMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            newPosition,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerA == subMarkerA ? newPosition : markerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerB == subMarkerA ? newPosition : markerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.SubMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerB == subMarkerA ? newPosition : subMarkerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                    }
                    else if (changedMakrer == this.graph.Markers.MarkerA)
                    {
                        // Moving marker A has no clamping here; it only carries along markers that
                        // share its old value.
                        markerPositions.SubMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerA == markerA ? newPosition : subMarkerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            newPosition,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerB == markerA ? newPosition : markerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.SubMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerB == markerA ? newPosition : subMarkerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                    }
                    else if (changedMakrer == this.graph.Markers.MarkerB)
                    {
                        // Marker B likewise is applied without clamping.
                        markerPositions.SubMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerA == markerB ? newPosition : subMarkerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerA == markerB ? newPosition : markerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            newPosition,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.SubMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerB == markerB ? newPosition : subMarkerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                    }
                    else if (changedMakrer == this.graph.Markers.SubMarkerB)
                    {
                        // Clamp the value based on the limit
                        if (newPosition < this.graph.Markers.SubMarkerB.MinimumXValue)
                        {
                            // Below the minimum, sub-marker b snaps to the stored marker B field
                            // instead of the minimum. The mirror case for sub-marker a is clamped
                            // against field "A" above.
                            newPosition = (double)this.measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[groupName].GroupsList[Resource.MarkersTabText].Fields["B"].Value;
                        }

                        if (newPosition > this.graph.Markers.SubMarkerB.MaximumXValue)
                        {
                            // Above the maximum, the value is simply capped at the sub-marker's
                            // maximum.
                            newPosition = this.graph.Markers.SubMarkerB.MaximumXValue;
                        }

                        markerPositions.SubMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerA == subMarkerB ? newPosition : subMarkerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerA == subMarkerB ? newPosition : markerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerB == subMarkerB ? newPosition : markerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.SubMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            newPosition,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                    }
                    else
                    {
                        // A marker object other than the four graph markers leaves all positions
                        // at their current graph values, and newPosition is ignored.
                        markerPositions.SubMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerA,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.MarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            markerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                        markerPositions.SubMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(
                            subMarkerB,
                            ServiceRepository.ApplicationSetting.DistanceUnit);
                    }

                    // The changed flags come from this class's fields, which
                    // MoveMarkerToNewPosition also reads to decide whether to pass a marker at
                    // all.
                    markerPositions.SubMarkerAChanged = this.subMarkerAChanged;
                    markerPositions.MarkerAChanged = this.markerAChanged;
                    markerPositions.MarkerBChanged = this.markerBChanged;
                    markerPositions.SubMarkerBChanged = this.subMarkerBChanged;
                }
                else
                {
                    // No marker changed, so no position is flagged for update, although the
                    // measurements are still called below.
                    markerPositions.SubMarkerAChanged = false;
                    markerPositions.MarkerAChanged = false;
                    markerPositions.MarkerBChanged = false;
                    markerPositions.SubMarkerBChanged = false;
                }

                ////All Measurements
                var selectedMeasurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
                // Every selected measurement gets the same positions. Only the one whose file name
                // and measurement id match the main measurement gets true; all others get false.
                foreach (var selectedMeasurement in selectedMeasurements)
                {
                    // Measurements of type OTDR must be OtdrMeasurement. Every other type is tried
                    // as BidirectionalMeasurement, and those that are neither are skipped.
                    if (selectedMeasurement.MeasurementType == "OTDR")
                    {
                        var uniMeasurement = selectedMeasurement as OtdrMeasurement;
                        if (uniMeasurement != null)
                        {
                            if (this.measurementManagement.MainMeasurement.TraceMeasurement.TestFile.FileName == selectedMeasurement.TestFile.FileName && this.measurementManagement.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId == selectedMeasurement.MeasurementWindowInfo.MeasurementId)
                            {
                                // True marks this measurement as the one the main graph shows.
                                uniMeasurement.UpdateMeasurementsForMarkers(markerPositions, true);
                            }
                            else
                            {
                                uniMeasurement.UpdateMeasurementsForMarkers(markerPositions, false);
                            }
                        }
                    }
                    else
                    {
                        var biMeasurement = selectedMeasurement as BidirectionalMeasurement;
                        if (biMeasurement != null)
                        {
                            if (this.measurementManagement.MainMeasurement.TraceMeasurement.TestFile.FileName == selectedMeasurement.TestFile.FileName && this.measurementManagement.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId == selectedMeasurement.MeasurementWindowInfo.MeasurementId)
                            {
                                // Bidirectional measurements also receive the main measurement's
                                // trace direction, even when they belong to another file.
                                biMeasurement.UpdateMeasurementsForMarkers(markerPositions, this.measurementManagement.MainMeasurement.TraceDirection, true);
                            }
                            else
                            {
                                biMeasurement.UpdateMeasurementsForMarkers(markerPositions, this.measurementManagement.MainMeasurement.TraceDirection, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves one marker to a value typed in the grid. The name is case-sensitive: "a", "A", "B"
        /// and "b" for sub-marker a, marker A, marker B and sub-marker b. Any other name only flags
        /// the file as modified and rebuilds the groups. Each branch selects markers by the lock
        /// settings, moves the marker, then pushes the positions to the measurements.
        /// </summary>
        internal void MoveMarkerToNewPosition(string name, double newPosition)
        {
            // Flags the test file before any move, so the change is treated as a modified optional
            // save field whatever name is passed.
            this.measurementManagement.MainMeasurement.TraceMeasurement.TestFile.IsOptionalSaveFieldsModified = true;
            if (name == "a")
            {
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                {
                    // LockAll selects all four markers, so moving one drags the rest. In the calls
                    // below, the arguments line up as marker A, marker B, sub-marker a, sub-marker
                    // b.
                    this.graph.Markers.SetMarkersSelected(true, true, true, true);
                }
                else if (OtdrFileProcessing.OtdrPlugSettings.LockaA)
                {
                    // LockaA ties sub-marker a to marker A; LockBb plays no part when an A-side
                    // marker moves.
                    this.graph.Markers.SetMarkersSelected(true, false, true, false);
                }
                else
                {
                    this.graph.Markers.SetMarkersSelected(false, false, true, false);
                }

                // isMarkerUpdatedUsingGrid is true only for the duration of the move call and is
                // cleared straight after it.
                this.isMarkerUpdatedUsingGrid = true;
                this.graph.Markers.SubMarkerA.SetValueAndAffectLockedMarker(newPosition);
                this.isMarkerUpdatedUsingGrid = false;

                // The marker is passed only if its changed flag was set by the move. Otherwise
                // null is passed, so no position is flagged for update.
                this.UpdateMeasurementMarkerValuesFromGrid(
                    this.subMarkerAChanged ? this.graph.Markers.SubMarkerA : null,
                    newPosition);
            }
            else if (name == "A")
            {
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                {
                    this.graph.Markers.SetMarkersSelected(true, true, true, true);
                }
                else if (OtdrFileProcessing.OtdrPlugSettings.LockaA)
                {
                    // Marker A uses the same lock rules as sub-marker a; without a lock only
                    // marker A is selected.
                    this.graph.Markers.SetMarkersSelected(true, false, true, false);
                }
                else
                {
                    this.graph.Markers.SetMarkersSelected(true, false, false, false);
                }

                this.isMarkerUpdatedUsingGrid = true;
                this.graph.Markers.MarkerA.SetValueAndAffectLockedMarker(newPosition);
                this.isMarkerUpdatedUsingGrid = false;

                this.UpdateMeasurementMarkerValuesFromGrid(
                    this.markerAChanged ? this.graph.Markers.MarkerA : null,
                    newPosition);
            }
            else if (name == "B")
            {
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                {
                    this.graph.Markers.SetMarkersSelected(true, true, true, true);
                }
                else if (OtdrFileProcessing.OtdrPlugSettings.LockBb)
                {
                    // LockBb ties marker B to sub-marker b; LockaA is ignored on the B side.
                    this.graph.Markers.SetMarkersSelected(false, true, false, true);
                }
                else
                {
                    this.graph.Markers.SetMarkersSelected(false, true, false, false);
                }

                this.isMarkerUpdatedUsingGrid = true;
                this.graph.Markers.MarkerB.SetValueAndAffectLockedMarker(newPosition);
                this.isMarkerUpdatedUsingGrid = false;

                // Marker B's positions reach the measurements only when markerBChanged was set
                // during the move.
                this.UpdateMeasurementMarkerValuesFromGrid(
                    this.markerBChanged ? this.graph.Markers.MarkerB : null,
                    newPosition);
            }
            else if (name == "b")
            {
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                {
                    this.graph.Markers.SetMarkersSelected(true, true, true, true);
                }
                else if (OtdrFileProcessing.OtdrPlugSettings.LockBb)
                {
                    this.graph.Markers.SetMarkersSelected(false, true, false, true);
                }
                else
                {
                    // Without locks only sub-marker b is selected, so the move touches just that
                    // marker.
                    this.graph.Markers.SetMarkersSelected(false, false, false, true);
                }

                this.isMarkerUpdatedUsingGrid = true;
                this.graph.Markers.SubMarkerB.SetValueAndAffectLockedMarker(newPosition);
                this.isMarkerUpdatedUsingGrid = false;

                this.UpdateMeasurementMarkerValuesFromGrid(
                    this.subMarkerBChanged ? this.graph.Markers.SubMarkerB : null,
                    newPosition);
            }

            // The markers tab groups are rebuilt after every call, whether or not a marker moved.
            OtdrMarkersTabPage.BuildMarkerGroups(this.measurementManagement.MainMeasurement.TraceMeasurement);
        }
    }
}
