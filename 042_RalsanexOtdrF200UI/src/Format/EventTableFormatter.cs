/*
 * Turns the events of an OTDR measurement into table rows: one EventData per shown event, each
 * made of CellData cells that hold formatted text, a threshold status and a comment flag.
 * BuildEventTable picks a layout from the measurement's runtime type. A BidirectionalTrace gives
 * eight cells per row, with combined, A-to-B and B-to-A losses, and a plain Trace gives six cells
 * per row. Threshold checks use the BasicThreshold found for the trace's wavelength, and the
 * running cumulative loss is kept in a TraceMeasurements object that each build resets first. The
 * display switches are plain properties read during the build, so they must be set before calling
 * it.
 */
using System;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.UI;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.SignalProcessing.SpliceLoss;

namespace Ralsanex.Otdr.F200.UI.Format
{
    public class EventTableFormatter
    {
        /// <summary>
        /// When false, fiber sections get no row in either layout and are not passed to
        /// AddCumulativeLoss.
        /// </summary>
        private bool showFiberSections = true;
        public bool ShowFiberSections
        {
            get { return showFiberSections; }
            set { showFiberSections = value; }
        }

        /// <summary>
        /// Lives across calls and holds two kinds of state: the span-start and span-end inclusion
        /// flags that every threshold check receives, and the running total that AddCumulativeLoss
        /// adds to one event at a time in table order.
        /// </summary>
        private TraceMeasurements traceMeasurements = new TraceMeasurements();
        public bool IncludeSpanEndLoss
        {
            get { return traceMeasurements.IncludeSpanEnd; }
            set { traceMeasurements.IncludeSpanEnd = value; }
        }
        
        public bool IncludeSpanStartLoss
        {
            get { return traceMeasurements.IncludeSpanStart; }
            set { traceMeasurements.IncludeSpanStart = value; }
        }

        /// <summary>
        /// Measurement to tabulate; null, or a type that is neither BidirectionalTrace nor Trace,
        /// makes BuildEventTable return an empty collection.
        /// </summary>
        private Measure measure;
        public Measure Measure
        {
            get { return measure; }
            set { measure = value; }
        }

        /// <summary>
        /// Only the single-trace layout uses this, for physical-event distances, which become
        /// span-end position minus event position. For example, a span end at 10000 and an event at
        /// 2500 show 7500. Fiber section lengths and the bidirectional layout are unaffected.
        /// </summary>
        private bool revertByDistance;
        public bool RevertByDistance
        {
            get { return revertByDistance; }
            set { revertByDistance = value; }
        }

        /// <summary>
        /// Gates the injection-level cell of single-trace rows; when off, the cell is still added
        /// empty so every row keeps six cells.
        /// </summary>
        private bool showInjectionLevel = true;
        public bool ShowInjectionLevel
        {
            get { return showInjectionLevel; }
            set { showInjectionLevel = value; }
        }

        /// <summary>
        /// Rows follow the order in which the event table enumerates its events; events that are
        /// neither physical events nor shown fiber sections produce no row.
        /// </summary>
        public Collection<EventData> BuildEventTable(BasicThresholdCollection basicThresholdCollection)
        {
            // Runs before any row is built, because traceMeasurements outlives each call and its
            // running total would otherwise start from the previous build.
            traceMeasurements.ResetCumulativeLoss();

            // The bidirectional layout is tried first and returns on its own.
            BidirectionalTrace bidirTrace = measure as BidirectionalTrace;
            if (bidirTrace != null)
            {
                Collection<EventData> returnValue = new Collection<EventData>();

                // One threshold set, chosen by the trace's wavelength, serves every row of the
                // table.
                BasicThreshold threshold = basicThresholdCollection.FindByWavelength(bidirTrace.Wavelength);

                // Only events between position 0 and the span end, inclusive, get a number, and
                // only they advance the counter. With the span end at 100 and events at -5, 0, 100
                // and 120, the number cells read blank, 1, 2, blank.
                int eventNumber = 1;
                double spanEndPosition = bidirTrace.EventTable.SpanEndEvent.Position;

                foreach (Event currentEvent in bidirTrace.EventTable)
                {
                    EventData eventData = new EventData();
                    eventData.Event = currentEvent;

                    BidirectionalPhysicalEvent currentPhysicalEvent = currentEvent as BidirectionalPhysicalEvent;
                    if (currentPhysicalEvent != null) // BidirectionalPhysicalEvent
                    {
                        PhysicalEvent eventAB = currentPhysicalEvent.EventAB as PhysicalEvent;
                        PhysicalEvent eventBA = currentPhysicalEvent.EventBA as PhysicalEvent;

                        // Eight cells follow: number with comment flag, position, an empty cell,
                        // combined loss, cumulative loss, A-to-B loss, B-to-A loss and
                        // reflectance. The empty third cell lines up with the attenuation cell of
                        // fiber-section rows.
                        CellData cellData = new CellData();
                        if (currentPhysicalEvent.Position >= 0 && currentPhysicalEvent.Position <= spanEndPosition)
                        {
                            cellData.Text = eventNumber.ToString();
                            ++eventNumber;
                        }
                        cellData.HasComment = !string.IsNullOrEmpty(currentPhysicalEvent.Comment);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatDistance(currentPhysicalEvent.Position);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(currentPhysicalEvent.Loss);
                        // The combined event is checked against the bidirectional trace itself,
                        // while the directional losses below are checked against TraceAB and
                        // TraceBA.
                        cellData.Status = ValidatePhysicalEvent(bidirTrace, currentPhysicalEvent, threshold, traceMeasurements.IncludeSpanStart, traceMeasurements.IncludeSpanEnd);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(traceMeasurements.AddCumulativeLoss(currentEvent, bidirTrace.EventTable));
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(eventAB.Loss);
                        cellData.Status = ValidatePhysicalEvent(bidirTrace.TraceAB, eventAB, threshold, traceMeasurements.IncludeSpanStart, traceMeasurements.IncludeSpanEnd);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(eventBA.Loss);
                        // Same check as for A-to-B, but the span-start and span-end flags are
                        // passed in the opposite order.
                        cellData.Status = ValidatePhysicalEvent(bidirTrace.TraceBA, eventBA, threshold, traceMeasurements.IncludeSpanEnd, traceMeasurements.IncludeSpanStart);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        // Only reflective events fill the last cell; for others it stays empty but
                        // is still added, so the row keeps eight cells. The reflectance text is
                        // told whether the event carries UnderEstimatedReflectance, and the check
                        // receives the decimal count the reflectance formatter displays with.
                        if (currentPhysicalEvent.Type == EventType.Reflection)
                        {
                            cellData.Text = OtdrFormatter.FormatReflectance(currentPhysicalEvent.Reflectance, ((currentPhysicalEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance));
                            cellData.Status = threshold.ValidateReflectance(bidirTrace, currentPhysicalEvent, traceMeasurements.IncludeSpanStart, traceMeasurements.IncludeSpanEnd, OtdrFormatter.ReflectanceFormatter.NumberFormat.NumberDecimalDigits);
                        }
                        eventData.Add(cellData);

                        returnValue.Add(eventData);
                        continue;
                    }

                    BidirectionalFiberSection currentBidirFiberSection = currentEvent as BidirectionalFiberSection;
                    // Section rows put only the comment flag in the first cell, then length,
                    // attenuation checked in dB/km, total loss, cumulative loss, A-to-B loss,
                    // B-to-A loss, and an empty last cell under the reflectance column.
                    if ((currentBidirFiberSection != null) && showFiberSections)
                    {
                        CellData cellData = new CellData();
                        cellData.HasComment = !string.IsNullOrEmpty(currentBidirFiberSection.Comment);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatDistance(currentBidirFiberSection.Length);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatAttenuation(currentBidirFiberSection.Attenuation);
                        cellData.Status = threshold.ValidateFiberSectionAttenuation(bidirTrace, currentEvent, Unit.DBPerKm, OtdrFormatter.AttenuationFormatter.NumberFormat.NumberDecimalDigits);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(currentBidirFiberSection.Loss);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(traceMeasurements.AddCumulativeLoss(currentEvent, bidirTrace.EventTable));
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(((FiberSection)currentBidirFiberSection.EventAB).Loss);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(((FiberSection)currentBidirFiberSection.EventBA).Loss);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        eventData.Add(cellData);

                        returnValue.Add(eventData);
                        continue;
                    }
                }

                return returnValue;
            }
            
            // Reached only when the measure is not a BidirectionalTrace.
            Trace trace = measure as Trace;
            if (trace != null)
            {
                Collection<EventData> returnValue = new Collection<EventData>();

                // The wavelength is read through a SinglePulseTrace cast, so any other Trace type
                // throws InvalidCastException here.
                BasicThreshold threshold = basicThresholdCollection.FindByWavelength(((SinglePulseTrace)trace).Wavelength);

                int eventNumber = 1;
                double spanEndPosition = trace.EventTable.SpanEndEvent.Position;

                foreach (Event currentEvent in trace.EventTable)
                {
                    EventData eventData = new EventData();
                    eventData.Event = currentEvent;

                    PhysicalEvent currentPhysicalEvent = currentEvent as PhysicalEvent;
                    if (currentPhysicalEvent != null) // PhysicalEvent
                    {
                        // Six cells per row: number, distance, loss, reflectance, injection level
                        // and cumulative loss. An EndOfAnalysis event shows a cross mark in place
                        // of a number and does not advance the counter, even inside the span.
                        CellData cellData = new CellData();
                        if (currentPhysicalEvent.Type == EventType.EndOfAnalysis)
                        {
                            cellData.Text = "×";
                        }
                        else if (currentPhysicalEvent.Position >= 0 && currentPhysicalEvent.Position <= spanEndPosition)
                        {
                            cellData.Text = eventNumber.ToString();
                            ++eventNumber;
                        }
                        cellData.HasComment = !string.IsNullOrEmpty(currentPhysicalEvent.Comment);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatDistance(revertByDistance ? (spanEndPosition - currentPhysicalEvent.Position) : currentPhysicalEvent.Position);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(currentPhysicalEvent.Loss);
                        // The check gets the measure field, which at this point is this same
                        // trace.
                        cellData.Status = ValidatePhysicalEvent(measure, currentPhysicalEvent, threshold, traceMeasurements.IncludeSpanStart, traceMeasurements.IncludeSpanEnd);
                        eventData.Add(cellData);

                        cellData = new CellData();

                        if (currentPhysicalEvent.Type == EventType.Reflection)
                        {
                            cellData.Text = OtdrFormatter.FormatReflectance(currentPhysicalEvent.Reflectance, ((currentPhysicalEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance));
                            cellData.Status = threshold.ValidateReflectance(trace, currentPhysicalEvent, traceMeasurements.IncludeSpanStart, traceMeasurements.IncludeSpanEnd, OtdrFormatter.ReflectanceFormatter.NumberFormat.NumberDecimalDigits);
                        }

                        eventData.Add(cellData);

                        cellData = new CellData();
                        // The level appears only on events flagged LaunchLevel, only with the
                        // switch on, and only when the trace's InjectionLevel lies within 0 to 64
                        // inclusive; otherwise the cell stays blank.
                        if (showInjectionLevel && ((currentPhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel))
                        {
                            if (trace.InjectionLevel >= 0 && trace.InjectionLevel <= 64)
                            {
                                cellData.Text = OtdrFormatter.FormatInjectionLevelForAttenuation(trace.InjectionLevel, true);
                            }
                        }
                        eventData.Add(cellData);
                       
                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(traceMeasurements.AddCumulativeLoss(currentEvent, trace.EventTable));
                        eventData.Add(cellData);

                        returnValue.Add(eventData);
                        continue;
                    }

                    FiberSection currentFiberSection = currentEvent as FiberSection;
                    // Six cells again, placed to match the physical-event columns: comment flag,
                    // length, loss, an empty cell under reflectance, attenuation under the
                    // injection-level column, and cumulative loss.
                    if ((currentFiberSection != null) && showFiberSections)
                    {
                        CellData cellData = new CellData();
                        cellData.HasComment = !string.IsNullOrEmpty(currentFiberSection.Comment);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatDistance(currentFiberSection.Length);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(currentFiberSection.Loss);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatAttenuation(currentFiberSection.Attenuation);
                        cellData.Status = threshold.ValidateFiberSectionAttenuation(trace, currentEvent, Unit.DBPerKm, OtdrFormatter.AttenuationFormatter.NumberFormat.NumberDecimalDigits);
                        eventData.Add(cellData);

                        cellData = new CellData();
                        cellData.Text = OtdrFormatter.FormatLoss(traceMeasurements.AddCumulativeLoss(currentEvent, trace.EventTable));
                        eventData.Add(cellData);

                        returnValue.Add(eventData);
                        continue;
                    }
                }

                return returnValue;
            }


            // Neither layout applies, which includes a null measure.
            return new Collection<EventData>();
        }

        /// <summary>
        /// Non-fault event types carry no loss threshold and always report Pass.
        /// </summary>
        private static MeasureState ValidatePhysicalEvent(Measure opticalMeasure, PhysicalEvent physicalEvent, BasicThreshold basicThreshold, bool includeSpanStart, bool includeSpanEnd)
        {
            // Splices are compared with the splice-loss limit and reflective events with the
            // connector-loss limit; each check receives the decimal count that its own loss
            // formatter displays with.
            switch (physicalEvent.Type)
            {
                case EventType.PositiveSplice:
                case EventType.NegativeSplice:
                    return basicThreshold.ValidateSpliceLoss(opticalMeasure, physicalEvent, includeSpanStart, includeSpanEnd, OtdrFormatter.SpliceLossFormatter.NumberFormat.NumberDecimalDigits);

                case EventType.Reflection:
                    return basicThreshold.ValidateConnectorLoss(opticalMeasure, physicalEvent, includeSpanStart, includeSpanEnd, OtdrFormatter.ConnectorLossFormatter.NumberFormat.NumberDecimalDigits);
            }

            return MeasureState.Pass;
        }

    }
}
