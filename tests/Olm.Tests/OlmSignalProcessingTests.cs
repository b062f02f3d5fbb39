using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Simulation;
using Xunit;

namespace Olm.Tests
{
    // The OLM analysis (208): the event detection the link measurement runs on each acquired trace, and the rule that
    // refuses to combine two directions of a link that share no wavelength.
    public class OlmSignalProcessingTests
    {
        private const double Wavelength = 1550e-9;
        private const double Pulse = 100e-9;
        private const double SpliceAt = 4000;
        private const double FiberEnd = 8000;

        /// <summary>
        /// A link as the 7000 simulator acquires it (220's TraceGenerator): a 0.5 dB splice at 4 km and a reflective fiber
        /// end at 8 km, one normal-gain acquisition of 100 µs at 4 ns sampling.
        /// </summary>
        private static SinglePulseTrace SimulatedLink()
        {
            FiberInfo fiberInfo = new FiberInfo();
            fiberInfo.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(Wavelength, FiberCode.FiberB));
            fiberInfo.PhysicalEvents.Add(new PhysicalEvent { Position = SpliceAt, Loss = 0.5, Reflectance = double.NaN });
            fiberInfo.PhysicalEvents.Add(new PhysicalEvent { Position = FiberEnd, Loss = 60, Reflectance = -40 });

            ModuleInfo moduleInfo = new ModuleInfo();
            moduleInfo.ApdModelList.Add(new ApdModel { Wavelength = Wavelength, Vbr = 50, EquivalentSeriesResistance = 1e-3, GainCurveConstant = 2 });
            moduleInfo.TzInputRmsNoise = 1e-9;
            moduleInfo.OffsetAcquisitionDuration = 2e-6;

            AcquisitionData acquisitionData = new AcquisitionData
            {
                GainMode = 1, NominalWavelength = Wavelength, ExactWavelength = Wavelength, NominalPulseWidth = Pulse, CalibratedPulseWidth = Pulse,
                PulseRiseTime = 2e-9, PulseFallTime = 2e-9, BaseClockPeriod = 8e-9, NumberOfPhases = 2, NumberOfAddedSamplesDecimation = 1,
                NumberOfAverages = 1, BaseSumBits = 16, NormalizationExponent = 33, NormalizationGainAppliedForStitch = 1, RangeStart = 0,
                RangeEnd = 100e-6, RepetitionPeriod = 200e-6, TimeToOutputConnector = 50e-9, TimeFromLaserToOutputConnector = 50e-9,
                Bandwidth = 20e6, HighBandwidthFilter = 20e6, LowBandwidthFilter = 5e6, TypicalAnalogGain = 20, TypicalApdGain = 5,
                InternalModuleReflection = -60, ExpectedInjectionLinear = 1000, SaturationLevelLinear = 49152, FresnelSaturationLevelLinear = 65535,
            };
            TraceGenerator generator = new TraceGenerator();
            generator.FiberInfo = fiberInfo;
            generator.ModuleInfo = moduleInfo;
            generator.AcquisitionData = acquisitionData;
            generator.Configuration = new ObscureConfiguration { RandomGeneratorSeed = 7, ForbidRepetitionRateEffectSimulation = true };
            generator.Generate();

            // As the OLM instrument (097) adds an acquisition to its traces.
            SinglePulseTrace trace = OtdrAnalysisBridge.CreateSinglePulseTraceFromAcqData(generator.AcquisitionData, false);
            OtdrAnalysisBridge.ConvertAcquisitionData(trace, generator.AcquisitionData);
            return trace;
        }

        [Fact]
        public void AnalysisOfASimulatedLinkFindsItsSpliceAndFiberEnd()
        {
            SinglePulseTrace trace = SimulatedLink();
            // The event detection the OLM instrument runs on each acquired trace.
            OtdrAnalysisBridge.ApplyOtdrAnalysis(trace);

            PhysicalEvent[] events = trace.EventTable.OfType<PhysicalEvent>().ToArray();
            // The launch, the 0.5 dB splice (non-reflective) and the reflective fiber end, in that order.
            Assert.Equal(3, events.Length);
            Assert.Equal(EventStatus.LaunchLevel, events[0].Status & EventStatus.LaunchLevel);
            Assert.InRange(events[1].Position, SpliceAt - 30, SpliceAt + 30);
            Assert.Equal(EventType.NegativeSplice, events[1].Type);
            Assert.InRange(events[1].Loss, 0.3, 0.7);
            Assert.InRange(events[2].Position, FiberEnd - 30, FiberEnd + 30);
            Assert.Equal(EventType.Reflection, events[2].Type);
            // The parts of a merged event stand inside it (the detection keeps sample indexes only).
            Assert.All(events.SelectMany(e => e.SubEvents, (e, s) => s.Position - e.CursorA), offset => Assert.InRange(offset, -30, 30));
        }

        [Fact]
        public void BidirectionalMeasurementOfDirectionsWithNoCommonWavelengthIsRefused()
        {
            // Neither direction analysed a wavelength, so no wavelength is common to both.
            var analysis = new BidirectionalAnalysis();
            var error = Assert.Throws<BidirectionalAnalysisException>(
                () => analysis.BuildBidirectionalMeasurement(new Ralsanex.Olm.OlmMeasurement(), new Ralsanex.Olm.OlmMeasurement()));
            // The message comes from the library's resources.
            Assert.Contains("wavelength", error.Message, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A new Rbs for 1550 nm on a link measured at 1310 and 1550 nm (the parameter change, once per wavelength): only
        /// the 1550 nm reflectances move (the 1310 nm ones moved by the 1550 nm difference too).
        /// </summary>
        [Fact]
        public void ANewRbsForOneWavelengthMovesOnlyItsReflectances()
        {
            var measurement = new Ralsanex.Olm.OlmMeasurement();
            var element = new Ralsanex.Olm.LinkElement { Position = 300 };
            foreach (double wavelength in new[] { 1310e-9, Wavelength })
            {
                measurement.SinglePulseTraces.Add(new SinglePulseTrace { Wavelength = wavelength });
                element.PhysicalEvents.Add(new Ralsanex.Olm.OlmPhysicalEvent { Wavelength = wavelength, PhysicalEvent = new PhysicalEvent { Position = 300, Reflectance = -50 } });
            }
            measurement.LinkElements.Add(element);
            var stored = new Ralsanex.Olm.OtdrParameters { Wavelength = Wavelength };
            stored.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(Wavelength, FiberCode.FiberB) { Rbs = -80 });
            measurement.OtdrParameters.Add(stored);
            var changed = new Ralsanex.Olm.OtdrParameters { Wavelength = Wavelength };
            changed.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(Wavelength, FiberCode.FiberB) { Rbs = -79 });
            new LinkAnalysis(measurement).ChangeRbs(changed);
            Assert.Equal(-50, element.PhysicalEvents.FindByWavelength(1310e-9).PhysicalEvent.Reflectance);
            Assert.Equal(-49, element.PhysicalEvents.FindByWavelength(Wavelength).PhysicalEvent.Reflectance, 6);
        }

        /// <summary>
        /// A trace the OLM sequence starts on the module's internal event (a negative pulse sampling delay, 70 ns before
        /// the output connector, which the pulse reaches 80 ns after it leaves): the analysis takes its first sample
        /// where the acquisition's range starts, and the built trace puts the connector (70 samples on) at 0 m.
        /// </summary>
        [Fact]
        public void ATraceStartingOnTheInternalEventCountsItsSamplesFromThePulse()
        {
            AcquisitionData acquisition = new AcquisitionData
            {
                BaseClockPeriod = 1e-9, NumberOfPhases = 1, NumberOfAddedSamplesDecimation = 1, NumberOfAverages = 1,
                TimeToOutputConnector = 80e-9, PulseSamplingDelay = -70e-9, RangeStart = -70e-9, RangeEnd = 1e-6,
                NominalWavelength = Wavelength, NominalPulseWidth = 10e-9, ExpectedInjectionLinear = 1000, BaseSumBits = 16,
                NormalizationGainAppliedForStitch = 1, SummedSamples = Enumerable.Repeat(100f, 1100).ToArray()
            };
            SinglePulseTrace trace = OtdrAnalysisBridge.CreateSinglePulseTraceFromAcqData(acquisition);
            OtdrAnalysisBridge.ConvertAcquisitionData(trace, acquisition, false);

            Assert.Equal(10, OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acquisition));
            Assert.Equal(10, acquisition.ConvertTraceTimeToSampleIndex(acquisition.RangeStart));
            Assert.Equal(1090, trace.RawSamples.Length);
            Assert.Equal(0, trace.ConvertSampleIndexToPosition(70), 3);
        }
    }
}
