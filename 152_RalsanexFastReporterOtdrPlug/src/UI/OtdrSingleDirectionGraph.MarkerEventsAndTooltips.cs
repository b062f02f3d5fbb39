/*
 * Supports the single-direction OTDR graph control. It maps clicked events to row ids, draws one
 * direction of bidirectional traces, reacts to marker cursor events and builds and shows tooltips.
 * An event position on the chart is matched to a row of an event DataTable. When a reference
 * measurement is loaded, that row is remapped to the ordinal of the matching physical event in the
 * reference trace. Drawing picks the AB or BA trace of each measurement and plots it under the
 * chosen zoom option, and only the first measurement gets event marks, spans, inject level and
 * markers. The tooltip helpers keep one tooltip visible at a time and skip re-showing while the
 * mouse stays near the last shown point, which they track in shared mouse-position fields.
 */
using C1.Win.FlexGrid;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.AllTraceMeasurementDistance;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.MeasurementSummaryData;
using Ralsanex.FastReporter.Common.UI.MultipleDisplay;
using Ralsanex.FastReporter.Common.UI.Utilities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events.AXS;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Events;
using Steema.TeeChart.Styles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;
using OtdrResource = Ralsanex.FastReporter.Otdr.Properties.Resource;
using CommonResource = Ralsanex.FastReporter.OtdrOlm.Properties.Resources;
using DevComponents.DotNetBar.Controls;
using Ralsanex.FastReporter.Otdr.Custom;
using Ralsanex.FastReporter.Common.UI.Utilities.ConstrainedEvents;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph
    {
        #region Events
        /// <summary>
        /// Scans the rows whose position, rounded to 4 decimals, and direction match and whose
        /// isDisplay flag is set, keeping each such row's EventPosition. The scan stops at the row
        /// whose Event_Object equals eventCheck. If no row's object equals it, the last matching
        /// displayed row wins, and if no row matches at all the result stays -1. With a reference
        /// measurement and hasRefrance set, the id found is then remapped through the reference
        /// trace.
        /// </summary>
        private int GetEventIdByPosition(double eventPosition, MeasurementDirection direction, System.Data.DataTable table, bool hasRefrance, Event eventCheck)
        {
            int eventId = -1;
            foreach (DataRow row in table.Rows)
            {
                // Rounding both sides to 4 decimals makes 1234.56781 and 1234.56784 compare equal,
                // since both become 1234.5678.
                if (Math.Round((double)row[OtdrResource.Position], 4)  == Math.Round(eventPosition,4) && (MeasurementDirection)row[OtdrResource.EventTable_DirectionColumn] == direction)
                {
                    if((bool)row["isDisplay"])
                    {
                        // The id is taken before the object check, so a matching row whose
                        // Event_Object is missing or of another type still sets the result while
                        // the scan goes on.
                        eventId = (int)row["EventPosition"];
                        if (row["Event_Object"] != System.DBNull.Value && row["Event_Object"] is Event)
                        {
                            if (eventCheck.Equals((Event)row["Event_Object"]))
                            { break; }
                            else
                            {
                                // Skips to the next row. When nothing later matches, the eventId
                                // just assigned is kept.
                                continue;
                            }
                        }
                    }
                }
            }
            if (measurementManagement.ReferenceMeasurement != null&&hasRefrance)
            {
                // Find looks the row up by the table's primary key, so the key must have exactly
                // these four columns in this order. The first value is the id found above, which
                // may be -1.
                DataRow rows = table.Rows.Find(new object[] { eventId, 0, direction, true });
                // Reset so that a missing keyed row yields -1 rather than the id from the main
                // table. This -1 is also what the overload returns when it finds no match.
                eventId = -1; 
                if (rows != null)
                {
                    eventId = GetEventIdByPosition(direction, eventId, rows);
                }
            }
            return eventId;
        }

        /// <summary>
        /// Turns a matched reference row into a 1-based ordinal within the reference trace's span.
        /// An OTDR file type uses the single-pulse trace, and any other type uses the bidirectional
        /// trace when the row holds a PhysicalEvent. If neither branch applies, or no event
        /// matches, the eventId passed in (-1 from the caller) is returned unchanged.
        /// </summary>
        private int GetEventIdByPosition(MeasurementDirection direction, int eventId, DataRow matchdRow)
        {
            if (measurementManagement.ReferenceMeasurement.TestFile.FileType == "OTDR")
            {
                PhysicalEvent phyisicalEvent = (PhysicalEvent)matchdRow["Event_Object"];
                SinglePulseTrace singleTrace = (SinglePulseTrace)measurementManagement.ReferenceMeasurement.MeasurementReaderObject;
                // A NaN minimum makes every "min <= position" test false, so without a span start
                // event the counter stays 0. A maximum of 0 means that without a span end event
                // only positions at or below 0 are counted.
                double eventTableMinValue = double.NaN;
                double eventTableMaxValue = 0;
                int id = 0;
                // AB is always searched, but BA only when exactly one measurement is selected.
                // Otherwise the id is left as passed in.
                if (direction == MeasurementDirection.AB || (OtdrBaseFileProcessing.SelectedMeasurements != null && (OtdrBaseFileProcessing.SelectedMeasurements.Count == 1 && direction == MeasurementDirection.BA)))
                {

                    if (singleTrace.EventTable.SpanStartEvent != null)
                    {
                        eventTableMinValue = ((Event)singleTrace.EventTable.SpanStartEvent).Position;
                    }

                    if (singleTrace.EventTable.SpanEndEvent != null)
                    {
                        eventTableMaxValue = ((Event)singleTrace.EventTable.SpanEndEvent).Position;
                    }

                    // Walks the reference trace's events in order and numbers the physical ones
                    // that lie inside the span. An event outside the span resets the count to 0.
                    // For example, with the span 0..1000 and physical events at -5, 0, 500 and
                    // 1200, the counts are 0, 1, 2, and a target at 500 returns 2.
                    foreach (Event currentEvent in singleTrace.EventTable)
                    {
                        if (currentEvent is PhysicalEvent)
                        {
                            if (eventTableMinValue <= currentEvent.Position && eventTableMaxValue >= currentEvent.Position)
                            { id++; }
                            else
                            {
                                id = 0;
                            }
                            // This compares positions exactly, without the 4-decimal rounding used
                            // when the table rows were matched.
                            if (currentEvent.Position == phyisicalEvent.Position)
                            {
                                eventId = id;
                                break;
                            }
                        }
                    } 
                }
            }
            else if (matchdRow["Event_Object"] is PhysicalEvent)
            {

                // For a bidirectional reference, AB uses TraceAB and any other direction uses
                // TraceBA. The span bounds come from the chosen trace and default the same way as
                // above.
                BidirectionalTrace bidirectionalTrace = (BidirectionalTrace)measurementManagement.ReferenceMeasurement.MeasurementReaderObject;
                double eventTableMinValue = double.NaN;
                double eventTableMaxValue = 0;
                SinglePulseTrace traceToBeUsed = null;
                PhysicalEvent physicalEventReferece = matchdRow["Event_Object"] as PhysicalEvent;
                if (direction == MeasurementDirection.AB)
                {
                    traceToBeUsed = (SinglePulseTrace)bidirectionalTrace.TraceAB;
                }
                else
                {
                    traceToBeUsed = (SinglePulseTrace)bidirectionalTrace.TraceBA;
                }
                if (traceToBeUsed.EventTable.SpanStartEvent != null)
                {
                    eventTableMinValue = ((Event)traceToBeUsed.EventTable.SpanStartEvent).Position;
                }

                if (traceToBeUsed.EventTable.SpanEndEvent != null)
                {
                    eventTableMaxValue = ((Event)traceToBeUsed.EventTable.SpanEndEvent).Position;
                }
                int id = 0;
                // Each bidirectional event is resolved to its counterpart on the chosen trace. BA
                // uses EventBA and other directions use EventAB. The lookup can return null, and
                // such entries are never matched.
                foreach (BidirectionalPhysicalEvent currentEvent in bidirectionalTrace.BidirectionalPhysicalEvents)
                {

                    BidirectionalPhysicalEvent biDirectionalEvent = (BidirectionalPhysicalEvent)currentEvent;
                    PhysicalEvent eventBeUsed = null;

                    if (direction == MeasurementDirection.BA)
                    {
                        eventBeUsed = BidirectionalAnalysis.IsPhysicalEventPresentOnTrace(traceToBeUsed, (PhysicalEvent)biDirectionalEvent.EventBA);
                    }
                    else
                    {
                        eventBeUsed = BidirectionalAnalysis.IsPhysicalEventPresentOnTrace(traceToBeUsed, (PhysicalEvent)biDirectionalEvent.EventAB);
                    }
                    // The span test uses the reference event's position, not the current event's,
                    // so within one call it gives the same result on every pass. Either id counts
                    // 1, 2, 3 and so on, or it stays 0.
                    if (eventTableMinValue <= physicalEventReferece.Position && eventTableMaxValue >= physicalEventReferece.Position)
                    { id++; }
                    else
                    {
                        id = 0;
                    }
                    // Matches at 4 decimals. For a reference event inside the span, the result is
                    // the 1-based index of the first bidirectional event whose resolved position
                    // matches.
                    if (eventBeUsed != null && Math.Round(physicalEventReferece.Position, 4) == Math.Round(eventBeUsed.Position, 4))
                    {
                        eventId = id;
                        break;
                    }
                }
            }

            return eventId;

        }

        /// <summary>
        /// Draw the BDR Single Directional Traces
        /// </summary>
        /// <param name="measurements"></param>
        /// <param name="multiColor"></param>
        /// <param name="zoomOption"></param>
        internal void DrawBdrSingleDirectionalTrace(List<IMeasurement> measurements, bool multiColor, ZoomOptions zoomOption, Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable eventTable, MeasurementDirection direction)
        {
            // The AfterDraw handler is added on every call, and the chart is fixed at 750 by 271
            // pixels before any series is added.
            this.graph.AfterDraw += new PaintChartEventHandler(this.graph_AfterDraw);
            this.graph.Width = 750;
            this.graph.Height = 271;
            // index follows the position in the list, counting measurements that are not
            // bidirectional too. If the first entry is not bidirectional, no measurement gets
            // event marks, spans, inject level or markers.
            int index = 0;

            foreach (IMeasurement measurement in measurements)
            {
                Color traceColor = Color.Black;
                // Each trace starts as black, and the multiColor flag and list index are passed on
                // to pick its color.
                traceColor = GetTraceColor(multiColor, traceColor, index);

                BidirectionalTrace biDirectionalTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
                if (biDirectionalTrace != null)
                {
                    SinglePulseTrace singleTrace = null;
                    if (direction == MeasurementDirection.AB)
                    {
                        singleTrace = (SinglePulseTrace)biDirectionalTrace.TraceAB;
                    }
                    else if (direction == MeasurementDirection.BA)
                    {
                        singleTrace = (SinglePulseTrace)biDirectionalTrace.TraceBA;
                    }

                    if (singleTrace != null)
                    {
                        // The trace is plotted with AB as its drawing direction, and the requested
                        // direction is passed only as the trace direction. That second value is
                        // what the selected-event zoom uses.
                        DrawSingleTrace(zoomOption, measurement, traceColor, singleTrace, singleTrace.Samples, MeasurementDirection.AB, direction);

                        string wavelength = OtdrFileProcessing.FormatWavelength(singleTrace);
                        // A fast line is registered only once for each measurement and wavelength
                        // pair. It is always taken as the last series on the chart.
                        if(!measurementsWithLine.Contains(measurement, wavelength))
                        measurementsWithLine.AddFastLine(measurement, wavelength, this.SeriesCollection[this.SeriesCollection.Count - 1]);
                        // mainTraceId relies on DrawSingleTrace having just appended this trace as
                        // the last series.
                        mainTraceId = this.SeriesCollection.Count - 1;
                        FastLineCustom currentFastLine = (FastLineCustom)this.SeriesCollection[mainTraceId];

                        // The stored wavelength is scaled by 1e9 and shown in nm with the current
                        // culture, so 1.55E-6 becomes a 1550 nm legend title.
                        currentFastLine.Title = (Math.Pow(10, 9) * singleTrace.Wavelength).ToString(System.Globalization.CultureInfo.CurrentCulture) + " nm";

                        if (index == 0)
                        {
                            // Only the first measurement in the list gets event marks, spans,
                            // inject level and markers, so overlaid traces show just the first
                            // trace's events.
                            EventInformation.GetEventMarksForSingleDirectionalTrace(singleTrace.EventTable, MeasurementDirection.AB, currentFastLine, ServiceRepository.ApplicationSetting.ShowVisualClue, true, eventTable, measurements);

                            DrawSpans(singleTrace, currentFastLine);

                            DrawInjectLevel(measurement, wavelength, direction);

                            if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                            {
                                // Markers are drawn and added to the report only when the
                                // plug-in's Markers setting is on.
                                DrawMarkers(measurement, direction);
                                showMarkersOnReportForBDRTrace(measurement, direction);
                            }
                        }

                        currentFastLine.ShowInLegend = true;
                    }

                }

                index++;
            }

            // The axes are set once, after every trace has been added.
            OtdrGraphUtilities.SetAxis(this.graph, applicationUnit);

            // The legend is shown only when multiColor is set and the chart has more than one
            // series. graph.Series.Count counts every series on the chart, not only traces.
            if (multiColor)
            {
                if (this.graph.Series.Count > 1)
                {
                    this.graph.Legend.Visible = true;
                    this.graph.Legend.ResizeChart = false;
                    this.graph.Legend.DividingLines.Visible = false;
                    this.graph.Legend.Shadow.Visible = false;
                    this.graph.Legend.LegendStyle = LegendStyles.Series;
                }
                else
                {
                    this.graph.Legend.Visible = false;
                }
            }
            else
            {
                this.graph.Legend.Visible = false;
            }

         
        }

        /// <summary>
        /// Plots one trace and sets the axis limits for one of four zoom options. Any other option
        /// draws nothing. Each option falls back to the full view when its zoom source does not
        /// apply: Y from 0 to graphYAxisMaxValue + 2, and X between the stored minimum and maximum.
        /// Those limits are read after CreateGraphforReport has run.
        /// </summary>
        private void DrawSingleTrace(ZoomOptions zoomOption, IMeasurement measurement, Color traceColor, SinglePulseTrace singleTrace, double[] samples, MeasurementDirection direction, MeasurementDirection traceDirection)
        {
            if (zoomOption == ZoomOptions.Graph100Percent)
            {
                CreateGraphforReport(singleTrace, samples, traceColor, direction);
                this.graph.Axes.Left.SetMinMax(0, (graphYAxisMaxValue + 2));
                this.graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
            }
            else if (zoomOption == ZoomOptions.GraphFromApplication)
            {
                // The other graph's current zoom is copied only when the selected type is OTDR or
                // BDR alone and fiber view is off. Its X limits are converted into
                // applicationUnit.
                if (!isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType) || OtdrFileProcessing.OtdrPlugSettings.FiberView)
                {
                    CreateGraphforReport(singleTrace, samples, traceColor, direction);
                    this.graph.Axes.Left.SetMinMax(0, (graphYAxisMaxValue + 2));
                    this.graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                }
                else
                {
                    // On this path the axes are set before the trace is plotted, the reverse of
                    // the full-view order.
                    this.graph.Axes.Left.SetMinMax(otdrSingleDirectionGraph.GraphMinimumY, otdrSingleDirectionGraph.GraphMaximumY);
                    this.graph.Axes.Bottom.SetMinMax(OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMinimumX, applicationUnit), OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMaximumX, applicationUnit));
                    CreateGraphForSingleDirection(singleTrace, samples, traceColor, direction, true);
                }
            }
            else if (zoomOption == ZoomOptions.GraphSelectedEventFromFile)
            {
                // If no event selection from the file applies, the full view is used instead.
                if (!SelectEventsFromFile(measurement, traceDirection, true))
                {
                    CreateGraphforReport(singleTrace, samples, traceColor, direction);
                    this.graph.Axes.Left.SetMinMax(0, (graphYAxisMaxValue + 2));
                    this.graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                }
                else
                {
                    CreateGraphForSingleDirection(singleTrace, samples, traceColor, direction, true);
                }
            }
            else if (zoomOption == ZoomOptions.GraphManualZoomFromFile)
            {
                // Manual zoom from the file is tried with the drawing direction. If it reports
                // false, the full view is used.
                if (!ZoomCustomFromFile(measurement, true, direction))
                {
                    CreateGraphforReport(singleTrace, samples, traceColor, direction);
                    this.graph.Axes.Left.SetMinMax(0, (graphYAxisMaxValue + 2));
                    this.graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                }
                else
                {
                    CreateGraphForSingleDirection(singleTrace, samples, traceColor, direction, true);
                }
            }
        }

        //Show tooltip for CursorTool markers
        private void ShowToolTipForMarker(CursorTool marker, Point location)
        {
            // During a marker reposition the modification tooltip is hidden, so only the marker
            // tooltip remains.
            if (markerRepositionInProgress)
            { 
                toolTipForEventMarkerModification.Hide(graph); 
            }

            mousePositionForModifyEventMarker.X = mousePositionForModifyEventMarker.X - 5;
            // hack to move tooltip for markers by 5, since tooltip stops showing when we moves to a near by pixel instead of 5 as given, its a work around for now
            //Revisit every time we update the TChart control
            string name = OtdrFileProcessing.GetMarkerGroupName();
            // The markers group is looked up by the group name and the markers tab key in the main
            // measurement's data.
            Group markerGroup = measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[name].GroupsList[OtdrResource.MarkersTabText];
            string markervalue = string.Empty;
            string lossValue = string.Empty;
            // Fields are matched by name against the cursor's trimmed text, and the last matching
            // field wins. If none matches, both values stay empty in the tooltip.
            for (int i = 0; i < markerGroup.Fields.Count; i++)
            {
                if (markerGroup.Fields[i].Name.Equals(marker.Text?.Trim()))
                {
                    markervalue = markerGroup.Fields[i].DisplayValue.ToString();
                    double defaultValue = ((RangeField)markerGroup.Fields[i]).DefaultValue;
                    // The range field's default value is shown as the loss with LossPrecisionValue
                    // decimals. With a precision of 3, -12.3456 becomes -12.346.
                    lossValue = defaultValue.ToString("F" + otdrProperties.LossPrecisionValue);
                }
            }

            location.Offset(offsetForTooltip);
            string tooltipText = OtdrResource.Position + ": " + markervalue + " " + applicationUnit.ToString() + "\n" + OtdrResource.Value + ": " + lossValue + " dB";
            if (markerRepositionInProgress)
            { tooltipText = tooltipText + "\r\n" + OtdrResource.Status_ModifyEventMarker; }
            
            // The tooltip is re-shown only after a move of at least 5 pixels on either axis from
            // the last shown point. For a last point of (100,50), a move to (104,50) is skipped
            // and a move to (105,50) is shown.
            if (mousePositionForMarker.X - 5 >= location.X || mousePositionForMarker.X + 5 <= location.X || mousePositionForMarker.Y - 5 >= location.Y || mousePositionForMarker.Y + 5 <= location.Y)
            {
                mousePositionForMarker = location;
                toolTipForMarkers.Show(tooltipText, this.graph, location);
            }
        }

        //Show tooltip for CursorTool marker in modify marker state
        private void ShowTooltipForModifyEventMarker(Point location)
        {
            // Uses the same 5-pixel threshold as the marker tooltip, but against this tooltip's
            // own last position. The check runs on the offset location, which is also the one
            // stored.
            location.Offset(offsetForTooltip);
            if (mousePositionForModifyEventMarker.X - 5 >= location.X || mousePositionForModifyEventMarker.X + 5 <= location.X || mousePositionForModifyEventMarker.Y - 5 >= location.Y || mousePositionForModifyEventMarker.Y + 5 <= location.Y)
            {
                // Hide Markers ToolTip
                HideMarkersToolTip();

                mousePositionForModifyEventMarker = location;
                toolTipForEventMarkerModification.Show(OtdrResource.Status_ModifyEventMarker, this.graph, location);
                // hack to move tooltip for markers by 5, since tooltip stops showing when we moves to a near by pixel instead of 5 as given, its a work around for now
                //Revisit every time we update the TChart control
                mousePositionForMarker.X = mousePositionForMarker.X - 5;
            }
        }

        //Show tooltip for TraceTool marker
        private void ShowTooltipForTrace(string tooltipText, Point location)
        {
            // Unlike the other tooltips, the trace tooltip has no movement threshold and is shown
            // again on every call.
            location.Offset(offsetForTooltip);
            this.toolTipForTrace.Show(tooltipText, this.graph, location);
        }
        #endregion
        #region CursorTool Event Subscriptions/MouseMoveCompleted/MarkerChanged/MouseUpAfterDragging

        /// <summary>
        /// MouseMoveCompleted Event of A Marker,B Marker, A SubMarker and B SubMarker.
        /// </summary>
        private void Markers_MouseMoveCompleted(object sender, MouseEventArgs e)
        {
            // Marker move events are handled only when the sender is a cursor tool and the mouse
            // is inside the chart axes.
            CursorTool cursorTool = sender as CursorTool;
            if (cursorTool != null)
            {
                //check for cursor within graph axis
                if (IsCursorWithinGraphAxis())
                {
                    // Compares the mouse X with the cursor's screen X less its left and right
                    // click tolerances. When either test passes, every other tooltip is hidden
                    // before the marker tooltip is shown.
                    if (e.Location.X >= (cursorTool.ScreenPosition.X - cursorTool.ClickToleranceLeft) || e.Location.X <= (cursorTool.ScreenPosition.X - cursorTool.ClickToleranceRight))
                    {
                        HideTraceToolTip();
                        toolTipForEventMarkerModification.Hide(graph);
                        HideEventToolTip();
                        ShowToolTipForMarker(cursorTool, e.Location);
                    }
                    else
                    {
                        HideMarkersToolTip();
                    }
                }
            }
        }

        /// <summary>
        /// MarkersChanged Event of A Marker, B Marker, A SubMarker and B SubMarker.
        /// </summary>
        private void Markers_MarkersChanged(object sender, MarkersChangedEventArgs e)
        {
            // Any marker change marks the file's optional save fields as modified.
            measurementManagement.MainMeasurement.TraceMeasurement.TestFile.IsOptionalSaveFieldsModified = true;
            // The four change flags are copied from the event arguments into fields, where later
            // marker updates can read them.
            subMarkerAChanged = e.SubMarkerAChanged;
            subMarkerBChanged = e.SubMarkerBChanged;
            markerAChanged = e.MarkerAChanged;
            markerBChanged = e.MarkerBChanged;

            // A change that started in the markers grid is not written back to the tab. Changes
            // made on the chart are pushed with false, while a drag is still going on.
            if (!isMarkerUpdatedUsingGrid)
            {
                UpdateMarkerPositionAndValueInMarkersTab(false);
            }
        }

        /// <summary>
        /// MouseUpAfterDragging Event of A Marker,B Marker, A SubMarker and B SubMarker.
        /// </summary>
        private void Markers_MouseUpAfterDragging(object sender, EventArgs e)
        {
            // After a drag ends, the markers tab is updated with true, which separates it from the
            // updates pushed during the drag.
            UpdateMarkerPositionAndValueInMarkersTab(true);
            // Reset the flag when mouse is up from dragging a CursorTool
            isMarkerIsSelectedForDragging = false;
            // Shifting the stored X by 5 makes the next mouse move pass the 5-pixel threshold, so
            // the marker tooltip appears again at once.
            mousePositionForMarker.X = mousePositionForMarker.X - 5;
        }

        private void Marker_CursorSelectedByMouse(object sender, CursorSelectedEventArgs e)
        {
            // Set the flag when a CursorTool is selected for dragging with mouse
            isMarkerIsSelectedForDragging = true;
        }
        #endregion
        #region Hide Tool tip

        /// <summary>
        /// Hides the tooltip for CursorTool marker
        /// </summary>
        private void HideMarkersToolTip()
        {
            toolTipForMarkers.Hide(this.graph);
            // Resetting X to 0 lets the next show pass the movement threshold at any location that
            // is not near X 0.
            mousePositionForMarker.X = 0;
        }

        /// <summary>
        /// Hides the tooltip for CursorTool marker in modify event marker state
        /// </summary>
        private void HideModifyMarkersToolTip()
        {
            toolTipForEventMarkerModification.Hide(graph);
            mousePositionForModifyEventMarker.X = 0;
        }

        /// <summary>
        /// Hides the tooltip for events.
        /// </summary>
        private void HideEventToolTip()
        {
            tooltipForEvent.Hide(this.graph);
            mousePositionForToolTipEvent.X = 0;
        }

        /// <summary>
        /// Hides the Trace ToolTip.
        /// </summary>
        private void HideTraceToolTip()
        {
            toolTipForTrace.Hide(this.graph);
            mousePosition.X = 0;
        }

        /// <summary>
        /// Hide ToolTip for Event. If the given TickMark is not an EventMarker.
        /// </summary>
        /// <param name="eventTickMark"></param>
        private void HideEventToolTip(TickMark eventTickMark)
        {
            // A non-null tick mark keeps the event tooltip open. Only a null one hides it.
            if (eventTickMark == null)
            {
                HideEventToolTip();
            }
        }
        #endregion
        #region Tooltip

        /// <summary>
        /// Shows ToolTip for given EventTickMark in the specified location.
        /// </summary>
        /// <param name="tooltipText"></param>
        /// <param name="location"></param>
        private void ShowToolTipForEvent(string tooltipText, Point location)
        {
            // One trailing CRLF left by AppendLine is removed, so "Type: X\r\nLoss: 1\r\n" shows
            // as "Type: X\r\nLoss: 1" without a blank last line.
            if (tooltipText.EndsWith("\r\n"))
            {
                tooltipText = tooltipText.Substring(0, tooltipText.LastIndexOf("\r\n"));
            }

            location.Offset(offsetForTooltip);
            // The 1-pixel threshold skips only a repeat at the same point. A move from (100,50) to
            // (101,50) already shows the tooltip again.
            if (mousePositionForToolTipEvent.X - 1 >= location.X || mousePositionForToolTipEvent.X + 1 <= location.X || mousePositionForToolTipEvent.Y - 1 >= location.Y || mousePositionForToolTipEvent.Y + 1 <= location.Y)
            {
                mousePositionForToolTipEvent = location;

                // The marker and modification tooltips are hidden first so they do not overlap the
                // event tooltip.
                HideMarkersToolTip();

                toolTipForEventMarkerModification.Hide(graph);

                // hide the tooltip for trace, since Trace receives mouse move events always, it will show trace tooltip over the event tooltip
                HideTraceToolTip();

                tooltipForEvent.Show(tooltipText, this.graph, location);
            }
        }

        /// <summary>
        /// Method to generate the text for ToolTip for the Merged Event (MergeFirst type).
        /// </summary>
        /// <param name="eventPosition"></param>
        /// <param name="eventLoss"></param>
        /// <param name="reflectanceLoss"></param>
        /// <param name="eventTypeName"></param>
        /// <param name="isReflective"></param>
        /// <param name="comment"></param>
        /// <param name="mergedEventType"></param>
        /// <param name="totalreflectance"></param>
        /// <param name="totalLoss"></param>
        /// <param name="isMainEventSaturated"></param>
        /// <param name="isSubEventSaturated"></param>
        /// <returns></returns>
        private string GenerateTextForToolTipEventofMergedType(double eventPosition, double eventLoss, double reflectanceLoss, string eventTypeName, bool isReflective, string comment, string mergedEventType, double totalreflectance, double totalLoss, bool isMainEventSaturated, bool isSubEventSaturated)
        {
            // A merged event is shown as the main event block, built from the totals and the
            // comment, followed by the first sub-event's type and its loss or reflectance.
            StringBuilder tooltipText = new StringBuilder(string.Empty);
            string mainEventData = GenerateToolTipTextforMergedMainEvent(eventPosition, mergedEventType, totalreflectance, totalLoss, isMainEventSaturated, isReflective, comment);
            tooltipText.Append(mainEventData);

            string subEventFirstdata = GenerateTooltipForFirstSubEventData(eventLoss, reflectanceLoss, eventTypeName, isReflective, comment, isSubEventSaturated);
            // AppendLine leaves a trailing newline here, which ShowToolTipForEvent removes before
            // display.
            tooltipText.AppendLine(subEventFirstdata);

            return tooltipText.ToString();
        }

        /// <summary>
        /// Generates Tooltip Content of the Merged main Event of MergedFirst and MergedSecond Type.
        /// </summary>
        /// <param name="eventPosition"></param>
        /// <param name="mergedEventType"></param>
        /// <param name="totalreflectance"></param>
        /// <param name="totalLoss"></param>
        /// <param name="isMainEventSaturated"></param>
        /// <param name="isReflectance"></param>
        /// <param name="comment"></param>
        /// <returns></returns>
        private string GenerateToolTipTextforMergedMainEvent(double eventPosition, string mergedEventType, double totalreflectance, double totalLoss, bool isMainEventSaturated, bool isReflectance, string comment)
        {
            // Lines are added in this order: type, position, total loss, reflectance for
            // reflective events, and the comment when it is not empty. Each line ends with a
            // newline.
            StringBuilder sb = new StringBuilder(string.Empty);

            string typeTooltip = GetTypeTooltipText(mergedEventType);
            sb.AppendLine(typeTooltip);

            string positionTooltip = GetPositionTooltipText(eventPosition);
            sb.AppendLine(positionTooltip);

            string lossToolTip=GetLossToolTipText(totalLoss, OtdrResource.Loss);
            sb.AppendLine(lossToolTip);

            if (isReflectance)
            {
                string reflectanceToolTip = GetReflectanceToolTipText(totalreflectance, isMainEventSaturated, OtdrResource.Reflectance);
                sb.AppendLine(reflectanceToolTip);
            }

            if (!string.IsNullOrEmpty(comment))
            {
                string commentTooltipText = GetCommentToolTipText(comment);
                sb.AppendLine(commentTooltipText);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Generates the Tooltip Content of the First SubEvent.
        /// </summary>
        /// <param name="eventLoss"></param>
        /// <param name="reflectanceLoss"></param>
        /// <param name="eventTypeName"></param>
        /// <param name="isReflective"></param>
        /// <param name="comment"></param>
        /// <param name="isSubEventSaturated"></param>
        /// <returns></returns>
        private string GenerateTooltipForFirstSubEventData(double eventLoss, double reflectanceLoss, string eventTypeName, bool isReflective, string comment, bool isSubEventSaturated)
        {
            StringBuilder sb = new StringBuilder(string.Empty);
            // The sub-event captions carry the ONEWITHBRACES suffix to set them apart from the
            // main event's lines.
            string typeCaption = ServiceRepository.ResourceManager.GetString("Type") + ONEWITHBRACES;
            string typeTooltip = GetTypeTooltipText(eventTypeName, typeCaption);
            sb.AppendLine(typeTooltip);

            // A reflective sub-event shows only its reflectance, and a non-reflective one only its
            // loss, never both.
            if (isReflective)
            {
                string relectanceCaption = OtdrResource.Reflectance + ONEWITHBRACES;
                string reflectanceToolTip = GetReflectanceToolTipText(reflectanceLoss, isSubEventSaturated, relectanceCaption);
                sb.AppendLine(reflectanceToolTip);
            }
            else
            {
                string lossCaption = OtdrResource.Loss + ONEWITHBRACES;
                string lossToolTip = GetLossToolTipText(eventLoss, lossCaption);
                sb.AppendLine(lossToolTip);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Generates the Text for the event tooltip.
        /// </summary>
        /// <param name="eventPosition"></param>
        /// <param name="eventLoss"></param>
        /// <param name="reflectanceLoss"></param>
        /// <param name="eventTypeName"></param>
        /// <param name="isReflective"></param>
        /// <param name="comment"></param>
        /// <param name="isEventSaturated"></param>
        /// <returns></returns>
        private string GenerateTextForToolTipForEvent(double eventPosition, double eventLoss, double reflectanceLoss, string eventTypeName, bool isReflective, string comment, bool isEventSaturated)
        {
            // Builds a single event's tooltip from type, position, loss, optional reflectance and
            // optional comment.
            StringBuilder sb = new StringBuilder(string.Empty);
            string typeTooltip = GetTypeTooltipText(eventTypeName);
            sb.AppendLine(typeTooltip);

            string positionTooltip = GetPositionTooltipText(eventPosition);
            sb.AppendLine(positionTooltip);

            string lossToolTip = GetLossToolTipText(eventLoss, OtdrResource.Loss);
            sb.AppendLine(lossToolTip);

            if (isReflective)
            {
                string reflectanceToolTip = GetReflectanceToolTipText(reflectanceLoss, isEventSaturated, OtdrResource.Reflectance);
                sb.AppendLine(reflectanceToolTip);
            }

            if(!string.IsNullOrEmpty(comment))
            {
                string commentTooltipText = GetCommentToolTipText(comment);
                // The comment is appended without a newline, so the text ends in a newline only
                // when there is no comment.
                sb.Append(commentTooltipText);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the Tooltip text for the Type.
        /// </summary>
        /// <param name="eventtype"></param>
        /// <returns></returns>
        private string GetTypeTooltipText(string eventtype)
        {
            StringBuilder typeTooltip = new StringBuilder(string.Empty);
            // The "Type" caption is fetched from the resource manager on each call.
            typeTooltip.AppendFormat("{0}: {1}", ServiceRepository.ResourceManager.GetString("Type"), eventtype);
            return typeTooltip.ToString();
        }

        /// <summary>
        /// Gets the Tooltip Text for the Type.
        /// </summary>
        /// <param name="eventtype"></param>
        /// <param name="typeCaption"></param>
        /// <returns></returns>
        private string GetTypeTooltipText(string eventtype, string typeCaption)
        {
            StringBuilder typeTooltip = new StringBuilder(string.Empty);
            typeTooltip.AppendFormat("{0}: {1}", typeCaption, eventtype);
            return typeTooltip.ToString();
        }

        /// <summary>
        /// Gets the Tooltip text for the position.
        /// </summary>
        /// <param name="eventPosition"></param>
        /// <returns></returns>
        private string GetPositionTooltipText(double eventPosition)
        {
            StringBuilder stbtooltipForPosition = new StringBuilder(string.Empty);
            // The position uses DistanceAndLengthPrecisionValue decimals and the current culture.
            // With a precision of 2, 1234.567 becomes 1234.57, followed by the configured distance
            // unit.
            string position = eventPosition.ToString("f" + otdrProperties.DistanceAndLengthPrecisionValue.ToString()) + " " + ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            stbtooltipForPosition.AppendFormat("{0}: {1}", OtdrResource.Position, position);
            return stbtooltipForPosition.ToString();
        }

        /// <summary>
        /// Gets the ToolTip text for the Loss.
        /// </summary>
        /// <param name="eventLoss"></param>
        /// <param name="lossCaption"></param>
        /// <returns></returns>
        private string GetLossToolTipText(double eventLoss, string lossCaption)
        {
            StringBuilder stbtooltipForLoss = new StringBuilder(string.Empty);
            // A NaN loss shows the THREEDASHES placeholder with no unit. Otherwise, with a
            // precision of 3, a loss of 0.25 shows as 0.250 dB.
            string loss = double.IsNaN(eventLoss) ? THREEDASHES : eventLoss.ToString("f" + otdrProperties.LossPrecisionValue.ToString()) + " dB";
            stbtooltipForLoss.AppendFormat("{0}: {1}", lossCaption, loss);
            return stbtooltipForLoss.ToString();
        }

        /// <summary>
        /// Gets the ToolTip text for the Reflectance.
        /// </summary>
        /// <param name="reflectanceLoss"></param>
        /// <param name="isEventSaturated"></param>
        /// <param name="reflectanceCaption"></param>
        /// <returns></returns>
        private string GetReflectanceToolTipText(double reflectanceLoss, bool isEventSaturated, string reflectanceCaption)
        {
            StringBuilder stbtooltipForReflectance = new StringBuilder(string.Empty);
            // A NaN reflectance shows the placeholder, and otherwise ReflectancePrecisionValue
            // decimals are used.
            string refectance = double.IsNaN(reflectanceLoss) ? THREEDASHES : reflectanceLoss.ToString("f" + otdrProperties.ReflectancePrecisionValue.ToString()) + " dB";

            if (isEventSaturated)
            {
                // Saturation prefixes ">" whether or not the value is the placeholder. With a
                // precision of 1, -45.2 shows as ">-45.2 dB".
                refectance = ">" + refectance;
            }
            stbtooltipForReflectance.AppendFormat("{0}: {1}", reflectanceCaption, refectance);
            return stbtooltipForReflectance.ToString();
        }

        /// <summary>
        /// Gets the ToolTip text for the Comment.
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        private string GetCommentToolTipText(string comment)
        {
            StringBuilder stbtooltipForComments = new StringBuilder(string.Empty);


            // Comments longer than 50 characters are cut into 50-character chunks, one per line. A
            // comment of 120 characters gives chunks 0-49, 50-99 and 100-119, while one of exactly
            // 50 stays on a single line. The comment must not be null, and the callers check for
            // this.
            int commentLen = comment.Length;
            List<string> commentList = new List<string>();

            if (commentLen > 50)
            {
                for (int j = 0; j < commentLen; j = j + 50)
                {
                    // When exactly 50 or fewer characters remain, the else branch takes the rest,
                    // so the final chunk is never past the end of the string.
                    if (comment.Length > (j + 50))
                    {
                        string commentToolTipText = comment.Substring(j, 50);
                        commentList.Add(commentToolTipText);
                    }
                    else
                    {
                        string commentToolTipText = comment.Substring(j, comment.Length - j);
                        commentList.Add(commentToolTipText);
                    }
                }
            }
            else
            {
                commentList.Add(comment);
            }

            // Chunks are joined with newlines, and the last one has none, so the comment adds no
            // trailing blank line.
            for (int i = 0; i < commentList.Count; i++)
            {
                // To Avoid AppendLine for last comment line
                if (i != commentList.Count - 1)
                {
                    stbtooltipForComments.AppendLine(commentList[i]);
                }
                else
                {
                    stbtooltipForComments.Append(commentList[i]);
                }
            }

            return stbtooltipForComments.ToString();
        }
        #endregion


        /// <summary>
        /// In 4600 xml AXS events are not there so need to display manually
        /// </summary>
        /// <param name="e"></param>
        /// <param name="elementDetails"></param>
        private void DisplayEventTooltip(MouseEventArgs e,ElementDetails elementDetails)
        {
            // Builds the event tooltip from element details. It only applies when the main
            // measurement is an AXS measurement, and otherwise nothing is shown.
            AxsMeasurement measurement = MeasurementManagementModel.CreateInstance().MainMeasurement.
                TraceMeasurement as AxsMeasurement;

            if (measurement == null)
            {
                return;
            }

            // The lookup key is the first display trace's wavelength scaled by 1e9 and written
            // with invariant culture. If the reader is not an OLM measurement, the key becomes the
            // text of NaN.
            string wavelength =( (((measurement.MeasurementReaderObject as Olm.OlmMeasurement)?.ConvertToDisplayTraces()[0].Wavelength)??double.NaN) *
                Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture);

            LossReflectanceDetails lossReflectanceDetails;
            // With no loss and reflectance entry for that key, no tooltip is shown.
            if (!elementDetails.LossReflectance.TryGetValue(wavelength, out lossReflectanceDetails))
            {
                return;
            }

            // The element's position is converted to a number and formatted with the distance
            // precision. The tooltip is built with no comment and as not saturated.
            double value = Common.Utilities.FormatNumber(System.Convert.ToDouble(elementDetails.Position), otdrProperties.DistanceAndLengthPrecisionValue);
            string tooltipText = GenerateTextForToolTipForEvent(value, System.Convert.ToDouble(lossReflectanceDetails.Loss), System.Convert.ToDouble(lossReflectanceDetails.Reflectance),
                elementDetails.ElementType, IsReflectiveEvent(elementDetails.ElementType), string.Empty, false);
            ShowToolTipForEvent(tooltipText, e.Location);
        }

        private static bool IsReflectiveEvent(String elementType)
        {
            // The element type is compared exactly with the connector resource string, and only
            // that type counts as reflective, so only connectors show a reflectance line.
            if (elementType.Equals(CommonResource.ElementType_Connector))
            { return true; }
            return false;
        }
    }
}
