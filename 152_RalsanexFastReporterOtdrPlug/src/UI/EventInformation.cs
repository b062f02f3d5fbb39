/*
 * Builds chart tick marks for OTDR events on a FastLineCustom series, converting each position
 * from meters to the application's distance unit before plotting. The bidirectional path takes the
 * EventGrid singleton's data source as the event table and passes it to GetEventMarks. For AB,
 * GetEventMarks plots each physical event at its AB position and numbers those inside the span
 * that are found on the trace. For BA, it reverses the BA position onto this trace's axis. The
 * single-direction path numbers events inside the span, can append a visual clue to modified
 * events and can add marks for merged sub-events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Event = Ralsanex.Otdr.Event;


namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal class EventInformation
    {
        /// <summary>
        /// The grid's DataSource is cast directly, so a data source of another type throws
        /// InvalidCastException; a null one reaches GetEventMarks, which then adds no marks.
        /// </summary>
        internal static void GetEventMarksForBiDirectionalTrace(EventCollection eventTable,
            MeasurementDirection measurementDirection, Trace trace, bool drawEventNumbers, FastLineCustom fastLine)
        {
            GetEventMarks((EventTable)EventGrid.CreateInstance().DataSource, eventTable, measurementDirection, trace,
                drawEventNumbers, fastLine);
        }

        /// <summary>
        /// etable is only checked for null; marks come from eventTable. Directions other than AB
        /// and BA add nothing. Number labels start at 1.
        /// </summary>
        internal static void GetEventMarks(EventTable etable, EventCollection eventTable, MeasurementDirection
            measurementDirection, Trace trace, bool drawEventNumbers, FastLineCustom fastLine)
        {
            if (etable != null)
            {
                int count = 1;
                if (measurementDirection == MeasurementDirection.AB)
                {
                    // Span start defaults to NaN, and every comparison with NaN is false, so
                    // without a SpanStartEvent no event counts as in span and all get plain marks.
                    // Example: span 100 to 5000 m, an event at 2500 m is in span.
                    double spanStartPosition = Double.NaN;
                    double spanEndPosition = 0.0d;
                    if (eventTable.SpanStartEvent != null) spanStartPosition = eventTable.SpanStartEvent.Position;
                    if (eventTable.SpanEndEvent != null) spanEndPosition = eventTable.SpanEndEvent.Position;

                    foreach (var evt in eventTable)
                    {
                        if (evt is PhysicalEvent)
                        {
                            // The AB sub-event gives the plotted position, but the span test below
                            // uses the combined event's Position. A PhysicalEvent that is not a
                            // BidirectionalPhysicalEvent throws here.
                            double fromEvent = OtdrBaseFileProcessing.TransformValueByMeters(((BidirectionalPhysicalEvent)evt).EventAB.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                            if (spanStartPosition <= evt.Position && spanEndPosition >= evt.Position)
                            {
                                // A non-null result means the AB event was found on this trace, so
                                // it gets a black number label (or a blank mark when numbers are
                                // off); otherwise a light gray unlabeled mark shows it is missing.
                                if (BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)trace, ((BidirectionalPhysicalEvent)evt).EventAB) != null)
                                {
                                    if (drawEventNumbers && count > 0)
                                    {
                                        TickMark a = new TickMark(fromEvent, count.ToString(), fastLine.Chart, fastLine.TickMarks.AssociatedSeries) {TextColor = System.Drawing.Color.Black};
                                        fastLine.TickMarks.Add(a);
                                    }
                                    else
                                    {
                                        TickMark a = new TickMark(fromEvent, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                                        fastLine.TickMarks.Add(a);
                                    }
                                }
                                else
                                {
                                    TickMark a = new TickMark(fromEvent, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries) { Color = System.Drawing.Color.LightGray };
                                    fastLine.TickMarks.Add(a);
                                }
                                // The counter advances for each in-span event, found or not, so
                                // labels follow the event table order rather than only the visible
                                // marks; out-of-span events do not advance it.
                                count++;
                            }
                            else
                            {
                                TickMark a = new TickMark(fromEvent, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                                fastLine.TickMarks.Add(a);
                            }
                        }
                    }
                }
                else if (measurementDirection == MeasurementDirection.BA)
                {
                    double spanEndPosition = 0.0d;

                    if (trace.EventTable.SpanEndEvent != null) spanEndPosition = trace.EventTable.SpanEndEvent.Position;
                    if (spanEndPosition == 0.0d && trace.EventTable.FiberEndEvent != null)
                        spanEndPosition = trace.EventTable.FiberEndEvent.Position;

                    foreach (var evt in eventTable)
                    {
                        if (evt is PhysicalEvent)
                        {
                            // BA positions are measured from the far end, so ReversePosition maps
                            // them onto this trace's distance axis before the unit conversion.
                            double fromEvent = OtdrBaseFileProcessing.TransformValueByMeters(EventAnalysis.ReversePosition(((BidirectionalPhysicalEvent)evt).EventBA.Position, (SinglePulseTrace)trace), ServiceRepository.ApplicationSetting.DistanceUnit);
                            // Unlike AB, there is no span filter here: every physical event is
                            // either numbered or greyed depending on whether its BA event is found
                            // on the trace.
                            if (BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)trace, ((BidirectionalPhysicalEvent)evt).EventBA) != null)
                            {
                                if (drawEventNumbers && count > 0)
                                {
                                    // BA labels are shifted by 5 in both directions relative to
                                    // the mark.
                                    TickMark a = new TickMark(fromEvent, count.ToString(), fastLine.Chart, fastLine.TickMarks.AssociatedSeries)
                                    {
                                        TextColor = System.Drawing.Color.Black,
                                        LabelDisplayXOffset = 5,
                                        LabelDisplayYOffset = 5
                                    };
                                    fastLine.TickMarks.Add(a);
                                }
                                else
                                {
                                    TickMark a = new TickMark(fromEvent, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                                    fastLine.TickMarks.Add(a);
                                }
                            }
                            else
                            {
                                TickMark a = new TickMark(fromEvent, string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                                {
                                    a.Color = System.Drawing.Color.LightGray;
                                }
                                fastLine.TickMarks.Add(a);
                            }
                            // The counter advances for every physical event in BA, including
                            // greyed ones.
                            count++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// moveToSpan is a double used as the label counter; whole values print as "1", "2" and so
        /// on. Each event gets its own fresh span bounds from eventTable.
        /// </summary>
        internal static void GetEventMarksForSingleDirectionalTrace(EventCollection eventTable, MeasurementDirection
            direction, FastLineCustom fastLine, bool showModified, bool displayTickMarksForba, EventTable etable, List<IMeasurement> measurements)
        {
            double moveToSpan = 1;
            foreach (var evt in eventTable)
            {
                if (evt is PhysicalEvent physicalEvent)
                {
                    TickMark tickMark = null;
                        // Both bounds default to 0, so if a span event is missing only events
                        // whose Position equals 0 (or falls between the one known bound and 0) are
                        // numbered.
                        double spanStartPosition = 0.0d;
                        double spanEndPosition = 0.0d;

                        // When span values may not be used, every physical event gets an unlabeled
                        // mark and the counter never advances.
                        if (CanGetSpanEventValues(direction, displayTickMarksForba, etable, measurements))
                        {
                            if (eventTable.SpanStartEvent != null) 
                                spanStartPosition = eventTable.SpanStartEvent.Position;
                            
                            if (eventTable.SpanEndEvent != null)
                                spanEndPosition = eventTable.SpanEndEvent.Position;
                        
                            if (spanStartPosition <= evt.Position && spanEndPosition >= evt.Position)
                            {
                                tickMark = new TickMark(OtdrBaseFileProcessing.TransformValueByMeters(evt.Position, ServiceRepository.ApplicationSetting.DistanceUnit), moveToSpan.ToString(), fastLine.Chart, fastLine.TickMarks.AssociatedSeries) {TextColor = System.Drawing.Color.Black};
                                moveToSpan++;
                                if (showModified)
                                {
                                    // The application's VisualClue text is appended to the number
                                    // of manually set, added or changed events.
                                    if (IsModifiedEvent(physicalEvent)) 
                                        tickMark.Text += ServiceRepository.ApplicationSetting.VisualClue;
                                }
                            }
                            else
                            {
                                tickMark = new TickMark(OtdrBaseFileProcessing.TransformValueByMeters(evt.Position, ServiceRepository.ApplicationSetting.DistanceUnit), string.Empty, fastLine.Chart,  fastLine.TickMarks.AssociatedSeries);
                            }
                        }
                        else
                        {
                            tickMark = new TickMark(OtdrBaseFileProcessing.TransformValueByMeters(evt.Position, ServiceRepository.ApplicationSetting.DistanceUnit), string.Empty, fastLine.Chart,  fastLine.TickMarks.AssociatedSeries);
                        }

                        // The main mark is added before any sub-event marks, so a merged event's
                        // marks appear in that order.
                        fastLine.TickMarks.Add(tickMark);
                        
                        //for the merged events add the subevents.
                       if (ServiceRepository.GetService<ColumnsVisible>().MergeDetails && physicalEvent.SubEvents.Count > 0)
                       {
                           // Each sub-event gets an unlabeled mark at its own converted position;
                           // this runs only when the ColumnsVisible service reports MergeDetails
                           // and the event has sub-events.
                           foreach (var tickMark1 in physicalEvent.SubEvents.Select(subEvent =>
                                        new TickMark(OtdrBaseFileProcessing.TransformValueByMeters(subEvent.Position,
                                            ServiceRepository.ApplicationSetting.DistanceUnit), string.Empty,
                                            fastLine.Chart, fastLine.TickMarks.AssociatedSeries)))
                               fastLine.TickMarks.Add(tickMark1);
                       }
                    
                        
                }
            }
        }

        /// <summary>
        /// A null etable makes the lifted comparison false, as does a negative MinSpanStart.
        /// Otherwise AB qualifies, BA qualifies only with exactly one measurement, and
        /// displayTickMarksForba forces true. measurements is read only when direction is not AB.
        /// </summary>
        private static bool CanGetSpanEventValues(MeasurementDirection direction, bool displayTickMarksForba,
            EventTable etable, List<IMeasurement> measurements)
        {
            if (etable?.MinSpanStart >= 0)
            {
                return (direction == MeasurementDirection.AB ||
                        (measurements.Count == 1 && direction == MeasurementDirection.BA)) | displayTickMarksForba;
            }

            return false;
        }

        /// <summary>
        /// Matches physical events by position rounded to 4 decimal places; for example 1234.56781
        /// and 1234.56779 both round to 1234.5678 and match. Returns false for an empty collection.
        /// </summary>
        private static bool IsEventPresentInAverage(double position, EventCollection eventTable)
        {
            bool eventPresent = false;
            foreach (var evt in eventTable)
            {
                if (evt is PhysicalEvent && Math.Round(evt.Position, 4) == Math.Round(position, 4))
                {
                    eventPresent = true;
                    break;
                }
            }

            return eventPresent;
        }

        /// <summary>
        /// Returns true when the Changed flag is set or Status carries the Manual or Added bit,
        /// tested by masking the enum's integer value.
        /// </summary>
        private static bool IsModifiedEvent(PhysicalEvent physicalEvent)
        {
            var isModified = physicalEvent.Changed;
            if (((int)physicalEvent.Status & (int)EventStatus.Manual) == (int)EventStatus.Manual ||
                ((int)physicalEvent.Status & (int)EventStatus.Added) == (int)EventStatus.Added)
            {
                if (isModified == false)
                    isModified = true;
                return isModified;
            }

            return isModified;
        }
    }
}
