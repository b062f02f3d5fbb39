using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Xunit;

namespace Otdr.Tests
{
    /// <summary>
    /// The path the 7000 simulator takes: 220's TraceGenerator simulates an acquisition of an
    /// 8 km fiber with a 0.5 dB splice at 4 km and a -40 dB reflective end; 219 makes the OTDR
    /// trace of it and measures its events.
    /// </summary>
    public class GeneratedTraceTests
    {
        [Fact]
        public void GeneratedTraceIsAnalysedIntoEvents()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();

            Assert.Equal(3, trace.PhysicalEvents.Count);
            PhysicalEvent spanStart = trace.EventTable.SpanStartEvent;
            PhysicalEvent splice = trace.PhysicalEvents[1];
            PhysicalEvent spanEnd = trace.EventTable.SpanEndEvent;
            Assert.InRange(spanStart.Position, -15, 15);
            Assert.InRange(splice.Position, TraceFactory.SpliceAt - 15, TraceFactory.SpliceAt + 15);
            Assert.InRange(splice.Loss, TraceFactory.SpliceLoss - 0.05, TraceFactory.SpliceLoss + 0.05);
            Assert.Equal(EventType.NegativeSplice, splice.Type);
            Assert.InRange(spanEnd.Position, TraceFactory.FiberEnd - 15, TraceFactory.FiberEnd + 15);
            Assert.Equal(EventType.Reflection, spanEnd.Type);
            Assert.InRange(spanEnd.Reflectance, -41.5, -38.5);
            Assert.Equal(EventStatus.EndOfFiber, spanEnd.Status & EventStatus.EndOfFiber);
            Assert.True(double.IsNaN(spanEnd.Loss));

            // The two sections have the fiber's 0.2 dB/km at 1550 nm.
            foreach (Event item in trace.EventTable)
            {
                FiberSection section = item as FiberSection;
                if (section != null)
                {
                    Assert.InRange(section.Attenuation, 0.00019, 0.00021);
                }
            }
            Assert.InRange(trace.SpansLength, TraceFactory.FiberEnd - 15, TraceFactory.FiberEnd + 15);
        }

        [Fact]
        public void GeneratedTraceFallsWithTheFiberAndStopsAtItsEnd()
        {
            SinglePulseTrace trace = TraceFactory.GenerateTrace();
            double[] samples = trace.Samples;

            Assert.Equal(4e-9, trace.SamplingPeriod, 15);
            double at1km = samples[trace.ConvertPositionToSampleIndex(1000)];
            double at3km = samples[trace.ConvertPositionToSampleIndex(3000)];
            double at5km = samples[trace.ConvertPositionToSampleIndex(5000)];
            // 5·log10 scale: the levels fall by the one-way loss.
            Assert.InRange(at1km - at3km, 0.38, 0.42);
            Assert.InRange(at3km - at5km, 0.85, 0.95);
            Assert.Equal(0, samples[trace.ConvertPositionToSampleIndex(9000)], 3);
        }

        [Fact]
        public void EventIsNotInsertedTwice()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();
            int count = trace.EventTable.Count;
            PhysicalEvent probe = new PhysicalEvent();
            probe.Position = probe.CursorA = probe.CursorB = probe.SubCursorA = probe.SubCursorB = TraceFactory.SpliceAt + 1;

            Assert.Null(new EventAnalysis(trace).InsertEvent(probe));
            Assert.Equal(count, trace.EventTable.Count);
        }

        // Add event with marker A hands the analysis an event with only its cursor A set: it goes in there when no
        // event stands near it, and not a second time.
        [Fact]
        public void AnEventGivenOnlyItsCursorAGoesInThere()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();
            int count = trace.PhysicalEvents.Count;
            EventAnalysis analysis = new EventAnalysis(trace);
            PhysicalEvent probe = new PhysicalEvent { CursorA = 6000, Status = EventStatus.Added };

            PhysicalEvent inserted = analysis.InsertEvent(probe, true);

            Assert.InRange(inserted.Position, 5995, 6005);
            Assert.Equal(count + 1, trace.PhysicalEvents.Count);
            Assert.Throws<OverlappingPhysicalEventsException>(() => analysis.InsertEvent(probe, true));
        }

        // Span by distance reads the launch fiber length from the launch level event, the first the analysis finds.
        [Fact]
        public void TheAnalysisMarksTheFirstEventAsTheLaunchLevel()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();

            new EventAnalysis(trace).Analyse();

            Assert.Same(trace.PhysicalEvents[0], trace.EventTable.LaunchLevelEvent);
        }

        // Trace Settings' splice loss threshold: the analysis finds the splice under it and drops it over it, the fiber's end
        // found either way.
        [Fact]
        public void TheAnalysisFindsASpliceByItsThreshold()
        {
            SinglePulseTrace trace = TraceFactory.GenerateTrace();
            EventAnalysis analysis = new EventAnalysis(trace);

            trace.EventDetectionThresholds.SpliceLoss = 0.3;
            analysis.Analyse();
            Assert.Equal(3, trace.PhysicalEvents.Count);
            Assert.InRange(trace.PhysicalEvents[1].Position, TraceFactory.SpliceAt - 15, TraceFactory.SpliceAt + 15);
            Assert.InRange(trace.PhysicalEvents[1].Loss, TraceFactory.SpliceLoss - 0.05, TraceFactory.SpliceLoss + 0.05);
            Assert.InRange(trace.EventTable.SpanEndEvent.Position, TraceFactory.FiberEnd - 15, TraceFactory.FiberEnd + 15);

            trace.EventDetectionThresholds.SpliceLoss = 0.7;
            analysis.Analyse();
            Assert.Equal(2, trace.PhysicalEvents.Count);
            Assert.InRange(trace.EventTable.SpanEndEvent.Position, TraceFactory.FiberEnd - 15, TraceFactory.FiberEnd + 15);
        }

        // An event inserted by hand stays through an analysis whose splice loss threshold it is under.
        [Fact]
        public void AnEventInsertedByHandOutlivesTheAnalysis()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();
            trace.EventDetectionThresholds.SpliceLoss = 0.7;
            new EventAnalysis(trace).Analyse();
            Assert.Contains(trace.PhysicalEvents, e => Math.Abs(e.Position - TraceFactory.SpliceAt) < 15);
        }

        [Fact]
        public void SpanLossCountsTheSpanEndsOnlyWhenIncluded()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();
            EventAnalysis analysis = new EventAnalysis(trace);
            double sections = 0;
            foreach (Event item in trace.EventTable)
            {
                if (item is FiberSection)
                {
                    sections += ((FiberSection)item).Loss;
                }
            }

            trace.IncludeSpanStart = false;
            analysis.UpdateSpansValues();
            Assert.Equal(sections + trace.PhysicalEvents[1].Loss, trace.SpansLoss, 6);

            trace.IncludeSpanStart = true;
            analysis.UpdateSpansValues();
            Assert.Equal(sections + trace.PhysicalEvents[1].Loss + trace.EventTable.SpanStartEvent.Loss, trace.SpansLoss, 6);
        }

        [Fact]
        public void TwoSimulatedReflectionsAtOneSampleMergeIntoTheSumOfTheirReflectances()
        {
            PhysicalEventCollection raw = new PhysicalEventCollection();
            raw.Add(new PhysicalEvent { Position = 100, CursorAIndex = 40, Reflectance = 1e-3 });
            raw.Add(new PhysicalEvent { Position = 100, CursorAIndex = 40, Reflectance = 1e-3 });

            PhysicalEventCollection merged = Ralsanex.Otdr.Simulation.LinkReflectance.GetSortedReflections(raw);

            Assert.Single(merged);
            Assert.Equal(10 * Math.Log10(2e-3), merged[0].Reflectance, 6);
        }

        [Fact]
        public void SpansAreSetByLaunchAndSpanLengthWithinTheTrace()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();
            EventAnalysis analysis = new EventAnalysis(trace);
            double origin = trace.PhysicalEvents[0].Position;

            Assert.Equal(EventAnalysis.SetSpansFailResult.NoFail, analysis.SetSpansWithLaunchAndSpanLength(1000, 5000));
            Assert.Equal(origin + 1000, trace.EventTable.SpanStartEvent.Position, 0);
            Assert.Equal(origin + 6000, trace.EventTable.SpanEndEvent.Position, 0);

            Assert.Equal(EventAnalysis.SetSpansFailResult.FailOnSpanEnd, analysis.SetSpansWithLaunchAndSpanLength(1000, 50000));
            Assert.Equal(origin + 6000, trace.EventTable.SpanEndEvent.Position, 0);
        }
    }
}
