using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;

namespace Otdr.Tests
{
    /// <summary>
    /// Builds a measurement the way the 7000 simulator does: 220's TraceGenerator simulates the
    /// acquisition of a fiber, 219 turns it into an OTDR trace and measures its events.
    /// </summary>
    internal static class TraceFactory
    {
        public const double Wavelength = 1550e-9;
        public const double Pulse = 100e-9;
        public const double SpliceAt = 4000;
        public const double SpliceLoss = 0.5;
        public const double FiberEnd = 8000;

        /// <summary>
        /// One normal-gain acquisition of 100 µs at 4 ns sampling, one average. The normalization
        /// (2^(33-16)) puts the injection near 40 dB on the trace's 5·log10 scale, above the 0 dB
        /// where the trace's log samples stop, and the saturation above it.
        /// </summary>
        public static AcquisitionData NewAcquisitionData()
        {
            AcquisitionData acquisitionData = new AcquisitionData();
            acquisitionData.GainMode = 1;
            acquisitionData.NominalWavelength = Wavelength;
            acquisitionData.ExactWavelength = Wavelength;
            acquisitionData.NominalPulseWidth = Pulse;
            acquisitionData.CalibratedPulseWidth = Pulse;
            acquisitionData.PulseRiseTime = 2e-9;
            acquisitionData.PulseFallTime = 2e-9;
            acquisitionData.BaseClockPeriod = 8e-9;
            acquisitionData.NumberOfPhases = 2;
            acquisitionData.NumberOfAddedSamplesDecimation = 1;
            acquisitionData.NumberOfAverages = 1;
            acquisitionData.BaseSumBits = 16;
            acquisitionData.NormalizationExponent = 33;
            acquisitionData.NormalizationGainAppliedForStitch = 1;
            acquisitionData.RangeStart = 0;
            acquisitionData.RangeEnd = 100e-6;
            acquisitionData.RepetitionPeriod = 200e-6;
            acquisitionData.TimeToOutputConnector = 50e-9;
            acquisitionData.TimeFromLaserToOutputConnector = 50e-9;
            acquisitionData.Bandwidth = 20e6;
            acquisitionData.HighBandwidthFilter = 20e6;
            acquisitionData.LowBandwidthFilter = 5e6;
            acquisitionData.TypicalAnalogGain = 20;
            acquisitionData.TypicalApdGain = 5;
            acquisitionData.InternalModuleReflection = -60;
            acquisitionData.ExpectedInjectionLinear = 1000;
            acquisitionData.SaturationLevelLinear = 49152;
            acquisitionData.FresnelSaturationLevelLinear = 65535;
            return acquisitionData;
        }

        public static SinglePulseTrace GenerateTrace()
        {
            FiberInfo fiberInfo = new FiberInfo();
            fiberInfo.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(Wavelength, FiberCode.FiberB));
            PhysicalEvent splice = new PhysicalEvent();
            splice.Position = SpliceAt;
            splice.Loss = SpliceLoss;
            splice.Reflectance = double.NaN;
            fiberInfo.PhysicalEvents.Add(splice);
            PhysicalEvent end = new PhysicalEvent();
            end.Position = FiberEnd;
            end.Loss = 60;
            end.Reflectance = -40;
            fiberInfo.PhysicalEvents.Add(end);

            // An APD of almost no series resistance stays linear at the simulation's currents.
            ModuleInfo moduleInfo = new ModuleInfo();
            ApdModel apd = new ApdModel();
            apd.Wavelength = Wavelength;
            apd.Vbr = 50;
            apd.EquivalentSeriesResistance = 1e-3;
            apd.GainCurveConstant = 2;
            moduleInfo.ApdModelList.Add(apd);
            moduleInfo.TzInputRmsNoise = 1e-9;
            moduleInfo.OffsetAcquisitionDuration = 2e-6;

            AcquisitionData acquisitionData = NewAcquisitionData();
            TraceGenerator generator = new TraceGenerator();
            generator.FiberInfo = fiberInfo;
            generator.ModuleInfo = moduleInfo;
            generator.AcquisitionData = acquisitionData;
            generator.Configuration = new ObscureConfiguration { RandomGeneratorSeed = 7, ForbidRepetitionRateEffectSimulation = true };
            generator.Generate();

            SinglePulseTrace trace = new SinglePulseTrace();
            trace.Wavelength = Wavelength;
            trace.Pulse = Pulse;
            trace.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(Wavelength, FiberCode.FiberB));
            trace.AcquisitionDatas.Add(generator.AcquisitionData);
            AcquisitionDataTools.GenerateOtdrTrace(trace, false);
            return trace;
        }

        /// <summary>
        /// A generated trace analysed into its events: span start at the connector, the splice,
        /// span end at the fiber end.
        /// </summary>
        public static SinglePulseTrace AnalysedTrace()
        {
            SinglePulseTrace trace = GenerateTrace();
            EventAnalysis analysis = new EventAnalysis(trace);
            analysis.SetSpans(0, FiberEnd, true);
            PhysicalEvent probe = new PhysicalEvent();
            probe.Position = probe.CursorA = probe.CursorB = probe.SubCursorA = probe.SubCursorB = SpliceAt;
            probe.Type = EventType.Event;
            analysis.InsertEvent(probe);
            return trace;
        }

        /// <summary>
        /// A measurement holding one analysed trace, with the identification a saved file keeps:
        /// comment and fiber. Its permissions are those of an acquired trace; it names no module.
        /// </summary>
        public static OtdrData Measurement()
        {
            return Measurement(AnalysedTrace());
        }

        public static OtdrData Measurement(SinglePulseTrace trace)
        {
            trace.Comment = "generated";
            OtdrFiberInformation fiber = new OtdrFiberInformation();
            fiber.Id = "F012";
            fiber.LocationA = "Central office";
            fiber.LocationB = "Cabinet 7";
            trace.FiberInformation = fiber;
            trace.Permissions = TracePermission.AnalyzeEvents | TracePermission.DisplayMeasurementData | TracePermission.Save;
            OtdrData otdrData = new OtdrData();
            otdrData.Measures.Add(trace);
            return otdrData;
        }
    }
}
