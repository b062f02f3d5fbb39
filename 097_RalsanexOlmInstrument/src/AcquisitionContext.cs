/*
 * Runs an OLM measurement as a chain of steps on a background thread and holds the state that
 * those steps share. The two-argument constructor clones the measurement and link elements,
 * switches on pipeline linearisation and starts the pipeline. Start then launches the thread,
 * which executes each step in turn and afterwards drains a queue of global steps. Steps call
 * PrepareWavelength to configure the instrument for one wavelength. They call SumAcquisitionData
 * to merge each new acquisition into the shared single-pulse traces, which also updates the
 * default stitch gain used by later acquisitions. When the loop ends, CompleteMeasure copies
 * traces, steps and calibration into the measurement under MeasureLock, and the thread then raises
 * its events once and detaches every handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Olm.Instrument.Step;
using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Olm.Instrument
{
    /// <summary>
    /// Each step is handed this instance through its acquisitionContext field before it executes,
    /// so the traces, gains, link estimates and timing kept here are read and written by every step
    /// of a run.
    /// </summary>
    internal class AcquisitionContext
    {
        /// <summary>
        /// Raised from the acquisition thread for an exception that escapes the steps, other than
        /// live-fiber and abort exceptions; all handlers are detached when the thread finishes.
        /// </summary>
        internal event EventHandler<AsyncErrorEventArgs> AsyncError;

        internal event EventHandler MeasurementUpdated;

        /// <summary>
        /// The event argument is true when the run did not complete normally or when Stop was set,
        /// even if the step chain itself finished.
        /// </summary>
        internal event EventHandler<AcquisitionCompletedEventArgs> Completed;

        internal event EventHandler MeasureDone;

        /// <summary>
        /// Raised from the thread's final block before Completed, only when the live-fiber flag is
        /// set.
        /// </summary>
        internal event EventHandler LiveFiberDetected;

        /// <summary>
        /// These five assembly records are stamped onto the working measurement in the constructor
        /// and onto every trace created in SumAcquisitionData.
        /// </summary>
        internal static readonly AssemblyInformation assemblyInformation = AssemblyInformation.GetAssemblyInformation(typeof(OlmInstrument).Assembly);
        internal static readonly AssemblyInformation assemblyInformationOtdrInstrument = AssemblyInformation.GetAssemblyInformation(typeof(Instrument7000).Assembly);
        internal static readonly AssemblyInformation assemblyInformationOlmSignalProcessing = AssemblyInformation.GetAssemblyInformation(typeof(LinkAnalysis).Assembly);
        internal static readonly AssemblyInformation assemblyInformationOtdrSignalProcessing = AssemblyInformation.GetAssemblyInformation(typeof(Ralsanex.Otdr.SignalProcessing.EventAnalysis).Assembly);
        internal static readonly AssemblyInformation assemblyInformationOtdrSimulation = AssemblyInformation.GetAssemblyInformation(typeof(TraceGenerator).Assembly);

        /// <summary>
        /// A value type: the DetectecLinkPropertiesAndDecisions getter returns a copy, so a caller
        /// must change that copy and assign it back for the change to persist.
        /// </summary>
        internal struct LinkPropertiesAndDecisions
        { public bool isPropertiesSet;
            public bool lowLinkLossDetected;
            public bool ponDefined;
            public bool ponDetected;
            public double expectedTemplateLoss;
        }

        /// <summary>
        /// CompleteMeasure holds this lock while it writes results into the measurement; the
        /// MeasureLock property exposes it so other code can read the measurement consistently.
        /// </summary>
        private readonly object measureLock = new object();

        private Thread acqThread;

        /// <summary>
        /// A step is appended only after its Execute returns, so a step that throws is not in this
        /// list; CompleteMeasure adds it from currentStep.
        /// </summary>
        protected internal List<StepBase> completedSteps = new List<StepBase>();
        
        /// <summary>
        /// Global steps are taken from the front, one at a time, whenever a step returns no next
        /// step.
        /// </summary>
        private List<StepBase> globalSteps = new List<StepBase>();
        /// <summary>
        /// Starts at 45 seconds and is replaced once by the elapsed time of the first finished step
        /// chain; it is the per-step estimate for every queued global step.
        /// </summary>
        private TimeSpan timeOneGlobalStep = TimeSpan.FromSeconds(45);
        /// <summary>
        /// Starts at 45 seconds, grows in AddGlobalSteps and is recomputed each time a global step
        /// is dequeued.
        /// </summary>
        private TimeSpan predictedTime = TimeSpan.FromSeconds(45);
        protected internal Instrument7000 otdr;
        protected internal Ralsanex.Otdr.Instrument.Eeprom.Calibration eepromCalibration;
        /// <summary>
        /// Set only by the two-argument constructor; PrepareWavelength reads the physical events
        /// from these elements.
        /// </summary>
        private LinkElementCollection simulationLinkElements;
        private OlmMeasurement measure;
        private CalibrationType calibrationType;
        protected internal StepBase currentStep;
        private bool stop;
        protected internal DateTime startTime;
        protected internal DateTime stopTime;
        /// <summary>
        /// Set in the thread's final block; once true, TimeElapsed stops advancing and
        /// TimeRemaining reports zero.
        /// </summary>
        private bool measureDone;
        private bool liveFiberDetectedReceived;

        protected internal SinglePulseTraceCollection singlePulseTraces = new SinglePulseTraceCollection();
        private OtdrParameters currentOtdrParameters;
        private int boostInjacqTime = -1;
        private double linkOverviewEndOfSignal;
        /// <summary>
        /// Starts at 1; every incoming acquisition is stamped with this value, and
        /// SumAcquisitionData updates it after each merge that is not a link overview.
        /// </summary>
        private double defaultNormalizationGainAppliedForStitch = 1;
        private double totalLinkLoss;
        public readonly double InternalFiberRmsLinkLossTarget = 11.2; 
        public readonly TimeSpan TimeMinLinkLoss = TimeSpan.FromSeconds(25);
        public readonly TimeSpan TimeMaxLinkLoss = TimeSpan.FromSeconds(50);
        private AcquisitionSpec internalFiberAcqSpec;
        protected internal UnitInformation unitInformation;
        /// <summary>
        /// Chosen in the constructor from the name of the measurement's first step.
        /// </summary>
        internal enum SequencerFlavor
        {
            GenericP2P = 0,
            HiResShortLink = 1,
        }
        private string acquisitionVersion;
        private SequencerFlavor acquisitionSequenceType;
        private LinkPropertiesAndDecisions detectedLinkPropertiesAndDecisions;

        /// <summary>
        /// Takes the acquisition version and unit information from the instrument's current trace;
        /// on its own this leaves the measurement and link elements null.
        /// </summary>
        internal AcquisitionContext(Instrument7000 otdr)
        {
            this.otdr = otdr;
            Trace bTrace = this.otdr.Trace;
            if (bTrace.SoftwareContext != null) this.acquisitionVersion = bTrace.SoftwareContext.AcquisitionVersion;
            this.unitInformation = bTrace.UnitA;
        }

        /// <summary>
        /// The link elements are cloned from the caller's measurement, while the run writes into a
        /// cleaned clone rather than into the caller's object.
        /// </summary>
        internal AcquisitionContext(Instrument7000 otdr, OlmMeasurement measure)
            : this(otdr)
        {
            this.acquisitionSequenceType = SequencerFlavor.GenericP2P;
            // The Count check guards index 0; with no steps, or any other first step name, the
            // flavor stays GenericP2P, and the name match is exact and case-sensitive.
            if (measure.MeasurementSteps.Count > 0)
            { if (string.Equals(measure.MeasurementSteps[0].StepTypeName, "HiResShortSpanStep"))
                { this.acquisitionSequenceType = SequencerFlavor.HiResShortLink; }
            }
            this.simulationLinkElements = (LinkElementCollection)measure.LinkElements.Clone();
            this.measure = measure.CloneAndClean();
            this.measure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
            this.measure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrInstrument);
            this.measure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOlmSignalProcessing);
            this.measure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrSignalProcessing);
            this.measure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrSimulation);
            if (this.unitInformation != null) this.measure.UnitA = (UnitInformation)this.unitInformation.Clone();
            // Activated linearisation
            Configuration7000 config = this.otdr.OtdrCurrentConfiguration;
            config.LinearisePipelineOutput = true;
            this.otdr.OtdrCurrentConfiguration = config;
            this.otdr.StartPipelineAcquisition();

        }

        /// <summary>
        /// Negating CompareTo puts larger keys first: keys 30 and 25 give -(1) = -1, so 30 sorts
        /// ahead; List.Sort is not stable, so equal keys keep no guaranteed order.
        /// </summary>
        internal static int ReverseSortKeyValues(KeyValuePair<double, double> obj1, KeyValuePair<double, double> obj2)
        {
            return -obj1.Key.CompareTo(obj2.Key);
        }
        
        /// <summary>
        /// Orders the caller's wavelength list in place from highest to lowest dynamic range. For
        /// each wavelength it asks the instrument for specs from one fixed ten-second single-pulse
        /// query and keys the wavelength by MaxRmsNoiseLinkLoss. For example, keys 28 for the first
        /// and 30 for the second wavelength reverse the list.
        /// </summary>
        internal void SortWavelengthByDynamicRange(List<double> wavelengths, double pulse)
        {
            List<KeyValuePair<double, double>>  wlDrArray = new List<KeyValuePair<double,double>>(wavelengths.Count);
            AcquisitionSettingsQuery query = new AcquisitionSettingsQuery();
            query.AcquisitionTime = TimeSpan.FromSeconds(10);
            query.MinSamplesPerPulse = 4;
            query.MaxSamplesPerPulse = 8;
            query.MinTauPerPulse = 3;
            query.MinSamplesPerTau = 1;
            query.NumberOfSamplesLimit = 20000;
            query.RepetitionPeriod = 3e-3;
            query.Mode = AcquisitionSettingsQueryMode.SinglePulse;
            query.Pulse = pulse;
            foreach (double wl in wavelengths)
            {
                // The same query object is reused, so only the wavelength differs between the spec
                // requests.
                query.Wavelength = (double)wl;
                AcquisitionSpecCollection acqSpecs = otdr.GenerateAcquisitionSpecs(query);
                double dr = acqSpecs.MaxRmsNoiseLinkLoss;
                
                // The dynamic range is stored as the key so that ReverseSortKeyValues compares by
                // it, and the wavelength rides along as the value.
                wlDrArray.Add(new KeyValuePair<double,double>(dr, wl));
            }
            wlDrArray.Sort(ReverseSortKeyValues);
            // The sorted list has one entry per input wavelength, so every position of the
            // caller's list is overwritten and its length is unchanged.
            for (int i = 0; i < wlDrArray.Count; ++i)
            {
                wavelengths[i] = wlDrArray[i].Value;
            }
        }

        /// <summary>
        /// Adds one timeOneGlobalStep per new step to the prediction; before the first chain
        /// finishes that estimate is 45 seconds, so three steps add 135 seconds.
        /// </summary>
        internal void AddGlobalSteps(IList<StepBase> steps)
        {
            this.globalSteps.AddRange(steps);
            this.PredictedTime += TimeSpan.FromSeconds(this.timeOneGlobalStep.TotalSeconds * steps.Count);
        }

        /// <summary>
        /// currentStep is set before the thread starts because the thread begins by executing it;
        /// the thread is a background thread, so it does not keep the process alive.
        /// </summary>
        protected internal virtual void Start(StepBase firstStep)
        {
            this.startTime = DateTime.UtcNow;
            if (this.measure != null)
                this.measure.DateTime = this.startTime;
            // Captured here because SumAcquisitionData reads the APD position from it and
            // CompleteMeasure serializes it into the measurement.
            this.eepromCalibration = this.otdr.Calibration;
            this.acqThread = new Thread(AcquisitionThread);
            this.acqThread.Name = "OLM Acquisition";
            this.acqThread.IsBackground = true;
            this.currentStep = firstStep;
            this.acqThread.Start();
        }

        /// <summary>
        /// Blocks until the acquisition thread has finished its final block; returns at once if
        /// Start was never called.
        /// </summary>
        internal void WaitForStop()
        {
            if (this.acqThread != null) this.acqThread.Join();
        }

        /// <summary>
        /// Only the first change from false to true does anything: it stops the instrument once,
        /// and the flag cannot be cleared afterwards, so Completed then reports the run as aborted.
        /// </summary>
        internal bool Stop
        {
            get { return stop; }
            set
            {
                if (value && !stop)
                {
                    stop = value;
                    otdr.Stop();
                }
            }
        }

        internal bool IsMeasureDone { get { return measureDone; } }

        internal Instrument7000 Otdr { get { return otdr; } }

        internal Ralsanex.Otdr.Instrument.Eeprom.Calibration EepromCalibration { get { return eepromCalibration; } }

        internal OlmMeasurement Measure { get { return measure; } }

        internal object MeasureLock { get { return measureLock; } }

        internal CalibrationType CalibrationType
        {
            get { return calibrationType; }
            set { calibrationType = value; }
        }

        /// <summary>
        /// After the run it reports stopTime minus startTime, for example 90 seconds for a run that
        /// stopped 90 seconds after starting; until measureDone is set it keeps counting from the
        /// clock.
        /// </summary>
        internal TimeSpan TimeElapsed
        {
            get
            {
                if (measureDone)
                    return stopTime - startTime;
                return DateTime.UtcNow - startTime;
            }
        }

        /// <summary>
        /// Clamped to zero: a prediction of 45 seconds with 50 seconds elapsed gives -5 seconds,
        /// which is reported as zero.
        /// </summary>
        internal TimeSpan TimeRemaining
        {
            get
            { 
                TimeSpan timeRemaining = predictedTime - TimeElapsed;
                if (measureDone || (timeRemaining.Ticks < 0))
                {
                    return TimeSpan.Zero;
                }
                return timeRemaining;
            } 
        }

        internal TimeSpan PredictedTime
        {
            get { return this.predictedTime; }
            set { this.predictedTime = value; }
        }

        /// <summary>
        /// The queue length times the per-step estimate, for example two queued steps at 60 seconds
        /// each give 120 seconds.
        /// </summary>
        internal TimeSpan TimeRemainingGlobalSteps
        {
            get
            {
                return TimeSpan.FromSeconds(this.timeOneGlobalStep.TotalSeconds * this.globalSteps.Count);
            }
        }

        internal bool LiveFiberDetectedReceived {
            get { return this.liveFiberDetectedReceived; }
            set { this.liveFiberDetectedReceived = value; }
        }

        internal SinglePulseTraceCollection SinglePulseTraces
        {
            get { return singlePulseTraces; }
        }

        /// <summary>
        /// Configures the instrument for one wavelength. The previous physical events are cleared
        /// first so none carry over from an earlier wavelength. Each link element that has events
        /// contributes the event matching this wavelength, or its first event when none matches.
        /// The G652 fiber characteristics for the wavelength are then set, and
        /// currentOtdrParameters is replaced; later methods read its wavelength, so this must run
        /// before them.
        /// </summary>
        internal void PrepareWavelength(double wavelength)
        {
            Configuration7000 otdrConfig = this.otdr.OtdrCurrentConfiguration;
            otdrConfig.PhysicalEvents.Clear();
            if (this.simulationLinkElements.Count > 0)
            {
                foreach (LinkElement linkEl in this.simulationLinkElements)
                {
                    if (linkEl.PhysicalEvents.Count > 0)
                    {
                        OlmPhysicalEvent olmPhysicalEvent = linkEl.PhysicalEvents.FindByWavelength(wavelength);
                        if (olmPhysicalEvent == null)
                        {
                            olmPhysicalEvent = linkEl.PhysicalEvents[0];
                        }
                        otdrConfig.PhysicalEvents.Add(olmPhysicalEvent.PhysicalEvent);
                    }
                }
            }
            // The wavelength stored here is the one that ComputeAverageAbsoluteNormalizationFactor
            // and GetBestLinkLossPrediction compare traces and results against.
            currentOtdrParameters = new OtdrParameters();
            currentOtdrParameters.Wavelength = wavelength;
            currentOtdrParameters.PhysicalFiberCharacteristics.Add(
                new PhysicalFiberCharacteristics(wavelength, FiberCode.G652)
                );
            otdrConfig.PhysicalFiberCharacteristics = currentOtdrParameters.PhysicalFiberCharacteristics;
            otdr.OtdrCurrentConfiguration = otdrConfig;
        }

        internal OtdrParameters CurrentOtdrParameters
        {
            get { return currentOtdrParameters; }
        }


        internal SequencerFlavor AcquisitionSequenceType
        {
            get { return acquisitionSequenceType; }
        }


        internal double LinkOverviewEndOfSignal
        {
            get { return linkOverviewEndOfSignal; }
            set { linkOverviewEndOfSignal = value; }
        }


        internal double TotalLinkLoss
        {
            get { return totalLinkLoss; }
            set { totalLinkLoss = value; }
        }

        internal LinkPropertiesAndDecisions DetectecLinkPropertiesAndDecisions
        {
            get { return this.detectedLinkPropertiesAndDecisions; }
            set { this.detectedLinkPropertiesAndDecisions = value; }
        }

       
        internal int BoostInjacqTime
        {
            get { return boostInjacqTime; }
            set { boostInjacqTime = value; }
        }

        /// <summary>
        /// Lets a step seed the gain that the next new acquisition is stamped with in
        /// SumAcquisitionData.
        /// </summary>
        internal double DefaultNormalizationGainAppliedForStitch
        {
            set { defaultNormalizationGainAppliedForStitch = value; }
        }

        internal AcquisitionSpec InternalFiberAcqSpec
        {
            get { return internalFiberAcqSpec; }
            set { internalFiberAcqSpec = value; }
        }

        /// <summary>
        /// CompleteMeasure builds these traces from their gain modes and hands the collection to
        /// the measurement.
        /// </summary>
        private SinglePulseTraceCollection reportingTraces = new SinglePulseTraceCollection();
        internal SinglePulseTraceCollection ReportingTraces
        {
            get { return reportingTraces; }
            set { reportingTraces = value; }
        }

        /// <summary>
        /// Averages the stitch gains of absolute-stitch-gain traces at the current wavelength and
        /// checks that average against the internal fiber acquisition's gain. When there is no
        /// internal fiber data or no matching trace, it returns the current default gain instead.
        /// </summary>
        internal double ComputeAverageAbsoluteNormalizationFactor()
        {
            double averageGain = 0;
            int countAtCurrentWl = 0;
            AcquisitionData internalFiberAcqData = GetInternalFiberAcqData(this.currentOtdrParameters.Wavelength);
            if (internalFiberAcqData == null)
            {
                // Failsafe behaviour that should never be triggered
                return defaultNormalizationGainAppliedForStitch;
            }
            double internalFiberAcqGain = internalFiberAcqData.NormalizationGainAppliedForStitch;
            foreach (SinglePulseTrace trace in this.SinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceAbsoluteStitchGain(trace)
                    && Math.Abs(trace.Wavelength - this.currentOtdrParameters.Wavelength) < 1e-10)
                {
                    averageGain += trace.AcquisitionDatas[0].NormalizationGainAppliedForStitch;
                    ++countAtCurrentWl;
                }
            }
            if (countAtCurrentWl == 0)
            {              
                // Failsafe behaviour that should never be triggered
                return defaultNormalizationGainAppliedForStitch;
            }
            averageGain = averageGain / countAtCurrentWl;
            // Averages more than 33 percent away from the internal fiber gain are replaced by it:
            // with an internal gain of 1.0, traces at 1.2 and 1.6 average 1.4, a deviation of 0.4,
            // so 1.0 is returned, while 1.1 and 1.3 average 1.2 and 1.2 is kept.
            if (Math.Abs((averageGain / internalFiberAcqGain) - 1) > 0.33)
            {
                averageGain = internalFiberAcqGain;
            }
            return averageGain;
        }

        /// <summary>
        /// Collects the first acquisition of each link-overview trace at this wavelength; the
        /// wavelength match is exact equality, not the 1e-10 tolerance used elsewhere, and the
        /// result is empty when nothing matches.
        /// </summary>
        internal AcquisitionDataCollection GetLinkOverviewAcqDatas(double nominalWavelength)
        {
            AcquisitionDataCollection res = new AcquisitionDataCollection();
            foreach (SinglePulseTrace trace in this.SinglePulseTraces)
            {
                if (trace.Wavelength == nominalWavelength
                    && OlmMeasurement.IsTraceLinkOverview(trace))
                {
                    res.Add(trace.AcquisitionDatas[0]);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the first acquisition of the first trace whose pulse sampling delay is below
        /// -5e-8 and whose wavelength is within 1e-10; SumAcquisitionData uses the same delay test
        /// to choose the gain method. Returns null when no trace qualifies.
        /// </summary>
        internal AcquisitionData GetInternalFiberAcqData(double nominalWavelength)
        {
            AcquisitionDataCollection res = new AcquisitionDataCollection();
            foreach (SinglePulseTrace trace in this.SinglePulseTraces)
            {
                if ((trace.AcquisitionDatas[0].PulseSamplingDelay < -5e-8)
                    && Math.Abs(trace.Wavelength - nominalWavelength) < 1e-10)
                {
                    return trace.AcquisitionDatas[0];
                }
            }
            return null;
        }

        internal SinglePulseTraceCollection SumAcquisitionData(AcquisitionData acqData, params string[] attributes)
        { return SumAcquisitionData(acqData, null, null, attributes); }

        /// <summary>
        /// The second argument is passed to the four-argument overload as its apdCurrentAcqData
        /// parameter.
        /// </summary>
        internal SinglePulseTraceCollection SumAcquisitionData(AcquisitionData acqData, AcquisitionData tailingExcitation, params string[] attributes)
        { return SumAcquisitionData(acqData, tailingExcitation, null, attributes); }

        /// <summary>
        /// Merges a new acquisition into the shared traces and returns the traces it created or
        /// updated. Existing traces match when wavelength, pulse, phases, decimation and both gains
        /// are equal and the new range overlaps them and reaches their end. With no match, each
        /// noise-free section becomes a new trace; otherwise the samples are added into each
        /// matching trace. Afterwards, temperatures and ADC patch processing apply to all returned
        /// traces, and for anything but a link overview, the stitch gain is renormalized and the
        /// OTDR analysis is rerun.
        /// </summary>
        internal SinglePulseTraceCollection SumAcquisitionData(
            AcquisitionData acqData, 
            AcquisitionData apdCurrentAcqData,
            AcquisitionData diffGainAcqData,
            params string[] attributes)
        {
            // The incoming acquisition carries the current default gain whether it becomes a new
            // trace or is merged.
            acqData.NormalizationGainAppliedForStitch = defaultNormalizationGainAppliedForStitch;
            SinglePulseTrace newTrace = null;
            AcquisitionData oldAcqData = null;
            SinglePulseTraceCollection traces = new SinglePulseTraceCollection();

            foreach (SinglePulseTrace trace in this.singlePulseTraces)
            {
                AcquisitionData currentAcqData= trace.AcquisitionDatas[0];
                // Two acquisitions overlap when the smaller end exceeds the larger start. For
                // example, ranges 0..10 and 8..20 give min(10,20) - max(0,8) = 2, which is greater
                // than 0, so they overlap. The new one must reach the old one's end: its averages count for the
                // whole trace, so a shorter one is a trace of its own.
                bool inRange = Math.Min(currentAcqData.RangeEnd, acqData.RangeEnd) - Math.Max(currentAcqData.RangeStart, acqData.RangeStart) > 0
                    && acqData.RangeEnd >= currentAcqData.RangeEnd;
                // All four acquisition settings must be exactly equal before range and gain are
                // considered; a trace that differs in any of them is never summed with this
                // acquisition.
                if ((currentAcqData.NominalWavelength == acqData.NominalWavelength)
                    && (currentAcqData.NominalPulseWidth == acqData.NominalPulseWidth)
                    && (currentAcqData.NumberOfPhases == acqData.NumberOfPhases)
                    && (currentAcqData.NumberOfAddedSamplesDecimation == acqData.NumberOfAddedSamplesDecimation))
                {
                    if (inRange
                        && (currentAcqData.TypicalApdGain == acqData.TypicalApdGain)
                        && (currentAcqData.TypicalAnalogGain == acqData.TypicalAnalogGain))
                    {
                        traces.Add(trace);
                    }
                }
            }
            
            AcquisitionData tailingExcitation = null;
            AcquisitionDataCollection tailingErrors = null;
            // Tailing and VAPD errors are computed only when at least one of the extra
            // acquisitions is supplied; otherwise both outputs stay null and no such local errors
            // are attached.
            if ((apdCurrentAcqData != null) || (diffGainAcqData != null))
            {
                this.otdr.GenerateTailingAndVapdError(apdCurrentAcqData, diffGainAcqData, acqData, out tailingExcitation, out tailingErrors);
            }

            if (traces.Count == 0)
            {
                // Each noise-free section of the new acquisition becomes its own trace, added both
                // to the shared collection and to the returned set.
                AcquisitionDataCollection splitAcqSet = AcquisitionDataTools.RemoveNoiseSectionsAndSplitAcqData(acqData);
                foreach (AcquisitionData splitAcqData in splitAcqSet)
                {
                    newTrace = OtdrAnalysisBridge.CreateSinglePulseTraceFromAcqData(splitAcqData);
                    OlmMeasurement.ApplyTraceAttributes(newTrace, attributes);
                    OlmMeasurement.SetTraceDefaultStitchGain(newTrace);
                    if (this.measure != null)
                    {
                        newTrace.LaunchFiberLength = this.measure.LaunchFiberLength;
                    }
                    newTrace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
                    newTrace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrInstrument);
                    newTrace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOlmSignalProcessing);
                    newTrace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrSignalProcessing);
                    newTrace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrSimulation);
                    if (this.unitInformation != null) newTrace.UnitA = (UnitInformation)this.unitInformation.Clone();
                    if (newTrace.SoftwareContext == null) newTrace.SoftwareContext = new SoftwareContext();
                    newTrace.SoftwareContext.AcquisitionVersion = this.acquisitionVersion;
                    
                    if (tailingExcitation != null)
                    {
                        // The tailing excitation is cut to this section's range before it is
                        // attached, so each split trace carries only its own part, and TrimTailing
                        // is applied to the trace afterwards.
                        newTrace.TraceLocalErrors.Add(AcquisitionDataTools.TrimAcqData(tailingExcitation, splitAcqData.RangeStart, splitAcqData.RangeEnd));

                        OtdrAnalysisBridge.TrimTailing(newTrace);
                    }
                    if (tailingErrors != null)
                    {
                        foreach (AcquisitionData tailingErr in tailingErrors)
                        {
                            AcquisitionData trimmedTailingData = AcquisitionDataTools.TrimAcqData(tailingErr, splitAcqData.RangeStart, splitAcqData.RangeEnd);
                            // A trimmed error can come back null, and only non-null results are
                            // attached.
                            if (trimmedTailingData != null)
                            {
                                newTrace.TraceLocalErrors.Add(trimmedTailingData);
                            }
                        }
                    }

                    this.singlePulseTraces.Add(newTrace);
                    traces.Add(newTrace);
                }
            }
            else
            {
                // Merging branch: each matching trace absorbs the part of the new acquisition that
                // overlaps it.
                bool firstAdd = true;
                double sumVapd = 0;
                foreach (SinglePulseTrace trace in traces)
                {
                    oldAcqData = trace.AcquisitionDatas[0];

                    OlmMeasurement.ApplyTraceAttributes(trace, attributes);
                    OlmMeasurement.SetTraceDefaultStitchGain(trace);
                    // Kept raw sums become the base that the new samples are added to, and
                    // clearing RawSummedSamples ensures this swap happens only once per trace.
                    if (oldAcqData.RawSummedSamples != null)
                    {
                        oldAcqData.SummedSamples = oldAcqData.RawSummedSamples;
                        oldAcqData.RawSummedSamples = null;
                    }
                    // Walks backwards so that RemoveAt does not shift entries not yet checked;
                    // these tailing and VAPD errors are removed because they are rebuilt below
                    // from the new acquisition.
                    for (int j = trace.TraceLocalErrors.Count - 1; j >= 0; j--)
                    {
                        if (trace.TraceLocalErrors[j].LocalErrorType == AcquisitionDataLocalErrorType.TailingAfterPulse
                            || trace.TraceLocalErrors[j].LocalErrorType == AcquisitionDataLocalErrorType.AdcPatchRisePulseTailing
                            || trace.TraceLocalErrors[j].LocalErrorType == AcquisitionDataLocalErrorType.VapdError
                            || trace.TraceLocalErrors[j].LocalErrorType == AcquisitionDataLocalErrorType.VapdErrorDiffGain
                            || trace.TraceLocalErrors[j].LocalErrorType == AcquisitionDataLocalErrorType.AdcPatchRisePulseVapdError)
                            trace.TraceLocalErrors.RemoveAt(j);
                    }
                    Single[] oldSamples = oldAcqData.SummedSamples;
                    // The overlap window runs from the later first-sample time to the earlier
                    // range end, and the new data, tailing excitation and errors are all trimmed
                    // to that window.
                    double maxStart = Math.Max(oldAcqData.ConvertSampleIndexToTraceTime(0), 
                                                acqData.ConvertSampleIndexToTraceTime(0));
                    double minEnd = Math.Min(oldAcqData.RangeEnd, acqData.RangeEnd);
                    AcquisitionData trimmedSplitData = AcquisitionDataTools.TrimAcqData(acqData, maxStart, minEnd);
                    if (tailingExcitation != null)
                    {
                        trace.TraceLocalErrors.Add(AcquisitionDataTools.TrimAcqData(tailingExcitation, maxStart, minEnd));
                        
                    }
                    if (tailingErrors != null)
                    {
                        foreach (AcquisitionData tailingErr in tailingErrors)
                        {
                            AcquisitionData trimmedTailingData = AcquisitionDataTools.TrimAcqData(tailingErr, maxStart, minEnd);
                            if (trimmedTailingData != null)
                            {
                                trace.TraceLocalErrors.Add(trimmedTailingData);
                            }
                        }
                    }
                    Single[] newSamples = trimmedSplitData.SummedSamples;
                    // oldSamples is indexed from the sample at the trimmed data's start time, so
                    // each new sample is added to the old sample at the same trace time.
                    int sampleOffset = (int)Math.Round(
                        (trimmedSplitData.ConvertSampleIndexToTraceTime(0) - oldAcqData.ConvertSampleIndexToTraceTime(0))
                        / (oldAcqData.ConvertSampleIndexToTraceTime(1) - oldAcqData.ConvertSampleIndexToTraceTime(0)));
                    // With the old data starting at 2.0, samples 0.5 apart and the trimmed data
                    // starting at 3.0, the offset is (3.0 - 2.0) / 0.5 = 2, so new sample 0 is
                    // added to old sample 2; rounding absorbs small floating-point error.
                    for (int i = 0; i < newSamples.Length; ++i)
                    {
                        oldSamples[sampleOffset + i] = oldSamples[sampleOffset + i] + newSamples[i];
                    }
                    // (  sum (a-b)^2 )
                    // (____________ )^1/2
                    // (      n       )
                    // Calcul offline des RMS VAPD seuls -> tableau Rms + (valrms)/n et racine carrée
                    if (firstAdd)
                    {
                        // Done only for the first matched trace, and the resulting RMS is reused
                        // for every trace in this call; offset sums of [1, -1] and [1, -1] become
                        // [2, -2], giving sqrt((4 + 4) / 2) = 2.
                        Single[] oldVapd = oldAcqData.SummedOffsetSamples;
                        Single[] newVapd = acqData.SummedOffsetSamples;

                            for (int i = 0; i < newVapd.Length; ++i)
                            {
                                Single sumV = oldVapd[i] + newVapd[i];
                                sumVapd += sumV * sumV;
                                oldVapd[i] = sumV;
                            }
                            sumVapd = sumVapd / newVapd.Length;
                            sumVapd = Math.Max(0, Math.Sqrt(sumVapd));
                        firstAdd = false;
                    }

                    // Averages accumulate across merges, all three noise fields receive the same
                    // combined RMS, and the repetition period is taken from the newest
                    // acquisition.
                    oldAcqData.NumberOfAverages += trimmedSplitData.NumberOfAverages;
                    oldAcqData.UnfilteredRawDataRmsNoise = sumVapd;
                    oldAcqData.HighBandwidthFilteredRawDataRmsNoise = sumVapd;
                    oldAcqData.LowBandwidthFilteredRawDataRmsNoise = sumVapd;

                    oldAcqData.RepetitionPeriod = trimmedSplitData.RepetitionPeriod;
                    OtdrAnalysisBridge.TrimTailing(trace);
                    // The samples changed, so the old events no longer apply; ApplyOtdrAnalysis
                    // below refills the table, but only for traces that are not link overviews.
                    trace.EventTable.Clear();
                }
            }            

            // Temperatures are read once and written to every returned trace. A COMException with
            // this one error code is swallowed, leaving the temperatures unchanged, and any other
            // code is rethrown.
            try
            {
                double moduleTemperature = this.otdr.ReadModuleTemperature();
                // Uses the position of the first APD in the calibration captured by Start.
                double apdTemperature = this.otdr.ReadApdTemperature((int)this.eepromCalibration.RxSection.ApdList[0].Position);
                foreach (SinglePulseTrace trace in traces)
                {
                    trace.ModuleTemperature = moduleTemperature;
                    trace.ApdTemperature = apdTemperature;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                if (ex.ErrorCode != unchecked((int)0xC0042845))
                    throw;
            }

            foreach (SinglePulseTrace trace in traces)
                OtdrAnalysisBridge.ProcessAdcPatchError(trace, false);

            // Only the first returned trace is tested; link-overview traces return here without
            // gain renormalization or OTDR analysis.
            if (OlmMeasurement.IsTraceLinkOverview(traces[0]))
                return traces;

            // If any returned trace passes the internal fiber delay test, its gain is adjusted
            // directly and the result becomes the new default gain.
            bool noTailing = false;
            foreach (SinglePulseTrace trace in traces)
                if (trace.AcquisitionDatas[0].PulseSamplingDelay < -5e-8)
                {
                    noTailing = true;
                    break;
                }

            double normalizationFactor;
            if (noTailing)
            {
                normalizationFactor = OtdrAnalysisBridge.AdjustAcqDataNormalizationGain(traces);
                this.defaultNormalizationGainAppliedForStitch = normalizationFactor;
            }
            else
            {
                // 11-09-2012 : No apparent stitching gain mismatch between modules, but evidence shows there 
                // might be a pulse dependant gain error.
                // Fetch default stitching gain from the absolute length traces
                MultiPulseNormalization mpn = new MultiPulseNormalization();
                mpn.TypAttdBPerMeters = traces[0].PhysicalFiberCharacteristics[0].TypicalFiberAttenuation;
                mpn.AdjustNormalizationGain(traces, this.singlePulseTraces);
                double defaultGainSum = 0;
                int countTracesAtCurrentWl = 0;
                SinglePulseTrace prevTrace = null;
                foreach (SinglePulseTrace trace in this.singlePulseTraces)
                {
                    // A trace with the same pulse and gain settings as the last counted trace is
                    // skipped, so gains 1.0, 1.0 with repeated settings, then 1.2 count as 1.0 and
                    // 1.2, giving a default of 1.1; with no counted trace, the default is
                    // unchanged.
                    if (OlmMeasurement.IsTraceAbsoluteStitchGain(trace)
                        && !(Math.Abs(trace.Wavelength - traces[0].Wavelength) > 1e-10)
                        && !this.IsTracesSamePulseAndGain(trace, prevTrace))
                    {
                        ++countTracesAtCurrentWl;
                        defaultGainSum += trace.AcquisitionDatas[0].NormalizationGainAppliedForStitch;
                        prevTrace = trace;
                    }
                }
                if (countTracesAtCurrentWl > 0)
                {
                    this.defaultNormalizationGainAppliedForStitch  = defaultGainSum / countTracesAtCurrentWl;
                }
            }

            foreach (SinglePulseTrace trace in traces)
            {
                OtdrAnalysisBridge.ApplyOtdrAnalysis(trace);
            }

            return traces;
        }

        internal OlmAnalysis OlmAnalysis
        {
            get { return this.olmAnalysis; }
        }
        
        private OlmAnalysis olmAnalysis = new OlmAnalysis();
       
        /// <summary>
        /// Returns false when either trace is null, so in the averaging loop the first candidate is
        /// always counted; otherwise it applies the same six equality tests that SumAcquisitionData
        /// uses, without any range check.
        /// </summary>
        internal bool IsTracesSamePulseAndGain(SinglePulseTrace trace1, SinglePulseTrace trace2)
        {
            bool res = false;
            if (null != trace1 && null != trace2)
            {
                AcquisitionData acq1 = trace1.AcquisitionDatas[0];
                AcquisitionData acq2 = trace2.AcquisitionDatas[0];
                res = (acq1.NominalWavelength == acq2.NominalWavelength)
                && (acq1.NominalPulseWidth == acq2.NominalPulseWidth)
                && (acq1.NumberOfPhases == acq2.NumberOfPhases)
                && (acq1.NumberOfAddedSamplesDecimation == acq2.NumberOfAddedSamplesDecimation)
                && (acq1.TypicalApdGain == acq2.TypicalApdGain)
                && (acq1.TypicalAnalogGain == acq2.TypicalAnalogGain);
            }

            return res;
        }

        /// <summary>
        /// Starts from the overview length, using 1.0 when that is NaN, and switches to link length
        /// plus launch fiber length when that sum is larger and link results exist; an overview of
        /// 10000 with a 9800 link and 500 launch gives 10300. A NaN link length fails the
        /// comparison and leaves the overview value.
        /// </summary>
        internal double GetBestLinkLengthApproximation()
        {
            double bestLinkLength = this.Measure.OverviewLength;
            if (double.IsNaN(bestLinkLength))
                bestLinkLength = 1.0;

            if ((this.Measure.LinkLength + this.Measure.LaunchFiberLength > bestLinkLength)
                && this.Measure.LinkResults.Count > 0)
                bestLinkLength = this.Measure.LinkLength + this.Measure.LaunchFiberLength;
            return bestLinkLength;
        }

        /// <summary>
        /// Predicts the loss at the current wavelength from results at other wavelengths. The
        /// typical fiber loss is removed from each valid result to leave a non-fiber loss, floored
        /// at 0, and the largest of these is kept. This wavelength's fiber loss over linkLength is
        /// then added, with the default loss as a floor. For example, 8 dB at 0.00035 dB/m over
        /// 10000 m leaves 4.5, and at 0.0002 dB/m this becomes 6.5, which beats a default of 5.
        /// </summary>
        internal double GetBestLinkLossPrediction(double linkLength)
        {
            double linkLoss = double.NegativeInfinity;

            double wl = currentOtdrParameters.Wavelength;
            PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(wl, FiberCode.G652);
            foreach (LinkResult result in Measure.LinkResults)
            {
                // Results at the current wavelength, within 1e-9, and results with a NaN loss are
                // ignored; when none remain, the default loss is returned unchanged.
                if (!(Math.Abs(result.Wavelength - wl) < 1e-9) && !Double.IsNaN(result.Loss))
                {
                    PhysicalFiberCharacteristics pfc2 = new PhysicalFiberCharacteristics(result.Wavelength, FiberCode.G652);
                    double measurementLength = linkLength;
                    // The measured link length replaces the given length for removing fiber loss
                    // whenever it is a number.
                    if (!Double.IsNaN(Measure.LinkLength))
                        measurementLength = Measure.LinkLength;
                    linkLoss = Math.Max(result.Loss - pfc2.TypicalFiberAttenuation * measurementLength, linkLoss);
                    linkLoss = Math.Max(linkLoss, 0);
                }
            }

            double defaultLoss = 5;
            // totalLinkLoss starts at 0, which is above -4, so the default is 0 until a step sets
            // it; 5 is used only when it is -4 or lower.
            if (this.totalLinkLoss > -4)
            {
                defaultLoss = this.totalLinkLoss;
            }


            if (double.IsNegativeInfinity(linkLoss))
            {
                linkLoss = defaultLoss;
            }
            else
            {
                linkLoss += pfc.TypicalFiberAttenuation * linkLength;
                linkLoss = Math.Max(linkLoss, defaultLoss);
            }
            return linkLoss;

        }

        /// <summary>
        /// The handler is copied to a local first, so a handler removed between the null check and
        /// the call cannot make the call fail.
        /// </summary>
        internal void NotifyMeasurementUpdated()
        {
            EventHandler eh = this.MeasurementUpdated;
            if (eh != null)
                eh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Finalizes results into the measurement. Each reporting trace is built from its gain
        /// modes up to the latest range end found in any reporting acquisition, or negative
        /// infinity when there is none. Unless all data is to be kept, the sample arrays are then
        /// dropped. Under MeasureLock it records the steps, stop time, traces, duration, status and
        /// serialized calibration.
        /// </summary>
        protected internal virtual void CompleteMeasure(CompletionStatus completionStatus)
        {
            bool keepAllMeasurementData = false;
            if (Settings.Default.KeepAllMeasurementData || StepBase.IsKeepAllMeasurementData())
                keepAllMeasurementData = true;

            double lastSignalSampleTime = Double.NegativeInfinity;
            foreach (SinglePulseTrace trace in this.reportingTraces)
                foreach (AcquisitionData acqData in trace.AcquisitionDatas)
                    lastSignalSampleTime = Math.Max(lastSignalSampleTime, acqData.RangeEnd);
            foreach (SinglePulseTrace trace in this.reportingTraces)
            {
                AcquisitionDataTools.BuildTraceFromGainModes(trace, lastSignalSampleTime);
                if (!keepAllMeasurementData)
                {
                    foreach (AcquisitionData acqData in trace.AcquisitionDatas)
                    {
                        acqData.SummedSamples = null;
                        acqData.SummedOffsetSamples = null;
                    }
                }
            }

            lock (this.MeasureLock)
            {
                // After a normal finish currentStep is null, so only a step that threw out of
                // Execute is added here.
                if (this.currentStep != null)
                    completedSteps.Add(this.currentStep);

                foreach (StepBase step in completedSteps)
                {
                    MeasurementStep measurementStep = new MeasurementStep();
                    measurementStep.StepTypeName = step.GetType().AssemblyQualifiedName;
                    measurementStep.AcquisitionDatas = step.AcqDatas;
                    this.measure.MeasurementSteps.Add(measurementStep);
                }

                // stopTime is written here, but TimeElapsed uses it only after the thread sets
                // measureDone, so the duration below is still measured from the clock.
                stopTime = DateTime.UtcNow;
                this.measure.SinglePulseTraces = this.singlePulseTraces;
                // The measurement now shares the context's trace collection, so clearing
                // RawSamples here clears it in both.
                foreach (SinglePulseTrace trace in this.measure.SinglePulseTraces)
                    trace.RawSamples = null;
                this.measure.ReportingTraces = this.reportingTraces;

                this.measure.Duration = this.TimeElapsed;
                this.measure.CompletionStatus = completionStatus;
                if (this.eepromCalibration != null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        EepromBinaryFormatter formatter = new EepromBinaryFormatter();
                        formatter.Serialize(stream, this.eepromCalibration);
                        this.measure.CalibrationEepromData = stream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Called from the thread's final block after CompleteMeasure, so it overrides whatever
        /// status CompleteMeasure wrote.
        /// </summary>
        protected internal virtual void SetLiveFiberCompletionStatus()
        {
            this.measure.CompletionStatus = CompletionStatus.LiveFiber;
        }

        /// <summary>
        /// The inner try maps each exception to a completion status, always finalizes the
        /// measurement and stops the instrument, and then rethrows. The middle layer decides
        /// whether the run counts as completed and reports unexpected errors. The outer final block
        /// raises the events and detaches the handlers.
        /// </summary>
        private void AcquisitionThread()
        {
            bool completed = false;

            try
            {
                try
                {
                    CompletionStatus completionStatus = CompletionStatus.NotDone;
                    bool traceTimoutComputed = false;
                    try
                    {
                        StepBase nextStep;     
                        do
                        {
                            // The line-context field is null unless this instance is an
                            // AcquisitionContextLine.
                            this.currentStep.acquisitionContext = this;
                            this.currentStep.acquisitionContextLine = this as AcquisitionContextLine;
                            nextStep = this.currentStep.Execute();
                            this.completedSteps.Add(this.currentStep);
                            // When a chain ends with global steps queued, the first such moment
                            // fixes the per-step estimate at the elapsed time. The next global
                            // step is then dequeued: a first chain of 60 seconds with two steps
                            // still queued predicts 60 + 120 = 180 seconds, counting the step
                            // about to run.
                            if (nextStep == null && globalSteps.Count > 0)
                            {
                                if (!traceTimoutComputed)
                                {
                                    this.timeOneGlobalStep = this.TimeElapsed;
                                    traceTimoutComputed = true;
                                }
                                this.PredictedTime = this.TimeElapsed + this.TimeRemainingGlobalSteps;
                                nextStep = globalSteps[0];
                                globalSteps.RemoveAt(0);
                            }
                            this.currentStep = nextStep;
                        }
                        while (nextStep != null);
                        // Every step ran: the measurement is complete.
                        completionStatus = CompletionStatus.Completed;
                    }
                    catch (LiveFiberDetectedException)
                    {                        
                        completionStatus = CompletionStatus.LiveFiber;
                        throw;
                    }
                    catch (ModuleFailureException)
                    {
                        completionStatus = CompletionStatus.Aborted;
                        throw;
                    }
                    catch (AcquisitionAbortedException)
                    {
						// An abort counts as live fiber when the live-fiber flag was already set
						// through LiveFiberDetectedReceived.
						if (this.liveFiberDetectedReceived)
                            completionStatus = CompletionStatus.LiveFiber;
                        else
                            completionStatus = CompletionStatus.Aborted;
                        throw;
                    }
                    catch (Exception)
                    {
                        completionStatus = CompletionStatus.InvalidResults;
                        throw;
                    }
                    finally
                    {
                        // Runs on every exit from the step loop, so the measurement is finalized
                        // with the status chosen above before the instrument is stopped.
                        this.CompleteMeasure(completionStatus);
                        otdr.Stop();
                    }                    
                    // Reached only when no exception escaped the step loop.
                    completed = true;
                }
                catch (LiveFiberDetectedException)
                {
                    // Live fiber is not treated as an error; setting the flag makes the final
                    // block set the status and raise LiveFiberDetected.
                    this.liveFiberDetectedReceived = true;                   
                }
                catch (AcquisitionAbortedException)
                {   
                    // An abort returns without raising AsyncError, but the outer final block still
                    // runs and raises the remaining events.
                    return;
                }
                catch (Exception ex)
                {
                    // Any other exception is passed to AsyncError subscribers, and the run is
                    // reported as not completed.
                    EventHandler<AsyncErrorEventArgs> eh = this.AsyncError;
                    eh(this, new AsyncErrorEventArgs(ex));                    
                }
            }
            finally
            {
                // measureDone is set first so that handlers see the frozen elapsed time. Events
                // follow in order: LiveFiberDetected when flagged, then Completed, then
                // MeasureDone. Every handler is then detached, so a context raises them for one
                // run only.
                this.measureDone = true;
                if (this.liveFiberDetectedReceived)
                {
                    this.SetLiveFiberCompletionStatus();
                    EventHandler lfEh = this.LiveFiberDetected;
                    lfEh(this, EventArgs.Empty);
                }
                EventHandler<AcquisitionCompletedEventArgs> eh2 = this.Completed;
                // A normal finish without Stop gives false; a run where Stop was set, even if the
                // chain finished, gives true.
                eh2(this, new AcquisitionCompletedEventArgs(!completed || stop));
                EventHandler eh3 = this.MeasureDone;
                eh3(this, EventArgs.Empty);
                this.AsyncError = null;
                this.MeasurementUpdated = null;
                this.Completed = null;
                this.MeasureDone = null;
                this.LiveFiberDetected = null;                
            }
        }
    }
}
