/*
 * Sets the zoom of an OTDR trace chart and redraws a measurement's trace, span markers and event
 * marks on it. ZoomOptionChanged and ApplyZoom turn a zoom option string into axis ranges or zoom
 * modes, and then redraw the inject level of the main measurement. DrawMainMeasurement takes a
 * measurement's registered series off the chart and adds them back with event marks, spans and
 * markers. For bidirectional (BDR) traces it also adds the opposite-direction trace, reversed and
 * optionally inverted, underneath the main one. DrawrSingleDirectionalTrace draws one direction of
 * a BDR trace for a report, and it copies the zoom window of a companion graph when that graph is
 * zoomed. The methods share the direction, isEvent and mainTraceId fields and rely on the main
 * trace being the last series in SeriesCollection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_Link_View;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;
using Ralsanex.Kernos;
using Ralsanex.Kernos.IO;
using Ralsanex.Otdr;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Olm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.UI.Controls.EventGrid;
using Ralsanex.FastReporter.OtdrPlug.UI.Controls.SectionGrid;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
    {
        #region Internal Method

        /// <summary>
        /// Reacts to a new zoom option. The first block runs for every zoom type except A1, A2 and
        /// FourMarker, and that includes User, so for User both this block and the switch below act
        /// on the same option.
        /// </summary>
        internal void ZoomOptionChanged(bool keepZoomed, string zoomOption)
        {
            if (ZoomType != OtdrEnums.ZoomType.A1 && ZoomType != OtdrEnums.ZoomType.A2 && ZoomType != OtdrEnums.ZoomType.FourMarker)
            {
                if (zoomOption == "ButtonZoom100")
                {
                    HundredPercentZoom();
                }
                else if (zoomOption == string.Empty || keepZoomed == false)
                {
                    DrawGraph(true, keepZoomed);
                }
                else
                {
                    // The zoom is kept here. When the setting to save the zoomed area and marker
                    // positions is on, each selected OTDR or BDR test file is flagged as modified,
                    // so its optional save fields are written again.
                    foreach (var item in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                    {
                        if (otdrProperties.SaveZoomedAreaAndMarkersPositionValue)
                        {
                            if (item.TestFile.FileType is "OTDR" or "BDR")
                            {
                                item.TestFile.IsOptionalSaveFieldsModified = true;
                            }
                        }
                    }
                }
            }
            // User zoom: the option string picks the button action; an option that matches no case
            // changes nothing in this switch.
            if (ZoomType == OtdrEnums.ZoomType.User)
            {
                switch (zoomOption)
                {
                    case "ButtonZoom100":
                        HundredPercentZoom();
                        break;
                    case "ButtonA1":
                        Zoom(Otdr.Interfaces.EZoomMode.Zoom1, measurementManagement.SelectedEvents);
                        break;
                    case "ButtonA2":
                        Zoom(Otdr.Interfaces.EZoomMode.Zoom2, measurementManagement.SelectedEvents);
                        break;
                    case "Button4Markers":
                        Zoom(Otdr.Interfaces.EZoomMode.ZoomWith4Markers, measurementManagement.SelectedEvents);
                        break;
                    case "ButtonSelectEventFromFile":
                        // isEvent is cleared while SelectEventsFromFile runs and set again
                        // afterwards, so a nested call made during the selection skips this case
                        // and cannot recurse.
                        if (isEvent)
                        {
                            isEvent = false;
                            if (measurementManagement.MainMeasurement != null)
                            {
                                SelectEventsFromFile(measurementManagement.MainMeasurement.TraceMeasurement, measurementManagement.MainMeasurement.TraceDirection);
                            }
                            isEvent = true;
                        }
                        break;
                    case "ButtonFromFile":
                        if (measurementManagement.MainMeasurement != null)
                        {
                            // ZoomCustomFromFile returns false when it cannot apply a zoom taken
                            // from the file; the graph then falls back to full view.
                            if (!ZoomCustomFromFile(measurementManagement.MainMeasurement.TraceMeasurement, false, direction))
                            {
                                HundredPercentZoom();
                            }
                        }
                        break;
                    case "":
                        // An empty option resets to full view unless the caller wants the zoom
                        // kept and the graph is zoomed; a graph already at 100% is reset again.
                        if (!keepZoomed || Is100PercentGraph)
                        {
                            HundredPercentZoom();
                        }
                        break;
                }
                // The zoom calls above can change ZoomType; if it is no longer User, SetZoomNone
                // runs.
                if (ZoomType != OtdrEnums.ZoomType.User)
                {
                    SetZoomNone();
                }
                // Any non-empty option counts as a zoom change, so selected OTDR/BDR files are
                // flagged for saving when that setting is on.
                if (zoomOption != "")
                {
                    foreach (var item in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                    {     
                        if (otdrProperties.SaveZoomedAreaAndMarkersPositionValue && (item.TestFile.FileType == "OTDR" || item.TestFile.FileType == "BDR"))
                        {
                            item.TestFile.IsOptionalSaveFieldsModified = true;
                        }
                    }
                }
            }
            else
            {
                // Zooms started from the keyboard are left as they are. Otherwise A1, A2 and
                // FourMarker are applied again through SetZoomType with true, and any other
                // non-User type resets to full view.
                if (!isZoomActivatedByKeyBoard)
                {
                    switch (ZoomType)
                    {
                        case OtdrEnums.ZoomType.A1:
                            SetZoomType(ZoomType,true);
                            break;
                        case OtdrEnums.ZoomType.A2:
                            SetZoomType(ZoomType,true);
                            break;
                        case OtdrEnums.ZoomType.FourMarker:
                            SetZoomType(ZoomType, true);
                            break;
                        default:
                            HundredPercentZoom();
                            break;
                    }
                }
            }

            ((TextShape)graph.Axes.Left.Labels).Font.Size = (int)(originalLeftLabelFontSize * DpiSetter.DpiFactor);
            ((TextShape)graph.Axes.Bottom.Labels).Font.Size = (int)(originalBottomLabelFontSize * DpiSetter.DpiFactor);

            // The inject level is drawn last, after the axis range and label fonts are final, and
            // always for the combined AB_BA direction.
            MeasurementTrace mainMeasurementTrace = measurementManagement.MainMeasurement;
            if (mainMeasurementTrace != null)
            {
                DrawInjectLevel(mainMeasurementTrace.TraceMeasurement, mainMeasurementTrace.Wavelength, MeasurementDirection.AB_BA);
            }
        }

        /// <summary>
        /// Applies the zoom option saved in the plug-in settings. Unlike ZoomOptionChanged it
        /// ignores ZoomType, makes no fallback when the file zoom fails, and leaves the axes
        /// unchanged for an unknown option.
        /// </summary>
        public void ApplyZoom()
        {
            switch (OtdrFileProcessing.OtdrPlugSettings.ZoomOption.Trim())
            {
                case "ButtonZoom100":
                    // Full view: Y runs from 0 to the largest Y value plus a margin of 2, and X
                    // covers the stored minimum to maximum.
                    graph.Axes.Left.SetMinMax(0, graphYAxisMaxValue + 2);
                    graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                    break;

                case "ButtonA1":
                    Zoom(Otdr.Interfaces.EZoomMode.Zoom1, measurementManagement.SelectedEvents);
                    break;

                case "ButtonA2":
                    Zoom(Otdr.Interfaces.EZoomMode.Zoom2, measurementManagement.SelectedEvents);
                    break;

                case "Button4Markers":
                    Zoom(Otdr.Interfaces.EZoomMode.ZoomWith4Markers, measurementManagement.SelectedEvents);
                    break;

                case "ButtonSelectEventFromFile":
                    // Same guard against re-entry through isEvent as in ZoomOptionChanged.
                    if (isEvent)
                    {
                        isEvent = false;
                        if (measurementManagement.MainMeasurement != null)
                        {
                            SelectEventsFromFile(measurementManagement.MainMeasurement.TraceMeasurement, measurementManagement.MainMeasurement.TraceDirection);
                        }
                        isEvent = true;
                    }
                    break;

                case "ButtonFromFile":
                    if (measurementManagement.MainMeasurement != null)
                    {
                        // The result is ignored; if no zoom can be taken from the file, the
                        // current axes stay as they are.
                        ZoomCustomFromFile(measurementManagement.MainMeasurement.TraceMeasurement, false, direction);
                    }
                    break;
            }

            MeasurementTrace mainMeasurementTrace = measurementManagement.MainMeasurement;
            if (mainMeasurementTrace != null)
            {
                DrawInjectLevel(mainMeasurementTrace.TraceMeasurement, mainMeasurementTrace.Wavelength, MeasurementDirection.AB_BA);
            }
        }

        #endregion

        /// <summary>
        /// Get Span Start and Span End Element Index
        /// </summary>
        private static void GetSpanStartAndSpanEndElementIndex(IMeasurement mainMeasurement, out int spanStart, out int spanEnd)
        {
            // -1 means "not found". Both values stay -1 when the element grid has no DataTable, no
            // row matches the measurement, or no element carries the flag.
            spanStart = spanEnd = -1;
            DataTable elementTable = OtdrAxsElementGrid.GetInstance().DataSource as DataTable;

            if (elementTable == null)
                return;

            DataRow row = OtdrGraphUtilities.GetMeasurementRow(elementTable, mainMeasurement);
            if (row == null)
                return;

            ProcessMeasurementRow(ref spanStart, ref spanEnd, elementTable, row);            
        }

        /// <summary>
        /// Counts only the cells in columns whose name contains "Element" that hold a non-group
        /// ElementDetails, so the index is a position among real elements. Example: Element1 is a
        /// group, Element2 is the link start, Element3 is plain and Element4 is the link end; this
        /// gives spanStart 0 and spanEnd 2. If several cells carry a flag, the last one wins.
        /// </summary>
        private static void ProcessMeasurementRow(ref int spanStart, ref int spanEnd, DataTable elementTable, DataRow row)
        {
            int index = 0;
            foreach (DataColumn column in elementTable.Columns)
            {
                if (column.ColumnName.Contains("Element"))
                {
                    var elementDetails = row[column] as ElementDetails;

                    if (elementDetails != null)
                    {
                        // A group element is skipped before index++, so it does not shift the
                        // positions of the elements after it.
                        if (elementDetails.IsGroupElement)
                            continue;
                        if (elementDetails.IsLinkStartElement)
                        {
                            spanStart = index;
                        }

                        if (elementDetails.IsLinkEndElement)
                        {
                            spanEnd = index;
                        }
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Get Span Start or Span End Position
        /// </summary>
        /// <param name="trace">single pulse trace</param>
        /// <param name="spanStart">sapn start element index</param>
        /// <param name="spanEnd">span end element index</param>
        /// <returns>span start and end position</returns>
        private static (double,double) GetSpanStartAndSpanEndPosition(SinglePulseTrace trace, int spanStart, int spanEnd)
        {
            // Maps the element indexes to physical events by the order in which they are
            // enumerated. An index that is never reached, such as -1 or one past the last event,
            // leaves its position at -1. Example: indexes 0 and 2 give the positions of the first
            // and third events.
            double spanStartPosition = -1;
            double spanEndPosition = -1;
            int index = 0;
            foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
            {
                if (index == spanStart)
                {
                    spanStartPosition = (physicalEvent as Event).Position;
                }
                if (index == spanEnd)
                {
                    spanEndPosition = (physicalEvent as Event).Position;
                }
                index++;
            }
            return (spanStartPosition, spanEndPosition);
        }

        /// <summary>
        /// Draws the main measurement again. Its existing series are always removed first, and they
        /// are added back only when draw is true.
        /// </summary>
        private void DrawMainMeasurement(IMeasurement mainMeasurement, string wavelength, bool draw)
        {
            if (mainMeasurement == null) 
                return;

            // With no direction chosen yet, or a bidirectional measurement chosen as a whole (Bidir),
            // the A-to-B trace is treated as the main one.
            if (direction == MeasurementDirection.None || direction == MeasurementDirection.Bidir)
            {
                direction = MeasurementDirection.AB;
            }
            FastLineCustom fastLine = null;
            FastLineCustom fastLine1 = null;

            // The series already registered for this measurement and wavelength; null means
            // nothing is registered and the method draws nothing.
            var fastLines = measurementsWithLine.GetFastLines(mainMeasurement, wavelength);

            if (fastLines != null)
            {
                // fastLine1 keeps the second registered series. The BDR AB branch colours it, so
                // that branch needs at least two registered series.
                if (fastLines.Count > 1)
                {
                    fastLine = fastLines[0] as FastLineCustom;
                    fastLine1 = fastLines[1] as FastLineCustom;
                }

                // Every registered series is taken off the chart. After the loop fastLine refers
                // to the last one, which the OTDR branch adds back.
                foreach (Series s in fastLines)
                {
                    SeriesCollection.Remove(s);
                    fastLine = s as FastLineCustom;
                }

                if (mainMeasurement.MeasurementType == "OTDR")
                {
                    SinglePulseTrace singleTrace;

                    // An OLM measurement supplies its first single pulse trace; any other kind of
                    // reader object besides a single pulse trace throws.
                    switch (mainMeasurement.MeasurementReaderObject)
                    {
                        case OlmMeasurement olmMeasurement:
                            singleTrace = olmMeasurement.SinglePulseTraces[0];
                            break;
                        case SinglePulseTrace singlePulseTrace:
                            singleTrace = singlePulseTrace;
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                    if (draw)
                    {
                        SeriesCollection.Add(fastLine);
                        // For AXS measurements the span bounds come from the event marks; for
                        // other measurements they come from the trace's own event table.
                        if (mainMeasurement is AxsMeasurement)
                        {
                            GetEventMarksForAxs(mainMeasurement, fastLine, out double spanStart, out double spanEnd);
                            OtdrGraphUtilities.DrawSpans(fastLine, spanStart, spanEnd);
                        }
                        else
                        {
                            GetEventMarks(singleTrace, mainMeasurement.Direction, fastLine);
                            DrawSpans(singleTrace, fastLine);
                        }
                        if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                        {
                            DrawMarkers(mainMeasurement, wavelength);
                        }
                        DrawInjectLevel(mainMeasurement, wavelength, MeasurementDirection.AB_BA);
                    }
                    // Colours the last series black. With draw true this is the main line just
                    // added; with draw false it is whatever series is now last on the chart.
                    SeriesCollection[SeriesCollection.Count - 1].Color = Color.Black;
                }

                else if (mainMeasurement.MeasurementType == "BDR")
                {
                    // A BDR measurement must carry a BidirectionalTrace; the direct cast throws
                    // otherwise.
                    BidirectionalTrace bidirectionalTrace = (BidirectionalTrace)mainMeasurement.MeasurementReaderObject;
                    if (direction == MeasurementDirection.AB)
                    {
                        fastLine1.Color = Color.Blue;
                        if (draw)
                        {
                            // The opposite (BA) samples are copied into a new array, so inverting
                            // and reversing them leaves the trace's own samples unchanged.
                            // Reversing them lines them up with distance measured from A.
                            double[] samples = null;
                            double[] samples1 = null;
                            samples = ((SinglePulseTrace)bidirectionalTrace.TraceAB).Samples;
                            samples1 = new double[((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.Length];
                            ((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.CopyTo(samples1, 0);
                            if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                            {
                                samples1 = GetInvertedSamplesForTraceBToA(samples1);
                            }
                            Array.Reverse(samples1);
                            // The opposite trace is created first and the main trace second, so
                            // the main trace ends up as the last series. The lookups just after
                            // each call and the zero offset at the end rely on this.
                            CreateGraphForSingleDirection(bidirectionalTrace.TraceBA, samples1, Color.Blue, MeasurementDirection.BA, draw);
                            fastLine1 = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
                            CreateGraphForSingleDirection(bidirectionalTrace.TraceAB, samples, Color.Black, MeasurementDirection.AB, draw);
                            fastLine = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
                            // Event marks go on both lines; the flag is true only for the main
                            // trace, and spans are drawn on the main trace alone.
                            GetEventMarks(bidirectionalTrace.EventTable, MeasurementDirection.BA, bidirectionalTrace.TraceBA, false, fastLine1);
                            GetEventMarks(bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceAB, true, fastLine);
                            DrawSpans(bidirectionalTrace.TraceAB, fastLine);
                        }
                    }
                    else if (direction == MeasurementDirection.BA)
                    {
                        // Mirror of the AB case with the roles swapped. The BA trace is still blue
                        // and the AB trace black, whichever of the two is the main one.
                        if (draw)
                        {
                            double[] samples = null;
                            double[] samples1 = null;

                            samples = ((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples;
                            samples1 = new double[((SinglePulseTrace)bidirectionalTrace.TraceAB).Samples.Length];
                            ((SinglePulseTrace)bidirectionalTrace.TraceAB).Samples.CopyTo(samples1, 0);
                            if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                            {
                                samples1 = GetInvertedSamplesForTraceBToA(samples1);
                            }
                            Array.Reverse(samples1);
                            // The direction argument gives the role of the series, not the
                            // physical trace: BA for the reversed opposite line and AB for the
                            // main line.
                            CreateGraphForSingleDirection(bidirectionalTrace.TraceAB, samples1, Color.Black, MeasurementDirection.BA, draw);
                            fastLine1 = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
                            CreateGraphForSingleDirection(bidirectionalTrace.TraceBA, samples, Color.Blue, MeasurementDirection.AB, draw);
                            fastLine = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
                            fastLine.Color = Color.Blue;
                            GetEventMarks(bidirectionalTrace.EventTable, MeasurementDirection.AB, bidirectionalTrace.TraceAB, false, fastLine1);
                            GetEventMarks(bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceBA, true, fastLine);
                            DrawSpans(bidirectionalTrace.TraceBA, fastLine);
                        }
                    }
                }
                // Axis units are set to the application unit, and the zero offset is applied to
                // the last series, the main trace.
                OtdrGraphUtilities.SetAxis(graph, applicationUnit);
                graph.SeriesUtilities.SetZeroOffset((FastLineCustom)SeriesCollection[SeriesCollection.Count - 1], false, false);
            }
        }
       
        /// <summary>
        /// Get Inverted Samples For Trace B To A
        /// </summary>
        private double[] GetInvertedSamplesForTraceBToA(double[] samplesBa)
        {
            // Flips the trace vertically: each sample becomes max minus sample. Example: [2, 5, 3]
            // has max 5 and gives [3, 0, 2].
            double[] samples = new double[samplesBa.Length];
            double max = OtdrGraphUtilities.GetMax(samplesBa);
            for (int i = 0; i < samplesBa.Length; i++)
            {
                samples[i] = max - samplesBa[i];
            }
            return samples;
        }

        private ushort[] GetInvertedSamplesForTraceBToA(ushort[] samplesBa) 
        { 
            // Same inversion for raw ushort samples. As long as GetMax returns the largest sample,
            // every difference is between 0 and max and fits in a ushort; for example [100, 400]
            // gives [300, 0].
            ushort[] samples = new ushort[samplesBa.Length]; 
            ushort max = GetMax(samplesBa); 
            for (int i = 0; i < samplesBa.Length; i++) 
            { 
                samples[i] = (ushort)(max - samplesBa[i]); 
            } 
            return samples; 
            }

        /// <summary>
        /// Draw Span
        /// </summary>
        private void DrawSpans(Trace singleTrace, FastLineCustom fastLine)
        {
            // The span markers are turned red and shown. Each end is turned on only when the event
            // table has that event. Its position is converted from meters to the application unit
            // and then snapped to the nearest X value on the line. A missing event leaves that
            // end's earlier state as it was.
            fastLine.Spans.Color = Color.Red;
            fastLine.Spans.Visible = true;

            if (singleTrace.EventTable.SpanStartEvent != null)
            {
                fastLine.Spans.SpanStartPosition = fastLine.NearestXValueLinear(OtdrBaseFileProcessing.TransformValueByMeters(singleTrace.EventTable.SpanStartEvent.Position, applicationUnit));
                fastLine.Spans.SpanStartActive = true;
            }
            if (singleTrace.EventTable.SpanEndEvent != null)
            {
                fastLine.Spans.SpanEndPosition = fastLine.NearestXValueLinear(OtdrBaseFileProcessing.TransformValueByMeters(singleTrace.EventTable.SpanEndEvent.Position, applicationUnit));
                fastLine.Spans.SpanEndActive = true;
            }
        }

        /// <summary>
        /// Draw Single Directional Trace used in trace mode report
        /// </summary>
        public void DrawrSingleDirectionalTrace(IMeasurement measurement, MeasurementDirection measurementDirection)
        {
            // Draws only bidirectional measurements; any other reader object draws nothing.
            if (measurement.MeasurementReaderObject is BidirectionalTrace bdrTrace)
            {
                SinglePulseTrace trace = null;
                // A direction other than AB or BA leaves trace null, so nothing is drawn.
                if (measurementDirection == MeasurementDirection.AB)
                {
                    trace = (SinglePulseTrace)bdrTrace.TraceAB;
                }
                else if (measurementDirection == MeasurementDirection.BA)
                {
                    trace = (SinglePulseTrace)bdrTrace.TraceBA;
                }
                if (trace != null)
                {
                    // If the companion graph exists and is zoomed, its window is copied: Y is used
                    // as it is and X is converted from meters. Otherwise the report trace is drawn
                    // at full view.
                    if (otdrSingleDirectionGraph != null && !otdrSingleDirectionGraph.Is100PercentGraph)
                    {
                        graph.Axes.Left.SetMinMax(otdrSingleDirectionGraph.GraphMinimumY, otdrSingleDirectionGraph.GraphMaximumY);
                        graph.Axes.Bottom.SetMinMax(OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMinimumX, applicationUnit), OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMaximumX, applicationUnit));
                        // The trace is drawn with the AB role whichever direction it comes from,
                        // because it is the only trace in this graph.
                        CreateGraphForSingleDirection(trace, trace.Samples, Color.Black, MeasurementDirection.AB, true);
                    }
                    else
                    {
                        CreateGraphforReport(trace, trace.Samples, Color.Black, MeasurementDirection.AB);
                        graph.Axes.Left.SetMinMax(0, graphYAxisMaxValue + 2);
                        graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);                        
                    }
                    DrawMarkers(measurement, measurementDirection);
                    // mainTraceId is set to the index of the last series after drawing. Later
                    // lookups of the main line use this index.
                    this.mainTraceId = SeriesCollection.Count - 1;
                    FastLineCustom fastLine = (FastLineCustom)SeriesCollection[mainTraceId];
                    // Stores the report's direction so that later drawing calls on this control
                    // use it.
                    this.direction = measurementDirection;
                    Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable eventTable = (Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable)EventGrid.CreateInstance().DataSource;
                    // Event marks are taken from the trace's own event table and matched against
                    // the event grid's table and the selected measurements.
                    EventInformation.GetEventMarksForSingleDirectionalTrace(trace.EventTable, MeasurementDirection.AB, fastLine, false, false, eventTable, OtdrBaseFileProcessing.SelectedMeasurements);
                    DrawSpans(trace, fastLine);
                    OtdrGraphUtilities.SetAxis(graph, applicationUnit);
                    DrawInjectLevel(measurement, string.Empty, measurementDirection);
                    showMarkersOnReportForBDRTrace(measurement, measurementDirection);
                }
            }
        }

        private static bool isOnlyOtdrOrBdrType(string selectedType)
        {
            // True only for these four exact strings, so order matters and spacing matters.
            // Example: "BDR,OTDR" gives true, while "OTDR, BDR" and "OTDR,OLM" give false.
            return selectedType == "BDR" || selectedType == "OTDR" || selectedType == "OTDR,BDR" || selectedType == "BDR,OTDR";
        }
    }
}
