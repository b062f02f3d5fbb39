using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Xunit;
using Ralsanex.Olm.SignalProcessing;
using OlmEventAnalysis = Ralsanex.Olm.SignalProcessing.EventAnalysis;

namespace Olm.Tests
{
    // The OLM analysis (208): the event analysis the link measurement runs on each acquired trace.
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
            OlmEventAnalysis analysis = new OlmEventAnalysis();
            analysis.Trace = trace;
            analysis.Analyse();

            PhysicalEvent[] events = trace.EventTable.OfType<PhysicalEvent>().ToArray();
            Assert.Contains(events, e => e.Position > SpliceAt - 30 && e.Position < SpliceAt + 30);
            Assert.Contains(events, e => e.Position > FiberEnd - 30 && e.Position < FiberEnd + 30);
        }
    }
}
