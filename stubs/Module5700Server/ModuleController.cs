// Stand-in for the CD/PMD (5700) module's controller, a COM server driving the module (a device), which is not in
// the tree. The instrument (068) creates it through the ole32 stand-in from this server's registration-free
// manifest (Module5700Server.manifest, named by OLE32_MANIFESTS) and drives it through its interfaces.
// It simulates the module on the fiber under test (Fiber.cs): its calibration (three lasers: the tunable CD source,
// the PMD source and the fiber check laser, their pulses and receiver gain modes), its OTDR acquisitions (backscatter
// and end reflection, analyzed for the fiber end with 247's peak finding) and its multi-acquisitions (the end
// reflection at each step's wavelength, delayed by the fiber's dispersion, through the polarization analyzer for
// the PMD source). The receiver sums the averages with its noise and offset.
extern alias OtdrDataInterop;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading;
using Ralsanex.Kernos.ModuleDef.Interop;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Module5700.Interop;
using Ralsanex.Otdr.Module7000D.Interop;
using Ralsanex.Seda.SignalProcessing;
using EFiberCode = OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode;
using ITrace = OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace;
using IAcquisitionDataCollection = OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionDataCollection;
using DataGainMode = OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EGainMode;

namespace Module5700Server
{
    [ComVisible(true)]
    public class ModuleController : IModuleController, IModule5700, IAcquisitionConfig, IAcquisitionConfig5, IAcquisitionControl,
        IAcquisitionResults2, ILaser, ILaser2, IOtdrAcquisitionOptions3, IStatus, IPowerBroadcast,
        _IModule5700Events_Event, _IModule7000Events_Event
    {
        // Nominal wavelengths of the calibration's lasers (as the instrument names them).
        private const double CDSourceWavelength = 1.01e-7;
        private const double PmdSourceWavelength = 1.02e-7;
        private const double PmdSecondApdWavelength = 1.03e-7;
        private const double FiberCheckWavelength = 1.551e-6;
        private static readonly double[] SourcePulses = { 12.5e-9, 100e-9, 275e-9 };
        private static readonly double[] PmdPulses = { 275e-9, 1e-6 };
        private static readonly EGainMode[] GainModes = { EGainMode.LowGain, EGainMode.NormalGain, EGainMode.HighGain };

        // The receiver: a 16 bits converter saturating at 60000 counts, its noise and offset in counts, and the watts
        // a count stands for in each gain mode.
        private const double SaturationCounts = 60000;
        private const double NoiseCounts = 4;
        private const double OffsetCounts = 200;
        private const int NumberOfOffsetSamples = 64;
        private static readonly double[] WattPerCount = { 1e-9, 1e-10, 1e-11 };
        private const double SecondApdRelativeGain = 0.95;
        private const double BaseClockPeriod = 25e-9;
        private const double TimeToOutputConnector = 100e-9;
        private const double RepetitionPeriod = 100e-6;
        /// <summary>Loss of the module's path from a laser to the port and back to a receiver (linear).</summary>
        private const double ModuleTransmission = 0.8;
        private const double AttenuatorTransmission = 0.0316;
        private const double CDSourcePower = 5e-3;
        private const double PmdSourcePower = 0.2e-3;
        private const double FiberCheckPower = 20e-3;
        /// <summary>Trace levels are 5·log10 of the power over 1 pW.</summary>
        private const double TraceReferencePower = 1e-12;

        private readonly object syncRoot = new object();
        private readonly Fiber fiber = new Fiber();
        private readonly Random random = new Random();
        private readonly List<LaserCalibration> lasers = new List<LaserCalibration>
        {
            new LaserCalibration { NominalWavelength = CDSourceWavelength, Pulses = SourcePulses, GainModes = GainModes },
            new LaserCalibration { NominalWavelength = PmdSourceWavelength, Pulses = PmdPulses, GainModes = GainModes },
            new LaserCalibration { NominalWavelength = FiberCheckWavelength, Pulses = SourcePulses, GainModes = GainModes }
        };
        private EModuleState state = EModuleState.moduleUnloaded;
        private Thread worker;
        private volatile bool stopRequested;
        private readonly Stopwatch acquisitionTime = new Stopwatch();
        private double plannedSeconds;

        // OTDR acquisition settings
        private double wavelength = FiberCheckWavelength;
        private double range = 20e3;
        private double pulse = 275e-9;
        private EFiberCode fiberCode;
        private OtdrTrace lastTrace;
        private OtdrTrace lastTraceWithoutSamples;

        // multi-acquisition
        private readonly List<Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep> steps = new List<Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep>();
        private readonly List<AcquisitionData> completedSteps = new List<AcquisitionData>();
        private Complex[] inputPolarization = Fiber.RandomPolarization(new Random());

        public ModuleController()
        {
            Mode = AcquisitionMode.Averaging;
            NumberOfAverages = 1000;
            Time = 15;
            GainModeOption = GainModeOption.Automatic;
            CustomGainMode = EGainMode.NormalGain;
            RepetitionPeriodOption = RepetionPeriodOption.Optimize;
            CustomRepetitionPeriod = RepetitionPeriod;
            SamplingResolutionOption = SamplingResolutionOption.Automatic;
            CustomNumberOfPhases = 1;
            CustomNumberOfAddedSamples = 1;
            MultiAcquisitionNumberOfPhases = 1;
            MultiAcquisitionNumberOfAddedSamples = 1;
            OtdrAcquisitionWavelength = FiberCheckWavelength;
            Wavelength = FiberCheckWavelength;
        }

        #region Events

        public event _IModule5700Events_DisconnectedFromModuleEventHandler DisconnectedFromModule;
        public event _IModule5700Events_ConnectedToModuleEventHandler ConnectedToModule;
        public event _IModule5700Events_ModuleChangedEventHandler ModuleChanged;
        public event _IModule5700Events_ModuleNotPresentEventHandler ModuleNotPresent;
        public event _IModule5700Events_ConnectingToModuleEventHandler ConnectingToModule;
        public event _IModule5700Events_MultiAcquisitionStartedEventHandler MultiAcquisitionStarted;
        public event _IModule5700Events_MultiAcquisitionCompletedEventHandler MultiAcquisitionCompleted;
        public event _IModule5700Events_MultiAcquisitionStepCompletedEventHandler MultiAcquisitionStepCompleted;
        public event _IModule7000Events_ErrorEventHandler Error;
        public event _IModule7000Events_InitDoneEventHandler InitDone;
        public event _IModule7000Events_FirstConnectorCheckFailedEventHandler FirstConnectorCheckFailed;
        public event _IModule7000Events_FirstConnectorCheckPassEventHandler FirstConnectorCheckPass;
        public event _IModule7000Events_AcquisitionStartedEventHandler AcquisitionStarted;
        public event _IModule7000Events_AcquisitionIsReadyEventHandler AcquisitionIsReady;
        public event _IModule7000Events_AcquisitionCompletedEventHandler AcquisitionCompleted;
        public event _IModule7000Events_LaserCoolingStartedEventHandler LaserCoolingStarted;
        public event _IModule7000Events_LaserCoolingCompletedEventHandler LaserCoolingCompleted;
        public event _IModule7000Events_AutoSettingsWorkingAtEventHandler AutoSettingsWorkingAt;
        public event _IModule7000Events_AutoSettingsCompletedEventHandler AutoSettingsCompleted;
        public event _IModule7000Events_AutoSettingsAbortedEventHandler AutoSettingsAborted;
        public event _IModule7000Events_LiveFiberDetectedEventHandler LiveFiberDetected;
        public event _IModule7000Events_AutoSettingsStartedEventHandler AutoSettingsStarted;
        public event _IModule7000Events_FirstConnectorCheckStartedEventHandler FirstConnectorCheckStarted;

        /// <summary>An event handler's failure is reported as the module's Error event.</summary>
        private void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception ex)
            {
                _IModule7000Events_ErrorEventHandler error = Error;
                if (error != null)
                {
                    error(ex.ToString(), "Dorlerex.Module5700", Marshal.GetHRForException(ex), ex.Message, string.Empty, 0, "_IModule7000Events");
                }
            }
        }

        #endregion

        #region IModuleController

        /// <summary>Initialization ends with InitDone, on the controller's thread when asynchronous.</summary>
        public void Initialize(short Card, short Link, short Unit, short Slot, bool Asynchronous)
        {
            state = EModuleState.moduleStopped;
            ThreadStart initialize = delegate
            {
                state = EModuleState.moduleStandby;
                Raise(delegate { if (InitDone != null) InitDone(); });
            };
            if (Asynchronous)
            {
                StartWorker(initialize);
            }
            else
            {
                initialize();
            }
        }

        public EModuleState State
        {
            get { return state; }
        }

        public string FirmwareVersion
        {
            get { return "5700 stand-in 1.0"; }
        }

        #endregion

        #region IModule5700

        /// <summary>The calibration is the module's own: a calibration written is not kept.</summary>
        public IEepromCalibration Calibration
        {
            get { return new Calibration(lasers); }
            set { }
        }

        public double MinimumWavelength { get { return 1.52e-6; } }
        public double MaximumWavelength { get { return 1.63e-6; } }
        public double MinimumWavelengthSuitableForMeasurement { get { return 1.525e-6; } }
        public double MaximumWavelengthSuitableForMeasurement { get { return 1.625e-6; } }
        public double OtdrAcquisitionWavelength { get; set; }
        public bool ActivateAttenuatorForOtdrAcquisition { get; set; }
        public double ReadModuleTemperature() { return 31.5; }
        public double ReadTbfTemperature() { return 35.0; }

        /// <summary>
        /// The receiver's saturation and noise in counts, the watts per count of the gain mode, the typical losses
        /// (dB) and the receiver's gain relative to the low gain (the PMD analyzer's second receiver a bit less).
        /// </summary>
        public void GetRxSpecifications_2(double Wavelength, double Pulse, int GainMode, out double SaturationValueWatt, out double NoiseRmsWatt,
            out double WattPerLsb, out double TypicalLaserToOutputLoss, out double TypicalOutputToApdLoss, out double VoltageGainValue)
        {
            int mode = Math.Max(0, Math.Min(WattPerCount.Length - 1, GainMode));
            SaturationValueWatt = SaturationCounts;
            NoiseRmsWatt = NoiseCounts;
            WattPerLsb = WattPerCount[mode];
            TypicalLaserToOutputLoss = 0.5;
            TypicalOutputToApdLoss = 0.5;
            VoltageGainValue = Math.Pow(10, mode) * (Math.Abs(Wavelength - PmdSecondApdWavelength) < 1e-11 ? SecondApdRelativeGain : 1);
        }

        /// <summary>Setting the steps while a multi-acquisition runs adds them to it.</summary>
        public Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStepCollection MultiAcquisitionSteps
        {
            get
            {
                MultiAcquisitionStepCollection collection = new MultiAcquisitionStepCollection();
                lock (syncRoot)
                {
                    foreach (Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep step in steps)
                    {
                        collection.Add(step);
                    }
                }
                return collection;
            }
            set
            {
                lock (syncRoot)
                {
                    if (worker == null)
                    {
                        steps.Clear();
                    }
                    for (int index = 0; index < value.Count; ++index)
                    {
                        Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep given = value[index];
                        MultiAcquisitionStep step = new MultiAcquisitionStep();
                        step.Wavelength = given.Wavelength;
                        step.NumberOfAverages = given.NumberOfAverages;
                        step.ChangePolarization = given.ChangePolarization;
                        step.WaitLastStepTime = given.WaitLastStepTime;
                        steps.Add(step);
                        plannedSeconds += step.NumberOfAverages * RepetitionPeriod;
                    }
                }
            }
        }

        public double MultiAcquisitionWavelength { get; set; }
        public double MultiAcquisitionPulse { get; set; }
        public double MultiAcquisitionRange { get; set; }
        public double MultiAcquisitionAcquisitionOffset { get; set; }
        public int MultiAcquisitionGainMode { get; set; }
        public int MultiAcquisitionNumberOfPhases { get; set; }
        public int MultiAcquisitionNumberOfAddedSamples { get; set; }
        /// <summary>The time (s) the steps still to be added will take, counted in the time remaining.</summary>
        public double MultiAcquisitionWaitTimeOtherSteps { get; set; }

        /// <summary>
        /// Acquires the steps in turn on the controller's thread: each raises MultiAcquisitionStepCompleted, the
        /// last one with LastStep; steps added meanwhile are acquired next, then MultiAcquisitionCompleted.
        /// </summary>
        public void MultiAcquisitionStart()
        {
            lock (syncRoot)
            {
                if (steps.Count == 0)
                {
                    throw new COMException("No multi-acquisition step.", unchecked((int)0x80070057)) { Source = "Dorlerex.Module5700" };
                }
                completedSteps.Clear();
                plannedSeconds += MultiAcquisitionWaitTimeOtherSteps;
                StartAcquisition(RunMultiAcquisition);
            }
        }

        public IAcquisitionDataCollection MultiAcquisitionGetCompletedSteps()
        {
            lock (syncRoot)
            {
                AcquisitionDataCollection collection = new AcquisitionDataCollection(new List<AcquisitionData>(completedSteps), false);
                completedSteps.Clear();
                return collection;
            }
        }

        private void RunMultiAcquisition()
        {
            Raise(delegate { if (MultiAcquisitionStarted != null) MultiAcquisitionStarted(); });
            while (!stopRequested)
            {
                Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep step;
                lock (syncRoot)
                {
                    if (steps.Count == 0)
                    {
                        break;
                    }
                    step = steps[0];
                    steps.RemoveAt(0);
                }
                AcquireStep(step);
                bool lastStep;
                lock (syncRoot)
                {
                    lastStep = steps.Count == 0;
                }
                Raise(delegate { if (MultiAcquisitionStepCompleted != null) MultiAcquisitionStepCompleted(lastStep); });
                Thread.Sleep(2);
            }
            lock (syncRoot)
            {
                steps.Clear();
            }
            EndAcquisition();
            Raise(delegate { if (MultiAcquisitionCompleted != null) MultiAcquisitionCompleted(); });
        }

        /// <summary>
        /// One step: the end reflection at the step's wavelength in the configured window. For the PMD source, a
        /// step that changes the polarization draws a new input state, and the step gives the analyzer's two
        /// outputs (Px then Py).
        /// </summary>
        private void AcquireStep(Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep step)
        {
            bool pmd = Math.Abs(MultiAcquisitionWavelength - PmdSourceWavelength) < 1e-11;
            double sourcePower = pmd ? PmdSourcePower : CDSourcePower;
            double power = sourcePower * Fiber.EndReflectance * fiber.RoundTripTransmission(step.Wavelength, fiber.Length) * ModuleTransmission;
            int phases = Math.Max(1, MultiAcquisitionNumberOfPhases), addedSamples = Math.Max(1, MultiAcquisitionNumberOfAddedSamples);
            double deltaT = BaseClockPeriod * addedSamples / phases;
            double start = fiber.TimeOfFlight(MultiAcquisitionAcquisitionOffset);
            int count = Math.Max(8, (int)Math.Ceiling(fiber.TimeOfFlight(MultiAcquisitionRange) / deltaT));
            double[] time = new double[count];
            for (int index = 0; index < count; ++index)
            {
                time[index] = start + index * deltaT;
            }
            double endTime = fiber.EndTimeOfFlight(step.Wavelength);
            double[] shape = SPTools.PulseTrain(time, 1, endTime + MultiAcquisitionPulse / 2, 0, MultiAcquisitionPulse, 4);

            if (!pmd)
            {
                lock (syncRoot)
                {
                    completedSteps.Add(CreateStepAcquisition(step, shape, power, 1, start, deltaT, phases, addedSamples));
                }
                return;
            }
            if (step.ChangePolarization)
            {
                inputPolarization = Fiber.RandomPolarization(random);
            }
            double frequency = 299792458.0 / step.Wavelength;
            Complex[] output = fiber.RoundTrip(frequency, inputPolarization);
            AcquisitionData px = CreateStepAcquisition(step, shape, power * output[0].Magnitude * output[0].Magnitude, SecondApdRelativeGain, start, deltaT, phases, addedSamples);
            AcquisitionData py = CreateStepAcquisition(step, shape, power * output[1].Magnitude * output[1].Magnitude, 1, start, deltaT, phases, addedSamples);
            lock (syncRoot)
            {
                completedSteps.Add(px);
                completedSteps.Add(py);
            }
        }

        private AcquisitionData CreateStepAcquisition(Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep step, double[] shape, double power,
            double relativeGain, double start, double deltaT, int phases, int addedSamples)
        {
            int gainMode = Math.Max(0, Math.Min(WattPerCount.Length - 1, MultiAcquisitionGainMode));
            int averages = Math.Max(1, step.NumberOfAverages);
            double[] counts = new double[shape.Length];
            for (int index = 0; index < shape.Length; ++index)
            {
                counts[index] = power * shape[index] / WattPerCount[gainMode] * relativeGain;
            }
            AcquisitionData acquisition = CreateAcquisition(counts, averages, gainMode, start, deltaT, phases, addedSamples);
            acquisition.ExactWavelength = step.Wavelength;
            acquisition.NominalWavelength = MultiAcquisitionWavelength;
            acquisition.NominalPulseWidth = MultiAcquisitionPulse;
            acquisition.CalibratedPulseWidth = MultiAcquisitionPulse;
            acquisition.ExpectedInjectionLinear = power / WattPerCount[gainMode];
            acquisition.StitchComputationStart = acquisitionTime.Elapsed.TotalSeconds;
            acquisition.StitchComputationEnd = step.WaitLastStepTime ? MultiAcquisitionWaitTimeOtherSteps : 0;
            return acquisition;
        }

        /// <summary>
        /// The receiver's sum of the averages: each sample's counts (clipped at saturation) plus the offset, and the
        /// noise of the sum (that of one acquisition times the root of the averages); the offset samples alone.
        /// </summary>
        private AcquisitionData CreateAcquisition(double[] counts, int averages, int gainMode, double start, double deltaT, int phases, int addedSamples)
        {
            double noise = NoiseCounts * Math.Sqrt(averages);
            float[] summed = new float[counts.Length];
            for (int index = 0; index < counts.Length; ++index)
            {
                summed[index] = (float)(averages * (Math.Min(SaturationCounts, counts[index]) + OffsetCounts) + noise * Gaussian());
            }
            float[] offset = new float[NumberOfOffsetSamples];
            for (int index = 0; index < offset.Length; ++index)
            {
                offset[index] = (float)(averages * OffsetCounts + noise * Gaussian());
            }

            AcquisitionData acquisition = new AcquisitionData();
            acquisition.GainMode = (DataGainMode)gainMode;
            acquisition.NumberOfAverages = averages;
            acquisition.SummedSamples = summed;
            acquisition.SummedOffsetSamples = offset;
            acquisition.BaseClockPeriod = BaseClockPeriod;
            acquisition.NumberOfPhases = phases;
            acquisition.NumberOfAddedSamplesDecimation = addedSamples;
            acquisition.BaseSumBits = 16;
            acquisition.Bandwidth = 100e6;
            acquisition.TypicalApdGain = 10;
            acquisition.TypicalAnalogGain = 10 * gainMode;
            acquisition.InternalModuleReflection = -45;
            acquisition.NormalizationExponent = 0;
            acquisition.NormalizationGainAppliedForStitch = 1;
            acquisition.TimeToOutputConnector = TimeToOutputConnector;
            acquisition.TimeFromLaserToOutputConnector = TimeToOutputConnector / 2;
            acquisition.PulseSamplingDelay = TimeToOutputConnector + start;
            acquisition.RangeStart = start;
            acquisition.RangeEnd = start + counts.Length * deltaT;
            acquisition.RepetitionPeriod = RepetitionPeriod;
            acquisition.UnfilteredRawDataRmsNoise = NoiseCounts;
            acquisition.SaturationLevelLinear = SaturationCounts;
            return acquisition;
        }

        private double Gaussian()
        {
            double u1 = 1.0 - random.NextDouble(), u2 = random.NextDouble();
            return Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
        }

        #endregion

        #region OTDR acquisition

        public double[] Wavelengths
        {
            get { return new double[] { FiberCheckWavelength }; }
        }

        public double[] ValidPulses(double Wavelength, double Range)
        {
            return (double[])SourcePulses.Clone();
        }

        public double Wavelength { get; private set; }
        public double Range { get { return range; } }
        public double Pulse { get { return pulse; } }
        public EFiberCode FiberCode { get { return fiberCode; } }
        public int Time { get; set; }
        public int NumberOfAverages { get; set; }
        public double ConnectorLoss { get; set; }
        public AcquisitionMode Mode { get; set; }
        public bool HighResolution { get; set; }
        public double AcquisitionOffset { get; set; }
        public double EndOfFiberDefinition { get; set; }
        public bool AccurateReflectanceInRealTime { get; set; }

        public void Settings_2(double Wavelength, double Range, double Pulse, EFiberCode FiberCode)
        {
            this.Wavelength = Wavelength;
            range = Range;
            pulse = Pulse;
            fiberCode = FiberCode;
        }

        public GainModeOption GainModeOption { get; set; }
        public EGainMode CustomGainMode { get; set; }
        public RepetionPeriodOption RepetitionPeriodOption { get; set; }
        public double CustomRepetitionPeriod { get; set; }
        public bool NumericFilter { get; set; }
        public bool LaserDithering { get; set; }
        public SamplingResolutionOption SamplingResolutionOption { get; set; }
        public int CustomNumberOfPhases { get; private set; }
        public int CustomNumberOfAddedSamples { get; private set; }

        public void SetCustomNumberOfPhases(int NumberOfPhases, int NumberOfAddedSamples)
        {
            CustomNumberOfPhases = Math.Max(1, NumberOfPhases);
            CustomNumberOfAddedSamples = Math.Max(1, NumberOfAddedSamples);
        }

        public bool Enable { get; set; }
        public bool Modulation { get; set; }
        public double ModulationValue { get; set; }
        double ILaser2.Wavelength { get; set; }
        public bool BlinkModulation { get; set; }
        public double BlinkModulationValue { get; set; }

        /// <summary>Acquires the fiber check trace on the controller's thread: AcquisitionStarted, then AcquisitionCompleted.</summary>
        public void StartAcquisition()
        {
            lock (syncRoot)
            {
                plannedSeconds = NumberOfAverages * RepetitionPeriod;
                StartAcquisition(RunOtdrAcquisition);
            }
        }

        /// <summary>The running acquisition ends after its current step and completes.</summary>
        public void Stop()
        {
            stopRequested = true;
        }

        private void RunOtdrAcquisition()
        {
            Raise(delegate { if (AcquisitionStarted != null) AcquisitionStarted(); });
            OtdrTrace trace = AcquireTrace(true);
            OtdrTrace withoutSamples = AcquireTrace(false);
            lock (syncRoot)
            {
                lastTrace = trace;
                lastTraceWithoutSamples = withoutSamples;
            }
            EndAcquisition();
            Raise(delegate { if (AcquisitionIsReady != null) AcquisitionIsReady(); });
            Raise(delegate { if (AcquisitionCompleted != null) AcquisitionCompleted(); });
        }

        public ITrace Trace
        {
            get { lock (syncRoot) return lastTrace == null ? null : lastTrace.Copy(); }
        }

        public ITrace TraceWithoutSummedAcquisitionsSamples
        {
            get { lock (syncRoot) return (lastTraceWithoutSamples ?? lastTrace) == null ? null : (lastTraceWithoutSamples ?? lastTrace).Copy(); }
        }

        /// <summary>
        /// The OTDR trace of the fiber at the OTDR acquisition wavelength: the backscatter of the pulse up to the end,
        /// the end reflection, the receiver's noise; its levels on the 5·log10 scale, its end of fiber event where
        /// the end reflection stands out of the backscatter.
        /// </summary>
        private OtdrTrace AcquireTrace(bool withSamples)
        {
            double traceWavelength = OtdrAcquisitionWavelength;
            int gainMode = Math.Max(0, Math.Min(WattPerCount.Length - 1, (int)CustomGainMode));
            double wattPerCount = WattPerCount[gainMode];
            double deltaT = BaseClockPeriod * CustomNumberOfAddedSamples / CustomNumberOfPhases;
            double start = fiber.TimeOfFlight(Math.Max(0, AcquisitionOffset));
            int count = Math.Max(16, (int)Math.Ceiling(fiber.TimeOfFlight(range) / deltaT));
            double sourcePower = FiberCheckPower * ModuleTransmission * (ActivateAttenuatorForOtdrAcquisition ? AttenuatorTransmission : 1);
            double backscatter = sourcePower * Math.Pow(10, fiber.Characteristics.Rbs / 10) * pulse / 1e-9;
            double endTime = fiber.EndTimeOfFlight(traceWavelength);
            double[] time = new double[count];
            for (int index = 0; index < count; ++index)
            {
                time[index] = start + index * deltaT;
            }
            double[] shape = SPTools.PulseTrain(time, 1, endTime + pulse / 2, 0, pulse, 4);
            double[] counts = new double[count];
            for (int index = 0; index < count; ++index)
            {
                double distance = fiber.Characteristics.ConvertTimeOfFlightToDistance(time[index]);
                double power = time[index] < endTime ? backscatter * fiber.RoundTripTransmission(traceWavelength, distance) : 0;
                power += sourcePower * Fiber.EndReflectance * fiber.RoundTripTransmission(traceWavelength, fiber.Length) * shape[index];
                counts[index] = power / wattPerCount;
            }
            int averages = Math.Max(1, NumberOfAverages);
            AcquisitionData acquisition = CreateAcquisition(counts, averages, gainMode, start, deltaT, CustomNumberOfPhases, CustomNumberOfAddedSamples);
            acquisition.ExactWavelength = traceWavelength;
            acquisition.NominalWavelength = traceWavelength;
            acquisition.NominalPulseWidth = pulse;
            acquisition.CalibratedPulseWidth = pulse;
            acquisition.ExpectedInjectionLinear = backscatter / wattPerCount;

            float[] linear = new float[count];
            ushort[] rawSamples = new ushort[count];
            double offset = 0;
            foreach (float sample in acquisition.SummedOffsetSamples)
            {
                offset += sample;
            }
            offset /= acquisition.SummedOffsetSamples.Length;
            for (int index = 0; index < count; ++index)
            {
                linear[index] = (float)((acquisition.SummedSamples[index] - offset) / averages * wattPerCount);
                rawSamples[index] = ToRawSample(linear[index]);
            }
            if (!withSamples)
            {
                acquisition.SummedSamples = null;
            }

            OtdrTrace trace = new OtdrTrace();
            trace.AddAcquisition(acquisition);
            trace.RawSamples = rawSamples;
            trace.SamplingPeriod = deltaT;
            trace.RangeStart = start;
            trace.RangeEnd = start + count * deltaT;
            trace.SaturationLevel = ToLevel(SaturationCounts * wattPerCount);
            trace.InjectionLevel = ToLevel(Average(linear, 0, Math.Min(count, 8)));
            trace.ExpectedInjection = ToLevel(backscatter);
            trace.Wavelength = traceWavelength;
            trace.Range = range;
            trace.Pulse = pulse;
            trace.Duration = (int)Math.Round(averages * RepetitionPeriod);
            trace.Offset = (int)Math.Round(AcquisitionOffset);
            trace.HighResolution = HighResolution;
            trace.DisplayRange = range;
            trace.Date = DateTime.UtcNow;
            trace.Comment = string.Empty;
            trace.RmsNoise = ToLevel(NoiseCounts * wattPerCount / Math.Sqrt(averages));
            FiberSection section = new FiberSection();
            section.Ior = fiber.Characteristics.Ior;
            section.Rbs = fiber.Characteristics.Rbs;
            section.HelixFactor = fiber.Characteristics.HelixFactor;
            section.ChangeFiberAttenuation(fiber.Characteristics.MinimumFiberAttenuation, fiber.Characteristics.MaximumFiberAttenuation,
                fiber.Characteristics.TypicalFiberAttenuation);
            trace.AddFiberSection(section);
            AnalyzeFiberEnd(trace, linear, deltaT, SaturationCounts * wattPerCount);
            trace.SpansLength = trace.FiberEndPosition;
            return trace;
        }

        /// <summary>
        /// The controller's analysis: the end reflection is the peak of the trace (its center found with 247's peak
        /// finding, its start half a pulse before); it is the fiber end when it stands 3 dB above the backscatter
        /// before it. Its reflectance follows from that ratio, the backscatter coefficient and the pulse.
        /// </summary>
        private void AnalyzeFiberEnd(OtdrTrace trace, float[] linear, double deltaT, double saturation)
        {
            int peak = SPTools.MaxIndex(linear);
            double center = SPTools.FindPeakCenterIndex(linear, 3);
            int pulseSamples = (int)Math.Ceiling(pulse / deltaT) + 2;
            int lead = Math.Max(0, (int)Math.Round(center - pulse / 2 / deltaT));
            double backscatter = Average(linear, Math.Max(0, lead - pulseSamples - 20), Math.Max(1, lead - pulseSamples));
            if (double.IsNaN(center) || linear[peak] <= 2 * Math.Max(backscatter, NoiseCounts * 1e-12))
            {
                return;
            }
            double leadTime = trace.RangeStart + (center - pulse / 2 / deltaT) * deltaT;
            PhysicalEvent end = new PhysicalEvent();
            end.Position = fiber.Characteristics.ConvertTimeOfFlightToDistance(leadTime);
            end.Type = Ralsanex.Otdr.EventType.EndOfFiber;
            end.Status = (int)(Ralsanex.Otdr.EventStatus.EndOfFiber | Ralsanex.Otdr.EventStatus.Reflective);
            if (linear[peak] >= 0.999 * saturation)
            {
                end.Status |= (int)Ralsanex.Otdr.EventStatus.Saturated;
            }
            end.CursorA = lead;
            end.CursorB = Math.Min(linear.Length - 1, lead + pulseSamples);
            end.SubCursorA = end.CursorA;
            end.SubCursorB = end.CursorB;
            end.Loss = double.NaN;
            end.CurveLevel = ToLevel(backscatter);
            end.LocalNoise = trace.RmsNoise;
            end.Comment = string.Empty;
            double ratio = linear[peak] / Math.Max(backscatter, 1e-30);
            end.PeakReflectionToRbs = 5 * Math.Log10(ratio);
            end.Reflectance = 10 * Math.Log10(ratio) + fiber.Characteristics.Rbs + 10 * Math.Log10(pulse / 1e-9);
            trace.AddEvent(end);
        }

        private static double Average(float[] data, int start, int stop)
        {
            double sum = 0;
            int count = 0;
            for (int index = start; index < stop && index < data.Length; ++index)
            {
                sum += data[index];
                ++count;
            }
            return count == 0 ? double.NaN : sum / count;
        }

        private static double ToLevel(double power)
        {
            return 5 * Math.Log10(Math.Max(power, TraceReferencePower) / TraceReferencePower);
        }

        private static ushort ToRawSample(double power)
        {
            return (ushort)Math.Max(0, Math.Min(ushort.MaxValue, Math.Round(ToLevel(power) * 1024)));
        }

        #endregion

        #region Acquisition thread and status

        private void StartAcquisition(ThreadStart acquisition)
        {
            if (worker != null)
            {
                throw new COMException("An acquisition is running.", unchecked((int)0x800700AA)) { Source = "Dorlerex.Module5700" };
            }
            stopRequested = false;
            state = EModuleState.moduleMeasuring;
            acquisitionTime.Reset();
            acquisitionTime.Start();
            worker = StartWorker(acquisition);
        }

        private static Thread StartWorker(ThreadStart work)
        {
            Thread thread = new Thread(work);
            thread.IsBackground = true;
            thread.Name = "Module5700";
            thread.Start();
            return thread;
        }

        private void EndAcquisition()
        {
            lock (syncRoot)
            {
                worker = null;
                plannedSeconds = 0;
                acquisitionTime.Stop();
                state = EModuleState.moduleStandby;
            }
        }

        public int TimeRemaining
        {
            get { return (int)Math.Max(0, Math.Round(plannedSeconds - acquisitionTime.Elapsed.TotalSeconds)); }
        }

        public int TimeElapsed
        {
            get { return (int)Math.Round(acquisitionTime.Elapsed.TotalSeconds); }
        }

        /// <summary>Any power change is accepted.</summary>
        public int PowerBroadcast(int eventType, int eventData)
        {
            return 0;
        }

        #endregion
    }
}
