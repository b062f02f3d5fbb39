/*
 * Draws the two halves of a bidirectional OTDR measurement onto the chart, places event tick marks
 * on the trace lines, and zooms the chart axes onto selected events. DrawBidirectional draws the
 * halves in an order set by the main measurement's direction and stores that direction in the
 * direction field. It then hands each line to an event-mark builder, but only for the first
 * measurement; later measurements may be offset vertically instead. The mark builders clear a
 * line's tick marks and reset the shared lookup collections they fill, which map each tick back to
 * its event, sub-event, element or section. Event numbers are taken relative to the span limits of
 * the event grid's EventTable. zoomOnReport sets the direction field, then converts or mirrors the
 * selected events' windows onto the chart's axes.
 */
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Events;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.UI.OtdrOtauGraphDialog;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Enums;
using Ralsanex.FastReporter.OtdrOlm.UI.Forms;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Steema.TeeChart;
using Steema.TeeChart.Axis;
using Steema.TeeChart.Functions;
using Steema.TeeChart.Styles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
    {
        /// <summary>
        /// Fits both chart axes to the events of the first entry in selectedEvents and returns true
        /// only when all four bounds were found and applied. It returns false when graph is null,
        /// when there are no entries, or when any per-event zoom call throws, and the axes are then
        /// left as they were. The direction field is overwritten from the entry's key, so it
        /// changes even when the method returns false.
        /// </summary>
        private bool zoomOnReport(EZoomMode zoomMode, Dictionary<MeasurementTrace, List<Ralsanex.Otdr.Event>> selectedEvents, bool forSingleTrace)
        {
            bool result = false;
            // The four bounds start as NaN so the first event's window is always taken. Later
            // events only widen it, so the result is the union of all per-event windows. zoomStart/zoomEnd
            // are the distance start and end, dbZoomMin/dbZoomMax the dB minimum and maximum.
            double zoomStart = double.NaN;
            double zoomEnd = double.NaN;
            double dbZoomMin = double.NaN;
            double dbZoomMax = double.NaN;
            // singlePulseTrace is the BA half of a BDR measurement and is used only for mirroring;
            // singlePulseTrace2 is the trace the event windows are computed on.
            SinglePulseTrace singlePulseTrace = null;
            SinglePulseTrace singlePulseTrace2 = null;
            if (graph == null)
            {
                return false;
            }

            if (selectedEvents == null || selectedEvents.Count <= 0)
            {
                return false;
            }

            // Only the first entry is processed: the break after the inner loop, and the one taken
            // on a null event list, both leave the outer loop after one pass.
            foreach (KeyValuePair<MeasurementTrace, List<Ralsanex.Otdr.Event>> selectedEvent in selectedEvents)
            {
                direction = selectedEvent.Key.TraceDirection;
                // For an OTDR measurement the reader object is the single-pulse trace itself. For
                // BDR the trace is picked by direction, and any other direction is treated as AB
                // while singlePulseTrace2 stays null.
                if (selectedEvent.Key.TraceMeasurement.MeasurementType == "OTDR")
                {
                    singlePulseTrace2 = (SinglePulseTrace)selectedEvent.Key.TraceMeasurement.MeasurementReaderObject;
                }
                else if (selectedEvent.Key.TraceMeasurement.MeasurementType == "BDR")
                {
                    BidirectionalTrace bidirectionalTrace = (BidirectionalTrace)selectedEvent.Key.TraceMeasurement.MeasurementReaderObject;
                    singlePulseTrace = (SinglePulseTrace)bidirectionalTrace.TraceBA;
                    if (selectedEvent.Key.TraceDirection == MeasurementDirection.AB)
                    {
                        singlePulseTrace2 = (SinglePulseTrace)bidirectionalTrace.TraceAB;
                    }
                    else if (selectedEvent.Key.TraceDirection == MeasurementDirection.BA)
                    {
                        singlePulseTrace2 = (SinglePulseTrace)bidirectionalTrace.TraceBA;
                    }
                    else
                    {
                        direction = MeasurementDirection.AB;
                    }
                }

                if (selectedEvent.Value == null)
                {
                    break;
                }

                foreach (Ralsanex.Otdr.Event item in selectedEvent.Value)
                {
                    // Null events are skipped and do not affect the bounds.
                    if (item == null)
                    {
                        continue;
                    }

                    try
                    {
                        double ab_zoomStart;
                        double ab_zoomEnd;
                        double ab_DbZoomMin;
                        double ab_DbZoomMax;
                        // Zoom1 and Zoom2 map to the first two EventAnalysis zoom levels, and
                        // every other mode maps to the third; all three fill the same four
                        // outputs.
                        if (zoomMode == EZoomMode.Zoom1)
                        {
                            EventAnalysis.GetSinglePulseABZoom(singlePulseTrace2, item, out ab_zoomStart, out ab_zoomEnd, out ab_DbZoomMin, out ab_DbZoomMax);
                        }
                        else if (zoomMode == EZoomMode.Zoom2)
                        {
                            EventAnalysis.GetSinglePulseABLevel2Zoom(singlePulseTrace2, item, out ab_zoomStart, out ab_zoomEnd, out ab_DbZoomMin, out ab_DbZoomMax);
                        }
                        else
                        {
                            EventAnalysis.GetSinglePulseABLevel3Zoom(singlePulseTrace2, item, out ab_zoomStart, out ab_zoomEnd, out ab_DbZoomMin, out ab_DbZoomMax);
                        }

                        // With a first window of 2..5 and a second of 4..9, the start stays 2 and
                        // the end becomes 9.
                        if (double.IsNaN(zoomStart) || ab_zoomStart < zoomStart)
                        {
                            zoomStart = ab_zoomStart;
                        }

                        if (double.IsNaN(zoomEnd) || ab_zoomEnd > zoomEnd)
                        {
                            zoomEnd = ab_zoomEnd;
                        }

                        if (double.IsNaN(dbZoomMin) || ab_DbZoomMin < dbZoomMin)
                        {
                            dbZoomMin = ab_DbZoomMin;
                        }

                        if (double.IsNaN(dbZoomMax) || ab_DbZoomMax > dbZoomMax)
                        {
                            dbZoomMax = ab_DbZoomMax;
                        }
                    }
                    catch
                    {
                        // A failure on any event abandons the whole zoom, even when earlier events
                        // gave valid windows.
                        return false;
                    }
                }

                break;
            }

            // Mirroring applies only to BA events of a bidirectional main measurement when the
            // combined graph is zoomed. DrawBidirectional draws the BA samples reversed, so BA
            // positions must be flipped to land on the same x values.
            if (direction == MeasurementDirection.BA && measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR" && singlePulseTrace != null && !forSingleTrace)
            {
                // Entered when at least one bound was found.
                if (!double.IsNaN(zoomEnd) || !double.IsNaN(zoomStart) || !double.IsNaN(dbZoomMax) || !double.IsNaN(dbZoomMin))
                {
                    double traceLength = OtdrGraphUtilities.GetTraceLength(singlePulseTrace2, singlePulseTrace.Samples, applicationUnit);
                    // Distance between two adjacent samples of the trace, taken from its
                    // index-to-position conversion.
                    double sampleSpacing = singlePulseTrace2.ConvertSampleIndexToPosition(1) - singlePulseTrace2.ConvertSampleIndexToPosition(0);
                    double metersPerUnit = OtdrBaseFileProcessing.TransformValueToMeters(1.0, applicationUnit);
                    // traceLength cancels out, so traceLength + extraLength is the last point's
                    // index times the spacing, converted to the application unit. For example,
                    // last point 20000, spacing 0.5 m and a 1000 m unit give 10.
                    double extraLength = (double)OtdrGraphUtilities.GetLastPoint(singlePulseTrace, sampleCount) * sampleSpacing / metersPerUnit - traceLength;
                    // The mirrored start is taken from the old end and the mirrored end from the
                    // old start, so the minimum stays below the maximum. With traceLength + extraLength =
                    // 100 and a window of 20..30, the new window is 70..80.
                    double mirroredStart = traceLength + extraLength - OtdrBaseFileProcessing.TransformValueByMeters(zoomEnd, applicationUnit);
                    double mirroredEnd = traceLength + extraLength - OtdrBaseFileProcessing.TransformValueByMeters(zoomStart, applicationUnit);
                    zoomStart = mirroredStart;
                    zoomEnd = mirroredEnd;
                    // When the B-to-A dB axis is inverted, the dB window is mirrored against the
                    // BA trace's maximum: with a maximum of 30 and a window of 5..12, the new
                    // window is 18..25.
                    if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                    {
                        double max = OtdrGraphUtilities.GetMax(singlePulseTrace.Samples);
                        double mirroredDbMin = max - dbZoomMax;
                        double mirroredDbMax = max - dbZoomMin;
                        dbZoomMin = mirroredDbMin;
                        dbZoomMax = mirroredDbMax;
                    }
                }
            }
            else if (direction == MeasurementDirection.AB || (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR") | forSingleTrace)
            {
                zoomStart = OtdrBaseFileProcessing.TransformValueByMeters(zoomStart, applicationUnit);
                zoomEnd = OtdrBaseFileProcessing.TransformValueByMeters(zoomEnd, applicationUnit);
            }

            // The axes change only when all four bounds are numbers; any NaN bound leaves the
            // chart unchanged and returns false.
            if (!double.IsNaN(zoomStart) && !double.IsNaN(zoomEnd) && !double.IsNaN(dbZoomMin) && !double.IsNaN(dbZoomMax))
            {
                graph.Axes.Bottom.SetMinMax(zoomStart, zoomEnd);
                graph.Axes.Left.SetMinMax(dbZoomMin, dbZoomMax);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Lets the user drag the line vertically and starts it 5 × measurementCount above its
        /// plain position, for example 15 for measurementCount 3.
        /// </summary>
        private static void AddYScalingOffset(int measurementCount, FastLineCustom fastLine)
        {
            fastLine.AllowYOffsetOnMouseDrag = true;
            fastLine.YOffset = 5.0 * (double)measurementCount;
        }

        /// <summary>
        /// Draws both halves of a bidirectional measurement as two chart series. For AB, or either
        /// combined direction, the BA line is drawn first without numbers and the AB line second
        /// with numbers and spans. For BA, AB is drawn first in red and the BA trace's marks are
        /// numbered. Event marks are built only when measurementCount is 0; later measurements get
        /// a vertical offset when showYScaling is set.
        /// </summary>
        private void DrawBidirectional(IMeasurement measurement, ZoomOptions zoomOption, EventTable eventTable, int measurementCount, bool graphPerMeasurement, bool showYScaling = false)
        {
            BidirectionalTrace bidirectionalTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
            double[] samples = ((SinglePulseTrace)bidirectionalTrace.TraceAB).Samples;
            // The BA samples are copied into a new array because they are inverted and reversed
            // below; the AB samples are passed straight from the trace.
            double[] array = new double[((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.Length];
            ((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.CopyTo(array, 0);
            // Created on demand because the main measurement's direction is read from it next.
            if (measurementManagement == null)
            {
                measurementManagement = MeasurementManagementModel.CreateInstance();
            }

            // No main measurement means AB, and both combined directions are drawn as AB. The
            // result stays in the direction field, which the mark builders read when deciding what
            // goes into outSideSpanEventsDictionary.
            direction = measurementManagement.MainMeasurement?.TraceDirection ?? MeasurementDirection.AB;
            if (direction == MeasurementDirection.AB_BA || direction == MeasurementDirection.AB_BA_Bidir)
            {
                direction = MeasurementDirection.AB;
            }

            if (direction == MeasurementDirection.AB)
            {
                Color color = Color.Blue;
                Color color2 = Color.Black;
                // With an inverted B-to-A dB axis, the BA samples go through
                // GetInvertedSamplesForTraceBToA and the line is drawn silver instead of blue.
                if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                {
                    array = GetInvertedSamplesForTraceBToA(array);
                    color = Color.Silver;
                }

                // The BA samples are reversed before drawing, which is why zoomOnReport mirrors BA
                // windows and the mark builder uses ReversePosition for BA ticks.
                Array.Reverse(array);
                DrawSingleTrace(zoomOption, measurement, color, (SinglePulseTrace)bidirectionalTrace.TraceBA, array, MeasurementDirection.BA, MeasurementDirection.AB_BA);
                // The series just added by DrawSingleTrace is taken as the last one in
                // SeriesCollection. The list gathers both series of this measurement for
                // measurementsWithLine.
                List<Steema.TeeChart.Styles.Series> list = new List<Steema.TeeChart.Styles.Series>
                {
                    SeriesCollection[SeriesCollection.Count - 1]
                };
                mainTraceId = SeriesCollection.Count - 1;
                FastLineCustom fastLineCustom = (FastLineCustom)SeriesCollection[mainTraceId];
                // Only the first measurement gets marks. Without per-measurement graphs, this
                // class's GetEventMarks is used with the given eventTable. Otherwise
                // EventInformation builds them, with its bidirectional builder when the selected
                // type is only OTDR or BDR.
                if (measurementCount == 0)
                {
                    if (!graphPerMeasurement)
                    {
                        GetEventMarks(bidirectionalTrace.EventTable, MeasurementDirection.BA, bidirectionalTrace.TraceBA, drawEventNumbers: false, fastLineCustom, eventTable);
                    }
                    else if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
                    {
                        EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, MeasurementDirection.BA, bidirectionalTrace.TraceBA, drawEventNumbers: false, fastLineCustom);
                    }
                    else
                    {
                        EventInformation.GetEventMarks(eventTable, bidirectionalTrace.EventTable, MeasurementDirection.BA, bidirectionalTrace.TraceBA, drawEventNumbers: false, fastLineCustom);
                    }
                }
                else if (showYScaling)
                {
                    AddYScalingOffset(measurementCount, fastLineCustom);
                }

                DrawSingleTrace(zoomOption, measurement, color2, (SinglePulseTrace)bidirectionalTrace.TraceAB, samples, MeasurementDirection.AB, MeasurementDirection.AB_BA);
                list.Add(SeriesCollection[SeriesCollection.Count - 1]);
                // mainTraceId ends on the AB series, the last one drawn in this branch.
                mainTraceId = SeriesCollection.Count - 1;
                string wavelengthForMeasurement = OtdrFileProcessing.GetWavelengthForMeasurement(measurement);
                // The pair of series is registered once per measurement and wavelength; drawing
                // the same pair again does not add a second entry.
                if (!measurementsWithLine.Contains(measurement, wavelengthForMeasurement))
                {
                    measurementsWithLine.AddFastLine(measurement, wavelengthForMeasurement, list);
                }

                FastLineCustom fastLineCustom2 = (FastLineCustom)SeriesCollection[mainTraceId];
                if (measurementCount == 0)
                {
                    if (!graphPerMeasurement)
                    {
                        GetEventMarks(bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceAB, drawEventNumbers: true, fastLineCustom2, eventTable);
                    }
                    else if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
                    {
                        EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceAB, drawEventNumbers: true, fastLineCustom2);
                    }
                    else
                    {
                        EventInformation.GetEventMarks(eventTable, bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceAB, drawEventNumbers: true, fastLineCustom2);
                    }

                    // Spans are drawn only on the numbered AB line of the first measurement.
                    DrawSpans((SinglePulseTrace)bidirectionalTrace.TraceAB, fastLineCustom2);
                }
                else if (showYScaling)
                {
                    AddYScalingOffset(measurementCount, fastLineCustom2);
                }

                return;
            }

            // In this branch no series list is registered in measurementsWithLine, and mainTraceId
            // is set from the AB line drawn first.
            if (direction == MeasurementDirection.BA)
            {
                Color color3 = Color.Black;
                Color color4 = Color.Red;
                // With an inverted B-to-A dB axis the BA line is drawn silver instead of black.
                if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                {
                    array = GetInvertedSamplesForTraceBToA(array);
                    color3 = Color.Silver;
                }

                DrawSingleTrace(zoomOption, measurement, color4, (SinglePulseTrace)bidirectionalTrace.TraceAB, samples, MeasurementDirection.AB, MeasurementDirection.AB_BA);
                mainTraceId = SeriesCollection.Count - 1;
                FastLineCustom fastLineCustom3 = (FastLineCustom)SeriesCollection[mainTraceId];
                if (measurementCount == 0)
                {
                    // Per-measurement graphs always use the bidirectional EventInformation builder
                    // here, with no check of the selected type.
                    if (!graphPerMeasurement)
                    {
                        GetEventMarks(bidirectionalTrace.EventTable, MeasurementDirection.AB, bidirectionalTrace.TraceAB, drawEventNumbers: false, fastLineCustom3, eventTable);
                    }
                    else
                    {
                        EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, MeasurementDirection.AB, bidirectionalTrace.TraceAB, drawEventNumbers: false, fastLineCustom3);
                    }
                }
                else if (showYScaling)
                {
                    AddYScalingOffset(measurementCount, fastLineCustom3);
                }

                // Reversed before drawing, as in the AB branch.
                Array.Reverse(array);
                DrawSingleTrace(zoomOption, measurement, color3, (SinglePulseTrace)bidirectionalTrace.TraceBA, array, MeasurementDirection.BA, MeasurementDirection.AB_BA);
                FastLineCustom fastLineCustom4 = (FastLineCustom)SeriesCollection[mainTraceId];
                if (measurementCount == 0)
                {
                    if (!graphPerMeasurement)
                    {
                        GetEventMarks(bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceBA, drawEventNumbers: true, fastLineCustom4, eventTable);
                    }
                    else
                    {
                        EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceBA, drawEventNumbers: true, fastLineCustom4);
                    }

                    // Spans come from the BA trace in this branch.
                    DrawSpans((SinglePulseTrace)bidirectionalTrace.TraceBA, fastLineCustom4);
                }
                else if (showYScaling)
                {
                    AddYScalingOffset(measurementCount, fastLineCustom4);
                }
            }
        }

        /// <summary>
        /// Builds tick marks from the element columns of a newly built merge table for one
        /// measurement, rather than from trace events, and stores each tick's ElementDetails in
        /// eventsDictionaryForAxs. spanStart and spanEnd return the positions of the link start and
        /// end elements, or -1 when none is found or the measurement has no row. All five lookup
        /// collections are reset first, so the event-based ones end empty.
        /// </summary>
        private void GetEventMarksForAxs(IMeasurement mainMeasurement, FastLineCustom fastLine, out double spanStart, out double spanEnd)
        {
            spanStart = (spanEnd = -1.0);
            fastLine.TickMarks.Clear();
            eventsDictionary = new Dictionary<TickMark, Event>();
            subEventsDictionary = new Dictionary<TickMark, SubEvent>();
            outSideSpanEventsDictionary = new Dictionary<TickMark, Event>();
            sectionsList = new List<Event>();
            eventsDictionaryForAxs = new Dictionary<TickMark, ElementDetails>();
            List<IMeasurement> mainMeasurments = new List<IMeasurement>
            {
                mainMeasurement
            };
            // The same one-item list is passed for both measurement-list arguments.
            DataTable mergeTable = OtdrOlmElementTable.GetInstance().GetMergeTable(alwaysGetNew: true, isForReport: true, mainMeasurments, mainMeasurments, ServiceRepository.AxsFibersViewSettings, (IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices, otdrProperties, ServiceRepository.FilesWindowServices.RefrenceFile, ServiceRepository.ReportSettings);
            DataRow dataRow = OtdrGraphUtilities.GetMeasurementRow(mergeTable, mainMeasurement);
            if (dataRow == null)
            {
                return;
            }

            // Numbering runs only inside a link. Columns holding Plain, LinkStart, Mid, LinkEnd,
            // Plain give the labels empty, 1, 2, 3 and empty, because elementNumber returns to 0
            // at the link end.
            int elementNumber = 0;
            foreach (DataColumn column in mergeTable.Columns)
            {
                // Only columns whose name contains "Element" are read.
                if (!column.ColumnName.Contains("Element"))
                {
                    continue;
                }

                ElementDetails elementDetails = dataRow[column] as ElementDetails;
                // Null cells and group elements get no tick and do not advance the count.
                if (elementDetails == null || elementDetails.IsGroupElement)
                {
                    continue;
                }

                double elementPosition = System.Convert.ToDouble(elementDetails.Position);
                if (elementNumber > 0 || elementDetails.IsLinkStartElement)
                {
                    elementNumber++;
                    if (elementDetails.IsLinkStartElement)
                    {
                        // With several link starts, spanStart keeps the last one seen; spanEnd
                        // behaves the same way for link ends.
                        spanStart = elementPosition;
                    }
                }

                string text = ((elementNumber > 0) ? elementNumber.ToString() : string.Empty);
                TickMark tickMark = new TickMark(elementPosition, text, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                fastLine.TickMarks.Add(tickMark);
                // A tick equal to one already stored keeps the first element, but it is still
                // added to the line.
                if (!eventsDictionaryForAxs.ContainsKey(tickMark))
                {
                    eventsDictionaryForAxs.Add(tickMark, elementDetails);
                }

                if (elementDetails.IsLinkEndElement)
                {
                    elementNumber = 0;
                    spanEnd = elementPosition;
                }
            }
        }

        /// <summary>
        /// Marks each physical event of a single-pulse trace, plus each sub-event when merged
        /// details are shown, numbering events against the span limits of the event grid's
        /// EventTable. Fiber sections go into sectionsList instead of getting ticks. The line's
        /// ticks and all five lookup collections are reset before the grid table is read, so a null
        /// table leaves the line with no marks.
        /// </summary>
        private void GetEventMarks(SinglePulseTrace trace, MeasurementDirection measurementDirection, FastLineCustom fastLine)
        {
            fastLine.TickMarks.Clear();
            eventsDictionary = new Dictionary<TickMark, Event>();
            subEventsDictionary = new Dictionary<TickMark, SubEvent>();
            outSideSpanEventsDictionary = new Dictionary<TickMark, Event>();
            sectionsList = new List<Event>();
            eventsDictionaryForAxs = new Dictionary<TickMark, ElementDetails>();
            EventTable eventTable = (EventTable)((C1.Win.C1FlexGrid.C1FlexGridBase)EventGrid.CreateInstance()).DataSource;
            if (eventTable == null)
            {
                return;
            }

            foreach (Ralsanex.Otdr.Event item in (System.Collections.ObjectModel.Collection<Ralsanex.Otdr.Event>)trace.EventTable)
            {
                if (item is PhysicalEvent physicalEvent)
                {
                    TickMark tickMark;
                    double tickPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, applicationUnit);
                    // A negative MinSpanStart turns numbering off, and every event gets an
                    // unlabeled tick.
                    if (eventTable.MinSpanStart >= 0)
                    {
                        // The number is looked up from the matched physical event's position, but
                        // the tick stays at this trace's own event position.
                        PhysicalEvent physicalEvent2 = OtdrEventMatching.GetPhysicalEvent(trace, physicalEvent, eventTable.IsOnlyBaTraceSelected);
                        double matchedEventPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent2.Position, applicationUnit);
                        int eventIdByPosition = GetEventIdByPosition(matchedEventPosition, measurementDirection, eventTable.EventsTable, eventTable.HasReference, physicalEvent2);
                        // Without a reference, ids are shifted so that the first span event is 1:
                        // with MinSpanStart 3, id 5 becomes 3; with MinSpanStart 0 the id is
                        // unchanged.
                        if (!eventTable.HasReference)
                        {
                            eventIdByPosition = ((eventTable.MinSpanStart <= 0) ? (eventIdByPosition - eventTable.MinSpanStart) : (1 + eventIdByPosition - eventTable.MinSpanStart));
                        }

                        // Only ids from 1 to MaxSpanEnd - MinSpanStart + 1 get a label. With
                        // MinSpanStart 3 and MaxSpanEnd 7 that range is 1 to 5; other events get
                        // an empty label.
                        tickMark = ((eventIdByPosition <= 0 || eventIdByPosition > eventTable.MaxSpanEnd - eventTable.MinSpanStart + 1) ? new TickMark(tickPosition, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries)
                        {
                            TextColor = Color.Black
                        } : new TickMark(tickPosition, eventIdByPosition.ToString(), fastLine.Chart, fastLine.TickMarks.AssociatedSeries)
                        {
                            TextColor = Color.Black
                        });
                    }
                    else
                    {
                        tickMark = new TickMark(OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, applicationUnit), string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                    }

                    fastLine.TickMarks.Add(tickMark);
                    // An equal tick already stored keeps its first event, but the new tick is
                    // still drawn.
                    if (!eventsDictionary.ContainsKey(tickMark))
                    {
                        eventsDictionary.Add(tickMark, physicalEvent);
                    }

                    // Sub-events are marked only when the MergeDetails column setting is on and
                    // the event has at least one sub-event.
                    if (!ServiceRepository.GetService<ColumnsVisible>().MergeDetails || physicalEvent.SubEvents.Count <= 0)
                    {
                        continue;
                    }

                    foreach (SubEvent subEvent in physicalEvent.SubEvents)
                    {
                        tickPosition = OtdrBaseFileProcessing.TransformValueByMeters(subEvent.Position, applicationUnit);
                        // Sub-event ticks are never labeled and map to their SubEvent in
                        // subEventsDictionary.
                        TickMark tickMark2 = new TickMark(tickPosition, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                        fastLine.TickMarks.Add(tickMark2);
                        if (!subEventsDictionary.ContainsKey(tickMark2))
                        {
                            subEventsDictionary.Add(tickMark2, subEvent);
                        }
                    }
                }
                else if (item is FiberSection && !sectionsList.Contains(item))
                {
                    // A section already in sectionsList is not added twice.
                    sectionsList.Add(item);
                }
            }
        }

        /// <summary>
        /// For callers without an EventTable: fetches the one bound to the event grid and delegates
        /// to the full overload.
        /// </summary>
        private void GetEventMarks(EventCollection eventTable, MeasurementDirection measurementDirection, Trace trace, bool drawEventNumbers, FastLineCustom fastLine)
        {
            EventTable eTable = (EventTable)((C1.Win.C1FlexGrid.C1FlexGridBase)EventGrid.CreateInstance()).DataSource;
            GetEventMarks(eventTable, measurementDirection, trace, drawEventNumbers, fastLine, eTable);
        }

        /// <summary>
        /// Marks each bidirectional physical event in eventTable on one trace of the pair. Events
        /// found on the trace and inside the span get a tick, numbered when drawEventNumbers is set
        /// and the id is positive; events not found get a light-gray unlabeled tick. Only
        /// eventsDictionary, outSideSpanEventsDictionary and sectionsList are reset, and the ticks
        /// are cleared before the null check, so a null eTable leaves the line with no marks.
        /// </summary>
        private void GetEventMarks(EventCollection eventTable, MeasurementDirection measurementDirection, Trace trace, bool drawEventNumbers, FastLineCustom fastLine, EventTable eTable)
        {
            eventsDictionary = new Dictionary<TickMark, Event>();
            fastLine.TickMarks.Clear();
            sectionsList = new List<Event>();
            outSideSpanEventsDictionary = new Dictionary<TickMark, Event>();
            _ = trace.EventTable;
            if (eTable == null)
            {
                return;
            }

            double spanStartPosition = double.NaN;
            // Span bounds in the application unit. With no span start, spanStartPosition stays NaN. With no span
            // end, spanEndPosition stays 0.
            double spanEndPosition = 0.0;
            _ = trace.SpansLength;
            if (trace.EventTable.SpanStartEvent != null)
            {
                spanStartPosition = OtdrBaseFileProcessing.TransformValueByMeters(trace.EventTable.SpanStartEvent.Position, applicationUnit);
            }

            if (trace.EventTable.SpanEndEvent != null)
            {
                spanEndPosition = OtdrBaseFileProcessing.TransformValueByMeters(trace.EventTable.SpanEndEvent.Position, applicationUnit);
            }

            foreach (Ralsanex.Otdr.Event item in (System.Collections.ObjectModel.Collection<Ralsanex.Otdr.Event>)eventTable)
            {
                if (item is BidirectionalPhysicalEvent)
                {
                    Ralsanex.Otdr.PhysicalEvent physicalEvent = null;
                    double tickPosition = double.NaN;
                    int eventId = -1;
                    // For BA, the id is looked up by distance back from the span end, matching the
                    // reversed BA drawing: a span end of 10.00004 rounds to 10.0, so an event at
                    // 2.5 is looked up at 7.5. The tick then moves to the event's reversed
                    // position on the trace.
                    if (measurementDirection == MeasurementDirection.BA)
                    {
                        physicalEvent = BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)trace, ((BidirectionalPhysicalEvent)item).EventBA);
                        if (physicalEvent != null)
                        {
                            tickPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, applicationUnit);
                            double distanceFromSpanEnd = Math.Round(spanEndPosition, 4) - tickPosition;
                            eventId = GetEventIdByPosition(distanceFromSpanEnd, measurementDirection, eTable.EventsTable, eTable.HasReference, physicalEvent);
                            tickPosition = OtdrBaseFileProcessing.TransformValueByMeters(EventAnalysis.ReversePosition(physicalEvent.Position, (SinglePulseTrace)trace), applicationUnit);
                        }
                    }
                    else
                    {
                        // For AB, the id is looked up at the event's own position. When the event
                        // is not on this trace, tickPosition stays NaN and a null event is passed,
                        // but that id is never used, since the gray-tick branch below ignores it.
                        physicalEvent = BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)trace, ((BidirectionalPhysicalEvent)item).EventAB);
                        if (physicalEvent != null)
                        {
                            tickPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, applicationUnit);
                        }

                        eventId = GetEventIdByPosition(tickPosition, measurementDirection, eTable.EventsTable, eTable.HasReference, physicalEvent);
                    }

                    if (physicalEvent != null)
                    {
                        // Any comparison with NaN is false, so with no span start no found event
                        // passes this test. With a span end of 0, only ticks at or before 0 pass.
                        // Events that fail get no tick at all.
                        if (spanStartPosition <= physicalEvent.Position && spanEndPosition >= tickPosition)
                        {
                            // Without a reference and with MinSpanStart above 0, ids shift so that
                            // the span starts at 1: with MinSpanStart 2, id 4 becomes 3.
                            if (!eTable.HasReference && eTable.MinSpanStart > 0)
                            {
                                eventId = 1 + eventId - eTable.MinSpanStart;
                            }

                            // Numbered ticks map to their physical event in eventsDictionary.
                            if (drawEventNumbers && eventId > 0)
                            {
                                TickMark tickMark = new TickMark(tickPosition, eventId.ToString(), fastLine.Chart, fastLine.TickMarks.AssociatedSeries)
                                {
                                    TextColor = Color.Black
                                };
                                fastLine.TickMarks.Add(tickMark);
                                if (!eventsDictionary.ContainsKey(tickMark))
                                {
                                    eventsDictionary.Add(tickMark, physicalEvent);
                                }
                            }
                            else
                            {
                                // Unnumbered ticks, whether numbers are off or the id is not
                                // positive, go into outSideSpanEventsDictionary only when the
                                // direction field is AB.
                                TickMark tickMark2 = new TickMark(tickPosition, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                                fastLine.TickMarks.Add(tickMark2);
                                if (direction == MeasurementDirection.AB && !outSideSpanEventsDictionary.ContainsKey(tickMark2))
                                {
                                    outSideSpanEventsDictionary.Add(tickMark2, physicalEvent);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The event is not on this trace. It still gets a light-gray tick, placed
                        // at the reversed BA position for BA or at the bidirectional event's own
                        // position otherwise.
                        if (measurementDirection == MeasurementDirection.BA && item is BidirectionalPhysicalEvent)
                        {
                            tickPosition = OtdrBaseFileProcessing.TransformValueByMeters(EventAnalysis.ReversePosition(((BidirectionalPhysicalEvent)item).EventBA.Position, (SinglePulseTrace)trace), applicationUnit);
                        }
                        else
                        {
                            tickPosition = OtdrBaseFileProcessing.TransformValueByMeters(item.Position, applicationUnit);
                        }

                        TickMark tickMark3 = new TickMark(tickPosition, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries)
                        {
                            Color = Color.LightGray
                        };
                        fastLine.TickMarks.Add(tickMark3);
                        // The value stored here is null, because no physical event was found on
                        // the trace.
                        if (direction == MeasurementDirection.AB && !outSideSpanEventsDictionary.ContainsKey(tickMark3))
                        {
                            outSideSpanEventsDictionary.Add(tickMark3, physicalEvent);
                        }
                    }
                }
                else if (item is FiberSection && !sectionsList.Contains(item))
                {
                    // A section already in sectionsList is not added twice.
                    sectionsList.Add(item);
                }
            }
        }
    }
}
