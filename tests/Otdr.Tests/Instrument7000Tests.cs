using System;
using System.IO;
using System.Linq;
using System.Threading;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using Ralsanex.Otdr.SignalProcessing;
using Xunit;

// Mono crashed now and then in native code when two classes ran at once (the instrument threads beside the
// converters' COM interop with the stand-ins): the classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Otdr.Tests
{
    /// <summary>
    /// The OTDR module's instrument (115) on its simulator address: the simulated module of the
    /// calibration embedded in 115, whose traces 220 simulates and 219 processes and measures.
    /// </summary>
    public class Instrument7000Tests
    {
        private const double SpliceAt = 400;
        private const double FiberEnd = 800;

        private static Instrument7000 NewSimulator(Factory factory)
        {
            Instrument7000 otdr = (Instrument7000)factory.GetInstrument("simulator:FTB-730", typeof(Instrument7000));
            otdr.WaitForReady(10);
            return otdr;
        }

        [Fact]
        public void TheSimulatorAcquiresATraceOfTheConfiguredLinkWhoseEventsAreMeasured()
        {
            using (Factory factory = new Factory())
            {
                Instrument7000 otdr = NewSimulator(factory);
                try
                {
                    Configuration7000 configuration = otdr.OtdrCurrentConfiguration;
                    PhysicalEventCollection link = new PhysicalEventCollection();
                    link.Add(new PhysicalEvent { Position = SpliceAt, Type = EventType.Splice, Loss = 1.0, Reflectance = double.NaN });
                    link.Add(new PhysicalEvent { Position = FiberEnd, Type = EventType.Reflection, Loss = 60, Reflectance = -30 });
                    configuration.PhysicalEvents = link;
                    otdr.OtdrCurrentConfiguration = configuration;

                    ManualResetEvent completed = new ManualResetEvent(false);
                    otdr.OtdrAcquisitionCompleted += delegate { completed.Set(); };
                    DateTime started = DateTime.UtcNow;
                    otdr.StartOtdrAcquisition();
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)));
                    Assert.Equal(State.Ready, otdr.State);

                    SinglePulseTrace trace = (SinglePulseTrace)otdr.Trace;
                    Assert.Equal(configuration.Wavelength, trace.Wavelength);
                    Assert.NotEmpty(trace.Samples);
                    Assert.InRange(trace.DateTime, started, DateTime.UtcNow);

                    EventAnalysis analysis = new EventAnalysis(trace);
                    analysis.SetSpans(0, FiberEnd, true);
                    PhysicalEvent probe = new PhysicalEvent();
                    probe.Position = probe.CursorA = probe.CursorB = probe.SubCursorA = probe.SubCursorB = SpliceAt;
                    probe.Type = EventType.Event;
                    analysis.InsertEvent(probe);

                    Assert.Equal(3, trace.PhysicalEvents.Count);
                    // The non-reflective span start at the trace's first sample has no fiber before it: it is no splice.
                    Assert.Equal(EventType.Event, trace.EventTable.SpanStartEvent.Type);
                    PhysicalEvent splice = trace.PhysicalEvents[1];
                    Assert.InRange(splice.Position, SpliceAt - 15, SpliceAt + 15);
                    Assert.InRange(splice.Loss, 0.7, 1.3);
                    // Each section loses the fiber's 0.2 dB/km, the end's reflection left out of the one before it.
                    foreach (Event item in trace.EventTable)
                    {
                        if (item is FiberSection section)
                        {
                            Assert.InRange(section.Loss / section.Length, 0.00015, 0.00025);
                        }
                    }
                    PhysicalEvent end = trace.EventTable.SpanEndEvent;
                    Assert.InRange(end.Position, FiberEnd - 15, FiberEnd + 15);
                    // The end's peak stands over the backscatter fitted before its rising edge: its -30 dB.
                    Assert.InRange(end.Reflectance, -31, -29);
                }
                finally
                {
                    ((IReferenceCountDisposable)otdr).Decrement();
                }
            }
        }

        [Fact]
        public void TheEndOfAShortPulseTraceIsAFiberEndAndASpanEndBeforeItIsNot()
        {
            using (Factory factory = new Factory())
            {
                Instrument7000 otdr = NewSimulator(factory);
                try
                {
                    // A 10 ns pulse: the receiver's tail after the end outlasts the four pulse widths measured after it.
                    Configuration7000 configuration = otdr.OtdrCurrentConfiguration;
                    configuration.Pulse = 10e-9;
                    configuration.PhysicalEvents.Add(new PhysicalEvent { Position = FiberEnd, Loss = 60, Reflectance = -35 });
                    otdr.OtdrCurrentConfiguration = configuration;
                    ManualResetEvent completed = new ManualResetEvent(false);
                    otdr.OtdrAcquisitionCompleted += delegate { completed.Set(); };
                    otdr.StartOtdrAcquisition();
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)));
                    SinglePulseTrace trace = (SinglePulseTrace)otdr.Trace;
                    Assert.Equal(10e-9, trace.Pulse, 12);

                    EventAnalysis analysis = new EventAnalysis(trace);
                    analysis.SetSpans(0, FiberEnd, true);
                    PhysicalEvent end = trace.EventTable.SpanEndEvent;
                    Assert.Equal(EventStatus.EndOfFiber, end.Status & EventStatus.EndOfFiber);
                    Assert.True(double.IsNaN(end.Loss));

                    // A span end set 100 m before it (042's Set as Span End) has backscatter after it.
                    analysis.SetSpans(0, 700, true);
                    PhysicalEvent spanEnd = trace.EventTable.SpanEndEvent;
                    Assert.InRange(spanEnd.Position, 690, 710);
                    Assert.Equal(EventStatus.None, spanEnd.Status & EventStatus.EndOfFiber);
                }
                finally
                {
                    ((IReferenceCountDisposable)otdr).Decrement();
                }
            }
        }

        // A link of the simulator with a splice (0.9 dB unless given) and a -35 dB end, acquired at the pulse (and range, else the default one)
        // and measured as make-data.sh does.
        private static SinglePulseTrace MeasuredLink(double pulse, double spliceAt, double end, double range = 0, double spliceLoss = 0.9)
        {
            using (Factory factory = new Factory())
            {
                Instrument7000 otdr = NewSimulator(factory);
                try
                {
                    Configuration7000 configuration = otdr.OtdrCurrentConfiguration;
                    configuration.Pulse = pulse;
                    if (range > 0)
                    {
                        configuration.Range = range;
                    }
                    configuration.PhysicalEvents.Add(new PhysicalEvent { Position = spliceAt, Loss = spliceLoss, Reflectance = double.NaN });
                    configuration.PhysicalEvents.Add(new PhysicalEvent { Position = end, Loss = 60, Reflectance = -35 });
                    otdr.OtdrCurrentConfiguration = configuration;
                    ManualResetEvent completed = new ManualResetEvent(false);
                    otdr.OtdrAcquisitionCompleted += delegate { completed.Set(); };
                    otdr.StartOtdrAcquisition();
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)));
                    SinglePulseTrace trace = (SinglePulseTrace)otdr.Trace;
                    EventAnalysis analysis = new EventAnalysis(trace);
                    analysis.SetSpans(0, end, true);
                    analysis.InsertEvent(new PhysicalEvent { Position = spliceAt, CursorA = spliceAt, CursorB = spliceAt, SubCursorA = spliceAt, SubCursorB = spliceAt });
                    return trace;
                }
                finally
                {
                    ((IReferenceCountDisposable)otdr).Decrement();
                }
            }
        }

        // 900 m: the end's edge starts a sample before its marker A; 1150 m: its peak, far out, is low and wide, and its
        // tail outlasts the trace.
        [Theory]
        [InlineData(900.0)]
        [InlineData(1150.0)]
        public void TheEndReadsItsReflectanceAndTheSectionBeforeItItsLossWhereverItStands(double end)
        {
            SinglePulseTrace trace = MeasuredLink(100e-9, 300, end);
            PhysicalEvent spanEnd = trace.EventTable.SpanEndEvent;
            Assert.InRange(spanEnd.Reflectance, -35.5, -34.5);
            Assert.Equal(EventStatus.EndOfFiber, spanEnd.Status & EventStatus.EndOfFiber);
            foreach (FiberSection section in trace.EventTable.OfType<FiberSection>())
            {
                Assert.InRange(section.Loss / section.Length, 0.00015, 0.00025);
            }
        }

        // 30 ns: the receiver's transition outlasts the pulse; 1 us: the trace's 25 samples hold the link's three events, its first
        // on the launch's rise.
        [Theory]
        [InlineData(30e-9)]
        [InlineData(1e-6)]
        public void ASpliceAndTheEndReadTheirValuesAtOtherPulses(double pulse)
        {
            SinglePulseTrace trace = MeasuredLink(pulse, 450, 1200);
            // The span start at the first sample, which a long pulse's launch rise holds, loses nothing of its own.
            Assert.InRange(trace.EventTable.SpanStartEvent.Loss, -0.05, 0.05);
            Assert.InRange(trace.PhysicalEvents[1].Loss, 0.85, 0.95);
            PhysicalEvent spanEnd = trace.EventTable.SpanEndEvent;
            Assert.InRange(spanEnd.Reflectance, -35.5, -34.5);
            Assert.Equal(EventStatus.EndOfFiber, spanEnd.Status & EventStatus.EndOfFiber);
        }

        // 1 us on a 700 m link: the end, 50.6 m a sample, follows the splice within four pulse widths in each direction; on a
        // 1300 m link at a 2500 m range the last sample of the splice's window already stands on the end's edge.
        [Theory]
        [InlineData(259.0, 700.0, 0.0)]
        [InlineData(520.0, 1300.0, 2500.0)]
        public void ASpliceTheEndFollowsClosely_ReadsItsLossAndTheSectionsTheirAttenuationInBothDirections(double spliceAt, double end, double range)
        {
            SinglePulseTrace ab = MeasuredLink(1e-6, spliceAt, end, range), ba = MeasuredLink(1e-6, end - spliceAt, end, range);
            foreach (SinglePulseTrace trace in new[] { ab, ba })
            {
                Assert.Equal(EventStatus.None, trace.PhysicalEvents[1].Status & EventStatus.EndOfFiber);
                Assert.InRange(trace.PhysicalEvents[1].Loss, 0.85, 0.95);
                Assert.InRange(trace.EventTable.SpanEndEvent.Reflectance, -35.5, -34.5);
            }
            BidirectionalTrace bidirectional = new BidirectionalAnalysis().BuildBidirectionalTrace(ab, ba);
            Assert.InRange(bidirectional.BidirectionalPhysicalEvents[1].Loss, 0.85, 0.95);
            foreach (FiberSection section in bidirectional.EventTable.OfType<FiberSection>())
            {
                Assert.InRange(section.Attenuation, 0.00015, 0.00025);
            }
        }

        // 1 us on a 950 m link: each event spans three samples (152 m at 50.6 m a sample); 2.5 us on a 1200 m link: the
        // section between the splice and the end holds one sample of backscatter in a direction, too few for its line.
        [Theory]
        [InlineData(1e-6, 351.0, 950.0, 0.0)]
        [InlineData(2.5e-6, 750.0, 1200.0, 2500.0)]
        public void ASectionRunsFromItsEventToTheNextAndItsLossCountsAllItsFibre(double pulse, double spliceAt, double end, double range)
        {
            SinglePulseTrace ab = MeasuredLink(pulse, spliceAt, end, range), ba = MeasuredLink(pulse, end - spliceAt, end, range);
            BidirectionalTrace bidirectional = new BidirectionalAnalysis().BuildBidirectionalTrace(ab, ba);
            foreach (EventCollection table in new[] { ab.EventTable, ba.EventTable, bidirectional.EventTable })
            {
                for (int i = 1; i + 1 < table.Count; i += 2)
                {
                    Assert.Equal(table[i + 1].Position - table[i - 1].Position, table[i].Length, 6);
                    Assert.InRange(((FiberSection)table[i]).Loss / table[i].Length, 0.00015, 0.00025);
                }
            }
        }

        // 2.5 us at a 2500 m range, seen from B: the splice 450 m before the end, within the three samples (382 m) an event spans.
        [Fact]
        public void ASpliceTheEndFollowsWithinItsSpan_LeavesTheEndItsPeak()
        {
            SinglePulseTrace trace = MeasuredLink(2.5e-6, 750, 1200, 2500);
            Assert.Equal(EventStatus.None, trace.PhysicalEvents[1].Status & (EventStatus.EndOfFiber | EventStatus.Reflective));
            Assert.InRange(trace.PhysicalEvents[1].Loss, 0.85, 1.0);
            Assert.InRange(trace.EventTable.SpanEndEvent.Reflectance, -35.5, -34.5);
        }

        // 2.5 us at a 2500 m range on a 1500 m link, whose end's rise starts a sample before its marker A: the splice at 750 m
        // has three samples after it, the last on that rise; the one 450 m before the end, seen from A, its marker B there.
        [Theory]
        [InlineData(750.0)]
        [InlineData(1050.0)]
        public void ASpliceWhoseWindowReachesTheEndsRise_ReadsItsLossInBothDirections(double spliceAt)
        {
            SinglePulseTrace ab = MeasuredLink(2.5e-6, spliceAt, 1500, 2500), ba = MeasuredLink(2.5e-6, 1500 - spliceAt, 1500, 2500);
            foreach (SinglePulseTrace trace in new[] { ab, ba })
            {
                Assert.Equal(EventStatus.None, trace.PhysicalEvents[1].Status & (EventStatus.EndOfFiber | EventStatus.Reflective));
                Assert.InRange(trace.PhysicalEvents[1].Loss, 0.85, 0.95);
                foreach (FiberSection section in trace.EventTable.OfType<FiberSection>())
                {
                    Assert.InRange(section.Attenuation, 0.00015, 0.00025);
                }
                Assert.InRange(trace.SpansLoss, 1.1, 1.3);
            }
        }

        // 2.5 us on a 1100 m link, the splice at 550 m: past the launch's rise, the splice's fall and the end's rise, no two
        // samples of backscatter are left between two events; a line up the end's rise measures no fibre. The sections take
        // the fibre's typical attenuation, and the splice's one sample each side follows it to the splice: no fibre in its loss.
        [Fact]
        public void ALinkWhoseSectionsHoldNoLineOfBackscatter_GivesTheSectionsTheFibresTypicalAttenuation()
        {
            SinglePulseTrace trace = MeasuredLink(2.5e-6, 550, 1100, 2500);
            Assert.InRange(trace.PhysicalEvents[1].Loss, 0.85, 0.95);
            Assert.All(trace.EventTable.OfType<FiberSection>(), section => Assert.Equal(trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation, section.Attenuation, 9));
            Assert.InRange(trace.SpansLoss, 0.9 + 1100 * 0.0002 - 0.05, 0.9 + 1100 * 0.0002 + 0.05);
        }

        // 2.5 us at a 2500 m range: a splice within the three samples (382 m) an event spans of the launch or the end is not
        // placed (1400 m link, splice 280 m from A and 280 m before B; 900 m, 315 m): its fall, which the lines fitted, the span
        // start and the end leave out, counts in the section that holds it, in each direction, and no line on it reads fibre.
        // Where the launch's rise or the end's hides part of the fall (1100 m, 220 m: one sample of it before the end's rise;
        // 800 m, 520 m: two), the samples seen give the whole; 700 m, 350 m: no line of backscatter at all.
        [Theory]
        [InlineData(280.0, 1400.0)]
        [InlineData(315.0, 900.0)]
        [InlineData(220.0, 1100.0)]
        [InlineData(520.0, 800.0)]
        [InlineData(350.0, 700.0)]
        public void ASpliceNoEventHolds_CountsInTheLossOfTheSectionThatHoldsIt(double spliceAt, double end)
        {
            SinglePulseTrace ab = MeasuredLink(2.5e-6, spliceAt, end, 2500), ba = MeasuredLink(2.5e-6, end - spliceAt, end, 2500);
            BidirectionalTrace bidirectional = new BidirectionalAnalysis().BuildBidirectionalTrace(ab, ba);
            Assert.Equal(2, bidirectional.BidirectionalPhysicalEvents.Count);
            foreach (EventCollection table in new[] { ab.EventTable, ba.EventTable, bidirectional.EventTable })
            {
                Assert.InRange(LinkLoss(table), 0.9 + end * 0.0002 - 0.15, 0.9 + end * 0.0002 + 0.1);
                Assert.All(table.OfType<FiberSection>(), section => Assert.InRange(section.Loss, 0.0, 1.0 + section.Length * 0.0002));
            }
        }

        // 2.5 us at a 2500 m range: a splice no event holds, after which one direction has no sample before its end's rise (700 m
        // link, 140 m from A: B->A; 1000 m, 800 m: A->B), so that its section holds none of it: the two-way section counts it
        // once, whole, from the direction whose section measures it.
        [Theory]
        [InlineData(140.0, 700.0)]
        [InlineData(800.0, 1000.0)]
        public void ASpliceOnlyOneDirectionsSectionMeasures_CountsOnceInTheTwoWayTable(double spliceAt, double end)
        {
            SinglePulseTrace ab = MeasuredLink(2.5e-6, spliceAt, end, 2500), ba = MeasuredLink(2.5e-6, end - spliceAt, end, 2500);
            BidirectionalTrace bidirectional = new BidirectionalAnalysis().BuildBidirectionalTrace(ab, ba);
            Assert.Equal(2, bidirectional.BidirectionalPhysicalEvents.Count);
            Assert.InRange(LinkLoss(bidirectional.EventTable), 0.9 + end * 0.0002 - 0.05, 0.9 + end * 0.0002 + 0.05);
        }

        // 2.5 us at a 2500 m range on a 1700 m link, the splice 340 m before B: B->A places it, A->B does not; the two-way build
        // measures A->B at it, and the section after it, on A->B's samples of its fall, reads no line there: the splice counts once,
        // whole, though the end's rise cuts A->B's fall short.
        [Fact]
        public void ASpliceOneDirectionDoesNotPlace_CountsOnceInTheTwoWayTable()
        {
            SinglePulseTrace ab = MeasuredLink(2.5e-6, 1360, 1700, 2500), ba = MeasuredLink(2.5e-6, 340, 1700, 2500);
            BidirectionalTrace bidirectional = new BidirectionalAnalysis().BuildBidirectionalTrace(ab, ba);
            Assert.Equal(3, bidirectional.BidirectionalPhysicalEvents.Count);
            Assert.All(bidirectional.EventTable.OfType<FiberSection>(), section => Assert.InRange(section.Attenuation, 0.00015, 0.00025));
            Assert.InRange(LinkLoss(bidirectional.EventTable), 0.9 + 0.34 - 0.05, 0.9 + 0.34 + 0.05);
        }

        // 2.5 us at a 2500 m range, splice 1.1 dB from A, 0.7 from B: B->A places it, A->B does not and is measured at B->A's
        // place, a sample past where its fall starts: 1500 m, 300 m from A (its cursor A on the fall, the launch's last sample
        // before it); 1000 m, 650 m (its cursor B on the end's rise, the sample before it past the fall). No level on an edge.
        [Theory]
        [InlineData(300.0, 1500.0)]
        [InlineData(650.0, 1000.0)]
        public void ASpliceTheOtherDirectionPlaces_ReadsItsLossOffTheEdgesBeside(double spliceAt, double end)
        {
            SinglePulseTrace ab = MeasuredLink(2.5e-6, spliceAt, end, 2500, 1.1), ba = MeasuredLink(2.5e-6, end - spliceAt, end, 2500, 0.7);
            BidirectionalTrace bidirectional = new BidirectionalAnalysis().BuildBidirectionalTrace(ab, ba);
            Assert.Equal(3, bidirectional.BidirectionalPhysicalEvents.Count);
            Assert.InRange(LinkLoss(bidirectional.EventTable), 0.9 + end * 0.0002 - 0.3, 0.9 + end * 0.0002 + 0.1);
        }

        // The link loss Summary reads: the sections and events between the span start and the span end, NaN left out.
        private static double LinkLoss(EventCollection table)
        {
            return table.Cast<Event>().Where((item, i) => i > 0 && i < table.Count - 1 && !double.IsNaN(item.Loss)).Sum(item => item.Loss);
        }

        // 2.5 us at a 2500 m range: samples 1.25 us apart, of which the offset acquisition after the trace must hold more
        // than one for the trace's noise. Acquired a few times, as the noise drawn decided whether a trace came back empty.
        [Fact]
        public void EachLongPulseAcquisitionReturnsItsTrace()
        {
            for (int run = 0; run < 3; run++)
            {
                SinglePulseTrace trace = MeasuredLink(2.5e-6, 450, 1200, 2500);
                Assert.False(double.IsNaN(trace.RmsNoise));
                for (int i = 1; trace.ConvertSampleIndexToPosition(i) < 1100; i++)
                {
                    Assert.InRange(trace.Samples[i], 15.0, 30.0);
                }
            }
        }

        [Fact]
        public void ABusySimulatorRefusesAnAcquisitionUntilItIsStopped()
        {
            using (Factory factory = new Factory())
            {
                Instrument7000 otdr = NewSimulator(factory);
                try
                {
                    PipelineAcquisitionStoppedEventArgs stopped = null;
                    otdr.PipelineAcquisitionStopped += (sender, e) => stopped = e;
                    otdr.StartPipelineAcquisition();
                    Assert.Equal(State.Busy, otdr.State);
                    Assert.Throws<InvalidOperationException>(() => otdr.StartOtdrAcquisition());

                    otdr.Stop();
                    Assert.Equal(State.Ready, otdr.State);
                    SpinWait.SpinUntil(() => stopped != null, TimeSpan.FromSeconds(10));
                    Assert.True(stopped.Aborted);
                }
                finally
                {
                    ((IReferenceCountDisposable)otdr).Decrement();
                }
            }
        }

        [Fact]
        public void TheCalibrationImageReadsBackToTheSameBytes()
        {
            byte[] image;
            using (Stream resource = typeof(Instrument7000).Assembly.GetManifestResourceStream(
                "Ralsanex.Otdr.Instrument.SimulatorConfigs.FTB-730-023B-04B-OPM2-EA-VFL.bin"))
            using (MemoryStream copy = new MemoryStream())
            {
                resource.CopyTo(copy);
                image = copy.ToArray();
            }

            EepromBinaryFormatter formatter = new EepromBinaryFormatter();
            Calibration calibration = (Calibration)formatter.Deserialize(new MemoryStream(image));
            Assert.Equal("FTB-730", calibration.ModelName);
            // A 100 ns pulse stored as a float reads back as 100 ns.
            Assert.Equal(100e-9, calibration.TxSection.PulsorList[0].Laser.Pulses[0].Width);

            MemoryStream written = new MemoryStream();
            formatter.Serialize(written, calibration);
            Assert.Equal(image, written.ToArray());
        }

        [Fact]
        public void ALaserIsFoundForAnotherFiberCodeOfItsGroup()
        {
            Calibration calibration;
            using (Stream resource = typeof(Instrument7000).Assembly.GetManifestResourceStream(
                "Ralsanex.Otdr.Instrument.SimulatorConfigs.FTB-730-023B-04B-OPM2-EA-VFL.bin"))
                calibration = (Calibration)new EepromBinaryFormatter().Deserialize(resource);
            Pulsor pulsor = calibration.TxSection.PulsorList[0];
            pulsor.Laser.FiberCode = Ralsanex.Kernos.Optical.FiberCode.SingleModeConventional;

            Assert.Same(pulsor, calibration.FindPulsor(pulsor.Laser.NominalWavelength, Ralsanex.Kernos.Optical.FiberCode.SingleModeNonzeroDispersionShifted, true));
        }

        [Fact]
        public void ACalibrationOfAnUnknownVersionIsRefused()
        {
            Assert.Throws<UnknownEepromVersionException>(
                () => new EepromBinaryFormatter().Deserialize(new MemoryStream(new byte[] { 99, 0, 0, 0 })));
        }
    }
}
