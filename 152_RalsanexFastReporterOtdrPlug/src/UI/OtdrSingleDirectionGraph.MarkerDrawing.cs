/*
 * Positions, labels, activates and hit-tests the four marker cursors (A, a, B, b) on the trace
 * chart, and keeps them in step with the marker group stored in the measurement data. Stored
 * positions flow from the group's "a", "A", "B", "b" fields into graph.Markers.SetMarkersPositions
 * through SetMarkersInformation or UpdateMarkers. MoveMarkerToNewPositionForLock works the other
 * way: it moves a marker on the graph and refreshes the markers tab when the rounded position no
 * longer matches the stored field. ShowMarkers and the two report methods decide which markers are
 * active, from the trace's software context and the plug settings. Two hit tests resolve
 * overlapping markers differently: one lets later matches win, the other stops at the first
 * boundary hit.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.Otdr.ProjectObjects;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Classes.ContextMenu;
using Ralsanex.FastReporter.Common.UI.EventArgs;

using Steema.TeeChart.Styles;

using OtdrUIResources = global::Ralsanex.FastReporter.Otdr.Properties.Resource;
using MeasurementManagementModel = Ralsanex.FastReporter.OtdrPlug.MeasurementManagementModel;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
    {
        /// <summary>
        /// Moves the marker named "a", "A", "B" or "b" to newPosition. It first selects which
        /// markers travel together: LockAll selects all four, LockaA pairs A with a, LockBb pairs B
        /// with b, and otherwise only the named marker is selected. Any other name changes nothing
        /// except the modified flag.
        /// </summary>
        internal void MoveMarkerToNewPositionForLock(string name, double newPosition)
        {
            // Becomes true only when the graph position and the stored field differ after rounding
            // both to the distance precision.
            bool aMarkerMoved = false;
            string markerGroupName = OtdrFileProcessing.GetMarkerGroupName();

            // The flag is set before the name is checked, so an unknown name, or a move that lands
            // on the stored value, still marks the optional save fields as modified.
            measurementManagement.MainMeasurement.TraceMeasurement.TestFile.IsOptionalSaveFieldsModified = true;

            if (name == "a")
            {
                // From the else branches, SetMarkersSelected takes its flags in the order A, B, a,
                // b. Here (true, false, true, false) selects A together with a.
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                    graph.Markers.SetMarkersSelected(true, true, true, true);
                else if (OtdrFileProcessing.OtdrPlugSettings.LockaA)
                    graph.Markers.SetMarkersSelected(true, false, true, false);
                else
                    graph.Markers.SetMarkersSelected(false, false, true, false);

                // Selection is set before this call, so the locked move sees the selection chosen
                // from the current settings.
                graph.Markers.SubMarkerA.SetValueAndAffectLockedMarker(newPosition);
                // Field index 0 holds a; the other branches use 1 for A, 2 for B and 3 for b,
                // which matches the a, A, B, b order of SetMarkersPositions. Example with
                // precision 3: stored 1.2344 and graph 1.2341 both round to 1.234, so there is no
                // refresh; a graph value of 1.2346 rounds to 1.235 and triggers one.
                if (Math.Round((double)measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[markerGroupName].GroupsList[OtdrUIResources.MarkersTabText].Fields[0].Value, otdrProperties.DistanceAndLengthPrecisionValue) != Math.Round(graph.Markers.SubMarkerA.XValue, otdrProperties.DistanceAndLengthPrecisionValue))
                    aMarkerMoved = true;
            }
            else if (name == "A")
            {
                // Same lock rules as for "a", except that with no lock only A is selected.
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                    graph.Markers.SetMarkersSelected(true, true, true, true);
                else if (OtdrFileProcessing.OtdrPlugSettings.LockaA)
                    graph.Markers.SetMarkersSelected(true, false, true, false);
                else
                    graph.Markers.SetMarkersSelected(true, false, false, false);

                graph.Markers.MarkerA.SetValueAndAffectLockedMarker(newPosition);
                if (Math.Round((double)measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[markerGroupName].GroupsList[OtdrUIResources.MarkersTabText].Fields[1].Value, otdrProperties.DistanceAndLengthPrecisionValue) != Math.Round(graph.Markers.MarkerA.XValue, otdrProperties.DistanceAndLengthPrecisionValue))
                    aMarkerMoved = true;
            }
            else if (name == "B")
            {
                // For B the pairing lock is LockBb, which selects B with b.
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                    graph.Markers.SetMarkersSelected(true, true, true, true);
                else if (OtdrFileProcessing.OtdrPlugSettings.LockBb)
                    graph.Markers.SetMarkersSelected(false, true, false, true);
                else
                    graph.Markers.SetMarkersSelected(false, true, false, false);

                graph.Markers.MarkerB.SetValueAndAffectLockedMarker(newPosition);
                if (Math.Round((double)measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[markerGroupName].GroupsList[OtdrUIResources.MarkersTabText].Fields[2].Value, otdrProperties.DistanceAndLengthPrecisionValue) != Math.Round(graph.Markers.MarkerB.XValue, otdrProperties.DistanceAndLengthPrecisionValue))
                    aMarkerMoved = true;
            }
            else if (name == "b")
            {
                // With no lock only b is selected: (false, false, false, true).
                if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
                    graph.Markers.SetMarkersSelected(true, true, true, true);
                else if (OtdrFileProcessing.OtdrPlugSettings.LockBb)
                    graph.Markers.SetMarkersSelected(false, true, false, true);
                else
                    graph.Markers.SetMarkersSelected(false, false, false, true);

                graph.Markers.SubMarkerB.SetValueAndAffectLockedMarker(newPosition);
                if (Math.Round((double)measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[markerGroupName].GroupsList[OtdrUIResources.MarkersTabText].Fields[3].Value, otdrProperties.DistanceAndLengthPrecisionValue) != Math.Round(graph.Markers.SubMarkerB.XValue, otdrProperties.DistanceAndLengthPrecisionValue))
                    aMarkerMoved = true;
            }
            if (aMarkerMoved)
            {
                // Runs once, after whichever branch applied, and only for a real change of rounded
                // position.
                UpdateMarkerPositionAndValueInMarkersTab(true);
            }
        }

        /// <summary>
        /// Binds the markers to the first fast line drawn for this measurement and wavelength,
        /// resets labels and sizes, and then loads the stored positions from the group named by
        /// GetMarkerGroupName.
        /// </summary>
        private void DrawMarkers(IMeasurement measurement, string wavelength)
        {
            // With no drawn line for this measurement and wavelength pair, nothing is changed, not
            // even the labels.
            if (!measurementsWithLine.Contains(measurement, wavelength)) return;
            Series series = measurementsWithLine.GetFastLines(measurement, wavelength)[0];
            // Any exception thrown while assigning the series is swallowed, so the labels and
            // stored positions are still applied.
            try
            {
                if (graph.Markers != null)
                    graph.Markers.AssociatedSeries = series;

            }
            catch
            { }

            InitMarkers();

            // This null check comes after InitMarkers, so a null measurement still gets labels and
            // lock state but keeps its old positions.
            if (measurement == null) return;
            string markerGroupName = OtdrFileProcessing.GetMarkerGroupName();

            // With no marker group in the data, the markers keep whatever positions they already
            // had.
            if (measurement.MeasurementData[markerGroupName] == null)
                return;
            Group markerGroup = measurement.MeasurementData[markerGroupName].GroupsList[OtdrUIResources.MarkersTabText];

            SetMarkersInformation(markerGroup);
        }
        /// <summary>
        /// Bidirectional variant: binds to the series keyed by mainTraceId and sets only the
        /// labels. Unlike InitMarkers, it sets no vertical sizes and does no lock update. It reads
        /// a fixed group name for each direction. For AB_BA or any other direction, the positions
        /// stay unchanged.
        /// </summary>
        private void DrawMarkers(IMeasurement measurement, MeasurementDirection direction)
        {
            try
            {
                graph.Markers.AssociatedSeries = graph.Series[mainTraceId];
            }
            catch
            { }

            // A and a are padded on the right and B and b on the left. InitMarkers uses the same
            // strings, so a change to one should be made in both.
            graph.Markers.MarkerA.Text = "A    ";
            graph.Markers.MarkerB.Text = "  B";
            graph.Markers.SubMarkerB.Text = " b";
            graph.Markers.SubMarkerA.Text = "a    ";

            if (measurement == null) return;

            if (direction == MeasurementDirection.AB)
            {
                // AB reads the "Trace A To B Markers Summary" group and BA reads "Trace B To A
                // Markers Summary". A missing key is not guarded here, unlike the wavelength
                // overload.
                Group otdrMarkersGroup = measurement.MeasurementData["Trace A To B Markers Summary"].GroupsList[OtdrUIResources.MarkersTabText];
                SetMarkersInformation(otdrMarkersGroup);
            }
            else if (direction == MeasurementDirection.BA)
            {
                Group otdrMarkerGroup = measurement.MeasurementData["Trace B To A Markers Summary"].GroupsList[OtdrUIResources.MarkersTabText];
                SetMarkersInformation(otdrMarkerGroup);
            }
        }

        /// <summary>
        /// Applies the four stored positions with the MarkersChanged handler detached, so loading
        /// saved values does not raise Markers_MarkersChanged. The handler is attached again
        /// afterwards.
        /// </summary>
        private void SetMarkersInformation(Group markerGroup)
        {
            graph.Markers.MarkersChanged -= Markers_MarkersChanged;

            // The argument order is a, A, B, b, unlike SetMarkersSelected, which takes A, B, a, b.
            graph.Markers.SetMarkersPositions((double)markerGroup.Fields["a"].Value, (double)markerGroup.Fields["A"].Value, (double)markerGroup.Fields["B"].Value, (double)markerGroup.Fields["b"].Value);
            graph.Markers.MarkersChanged += Markers_MarkersChanged;
        }

        /// <summary>
        /// Sets the labels and the sub-marker heights, then applies the loss lock state through
        /// LockUnlockMarkersForLoss.
        /// </summary>
        private void InitMarkers()
        {
            graph.Markers.MarkerA.Text = "A    ";
            graph.Markers.MarkerB.Text = "  B";
            graph.Markers.SubMarkerB.Text = " b";
            // A SizeVertical other than -1 limits the vertical hit band in
            // CheckCursorWithinMarkerBoundary. With 120, the band is ScreenPosition.Y plus or
            // minus 60, widened by the click tolerances. A value of -1 accepts any y.
            graph.Markers.SubMarkerA.SizeVertical = 120;
            graph.Markers.SubMarkerB.SizeVertical = 120;
            graph.Markers.SubMarkerA.Text = "a    ";

            LockUnlockMarkersForLoss();
        }

        /// <summary>
        /// Does nothing when there is no main measurement. It finds the trace behind the main
        /// measurement, then turns the markers and the ribbon marker button on or off together.
        /// </summary>
        public void ShowMarkers()
        {
            if (MeasurementManagementModel.CreateInstance().MainMeasurement != null)
            {
                if (OtdrFileProcessing.DisplayMarker())
                {
                    Ralsanex.Otdr.Trace trace = null;
                    // For OTDR, an AXS measurement uses the first single-pulse trace of its OLM
                    // reader; any other OTDR measurement casts its reader object to a trace.
                    if (MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementType == "OTDR")
                    {
                        var axsMeasurementObject = MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement as AxsMeasurement;
                        if (axsMeasurementObject == null)
                        {
                            trace = (Ralsanex.Otdr.Trace)MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementReaderObject;
                        }
                        else
                            trace = (axsMeasurementObject.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement).SinglePulseTraces.First();
                    }
                    else if (MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
                    {
                        Ralsanex.Otdr.BidirectionalTrace bidirectionalTrace = (Ralsanex.Otdr.BidirectionalTrace)MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementReaderObject;
                        // For BDR, the BA direction picks TraceBA; every other direction, AB_BA
                        // included, picks TraceAB.
                        if (MeasurementManagementModel.CreateInstance().MainMeasurement.TraceDirection == MeasurementDirection.BA)
                            trace = bidirectionalTrace.TraceBA;
                        else
                            trace = bidirectionalTrace.TraceAB;
                    }

                    // Only a trace that was found but has no software context disables the
                    // markers. A null trace, from a type that is neither OTDR nor BDR, falls to
                    // the else branch and can still enable them.
                    if (trace != null && trace.SoftwareContext == null)
                    {
                        graph.Markers.Active = false;
                        PlugServices.OtdrRibbon.ribBarMarker.Enabled = false;
                    }
                    else
                    {
                        if (OtdrFileProcessing.DisplayMarker())
                        {
                            graph.Markers.Active = true;

                            PlugServices.OtdrRibbon.ribBarMarker.Enabled = true;

                            MeasurementTrace activeTrace = MeasurementManagementModel.CreateInstance().MainMeasurement;
                            // Positions are loaded through the wavelength overload before
                            // SetMarkersState, so the state is applied to markers that are already
                            // placed.
                            DrawMarkers(activeTrace.TraceMeasurement, activeTrace.Wavelength);
                            SetMarkersState();
                        }
                        else
                        {
                            graph.Markers.Active = false;
                            PlugServices.OtdrRibbon.ribBarMarker.Enabled = false;
                        }
                    }
                }
                else
                {
                    graph.Markers.Active = false;
                    PlugServices.OtdrRibbon.ribBarMarker.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Reports whether a right-click landed on an active marker inside the graph axes. A left
        /// or middle click returns false even on a marker.
        /// </summary>
        private bool SelectMarker(MouseEventArgs e)
        {
            bool bIsMarkerSelected = false;
            // This coarse test decides whether the click counts at all. The right-button branch
            // then re-tests with graph.Markers.HitTestByMarker to choose the marker.
            CursorTool ctDoubleClickedAt = HitTestByMarkerForSelectedMarker(e.X, e.Y);

            if (IsCursorWithinGraphAxis() && ctDoubleClickedAt != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    ctDoubleClickedAt = graph.Markers.HitTestByMarker(e);
                    if (ctDoubleClickedAt != null)
                    {
                        if (ctDoubleClickedAt == graph.Markers.MarkerA)
                        {
                            // A hit on A sets IsMarkerASelected and leaves IsAllMarkerSelected as
                            // it was.
                            OtdrFileProcessing.IsMarkerASelected = true;
                            bIsMarkerSelected = true;
                        }
                        else if (ctDoubleClickedAt == graph.Markers.SubMarkerA
                              || ctDoubleClickedAt == graph.Markers.SubMarkerB
                              || ctDoubleClickedAt == graph.Markers.MarkerB
                            )
                        {
                            // A hit on a, b or B sets IsAllMarkerSelected and clears
                            // IsMarkerASelected.
                            OtdrFileProcessing.IsAllMarkerSelected = true;
                            OtdrFileProcessing.IsMarkerASelected = false;
                            bIsMarkerSelected = true;
                        }
                        else
                        {
                            bIsMarkerSelected = false;
                        }
                    }
                    else
                    {
                        bIsMarkerSelected = false;
                    }
                }
            }
            else
            {
                bIsMarkerSelected = false;
            }
            return bIsMarkerSelected;
        }

        /// <summary>
        /// Sets which markers are active for an OTDR measurement in a report. BDR and other types
        /// leave the marker state untouched, and a null measurement returns at once.
        /// </summary>
        private void showMarkersOnReport(IMeasurement measurement)
        {
            if (measurement == null)
                return;

            switch (measurement.MeasurementType)
            {
                case "OTDR":
                    if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                    {
                        Ralsanex.Otdr.SinglePulseTrace singlePulseTrace;
                        // An AXS measurement takes the first single-pulse trace of its OLM reader;
                        // other OTDR measurements use the reader as a single-pulse trace.
                        if (measurement as AxsMeasurement != null)
                        {
                            singlePulseTrace = (measurement.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement).SinglePulseTraces.First();
                        }
                        else
                            singlePulseTrace = measurement.MeasurementReaderObject as Ralsanex.Otdr.SinglePulseTrace;

                        // Without a software context, all markers are hidden whatever the point
                        // mode.
                        if (singlePulseTrace.SoftwareContext == null)
                            graph.Markers.Active = false;
                        else
                        {
                            // Fourpt shows all four markers, ThreePtRefl shows A, a and B, and
                            // otherwise the two-point mode shows only A and B.
                            if (OtdrFileProcessing.OtdrPlugSettings.Fourpt)
                            {
                                graph.Markers.MarkerA.Active = true;
                                graph.Markers.SubMarkerA.Active = true;
                                graph.Markers.MarkerB.Active = true;
                                graph.Markers.SubMarkerB.Active = true;
                            }
                            else if (OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl)
                            {
                                graph.Markers.MarkerA.Active = true;
                                graph.Markers.SubMarkerA.Active = true;
                                graph.Markers.MarkerB.Active = true;
                                graph.Markers.SubMarkerB.Active = false;
                            }
                            else
                            {
                                graph.Markers.MarkerA.Active = true;
                                graph.Markers.SubMarkerA.Active = false;
                                graph.Markers.MarkerB.Active = true;
                                graph.Markers.SubMarkerB.Active = false;
                            }
                        }
                    }
                    else
                    {
                        // With the Markers setting off, the whole marker set is hidden.
                        graph.Markers.Active = false;
                    }
                    break;
                case "BDR":
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Report counterpart for a single direction of a BDR measurement. A null measurement
        /// changes nothing. AB_BA, or any type other than BDR, hides the markers. A reader that is
        /// not a bidirectional trace returns with the state untouched.
        /// </summary>
        private void showMarkersOnReportForBDRTrace(IMeasurement measurement, MeasurementDirection direction)
        {
            if (measurement != null)
            {
                if (measurement.MeasurementType == "BDR" && direction != MeasurementDirection.AB_BA)
                {
                    if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                    {
                        var bidirectionalTrace = measurement.MeasurementReaderObject as Ralsanex.Otdr.BidirectionalTrace;
                        if (bidirectionalTrace == null)
                            return;

                        Ralsanex.Otdr.SoftwareContext scSoftwareContext = null;
                        // Any direction other than AB or BA leaves the context null, which hides
                        // the markers below.
                        switch (direction)
                        {
                            case MeasurementDirection.AB:
                                scSoftwareContext = bidirectionalTrace.TraceAB.SoftwareContext;
                                break;
                            case MeasurementDirection.BA:
                                scSoftwareContext = bidirectionalTrace.TraceBA.SoftwareContext;
                                break;
                        }

                        if (scSoftwareContext == null)
                            graph.Markers.Active = false;
                        else
                        {
                            // The point-mode rules are the same as in showMarkersOnReport: four
                            // markers, three with reflectance, or A and B only.
                            if (OtdrFileProcessing.OtdrPlugSettings.Fourpt)
                            {
                                graph.Markers.MarkerA.Active = true;
                                graph.Markers.SubMarkerA.Active = true;
                                graph.Markers.MarkerB.Active = true;
                                graph.Markers.SubMarkerB.Active = true;
                            }
                            else if (OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl)
                            {
                                graph.Markers.MarkerA.Active = true;
                                graph.Markers.SubMarkerA.Active = true;
                                graph.Markers.MarkerB.Active = true;
                                graph.Markers.SubMarkerB.Active = false;
                            }
                            else
                            {
                                graph.Markers.MarkerA.Active = true;
                                graph.Markers.SubMarkerA.Active = false;
                                graph.Markers.MarkerB.Active = true;
                                graph.Markers.SubMarkerB.Active = false;
                            }
                        }
                    }
                    else
                    {
                        graph.Markers.Active = false;
                    }
                }
                else
                    graph.Markers.Active = false;
            }
        }
        /// <summary>
        /// Tests A, B, a, b in that order with the four-argument boundary check, and the first
        /// boundary that contains the point decides. If that marker is inactive the result is null,
        /// even when a later marker also contains the point. For example, an inactive A at the same
        /// x as an active B returns null.
        /// </summary>
        private CursorTool HitTestByMarker(int x, int y)
        {
            CursorTool ctDoubleClickedAt = null;
            if (CheckCursorWithinMarkerBoundary(graph.Markers.MarkerA, x, y, false))
            {
                if (graph.Markers.MarkerA.Active == true)
                ctDoubleClickedAt = graph.Markers.MarkerA;
            }
            else if (CheckCursorWithinMarkerBoundary(graph.Markers.MarkerB, x, y, false))
            {
                if (graph.Markers.MarkerB.Active == true)
                ctDoubleClickedAt = graph.Markers.MarkerB;
            }
            else if (CheckCursorWithinMarkerBoundary(graph.Markers.SubMarkerA, x, y, false))
            {
                if (graph.Markers.SubMarkerA.Active == true)
                ctDoubleClickedAt = graph.Markers.SubMarkerA;
            }
            else if (CheckCursorWithinMarkerBoundary(graph.Markers.SubMarkerB, x, y, false))
            {
                if (graph.Markers.SubMarkerB.Active == true)
                ctDoubleClickedAt = graph.Markers.SubMarkerB;
            }
            return ctDoubleClickedAt;
        }
        /// <summary>
        /// Accepts x from ScreenPosition.X minus ClickToleranceLeft to ScreenPosition.X plus
        /// ClickToleranceRight. When SizeVertical is not -1, y must also lie within half of
        /// SizeVertical around ScreenPosition.Y, widened by the same left and right tolerances.
        /// Example: X 300, Y 200, SizeVertical 120, both tolerances 3 gives x 297 to 303 and y 137
        /// to 263.
        /// </summary>
        private bool CheckCursorWithinMarkerBoundary(CursorTool marker, int x, int y)
        {
            bool bIsCursorWithinBoundary = false;

            Point p = marker.ScreenPosition;
            if (x >= (marker.ScreenPosition.X - marker.ClickToleranceLeft))
            {
                if (x <= (marker.ScreenPosition.X + marker.ClickToleranceRight))
                {
                    if (marker.SizeVertical != -1)
                    {
                        if (y >= ((marker.ScreenPosition.Y - (marker.SizeVertical / 2)) - marker.ClickToleranceLeft))
                        {
                            if (y <= ((marker.ScreenPosition.Y + (marker.SizeVertical / 2)) + marker.ClickToleranceRight))
                            {
                                bIsCursorWithinBoundary = true;
                            }
                        }
                    }
                    else
                    {
                        bIsCursorWithinBoundary = true;
                    }
                }
            }

            return bIsCursorWithinBoundary;
        }
        /// <summary>
        /// Same test as the three-argument overload, except that while isMoveMarkers is set the
        /// vertical band is skipped, so any y within the x range counts.
        /// </summary>
        private bool CheckCursorWithinMarkerBoundary(CursorTool marker, int x, int y, bool isForSpecificMarker)
        {
            bool bIsCursorWithinBoundary = false;

            Point p = marker.ScreenPosition;
            if (x >= (marker.ScreenPosition.X - marker.ClickToleranceLeft))
            {
                if (x <= (marker.ScreenPosition.X + marker.ClickToleranceRight))
                {
                    if (marker.SizeVertical != -1)
                    {
                        if (isMoveMarkers || (y >= ((marker.ScreenPosition.Y - (marker.SizeVertical / 2)) - marker.ClickToleranceLeft)
                                       && y <= ((marker.ScreenPosition.Y + (marker.SizeVertical / 2)) + marker.ClickToleranceRight)))
                        {
                            bIsCursorWithinBoundary = true;
                        }
                    }
                    else
                    {
                        bIsCursorWithinBoundary = true;
                    }
                }
            }

            return bIsCursorWithinBoundary;
        }
        /// <summary>
        /// Tests all four markers and lets each later match override an earlier one, so when
        /// boundaries overlap, b wins over a, a over B, and B over A. Inactive markers never match.
        /// </summary>
        private CursorTool HitTestByMarkerForSelectedMarker(int x, int y)
        {
            CursorTool ctDoubleClickedAt = null;
            if (CheckCursorWithinMarkerBoundary(graph.Markers.MarkerA, x, y)
            && graph.Markers.MarkerA.Active == true
                )
            {
                ctDoubleClickedAt = graph.Markers.MarkerA;
            }

            if (CheckCursorWithinMarkerBoundary(graph.Markers.MarkerB, x, y))
            {
                // When A and B sit at the same screen X, B wins only for a click strictly to the
                // right of that X. A click on the line or to its left stays with A, or gives null
                // if A is inactive.
                if (graph.Markers.MarkerA.ScreenPosition.X != graph.Markers.MarkerB.ScreenPosition.X)
                {
                    if (graph.Markers.MarkerB.Active == true)
                        ctDoubleClickedAt = graph.Markers.MarkerB;
                }
                else
                {
                    if (x > graph.Markers.MarkerB.ScreenPosition.X
                    && graph.Markers.MarkerB.Active == true
                       )
                    {
                        ctDoubleClickedAt = graph.Markers.MarkerB;
                    }
                }
            }

            if (CheckCursorWithinMarkerBoundary(graph.Markers.SubMarkerA, x, y)
            && graph.Markers.SubMarkerA.Active == true
                )
            {
                ctDoubleClickedAt = graph.Markers.SubMarkerA;
            }

            if (CheckCursorWithinMarkerBoundary(graph.Markers.SubMarkerB, x, y)
            && graph.Markers.SubMarkerB.Active == true
                )
            {
                ctDoubleClickedAt = graph.Markers.SubMarkerB;
            }

            return ctDoubleClickedAt;
        }

        /// <summary>
        /// Reloads all four positions from the stored marker group, for OTDR or BDR main
        /// measurements only. Unlike SetMarkersInformation, it keeps the MarkersChanged handler
        /// attached during the update.
        /// </summary>
        internal void UpdateMarkers()
        {
            if (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" ||
                measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
            {
                string markerGroupName = OtdrFileProcessing.GetMarkerGroupName();
                Group markerGroup = measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[markerGroupName].GroupsList[OtdrUIResources.MarkersTabText];

                graph.Markers.SetMarkersPositions((double)markerGroup.Fields["a"].Value, (double)markerGroup.Fields["A"].Value, (double)markerGroup.Fields["B"].Value, (double)markerGroup.Fields["b"].Value);
            }
        }

        internal void SetMinDistanceBetween2Markers()
        {
            float pixelMarg= this.PointToScreen(graph.Location).X + graph.Axes.Bottom.IStartPos + graph.Axes.Bottom.IAxisSize - (this.PointToScreen(graph.Location).X + graph.Axes.Left.Position);
            double apix = graph.Axes.Bottom.Maximum - graph.Axes.Bottom.Minimum;

            if(pixelMarg!=0)
            {

            }            
        }
    }
}
