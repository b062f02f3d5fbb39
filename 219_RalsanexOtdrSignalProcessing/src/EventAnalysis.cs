using System;
using System.Collections.Generic;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Analysis of the events of a single pulse trace after its table was read or edited: setting
    /// the spans, inserting an event, the curve levels, and the span length, loss and optical
    /// return loss.
    /// </summary>
    public class EventAnalysis
    {
        private Trace trace;

        public EventAnalysis()
        {
        }

        public EventAnalysis(Trace trace)
        {
            this.trace = trace;
        }

        /// <summary>The trace analysed; a single pulse trace.</summary>
        public Trace Trace
        {
            get { return this.trace; }
            set { this.trace = value; }
        }

        private SinglePulseTrace SinglePulseTrace
        {
            get
            {
                SinglePulseTrace singlePulseTrace = this.trace as SinglePulseTrace;
                if (singlePulseTrace == null)
                {
                    throw new InvalidOperationException("The event analysis needs a single pulse trace.");
                }
                return singlePulseTrace;
            }
        }

        private EventManager CreateManager()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            EventManager manager = new EventManager(singlePulseTrace, new TraceMeasurements(singlePulseTrace));
            manager.Tolerance = EventMatching.ComputeDefaultTolerance(singlePulseTrace);
            return manager;
        }

        /// <summary>Sets the spans at positions (m) counted from the trace's first event, then the span values.</summary>
        public void SetSpans(double spanStartPosition, double spanEndPosition)
        {
            this.SetSpans(spanStartPosition, spanEndPosition, false);
        }

        /// <summary>
        /// Sets the spans at positions (m) counted from the trace's first sample with
        /// spanPositionsFromIndex0, else from its first event; an event is added where none is.
        /// Then sets the span values.
        /// </summary>
        public void SetSpans(double spanStartPosition, double spanEndPosition, bool spanPositionsFromIndex0)
        {
            this.CreateManager().SetSpans(spanStartPosition, spanEndPosition, true, spanPositionsFromIndex0);
            this.UpdateSpansValues();
        }

        /// <summary>Inserts a copy of the event, measured on the trace, and sets the span values again.</summary>
        public PhysicalEvent InsertEvent(PhysicalEvent eventToInsert)
        {
            PhysicalEvent inserted = this.CreateManager().TryInsertEvent(eventToInsert, false);
            this.UpdateSpansValues();
            return inserted;
        }

        /// <summary>Sets the curve level of each physical event from the backscatter before it.</summary>
        public void RecalculateCurveLevel()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            TraceMeasurements measurements = new TraceMeasurements(singlePulseTrace);
            foreach (PhysicalEvent physicalEvent in singlePulseTrace.PhysicalEvents)
            {
                physicalEvent.CurveLevel = measurements.CurveLevel(physicalEvent);
            }
        }

        /// <summary>
        /// Sets the span length (m), loss (dB) and optical return loss (dB) of the trace from the
        /// events and sections between its span start and span end; the span start and end events
        /// count in the loss only when IncludeSpanStart and IncludeSpanEnd are set.
        /// </summary>
        /// <remarks>
        /// The return loss adds the reflections, each attenuated twice by the loss before it, to the
        /// backscatter of each section: Rbs (per ns) · 2n/c · (1 - e^(-2aL)) / 2a, a being the
        /// section's attenuation in nepers per meter.
        /// </remarks>
        public void UpdateSpansValues()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            EventCollection table = singlePulseTrace.EventTable;
            PhysicalEvent spanStart = table.SpanStartEvent;
            PhysicalEvent spanEnd = table.SpanEndEvent;
            if (spanStart == null || spanEnd == null)
            {
                return;
            }
            singlePulseTrace.SpansLength = spanEnd.Position - spanStart.Position;

            PhysicalFiberCharacteristics fiber = singlePulseTrace.FirstPhysicalFiberCharacteristics;
            double backscatterPerSecond = Math.Pow(10.0, fiber.Rbs / 10.0) / 1e-9;
            double roundTripTimePerMeter = 2.0 * fiber.Ior / PhysicalFiberCharacteristics.LightSpeedInVaccum;
            double loss = 0;
            double returned = 0;
            bool inSpan = false;
            foreach (Event item in table)
            {
                if (object.ReferenceEquals(item, spanStart))
                {
                    inSpan = true;
                }
                if (!inSpan)
                {
                    continue;
                }
                PhysicalEvent physicalEvent = item as PhysicalEvent;
                FiberSection section = item as FiberSection;
                if (physicalEvent != null)
                {
                    if (!double.IsNaN(physicalEvent.Reflectance))
                    {
                        returned += Math.Pow(10.0, physicalEvent.Reflectance / 10.0) * Math.Pow(10.0, -2.0 * loss / 10.0);
                    }
                    bool counted = !(object.ReferenceEquals(physicalEvent, spanStart) && !singlePulseTrace.IncludeSpanStart)
                        && !(object.ReferenceEquals(physicalEvent, spanEnd) && !singlePulseTrace.IncludeSpanEnd);
                    if (counted && !double.IsNaN(physicalEvent.Loss) && !double.IsInfinity(physicalEvent.Loss))
                    {
                        loss += physicalEvent.Loss;
                    }
                }
                else if (section != null && !double.IsNaN(section.Loss))
                {
                    double nepersPerMeter = section.Length > 0 ? section.Loss / section.Length * Math.Log(10.0) / 10.0 : 0;
                    double integral = nepersPerMeter > 0
                        ? (1.0 - Math.Exp(-2.0 * nepersPerMeter * section.Length)) / (2.0 * nepersPerMeter)
                        : section.Length;
                    returned += backscatterPerSecond * roundTripTimePerMeter * integral * Math.Pow(10.0, -2.0 * loss / 10.0);
                    loss += section.Loss;
                }
                if (object.ReferenceEquals(item, spanEnd))
                {
                    break;
                }
            }
            singlePulseTrace.SpansLoss = loss;
            singlePulseTrace.SpansOrl = returned > 0 ? -10.0 * Math.Log10(returned) : double.NaN;
        }
    }
}
