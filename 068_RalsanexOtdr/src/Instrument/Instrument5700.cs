/*
 * Wraps a COM module controller as an instrument, exposing configuration, state, traces,
 * temperatures and calibration, and turning the controller's callbacks into .NET events. Public
 * members take SyncRoot and check the module state with one of the ValidateState methods before
 * touching the controller; COMExceptions are turned into typed exceptions by ConvertCOMException.
 * CD and PMD measurements run as multi-acquisition sequences: a start method programs steps on the
 * module, completed-step data is queued in multiAcqCompletedSteps, and UpdateCDMeasure or
 * UpdatePmdMeasure drains that queue into the result objects. FillRxSpecs builds RX specifications
 * from the calibration EEPROM, and the sequence computations use them. Controller events reach the
 * instrument only through WeakComEvents, which looks the instrument up through a weak reference on
 * every callback.
 */
extern alias OtdrDataInterop;
using System;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.ModuleDef.Interop;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.Pmd;
using OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop;
using Ralsanex.Otdr.Module7000.Interop;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Module7000D.Interop;
using _IModule7000Events_ErrorEventHandler = Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_ErrorEventHandler;
using _IModule7000Events_InitDoneEventHandler = Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_InitDoneEventHandler;
using _IModule7000Events_AcquisitionStartedEventHandler = Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AcquisitionStartedEventHandler;
using _IModule7000Events_AcquisitionIsReadyEventHandler = Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AcquisitionIsReadyEventHandler;
using _IModule7000Events_AcquisitionCompletedEventHandler = Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AcquisitionCompletedEventHandler;
using _IModule7000Events_LiveFiberDetectedEventHandler = Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_LiveFiberDetectedEventHandler;
using Ralsanex.Otdr.Module5700.Interop;
using EGainMode = Ralsanex.Otdr.Module7000D.Interop.EGainMode;
using Ralsanex.Seda.SignalProcessing;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.Instrument
{
    [ComSourceInterfaces(typeof(IInstrument5700Events))]
    [ComVisible(true)]
    [Guid("81A24274-BD79-4450-8BF8-809E99049EFA")]
    public partial class Instrument5700: ModuleInstrument
    {
        #region Constants

        /// <summary>
        /// Wavelengths in metres that FillRxSpecs compares with each laser's nominal wavelength;
        /// the two epsilons set the match tolerance, so a laser matches when its nominal wavelength
        /// is within 1e-11 m (0.01 nm) of the constant, and a pulse matches when its width is
        /// within 1e-11 s.
        /// </summary>
        private const double
            CDFiberEndWavelength = 1.551e-6,
            CDMeasureWavelength = 1.01e-7,
            PmdMeasureWavelength = 1.02e-7,
            PmdMeasureSecondApdWavelength = 1.03e-7,

            WavelengthMatchEpsilon = 1e-11,
            PulseMatchEpsilon = 1e-11;

        private const string AttenuatorActivatedComment = "5700:AttenuatorActivated";

        /// <summary>
        /// Limits used by GetCandidatesEndOfFiberEvents: an end-of-fiber event is kept only when
        /// its reflectance is at least -30 and its PeakReflectionToRbs is at least 5, so an event
        /// with reflectance -35 is dropped whatever its peak ratio.
        /// </summary>
        private const double
            manualReflectanceThresholdEnd = 5,
            manualReflectanceThreshold = -30;

        #endregion

        #region Fields

        // state fields
        private bool initializationInProgress = false;
        /// <summary>
        /// While set, State reports Measuring even though the module itself is in standby.
        /// </summary>
        private bool instrumentBusy = false;
        /// <summary>
        /// Set by OnPowerEvent on standby and cleared each time a fiber-end or precise fiber-end
        /// acquisition is started.
        /// </summary>
        private bool stopFiberEnd = false;
        /// <summary>
        /// Backing delegate for AsyncError2; it is read and written only under SyncRoot.
        /// </summary>
        private EventHandler asyncError2;
        /// <summary>
        /// Read through LastAsyncError; WaitForReady wraps it in a WaitForReadyException once the
        /// instrument is ready.
        /// </summary>
        private Exception lastAsyncError;

        // module
        private Ralsanex.Kernos.ComObjectCriticalFinalizer moduleFinalizer;
        /// <summary>
        /// Controller COM object; null means disposed, so State returns Disposed and the validators
        /// throw ObjectDisposedException.
        /// </summary>
        private IModuleController module;
        /// <summary>
        /// The same controller seen through its module-specific interface; Dispose clears it
        /// together with module.
        /// </summary>
        private IModule5700 module5700;
        /// <summary>
        /// Guards the module reference between Dispose and the readers that do not take SyncRoot
        /// (State and the acquisition time properties), so they never see a half-released
        /// controller.
        /// </summary>
        private readonly object lockModuleDispose = new object();
        /// <summary>
        /// Queue through which controller callbacks raise the public events instead of calling
        /// handlers inline.
        /// </summary>
        private readonly AsyncRaiseEvents asyncEvents = new AsyncRaiseEvents();

        // configurations
        private Ralsanex.Otdr.Seda.ModuleManifest moduleManifest;
        /// <summary>
        /// While null, State reports Initializing even when the module is in standby.
        /// </summary>
        private Configuration5700 defaultConfig;
        /// <summary>
        /// Last applied configuration, holding the values read back from the module after
        /// ApplyConfiguration; CurrentConfiguration hands out clones of it.
        /// </summary>
        private Configuration5700 currentConfig;
        /// <summary>
        /// Internal event raised from OnAsyncError before the base handling; subscription changes
        /// are serialised on SyncRoot.
        /// </summary>
        internal event EventHandler AsyncError2
        {
            add
            {
                lock (SyncRoot)
                {
                    asyncError2 += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    asyncError2 -= value;
                }
            }
        }

        // events
        private EventHandler otdrAcquisitionStarted;
        private EventHandler otdrAcquisitionReady;
        private EventHandler otdrAcquisitionCompleted;
        private EventHandler liveFiberDetected;
        private EventHandler fiberCheckStarted;
        private EventHandler fiberLengthEstimated;
        private EventHandler<FiberLengthFoundEventArgs> fiberLengthFound;
        private EventHandler fiberCheckCompleted;

        // CD measure
        private CDMeasureSequence cdMeasureSequence;
        private Ralsanex.Otdr.CD.SingleEndedCD singleEndedCD;
        /// <summary>
        /// FIFO of completed multi-acquisition step data; each COM entry is released when
        /// UpdateCDMeasure or UpdatePmdMeasure consumes it, or by ClearMultiAcqCompletedSteps.
        /// </summary>
        private readonly List<IAcquisitionData4> multiAcqCompletedSteps =
            new List<IAcquisitionData4>();

        // events
        private EventHandler cdMeasureStarted;
        private EventHandler cdMeasureStepCompleted;
        private EventHandler<CDMeasureCompletedEventArgs> cdMeasureCompleted;

        // PMD measure
        private PmdMeasureSequence pmdMeasureSequence;
        private Ralsanex.Otdr.Pmd.SingleEndedPmd singleEndedPmd;

        // events
        private EventHandler pmdMeasureStarted;
        private EventHandler pmdMeasureStepCompleted;
        private EventHandler pmdMeasurePrescanCompleted;
        private EventHandler<PmdMeasureCompletedEventArgs> pmdMeasureCompleted;

        /// <summary>
        /// Wavelengths per SOP in the prescan and scan step lists, set by GetStepsForPmd;
        /// UpdatePmdMeasure waits for four completed entries per wavelength before building one SOP
        /// acquisition.
        /// </summary>
        int numberOfLambdaPrescan;
        int numberOfLambdaScan;
        /// <summary>
        /// Scan step collection; ClearPmdScanSteps clears, releases and nulls it.
        /// </summary>
        MultiAcquisitionStepCollection pmdScanSteps;

        // CD or PMD measure on fiber
        private readonly Ralsanex.Seda.SignalProcessing.RXSpecificationsCollection cdRxSpecs =
            new Ralsanex.Seda.SignalProcessing.RXSpecificationsCollection();
        /// <summary>
        /// These lists are rebuilt by FillRxSpecs: cdRxSpecs for lasers matching
        /// CDMeasureWavelength, pmdRxSpecs for PmdMeasureWavelength, and cdFiberEndRxSpecs for
        /// pulses of the fiber-end laser whose width also occurs in cdRxSpecs.
        /// </summary>
        private readonly Ralsanex.Seda.SignalProcessing.RXSpecificationsCollection pmdRxSpecs =
            new Ralsanex.Seda.SignalProcessing.RXSpecificationsCollection();
        private readonly Ralsanex.Seda.SignalProcessing.RXSpecificationsCollection cdFiberEndRxSpecs =
            new Ralsanex.Seda.SignalProcessing.RXSpecificationsCollection();
        /// <summary>
        /// Set when a fiber-end acquisition is configured and passed to the CD and PMD sequence
        /// computations; reset to null when the calibration is replaced, because it was derived
        /// from the old one.
        /// </summary>
        private Ralsanex.Seda.SignalProcessing.RXSpecifications fiberEndRxSpecs;
        private Ralsanex.Seda.SignalProcessing.RXSpecifications preciseFiberEndRxSpecs;
        /// <summary>
        /// When true, GetRxSpec stores NaN as the relative gain; FillRxSpecs sets it after checking
        /// the CD gains.
        /// </summary>
        private bool rxSpecsNotValid = false;
        /// <summary>
        /// Wavelength used for a fiber-end acquisition when no fiberCheckWavelengths list is set.
        /// </summary>
        private double fiberEndWavelength = CDFiberEndWavelength;
        /// <summary>
        /// Together with otdrAcquisitionWavelength, remembers the OTDR wavelength in use before the
        /// first fiber-end acquisition changed it; the flag stops later fiber-end acquisitions from
        /// overwriting the saved value.
        /// </summary>
        private bool changedOtdrAcquisitionWavelengthForFiberEnd = false;
        private double otdrAcquisitionWavelength = 0;
        /// <summary>
        /// Wavelength the module reported right after the last fiber-end change, read back rather
        /// than taken from the request.
        /// </summary>
        private double lastChangedOtdrAcquisitionWavelengthForFiberEnd = 0;
        /// <summary>
        /// When not null, StartFiberEndAcquisition takes its wavelength from this array at
        /// currentIndexFiberCheckWavelength, which must then be a valid index.
        /// </summary>
        private double[] fiberCheckWavelengths;
        private int currentIndexFiberCheckWavelength;
        private bool lowInjectionLevel = false;

        /// <summary>
        /// Exposed through ManualFiberEndEventSelection and ManualFiberEndEvents without locking.
        /// </summary>
        private bool manualFiberEndEventSelection = false;
        private SinglePulseTrace manualFiberEndTrace;
        private CDFiberEnd manualCDFiberEnd;
        private PhysicalEventCollection manualFiberEndEvents;

        /// <summary>
        /// Created by RegisterEvents; UnregisterEvents needs the same instance to detach the same
        /// handler delegates.
        /// </summary>
        private WeakComEvents weakComEvents;

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the three-argument constructor with null as the last argument.
        /// </summary>
        public Instrument5700(object address, Context context)
            : this(address, context, null)
        {
        }

        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Releases the controller link under SyncRoot and then lockModuleDispose, the same order
        /// the other members use, so a caller holding SyncRoot cannot deadlock against it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    lock (SyncRoot)
                    {
                        // Stops the event queue first so no queued callback event is raised
                        // against a half-disposed instrument.
                        asyncEvents.Dispose();
                        lock (lockModuleDispose)
                        {
                            if (module != null)
                            {
                                // Events are detached while the controller reference still exists;
                                // nulling module makes State report Disposed afterwards.
                                UnregisterEvents(module);
                                module = null;
                                module5700 = null;
                            }

                            if (moduleFinalizer != null)
                            {
                                moduleFinalizer.Dispose();
                            }
                        }
                    }
                }
            }
            finally
            {
                // In finally so the base class is disposed even if detaching events or the
                // finalizer throws.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Module and configuration

        /// <summary>
        /// Fixed name of the command definition file for this instrument.
        /// </summary>
        public string ScpiCommandFileName
        {
            get { return "Cmd5700.xml"; }
        }

        /// <summary>
        /// Forwards a power notification to the controller if it implements IPowerBroadcast; a
        /// nonzero reply vetoes the change (false), while a controller without the interface, or a
        /// zero reply, allows it.
        /// </summary>
        private static bool CallIPowerBroacast(object obj, PowerBroadcastStatus powerStatus)
        {
            IPowerBroadcast powerManager = obj as IPowerBroadcast;
            if (powerManager != null)
            {
                int ret = powerManager.PowerBroadcast(((int)powerStatus), 0);
                if (ret != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Delegate type used by OnPowerEvent to run CallIPowerBroacast through BeginInvoke.
        /// </summary>
        private delegate bool CallIPowerBroacastFunc(object obj, PowerBroadcastStatus powerStatus);

        /// <summary>
        /// Only the battery-minute and critical battery-minute notifications are requested from the
        /// base class.
        /// </summary>
        protected override PowerNotificationTypes PowerNotificationTypes
        {
            get
            {
                return
                    PowerNotificationTypes.OnBatteryMinute |
                    PowerNotificationTypes.OnBatteryMinuteCritical;
            }
        }

        /// <summary>
        /// Asks the controller first and returns false at once if it vetoes; otherwise a standby
        /// request also flags fiber-end work to stop before the base handling runs.
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            CallIPowerBroacastFunc powerEventDelegate = new CallIPowerBroacastFunc(CallIPowerBroacast);
            // The call runs on a thread-pool thread, and EndInvoke blocks until it finishes, so
            // the result is known before continuing.
            IAsyncResult asyncResult = powerEventDelegate.BeginInvoke(module, powerStatus, null, null);
            bool canContinue = powerEventDelegate.EndInvoke(asyncResult);
            if (!canContinue)
            {
                return canContinue;
            }

            if (powerStatus == PowerBroadcastStatus.Standby)
            {
                stopFiberEnd = true;
            }

            return base.OnPowerEvent(powerStatus);
        }

        /// <summary>
        /// Rebuilds the three RX specification lists from the calibration EEPROM in two passes over
        /// the pulsors, then fills the PMD second-APD gains and decides whether the relative gains
        /// can be trusted. Called whenever the calibration is replaced; each COM object obtained
        /// while walking the EEPROM is released with FinalReleaseComObject once read.
        /// </summary>
        private void FillRxSpecs()
        {
            cdRxSpecs.Clear();
            pmdRxSpecs.Clear();
            cdFiberEndRxSpecs.Clear();
            // Reset first so GetRxSpec stores the module's real relative gains during the passes
            // below.
            rxSpecsNotValid = false;

            IEepromCalibration100 calibration = (IEepromCalibration100)module5700.Calibration;
            Ralsanex.Otdr.Module7000D.Interop.IEepromTxSection eepromTxSection = calibration.TxSection;
            Ralsanex.Otdr.Module7000D.Interop.IEepromPulsorCollection pulsorCollection = eepromTxSection.PulsorList;
            // First pass: for lasers matching the CD or PMD wavelength, every pulse and gain-mode
            // pair becomes one RX specification in the matching list; other lasers are skipped but
            // still released.
            for (int index1 = 0; index1 < pulsorCollection.Count; ++index1)
            {
                Ralsanex.Otdr.Module7000D.Interop.IEepromPulsor pulsor = pulsorCollection[index1];
                IEepromLaser100 laser = (IEepromLaser100)pulsor.Laser;
                if (laser != null)
                {
                    RXSpecificationsCollection rxSpecsCollection = null;
                    if (Math.Abs(laser.NominalWavelength - CDMeasureWavelength) < WavelengthMatchEpsilon)
                    {
                        rxSpecsCollection = cdRxSpecs;
                    }
                    else if (Math.Abs(laser.NominalWavelength - PmdMeasureWavelength) < WavelengthMatchEpsilon)
                    {
                        rxSpecsCollection = pmdRxSpecs;
                    }
                    if (rxSpecsCollection != null)
                    {
                        Ralsanex.Otdr.Module7000D.Interop.IEepromPulseCollection pulseCollection = laser.Pulses;
                        for (int index2 = 0; index2 < pulseCollection.Count; ++index2)
                        {
                            IEepromPulse100 pulse = (IEepromPulse100)pulseCollection[index2];
                            Ralsanex.Otdr.Module7000D.Interop.IEepromRxGainModeCollection gainModeCollection = pulse.RxGainModeList;
                            for (int index3 = 0; index3 < gainModeCollection.Count; ++index3)
                            {
                                Ralsanex.Otdr.Module7000D.Interop.IEepromRxGainMode3 gainMode = (Ralsanex.Otdr.Module7000D.Interop.IEepromRxGainMode3)gainModeCollection[index3];
                                Ralsanex.Seda.SignalProcessing.RXSpecifications rxSpec = GetRxSpec(laser.NominalWavelength, pulse.Width, (int)gainMode.GainMode);
                                rxSpecsCollection.Add(rxSpec);
                                Marshal.FinalReleaseComObject(gainMode);
                            }
                            Marshal.FinalReleaseComObject(gainModeCollection);
                            Marshal.FinalReleaseComObject(pulse);
                        }
                        Marshal.FinalReleaseComObject(pulseCollection);
                    }
                    Marshal.FinalReleaseComObject(laser);
                }
                Marshal.FinalReleaseComObject(pulsor);
            }

            // Second pass, which needs cdRxSpecs complete: only the fiber-end laser is used, and
            // only its pulses whose width matches a CD pulse, so a fiber-end pulse with no CD
            // counterpart gets no entry.
            for (int index1 = 0; index1 < pulsorCollection.Count; ++index1)
            {
                Ralsanex.Otdr.Module7000D.Interop.IEepromPulsor pulsor = pulsorCollection[index1];
                IEepromLaser100 laser = (IEepromLaser100)pulsor.Laser;
                if (laser != null && Math.Abs(laser.NominalWavelength - CDFiberEndWavelength) < WavelengthMatchEpsilon)
                {
                    Ralsanex.Otdr.Module7000D.Interop.IEepromPulseCollection pulseCollection = laser.Pulses;
                    for (int index2 = 0; index2 < pulseCollection.Count; ++index2)
                    {
                        IEepromPulse100 pulse = (IEepromPulse100)pulseCollection[index2];
                        bool foundPulse = false;
                        // Linear search; the pulse is accepted on the first CD entry whose width
                        // is within PulseMatchEpsilon.
                        foreach (Ralsanex.Seda.SignalProcessing.RXSpecifications rxSpec in cdRxSpecs)
                        {
                            if (Math.Abs(pulse.Width - rxSpec.Pulse) < PulseMatchEpsilon)
                            {
                                foundPulse = true;
                                break;
                            }
                        }
                        if (!foundPulse)
                        {
                            Marshal.FinalReleaseComObject(pulse);
                            continue;
                        }

                        Ralsanex.Otdr.Module7000D.Interop.IEepromRxGainModeCollection gainModeCollection = pulse.RxGainModeList;
                        for (int index3 = 0; index3 < gainModeCollection.Count; ++index3)
                        {
                            Ralsanex.Otdr.Module7000D.Interop.IEepromRxGainMode3 gainMode = (Ralsanex.Otdr.Module7000D.Interop.IEepromRxGainMode3)gainModeCollection[index3];
                            Ralsanex.Seda.SignalProcessing.RXSpecifications rxSpec = GetRxSpec(laser.NominalWavelength, pulse.Width, (int)gainMode.GainMode);
                            cdFiberEndRxSpecs.Add(rxSpec);
                            Marshal.FinalReleaseComObject(gainMode);
                        }
                        Marshal.FinalReleaseComObject(gainModeCollection);

                        Marshal.FinalReleaseComObject(pulse);
                    }
                    Marshal.FinalReleaseComObject(pulseCollection);
                }
                if (laser != null)
                {
                    Marshal.FinalReleaseComObject(laser);
                }
                Marshal.FinalReleaseComObject(pulsor);
            }

            Marshal.FinalReleaseComObject(pulsorCollection);
            Marshal.FinalReleaseComObject(eepromTxSection);
            Marshal.FinalReleaseComObject(calibration);

            // Each PMD entry also gets the relative gain measured at the second APD wavelength for
            // the same pulse and gain mode.
            foreach (RXSpecifications rxSpecPy in pmdRxSpecs)
            {
                RXSpecifications rxSpecPx =
                    GetRxSpec(PmdMeasureSecondApdWavelength, rxSpecPy.Pulse, rxSpecPy.GainMode);
                rxSpecPy.RelativeGain2 = rxSpecPx.RelativeGain;
            }

            // Specs are judged invalid only if every CD relative gain is exactly 0; one NaN or
            // nonzero gain keeps them valid. An empty cdRxSpecs leaves the flag true, so all gains
            // become NaN.
            rxSpecsNotValid = true;
            foreach (RXSpecifications rxSpec in cdRxSpecs)
            {
                if (double.IsNaN(rxSpec.RelativeGain) || (rxSpec.RelativeGain != 0))
                {
                    rxSpecsNotValid = false;
                }
            }
            // All three lists are blanked together, and the flag stays set so later GetRxSpec
            // calls, such as the fiber-end ones, also return NaN gains.
            if (rxSpecsNotValid)
            {
                foreach (RXSpecifications rxSpec in cdRxSpecs)
                {
                    rxSpec.RelativeGain = double.NaN;
                }

                foreach (RXSpecifications rxSpec in pmdRxSpecs)
                {
                    rxSpec.RelativeGain = double.NaN;
                }

                foreach (RXSpecifications rxSpec in cdFiberEndRxSpecs)
                {
                    rxSpec.RelativeGain = double.NaN;
                }
            }
        }

        /// <summary>
        /// Copies the delegate under SyncRoot and invokes it outside the lock, so a handler may
        /// subscribe, unsubscribe or call back into the instrument without deadlocking.
        /// </summary>
        protected override void OnAsyncError(AsyncErrorEventArgs e)
        {
            EventHandler asyncError2 = null;
            lock (SyncRoot)
            {
                asyncError2 = this.asyncError2;
            }
            if (asyncError2 != null)
            {
                asyncError2(this, e);
            }
            base.OnAsyncError(e);
        }

        public Exception LastAsyncError
        {
            get
            {
                lock (SyncRoot)
                {
                    return lastAsyncError;
                }
            }
        }

        /// <summary>
        /// Get returns a clone so callers cannot change the stored configuration; set is refused
        /// while the module is measuring or not loaded.
        /// </summary>
        public override Ralsanex.Kernos.Instrument.Configuration CurrentConfiguration
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return currentConfig == null ? null : (Configuration)currentConfig.Clone();
                }
            }
            set
            {
                lock (this.SyncRoot)
                {
                    ValidateStateBusy();
                    // The value is cloned before being applied, so the caller's object is never
                    // changed by the values read back.
                    Configuration5700 config = (Configuration5700)((Configuration5700)value).Clone();
                    // Errors are thrown here rather than logged; ApplyConfiguration overwrites the
                    // clone with the values the module actually accepted.
                    ApplyConfiguration(config, true);
                    // Only reached if applying succeeded, so currentConfig keeps its previous
                    // value when applying throws.
                    currentConfig = config;
                }
            }
        }

        /// <summary>
        /// Null until the default configuration has been read; State relies on that to report
        /// Initializing.
        /// </summary>
        public override Ralsanex.Kernos.Instrument.Configuration DefaultConfiguration
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return defaultConfig == null ? null : (Configuration)defaultConfig.Clone();
                }
            }
        }

        /// <summary>
        /// Derives the public state from the controller, taking only lockModuleDispose so it can be
        /// polled while another thread holds SyncRoot.
        /// </summary>
        public override State State
        {
            get
            {
                lock (lockModuleDispose)
                {
                    if (module == null)
                    {
                        return State.Disposed;
                    }

                    // A running CD or PMD sequence reports Measuring before the module state is
                    // consulted, covering the gaps between its acquisitions when the module itself
                    // is idle.
                    if ((cdMeasureSequence != CDMeasureSequence.None) || (pmdMeasureSequence != PmdMeasureSequence.None))
                    {
                        return State.Measuring;
                    }

                    EModuleState moduleState = module.State;
                    switch (moduleState)
                    {
                        case EModuleState.moduleMeasuring:
                            return State.Measuring;
                        // An unloaded module is Initializing only while initialization is flagged,
                        // otherwise NotPresent.
                        case EModuleState.moduleUnloaded:
                            if (initializationInProgress)
                            {
                                return State.Initializing;
                            }
                            return State.NotPresent;
                        case EModuleState.moduleUnplugged:
                            return State.Disposed;
                        case EModuleState.moduleStopped:
                            return State.Initializing;
                        // Standby maps to Initializing until the default configuration exists,
                        // then to Measuring if instrumentBusy is set, otherwise to Ready.
                        case EModuleState.moduleStandby:
                            if (defaultConfig == null)
                            {
                                return State.Initializing;
                            }
                            if (instrumentBusy)
                            {
                                return State.Measuring;
                            }
                            return State.Ready;
                        default:
                            return State.Unknown;
                    }
                } // lock
            } // state
        }

        /// <summary>
        /// Polls State every millisecond until it is Ready or NotPresent, and throws
        /// TimeoutException once more than timeout seconds have passed. With timeout 0 and a busy
        /// instrument it throws on the first or second check; a recorded async error is rethrown
        /// afterwards even when the wait succeeded.
        /// </summary>
        public void WaitForReady([Unit(Unit.s)] double timeout)
        {
            if (timeout < 0)
            {
                throw new ArgumentOutOfRangeException("timeout");
            }

            switch (State)
            {
                case Ralsanex.Kernos.Instrument.State.Ready:
                case Ralsanex.Kernos.Instrument.State.NotPresent:
                    break;

                default:
                    {
                        TimeSpan maximumDuration = TimeSpan.FromSeconds(timeout);
                        DateTime startTime = DateTime.UtcNow;
                        for (State state = State;
                            (state != Ralsanex.Kernos.Instrument.State.Ready) && (state != Ralsanex.Kernos.Instrument.State.NotPresent);
                            state = State)
                        {
                            if ((DateTime.UtcNow - startTime) > maximumDuration)
                            {
                                throw new TimeoutException();
                            }
                            Thread.Sleep(1);
                        }
                        break;
                    }
            }

            Exception asyncError = LastAsyncError;
            if (asyncError != null)
            {
                throw new WaitForReadyException(null, asyncError);
            }
        }

        /// <summary>
        /// Returns a clone of the manifest, marshalled to COM callers as IDispatch.
        /// </summary>
        public override object ModuleManifest
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get
            {
                lock (this.SyncRoot)
                {
                    return moduleManifest.Clone();
                }
            }
        }

        /// <summary>
        /// The controller reports a single firmware string, returned as a one-element array.
        /// </summary>
        public override string[] FirmwareVersions
        {
            get
            {
                lock (this.SyncRoot)
                {
                    string[] ret = new string[1];
                    ret[0] = module.FirmwareVersion;
                    return ret;
                }
            }
        }
        #endregion

        #region COM Interop

        /// <summary>
        /// Hands out the raw controller object; it becomes null after Dispose.
        /// </summary>
        public object ModuleController
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get
            {
                lock (this.SyncRoot)
                {
                    return module;
                }
            }
        }

        /// <summary>
        /// Get needs a loaded module; set is refused while measuring.
        /// </summary>
        public object CalibrationEeprom
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateState();
                    return module5700.Calibration;
                }
            }

            [param: MarshalAs(UnmanagedType.IDispatch)]
            set
            {
                lock (this.SyncRoot)
                {
                    ValidateStateBusy();
                    module5700.Calibration = (IEepromCalibration)value;
                    // The RX lists and the cached fiber-end specs depend on the calibration, so
                    // they are rebuilt or cleared right after it changes.
                    FillRxSpecs();
                    fiberEndRxSpecs = null;
                    preciseFiberEndRxSpecs = null;
                }
            }
        }
        #endregion

        #region Acquisition data

        /// <summary>
        /// Only the read of the COM trace happens under SyncRoot; the conversion and the stamping
        /// with this assembly's version run outside the lock.
        /// </summary>
        public Trace Trace
        {
            get
            {
                ITrace otdrTrace;
                lock (this.SyncRoot)
                {
                    IAcquisitionResults2 acquisitionResullts = (IAcquisitionResults2)module;
                    otdrTrace = acquisitionResullts.Trace;
                }
                Trace trace = ConvertOtdrData.Convert(otdrTrace);
                trace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
                return trace;
            }
        }

        /// <summary>
        /// Same as Trace but reads the controller's variant without summed-acquisition samples.
        /// </summary>
        public Trace TraceWithoutSummedAcquisitionsSamples
        {
            get
            {
                ITrace otdrTrace;
                lock (this.SyncRoot)
                {
                    IAcquisitionResults2 acquisitionResullts = (IAcquisitionResults2)module;
                    otdrTrace = acquisitionResullts.TraceWithoutSummedAcquisitionsSamples;
                }
                Trace trace = ConvertOtdrData.Convert(otdrTrace);
                trace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
                return trace;
            }
        }

        /// <summary>
        /// Plain field access without locking.
        /// </summary>
        public bool ManualFiberEndEventSelection
        {
            get
            {
                return manualFiberEndEventSelection;
            }

            set
            {
                manualFiberEndEventSelection = value;
            }
        }

        /// <summary>
        /// Returns the stored collection itself, not a copy.
        /// </summary>
        public PhysicalEventCollection ManualFiberEndEvents
        {
            get
            {
                return manualFiberEndEvents;
            }
        }

        /// <summary>
        /// Reads the laser enable flag, so it reflects whether the source is on.
        /// </summary>
        public bool SourceModeEnabled
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateState();
                    ILaser laser = (ILaser)module;
                    return laser.Enable;
                }
            }
        }

        /// <summary>
        /// Marks running CD or PMD sequences as stopping, stops the module acquisition and releases
        /// pending scan steps under SyncRoot, then waits outside the lock up to 15 s for Ready or
        /// NotPresent. COMExceptions are converted; a TimeoutException from the wait passes through
        /// as is.
        /// </summary>
        public void Stop()
        {
            try
            {
                lock (this.SyncRoot)
                {
                    ValidateState();
                    // Sequence states become Stop rather than None so the sequence handlers see
                    // the request when the controller reports completion.
                    if (cdMeasureSequence != CDMeasureSequence.None)
                    {
                        cdMeasureSequence = CDMeasureSequence.Stop;
                    }
                    if (pmdMeasureSequence != PmdMeasureSequence.None)
                    {
                        pmdMeasureSequence = PmdMeasureSequence.Stop;
                    }
                    IAcquisitionControl acquisitionControl = (IAcquisitionControl)module;
                    acquisitionControl.Stop();
                    ClearPmdScanSteps();
                }

                // The wait runs after SyncRoot is released, because the controller callbacks that
                // finish the sequences need that lock.
                switch (State)
                {
                    case Ralsanex.Kernos.Instrument.State.Ready:
                    case Ralsanex.Kernos.Instrument.State.NotPresent:
                        break;

                    default:
                        {
                            TimeSpan maximumDuration = TimeSpan.FromSeconds(15);
                            DateTime startTime = DateTime.UtcNow;
                            for (State state = State;
                                (state != Ralsanex.Kernos.Instrument.State.Ready) && (state != Ralsanex.Kernos.Instrument.State.NotPresent);
                                state = State)
                            {
                                if ((DateTime.UtcNow - startTime) > maximumDuration)
                                {
                                    throw new TimeoutException();
                                }
                                Thread.Sleep(1);
                            }
                            break;
                        }
                }
            }
            catch (COMException ex)
            {
                throw ConvertCOMException(ex);
            }
        }
        #endregion

        #region Configuration

        /// <summary>
        /// Wavelengths the acquisition configuration supports; allowed while the module is
        /// initializing.
        /// </summary>
        [Unit(Unit.m)]
        public double[] Wavelengths
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateStateInit();
                    IAcquisitionConfig acquisitionConfig = (IAcquisitionConfig)module;
                    return acquisitionConfig.Wavelengths;
                }
            }
        }

        /// <summary>
        /// Pulse widths the module accepts for the given wavelength and range.
        /// </summary>
        [return: Unit(Unit.s)]
        public double[] ValidPulses([Unit(Unit.m)] double wavelength, [Unit(Unit.m)] double range)
        {
            lock (this.SyncRoot)
            {
                ValidateStateInit();
                IAcquisitionConfig acquisitionConfig = (IAcquisitionConfig)module;
                return acquisitionConfig.ValidPulses(wavelength, range);
            }
        }

        /// <summary>
        /// Narrows the module's lower limit by 0.5 nm, so a reported 1.5200e-6 m becomes 1.5205e-6
        /// m.
        /// </summary>
        [Unit(Unit.m)]
        public double MinimumWavelength
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateStateInit();
                    return module5700.MinimumWavelength + 0.5e-9;
                }
            }
        }

        /// <summary>
        /// Narrows the module's upper limit by 0.5 nm in the same way.
        /// </summary>
        [Unit(Unit.m)]
        public double MaximumWavelength
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateStateInit();
                    return module5700.MaximumWavelength - 0.5e-9;
                }
            }
        }

        /// <summary>
        /// Frequency is inverse to wavelength, so the minimum frequency comes from
        /// MaximumWavelength and the maximum from MinimumWavelength.
        /// </summary>
        [Unit(Unit.Hz)]
        public double MinimumFrequency
        {
            get
            {
                return Convert.ToUnit(MaximumWavelength, Unit.m, Unit.Hz);
            }
        }

        [Unit(Unit.Hz)]
        public double MaximumFrequency
        {
            get
            {
                return Convert.ToUnit(MinimumWavelength, Unit.m, Unit.Hz);
            }
        }

        /// <summary>
        /// Unlike MinimumWavelength and MaximumWavelength, these limits are passed through without
        /// the 0.5 nm margin.
        /// </summary>
        [Unit(Unit.m)]
        public double MinimumWavelengthSuitableForMeasurement
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateStateInit();
                    return module5700.MinimumWavelengthSuitableForMeasurement;
                }
            }
        }

        [Unit(Unit.m)]
        public double MaximumWavelengthSuitableForMeasurement
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateStateInit();
                    return module5700.MaximumWavelengthSuitableForMeasurement;
                }
            }
        }

        [Unit(Unit.Hz)]
        public double MinimumFrequencySuitableForMeasurement
        {
            get
            {
                return Convert.ToUnit(MaximumWavelengthSuitableForMeasurement, Unit.m, Unit.Hz);
            }
        }

        [Unit(Unit.Hz)]
        public double MaximumFrequencySuitableForMeasurement
        {
            get
            {
                return Convert.ToUnit(MinimumWavelengthSuitableForMeasurement, Unit.m, Unit.Hz);
            }
        }

        /// <summary>
        /// The controller reports whole seconds; the TimeSpan constructor turns, for example, 75
        /// into 1 min 15 s.
        /// </summary>
        public TimeSpan AcquisitionTimeElapsed
        {
            get
            {
                lock (lockModuleDispose)
                {
                    if (module == null)
                    {
                        throw new ObjectDisposedException(this.GetType().FullName);
                    }

                    IStatus status = (IStatus)module;
                    return new TimeSpan(0, 0, status.TimeElapsed);
                }
            }
        }

        /// <summary>
        /// Same conversion as AcquisitionTimeElapsed, applied to the remaining time.
        /// </summary>
        public TimeSpan AcquisitionTimeRemaining
        {
            get
            {
                lock (lockModuleDispose)
                {
                    if (module == null)
                    {
                        throw new ObjectDisposedException(this.GetType().FullName);
                    }

                    IStatus status = (IStatus)module;
                    return new TimeSpan(0, 0, status.TimeRemaining);
                }
            }
        }
        #endregion

        #region Acquisition events

        /// <summary>
        /// Every public event here keeps its delegate in a private field and changes it only under
        /// SyncRoot, matching the On methods that read it.
        /// </summary>
        public event EventHandler OtdrAcquisitionStarted
        {
            add
            {
                lock (SyncRoot)
                {
                    otdrAcquisitionStarted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    otdrAcquisitionStarted -= value;
                }
            }
        }

        /// <summary>
        /// Each On method takes a snapshot of the handler under SyncRoot and invokes it outside the
        /// lock, so a handler may call back into the instrument.
        /// </summary>
        protected virtual void OnOtdrAcquisitionStarted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = otdrAcquisitionStarted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// OTDR acquisition events are suppressed while a CD or PMD sequence runs, because those
        /// sequences drive the module's acquisitions themselves.
        /// </summary>
        private void Controller_AcquisitionStarted()
        {
            lock (this.SyncRoot)
            {
                if ((cdMeasureSequence == CDMeasureSequence.None) && (pmdMeasureSequence == PmdMeasureSequence.None))
                {
                    asyncEvents.Add(OnOtdrAcquisitionStarted, EventArgs.Empty);
                }
            }
        }

        public event EventHandler OtdrAcquisitionReady
        {
            add
            {
                lock (SyncRoot)
                {
                    otdrAcquisitionReady += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    otdrAcquisitionReady -= value;
                }
            }
        }

        protected virtual void OnOtdrAcquisitionReady(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = otdrAcquisitionReady;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Queued like AcquisitionStarted, with an extra flag passed to the queue.
        /// </summary>
        private void Controller_AcquisitionIsReady()
        {
            lock (this.SyncRoot)
            {
                if ((cdMeasureSequence == CDMeasureSequence.None) && (pmdMeasureSequence == PmdMeasureSequence.None))
                {
                    asyncEvents.Add(OnOtdrAcquisitionReady, EventArgs.Empty, true);
                }
            }
        }

        public event EventHandler OtdrAcquisitionCompleted
        {
            add
            {
                lock (SyncRoot)
                {
                    otdrAcquisitionCompleted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    otdrAcquisitionCompleted -= value;
                }
            }
        }

        protected virtual void OnOtdrAcquisitionCompleted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = otdrAcquisitionCompleted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler LiveFiberDetected
        {
            add
            {
                lock (SyncRoot)
                {
                    liveFiberDetected += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    liveFiberDetected -= value;
                }
            }
        }

        protected virtual void OnLiveFiberDetected(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = liveFiberDetected;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler FiberCheckStarted
        {
            add
            {
                lock (SyncRoot)
                {
                    fiberCheckStarted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    fiberCheckStarted -= value;
                }
            }
        }

        protected virtual void OnFiberCheckStarted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = fiberCheckStarted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raised through OnFiberLengthEstimated; FiberLengthFound below carries its result in
        /// FiberLengthFoundEventArgs.
        /// </summary>
        public event EventHandler FiberLengthEstimated
        {
            add
            {
                lock (SyncRoot)
                {
                    fiberLengthEstimated += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    fiberLengthEstimated -= value;
                }
            }
        }

        public event EventHandler<FiberLengthFoundEventArgs> FiberLengthFound
        {
            add
            {
                lock (SyncRoot)
                {
                    fiberLengthFound += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    fiberLengthFound -= value;
                }
            }
        }

        protected virtual void OnFiberLengthEstimated(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = fiberLengthEstimated;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnFiberLengthFound(FiberLengthFoundEventArgs e)
        {
            EventHandler<FiberLengthFoundEventArgs> handler;
            lock (SyncRoot)
            {
                handler = fiberLengthFound;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler FiberCheckCompleted
        {
            add
            {
                lock (SyncRoot)
                {
                    fiberCheckCompleted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    fiberCheckCompleted -= value;
                }
            }
        }

        protected virtual void OnFiberCheckCompleted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = fiberCheckCompleted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region CD measure

        /// <summary>
        /// During a measurement a clone is returned so the caller sees a stable snapshot;
        /// afterwards the stored object itself is returned, or null when no measurement exists.
        /// </summary>
        public SingleEndedCD CDMeasureResults
        {
            get
            {
                lock (this.SyncRoot)
                {
                    if (IsCDMeasureInProgress)
                    {
                        return singleEndedCD == null ? null : (SingleEndedCD)singleEndedCD.Clone();
                    }
                    return singleEndedCD;
                }
            }
        }

        /// <summary>
        /// True from the start of a CD sequence until its state returns to None, including while it
        /// is stopping.
        /// </summary>
        public bool IsCDMeasureInProgress
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return cdMeasureSequence != CDMeasureSequence.None;
                }
            }
        }

        public event EventHandler CDMeasureStarted
        {
            add
            {
                lock (SyncRoot)
                {
                    cdMeasureStarted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    cdMeasureStarted -= value;
                }
            }
        }

        protected virtual void OnCDMeasureStarted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = cdMeasureStarted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler CDMeasureStepCompleted
        {
            add
            {
                lock (SyncRoot)
                {
                    cdMeasureStepCompleted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    cdMeasureStepCompleted -= value;
                }
            }
        }

        protected virtual void OnCDMeasureStepCompleted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = cdMeasureStepCompleted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<CDMeasureCompletedEventArgs> CDMeasureCompleted
        {
            add
            {
                lock (SyncRoot)
                {
                    cdMeasureCompleted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    cdMeasureCompleted -= value;
                }
            }
        }

        protected virtual void OnCDMeasureCompleted(CDMeasureCompletedEventArgs e)
        {
            EventHandler<CDMeasureCompletedEventArgs> handler;
            lock (SyncRoot)
            {
                handler = cdMeasureCompleted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Start CD measure sequence

        /// <summary>
        /// Computes the CD wavelength steps from the current results and RX specs, copies range,
        /// pulse and gain into singleEndedCD, programs the module and starts the multi-acquisition.
        /// Needs singleEndedCD with a fiber characteristic and currentConfig to be set; the state
        /// becomes CDMeasure only after the start succeeded.
        /// </summary>
        private void CDMeasureSequenceStart()
        {
            CDAcquisitionSequence cdAcquisitionSequence = new CDAcquisitionSequence();
            cdAcquisitionSequence.AdjustWavelengthRange = currentConfig.AdjustWavelengthRange;
            SingleEndedCD cdMeasure = cdAcquisitionSequence.ComputeSequence(singleEndedCD, cdRxSpecs, fiberEndRxSpecs,
                preciseFiberEndRxSpecs, currentConfig.CDMeasure.NumberOfPoints);
            singleEndedCD.AcquisitionRangeFirstWavelength = cdMeasure.AcquisitionRangeFirstWavelength;
            singleEndedCD.AcquisitionRangeLastWavelength = cdMeasure.AcquisitionRangeLastWavelength;
            singleEndedCD.Pulse = cdMeasure.Pulse;
            singleEndedCD.GainMode = cdMeasure.GainMode;
            // Steps are programmed in reverse order of CDAcquisitionDatas.
            MultiAcquisitionStepCollection multiAcquisitionStepCollection = GetStepsForCD(cdMeasure, true);
            module5700.MultiAcquisitionSteps = multiAcquisitionStepCollection;
            // The step collection is released here, right after it has been handed to the module.
            Marshal.FinalReleaseComObject(multiAcquisitionStepCollection);
            module5700.MultiAcquisitionWavelength = CDMeasureWavelength;
            module5700.MultiAcquisitionPulse = singleEndedCD.Pulse;
            // The range is the time-of-flight span converted to distance; the offset is the range
            // start converted the same way and clamped at 0, so a negative start begins at the
            // connector.
            module5700.MultiAcquisitionRange = singleEndedCD.PhysicalFiberCharacteristic.ConvertTimeOfFlightToDistance(cdMeasure.RangeEnd - cdMeasure.RangeStart);
            double rangeOffset = singleEndedCD.PhysicalFiberCharacteristic.ConvertTimeOfFlightToDistance(cdMeasure.RangeStart);
            module5700.MultiAcquisitionAcquisitionOffset = Math.Max(0, rangeOffset);
            module5700.MultiAcquisitionGainMode = singleEndedCD.GainMode;
            module5700.MultiAcquisitionNumberOfPhases = singleEndedCD.NumberOfPhases;
            module5700.MultiAcquisitionNumberOfAddedSamples = singleEndedCD.NumberOfAddedSamplesDecimation;
            module5700.MultiAcquisitionWaitTimeOtherSteps = 0;
            module5700.MultiAcquisitionStart();
            cdMeasureSequence = CDMeasureSequence.CDMeasure;
        }

        /// <summary>
        /// Drains multiAcqCompletedSteps in FIFO order into singleEndedCD: the first entry of a
        /// measurement also fills the shared acquisition fields, and every entry becomes one
        /// CDAcquisitionData. Each COM entry is released and removed as it is consumed.
        /// </summary>
        private void UpdateCDMeasure()
        {
            while (multiAcqCompletedSteps.Count > 0)
            {
                IAcquisitionData4 acqData = multiAcqCompletedSteps[0];
                // An empty CDAcquisitionDatas marks the first data of this measurement, so the
                // shared fields are written once.
                if (singleEndedCD.CDAcquisitionDatas.Count == 0)
                {
                    singleEndedCD.Bandwidth = acqData.Bandwidth;
                    singleEndedCD.BaseClockPeriod = acqData.BaseClockPeriod;
                    singleEndedCD.BaseSumBits = acqData.BaseSumBits;
                    singleEndedCD.GainMode = (int)acqData.GainMode;
                    singleEndedCD.InternalModuleReflection = acqData.InternalModuleReflection;
                    singleEndedCD.NormalizationExponent = acqData.NormalizationExponent;
                    singleEndedCD.NumberOfAddedSamplesDecimation = acqData.NumberOfAddedSamplesDecimation;
                    singleEndedCD.NumberOfPhases = acqData.NumberOfPhases;
                    // The nominal wavelength is set to 1.55e-6 m whatever the step wavelengths
                    // are; each step keeps its exact wavelength in its own CDAcquisitionData.
                    singleEndedCD.Wavelength = 1.55e-6;
                    // The fiber code comes from the first fiber-check acquisition's first
                    // characteristic when there is one, otherwise standard single-mode fiber is
                    // assumed.
                    if (singleEndedCD.FiberCheckAcquisitions.Count > 0)
                    {
                        FiberCode fiberCode;
                        if (singleEndedCD.FiberCheckAcquisitions[0].PhysicalFiberCharacteristics.Count > 0)
                        {
                            fiberCode =
                                singleEndedCD.FiberCheckAcquisitions[0].PhysicalFiberCharacteristics[0].FiberCode;
                        }
                        else
                        {
                            fiberCode = FiberCode.SingleModeStandardFiber;
                        }
                        singleEndedCD.PhysicalFiberCharacteristic =
                            new PhysicalFiberCharacteristics(singleEndedCD.Wavelength, fiberCode);
                    }
                    else
                    {
                        singleEndedCD.PhysicalFiberCharacteristic =
                            new PhysicalFiberCharacteristics(singleEndedCD.Wavelength, FiberCode.SingleModeStandardFiber);
                    }
                    singleEndedCD.PulseSamplingDelay = acqData.PulseSamplingDelay;
                    singleEndedCD.Pulse = acqData.NominalPulseWidth;
                    singleEndedCD.RangeStart = acqData.RangeStart;
                    singleEndedCD.RangeEnd = acqData.RangeEnd;
                    singleEndedCD.RepetitionPeriod = acqData.RepetitionPeriod;
                    singleEndedCD.TimeFromLaserToOutputConnector = acqData.TimeFromLaserToOutputConnector;
                    singleEndedCD.TimeToOutputConnector = acqData.TimeToOutputConnector;
                    singleEndedCD.TypicalApdGain = acqData.TypicalApdGain;
                    singleEndedCD.TypicalAnalogGain = acqData.TypicalAnalogGain;
                }
                CDAcquisitionData cdAcqData = new CDAcquisitionData();
                cdAcqData.ExpectedInjectionLinear = acqData.ExpectedInjectionLinear;
                cdAcqData.NumberOfAverages = acqData.NumberOfAverages;
                cdAcqData.SaturationLevelLinear = acqData.SaturationLevelLinear;
                cdAcqData.SummedOffsetSamples = acqData.SummedOffsetSamples;
                cdAcqData.SummedSamples = acqData.SummedSamples;
                cdAcqData.Wavelength = acqData.ExactWavelength;
                cdAcqData.RawDataRmsNoise = acqData.UnfilteredRawDataRmsNoise;
                singleEndedCD.CDAcquisitionDatas.Add(cdAcqData);
                Marshal.FinalReleaseComObject(acqData);
                multiAcqCompletedSteps.RemoveAt(0);
            }
            // Duration is elapsed time since the measurement's DateTime, refreshed on every
            // update.
            if (singleEndedCD != null)
            {
                singleEndedCD.Duration = DateTime.UtcNow - singleEndedCD.DateTime;
            }
        }

        /// <summary>
        /// Builds one module step per CD acquisition entry with its wavelength and average count;
        /// reverseOrder walks the list from last to first, so entries at wavelengths A, B, C give
        /// steps C, B, A.
        /// </summary>
        private static MultiAcquisitionStepCollection GetStepsForCD(SingleEndedCD singleEndedCD, bool reverseOrder)
        {
            MultiAcquisitionStepCollection multiAcquisitionStepCollection = new MultiAcquisitionStepCollectionClass();
            if (reverseOrder)
            {
                for (int index = singleEndedCD.CDAcquisitionDatas.Count - 1; index >= 0; --index)
                {
                    CDAcquisitionData cdAcqData = singleEndedCD.CDAcquisitionDatas[index];
                    MultiAcquisitionStep multiAcquisitionStep = new MultiAcquisitionStepClass();
                    multiAcquisitionStep.Wavelength = cdAcqData.Wavelength;
                    multiAcquisitionStep.NumberOfAverages = cdAcqData.NumberOfAverages;
                    multiAcquisitionStepCollection.Add(multiAcquisitionStep);
                    Marshal.FinalReleaseComObject(multiAcquisitionStep);
                }
            }
            else
            {
                foreach (CDAcquisitionData cdAcqData in singleEndedCD.CDAcquisitionDatas)
                {
                    MultiAcquisitionStep multiAcquisitionStep = new MultiAcquisitionStepClass();
                    multiAcquisitionStep.Wavelength = cdAcqData.Wavelength;
                    multiAcquisitionStep.NumberOfAverages = cdAcqData.NumberOfAverages;
                    multiAcquisitionStepCollection.Add(multiAcquisitionStep);
                    Marshal.FinalReleaseComObject(multiAcquisitionStep);
                }
            }
            return multiAcquisitionStepCollection;
        }
        #endregion

        #region Start PMD measure sequence

        /// <summary>
        /// Computes the PMD prescan and programs the module. Without prescan steps it reports the
        /// prescan as completed and starts the scan at once (state Scan); otherwise it starts the
        /// prescan (state Prescan) and leaves pmdScanSteps empty to be filled later.
        /// </summary>
        private void PmdMeasureSequenceStart()
        {
            PmdAcquisitionSequence pmdAcquisitionSequence = new PmdAcquisitionSequence();
            pmdAcquisitionSequence.AdjustFrequencyRange = currentConfig.AdjustWavelengthRange;
            SingleEndedPmd pmdMeasure = pmdAcquisitionSequence.ComputePrescanSequence(singleEndedPmd, pmdRxSpecs,
                fiberEndRxSpecs, preciseFiberEndRxSpecs);
            // With the polarization time-variation check on, an empty collection is added to
            // receive its prescan acquisitions.
            if (singleEndedPmd.PolarizationTimeVariationAcquisitionCheck)
            {
                singleEndedPmd.PrescanAcquisitionsPolarizationTimeVariation.Add(new SopAcquisitionCollection()); 
            }
            
            singleEndedPmd.FrequencyStart = pmdMeasure.FrequencyStart;
            singleEndedPmd.FrequencyStop = pmdMeasure.FrequencyStop;
            singleEndedPmd.Pulse = pmdMeasure.Pulse;
            singleEndedPmd.GainMode = pmdMeasure.GainMode;

            // No prescan step: the prescan-completed event is queued and NumberOfSopForPrescan is
            // 0 before the scan starts.
            if (pmdMeasure.PrescanAcquisitions.Count == 0)
            {
                // No prescan step: report the prescan as completed
                singleEndedPmd.NumberOfSopForPrescan = 0;
                asyncEvents.Add(OnPmdMeasurePrescanCompleted, EventArgs.Empty);
                // Start scan
                SingleEndedPmd singleEndedPmdScan = pmdAcquisitionSequence.ComputeScanSequence(singleEndedPmd,
                    pmdRxSpecs, singleEndedPmd.NumberOfSopPerTest, double.NaN);
                pmdScanSteps = new MultiAcquisitionStepCollectionClass();
                // Also records numberOfLambdaScan, which UpdatePmdMeasure needs to group the scan
                // results.
                GetStepsForPmd(pmdScanSteps, singleEndedPmdScan.ScanAcquisitions, out numberOfLambdaScan);
                module5700.MultiAcquisitionSteps = pmdScanSteps;
                // pmdScanSteps is released and nulled as soon as it has been handed to the module,
                // so none is kept in this path.
                ClearPmdScanSteps();
                module5700.MultiAcquisitionWavelength = PmdMeasureWavelength;
                module5700.MultiAcquisitionPulse = singleEndedPmd.Pulse;
                module5700.MultiAcquisitionRange = singleEndedPmd.PhysicalFiberCharacteristic.ConvertTimeOfFlightToDistance(pmdMeasure.RangeEnd - pmdMeasure.RangeStart);
                double rangeOffset = singleEndedPmd.PhysicalFiberCharacteristic.ConvertTimeOfFlightToDistance(pmdMeasure.RangeStart);
                module5700.MultiAcquisitionAcquisitionOffset = Math.Max(0, rangeOffset);
                module5700.MultiAcquisitionGainMode = singleEndedPmd.GainMode;
                module5700.MultiAcquisitionNumberOfPhases = singleEndedPmd.NumberOfPhases;
                module5700.MultiAcquisitionNumberOfAddedSamples = singleEndedPmd.NumberOfAddedSamplesDecimation;
                module5700.MultiAcquisitionWaitTimeOtherSteps = 0;
                module5700.MultiAcquisitionStart();
                pmdMeasureSequence = PmdMeasureSequence.Scan;
                return;
            }

            // Start prescan
            singleEndedPmd.NumberOfSopForPrescan = pmdMeasure.PrescanAcquisitions.Count;
            // numberOfLambdaPrescan is recorded here for grouping the prescan results.
            MultiAcquisitionStepCollection multiAcquisitionStepCollection =
                new MultiAcquisitionStepCollectionClass();
            GetStepsForPmd(multiAcquisitionStepCollection, pmdMeasure.PrescanAcquisitions, out numberOfLambdaPrescan);
            module5700.MultiAcquisitionSteps = multiAcquisitionStepCollection;
            Marshal.FinalReleaseComObject(multiAcquisitionStepCollection);

            // The wait between steps depends on the later scan: 600 with the time-variation check,
            // otherwise NumberOfSopPerTest × NumberOfTest × 0.3, so 10 SOPs and 5 tests give 15;
            // no scan SOPs means no wait.
            if (singleEndedPmd.NumberOfSopPerTest > 0)
            {
                pmdScanSteps = new MultiAcquisitionStepCollectionClass();
                if (singleEndedPmd.PolarizationTimeVariationAcquisitionCheck)
                {
                    module5700.MultiAcquisitionWaitTimeOtherSteps = 600;
                }
                else
                {
                    module5700.MultiAcquisitionWaitTimeOtherSteps =
                         singleEndedPmd.NumberOfSopPerTest * singleEndedPmd.NumberOfTest * 0.3;
                }
            }
            else
            {
                module5700.MultiAcquisitionWaitTimeOtherSteps = 0;
            }

            module5700.MultiAcquisitionWavelength = PmdMeasureWavelength;
            module5700.MultiAcquisitionPulse = singleEndedPmd.Pulse;
            module5700.MultiAcquisitionRange = singleEndedPmd.PhysicalFiberCharacteristic.ConvertTimeOfFlightToDistance(pmdMeasure.RangeEnd - pmdMeasure.RangeStart);
            double rangeOffset2 = singleEndedPmd.PhysicalFiberCharacteristic.ConvertTimeOfFlightToDistance(pmdMeasure.RangeStart);
            module5700.MultiAcquisitionAcquisitionOffset = Math.Max(0, rangeOffset2);
            module5700.MultiAcquisitionGainMode = singleEndedPmd.GainMode;
            module5700.MultiAcquisitionNumberOfPhases = singleEndedPmd.NumberOfPhases;
            module5700.MultiAcquisitionNumberOfAddedSamples = singleEndedPmd.NumberOfAddedSamplesDecimation;
            module5700.MultiAcquisitionStart();
            pmdMeasureSequence = PmdMeasureSequence.Prescan;
        }

        #endregion

        #region PMD measure

        /// <summary>
        /// Same snapshot rule as CDMeasureResults: a clone during a measurement, the stored object
        /// afterwards.
        /// </summary>
        public SingleEndedPmd PmdMeasureResults
        {
            get
            {
                lock (this.SyncRoot)
                {
                    if (IsPmdMeasureInProgress)
                    {
                        return singleEndedPmd == null ? null : (SingleEndedPmd)singleEndedPmd.Clone();
                    }
                    return singleEndedPmd;
                }
            }
        }

        /// <summary>
        /// NaN when no PMD result exists.
        /// </summary>
        public double CurrentPmdValue
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return singleEndedPmd == null ? double.NaN : singleEndedPmd.Pmd.Value;
                }
            }
        }

        /// <summary>
        /// Number of completed tests from the scan acquisitions, for example 12 acquisitions with 4
        /// SOPs per test give 3; 0 without results.
        /// </summary>
        public int CurrentPmdNumberOfTest
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return singleEndedPmd == null ? 0 : singleEndedPmd.ScanAcquisitions.Count / singleEndedPmd.NumberOfSopPerTest;
                }
            }
        }

        /// <summary>
        /// The manifest must advertise PMD and the module must be idle; starts without earlier
        /// fiber-check acquisitions.
        /// </summary>
        public void StartPmdMeasure()
        {
            try
            {
                lock (this.SyncRoot)
                {
                    if (!moduleManifest.PmdMeasure)
                    {
                        throw new PmdMeasureNotAvailableException();
                    }

                    ValidateStateBusy();
                    StartPmdMeasureInternal(null);
                }
            }
            catch (COMException ex)
            {
                throw ConvertCOMException(ex);
            }
        }

        /// <summary>
        /// Same checks, but reuses the fiber-check acquisitions of the given CD measurement; a null
        /// measurement is rejected before any lock is taken.
        /// </summary>
        public void StartPmdMeasure(SingleEndedCD cdMeasure)
        {
            if (cdMeasure == null)
            {
                throw new ArgumentNullException("cdMeasure");
            }
            try
            {
                lock (this.SyncRoot)
                {
                    if (!moduleManifest.PmdMeasure)
                    {
                        throw new PmdMeasureNotAvailableException();
                    }

                    ValidateStateBusy();
                    StartPmdMeasureInternal(cdMeasure.FiberCheckAcquisitions);
                }
            }
            catch (COMException ex)
            {
                throw ConvertCOMException(ex);
            }
        }

        public bool IsPmdMeasureInProgress
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return pmdMeasureSequence != PmdMeasureSequence.None;
                }
            }
        }

        public event EventHandler PmdMeasureStarted
        {
            add
            {
                lock (SyncRoot)
                {
                    pmdMeasureStarted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    pmdMeasureStarted -= value;
                }
            }
        }

        protected virtual void OnPmdMeasureStarted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = pmdMeasureStarted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler PmdMeasureStepCompleted
        {
            add
            {
                lock (SyncRoot)
                {
                    pmdMeasureStepCompleted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    pmdMeasureStepCompleted -= value;
                }
            }
        }

        protected virtual void OnPmdMeasureStepCompleted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = pmdMeasureStepCompleted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler PmdMeasurePrescanCompleted
        {
            add
            {
                lock (SyncRoot)
                {
                    pmdMeasurePrescanCompleted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    pmdMeasurePrescanCompleted -= value;
                }
            }
        }

        protected virtual void OnPmdMeasurePrescanCompleted(EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot)
            {
                handler = pmdMeasurePrescanCompleted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<PmdMeasureCompletedEventArgs> PmdMeasureCompleted
        {
            add
            {
                lock (SyncRoot)
                {
                    pmdMeasureCompleted += value;
                }
            }

            remove
            {
                lock (SyncRoot)
                {
                    pmdMeasureCompleted -= value;
                }
            }
        }

        protected virtual void OnPmdMeasureCompleted(PmdMeasureCompletedEventArgs e)
        {
            EventHandler<PmdMeasureCompletedEventArgs> handler;
            lock (SyncRoot)
            {
                handler = pmdMeasureCompleted;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Clear results

        /// <summary>
        /// Drops the stored CD and PMD results; objects already handed to callers are unaffected.
        /// Refused while measuring.
        /// </summary>
        public void ClearResults()
        {
            lock (this.SyncRoot)
            {
                ValidateStateBusy();
                singleEndedCD = null;
                singleEndedPmd = null;
            }
        }
        #endregion

        #region Temperatures

        /// <summary>
        /// Reads the temperature from the module on each call; needs a loaded module.
        /// </summary>
        [Unit(Unit.C)]
        public double ModuleTemperature
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateState();
                    IModule5700 module = (IModule5700)module5700;
                    return module.ReadModuleTemperature();
                }
            }
        }

        [Unit(Unit.C)]
        public double TbfTemperature
        {
            get
            {
                lock (this.SyncRoot)
                {
                    ValidateState();
                    IModule5700 module = (IModule5700)module5700;
                    return module.ReadTbfTemperature();
                }
            }
        }
        #endregion

        #region Controller events

        /// <summary>
        /// Forwards the controller's multi-acquisition completion to the running CD and/or PMD
        /// sequence under SyncRoot. The three callbacks differ only in the flags passed: (false,
        /// true) for completion, (false, false) for an ordinary step, (true, false) for the last
        /// step.
        /// </summary>
        private void Controller_MultiAcquisitionCompleted()
        {
            lock (this.SyncRoot)
            {
                if (cdMeasureSequence != CDMeasureSequence.None)
                {
                    PerformCDMeasureSequence(false, true);
                }
                if (pmdMeasureSequence != PmdMeasureSequence.None)
                {
                    PerformPmdMeasureSequence(false, true);
                }
            }
        }

        private void Controller_MultiAcquisitionStepCompleted()
        {
            lock (this.SyncRoot)
            {
                if (cdMeasureSequence != CDMeasureSequence.None)
                {
                    PerformCDMeasureSequence(false, false);
                }
                if (pmdMeasureSequence != PmdMeasureSequence.None)
                {
                    PerformPmdMeasureSequence(false, false);
                }
            }
        }

        private void Controller_MultiAcquisitionLastStepCompleted()
        {
            lock (this.SyncRoot)
            {
                if (cdMeasureSequence != CDMeasureSequence.None)
                {
                    PerformCDMeasureSequence(true, false);
                }
                if (pmdMeasureSequence != PmdMeasureSequence.None)
                {
                    PerformPmdMeasureSequence(true, false);
                }
            }
        }
        #endregion

        #region Validate

        /// <summary>
        /// Throws ObjectDisposedException after Dispose and InvalidOperationException when the
        /// module is unknown, stopped, unplugged or unloaded; measuring is allowed.
        /// </summary>
        protected void ValidateState()
        {
            if (module == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            switch (module.State)
            {
                case EModuleState.moduleUnknown:
                case EModuleState.moduleStopped:
                case EModuleState.moduleUnplugged:
                case EModuleState.moduleUnloaded:
                    throw new InvalidOperationException();

                default:
                    break;
            }
        }

        /// <summary>
        /// Like ValidateState but also allows the stopped state, so configuration can be read while
        /// the module is initializing.
        /// </summary>
        protected void ValidateStateInit()
        {
            if (module == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            switch (module.State)
            {
                case EModuleState.moduleUnknown:
                case EModuleState.moduleUnplugged:
                case EModuleState.moduleUnloaded:
                    throw new InvalidOperationException();

                default:
                    break;
            }
        }

        /// <summary>
        /// Strictest check: also refuses while measuring; used before anything that changes
        /// settings or starts work.
        /// </summary>
        protected void ValidateStateBusy()
        {
            if (module == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            switch (module.State)
            {
                case EModuleState.moduleUnknown:
                case EModuleState.moduleStopped:
                case EModuleState.moduleMeasuring:
                case EModuleState.moduleUnplugged:
                case EModuleState.moduleUnloaded:
                    throw new InvalidOperationException();

                default:
                    break;
            }
        }
        #endregion

        #region Number conversions

        private static Exception ConvertCOMException(COMException exceptionToConvert)
        {
            return ConvertCOMException(exceptionToConvert, null);
        }

        /// <summary>
        /// Maps a controller COMException to a typed exception by its Source and ErrorCode; any
        /// error not recognised below becomes a ModuleFailureException carrying the original
        /// message and exception.
        /// </summary>
        private static Exception ConvertCOMException(COMException exceptionToConvert, object moduleAddress)
        {
            Exception conversion = null;
            bool convert = true;
            string source = exceptionToConvert.Source;

            // Errors from the network-model source are checked first and returned directly; the
            // two address errors include the module address when it is an Address.
            if (source.IndexOf("Dorlerex.HanmSrv.HaNetworkModel", StringComparison.OrdinalIgnoreCase) != -1)
            {
                if (exceptionToConvert.ErrorCode == unchecked((int)0xC0049001))
                {
                    return new NotEnoughPowerException();
                }
                if (exceptionToConvert.ErrorCode == unchecked((int)0xC0049004))
                {
                    Address address = moduleAddress as Address;
                    if (address != null)
                    {
                        return new AddressAlreadyReservedException(address);
                    }
                    return new AddressAlreadyReservedException();
                }
                if (exceptionToConvert.ErrorCode == unchecked((int)0xC0049005))
                {
                    Address address = moduleAddress as Address;
                    if (address != null)
                    {
                        return new Ralsanex.Kernos.IO.RalleLix.ModuleNotPresentException(address);
                    }
                    return new Ralsanex.Kernos.IO.RalleLix.ModuleNotPresentException();
                }
            }

            // Only errors from the two module sources go through the code table below; errors from
            // any other source fall straight to ModuleFailureException.
            if ((source.IndexOf("Dorlerex.Module5700", StringComparison.OrdinalIgnoreCase) == -1) &&
                (source.IndexOf("Dorlerex.Module7000D", StringComparison.OrdinalIgnoreCase) == -1))
            {
                convert = false;
            }

            if (convert)
            {
                switch ((uint)exceptionToConvert.ErrorCode)
                {
                    case 0xC0047016:
                        // ERR_LIVE_FIBER
                        conversion = new LiveFiberDetectedException();
                        break;

                    case 0xC0047020:
                        // ERR_MODULE_OVERHEAT
                        conversion = new OperatingTemperatureOutOfRangeException(null, exceptionToConvert);
                        break;

                    case 0xC0048010:
                        // ERR_MODULE_TEMPERATURE
                        conversion = new OperatingTemperatureOutOfRangeException(null, exceptionToConvert);
                        break;

                    case 0xC0047033:
                        // ERR_POWER
                        conversion = new NotEnoughPowerException();
                        break;
                }
            }

            if (conversion == null)
            {
                conversion = new ModuleFailureException(
                    exceptionToConvert.Message, exceptionToConvert);
            }
            return conversion;
        }

        /// <summary>
        /// Fills unit information from the manifest's model name and serial number.
        /// </summary>
        private UnitInformation GetUnitInformation()
        {
            UnitInformation unitInformation = new UnitInformation();
            unitInformation.ModelName = moduleManifest.ModelName;
            unitInformation.SerialNumber = moduleManifest.SerialNumber;
            return unitInformation;
        }
        #endregion

        #region Measure parameters

        /// <summary>
        /// Reads the acquisition, laser and option settings back from the module into config,
        /// creating one if null; with no module the config is returned unchanged.
        /// </summary>
        private Configuration5700 GetCurrentConfiguration(Configuration5700 config)
        {
            if (config == null)
            {
                config = new Configuration5700();
            }

            if (module != null)
            {
                IAcquisitionConfig5 acquisitionConfig = (IAcquisitionConfig5)module;
                ILaser2 laser = (ILaser2)module;
                IOtdrAcquisitionOptions3 acquisitionOptions = (IOtdrAcquisitionOptions3)module;

                config.Wavelength = acquisitionConfig.Wavelength;
                config.Range = acquisitionConfig.Range;
                config.Pulse = acquisitionConfig.Pulse;
                config.FiberCode = ConvertOtdrData.Convert(acquisitionConfig.FiberCode);
                config.AcquisitionTime = new TimeSpan(0, 0, acquisitionConfig.Time);
                config.NumberOfAverages = acquisitionConfig.NumberOfAverages;
                config.FirstConnectorLossTolerance = acquisitionConfig.ConnectorLoss;
                config.AcquisitionMode = acquisitionConfig.Mode;
                config.SourceWavelength = laser.Wavelength;
                config.SourceModulation = laser.Modulation;
                config.SourceModulationValue = laser.ModulationValue;
                config.SourceBlinkModulation = laser.BlinkModulation;
                config.SourceBlinkModulationValue = laser.BlinkModulationValue;
                config.HighResolution = acquisitionConfig.HighResolution;
                config.AcquisitionOffset = acquisitionConfig.AcquisitionOffset;
                config.EndOfFiberDefinition = acquisitionConfig.EndOfFiberDefinition;
                config.AccurateReflectanceInRealTime = acquisitionConfig.AccurateReflectanceInRealTime;

                config.GainModeOption = acquisitionOptions.GainModeOption;
                config.CustomGainMode = (int)acquisitionOptions.CustomGainMode;
                config.RepetitionPeriodOption = acquisitionOptions.RepetitionPeriodOption;
                config.CustomRepetitionPeriod = acquisitionOptions.CustomRepetitionPeriod;
                config.NumericFilter = acquisitionOptions.NumericFilter;
                config.LaserDithering = acquisitionOptions.LaserDithering;
                config.SamplingResolutionOption = acquisitionOptions.SamplingResolutionOption;
                config.SetCustomNumberOfPhases(acquisitionOptions.CustomNumberOfPhases, acquisitionOptions.CustomNumberOfAddedSamples);
            }

            return config;
        }

        /// <summary>
        /// Writes the OTDR acquisition settings to the module. Wavelength, range, pulse and fiber
        /// code are set together only when the first three are all nonzero; a rejected combination
        /// is rethrown or only logged, depending on throwOnError, and the remaining settings are
        /// applied either way.
        /// </summary>
        private void ApplyOtdrAcquisitionConfig(Configuration config, bool throwOnError)
        {
            IAcquisitionConfig5 acquisitionConfig = (IAcquisitionConfig5)module;
            EFiberCode fiberCode = ConvertOtdrData.Convert(config.FiberCode);
            // Only accept valid values
            if ((config.Wavelength != 0) && (config.Range != 0) && (config.Pulse != 0))
            {
                try {
                    acquisitionConfig.Settings_2(config.Wavelength, config.Range, config.Pulse, fiberCode);
                } catch (COMException ex) {
                    if (throwOnError) {
                        throw;
                    }
                    Ralsanex.Kernos.Diagnostics.Trace.WriteLine("Invalid settings in configuration. Exception:" + ex.ToString());
                }
            }
            // Acquisition time is written as whole seconds, so 90.7 s becomes 90.
            acquisitionConfig.Time = (int)config.AcquisitionTime.TotalSeconds;
            acquisitionConfig.NumberOfAverages = config.NumberOfAverages;
            acquisitionConfig.ConnectorLoss = config.FirstConnectorLossTolerance;
            acquisitionConfig.Mode = config.AcquisitionMode;
            acquisitionConfig.HighResolution = config.HighResolution;
            // Negative offsets are clamped to 0, so -50 becomes 0.
            acquisitionConfig.AcquisitionOffset = Math.Max(0, config.AcquisitionOffset);
            acquisitionConfig.EndOfFiberDefinition = config.EndOfFiberDefinition;
            acquisitionConfig.AccurateReflectanceInRealTime = config.AccurateReflectanceInRealTime;

            IOtdrAcquisitionOptions3 acquisitionOptions = (IOtdrAcquisitionOptions3)module;
            acquisitionOptions.GainModeOption = config.GainModeOption;
            acquisitionOptions.CustomGainMode = (EGainMode)config.CustomGainMode;
            acquisitionOptions.RepetitionPeriodOption = config.RepetitionPeriodOption;
            acquisitionOptions.CustomRepetitionPeriod = config.CustomRepetitionPeriod;
            acquisitionOptions.NumericFilter = config.NumericFilter;
            acquisitionOptions.LaserDithering = config.LaserDithering;
            acquisitionOptions.SamplingResolutionOption = config.SamplingResolutionOption;
            acquisitionOptions.SetCustomNumberOfPhases(config.CustomNumberOfPhases, config.CustomNumberOfAddedSamples);
        }

        /// <summary>
        /// Applies the OTDR settings, then the laser source settings, and finally overwrites config
        /// with what the module reports, so the caller holds the values actually in effect.
        /// </summary>
        private void ApplyConfiguration(Configuration5700 config, bool throwOnError)
        {
            ApplyOtdrAcquisitionConfig(config, throwOnError);

            ILaser2 laser = (ILaser2)module;
            // Only accept valid values
            if (config.SourceWavelength != 0)
            {
                try {
                    // A zero source wavelength is skipped; a rejected value is rethrown or logged
                    // like the OTDR settings.
                    laser.Wavelength = config.SourceWavelength;
                } catch (COMException ex) {
                    if (throwOnError) {
                        throw;
                    }
                    Ralsanex.Kernos.Diagnostics.Trace.WriteLine("Invalid source wavelength in configuration. Exception:" + ex.ToString());
                }
            }
            laser.Modulation = config.SourceModulation;
            laser.ModulationValue = config.SourceModulationValue;
            laser.BlinkModulation = config.SourceBlinkModulation;
            laser.BlinkModulationValue = config.SourceBlinkModulationValue;

            GetCurrentConfiguration(config);
        }
        #endregion

        #region Multi acquisition complete steps

        /// <summary>
        /// Releases every queued COM entry before emptying the list, so no reference is left
        /// pending.
        /// </summary>
        private void ClearMultiAcqCompletedSteps()
        {
            foreach (IAcquisitionData4 acqData in multiAcqCompletedSteps)
            {
                Marshal.FinalReleaseComObject(acqData);
            }
            multiAcqCompletedSteps.Clear();
        }
        #endregion

        #region PMD scan steps

        /// <summary>
        /// Does nothing when no scan steps are held, so it can be called repeatedly.
        /// </summary>
        private void ClearPmdScanSteps()
        {
            if (pmdScanSteps != null)
            {
                pmdScanSteps.Clear();
                Marshal.FinalReleaseComObject(pmdScanSteps);
                pmdScanSteps = null;
            }
        }
        #endregion

        #region Acquisition completed arguments

        /// <summary>
        /// Appends the module's completed-step data to the queue in the module's order; the
        /// returned collection is released, while its items stay referenced until an Update method
        /// consumes them.
        /// </summary>
        private void GetMultiAcqCompletedSteps()
        {
            IAcquisitionDataCollection multiAcqCompletedSteps = module5700.MultiAcquisitionGetCompletedSteps();
            for (int index = 0; index < multiAcqCompletedSteps.Count; ++index)
            {
                this.multiAcqCompletedSteps.Add((IAcquisitionData4)multiAcqCompletedSteps[index]);
            }
            Marshal.FinalReleaseComObject(multiAcqCompletedSteps);
        }
        #endregion

        #region RX specs

        /// <summary>
        /// Asks the module for RX figures at a wavelength, pulse and gain mode. Saturation and
        /// noise are multiplied by wattPerLsb to get watts and then converted to dBm, for example
        /// 1e-3 W becomes 0 dBm.
        /// </summary>
        private RXSpecifications GetRxSpec(double wavelength, double pulse, int gainMode)
        {
            double saturationValueWatt;
            double noiseRmsWatt;
            double wattPerLsb;
            double typicalLaserToOutputLoss;
            double typicalOutputToApdLoss;
            double voltageGainValue = double.NaN;
            module5700.GetRxSpecifications_2(
                wavelength, pulse, gainMode,
                out saturationValueWatt, out noiseRmsWatt,
                out wattPerLsb, out typicalLaserToOutputLoss,
                out typicalOutputToApdLoss, out voltageGainValue);

            RXSpecifications rxSpec = new RXSpecifications();
            rxSpec.Wavelength = wavelength;
            rxSpec.Pulse = pulse;
            rxSpec.GainMode = gainMode;
            rxSpec.SaturationLevel = Convert.ToUnit(
                saturationValueWatt * wattPerLsb,
                Unit.W, Unit.dBm);
            rxSpec.ExpectedNoise = Convert.ToUnit(
                noiseRmsWatt * wattPerLsb,
                Unit.W, Unit.dBm);
            rxSpec.WattPerLsb = wattPerLsb;
            rxSpec.TypicalLaserToOutputLoss = typicalLaserToOutputLoss;
            rxSpec.TypicalOutputToApdLoss = typicalOutputToApdLoss;
            // Uses the flag set by FillRxSpecs, so specs created after invalid calibration gains
            // also carry NaN.
            if (rxSpecsNotValid)
            {
                rxSpec.RelativeGain = double.NaN;
            }
            else
            {
                rxSpec.RelativeGain = voltageGainValue;
            }
            return rxSpec;
        }
        #endregion

        #region Fiber end params utils

        /// <summary>
        /// Builds a fixed high-dynamic-range fiber-end configuration from a clone of currentConfig
        /// (currentConfig itself is untouched), records the RX specs that match it, then applies it
        /// with errors thrown.
        /// </summary>
        private void ApplyConfigFiberEndAcquisition()
        {
            Configuration5700 activateFiberEndConfig = (Configuration5700)this.currentConfig.Clone();
            // First fiber end acquisition with high dynamic range using calibration pulses
            activateFiberEndConfig.GainModeOption = GainModeOption.Custom;
            activateFiberEndConfig.CustomGainMode = 1;
            activateFiberEndConfig.AcquisitionMode = AcquisitionMode.Averaging;
            activateFiberEndConfig.NumberOfAverages = 1000;
            activateFiberEndConfig.NumericFilter = false;
            activateFiberEndConfig.Wavelength = CDFiberEndWavelength;
            activateFiberEndConfig.Range = 160e3;
            activateFiberEndConfig.AcquisitionOffset = 0;
            activateFiberEndConfig.Pulse = 0.275e-6;
            activateFiberEndConfig.RepetitionPeriodOption = RepetionPeriodOption.Custom;
            activateFiberEndConfig.CustomRepetitionPeriod = 1.5e-3;
            // No decimation due to the chromatic dispersion calculation
            activateFiberEndConfig.SamplingResolutionOption = SamplingResolutionOption.Custom;
            activateFiberEndConfig.SetCustomNumberOfPhases(1, 5);
            activateFiberEndConfig.HighResolution = false;

            // The wanted RX Specs for this acquisition
            fiberEndRxSpecs = GetRxSpec(activateFiberEndConfig.Wavelength,
                activateFiberEndConfig.Pulse, activateFiberEndConfig.CustomGainMode);

            // Only the OTDR acquisition part is applied; the laser source settings and
            // currentConfig stay as they were.
            ApplyOtdrAcquisitionConfig(activateFiberEndConfig, true);
        }

        /// <summary>
        /// Starts one fiber-end acquisition at the current fiber-check wavelength or at
        /// fiberEndWavelength, saving the original OTDR wavelength on the first call so it can be
        /// restored later.
        /// </summary>
        private void StartFiberEndAcquisition()
        {
            stopFiberEnd = false;
            ApplyConfigFiberEndAcquisition();
            double wavelength;
            if (fiberCheckWavelengths != null)
            {
                wavelength = fiberCheckWavelengths[currentIndexFiberCheckWavelength];
            }
            else
            {
                wavelength = fiberEndWavelength;
            }

            // The flag keeps the original wavelength from being overwritten by a fiber-end
            // wavelength on later calls.
            if (!changedOtdrAcquisitionWavelengthForFiberEnd)
            {
                otdrAcquisitionWavelength = module5700.OtdrAcquisitionWavelength;
                changedOtdrAcquisitionWavelengthForFiberEnd = true;
            }

            module5700.ActivateAttenuatorForOtdrAcquisition = false;
            module5700.OtdrAcquisitionWavelength = wavelength;
            // The value is read back from the module, which may differ from the one requested.
            lastChangedOtdrAcquisitionWavelengthForFiberEnd = module5700.OtdrAcquisitionWavelength;

            IAcquisitionControl acquisitionControl = (IAcquisitionControl)module;
            acquisitionControl.StartAcquisition();
        }

        /// <summary>
        /// Repeats an acquisition with the settings of an earlier fiber-end trace: its first
        /// acquisition data supplies gain, averages and phases, and its time range is converted to
        /// distance. The trace needs at least one acquisition data and one fiber characteristic.
        /// </summary>
        private void StartPreciseFiberEndAcquisition(Ralsanex.Otdr.SinglePulseTrace trace)
        {
            stopFiberEnd = false;

            Configuration5700 activateFiberEndConfig = (Configuration5700)this.currentConfig.Clone();

            AcquisitionData acqData = trace.AcquisitionDatas[0];
            activateFiberEndConfig.GainModeOption = GainModeOption.Custom;
            activateFiberEndConfig.CustomGainMode = acqData.GainMode;
            activateFiberEndConfig.AcquisitionMode = AcquisitionMode.Averaging;
            activateFiberEndConfig.NumberOfAverages = acqData.NumberOfAverages;
            activateFiberEndConfig.NumericFilter = false;
            activateFiberEndConfig.Wavelength = trace.Wavelength;
            // Range is the distance of the trace's time span; a negative range start gives offset
            // 0.
            activateFiberEndConfig.Range = trace.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(
                trace.RangeEnd - trace.RangeStart);
            double rangeOffset = trace.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(trace.RangeStart);
            activateFiberEndConfig.AcquisitionOffset = Math.Max(0, rangeOffset);
            activateFiberEndConfig.Pulse = trace.Pulse;
            activateFiberEndConfig.RepetitionPeriodOption = RepetionPeriodOption.Custom;
            activateFiberEndConfig.CustomRepetitionPeriod = 1.5e-3;
            // No decimation due to the chromatic dispersion calculation
            activateFiberEndConfig.SamplingResolutionOption = SamplingResolutionOption.Custom;
            activateFiberEndConfig.SetCustomNumberOfPhases(acqData.NumberOfPhases, acqData.NumberOfAddedSamplesDecimation);
            activateFiberEndConfig.HighResolution = false;

            // The wanted RX Specs for this acquisition
            preciseFiberEndRxSpecs = GetRxSpec(activateFiberEndConfig.Wavelength,
                activateFiberEndConfig.Pulse, activateFiberEndConfig.CustomGainMode);

            ApplyOtdrAcquisitionConfig(activateFiberEndConfig, true);

            module5700.ActivateAttenuatorForOtdrAcquisition = false;
            IAcquisitionControl acquisitionControl = (IAcquisitionControl)module;
            acquisitionControl.StartAcquisition();
        }

        /// <summary>
        /// Returns the end-of-fiber events that lie inside the working range and meet both
        /// reflectance limits; an empty result means no candidate.
        /// </summary>
        private Ralsanex.Otdr.PhysicalEventCollection GetCandidatesEndOfFiberEvents(
            SinglePulseTrace fiberEndTrace)
        {
            PhysicalEventCollection physicalEventCollection = new PhysicalEventCollection();
            foreach (PhysicalEvent physicalEvent in fiberEndTrace.EventTable)
            {
                if ((physicalEvent.Type == EventType.EndOfFiber) &&
                    ((physicalEvent.Status & EventStatus.NotFigureOfMeritWorkingRange) != EventStatus.NotFigureOfMeritWorkingRange) &&
                    (physicalEvent.Reflectance >= Instrument5700.manualReflectanceThreshold) &&
                    (physicalEvent.PeakReflectionToRbs >= Instrument5700.manualReflectanceThresholdEnd))
                {
                    physicalEventCollection.Add(physicalEvent);
                }
            }
            return physicalEventCollection;
        }
        #endregion

        #region Pmd utils

        /// <summary>
        /// Offset samples are copied only when asked, so only the first wavelength of a fresh
        /// collection keeps them.
        /// </summary>
        private static PolarizationData GetPolarizationData(IAcquisitionData4 acqData, bool keepSummedOffsetSamples)
        {
            PolarizationData polarizationData = new PolarizationData();
            if (keepSummedOffsetSamples)
            {
                polarizationData.SummedOffsetSamples = acqData.SummedOffsetSamples;
            }
            polarizationData.SummedSamples = acqData.SummedSamples;
            polarizationData.RmsNoiseRawData = acqData.UnfilteredRawDataRmsNoise;
            return polarizationData;
        }

        /// <summary>
        /// Turns queued completed steps into SOP acquisitions, one per full group of numberOfLambda
        /// × 4 entries, and appends them to sopAcquisitions. Returns true if at least one full
        /// group was waiting on entry; a partial group stays queued for the next call.
        /// </summary>
        private bool UpdatePmdMeasure(int numberOfLambda, SopAcquisitionCollection sopAcquisitions)
        {
            bool nextFirstStep = false;
            // With 3 wavelengths a group is 12 entries; 25 queued entries give two SOP
            // acquisitions and leave one in the queue.
            int numberOfLambdaWithPolarization = numberOfLambda * 4;
            if (multiAcqCompletedSteps.Count >= numberOfLambdaWithPolarization)
            {
                nextFirstStep = true;
            }
            // True only when the collection was empty, and reset after the first wavelength, so
            // only that one keeps offset samples.
            bool firstAcquisitionOfSequence = sopAcquisitions.Count == 0;
            while (multiAcqCompletedSteps.Count >= numberOfLambdaWithPolarization)
            {
                SopAcquisition sopAcqData = new SopAcquisition();
                for (int index = 0; index < numberOfLambda; ++index)
                {
                    PmdAcquisitionData pmdAcqData = new PmdAcquisitionData();
                    // Queue entries 0 to 3 give Px1, Py1, Px2 and Py2; entry 0 also supplies the
                    // shared fields and the frequency.
                    IAcquisitionData4 acqData0 = multiAcqCompletedSteps[0];
                    IAcquisitionData4 acqData1 = multiAcqCompletedSteps[0];
                    IAcquisitionData4 acqData2 = multiAcqCompletedSteps[1];
                    IAcquisitionData4 acqData3 = multiAcqCompletedSteps[2];
                    IAcquisitionData4 acqData4 = multiAcqCompletedSteps[3];

                    // BaseSumBits still 0 is taken to mean the shared fields have not been filled
                    // for this measurement yet.
                    if (singleEndedPmd.BaseSumBits == 0)
                    {
                        singleEndedPmd.Bandwidth = acqData1.Bandwidth;
                        singleEndedPmd.BaseClockPeriod = acqData1.BaseClockPeriod;
                        singleEndedPmd.BaseSumBits = acqData1.BaseSumBits;
                        singleEndedPmd.GainMode = (int)acqData1.GainMode;
                        singleEndedPmd.InternalModuleReflection = acqData1.InternalModuleReflection;
                        singleEndedPmd.NormalizationExponent = acqData1.NormalizationExponent;
                        singleEndedPmd.NumberOfAddedSamplesDecimation = acqData1.NumberOfAddedSamplesDecimation;
                        singleEndedPmd.NumberOfPhases = acqData1.NumberOfPhases;
                        if (singleEndedPmd.FiberCheckAcquisitions.Count > 0)
                        {
                            double wavelength = singleEndedPmd.FiberCheckAcquisitions[0].AcquisitionDatas[0].ExactWavelength;
                            FiberCode fiberCode;
                            if (singleEndedPmd.FiberCheckAcquisitions[0].PhysicalFiberCharacteristics.Count > 0)
                            {
                                fiberCode =
                                    singleEndedPmd.FiberCheckAcquisitions[0].PhysicalFiberCharacteristics[0].FiberCode;
                            }
                            else
                            {
                                fiberCode = FiberCode.SingleModeStandardFiber;
                            }
                            singleEndedPmd.PhysicalFiberCharacteristic =
                                new PhysicalFiberCharacteristics(wavelength, fiberCode);
                        }
                        else
                        {
                            singleEndedPmd.PhysicalFiberCharacteristic =
                                new PhysicalFiberCharacteristics(1.55e-6, FiberCode.SingleModeStandardFiber);
                        }
                        singleEndedPmd.PulseSamplingDelay = acqData1.PulseSamplingDelay;
                        singleEndedPmd.Pulse = acqData1.NominalPulseWidth;
                        singleEndedPmd.RangeStart = acqData1.RangeStart;
                        singleEndedPmd.RangeEnd = acqData1.RangeEnd;
                        singleEndedPmd.RepetitionPeriod = acqData1.RepetitionPeriod;
                        singleEndedPmd.TimeFromLaserToOutputConnector = acqData1.TimeFromLaserToOutputConnector;
                        singleEndedPmd.TimeToOutputConnector = acqData1.TimeToOutputConnector;
                        // The second queued entry supplies the connector time of the Py path.
                        singleEndedPmd.TimeToOutputConnectorPy = acqData2.TimeToOutputConnector;
                        singleEndedPmd.TypicalApdGain = acqData1.TypicalApdGain;
                        singleEndedPmd.TypicalAnalogGain = acqData1.TypicalAnalogGain;
                    }
                    pmdAcqData.ExpectedInjectionLinear = acqData1.ExpectedInjectionLinear;
                    pmdAcqData.Frequency = Convert.ToUnit(acqData1.ExactWavelength,
                        Unit.m, Unit.Hz);
                    pmdAcqData.NumberOfAverages = acqData1.NumberOfAverages;
                    pmdAcqData.RawDataRmsNoise = acqData1.UnfilteredRawDataRmsNoise;
                    pmdAcqData.SaturationLevelLinear = acqData1.SaturationLevelLinear;
                    pmdAcqData.Px1 = GetPolarizationData(acqData0, firstAcquisitionOfSequence);
                    pmdAcqData.Py1 = GetPolarizationData(acqData2, firstAcquisitionOfSequence);
                    pmdAcqData.Px2 = GetPolarizationData(acqData3, firstAcquisitionOfSequence);
                    pmdAcqData.Py2 = GetPolarizationData(acqData4, firstAcquisitionOfSequence);
                    // The start times are converted from seconds to TimeSpan ticks (1e7 per
                    // second), so 1.5 becomes 15,000,000 ticks.
                    pmdAcqData.Px1StartTime = new TimeSpan((long)(acqData0.StitchComputationStart * 1e7));
                    pmdAcqData.Px2StartTime = new TimeSpan((long)(acqData3.StitchComputationStart * 1e7));
                    // A nonzero StitchComputationEnd marks a time-variation check acquisition.
                    pmdAcqData.PolarizationTimeVariationAcquisitionCheck = (acqData0.StitchComputationEnd != 0);
                    firstAcquisitionOfSequence = false;
                    Marshal.FinalReleaseComObject(acqData0); // acqData1 = acqData0
                    Marshal.FinalReleaseComObject(acqData2);
                    Marshal.FinalReleaseComObject(acqData3);
                    Marshal.FinalReleaseComObject(acqData4);
                    // The four consumed entries are removed after release, so the next wavelength
                    // again reads indices 0 to 3.
                    multiAcqCompletedSteps.RemoveRange(0, 4);
                    sopAcqData.PmdAcquisitionDatas.Add(pmdAcqData);
                }
                sopAcquisitions.Add(sopAcqData);
            }
            // Duration is refreshed on every call, even when no group was complete.
            if (singleEndedPmd != null)
            {
                singleEndedPmd.Duration = DateTime.UtcNow - singleEndedPmd.DateTime;
            }
            return nextFirstStep;
        }

        /// <summary>
        /// Turns SOP acquisitions into module steps, two per wavelength converted from frequency;
        /// the first step of each SOP is flagged to change polarization. Two SOPs of 3 frequencies
        /// give 12 steps, and numberOfLambdaPerSop ends as the last SOP's count, or 0 for an empty
        /// collection.
        /// </summary>
        private static void GetStepsForPmd(MultiAcquisitionStepCollection steps, SopAcquisitionCollection sopCollection, out int numberOfLambdaPerSop)
        {
            numberOfLambdaPerSop = 0;
            foreach (SopAcquisition sopAcqData in sopCollection)
            {
                bool firstStepOfSequence = true;
                foreach (PmdAcquisitionData pmdAcqData in sopAcqData.PmdAcquisitionDatas)
                {
                    MultiAcquisitionStep multiAcquisitionStep = new MultiAcquisitionStepClass();
                    double wavelength = Convert.ToUnit(pmdAcqData.Frequency, Unit.Hz, Unit.m);
                    multiAcquisitionStep.Wavelength = wavelength;
                    multiAcquisitionStep.NumberOfAverages = pmdAcqData.NumberOfAverages;
                    multiAcquisitionStep.ChangePolarization = firstStepOfSequence;
                    multiAcquisitionStep.WaitLastStepTime = pmdAcqData.PolarizationTimeVariationAcquisitionCheck;
                    steps.Add(multiAcquisitionStep);
                    // The first wavelength gets a second, separate step without the polarization
                    // flag; later wavelengths add the same step object twice.
                    if (firstStepOfSequence)
                    {
                        firstStepOfSequence = false;
                        MultiAcquisitionStep multiAcquisitionStep2 = new MultiAcquisitionStepClass();
                        multiAcquisitionStep2.Wavelength = wavelength;
                        multiAcquisitionStep2.NumberOfAverages = pmdAcqData.NumberOfAverages;
                        multiAcquisitionStep2.WaitLastStepTime =  pmdAcqData.PolarizationTimeVariationAcquisitionCheck;
                        steps.Add(multiAcquisitionStep2);
                        Marshal.FinalReleaseComObject(multiAcquisitionStep2);
                    }
                    else
                    {
                        steps.Add(multiAcquisitionStep);
                    }
                    Marshal.FinalReleaseComObject(multiAcquisitionStep);
                }
                numberOfLambdaPerSop = sopAcqData.PmdAcquisitionDatas.Count;
            }
        }
        #endregion

        #region Register events

        /// <summary>
        /// A new WeakComEvents is created on each registration, replacing the previous one.
        /// </summary>
        private void RegisterEvents(object moduleController)
        {
            weakComEvents = new WeakComEvents(this);
            weakComEvents.RegisterEvents(moduleController);
        }

        /// <summary>
        /// Detaches through the instance kept by RegisterEvents; needs RegisterEvents to have run.
        /// </summary>
        private void UnregisterEvents(object moduleController)
        {
            weakComEvents.UnregisterEvents(moduleController);
        }

        private partial class WeakComEvents
        {
            /// <summary>
            /// The instrument is reached only through this weak reference; each callback looks up
            /// Target and does nothing once the instrument has been collected.
            /// </summary>
            private readonly WeakReference instrumentWeakRef;
            private readonly _IModule7000Events_ErrorEventHandler errorEventHandler;
            private readonly _IModule7000Events_InitDoneEventHandler initDoneEventHandler;
            private readonly _IModule7000Events_AcquisitionStartedEventHandler acquisitionStartedEventHandler;
            private readonly _IModule7000Events_AcquisitionIsReadyEventHandler acquisitionIsReadyEventHandler;
            private readonly _IModule7000Events_AcquisitionCompletedEventHandler acquisitionCompletedEventHandler;
            private readonly _IModule7000Events_LiveFiberDetectedEventHandler liveFiberDetectedEventHandler;
            private readonly _IModule5700Events_DisconnectedFromModuleEventHandler disconnectedFromModuleEventHandler;
            private readonly _IModule5700Events_ConnectedToModuleEventHandler connectedToModuleEventHandler;
            private readonly _IModule5700Events_ModuleChangedEventHandler moduleChangedEventHandler;
            private readonly _IModule5700Events_ModuleNotPresentEventHandler moduleNotPresentEventHandler;
            private readonly _IModule5700Events_ConnectingToModuleEventHandler connectingToModuleEventHandler;
            private readonly _IModule5700Events_MultiAcquisitionStartedEventHandler MultiAcquisitionStartedEventHandler;
            private readonly _IModule5700Events_MultiAcquisitionCompletedEventHandler MultiAcquisitionCompletedEventHandler;
            private readonly _IModule5700Events_MultiAcquisitionStepCompletedEventHandler MultiAcquisitionStepCompletedEventHandler;

            /// <summary>
            /// Module-specific connection and multi-acquisition events are attached only if the
            /// controller implements their interface; the generic acquisition events are required,
            /// so a controller without them makes the cast throw.
            /// </summary>
            public void RegisterEvents(object moduleController)
            {
                _IModule5700Events_Event module5700Events = moduleController as _IModule5700Events_Event;
                if (module5700Events != null)
                {
                    module5700Events.DisconnectedFromModule += disconnectedFromModuleEventHandler;
                    module5700Events.ConnectedToModule += connectedToModuleEventHandler;
                    module5700Events.ModuleChanged += moduleChangedEventHandler;
                    module5700Events.ModuleNotPresent += moduleNotPresentEventHandler;
                    module5700Events.ConnectingToModule += connectingToModuleEventHandler;
                    module5700Events.MultiAcquisitionStarted += MultiAcquisitionStartedEventHandler;
                    module5700Events.MultiAcquisitionCompleted += MultiAcquisitionCompletedEventHandler;
                    module5700Events.MultiAcquisitionStepCompleted += MultiAcquisitionStepCompletedEventHandler;
                }

                _IModule7000Events_Event module7000Events = (_IModule7000Events_Event)moduleController;
                module7000Events.Error += errorEventHandler;
                module7000Events.InitDone += initDoneEventHandler;
                module7000Events.AcquisitionStarted += acquisitionStartedEventHandler;
                module7000Events.AcquisitionIsReady += acquisitionIsReadyEventHandler;
                module7000Events.AcquisitionCompleted += acquisitionCompletedEventHandler;
                module7000Events.LiveFiberDetected += liveFiberDetectedEventHandler;
            }

            /// <summary>
            /// Mirrors RegisterEvents with the same delegate instances, which removal needs to
            /// match.
            /// </summary>
            public void UnregisterEvents(object moduleController)
            {
                _IModule5700Events_Event module5700Events = moduleController as _IModule5700Events_Event;
                if (module5700Events != null)
                {
                    module5700Events.DisconnectedFromModule -= disconnectedFromModuleEventHandler;
                    module5700Events.ConnectedToModule -= connectedToModuleEventHandler;
                    module5700Events.ModuleChanged -= moduleChangedEventHandler;
                    module5700Events.ModuleNotPresent -= moduleNotPresentEventHandler;
                    module5700Events.ConnectingToModule -= connectingToModuleEventHandler;
                    module5700Events.MultiAcquisitionStarted -= MultiAcquisitionStartedEventHandler;
                    module5700Events.MultiAcquisitionCompleted -= MultiAcquisitionCompletedEventHandler;
                    module5700Events.MultiAcquisitionStepCompleted -= MultiAcquisitionStepCompletedEventHandler;
                }

                _IModule7000Events_Event module7000Events = (_IModule7000Events_Event)moduleController;
                module7000Events.Error -= errorEventHandler;
                module7000Events.InitDone -= initDoneEventHandler;
                module7000Events.AcquisitionStarted -= acquisitionStartedEventHandler;
                module7000Events.AcquisitionIsReady -= acquisitionIsReadyEventHandler;
                module7000Events.AcquisitionCompleted -= acquisitionCompletedEventHandler;
                module7000Events.LiveFiberDetected -= liveFiberDetectedEventHandler;
            }

            /// <summary>
            /// Each forwarding callback does nothing once the instrument is gone; otherwise it
            /// calls the matching instrument handler.
            /// </summary>
            public void AcquisitionCompleted()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.Controller_AcquisitionCompleted();
                }
            }

            public void AcquisitionIsReady()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.Controller_AcquisitionIsReady();
                }
            }

            public void AcquisitionStarted()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.Controller_AcquisitionStarted();
                }
            }

            /// <summary>
            /// The auto-settings, connector-check, laser-cooling and multi-acquisition-started
            /// callbacks are left empty.
            /// </summary>
            public void AutoSettingsAborted()
            {
            }

            public void AutoSettingsCompleted(double range, double pulse, int time)
            {
            }

            public void AutoSettingsStarted()
            {
            }

            public void AutoSettingsWorkingAt(double range, double rulse)
            {
            }

            /// <summary>
            /// Rebuilds a COMException from the callback arguments, keeping source, help file and
            /// extra details in Data, so the instrument can handle it like a thrown controller
            /// error.
            /// </summary>
            public void Error(string additionalInfo, string source, int number, string description, string helpFile, int helpContext, string @interface)
            {
                COMException exceptionToConvert = new COMException(description, number);
                exceptionToConvert.Source = source;
                exceptionToConvert.HelpLink = helpFile;
                exceptionToConvert.Data.Add("AdditionalInfo", additionalInfo);
                exceptionToConvert.Data.Add("HelpContext", helpContext);
                exceptionToConvert.Data.Add("Interface", @interface);

                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.Controller_Error(exceptionToConvert);
                }
            }

            public void FirstConnectorCheckFailed()
            {
            }

            public void FirstConnectorCheckPass()
            {
            }

            public void FirstConnectorCheckStarted()
            {
            }

            public void InitDone()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.Controller_InitDone();
                }
            }

            public void LaserCoolingCompleted()
            {
            }

            public void LaserCoolingStarted()
            {
            }

            public void LiveFiberDetected()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.Controller_LiveFiberDetected();
                }
            }

            /// <summary>
            /// Connection callbacks only queue the matching instrument events on asyncEvents.
            /// </summary>
            public void DisconnectedFromModule()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.asyncEvents.Add(instrument.OnDisconnected, EventArgs.Empty);
                }
            }

            public void ConnectedToModule()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.asyncEvents.Add(instrument.OnConnected, EventArgs.Empty);
                }
            }

            public void ModuleChanged()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.asyncEvents.Add(instrument.OnModuleChanged, EventArgs.Empty);
                }
            }

            public void ModuleNotPresent()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.asyncEvents.Add(instrument.OnModuleNotPresent, EventArgs.Empty);
                }
            }

            public void ConnectingToModule()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.asyncEvents.Add(instrument.OnConnecting, EventArgs.Empty);
                }
            }

            public void MultiAcquisitionStarted()
            {
            }

            public void MultiAcquisitionCompleted()
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    instrument.Controller_MultiAcquisitionCompleted();
                }
            }

            /// <summary>
            /// The lastStep flag decides which instrument handler runs.
            /// </summary>
            public void MultiAcquisitionStepCompleted(bool lastStep)
            {
                Instrument5700 instrument = (Instrument5700)instrumentWeakRef.Target;
                if (instrument != null)
                {
                    if (lastStep)
                    {
                        instrument.Controller_MultiAcquisitionLastStepCompleted();
                    }
                    else
                    {
                        instrument.Controller_MultiAcquisitionStepCompleted();
                    }
                }
            }
        }
        #endregion

        #region Sequence states

        /// <summary>
        /// Steps of a CD measurement; None means idle, CDMeasure is set by CDMeasureSequenceStart
        /// and Stop by Stop, and any other value makes State report Measuring.
        /// </summary>
        private enum CDMeasureSequence
        {
            None,
            FiberEnd,
            FiberEndWithAttenuator,
            PreciseFiberEnd,
            CDMeasure,
            CDMeasureLastStepDone,
            Stop
        }

        /// <summary>
        /// Steps of a PMD measurement; PmdMeasureSequenceStart sets Prescan or Scan, Stop sets
        /// Stop, and None means idle.
        /// </summary>
        private enum PmdMeasureSequence
        {
            None,
            FiberEnd,
            FiberEndWithAttenuator,
            PreciseFiberEnd,
            Prescan,
            Scan,
            ScanLasStepDone,
            Stop
        }
        #endregion

        #region Assembly information

        /// <summary>
        /// Version information of this assembly, stamped onto every trace returned by Trace and
        /// TraceWithoutSummedAcquisitionsSamples.
        /// </summary>
        private static AssemblyInformation assemblyInformation =
            AssemblyInformation.GetAssemblyInformation(typeof(Instrument5700).Assembly);
        #endregion
    }
}
