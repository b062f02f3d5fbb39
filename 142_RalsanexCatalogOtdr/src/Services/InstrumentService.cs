/*
 * Drives one OTDR instrument for the catalog and keeps the catalog configuration in step with it.
 * The instrument is either a local or remoted Instrument7000 or an ILinkOlm host that already owns
 * the OTDR. Initialize picks that source, reads the module manifest and settings validator, and
 * then builds custom ranges, ports, wavelengths, thresholds and source settings. Start builds a
 * queue of wavelengths or channels, and each queued entry runs the first connector check, then
 * auto-settings, then acquisition. Completion handlers, called from instrument events or linkOlm
 * property notifications, advance the queue using flags guarded by syncRoot and the
 * instrumentAcqInUse gate. Most notifications are passed to the UI synchronization context with
 * Send before clients are told.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Lifetime;
using System.Threading;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Otdr;
using Ralsanex.Catalog.Otdr.Default;
using Ralsanex.Otdr.Detection;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Controller;
using Ralsanex.Otdr.Instrument.FF.Models;
using Ralsanex.Otdr.Instrument.SelfTest;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Platform.SoftwareOptions;

using CMOD = Ralsanex.Catalog.Otdr;
using Ralsanex.Catalog.Optical.IO;
using Ralsanex.Catalog.Otdr.Instrument;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Screens.ScreenGroup.TracesView.FiberContinuityStatus;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Value;
using AutoSettingsEventArgs = Ralsanex.Otdr.Instrument.AutoSettingsEventArgs;
using LiveFiberDetectedEventArgs = Ralsanex.Catalog.Otdr.Instrument.LiveFiberDetectedEventArgs;

namespace Ralsanex.Catalog.Otdr.Services
{
    /// <summary>
    ///     Instrument service.
    /// </summary>
    public class InstrumentService : IInstrumentSourceService, IInstrumentService
    {
        // Predicts when client instance can be collected by a garbage collector
        private readonly ClientSponsor clientSponsor = new ClientSponsor();

        /// <summary>
        ///     Platform service.
        /// </summary>
        private readonly IPlatformService platformService;

        // Software options information
        private OptionInformation[] optionsInformation = new OptionInformation[0];

        /// <summary>
        /// Resolved once from Context in the constructor. traceManagerService is different: the
        /// TraceManagerService property resolves it on first use, so it may stay null until an
        /// acquisition completes.
        /// </summary>
        private ConfigurationStorageService configurationService;
        private ChannelsManagerService channelsManagerService;
        private IConfigurationCommonService configStorageCommonSvc;
        private TraceManagerService traceManagerService;

        /// <summary>
        ///     Default wavelength time.
        /// </summary>
        private CMOD.Configurations.AcquisitionMode acquisitionMode = CMOD.Configurations.AcquisitionMode.Time;

        /// <summary>
        /// NaN means no auto-settings result yet. When settings are not applied by wavelength,
        /// ProcessAutoSettingsCompleted keeps the largest range and largest pulse seen across the
        /// wavelengths of one sequence. OnAcquisitionCompleted sets both back to NaN.
        /// </summary>
        private double autoSettingsPulse = double.NaN;
        private double autoSettingsDistance = double.NaN;

        /// <summary>
        /// Created only when a /IFURL: or -IFURL: argument gives a remoting URL. Instrument7000
        /// objects are then obtained through it instead of being constructed locally.
        /// </summary>
        private Factory instrumentFactory;
        /// <summary>
        /// Stays null when a linkOlm host is present, because Initialize only creates or fetches an
        /// instrument when linkOlm is null. Code paths that must work in both modes go through
        /// OtdrCurrentConfiguration and the StartOtdr* helpers.
        /// </summary>
        private Instrument7000 instrument7000;
        /// <summary>
        /// Comes from the linkOlm host or from the instrument. It is null before Initialize, and
        /// most read-only properties return an empty or default value in that case.
        /// </summary>
        private ModuleManifest otdrModuleManifest;
        /// <summary>
        /// Supplies pulses, default ranges, range limits and output ports. ValidPulses and Pulses
        /// return null while it is unset.
        /// </summary>
        private SettingsValidator settingsValidator;
        /// <summary>
        /// Guards the acquisition flags and the calls that read instrument state or start and stop
        /// instrument operations. Each flag property locks around a single read or write only, so a
        /// check followed by an action on two properties is not atomic.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Holds the instrument event subscriptions made in Initialize. Disposing it in Dispose
        /// removes them, and it is also registered with the ClientSponsor so its remoting lease is
        /// renewed.
        /// </summary>
        private EventHandlerRemover instrumentEventHandlerRemover;

        /*
        * Multi-Mode is a special condition, because we use an intern fiber code for acquisition MM
        * but in the future, for a regular QUAD, it will be the real fiber core size.
         */
        private FiberCode internModuleMultimodeFiberCode = FiberCode.MultimodeGradeIndex;

        // Port number of each wavelength of the merged SM + SM Live port
        private Dictionary<double, int> MergedAcquisitionWavelengths = new Dictionary<double, int>();

        /// <summary>
        /// Serializes add and remove on the three explicitly implemented IInstrumentSourceService
        /// events. Raising those events does not take the lock; it copies the delegate first.
        /// </summary>
        private readonly object eventsLock = new object();

        /// <summary>
        /// Wavelengths still to acquire in the current sequence. currentWavelength is always the
        /// entry most recently dequeued from it, and ProcessDisconnected empties it.
        /// </summary>
        private Queue<WavelengthInfo> wavelengthsInOrder;
        /// <summary>
        /// Backing value for IInstrumentSourceService.IsSourceModeAllowed. Changes raise
        /// SourceModeAllowedChanged only when the value really changes.
        /// </summary>
        private bool sourceModeAllowed;

        /// <summary>
        /// Sequence state. Every flag from isFirstConnectorCheckCompleted through
        /// isAcquisitionWavelengthChanged is reset in OnAcquisitionCompleted, so each new Start
        /// begins with connector check and auto-settings pending again. isInitializationCompleted
        /// is only ever set to true.
        /// </summary>
        private bool isInitializationCompleted;
        private bool isFirstConnectorCheckCompleted;
        private bool isInstrumentBusy;
        private bool stopAcquisitionRequested;
        private bool isAcquisitionModeChanged;
        private bool isAcquisitionRangeAndPulseChanged;
        private bool isAcquisitionWavelengthChanged;
        private bool isAutoSettingsCompleted;
        /// <summary>
        /// Cached option states. null means not yet computed; the first read of the matching
        /// property decides the value and it is never recomputed for the life of the service.
        /// </summary>
        private bool? otdrOptionStatusState;
        private bool? sourceOptionStatusState;
        private bool? iAdvOptionStatusState;
        private bool? quadOptionStatusState;
        private bool? cWDM8WOptionStatus;
        /// <summary>
        /// Each IsExist flag is set only as a side effect of computing the matching Status
        /// property. That is why every *OptionIsExist getter reads its Status property first.
        /// </summary>
        private bool cWDM8WOptionIsExist;
        private bool? cWDM10WOptionStatus;
        private bool cWDM10WOptionIsExist;
        private bool? cWDM18WOptionStatus;
        private bool cWDM18WOptionIsExist;
        private bool? m1310WOptionStatus;
        private bool m1310WOptionIsExist;

        /// <summary>
        /// The wavelength, or cloned wavelength with one selected channel, that the next instrument
        /// operation uses for frequency, range, pulse, fiber code and time.
        /// </summary>
        private WavelengthInfo currentWavelength;
        /// <summary>
        /// Created in ProcessAcquisitionStarted for Time mode only, and disposed in
        /// OtdrAcquisitionCompleted.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Set from Initialize arguments. AddPort and TryToKeepPreviousCompatibleConfiuration use
        /// them to score ports and to choose activated wavelengths and selected channels when the
        /// module configuration is built.
        /// </summary>
        private FiberCode initialFiberCode;

        private List<double> initialWavelengths;
        private List<double> initialChannels;

        /// <summary>
        /// Filled when auto-settings runs across all wavelengths before acquiring, so the full list
        /// can be restored once auto-settings has finished. ProcessAutoSettingsCompleted empties it
        /// after copying it back.
        /// </summary>
        private Queue<WavelengthInfo> remainingWavelengthsToAcquire;

        /// <summary>
        /// Set to true right after an instrument operation is started. Each completion handler
        /// returns at once unless it is set, then clears it, so an event that arrives late or twice
        /// for the same operation is ignored.
        /// </summary>
        private bool instrumentAcqInUse;
        /// <summary>
        /// Set when the source is switched on, or when its parameters are pushed while it is on. It
        /// lets the next TuningModule event through even when no acquisition is in use, and it is
        /// cleared as that event is forwarded.
        /// </summary>
        private bool instrumentSourceLastActionWasToTurnOnSourceOrModifySourceParameterWhenSourceIsOn;

        /// <summary>
        /// First software product from ISoftwareProductService. CreateWavelengthQueue checks its CS
        /// numbers to decide whether the 1550 nm wavelength goes first.
        /// </summary>
        private readonly SoftwareProduct product;

        /// <summary>
        /// True when the address text starts with "simulator:" (ordinal comparison).
        /// </summary>
        private bool simulator;

        /// <summary>
        /// When true, option states are read from the manifest's option objects instead of asking
        /// the platform with the module serial number.
        /// </summary>
        private bool bypassSoftwareOptionsCheck;

        /// <summary>
        /// Optional host that already runs the OTDR. When present, its property notifications
        /// replace the instrument events, and instrument7000 is never created.
        /// </summary>
        private ILinkOlm linkOlm;

        /// <summary>
        /// Set when the linkOlm host reports a first connector check result. A later Stop then
        /// raises the acquisition completion itself, because no instrument is present to report it.
        /// </summary>
        private bool linkOlmCallOnAcquisitionCompleted;

        /// <summary>
        /// Backing delegates for the explicitly implemented source events. They are raised by the
        /// Fire* methods.
        /// </summary>
        private EventHandler<EventArgs> sourceConfigurationChanged;
        private EventHandler<SourceModeAllowedEventArgs> sourceModeAllowedChanged;
        private EventHandler<Ralsanex.Catalog.Otdr.Instrument.SourceModeChangedEventArgs> sourceModeChanged;

        /// <summary>
        /// Looks up the shared services from Context. If a linkOlm host exists, its PropertyChanged
        /// becomes the only event source for acquisitions. Both queues start empty so handlers can
        /// use them before the first Start.
        /// </summary>
        public InstrumentService()
        {
            platformService = Context.Get<IPlatformService>();
            configurationService = Context.Get<ConfigurationStorageService>();
            channelsManagerService = Context.Get<ChannelsManagerService>();
            configStorageCommonSvc = Context.Get<IConfigurationCommonService>();

            linkOlm = Context.Get<ILinkOlm>();
            if (linkOlm != null)
                linkOlm.PropertyChanged += linkOlm_PropertyChanged;

            wavelengthsInOrder = new Queue<WavelengthInfo>();
            remainingWavelengthsToAcquire = new Queue<WavelengthInfo>();

            product = Context.Get<ISoftwareProductService>().GetFirstProduct();
        }

        #region Module Patches

        /// <summary>
        ///     Returns true for Module D variants.
        /// </summary>
        public bool IsModuleD
        {
            // True only when an instrument and its manifest exist and the model name contains one
            // of the three listed substrings. In linkOlm mode instrument7000 is null, so the
            // result is false.
            get
            {
                return instrument7000 != null && instrument7000.OtdrModuleManifest != null &&
                      (instrument7000.OtdrModuleManifest.ModelName.Contains("730D-") ||
                       instrument7000.OtdrModuleManifest.ModelName.Contains("720D-") ||
                       instrument7000.OtdrModuleManifest.ModelName.Contains("715D-"));
            }
        }

        #endregion

        /// <summary>
        /// </summary>
        public event EventHandler AcquisitionCompleted;

        /// <summary>
        /// Public acquisition events. Each is raised through a matching On* method, and the
        /// handlers that call those methods mostly pass the call to the UI context first.
        /// </summary>
        public event EventHandler<AcquisitionTraceEventArgs> AcquisitionNewTraceAvailable;
        public event EventHandler<Ralsanex.Catalog.Otdr.Instrument.AcquisitionStateChangedEventArgs> AcquisitionStateChanged;
        public event EventHandler AfterAcquisitionStarted;
        public event EventHandler<AcquisitionModeEventArgs> AcquisitionModeChangedDuringAcquisition;
        public event EventHandler<TimeRemainingElapseEventArgs> TimeRemainingElapseChanged;
        public event EventHandler<AsyncErrorEventArgs> AsyncErrorOccured;

        public event EventHandler<TuningModuleEventArgs> TuningModuleStateChanged;

        public event EventHandler AutoSettingCompleted;

        public event EventHandler<WavelengthEventArgs> AutoSettingStarted;
        public event EventHandler<System.ComponentModel.CancelEventArgs> BeforeAcquisitionStarted;
        public event EventHandler<LiveFiberDetectedEventArgs> LiveFiberDetected;

        public event EventHandler<Ralsanex.Catalog.Otdr.Instrument.FirstConnectorCheckEventArgs> FirstConnectorCheckCompleted;
        public event EventHandler FirstConnectorCheckStarted;
        public event EventHandler FirstConnectorCheckWarning;

        public event EventHandler SequencerReadyToSwitchOnNextPort;

        public event EventHandler InitializationCompleted;

        public event EventHandler ModuleConnected;
        public event EventHandler ModuleConnecting;
        public event EventHandler ModuleDisconnected;

        /// <summary>
        /// Explicit interface events keep their handlers in private fields. add and remove lock
        /// eventsLock, so subscriptions from different threads do not lose each other.
        /// </summary>
        event EventHandler<EventArgs> IInstrumentSourceService.SourceConfigurationChanged
        {
            add
            {
                lock (eventsLock)
                {
                    sourceConfigurationChanged += value;
                }
            }
            remove
            {
                lock (eventsLock)
                {
                    sourceConfigurationChanged -= value;
                }
            }
        }

        private void FireSourceConfigurationChangedEvent(object sender, EventArgs e)
        {
            // The delegate is copied to a local first, so a remove on another thread between the
            // null test and the call cannot leave a null to invoke.
            EventHandler<EventArgs> handler = sourceConfigurationChanged;
            if (handler != null)
                handler(sender, e);
        }

        event EventHandler<SourceModeAllowedEventArgs> IInstrumentSourceService.SourceModeAllowedChanged
        {
            add
            {
                lock (eventsLock)
                {
                    sourceModeAllowedChanged += value;
                }
            }
            remove
            {
                lock (eventsLock)
                {
                    sourceModeAllowedChanged -= value;
                }
            }
        }

        private void FireSourceModeAllowedChangedEvent(object sender, SourceModeAllowedEventArgs e)
        {
            EventHandler<SourceModeAllowedEventArgs> handler = sourceModeAllowedChanged;
            if (handler != null)
                handler(sender, e);
        }

        event EventHandler<Ralsanex.Catalog.Otdr.Instrument.SourceModeChangedEventArgs> IInstrumentSourceService.SourceModeChanged
        {
            add
            {
                lock (eventsLock)
                {
                    sourceModeChanged += value;
                }
            }
            remove
            {
                lock (eventsLock)
                {
                    sourceModeChanged -= value;
                }
            }
        }

        private void FireSourceModeChangedEvent(object sender, Ralsanex.Catalog.Otdr.Instrument.SourceModeChangedEventArgs e)
        {
            EventHandler<Ralsanex.Catalog.Otdr.Instrument.SourceModeChangedEventArgs> handler = sourceModeChanged;
            if (handler != null)
                handler(sender, e);
        }

        public event EventHandler<WavelengthEventArgs> WavelengthChanged;
        public event EventHandler ModuleChanged;
        public event EventHandler ModuleNotPresent;

        /// <summary>
        /// Connector type used by DoSelfTestConnectorLoss. "UPC" in any case selects UPC; any other
        /// non-empty text selects APC; null or empty falls back to DefaultOtdrConnectorType.
        /// </summary>
        public string CurrentConnectorTypeForCheck { get; set; }

        /// <summary>
        /// Resolved on first use instead of in the constructor, and cached after that.
        /// </summary>
        private TraceManagerService TraceManagerService
        {
            get
            {
                if (traceManagerService == null)
                    traceManagerService = Context.Get<TraceManagerService>();
                return traceManagerService;
            }
        }

        /// <summary>
        /// When no UI context exists, the instrument handlers run their processing on the thread
        /// that raised the event. Otherwise they use Send, which blocks the raising thread until
        /// the UI thread has finished.
        /// </summary>
        private static SynchronizationContext CurrentSynchronizationContext
        {
            get { return Context.UISyncContext; }
        }

        /// <summary>
        /// Each of these flag properties wraps a single read or write of its field in syncRoot.
        /// Code already holding syncRoot writes the fields directly, as OnAcquisitionCompleted
        /// does.
        /// </summary>
        private bool IsFirstConnectorCheckCompleted
        {
            get
            {
                lock (syncRoot)
                {
                    return isFirstConnectorCheckCompleted;
                }
            }

            set
            {
                lock (syncRoot)
                {
                    isFirstConnectorCheckCompleted = value;
                }
            }
        }

        private bool StopAcquisitionRequested
        {
            get
            {
                lock (syncRoot)
                {
                    return stopAcquisitionRequested;
                }
            }

            set
            {
                lock (syncRoot)
                {
                    stopAcquisitionRequested = value;
                }
            }
        }

        private bool IsAcquisitionModeChanged
        {
            get
            {
                lock (syncRoot)
                {
                    return isAcquisitionModeChanged;
                }
            }

            set
            {
                lock (syncRoot)
                {
                    isAcquisitionModeChanged = value;
                }
            }
        }

        private bool IsAcquisitionRangeAndPulseChanged
        {
            get
            {
                lock (syncRoot)
                {
                    return isAcquisitionRangeAndPulseChanged;
                }
            }

            set
            {
                lock (syncRoot)
                {
                    isAcquisitionRangeAndPulseChanged = value;
                }
            }
        }

        private bool IsAcquisitionWavelengthChanged
        {
            get
            {
                lock (syncRoot)
                {
                    return isAcquisitionWavelengthChanged;
                }
            }

            set
            {
                lock (syncRoot)
                {
                    isAcquisitionWavelengthChanged = value;
                }
            }
        }

        private bool IsAutoSettingsCompleted
        {
            get
            {
                lock (syncRoot)
                {
                    return isAutoSettingsCompleted;
                }
            }

            set
            {
                lock (syncRoot)
                {
                    isAutoSettingsCompleted = value;
                }
            }
        }

        /// <summary>
        /// Trace file being filled by the current acquisition. OnAcquisitionCompleted and
        /// SendLiveFiberDetectedEvent test it for null.
        /// </summary>
        private TracesFile AcquiringTracesFile
        {
            get { return TraceManagerService.AcquiringTracesFile; }
        }

        #region IInstrumentService Members

        /// <summary>
        ///     Instrument wavelengths.
        /// </summary>
        public double[] Wavelengths
        {
            // One entry per laser, in manifest order, with duplicates kept. Returns an empty array
            // before a manifest is known.
            get
            {
                if (otdrModuleManifest != null)
                {
                    ModuleManifest o = otdrModuleManifest;
                    var wavelengths = new double[o.Lasers.Count];
                    for (var i = 0; i < wavelengths.Length; ++i)
                        wavelengths[i] = o.Lasers[i].Wavelength;
                    return wavelengths;
                }
                return new double[0];
            }
        }

        /// <summary>
        ///     Instrument.
        /// </summary>
        public Instrument7000 Instrument
        {
            get { return instrument7000; }
        }

        /// <summary>
        /// Based on the manifest, not the instrument, so it is also true in linkOlm mode where
        /// Instrument returns null.
        /// </summary>
        public bool HasInstrument
        {
            get { return otdrModuleManifest != null; }
        }

        /// <summary>
        ///     Manifest.
        /// </summary>
        public object ModuleManifest
        {
            get { return otdrModuleManifest; }
        }

        /// <summary>
        /// Passes through to the instrument. The getter returns an empty string and the setter does
        /// nothing while no instrument exists.
        /// </summary>
        public string SimulatedLink
        {
            get
            {
                var link = string.Empty;
                if (instrument7000 != null)
                    link = instrument7000.SimulatedLink;

                return link;
            }
            set
            {
                if (instrument7000 != null)
                    instrument7000.SimulatedLink = value;
            }
        }

        /// <summary>
        /// Reads 0 when no instrument exists. The setter also does nothing in that case, including
        /// in linkOlm mode.
        /// </summary>
        public double AcquisitionOffset
        {
            get
            {
                if (instrument7000 != null)
                    return instrument7000.OtdrCurrentConfiguration.AcquisitionOffset;
                return 0;
            }
            set
            {
                if (instrument7000 != null)
                {
                    // The configuration is read, one field is changed, and the whole object is
                    // assigned back so the change goes through the instrument's configuration
                    // setter.
                    var conf = instrument7000.OtdrCurrentConfiguration;
                    conf.AcquisitionOffset = value;
                    instrument7000.OtdrCurrentConfiguration = conf;
                }
            }
        }
        /// <summary>
        /// Set in ContinueAcquisition the first time a sequence starts. OnAcquisitionCompleted
        /// clears the field directly while it holds syncRoot.
        /// </summary>
        public bool IsInstrumentBusy
        {
            get
            {
                lock (syncRoot)
                {
                    return isInstrumentBusy;
                }
            }

            private set
            {
                lock (syncRoot)
                {
                    isInstrumentBusy = value;
                }
            }
        }

        /// <summary>
        ///     Instrument is configured with module details.
        /// </summary>
        public bool IsInitializationCompleted
        {
            // Only ModuleInitializationCompleted sets it, and only to true. It makes that method
            // run once.
            get
            {
                lock (syncRoot)
                {
                    return isInitializationCompleted;
                }
            }

            private set
            {
                lock (syncRoot)
                {
                    isInitializationCompleted = value;
                }
            }
        }

        /// <summary>
        /// Last report built by DoSelfTestConnectorLoss. It is null until that method has been
        /// called once.
        /// </summary>
        public SelfTestConnectorLossReport SelfTestConnectorLossReport
        {
            get { return selfTestConnectorLossReport; }
        }

        #endregion

        #region IInstrumentSourceService Members

        /// <summary>
        /// SourceModeAllowedChanged is raised only when the value actually flips, so writing the
        /// same value twice raises nothing.
        /// </summary>
        bool IInstrumentSourceService.IsSourceModeAllowed
        {
            get { return sourceModeAllowed; }
            set
            {
                if (value != sourceModeAllowed)
                {
                    sourceModeAllowed = value;
                    FireSourceModeAllowedChangedEvent(this, new SourceModeAllowedEventArgs(sourceModeAllowed));
                }
            }
        }

        /// <summary>
        /// Subscribed in BuildModuleConfiguration. Catalog source changes reach the module at once,
        /// but only while the module source is on.
        /// </summary>
        private void SourceModeParameters_SettingChanged(object sender, System.EventArgs e)
        {
            if (instrument7000 != null && instrument7000.SourceModeEnabled)
                this.PushSourceConfiguration();
        }

        /// <summary>
        /// Switching on sets the tuning flag first, so the TuningModule event caused by the start
        /// is forwarded, then starts the source with the catalog values. Switching off writes the
        /// module property directly. Both do nothing without an instrument.
        /// </summary>
        bool IInstrumentSourceService.SourceModeEnabled
        {
            get { return instrument7000 != null && instrument7000.SourceModeEnabled; }
            set
            {
                if (instrument7000 != null)
                {
                    if (value)
                    {
                        instrumentSourceLastActionWasToTurnOnSourceOrModifySourceParameterWhenSourceIsOn = true; 
                        instrument7000.StartSourceMode(this.SourceConfigurationToPush);
                    }
                    else
                    {
                        instrument7000.SourceModeEnabled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Push the source <see cref="SourceConfigurationToPush"/> to the module,
        /// but we have to put some care in the operation. 
        /// Check difference between the module source configuration and the
        /// source configuration from catalog before the push.
        /// </summary>
        internal void PushSourceConfiguration()
        {
            // Compares modulation type and value, blink modulation type and value, and wavelength
            // between the module and the catalog, using DoubleCompare for the numbers. The
            // configuration is assigned only when one of them differs, so a setting change that
            // leaves these five values equal sends nothing to the module.
            if (instrument7000 != null)
            {
                var oneConfToPush = instrument7000.OtdrCurrentConfiguration;
                var confToPush = this.SourceConfigurationToPush;
                //check parameter before push
                if (oneConfToPush.SourceModulation != confToPush.SourceModulation ||
                    !Mathematics.DoubleCompare(oneConfToPush.SourceModulationValue, confToPush.SourceModulationValue) ||
                    oneConfToPush.SourceBlinkModulation != confToPush.SourceBlinkModulation ||
                    !Mathematics.DoubleCompare(oneConfToPush.SourceBlinkModulationValue, confToPush.SourceBlinkModulationValue) ||
                    !Mathematics.DoubleCompare(oneConfToPush.SourceWavelength, confToPush.SourceWavelength))
                {
                    // The tuning flag is raised only when the source is already on, because a push
                    // while it is off triggers no tuning that clients need to see.
                    if (instrument7000.SourceModeEnabled)
                    {
                        this.instrumentSourceLastActionWasToTurnOnSourceOrModifySourceParameterWhenSourceIsOn = true; 
                    }
                    instrument7000.CurrentConfiguration = confToPush;
                }
            }
        }

        /// <summary>
        /// Gets out of the config service the current source info and convert 
        /// them to the <see cref="Configuration7000"/> structure, but make sure
        /// the channel is converted to wavelength.
        /// </summary>
        private Configuration7000 SourceConfigurationToPush
        {
            // Starts from the module's current configuration, so every non-source field keeps the
            // module's value, and overwrites only the source fields with catalog values. Returns
            // null when no instrument exists.
            get
            {
                Configuration7000 conf = null;
                if (this.instrument7000 != null)
                {
                    conf = this.instrument7000.OtdrCurrentConfiguration;
                    var paraSource =
                        this.configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters;
                    // A selected channel wins over the source laser. A channel is identified by
                    // its own wavelength, so it is converted here before being sent.
                    if (this.configStorageCommonSvc.SelectedChannel != null)
                    {
                        conf.SourceWavelength = this.configStorageCommonSvc.SelectedChannel.Wavelength;
                    }
                    else
                    {
                        conf.SourceWavelength = paraSource.SourceLaser.Wavelength;
                    }

                    conf.SourceModulation = paraSource.SourceModulation;
                    conf.SourceModulationValue = paraSource.SourceModulationValue;
                    conf.SourceBlinkModulation = paraSource.SourceBlinkModulation;
                    conf.SourceBlinkModulationValue = paraSource.SourceBlinkModulationValue;
                }
                return conf;
            }
        }

        /// <summary>
        ///     Instrument calibration date.
        /// </summary>
        public DateTime CalibrationDate
        {
            // Without an instrument the result is default(DateTime) marked as UTC, not a real
            // calibration date.
            get
            {
                if (instrument7000 != null)
                    return instrument7000.CalibrationDate;
                return DateTime.SpecifyKind(default(DateTime), DateTimeKind.Utc);
            }
        }

        public string ModelType
        {
            get
            {
                if (otdrModuleManifest == null)
                    return string.Empty;
                return otdrModuleManifest.ModelName;
            }
        }

        public string SerialNumber
        {
            get
            {
                if (otdrModuleManifest == null)
                    return string.Empty;
                return otdrModuleManifest.SerialNumber;
            }
        }

        /// <summary>
        /// True for tunable modules and for channel modules. It is false before a manifest is
        /// known.
        /// </summary>
        public bool IsChannelUsed
        {
            get
            {
                if (otdrModuleManifest == null)
                    return false;
                return otdrModuleManifest.IsTunable || otdrModuleManifest.IsChannel;
            }
        }

        #endregion

        #region Module S440A Options

        /// <summary>
        ///     Verifiy if the OTDR option is present
        /// </summary>
        public bool OtdrOptionStatus
        {
            // The result is computed once and cached. In bypass mode it starts as true and then
            // takes the Status of the first OtdrOption in the manifest options. Otherwise the
            // platform is asked with the module serial number and "OTDR", and it is true when no
            // manifest exists. The bypass branch reads the manifest without a null test.
            get
            {
                if (!otdrOptionStatusState.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        otdrOptionStatusState = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            OtdrOption opt = option as OtdrOption;
                            if (opt != null)
                            {
                                otdrOptionStatusState = opt.Status;
                                break;
                            }
                        }
                    }
                    else if (otdrModuleManifest != null)
                    {
                        // optionsInformation is passed by reference, so the platform call can
                        // replace the shared array. IsOptionExist later reads that same array for
                        // the CWDM and 1310 options.
                        otdrOptionStatusState = platformService.Platform.IsOptionActivated(ref optionsInformation,
                             otdrModuleManifest.SerialNumber, "OTDR");
                    }
                    else
                    {
                        otdrOptionStatusState = true;
                    }
                }

                return otdrOptionStatusState.Value;
            }
        }

        /// <summary>
        ///     Verifiy if the source option is present
        /// </summary>
        public bool SourceOptionStatus
        {
            // Same three-branch rule as OtdrOptionStatus, using SourceOption in bypass mode and
            // "SRC" with the platform. The value is cached after the first read.
            get
            {
                if (!sourceOptionStatusState.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        sourceOptionStatusState = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            SourceOption opt = option as SourceOption;
                            if (opt != null)
                            {
                                sourceOptionStatusState = opt.Status;
                                break;
                            }
                        }
                    }
                    else if (otdrModuleManifest != null)
                    {
                        sourceOptionStatusState = platformService.Platform.IsOptionActivated(ref optionsInformation,
                            otdrModuleManifest.SerialNumber, "SRC");
                    }
                    else
                    {
                        sourceOptionStatusState = true;
                    }
                }

                return sourceOptionStatusState.Value;
            }
        }


        /// <summary>
        ///     Verifiy if the iAdv option is present
        /// </summary>
        public bool IadvOptionStatus
        {
            // Same three-branch rule as OtdrOptionStatus, using OlmAdvOption in bypass mode and
            // "IADV" with the platform.
            get
            {
                if (!iAdvOptionStatusState.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        iAdvOptionStatusState = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            OlmAdvOption opt = option as OlmAdvOption;
                            if (opt != null)
                            {
                                iAdvOptionStatusState = opt.Status;
                                break;
                            }
                        }
                    }
                    else if (otdrModuleManifest != null)
                    {
                        iAdvOptionStatusState = platformService.Platform.IsOptionActivated(ref optionsInformation,
                            otdrModuleManifest.SerialNumber, "IADV");
                    }
                    else
                    {
                        iAdvOptionStatusState = true;
                    }
                }

                return iAdvOptionStatusState.Value;
            }
        }

        /// <summary>
        /// Verifiy if the Quad option is present
        /// </summary>
        public bool QuadOptionStatus
        {
            // Unlike the other options, the platform is asked only when the settings validator
            // reports a multimode port; otherwise the option counts as active.
            // GetFilteredOutputPorts reads this for every port.
            get
            {
                if (!quadOptionStatusState.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        quadOptionStatusState = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            QuadOption opt = option as QuadOption;
                            if (opt != null)
                            {
                                quadOptionStatusState = opt.Status;
                                break;
                            }
                        }
                    }
                    else if (settingsValidator.IsMultiModePresent)
                    {
                        // This branch needs both settingsValidator and otdrModuleManifest to be
                        // set. In practice that means the property is first read after Initialize.
                        quadOptionStatusState = platformService.Platform.IsOptionActivated(ref optionsInformation,
                            otdrModuleManifest.SerialNumber, "QUAD");
                    }
                    else
                    {
                        quadOptionStatusState = true;
                    }
                }

                return quadOptionStatusState.Value;
            }
        }

        // This Option only appears when available in the module
        public bool CWDM18WOptionIsExist
        {
            // Reads CWDM18WOptionStatus only to fill the existence flag as a side effect, then
            // returns that flag. The status value itself is not used.
            get
            {
                bool option = this.CWDM18WOptionStatus;

                return cWDM18WOptionIsExist;
            }
        }

        /// <summary>
        ///     Verifiy if the CWDM18W option is present
        /// </summary>
        public bool CWDM18WOptionStatus
        {
            // Cached like the other options. In bypass mode the option exists when the manifest
            // lists at least 18 lasers. Otherwise it exists when "CWDM-18W" appears in the option
            // list returned by the platform. Without a manifest the status is true and existence
            // stays false.
            get
            {
                if (!cWDM18WOptionStatus.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        cWDM18WOptionStatus = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            Cwdm18wOption opt = option as Cwdm18wOption;
                            if (opt != null)
                            {
                                cWDM18WOptionStatus = opt.Status;
                                break;
                            }
                        }

                        // If the module has at least 18 lasers, the option exists
                        if (otdrModuleManifest != null && otdrModuleManifest.Lasers.Count >= 18)
                        {
                            cWDM18WOptionIsExist = true;
                        }
                    }
                    else if (otdrModuleManifest != null)
                    {
                        const string CWDM18W = "CWDM-18W";
                        cWDM18WOptionStatus = platformService.Platform.IsOptionActivated(ref optionsInformation,
                            otdrModuleManifest.SerialNumber, CWDM18W);
                        // Must follow the IsOptionActivated call, because that call may have just
                        // filled optionsInformation.
                        cWDM18WOptionIsExist = this.IsOptionExist(optionsInformation, CWDM18W);
                    }
                    else
                    {
                        cWDM18WOptionStatus = true;
                    }
                }

                return cWDM18WOptionStatus.Value;
            }
        }

        // This Option only appears when available in the module
        public bool CWDM8WOptionIsExist
        {
            get
            {
                // Forces CWDM8WOptionStatus to be computed so cWDM8WOptionIsExist is valid before
                // it is returned.
                bool option = this.CWDM8WOptionStatus;

                return cWDM8WOptionIsExist;
            }
        }

        /// <summary>
        ///     Verifiy if the CWDM8W option is present
        /// </summary>
        public bool CWDM8WOptionStatus
        {
            // Same pattern as CWDM18WOptionStatus with Cwdm8wOption and "CWDM-8W". In bypass mode
            // existence still depends on the manifest having at least 18 lasers.
            get
            {
                if (!cWDM8WOptionStatus.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        cWDM8WOptionStatus = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            Cwdm8wOption opt = option as Cwdm8wOption;
                            if (opt != null)
                            {
                                cWDM8WOptionStatus = opt.Status;
                                break;
                            }
                        }

                        // If the module has at least 18 lasers, the option exists
                        if (otdrModuleManifest != null && otdrModuleManifest.Lasers.Count >= 18)
                        {
                            cWDM8WOptionIsExist = true;
                        }
                    }
                    else if (otdrModuleManifest != null)
                    {
                        const string CWDM8W = "CWDM-8W";
                        cWDM8WOptionStatus = platformService.Platform.IsOptionActivated(ref optionsInformation,
                            otdrModuleManifest.SerialNumber, CWDM8W);
                        cWDM8WOptionIsExist = this.IsOptionExist(optionsInformation, CWDM8W);
                    }
                    else
                    {
                        cWDM8WOptionStatus = true;
                    }
                }

                return cWDM8WOptionStatus.Value;
            }
        }

        // This Option only appears when available in the module
        public bool CWDM10WOptionIsExist
        {
            get
            {
                // Forces CWDM10WOptionStatus to be computed so cWDM10WOptionIsExist is valid
                // before it is returned.
                bool option = this.CWDM10WOptionStatus;

                return cWDM10WOptionIsExist;
            }
        }

        /// <summary>
        ///     Verifiy if the CWDM10W option is present
        /// </summary>
        public bool CWDM10WOptionStatus
        {
            // Same pattern as CWDM18WOptionStatus with Cwdm10wOption and "CWDM-10W". In bypass
            // mode existence depends on at least 18 lasers.
            get
            {
                if (!cWDM10WOptionStatus.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        cWDM10WOptionStatus = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            Cwdm10wOption opt = option as Cwdm10wOption;
                            if (opt != null)
                            {
                                cWDM10WOptionStatus = opt.Status;
                                break;
                            }
                        }

                        // If the module has at least 18 lasers, the option exists
                        if (otdrModuleManifest != null && otdrModuleManifest.Lasers.Count >= 18)
                        {
                            cWDM10WOptionIsExist = true;
                        }
                    }
                    else if (otdrModuleManifest != null)
                    {
                        const string CWDM10W = "CWDM-10W";
                        cWDM10WOptionStatus = platformService.Platform.IsOptionActivated(ref optionsInformation,
                            otdrModuleManifest.SerialNumber, CWDM10W);
                        cWDM10WOptionIsExist = this.IsOptionExist(optionsInformation, CWDM10W);
                    }
                    else
                    {
                        cWDM10WOptionStatus = true;
                    }
                }

                return cWDM10WOptionStatus.Value;
            }
        }

        // This Option only appears when available in the module
        public bool M1310WOptionIsExist
        {
            get
            {
                // Forces M1310WOptionStatus to be computed so m1310WOptionIsExist is valid before
                // it is returned.
                bool option = this.M1310WOptionStatus;

                return m1310WOptionIsExist;
            }
        }

        /// <summary>
        ///     Verifiy if the 1310W option is present
        /// </summary>
        public bool M1310WOptionStatus
        {
            // Same pattern with Cwdm1310wOption and "M-1310W". In bypass mode existence depends on
            // at least 18 lasers.
            get
            {
                if (!m1310WOptionStatus.HasValue)
                {
                    if (bypassSoftwareOptionsCheck)
                    {
                        m1310WOptionStatus = true;
                        foreach (Ralsanex.Kernos.Platform.Option option in otdrModuleManifest.OptionsInformation.Options)
                        {
                            Cwdm1310wOption opt = option as Cwdm1310wOption;
                            if (opt != null)
                            {
                                m1310WOptionStatus = opt.Status;
                                break;
                            }
                        }

                        // If the module has at least 18 lasers, the option exists
                        if (otdrModuleManifest != null && otdrModuleManifest.Lasers.Count >= 18)
                        {
                            m1310WOptionIsExist = true;
                        }
                    }
                    else if (otdrModuleManifest != null)
                    {
                        const string M1310W = "M-1310W";
                        m1310WOptionStatus = platformService.Platform.IsOptionActivated(ref optionsInformation,
                          otdrModuleManifest.SerialNumber, M1310W);
                        m1310WOptionIsExist = this.IsOptionExist(optionsInformation, M1310W);
                    }
                    else
                    {
                        m1310WOptionStatus = true;
                    }
                }

                return m1310WOptionStatus.Value;
            }
        }
        /// <summary>
        /// Exact, case-sensitive name match over the array. An empty array gives false.
        /// </summary>
        private bool IsOptionExist(OptionInformation[] optsInfo, string optionName)
        {
            foreach (OptionInformation info in optsInfo)
            {
                if (info.Name.Equals(optionName))
                    return true;
            }

            return false;
        }

        #endregion

        #region Instrument Configurations

        /// <summary>
        /// Acquisition mode is held as Realtime or Time. IsRealtime reads it; setting IsRealtime
        /// changes it through ParametersChanged.
        /// </summary>
        public bool IsRealtime
        {
            get { return acquisitionMode == CMOD.Configurations.AcquisitionMode.Realtime; }

            // Acts only on a real change. ParametersChanged records the new mode and, when an
            // acquisition is running, rebuilds the queue and stops the instrument so the next
            // completion restarts in the new mode.
            set
            {
                if ((acquisitionMode == CMOD.Configurations.AcquisitionMode.Realtime) != value)
                    ParametersChanged(false, false, true, value);
            }
        }

        public string InstrumentSlot
        {
            // Uses the instrument's SlotNumber when it is zero or more. Otherwise it uses the slot
            // of the address when the address has the RalleLix Address type. Any exception, and
            // every other case, gives an empty string.
            get
            {
                try
                {
                    if (instrument7000 != null)
                    {
                        if (instrument7000.SlotNumber >= 0)
                        {
                            return instrument7000.SlotNumber.ToString();
                        }
                        var address = instrument7000.Address as Ralsanex.Kernos.IO.RalleLix.Address;
                        if (address != null)
                        {
                            return address.Slot.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
                catch
                {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// When event subscriptions exist, disposing the remover and unregistering both objects
        /// from the sponsor is the whole teardown, and instrument7000 is cleared before the direct
        /// Dispose test. The instrument is disposed directly only when no remover was ever created.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (instrumentEventHandlerRemover != null)
                {
                    instrumentEventHandlerRemover.Dispose();
                    this.clientSponsor.Unregister(instrumentEventHandlerRemover);
                    this.clientSponsor.Unregister(instrument7000);
                    instrument7000 = null;
                    instrumentEventHandlerRemover = null;
                }

                if (instrument7000 != null)
                {
                    instrument7000.Dispose();
                }

                if (instrumentFactory != null)
                {
                    instrumentFactory.Dispose();
                    this.clientSponsor.Unregister(instrumentFactory);
                    instrumentFactory = null;
                }
            }
            catch (SocketException ex)
            {
                // Socket and remoting failures while tearing down are written to the trace output
                // and dropped. Any other exception type still propagates to the caller.
                System.Diagnostics.Trace.WriteLine("Exception in InstrumentService.Dispose: " + ex.ToString());
            }
            catch (RemotingException ex)
            {
                System.Diagnostics.Trace.WriteLine("Exception in InstrumentService.Dispose: " + ex.ToString());
            }
        }

        /// <summary>
        ///     Initialize instrument and subscribe to events.
        /// </summary>
        /// <param name="address"></param>
        public void Initialize(object address, FiberCode fiberCode, List<double> wavelengths, List<double> channels)
        {
            // The initial fiber code, wavelengths and channels are kept for
            // BuildModuleConfiguration, which runs later from ModuleInitializationCompleted. They
            // have to be stored before an instrument can report initialization.
            initialFiberCode = fiberCode;
            initialWavelengths = wavelengths;
            initialChannels = channels;

            // If the platform model is PC PLATFORM PROFESSIONAL, by pass the software options check
            bypassSoftwareOptionsCheck = platformService.ModelName.StartsWith("PC PLATFORM");

            // A simulator address that already bypasses keeps bypassing. Otherwise bypass is
            // switched on only when no OTDR manifest can be detected for that address.
            simulator = address.ToString().StartsWith("simulator:", StringComparison.Ordinal);
            if (simulator && !bypassSoftwareOptionsCheck)
            {
                Ralsanex.Kernos.Platform.Detection.ModuleManifest manifest = ModuleIdentifier.GetOtdrModuleManifest(address);
                bypassSoftwareOptionsCheck = manifest == null;
            }

            // Command-line scan. For an /IFURL: or -IFURL: argument, in any letter case, the text
            // after its 7-character prefix becomes the remoting URL, and the last such argument
            // wins. Each /softoptions: or -softoptions: argument is appended with a leading space;
            // for example "-softoptions:x" adds " -softoptions:x". The combined text is handed to
            // the instrument.
            var instOpts = string.Empty;
            var remotingUrl = string.Empty;
            // NOTE: This will handle the case where the user
            // has indicated a remote server by command line.
            foreach (string s in Context.ApplicationService.ComponentLoader.CommandLineArguments)
            {
                if (s.StartsWith("/IFURL:", StringComparison.OrdinalIgnoreCase) ||
                    s.StartsWith("-IFURL:", StringComparison.OrdinalIgnoreCase))
                {
                    remotingUrl = s.Remove(0, 7);
                }
                if (s.StartsWith("/softoptions:", StringComparison.OrdinalIgnoreCase) ||
                    s.StartsWith("-softoptions:", StringComparison.OrdinalIgnoreCase))
                {
                    instOpts = instOpts + " " + s;
                }
            }

            if (!string.IsNullOrEmpty(remotingUrl))
            {
                // Activates the Factory at the given URL through .NET remoting. Registering it
                // with the ClientSponsor keeps its lease renewed while the service holds it.
                instrumentFactory = (Factory) Activator.CreateInstance(typeof (Factory), null,
                                                                       new object[] {new UrlAttribute(remotingUrl)});
                this.clientSponsor.Register(instrumentFactory);
            }


            // If the LinkOLM is set to us, we already have an OTDR instance
            if (linkOlm != null)
            {
                // linkOlm mode: manifest and validator come from the host and initialization
                // completes at once. instrument7000 stays null, so the event subscription below is
                // skipped and the host's PropertyChanged drives everything.
                otdrModuleManifest = (ModuleManifest) linkOlm.OtdrModuleManifest;
                settingsValidator = (SettingsValidator) linkOlm.OtdrSettingsValidator;

                // So we fire initialisation completed
                ModuleInitializationCompleted();
            }
            else
            {
                if (instrumentFactory != null)
                {
                    instrument7000 =
                        (Instrument7000)
                        instrumentFactory.GetInstrument(address.ToString(), typeof (Instrument7000), instOpts);
                }
                else
                {
                    // A locally constructed instrument has its reference count incremented here,
                    // matching the remover that is later set to decrement on dispose.
                    instrument7000 = new Instrument7000(address, null, instOpts);
                    IReferenceCountDisposable refobj = instrument7000;
                    if (!ReferenceEquals(refobj, null))
                        refobj.Increment();
                }

                // Both values are read right after creation and must be present before
                // ModuleInitializationCompleted builds the configuration.
                otdrModuleManifest = instrument7000.OtdrModuleManifest;
                settingsValidator = instrument7000.SettingsValidator;
            }

            // Subscribe to all the events
            if (instrument7000 != null)
            {
                // Each entry pairs an instrument event name with a handler wrapped by
                // EventHandlerShim. The remover created from the collection owns every
                // subscription, so disposing it removes them together.
                var collection = new EventHandlerEntryCollection();
                collection.Add("InitializationCompleted",
                               EventHandlerShim.Create(instrument7000_InitializationCompleted));
                collection.Add("AcquisitionStateChanged",
                               EventHandlerShim<Ralsanex.Otdr.Instrument.AcquisitionStateChangedEventArgs>.Create(
                                   instrument7000_AcquisitionStateChanged));
                collection.Add("AsyncError", EventHandlerShim<AsyncErrorEventArgs>.Create(instrument7000_AsyncError));
                collection.Add("TuningModule",
                               EventHandlerShim<TuningModuleEventArgs>.Create(instrument7000_TuningModule));
                collection.Add("AutoSettingsStarted",
                               EventHandlerShim.Create(instrument7000_AutoSettingsStarted));
                collection.Add("AutoSettingsCompleted",
                               EventHandlerShim<AutoSettingsEventArgs>.Create(instrument7000_AutoSettingsCompleted));
                collection.Add("ConfigurationChanged",
                               EventHandlerShim.Create(instrument7000_ConfigurationChanged));

                collection.Add("FirstConnectorCheckStarted",
                               EventHandlerShim.Create(instrument7000_FirstConnectorCheckStarted));
                collection.Add("FirstConnectorCheckCompleted",
                               EventHandlerShim<Ralsanex.Otdr.Instrument.FirstConnectorCheckEventArgs>.Create(
                                   instrument7000_FirstConnectorCheckCompleted));

                collection.Add("OtdrAcquisitionCompleted",
                               EventHandlerShim.Create(
                                   instrument7000_OtdrAcquisitionCompleted));
                collection.Add("OtdrAcquisitionReady",
                               EventHandlerShim.Create(instrument7000_OtdrAcquisitionReady));
                collection.Add("OtdrAcquisitionStarted",
                               EventHandlerShim.Create(instrument7000_OtdrAcquisitionStarted));
                collection.Add("SourceModeChanged",
                               EventHandlerShim<Ralsanex.Otdr.Instrument.SourceModeChangedEventArgs>.Create(instrument7000_SourceModeChanged));
                collection.Add("LiveFiberDetected",
                               EventHandlerShim.Create(instrument7000_LiveFiberDetected));
                collection.Add("ModuleChanged",
                               EventHandlerShim.Create(instrument7000_ModuleChanged));
                collection.Add("ModuleNotPresent",
                               EventHandlerShim.Create(instrument7000_ModuleNotPresent));
                collection.Add("Disconnected", EventHandlerShim.Create(instrument7000_Disconnected));
                collection.Add("Connecting", EventHandlerShim.Create(instrument7000_Connecting));
                collection.Add("Connected", EventHandlerShim.Create(instrument7000_Connected));

                instrumentEventHandlerRemover = instrument7000.CreateEventHandlerRemover(collection);
                // Disposing the remover also decrements the instrument reference taken when the
                // instrument was created.
                instrumentEventHandlerRemover.DecrementReferenceDispose = true;
                this.clientSponsor.Register(instrumentEventHandlerRemover);
                this.clientSponsor.Register(instrument7000);


                // If the instrument was already initialized at startup,
                // call ModuleInitializationCompleted because the instrument initialized
                // event has already been raised before.
                if (instrument7000.State != State.NotPresent)
                {
                    // A later InitializationCompleted event does no harm, because
                    // ModuleInitializationCompleted returns early once IsInitializationCompleted
                    // is set.
                    ModuleInitializationCompleted();
                }
            }
        }

        /// <summary>
        ///     Acquisition time.
        /// </summary>
        public TimeSpan AcquisitionTime
        {
            // Reads TimeSpan.Zero without an instrument. The setter writes only when the value
            // differs, so assigning the same time sends nothing to the module.
            get
            {
                if (instrument7000 != null)
                    return instrument7000.AcquisitionTime;
                return TimeSpan.Zero;
            }

            set
            {
                if (instrument7000 != null)
                {
                    if (instrument7000.AcquisitionTime != value)
                        instrument7000.AcquisitionTime = value;
                }
            }
        }

        /// <summary>
        ///     Start.
        /// </summary>
        public void Start()
        {
            // The stop flag is cleared before the queue is built. PrepareAcquisition dequeues at
            // once, so a queue with no activated wavelength makes Dequeue throw
            // InvalidOperationException.
            StopAcquisitionRequested = false;
            PrepareAcquisition(CreateWavelengthQueue());
        }

        /// <summary>
        ///     Stop.
        /// </summary>
        public void Stop()
        {
            // This flag should tell the InstrumentService to cancel this operation
            StopAcquisitionRequested = true;

            // With a linkOlm host, the host is told to stop. Completion is raised here only when
            // the host already reported a connector check result, since no instrument event will
            // follow.
            if (linkOlm != null)
            {
                linkOlm.StopOtdrAcquisition();
                if (linkOlmCallOnAcquisitionCompleted)
                {
                    linkOlmCallOnAcquisitionCompleted = false;
                    OnAcquisitionCompleted();
                }
            }

            // State is read under syncRoot. When nothing is running, completion is raised at once.
            // Otherwise the instrument is asked to stop, and the completion handlers, which check
            // StopAcquisitionRequested, end the sequence.
            if (instrument7000 != null)
            {
                AcquisitionState acquisitionState;
                State instrumentState;

                lock (syncRoot)
                {
                    acquisitionState = instrument7000.AcquisitionState;
                    instrumentState = instrument7000.State;
                }

                if (acquisitionState == AcquisitionState.Idle || instrumentState == State.Ready)
                {
                    OnAcquisitionCompleted();
                    return;
                }

                lock (syncRoot)
                {
                    instrument7000.Stop();
                }
            }
        }

        /// <summary>
        /// A range or pulse edit during a running acquisition; see ParametersChanged.
        /// </summary>
        public void AcquisitionRangeAndPulseChanged()
        {
            ParametersChanged(true, false, false);
        }

        public void AcquisitionWavelengthChanged()
        {
            ParametersChanged(false, true, false);
        }

        /// <summary>
        /// Wavelength and range are in metres. Both catalog multimode codes are turned into the
        /// module's own multimode code before the query. Returns null when no validator is known.
        /// </summary>
        public IList<double> ValidPulses([Unit(Unit.m)] double wavelength, FiberCode fiberCode, [Unit(Unit.m)] double range)
        {
            if (settingsValidator == null)
                return null;

            return
                settingsValidator.GetValidPulses(wavelength,
                                                 fiberCode == FiberCode.Multimode50Micron ||
                                                fiberCode == FiberCode.MultimodeGradeIndex
                                                    ? internModuleMultimodeFiberCode
                                                    : fiberCode, range);
        }

        /// <summary>
        /// Returns a sorted ascending copy, so callers may change the list freely. Returns null
        /// without a validator.
        /// </summary>
        public IList<double> Pulses
        {
            get
            {
                if (settingsValidator == null)
                    return null;

                List<double> result = settingsValidator.Pulses.ToList();
                result.Sort();

                return result;
            }
        }

        public bool ReserveModule()
        {
            return true;
        }

        public void ReleaseModule()
        {
        }

        /// <summary>
        /// Determines which the type of PC is being loaded
        /// </summary>
        public string DefaultOtdrConnectorType
        {
            // Only the first laser's connector type is looked at. The UPC family maps to "UPC",
            // the APC family maps to "APC", and anything else or a laser-less manifest gives an
            // empty string. Reading it requires an instrument.
            get
            {
                var connectorType = string.Empty;
                ModuleManifest manifest = instrument7000.OtdrModuleManifest;
                if (manifest != null)
                {
                    if (manifest.Lasers.Count > 0)
                    {
                        switch (manifest.Lasers[0].ConnectorType)
                        {
                            case ConnectorType.UPC:
                            case ConnectorType.BI_UPC:
                            case ConnectorType.RTD_UPC:
                            case ConnectorType.UCS_SC_UPC:
                                connectorType = "UPC";
                                break;
                            case ConnectorType.APC:
                            case ConnectorType.EUR_SC_APC:
                            case ConnectorType.SC_APC:
                                connectorType = "APC";
                                break;
                                //no default
                        }
                    }
                }
                return connectorType;
            }
        }

        /// <summary>
        /// Invokes the self test engine for connector loss measurements by 
        /// determining the type of connector and then concatenating all the
        /// results together to display.
        /// </summary>
        private SelfTestConnectorLossReport selfTestConnectorLossReport;
        /// <summary>
        /// A null waveLength passes null wavelengths to the self test; otherwise one wavelength is
        /// tested. The self test runs and is waited on synchronously. If RunSelfTests returns
        /// false, the caller gets a fresh report with no results.
        /// </summary>
        public SelfTestConnectorLossReport DoSelfTestConnectorLoss(double? waveLength)
        {
            SelfTestReport.SaveReport(new SelfTestReport(), Stream.Null);
            selfTestConnectorLossReport = new SelfTestConnectorLossReport();
            var waves = (waveLength == null)
                            ? null
                            : new[] { (double)waveLength };

            var connectorLossTest = new OtdrSelfTest(instrument7000, waves, new[] {SelfTestName.ConnectorLoss});

            // An empty CurrentConnectorTypeForCheck falls back to the module default. Anything
            // other than "UPC", including an empty default, ends up as APC.
            var currentConnectorTypeForCheck = CurrentConnectorTypeForCheck;
            if (string.IsNullOrEmpty(currentConnectorTypeForCheck))
            {
                currentConnectorTypeForCheck = DefaultOtdrConnectorType;
            }

            if (string.Equals(currentConnectorTypeForCheck, "UPC", StringComparison.OrdinalIgnoreCase))
            {
                connectorLossTest.ConnectorType = ConnectorType.UPC;
            }
            else
            {
                connectorLossTest.ConnectorType = ConnectorType.APC;
            }

            if (connectorLossTest.RunSelfTests())
            {
                connectorLossTest.WaitSelfTestsComplete();

                var connectorLossTestReport = connectorLossTest.Report;
                var resultsCollection = connectorLossTestReport.Data;
                
                using (var memoryStream = new MemoryStream())
                {
                    SelfTestReport.SaveReport(connectorLossTestReport, memoryStream);
                    selfTestConnectorLossReport.SavedReport = memoryStream.ToArray();
                }

                // A live fiber is flagged when either the inner exception or the base exception of
                // the original error is a LiveFiberDetectedException. Otherwise an
                // InvalidOperationException sets its own flag. The message is copied in every
                // error case.
                if (connectorLossTestReport.Error != null)
                {
                    if (connectorLossTestReport.Error.OriginalException != null &&
                        ((connectorLossTestReport.Error.OriginalException.InnerException is LiveFiberDetectedException) ||
                         (connectorLossTestReport.Error.OriginalException.GetBaseException() is LiveFiberDetectedException)))
                    {
                        selfTestConnectorLossReport.LiveFiberDetected = true;
                    }
                    else if (connectorLossTestReport.Error.OriginalException is InvalidOperationException)
                    {
                        selfTestConnectorLossReport.InvalidOperationDetected = true;
                    }

                    selfTestConnectorLossReport.ErrorMessage = connectorLossTestReport.Error.Message;
                }

                // Results are read from the first entry even when an error was reported, so Loss
                // and the other values come from whatever that entry holds.
                var results = (ConnectorLossSelfTestResults)resultsCollection.First().Results;

                selfTestConnectorLossReport.Loss = new Loss(results.Loss, results.LossAccuracy);
                // The performance value is cast to int and converted to a percentage for the star
                // rating.
                selfTestConnectorLossReport.StarRatingPercentage = SelfTestBase.ConvertPerformanceToPercent((int)results.TestPerformance);
                selfTestConnectorLossReport.TestStatus = results.TestStatus;
                selfTestConnectorLossReport.FailStatus = results.TestStatusCode == SelfTestStatusCode.STATUS_CODE_FAIL;
                selfTestConnectorLossReport.DiagnosticMessage = results.TestStatusCodeMessage;
                selfTestConnectorLossReport.Reflectance = new Reflectance(results.Reflectance, results.ReflectanceAccuracy);
                selfTestConnectorLossReport.Wavelength = (Wavelength)resultsCollection[0].Settings.Wavelength;
                // Report time is local time, not UTC.
                selfTestConnectorLossReport.ReportDate = DateTime.Now;
            }

            return selfTestConnectorLossReport;
        }

        #endregion

        #region Internal Helper Methods

        /// <summary>
        /// Overload for callers that cannot switch to Realtime; a mode change through it always
        /// means Time mode.
        /// </summary>
        private void ParametersChanged(bool isAcquisitionRangeAndPulseChanged, bool isAcquisitionWavelengthChanged,
                                       bool isAcquisitionModeChanged)
        {
            ParametersChanged(isAcquisitionRangeAndPulseChanged, isAcquisitionWavelengthChanged, isAcquisitionModeChanged, false);
        }

        private void ParametersChanged(bool isAcquisitionRangeAndPulseChanged, bool isAcquisitionWavelengthChanged, bool isAcquisitionModeChanged, bool isModeChangedForRealTime)
        {
            // The mode is stored even when nothing is acquiring, so the next Start uses it.
            if (isAcquisitionModeChanged)
                acquisitionMode = isModeChangedForRealTime ? CMOD.Configurations.AcquisitionMode.Realtime : CMOD.Configurations.AcquisitionMode.Time;

            // The rest applies only while an instrument operation is in flight. In linkOlm mode
            // the host is always treated as acquiring, because its state cannot be read here.
            if (instrumentAcqInUse)
            {
                AcquisitionState acquisitionState;
                State instrumentState;

                if (linkOlm != null)
                {
                    acquisitionState = AcquisitionState.Otdr;
                    instrumentState = State.Acquiring;
                }
                else
                {
                    lock (syncRoot)
                    {
                        acquisitionState = instrument7000.AcquisitionState;
                        instrumentState = instrument7000.State;
                    }
                }

                if (acquisitionState != AcquisitionState.Idle || instrumentState == State.Acquiring)
                {
                    // A mode or wavelength change rebuilds the whole queue from the current
                    // configuration and takes its first entry. The next restart uses the new list
                    // instead of finishing the old one.
                    if (isAcquisitionModeChanged || isAcquisitionWavelengthChanged)
                    {
                        wavelengthsInOrder = CreateWavelengthQueue();
                        currentWavelength = wavelengthsInOrder.Dequeue();
                    }

                    // These flags are read by OtdrAcquisitionCompleted after the stop below
                    // completes. That handler restarts with the updated currentWavelength instead
                    // of moving to the next wavelength.
                    if (isAcquisitionWavelengthChanged)
                        IsAcquisitionWavelengthChanged = isAcquisitionWavelengthChanged;

                    if (isAcquisitionModeChanged)
                        IsAcquisitionModeChanged = isAcquisitionModeChanged;

                    if (isAcquisitionRangeAndPulseChanged)
                    {
                        IsAcquisitionRangeAndPulseChanged = isAcquisitionRangeAndPulseChanged;

                        // When it's static auto settings, the wavelengthsInOrder is not updated when the acquisition is in Range and Pulse
                        if (!IsRealtime &&
                            configurationService.MainConfiguration.General.AutomateChannels &&
                            configurationService.MainConfiguration.General.AllowAutomateChannels &&
                            configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.Wavelengths[
                                configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthIndex].IsChannelUsed)
                        {
                            // Automated channels in static mode also need a fresh queue after a
                            // range or pulse change, since each queued entry is a clone that
                            // carries its own range and pulse.
                            wavelengthsInOrder = CreateWavelengthQueue();
                            currentWavelength = wavelengthsInOrder.Dequeue();
                        }
                    }

                    // Stopping is what triggers the restart: the completion that follows the stop
                    // sees the changed-flags and starts again.
                    lock (syncRoot)
                    {
                        if (linkOlm != null)
                        {
                            linkOlm.StopOtdrAcquisition();
                        }
                        else
                        {
                            instrument7000.Stop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The queue is copied, so the caller's queue is never consumed. The first entry becomes
        /// current right away.
        /// </summary>
        private void PrepareAcquisition(Queue<WavelengthInfo> wavelengthToAcquire)
        {
            wavelengthsInOrder = new Queue<WavelengthInfo>(wavelengthToAcquire);
            currentWavelength = wavelengthsInOrder.Dequeue();
            ContinueAcquisition();
        }

        /// <summary>
        /// BeforeAcquisitionStarted is raised once per busy period. The current wavelength is
        /// written into the selected port first. Then the first pending step runs: connector check
        /// if enabled and not yet done, else auto-settings if enabled and not done, else
        /// acquisition. A passed connector check comes back through here to reach the next step.
        /// </summary>
        public void ContinueAcquisition()
        {
            if (!IsInstrumentBusy)
            {
                IsInstrumentBusy = true;
                DoBeforeAcquisitionStarted();
            }

            // Setting to intern object value of wavelength and fiber code
            configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SetSelectedWavelength(
                currentWavelength.Wavelength, currentWavelength.FiberCode, false);

            if (!IsFirstConnectorCheckCompleted &&
                configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.FirstConnectorCheck)
            {
                StartFirstConnectorCheck();
            }
            else if (!IsAutoSettingsCompleted && configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.AutoSettings)
            {
                StartAutoSettings();
            }
            else
            {
                StartAcquisition();
            }
        }

        /// <summary>
        /// Send runs the event on the UI thread and waits for it, so subscribers have finished
        /// before the instrument is configured.
        /// </summary>
        private void DoBeforeAcquisitionStarted()
        {
            if (CurrentSynchronizationContext == null)
            {
                OnBeforeAcquisitionStarted();
                return;
            }

            CurrentSynchronizationContext.Send(state => OnBeforeAcquisitionStarted(), this);
        }

        /// <summary>
        /// Does nothing when neither a host nor an instrument exists. A pending stop is honoured
        /// instead of starting.
        /// </summary>
        private void StartFirstConnectorCheck()
        {
            if (linkOlm == null && instrument7000 == null)
                return;

            if (StopAcquisitionRequested)
            {
                Stop();
                return;
            }

            // The catalog multimode codes are turned into the module's multimode code, as in
            // ValidPulses.
            Configuration7000 conf = OtdrCurrentConfiguration;
            conf.Frequency = currentWavelength.Frequency;
            conf.Range = currentWavelength.Range;
            conf.Pulse = currentWavelength.Pulse;
            conf.FiberCode = currentWavelength.FiberCode == FiberCode.Multimode50Micron ||
                             currentWavelength.FiberCode == FiberCode.MultimodeGradeIndex
                                 ? internModuleMultimodeFiberCode
                                 : currentWavelength.FiberCode;

            // If the module rejects the new configuration with OtdrControllerException, the
            // previous one is written back and the check still starts. Any other failure ends the
            // sequence: completion is raised, then AsyncErrorOccured.
            try
            {
                Configuration7000 oldConf = OtdrCurrentConfiguration;
                try
                {
                    OtdrCurrentConfiguration = conf;
                }
                catch (OtdrControllerException)
                {
                    OtdrCurrentConfiguration = oldConf;
                }

                // Timing started here is stopped in ProcessFirstConnectorCheckCompleted.
                BenchmarkUtil.Start("First Connector Check");

                lock (syncRoot)
                {
                    StartOtdrFirstConnectorCheck();
                }
            }
            catch (Exception ex)
            {
                OnAcquisitionCompleted();
                OnAsyncErrorOccured(new AsyncErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// Same preparation as the connector check. The end-of-fiber threshold is also set, taking
        /// the WDM value when the module uses channels.
        /// </summary>
        private void StartAutoSettings()
        {
            if (linkOlm == null && instrument7000 == null)
                return;

            if (StopAcquisitionRequested)
            {
                Stop();
                return;
            }

            Configuration7000 conf = OtdrCurrentConfiguration;
            conf.Frequency = currentWavelength.Frequency;
            conf.Range = currentWavelength.Range;
            conf.Pulse = currentWavelength.Pulse;
            conf.FiberCode = currentWavelength.FiberCode == FiberCode.Multimode50Micron ||
                             currentWavelength.FiberCode == FiberCode.MultimodeGradeIndex
                                 ? internModuleMultimodeFiberCode
                                 : currentWavelength.FiberCode;
            conf.EndOfFiberDefinition =
                IsChannelUsed ? configurationService.MainConfiguration.LinkDefinition.EventDetectionThresholds.EndOfFiberWDM : configurationService.MainConfiguration.LinkDefinition.EventDetectionThresholds.EndOfFiber;

            BenchmarkUtil.Start("Auto-Settings",
                                OtdrFormatter.CurrentFormatter.FormatWavelength(currentWavelength.Wavelength));

            try
            {
                // Configuration and start happen under one lock, so a ParametersChanged stop
                // cannot fall between them.
                lock (syncRoot)
                {
                    Configuration7000 oldConf = OtdrCurrentConfiguration;
                    try
                    {
                        OtdrCurrentConfiguration = conf;
                    }
                    catch (OtdrControllerException)
                    {
                        OtdrCurrentConfiguration = oldConf;
                    }

                    StartOtdrAutoSettings();
                }
            }
            catch (Exception ex)
            {
                OnAcquisitionCompleted();
                OnAsyncErrorOccured(new AsyncErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// True only for the three high-resolution module families listed.
        /// </summary>
        public bool IsHiResAvailable
        {
            get
            {
                if (otdrModuleManifest != null)
                {
                    var moduleFamily = otdrModuleManifest.ModuleFamily;
                    if (moduleFamily == ModuleFamily.FtbHi ||
                        moduleFamily == ModuleFamily.FtbHiSta ||
                        moduleFamily == ModuleFamily.FtbHiRat)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Builds the full acquisition configuration from currentWavelength and starts it. Any
        /// exception ends the sequence with completion followed by AsyncErrorOccured.
        /// </summary>
        private void StartAcquisition()
        {
            if (linkOlm == null && instrument7000 == null)
                return;

            if (StopAcquisitionRequested)
            {
                Stop();
                return;
            }

            Configuration7000 conf = OtdrCurrentConfiguration;

            // With a template simulation, the first single-pulse trace's events replace the
            // configured physical events, and positions become relative to the first one. For
            // example, events at 1000 m and 2500 m become 0 m and 1500 m. Null events are skipped.
            if (configurationService.MainConfiguration.TestConfiguration.TemplateSimulation != null
                && configurationService.MainConfiguration.TestConfiguration.TemplateSimulation.SinglePulseTraces.Count > 0)
            {
                conf.PhysicalEvents.Clear();
                var eventOffset = configurationService.MainConfiguration.TestConfiguration.TemplateSimulation.SinglePulseTraces[0].PhysicalEvents[0].Position;
                foreach (var evt in
                    configurationService.MainConfiguration.TestConfiguration.TemplateSimulation.SinglePulseTraces[0]
                                        .PhysicalEvents)
                {
                    if (evt != null)
                        conf.PhysicalEvents.Add(new PhysicalEvent
                        {
                            Position = evt.Position - eventOffset,
                            Loss = evt.Loss,
                            Reflectance = evt.Reflectance
                        });
                }
            }

            // High resolution follows the user setting only for families where IsHiResAvailable is
            // true; otherwise it is forced off.
            conf.HighResolution = IsHiResAvailable
                                      ? configurationService.MainConfiguration.CurrentModuleConfiguration.
                                            ExtendedAcquisitionParameters.UseHighRes
                                      : false;
            conf.Frequency = currentWavelength.Frequency;
            conf.Range = currentWavelength.Range;
            conf.Pulse = currentWavelength.Pulse;
            // As for the connector check and auto-settings, the catalog multimode codes are
            // translated to the module's real multimode code.
            conf.FiberCode = currentWavelength.FiberCode == FiberCode.Multimode50Micron ||
                             currentWavelength.FiberCode == FiberCode.MultimodeGradeIndex
                                 ? internModuleMultimodeFiberCode
                                 : currentWavelength.FiberCode;
            conf.EndOfFiberDefinition =
                IsChannelUsed ? configurationService.MainConfiguration.LinkDefinition.EventDetectionThresholds.EndOfFiberWDM : configurationService.MainConfiguration.LinkDefinition.EventDetectionThresholds.EndOfFiber;
            // Time is a whole number of seconds; for example 30 gives 00:00:30.
            conf.AcquisitionTime = new TimeSpan(0, 0, currentWavelength.Time);
            // Catalog Time maps to the instrument's Time mode. Realtime maps to RealTime.
            conf.AcquisitionMode = acquisitionMode == CMOD.Configurations.AcquisitionMode.Time
                                       ? Ralsanex.Otdr.Instrument.AcquisitionMode.Time
                                       : Ralsanex.Otdr.Instrument.AcquisitionMode.RealTime;

            // Detect MPO input port & set up OutputPort on the Configuration7000.OutputPort
            if (linkOlm != null && otdrModuleManifest.MpoConnector && IsRealtime)
                conf.OutputPort = 1;


            // Timing label combines the formatted wavelength, range and pulse of this step.
            BenchmarkUtil.Start("Acquisition",
                                string.Format("{0} {1} {2}",
                                              OtdrFormatter.CurrentFormatter.FormatWavelength(
                                                  currentWavelength.Wavelength),
                                              OtdrFormatter.CurrentFormatter.FormatDistance(
                                                  currentWavelength.Range),
                                              OtdrFormatter.CurrentFormatter.FormatPulse(currentWavelength.Pulse)));

            try
            {
                lock (syncRoot)
                {
                    OtdrCurrentConfiguration = conf;
                }

                lock (syncRoot)
                {
                    // A linkOlm host in static mode is not asked to acquire here. The sequence
                    // completes at once, the host is brought forward and told to refresh its OLM
                    // measurement. Realtime, or a real instrument, starts the OTDR acquisition.
                    if (!IsRealtime && linkOlm != null)
                    {
                        // LinkOlm in static Range & Pulse
                        OnAcquisitionCompleted();
                        linkOlm.SetForeground();
                        linkOlm.NotifyPropertyChanged("OlmMeasurement");
                    }
                    else
                    {
                        StartOtdrAcquisition();
                    }
                }
            }
            catch (Exception ex)
            {
                OnAcquisitionCompleted();
                OnAsyncErrorOccured(new AsyncErrorEventArgs(ex));
            }
        }

        /// <summary>
        ///     Returns the first custom range that is equal to or larger than the range found.
        /// </summary>
        private double GetCustomAutoSettingsDistance(double rangeFound)
        {
            // If optimized range is on and the found range is not already a custom range of the
            // selected port mode, it is registered as the analysis custom range. The result is
            // then the first entry, in list order, that equals or exceeds the found range. Without
            // optimization and entries 1 km, 2.5 km, 5 km, a found 3 km gives 5 km. First throws
            // when no entry qualifies.
            var customRangeFound = new CMOD.Configurations.CustomRange(rangeFound);
            if (configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.UseOptimizedRange &&
                !configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.GetCustomRanges(
                    configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.PortMode)
                                     .Contains(customRangeFound))
            {
                configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.SetAnalysisCustomRange(
                   configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.PortMode,
                    customRangeFound);
            }

            customRangeFound =
                configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.GetCustomRanges(
                    configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.PortMode)
                                    .CustomRangeListWithAnalysisCustomRange.First(
                                        d => d.Equals(customRangeFound) || d.Range > customRangeFound.Range);

            return customRangeFound.Range;
        }

        /// <summary>
        /// Ends the sequence first, then chooses the event kind. A single-port module with a trace
        /// file open, or the merged SM + SM Live port, gets plain detection. A SingleMode port gets
        /// a switch request when a SingleModeLive port exists. A SingleModeLive port gets a restart
        /// request. Every other case gets plain detection.
        /// </summary>
        private void SendLiveFiberDetectedEvent()
        {
            StopAcquisitionRequested = true;
            OnAcquisitionCompleted();

            if ((AcquiringTracesFile != null && configurationService.MainConfiguration.CurrentModuleConfiguration.Ports.Count == 1) ||
                configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.PortMode ==
                PortMode.SingleModeAndSingleModeLive)
            {
                OnLiveFiberDetected(new LiveFiberDetectedEventArgs(LiveFiberDetectedEvents.LigthDetected));
                return;
            }

            if (configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.PortMode == PortMode.SingleMode)
            {
                if (configurationService.MainConfiguration.CurrentModuleConfiguration.Ports.Any(p => p.PortMode == PortMode.SingleModeLive))
                {
                    OnLiveFiberDetected(new LiveFiberDetectedEventArgs(LiveFiberDetectedEvents.LigthDetectedAndSwitchToSMLive));
                    return;
                }
            }

            if (configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.PortMode == PortMode.SingleModeLive)
                OnLiveFiberDetected(new LiveFiberDetectedEventArgs(LiveFiberDetectedEvents.LigthDetectedAndRestartAcq));
            else
                OnLiveFiberDetected(new LiveFiberDetectedEventArgs(LiveFiberDetectedEvents.LigthDetected));
        }

        /// <summary>
        /// Runs once. Under syncRoot it initializes the module configuration for the serial number,
        /// builds ranges before ports because port building reads the custom ranges, and marks
        /// completion. Source-mode permission and the InitializationCompleted event follow outside
        /// the lock.
        /// </summary>
        private void ModuleInitializationCompleted()
        {
            lock (syncRoot)
            {
                if (IsInitializationCompleted)
                    return;

                if (linkOlm == null && instrument7000 == null)
                    return;

                configurationService.MainConfiguration.InitModuleConfiguration(otdrModuleManifest.SerialNumber);
                BuildModuleRangesConfiguration();
                BuildModuleConfiguration();

                IsInitializationCompleted = true;
            }

            ((IInstrumentSourceService)this).IsSourceModeAllowed = !IsInstrumentBusy;

            OnInitializationCompleted();
        }

        /// <summary>
        /// Requires, among the filtered ports, at least one single-mode (SingleMode or G652) port
        /// without live-fiber testing and at least one with it. Those are the two ports a sequencer
        /// switches between.
        /// </summary>
        public bool IsAcquisitionSequencerAllowed
        {
            get
            {
                List<SettingsValidator.OutputPortInfo> outputPorts = this.GetFilteredOutputPorts();

                bool isSequencerAllowed1 = outputPorts.Any(p => (p.FiberCode == FiberCode.SingleMode ||
                                             p.FiberCode == FiberCode.G652)
                                            && !p.LiveFiberTesting);

                bool isSequencerAllowed2 = outputPorts.Any(p => (p.FiberCode == FiberCode.SingleMode ||
                                                                 p.FiberCode == FiberCode.G652)
                                                                && p.LiveFiberTesting);

                return isSequencerAllowed1 && isSequencerAllowed2;
            }
        }

        /// <summary>
        /// Keeps every port while QuadOptionStatus is true. Otherwise only ports with one of the
        /// two multimode fiber codes are kept. QuadOptionStatus is true whenever the validator
        /// reports no multimode port, unless bypass mode reads it from the manifest.
        /// </summary>
        public List<SettingsValidator.OutputPortInfo> GetFilteredOutputPorts()
        {
            var filteredOutputPorts = new List<SettingsValidator.OutputPortInfo>();

            foreach (SettingsValidator.OutputPortInfo port in settingsValidator.OutputPorts)
            {
                if (this.QuadOptionStatus ||
                    port.FiberCode == FiberCode.Multimode50Micron ||
                    port.FiberCode == FiberCode.MultimodeGradeIndex)
                {
                    filteredOutputPorts.Add(port);
                }
            }

            return filteredOutputPorts;
        }

        /// <summary>
        /// Returns the port's list unchanged when none of the four options exist. Otherwise a CWDM
        /// count is picked: 18, then 10, then 8, taking the first that both exists and is active.
        /// 1310 inclusion is decided separately. When nothing is active, 8 is used.
        /// </summary>
        private IList<SettingsValidator.WavelengthInfo> GetFilteredOutputWavelengths(SettingsValidator.OutputPortInfo outputPortInfo)
        {
            // If no CWDM, 1310 options exist OR They are not activated
            if (!CWDM18WOptionIsExist && !CWDM10WOptionIsExist && !CWDM8WOptionIsExist && !M1310WOptionIsExist)
            {
                return outputPortInfo.Wavelengths;
            }

            int _filterCWDM = 0;
            bool _includeM1310 = false;
            if (CWDM18WOptionIsExist && CWDM18WOptionStatus)
            {
                _filterCWDM = 18;
            }
            else
                if (CWDM10WOptionIsExist && CWDM10WOptionStatus)
                {
                    _filterCWDM = 10;
                }
                else
                    if (CWDM8WOptionIsExist && CWDM8WOptionStatus)
                    {
                        _filterCWDM = 8;
                    }
            if (M1310WOptionIsExist && M1310WOptionStatus)
            {
                _includeM1310 = true;
            }
            // When no option is activated, fall back to the last 8 wavelengths
            if (_filterCWDM <= 0 && !_includeM1310)
            {
                _filterCWDM = 8;
            }

            // Each wavelength info is cloned, and its channel-wavelength array is cut to the last
            // N entries plus any 1.31e-6 m entry when 1310 is included. For example, 18 entries
            // with N = 8 keeps indexes 10 to 17. With N = 0 only the 1310 entries remain, and when
            // N is at least the count all entries stay.
            List<SettingsValidator.WavelengthInfo> test = new List<SettingsValidator.WavelengthInfo>();
            foreach (SettingsValidator.WavelengthInfo wavelengthInfo in outputPortInfo.Wavelengths)
            {
                // filtered list of wavelegnths to the last
                var listWat = new List<double>();
                for (int i = 0; wavelengthInfo.Wavelengths != null && wavelengthInfo.Wavelengths.Length > i; i++)
                {
                    if (i >= (wavelengthInfo.Wavelengths.Count() - _filterCWDM))
                        listWat.Add(wavelengthInfo.Wavelengths[i]);
                    else
                        // Include the 1310 for S440, S450
                        if (_includeM1310 && Mathematics.DoubleCompare(1.31e-6, wavelengthInfo.Wavelengths[i]))
                            listWat.Add(wavelengthInfo.Wavelengths[i]);
                }

                // The clone keeps the validator's own lists unchanged for later calls.
                SettingsValidator.WavelengthInfo info = (SettingsValidator.WavelengthInfo)wavelengthInfo.Clone();
                info.Wavelengths = listWat.ToArray();

                test.Add(info);
            }

            return test;
        }

        /// <summary>
        ///     Based on module details acquired at instrument configuration layer
        ///     prepare module details in configuration structure and list of wavelengths available
        ///     as ports.
        /// </summary>
        private void BuildModuleConfiguration()
        {
            // Rebuilds the port list of the current module configuration from the filtered output
            // ports. It reuses matching settings from the previous ports, picks the selected port
            // by how well it matches the initial fiber code, wavelengths and channels, then fills
            // default thresholds and source settings. Nothing happens without a manifest.
            if (otdrModuleManifest == null)
                return;

            CMOD.Configurations.ModuleConfiguration moduleConfiguration = configurationService.MainConfiguration.CurrentModuleConfiguration;

            // The previous ports are cloned before clearing, so
            // TryToKeepPreviousCompatibleConfiuration can copy user settings from any that match a
            // new port.
            CMOD.Models.Instrument.PortCollection oldPortList = (CMOD.Models.Instrument.PortCollection)moduleConfiguration.Ports.Clone();

            moduleConfiguration.Ports.Clear();

            CMOD.Models.Instrument.Port newSelectedPort = null;

            var isPrefectPortWavelenthFound = PerfectPortWavelengthFound.None;

            foreach (SettingsValidator.OutputPortInfo outputPortModule in this.GetFilteredOutputPorts())
            {
                CMOD.Models.Instrument.PortMode currentPortMode;

                // Single-mode ports become SingleMode or SingleModeLive by their live-fiber flag.
                if (Ralsanex.Otdr.PhysicalFiberCharacteristics.IsMonoModeFiber(outputPortModule.FiberCode))
                {
                    currentPortMode = outputPortModule.LiveFiberTesting ? CMOD.Models.Instrument.PortMode.SingleModeLive : CMOD.Models.Instrument.PortMode.SingleMode;

                    AddPort(oldPortList, outputPortModule, currentPortMode, ref newSelectedPort, ref isPrefectPortWavelenthFound, null);
                }
                else
                    if (Ralsanex.Otdr.PhysicalFiberCharacteristics.IsMultiModeFiber(outputPortModule.FiberCode))
                    {
                        currentPortMode = CMOD.Models.Instrument.PortMode.MultiMode;

                        // A multimode port is added twice, once under each catalog multimode code.
                        // Its real module code is saved in internModuleMultimodeFiberCode so later
                        // instrument configurations can translate back. The port info's FiberCode
                        // is overwritten before each AddPort call.
                        internModuleMultimodeFiberCode = outputPortModule.FiberCode;
                        outputPortModule.FiberCode = FiberCode.Multimode50Micron;

                        AddPort(oldPortList, outputPortModule, currentPortMode, ref newSelectedPort, ref isPrefectPortWavelenthFound, null);

                        outputPortModule.FiberCode = FiberCode.MultimodeGradeIndex;

                        AddPort(oldPortList, outputPortModule, currentPortMode, ref newSelectedPort, ref isPrefectPortWavelenthFound, null);
                    }
            }

            // When both a SingleMode and a SingleModeLive port exist, a merged port numbered -1
            // with G652 code is added. It holds the wavelengths of both, and
            // MergedAcquisitionWavelengths maps each wavelength to its real port number so the
            // sequencer can tell when the next wavelength needs a port switch.
            MergedAcquisitionWavelengths.Clear();
            var portSingleMode = moduleConfiguration.Ports.FirstOrDefault(p => p.PortMode == CMOD.Models.Instrument.PortMode.SingleMode);
            var portSingleModeLive = moduleConfiguration.Ports.FirstOrDefault(p => p.PortMode == CMOD.Models.Instrument.PortMode.SingleModeLive);

            //Adding the SM + SMLIVE port
           
            if (portSingleMode != null && portSingleModeLive != null)
            {

                SettingsValidator.OutputPortInfo SingleModePortModule = new SettingsValidator.OutputPortInfo();
                SingleModePortModule.Number = -1;
                SingleModePortModule.FiberCode = FiberCode.G652;
                var tmpMergedWavelengths = new CMOD.Models.Instrument.WavelengthCollection();

                portSingleMode.Wavelengths.ToList().ForEach(wav =>
                {
                    tmpMergedWavelengths.Add(wav);
                });

                portSingleMode.Wavelengths.ToList().ForEach(wav =>
                                                            MergedAcquisitionWavelengths.Add(wav.Wavelength, portSingleMode.Number));
                portSingleModeLive.Wavelengths.ToList().ForEach(wav =>
                {
                    tmpMergedWavelengths.Add(wav);
                });


                portSingleModeLive.Wavelengths.ToList().ForEach(wav =>
                                                                MergedAcquisitionWavelengths.Add(wav.Wavelength, portSingleModeLive.Number));

             

                AddPort(oldPortList, SingleModePortModule, CMOD.Models.Instrument.PortMode.SingleModeAndSingleModeLive, ref newSelectedPort, ref isPrefectPortWavelenthFound, tmpMergedWavelengths);
            }

            // The best-scoring port from AddPort becomes the selection. The reordering below needs
            // this selection to be set first.
            moduleConfiguration.SelectedPort = newSelectedPort;

            // Have to call after the SelectedPort is affected
            moduleConfiguration.ReorderByPortByWavelength();

            // Only the first initial channel is used to check the channel filter.
            if (initialChannels != null && initialChannels.Count>0)
                ModifyFilterIfNotValideAccordinglyToTheChannel(initialChannels[0]);

            // "Move" default thresholds from default location to the config basic thresholds.
            foreach (CMOD.Models.Instrument.Port port in configurationService.MainConfiguration.CurrentModuleConfiguration.Ports)
            {
                foreach (CMOD.Models.Instrument.WavelengthInfo wav in port.Wavelengths)
                {
                    // A default threshold is added for each port wavelength that has none.
                    // Non-tunable wavelengths also get one per channel wavelength. Existing
                    // thresholds are never replaced.
                    if (configurationService.MainConfiguration.Threshold.BasicThresholds.FindByWavelength(wav.Wavelength) == null)
                    {
                        configurationService.MainConfiguration.Threshold.BasicThresholds.Add(DefaultThresholds.CreateDefaultThreshold(wav.Wavelength));
                    }

                    // Regroup the wavelength gathered by the port, and the Dark color to the channels of the given wavelength
                    if (!wav.IsTunable)
                        foreach (var ch in wav.Channels)
                        {
                            if (configurationService.MainConfiguration.Threshold.BasicThresholds.FindByWavelength(ch.Wavelength) == null)
                            {
                                configurationService.MainConfiguration.Threshold.BasicThresholds.Add(DefaultThresholds.CreateDefaultThreshold(ch.Wavelength));
                            }
                        }
                }
            }

            #region Source

            // If no source laser is set, or it is no longer in the module's laser list, the first
            // laser is used. An empty list makes that index access throw.
            var sourceMode = moduleConfiguration.SourceModeParameters;
            List<CMOD.Models.Instrument.Laser> sourceLaserList = this.GetLaserList();
            // Creat or adjust the source if needed
            if (sourceMode.SourceLaser == null || !sourceLaserList.Contains(sourceMode.SourceLaser))
            {
                sourceMode.SourceLaser = sourceLaserList[0];
            }

            // If at start, the source is already on, need to pull the modulation and wavelength to the source mode
            if (((IInstrumentSourceService)this).SourceModeEnabled)
            {
                // If the source was already on at startup, the module's wavelength or channel and
                // modulation are copied into the catalog, so the catalog shows what the module is
                // emitting.
                Configuration7000 conf = instrument7000.OtdrCurrentConfiguration;
                this.TransferWavelengthOrChannelModuleToBL(sourceMode, conf);
                sourceMode.SetModulation(conf.SourceModulation, conf.SourceModulationValue,
                            conf.SourceBlinkModulation,
                            conf.SourceBlinkModulationValue);
            }

            // From here on, catalog source edits are pushed to the module while its source is on.
            moduleConfiguration.SourceModeParameters.SettingChanged += new EventHandler<System.EventArgs>(this.SourceModeParameters_SettingChanged);

            #endregion
        }

        /// <summary>
        /// Delegates to GetSourceLaserList.
        /// </summary>
        public List<CMOD.Models.Instrument.Laser> GetLaserList()
        {
            return this.GetSourceLaserList();
        }

        /// <summary>
        /// Lasers of all ports in the current module configuration, or an empty list when none
        /// exists.
        /// </summary>
        public List<CMOD.Models.Instrument.Laser> GetSourceLaserList()
        {
            return (this.configurationService.MainConfiguration.CurrentModuleConfiguration != null) ? this
                .configurationService.MainConfiguration.CurrentModuleConfiguration.Ports.GetLaserList() :
                new List<CMOD.Models.Instrument.Laser>();
        }

        /// <summary>
        /// Returns false for the high resolution module families, which are not allowed 330 Hz.
        /// </summary>
        public bool Allow330Hz
        {
            // False for the three high-resolution families and before a manifest is known; true
            // for every other family.
            get
            {
                if (this.otdrModuleManifest != null)
                {
                    return !(this.otdrModuleManifest.ModuleFamily == ModuleFamily.FtbHi
                             || this.otdrModuleManifest.ModuleFamily == ModuleFamily.FtbHiRat
                             || this.otdrModuleManifest.ModuleFamily == ModuleFamily.FtbHiSta);
                }

                return false;
            }
        }

        /// <summary>
        /// Returns false for S440A and S460A to disable the 270Hz in SetupView
        /// </summary>
        public bool Allow270Hz
        {
            // False for the S400 family and the three high-resolution families, and false before a
            // manifest is known.
            get
            {
                if (this.otdrModuleManifest != null)
                {
                    switch (this.otdrModuleManifest.ModuleFamily)
                    {
                        case ModuleFamily.S400:
                        case ModuleFamily.FtbHi:
                        case ModuleFamily.FtbHiRat:
                        case ModuleFamily.FtbHiSta:
                            return false;
                        default:
                            return true;
                    }
                }

                return false;
            }
        }
        
        /// <summary>
        /// Builds one default CustomRanges per port mode from the validator, and records that
        /// mode's range limits in DefaultRanges. It then replaces the module's custom ranges with
        /// the saved ones for each mode, or a clone of the defaults when none were saved.
        /// </summary>
        private void BuildModuleRangesConfiguration()
        {
            var defaultCustomRanges = new CMOD.Configurations.CustomRangesCollection();

            foreach (SettingsValidator.OutputPortInfo outputPortModule in GetFilteredOutputPorts())
            {
                // Only the two multimode codes count as MultiMode; every other fiber code is
                // SingleMode.
                CMOD.Models.Instrument.PortMode _portMode = outputPortModule.FiberCode == FiberCode.Multimode50Micron ||
                outputPortModule.FiberCode == FiberCode.MultimodeGradeIndex
                    ? CMOD.Models.Instrument.PortMode.MultiMode
                    : CMOD.Models.Instrument.PortMode.SingleMode;

                CMOD.Configurations.CustomRanges customRangesModuleForTheCurrentPortType = defaultCustomRanges.GetCustomRanges(_portMode);

                if (customRangesModuleForTheCurrentPortType == null)
                {
                    customRangesModuleForTheCurrentPortType = new CMOD.Configurations.CustomRanges(_portMode);

                    double moduleMinimumRange, moduleMaximumRange;
                    // Limits and default ranges come from the first filtered port of each mode.
                    // Later ports of the same mode are skipped because a CustomRanges already
                    // exists for that mode.
                    settingsValidator.GetTotalRangeLimits(outputPortModule.Number, out moduleMinimumRange, out moduleMaximumRange);

                    IList<double> moduleRanges;
                    if (_portMode == CMOD.Models.Instrument.PortMode.MultiMode)
                    {
                        moduleRanges = settingsValidator.DefaultRangesMultiMode;
                        DefaultRanges.MinimumRangeMM = moduleMinimumRange;
                        DefaultRanges.MaximumRangeMM = moduleMaximumRange;
                    }
                    else
                    {
                        moduleRanges = settingsValidator.DefaultRanges;
                        DefaultRanges.MinimumRangeSM = moduleMinimumRange;
                        DefaultRanges.MaximumRangeSM = moduleMaximumRange;
                    }

                    foreach (double moduleRange in moduleRanges)
                    {
                        customRangesModuleForTheCurrentPortType.CustomRangeList.Add(new CMOD.Configurations.CustomRange(moduleRange));
                    }

                    defaultCustomRanges.Add(customRangesModuleForTheCurrentPortType);
                }
            }

            DefaultRanges.DefaultRangesCollection = defaultCustomRanges;

            // The loaded ranges are cloned before the collection is cleared, so saved user ranges
            // survive the rebuild.
            CMOD.Configurations.CustomRangesCollection loadedCustomRanges = (CMOD.Configurations.CustomRangesCollection)
                configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.Clone();

            configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.Clear();

            // Only modes the module actually has are kept; saved ranges for other modes are
            // dropped. SingleMode is inserted at the front and MultiMode appended at the end.
            foreach (CMOD.Configurations.CustomRanges defaultCustomRange in defaultCustomRanges)
            {
                CMOD.Configurations.CustomRanges keptCustomRange = loadedCustomRanges.GetCustomRanges(defaultCustomRange.PortMode);
                if (keptCustomRange == null)
                    keptCustomRange = (CMOD.Configurations.CustomRanges)defaultCustomRange.Clone();

                // Adding the current Range Collection of the catalog, but keep the MultiMode at the end to maintain the same behavior that before.
                // (To keep the SingleMode range as the default Selected Port).
                if (keptCustomRange.PortMode == CMOD.Models.Instrument.PortMode.MultiMode)
                    configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.Add(keptCustomRange);
                else
                    configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.Insert(0, keptCustomRange);
            }
        }

        private void AddPort(CMOD.Models.Instrument.PortCollection oldPortList, SettingsValidator.OutputPortInfo portModule, CMOD.Models.Instrument.PortMode portMode, ref CMOD.Models.Instrument.Port newSelectedPort, ref PerfectPortWavelengthFound isPrefectPortWavelenthFound, CMOD.Models.Instrument.WavelengthCollection specificWavelengthToUse)
        {
            // Each wavelength takes the port's fiber code. For multimode ports this is the catalog
            // code just set by BuildModuleConfiguration.
            portModule.Wavelengths.ToList().ForEach(wav => 
           {
               wav.FiberCode = portModule.FiberCode; 
           }); // fill the FiberCode from portModule to the Wavelengths

            CMOD.Configurations.ModuleConfiguration moduleConfiguration = configurationService.MainConfiguration.CurrentModuleConfiguration;

             // newPort is built from the module port plus any compatible earlier settings, or uses
             // the given merged wavelength list.
             CMOD.Models.Instrument.Port newPort = this.TryToKeepPreviousCompatibleConfiuration(oldPortList, portModule, portMode, specificWavelengthToUse);            

            // The previous selection is read before the new port is added, for the comparison in
            // the scoring below.
            CMOD.Models.Instrument.Port oldSelPort = moduleConfiguration.SelectedPort;

            moduleConfiguration.Ports.Add(newPort);

            PerfectPortWavelengthFound wavelengthPortFound = PerfectPortWavelengthFound.None;

            // Scoring is skipped once a port has scored PerfectPortWavelengthChannel; later ports
            // then score None and cannot replace it.
            if (newSelectedPort == null || isPrefectPortWavelenthFound != PerfectPortWavelengthFound.PerfectPortWavelengthChannel)
            {
                // PerfectPort is earned by matching the initial fiber code. With no initial
                // wavelengths and a zero fiber code, it is earned by matching the previously
                // selected port instead.
                if (initialFiberCode == newPort.FiberCode || (initialWavelengths == null && initialFiberCode == 0 && oldSelPort != null && oldSelPort.IsEqualsExceptUserPreferenceAndWavelengths(newPort)))
                {
                    wavelengthPortFound |= PerfectPortWavelengthFound.PerfectPort;
                }

                // Counts the port wavelengths that equal some initial wavelength, and requires
                // that count to equal the number of initial wavelengths. Initial {1310 nm, 1550
                // nm} against a port with {1310, 1550, 1625} counts 2 and qualifies. A port with
                // only {1310} counts 1 and does not.
                if (initialWavelengths != null && initialWavelengths.Count > 0
                    && newPort.Wavelengths.Where(x => Mathematics.DoubleCompare(x.Wavelength, initialWavelengths.Where(y => Mathematics.DoubleCompare(y, x.Wavelength)).FirstOrDefault())).Count()
                    //Equal the number of Wavelength
                       == (initialWavelengths.Count))
                {
                    wavelengthPortFound |= PerfectPortWavelengthFound.PerfectWavelength;
                }

                // PerfectChannel is earned when any channel of any port wavelength matches any
                // initial channel frequency.
                if (initialChannels != null && initialChannels.Count > 0)
                {
                    foreach (CMOD.Models.Instrument.WavelengthInfo kb in newPort.Wavelengths)
                    {
                        foreach (CMOD.Configurations.Channel channels in kb.Channels)
                        {
                            foreach (double freq in initialChannels)
                            {
                                if (Mathematics.DoubleCompare(Ralsanex.Kernos.Convert.ToUnit(channels.Frequency, Unit.THz, Unit.THz), Ralsanex.Kernos.Convert.ToUnit(freq, Unit.THz, Unit.THz), 3))
                                {
                                    wavelengthPortFound |= PerfectPortWavelengthFound.PerfectChannel;
                                }
                            }
                        }
                    }
                }
            }

            // The first port is always taken. A later port replaces it only with a strictly higher
            // score, so ties keep the earlier port.
            if (newSelectedPort == null || wavelengthPortFound > isPrefectPortWavelenthFound)
            {
                isPrefectPortWavelenthFound = wavelengthPortFound;
                newSelectedPort = newPort;
            }
        }

        /// <summary>
        ///     Take the new WavelengthInfo gather them to an old one with the same parameters to try to keep all the same parameters from one test to another.
        /// </summary>
        /// <param name="oldPortList"></param>
        /// <param name="newPortModule"></param>
        private CMOD.Models.Instrument.Port TryToKeepPreviousCompatibleConfiuration(CMOD.Models.Instrument.PortCollection oldPortList, SettingsValidator.OutputPortInfo newPortModule, CMOD.Models.Instrument.PortMode portModeToAdd, CMOD.Models.Instrument.WavelengthCollection specificWavelengthToUse)
        {
            //New port, but with the same Name as the old port, ready to keep the exact same configuration if possible
            CMOD.Models.Instrument.Port newPort = new CMOD.Models.Instrument.Port(newPortModule.Number, portModeToAdd, newPortModule.FiberCode);

            // Builds the new port for this module port mode. If an earlier port matches apart from
            // user preferences and wavelengths, a clone of it is used instead, carrying the user's
            // earlier choices into the new configuration.
            foreach (CMOD.Models.Instrument.Port oldPort in oldPortList)
            {
                if (oldPort.IsEqualsExceptUserPreferenceAndWavelengths(newPort))
                {
                    newPort = (CMOD.Models.Instrument.Port)oldPort.Clone();
                    break;
                }
            }

            //the previousConfigurationOfPort parameter will be use in the keep compatible parameters section
            CMOD.Models.Instrument.Port previousConfigurationOfPort = (CMOD.Models.Instrument.Port)newPort.Clone();

            // The selected wavelength is saved before the wavelength list is replaced, so it can
            // be selected again afterward.
            double initialSelectedWavelengthInfo = newPort.SelectedWavelength;
            if (specificWavelengthToUse != null)
            {
                // The merged port takes the given wavelengths as they are, with no filtering or
                // range and pulse validation.
                newPort.Wavelengths = specificWavelengthToUse;
            }
            else
            {
                newPort.Wavelengths.Clear();

                // An earlier wavelength equal apart from user preferences is cloned whole.
                // Otherwise only the channel favourites and the selected channel are carried over.
                foreach (SettingsValidator.WavelengthInfo wavelengthInfoModule in GetFilteredOutputWavelengths(newPortModule))
                {
                    CMOD.Models.Instrument.WavelengthInfo previousWavelengthInfo = previousConfigurationOfPort.Wavelengths.FindByWavelength(wavelengthInfoModule.Wavelength);

                    CMOD.Models.Instrument.WavelengthInfo newWavelengthInfo =
                     new CMOD.Models.Instrument.WavelengthInfo(wavelengthInfoModule.Wavelength, wavelengthInfoModule.FiberCode, ChannelsManagerService.BuildPossibleChannelsList(wavelengthInfoModule));

                    //if a previous test was realized with the same port parameters
                    if (previousWavelengthInfo != null &&
                        previousWavelengthInfo.IsEqualsExceptUserPreference(newWavelengthInfo))
                        // in the way that he could keep all those parameters
                        newWavelengthInfo = (CMOD.Models.Instrument.WavelengthInfo)previousWavelengthInfo.Clone();
                    else
                    if (previousWavelengthInfo != null)
                    {
                        // Set the Channel Favorite from before
                        bool selChFound = false;
                        foreach (CMOD.Configurations.Channel c in newWavelengthInfo.Channels)
                        {
                            CMOD.Configurations.Channel chFound = previousWavelengthInfo.Channels == null ? null : previousWavelengthInfo.Channels.FindByFrequency(c.Frequency);
                            if (chFound != null)
                                c.IsFavorite = chFound.IsFavorite;
                            selChFound = true;
                        }
                        if (selChFound)
                            newWavelengthInfo.SelectedChannel = previousWavelengthInfo.SelectedChannel;
                    }

                    // Channels count as used for a tunable wavelength or when the module lists at
                    // least one channel wavelength.
                    newWavelengthInfo.IsTunable = wavelengthInfoModule.IsTunable;
                    newWavelengthInfo.IsChannelUsed = wavelengthInfoModule.IsTunable || (wavelengthInfoModule.Wavelengths != null && wavelengthInfoModule.Wavelengths.Count() > 0);
                    newWavelengthInfo.UpdateIfFrequencyMustBeShown();
                    newWavelengthInfo.TunableResolution = wavelengthInfoModule.Resolution;

                    channelsManagerService.ValidateCurrentConfiguration(newWavelengthInfo);

                    // The local named range holds the pulse, which is checked against the pulses
                    // valid for the chosen range.
                    double range = newWavelengthInfo.Pulse;

                    //given the default range of the wavelength, set his customRange
                    CMOD.Configurations.CustomRange stockRange = new CMOD.Configurations.CustomRange();
                    // The stored range is kept only if it is one of the port mode's custom ranges.
                    // Otherwise the first custom range of that mode is used.
                    stockRange.Range = newWavelengthInfo.Range;
                    if (!configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.GetCustomRanges(portModeToAdd).Contains(stockRange))
                        //if its not in the custom range of possible, take the first one
                        stockRange = configurationService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.GetCustomRanges(portModeToAdd).CustomRangeList[0];

                    //gives the pulse that correspond with those range and wavelength possibilities
                    IList<double> validPulse = ValidPulses(newWavelengthInfo.Wavelength,
                                                    newWavelengthInfo.FiberCode == FiberCode.Multimode50Micron ||
                                                    newWavelengthInfo.FiberCode == FiberCode.MultimodeGradeIndex
                                                        ? internModuleMultimodeFiberCode
                                                        : newWavelengthInfo.FiberCode,
                                                    stockRange.Range);

                    //if the pulse is no longer valid
                    if (!Mathematics.ContainsDouble(validPulse.ToArray(), newWavelengthInfo.Pulse))
                    {
                        // |
                        // |Old Pulse and Range                          ValidRange
                        // V                                             V
                        //-------------------------------------------------
                        //|                     |-|-|-|-|-|-|-|-|-|-| |-|
                        //-------------------------------------------------
                        //             ^         ^
                        //             |         New default Pulse
                        //             ValidPulseRange
                        if (range > validPulse[validPulse.Count - 1])
                            range = validPulse[validPulse.Count - 1];
                        else
                            range = validPulse[0];
                    }
                    // An invalid pulse is clamped: above the largest valid pulse it becomes that
                    // largest, otherwise it becomes the smallest. With valid pulses 10, 30 and 100
                    // ns, a stored 275 ns becomes 100 ns and a stored 20 ns becomes 10 ns.
                    newWavelengthInfo.SetRangePulse(stockRange.Range, range);
                    newPort.Wavelengths.Add(newWavelengthInfo);
                }
            }

            // If the port has a selection, the wavelength equal to the saved one is selected
            // again. With no selection, the first wavelength is selected. If the saved one has
            // disappeared, the first wavelength is used.
            double newSelectedWavelengthInfo = Double.NaN;
            //Restore the selected wavelength
            foreach (CMOD.Models.Instrument.WavelengthInfo wavelengthInfoToSelect in newPort.Wavelengths)
            {
                if (!double.IsNaN(newPort.SelectedWavelength))
                {
                    if (wavelengthInfoToSelect.Wavelength.CompareTo(initialSelectedWavelengthInfo) != 0)
                        continue;
                }

                newPort.SetSelectedWavelength(wavelengthInfoToSelect.Wavelength,
                                              wavelengthInfoToSelect.FiberCode, true);

                newSelectedWavelengthInfo = wavelengthInfoToSelect.Wavelength;
                break;
            }

            if (double.IsNaN(newSelectedWavelengthInfo) && newPort.Wavelengths.Count > 0) // In case the previous selected wavelength is not there anymore
            {
                newPort.SetSelectedWavelength(newPort.Wavelengths[0].Wavelength, newPort.Wavelengths[0].FiberCode, true);
            }

            // With initial wavelengths, only the matching wavelengths stay activated; all others
            // are cleared when the first match is found. If the selection ends up inactive, the
            // first match is selected. Without any match, activation is left alone. The merged
            // port is excluded.
            if (initialWavelengths != null && initialWavelengths.Count > 0 && newPort.PortMode != CMOD.Models.Instrument.PortMode.SingleModeAndSingleModeLive)
            {
                CMOD.Models.Instrument.WavelengthInfo newSelect = null;
                foreach (CMOD.Models.Instrument.WavelengthInfo kl in newPort.Wavelengths.Where(x => Mathematics.DoubleCompare(x.Wavelength, initialWavelengths.Where(y => Mathematics.DoubleCompare(y, x.Wavelength)).FirstOrDefault())))
                {
                    if (newSelect == null)
                    {
                        newSelect = kl;
                        foreach (CMOD.Models.Instrument.WavelengthInfo wil in newPort.Wavelengths)
                        {
                            wil.IsActivated = false;
                        }
                    }

                    kl.IsActivated = true;
                }

                if (!newPort.SelectedWavelengthInfo.IsActivated && newSelect != null)
                {
                    newPort.SetSelectedWavelength(newSelect.Wavelength, newSelect.FiberCode, true);
                }
            }

            // For each wavelength, the channel matching an initial channel becomes selected. When
            // several initial channels match the same wavelength, the last one in the list wins.
            if (initialChannels != null && initialChannels.Count > 0)
            {
                foreach (CMOD.Models.Instrument.WavelengthInfo wl in newPort.Wavelengths)
                {
                    if (wl.Channels == null) continue;

                    foreach (double channelInit in initialChannels)
                    {
                        foreach (CMOD.Configurations.Channel channel in wl.Channels)
                        {
                            if (Mathematics.DoubleCompare(Ralsanex.Kernos.Convert.ToUnit(channel.Frequency, Unit.THz, Unit.THz), (Ralsanex.Kernos.Convert.ToUnit(channelInit, Unit.THz, Unit.THz)), 3))
                            { // Frequency rounding required
                                wl.SelectedChannel = channel;
                                break;
                            }
                        }
                    }
                }
            }

            return newPort;
        }

        /// <summary>
        /// if the channel selected don't corresponde anymore with the filter currently selected, change for another
        /// filter compatible
        /// </summary>
        private void ModifyFilterIfNotValideAccordinglyToTheChannel(double channel)
        {
            // The value is treated as a frequency. Dividing the speed of light in m/s by it gives
            // a wavelength in metres when the frequency is in hertz; 1.934e14 gives about 1.55e-6.
            // The highest filter compatible with both the selected wavelength and that channel is
            // then chosen.
            CMOD.Models.Instrument.WavelengthInfo tmpWavelengthInfo = configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo;
            List<ChannelsFilterType> compatibleFilterTypes =
                ChannelsManagerService.GetCompatibleFilters(tmpWavelengthInfo);

            channelsManagerService.SelectedFilterType = channelsManagerService.GetHighestFilterForChannel(compatibleFilterTypes, 2.99792458e8/channel,
                                             channelsManagerService.SelectedFilterType,
                                             tmpWavelengthInfo);
        }

        #region Timer

        /// <summary>
        /// Timer callbacks run on a thread-pool thread. The tick is sent to the UI context when one
        /// exists.
        /// </summary>
        private void DoTimeRemainingElapseTick(object state1)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessTimeRemainingElapseTick();
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessTimeRemainingElapseTick(), this);
        }

        /// <summary>
        /// Reports elapsed and remaining time only while the instrument is acquiring. Ticks in any
        /// other state are dropped.
        /// </summary>
        private void ProcessTimeRemainingElapseTick()
        {
            if (instrument7000 == null)
                return;

            if (instrument7000.State == State.Acquiring)
            {
                OnTimeRemainingElapseChanged(new TimeRemainingElapseEventArgs(instrument7000.AcquisitionTimeElapsed,
                                                                              instrument7000.AcquisitionTimeRemaining));
            }
        }

        #endregion
        #endregion

        #region Instrument Service Event Handlers

        /// <summary>
        ///     Builds the event arguments holding the acquired trace.
        /// </summary>
        private AcquisitionTraceEventArgs BuildTraceEventArgs()
        {
            // The trace comes from the linkOlm host, from summed raw samples when raw data is
            // requested, or from the instrument's normal trace. Each fiber characteristic gets the
            // catalog fiber code of the current wavelength, not the module's multimode code.
            AcquisitionTraceEventArgs args;
            if (linkOlm != null)
            {
                args = new AcquisitionTraceEventArgs((Trace)linkOlm.OtdrAcquisitionTrace);
            }
            else if (configurationService.MainConfiguration.TestConfiguration.UseRawData)
            {
                args = new AcquisitionTraceEventArgs(instrument7000.TraceWithSummedAcquisitionsSamples);
            }
            else
            {
                args = new AcquisitionTraceEventArgs(instrument7000.Trace);
            }

            foreach (PhysicalFiberCharacteristics pfc in args.AcquisitionTrace.PhysicalFiberCharacteristics)
            {
                // PFC doesn’t know anything about the Fiber Core type so its FiberCode stays Undefined.
                // Assigned the proper value here
                pfc.FiberCode = currentWavelength.FiberCode;
            }

            return args;
        }

        /// <summary>
        /// Creates the wavelength queue depending of Configuration edited from UI
        /// </summary>
        /// <returns></returns>
        private Queue<WavelengthInfo> CreateWavelengthQueue()
        {
            // Builds the acquisition order for the selected port. idx is the wavelength to start
            // from and idxchStart is the channel to start from. Entries before the start are moved
            // after the rest, so activated wavelengths [1310, 1550, 1625] with idx 1 give 1550,
            // 1625, 1310.
            var newWavelengthsInOrder = new Queue<WavelengthInfo>();
            var mc = configurationService.MainConfiguration.CurrentModuleConfiguration;

            var idx = -1;
            var idxchStart = 0;
            
            // When current product contains 2146A -or- the CS2146 mode is checked we change the acquisition wavelength order.
            // This change applies only when non-realtime auto-settings acquisition is in progress.
            if ((product.CSNumbers.Contains("2146") || configurationService.MainConfiguration.TestConfiguration.CS2146Mode))
            {
                // With that product or mode in static acquisition, 1550 nm goes first. Automated
                // channels start at the first favourite channel at 1550 nm; otherwise the start is
                // the first activated 1550 nm wavelength.
                if (!IsRealtime)
                {
                    //If all channel are automated we are looking for 1550 wavelength
                    if (configurationService.MainConfiguration.General.AutomateChannels &&
                        configurationService.MainConfiguration.General.AllowAutomateChannels)
                    {
                        //We look for Channel that are automated acquisition(Favorite)
                        for (int i = 0; i < mc.SelectedPort.Wavelengths[mc.SelectedPort.SelectedWavelengthIndex].Channels.Count; i++)
                        {
                            var ch = mc.SelectedPort.Wavelengths[mc.SelectedPort.SelectedWavelengthIndex].Channels[i];
                            if (Mathematics.DoubleCompare(ch.Wavelength, 1.55e-6) &&
                                ch.IsFavorite)
                            {
                                idxchStart = i;
                                break;
                            }
                        }
                    }
                    else //No channel automated so we are looking for 1550 wavelength selected for acquisition
                        for (int i = 0; i < mc.SelectedPort.Wavelengths.Count(); i++)
                        {
                            if (Mathematics.DoubleCompare(mc.SelectedPort.Wavelengths[i].Wavelength,
                                1.55e-6) && mc.SelectedPort.Wavelengths[i].IsActivated)
                            {
                                idx = i;
                                break;
                            }
                        }
                }
            }

            // The merged port in static mode starts at its first activated wavelength when nothing
            // earlier chose a start.
            if (idx == -1 && mc.SelectedPort.PortMode == CMOD.Models.Instrument.PortMode.SingleModeAndSingleModeLive
                && !IsRealtime)
            {
                for (int i = 0; i < mc.SelectedPort.Wavelengths.Count(); i++)
                {
                    if (mc.SelectedPort.Wavelengths[i].IsActivated)
                    {
                        idx = i;
                        break;
                    }
                }
            }
            
            //If indexing issue for some reason use selected port
            if (idx == -1)
                idx = mc.SelectedPort.SelectedWavelengthIndex;

            //Port SM + Port SM LIVE
            if (mc.SelectedPort.PortMode == CMOD.Models.Instrument.PortMode.SingleModeAndSingleModeLive && !IsRealtime)
            {
                // We do the queue by merging port SM and SMLive port wavelengths

                var smPortWavelength = mc.Ports.FindByPortMode(CMOD.Models.Instrument.PortMode.SingleMode).Wavelengths;
                // Merged port: activated wavelengths of the SingleMode port are queued in rotated
                // order, then activated wavelengths of the SingleModeLive port in list order. All
                // SM entries therefore come before any SM Live entry.
                var smLivePortWavelength = mc.Ports.FindByPortMode(CMOD.Models.Instrument.PortMode.SingleModeLive).Wavelengths;

                //SM port
                for (int i = idx; i < mc.SelectedPort.Wavelengths.Count(); i++)
                {
                    if (mc.SelectedPort.Wavelengths[i].IsActivated &&
                        smPortWavelength.FindByWavelength(mc.SelectedPort.Wavelengths[i].Wavelength) != null)
                    {
                        newWavelengthsInOrder.Enqueue(mc.SelectedPort.Wavelengths[i]);
                    }
                }

                for (int i = 0; i < idx; i++)
                {
                    if (mc.SelectedPort.Wavelengths[i].IsActivated &&
                        smPortWavelength.FindByWavelength(mc.SelectedPort.Wavelengths[i].Wavelength) != null)
                    {
                        newWavelengthsInOrder.Enqueue(mc.SelectedPort.Wavelengths[i]);
                    }
                }


                //Then SMLIVE
                for (int i = 0; i < mc.SelectedPort.Wavelengths.Count(); i++)
                {
                    if (mc.SelectedPort.Wavelengths[i].IsActivated &&
                        smLivePortWavelength.FindByWavelength(mc.SelectedPort.Wavelengths[i].Wavelength) != null)
                        newWavelengthsInOrder.Enqueue(mc.SelectedPort.Wavelengths[i]);
                }
            }
            else //Other ports
            {
                // In static mode, with automated channels or a macrobend filter, on a wavelength
                // that uses channels, one cloned wavelength is queued per chosen channel. The
                // macrobend filter picks the channels compatible with it; otherwise favourite
                // channels are picked. Channels are rotated from idxchStart.
                if (!IsRealtime &&
                    ((configurationService.MainConfiguration.General.AutomateChannels &&
                      configurationService.MainConfiguration.General.AllowAutomateChannels) ||
                     ChannelsManagerService.IsFilterTypeUsedToTestMacrobend(channelsManagerService.SelectedFilterType)) &&
                    mc.SelectedPort.Wavelengths[idx].IsChannelUsed)
                {
                    //Then the selected port start at the selected position to the end of the port,
                    //Second part start from the beginning to the selected position
                   
                    for (int i = idxchStart; i < mc.SelectedPort.Wavelengths[idx].Channels.Count; i++)
                    {
                        var ch = mc.SelectedPort.Wavelengths[idx].Channels[i];
                        if (ChannelsManagerService.IsFilterTypeUsedToTestMacrobend(
                            channelsManagerService.SelectedFilterType))
                        {
                            if (channelsManagerService.GetCompatibleChannels(mc.SelectedPort.Wavelengths[idx],
                                                                             channelsManagerService.
                                                                                 SelectedFilterType).Contains(ch))
                            {
                                var clone = mc.SelectedPort.Wavelengths[idx].Clone() as CMOD.Models.Instrument.WavelengthInfo;
                                clone.SetSelectedChannel(ch, false);
                                newWavelengthsInOrder.Enqueue(clone);
                            }
                        }
                        else if (ch.IsFavorite)
                        {
                            var clone = mc.SelectedPort.Wavelengths[idx].Clone() as CMOD.Models.Instrument.WavelengthInfo;
                            clone.SetSelectedChannel(ch, false);
                            newWavelengthsInOrder.Enqueue(clone);
                        }
                    }
                    for (int i = 0; i < idxchStart; i++)
                    {
                        var ch = mc.SelectedPort.Wavelengths[idx].Channels[i];
                        if (ChannelsManagerService.IsFilterTypeUsedToTestMacrobend(
                            channelsManagerService.SelectedFilterType))
                        {
                            if (channelsManagerService.GetCompatibleChannels(mc.SelectedPort.Wavelengths[idx],
                                                                             channelsManagerService.
                                                                                 SelectedFilterType).Contains(ch))
                            {
                                var clone = mc.SelectedPort.Wavelengths[idx].Clone() as CMOD.Models.Instrument.WavelengthInfo;
                                clone.SetSelectedChannel(ch, false);
                                newWavelengthsInOrder.Enqueue(clone);
                            }
                        }
                        else if (ch.IsFavorite)
                        {
                            var clone = mc.SelectedPort.Wavelengths[idx].Clone() as CMOD.Models.Instrument.WavelengthInfo;
                            clone.SetSelectedChannel(ch, false);
                            newWavelengthsInOrder.Enqueue(clone);
                        }
                    }
                }
                else
                {
                    // Default: activated wavelengths rotated from idx. Inactive wavelengths are
                    // skipped, so the queue can be empty.
                    for (int i = idx; i < mc.SelectedPort.Wavelengths.Count(); i++)
                        if (mc.SelectedPort.Wavelengths[i].IsActivated)
                            newWavelengthsInOrder.Enqueue(mc.SelectedPort.Wavelengths[i]);

                    for (int i = 0; i < idx; i++)
                        if (mc.SelectedPort.Wavelengths[i].IsActivated)
                            newWavelengthsInOrder.Enqueue(mc.SelectedPort.Wavelengths[i]);
                }
            }

            return newWavelengthsInOrder;
        }

        /// <summary>
        ///     Handler for the instrument's acquisition statechanging event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void instrument7000_AcquisitionStateChanged(object sender, Ralsanex.Otdr.Instrument.AcquisitionStateChangedEventArgs e)
        {
            // Instrument handlers follow one pattern: run the processing directly when there is no
            // UI context, otherwise Send it to the UI thread and wait.
            if (CurrentSynchronizationContext == null)
            {
                OnAcquisitionStateChanged(new Ralsanex.Catalog.Otdr.Instrument.AcquisitionStateChangedEventArgs(e.AcquisitionState));
                return;
            }

            CurrentSynchronizationContext.Send(
                state => OnAcquisitionStateChanged(new Ralsanex.Catalog.Otdr.Instrument.AcquisitionStateChangedEventArgs(e.AcquisitionState)), this);
        }

        private void instrument7000_AsyncError(object sender, AsyncErrorEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessAsyncError(e);
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessAsyncError(e), this);
        }

        /// <summary>
        /// Clears the in-use gate first so later completion events for the failed operation are
        /// ignored. Three specific COM error codes are handled as live fiber detection and raise no
        /// AsyncError. Any other error stops a running sequence once initialization has completed,
        /// then reaches clients.
        /// </summary>
        private void ProcessAsyncError(AsyncErrorEventArgs e)
        {
            lock (syncRoot)
            {
                instrumentAcqInUse = false;
            }

            var comException = e.Error.InnerException as System.Runtime.InteropServices.COMException;
            if (comException != null)
            {
                switch (comException.ErrorCode)
                {
                    case unchecked((int) 0xC0047014):
                    case unchecked((int) 0xC0047015):
                    case unchecked((int) 0xC004702A):
                        {
                            SendLiveFiberDetectedEvent();
                            return;
                        }
                    default:
                        break;
                }
            }

            if (IsInitializationCompleted)
                Stop();
            OnAsyncErrorOccured(e);
        }

        private void instrument7000_LiveFiberDetected(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessLiveFiberDetected();
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessLiveFiberDetected(), this);
        }

        /// <summary>
        /// Ignored when no operation is in flight. Otherwise the gate is cleared so the operation's
        /// own completion is ignored.
        /// </summary>
        private void ProcessLiveFiberDetected()
        {
            lock (syncRoot)
            {
                if (!instrumentAcqInUse)
                    return;

                instrumentAcqInUse = false;
            }

            SendLiveFiberDetectedEvent();
        }

        /// <summary>
        /// A TuningModule progress event is dropped when it is not completed, nothing is acquiring
        /// and no source change is pending. A completed event is always forwarded. Forwarding
        /// clears the source flag.
        /// </summary>
        private void instrument7000_TuningModule(object sender, TuningModuleEventArgs e)
        {
            if (e.Completed == false && instrumentAcqInUse == false && instrumentSourceLastActionWasToTurnOnSourceOrModifySourceParameterWhenSourceIsOn==false)
                return;

            this.instrumentSourceLastActionWasToTurnOnSourceOrModifySourceParameterWhenSourceIsOn = false;

            if (CurrentSynchronizationContext == null)
            {
                OnTuningModuleStateChanged(e);
                return;
            }

            CurrentSynchronizationContext.Send(state => OnTuningModuleStateChanged(e), this);
        }
        protected virtual void OnTuningModuleStateChanged(TuningModuleEventArgs e)
        {
            if (TuningModuleStateChanged != null)
                TuningModuleStateChanged(this, e);
        }

        private void instrument7000_AutoSettingsStarted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessAutoSettingsStarted();
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessAutoSettingsStarted(), this);
        }

        /// <summary>
        /// The gate stays set here, since ProcessAutoSettingsCompleted still needs it. The reported
        /// wavelength is the selected channel's when channels are used.
        /// </summary>
        private void ProcessAutoSettingsStarted()
        {
            lock (syncRoot)
            {
                if (!instrumentAcqInUse)
                    return;
            }

            if (StopAcquisitionRequested)
            {
                Stop();
                return;
            }

            OnAutoSettingStarted(currentWavelength.IsChannelUsed
                                     ? currentWavelength.SelectedChannelWavelength
                                     : currentWavelength.Wavelength);
        }

        private void instrument7000_ConfigurationChanged(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessConfigurationChanged();
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessConfigurationChanged(), this);
        }

        /// <summary>
        /// Check if the value of the configuration is equal to the configuration of the module. If not, it will pull back
        /// the new modified value to the config Service.
        /// </summary>
        /// <param name="sourceModeParameter"></param>
        /// <param name="confInstrument"></param>
        /// <returns>True when information is put back into config otherwise false</returns>
        private bool TransferWavelengthOrChannelModuleToBL(CMOD.Configurations.SourceModeParameters sourceModeParameter, Configuration7000 confInstrument)
        {
            // Copies the module's source wavelength into the catalog only when it differs. Without
            // channels the laser wavelength is overwritten. With channels, the compatible channel
            // at that wavelength is selected and the filter adjusted; no matching channel means no
            // change. Returns whether anything was written.
            bool dirty = false;
            //WavelengthOrChannel
            if (!Mathematics.DoubleCompare(sourceModeParameter.SourceLaser.Wavelength, confInstrument.SourceWavelength))
            {
                //transfer a modification of the module AFTER changed to the module wavelength or channel
                if (!this.configStorageCommonSvc.IsChannelUsed)
                {
                    if (!Mathematics.DoubleCompare(sourceModeParameter.SourceLaser.Wavelength,confInstrument.SourceWavelength))
                    {
                        dirty = true;
                        sourceModeParameter.SourceLaser.Wavelength = confInstrument.SourceWavelength;
                    }
                }
                else
                {
                    CMOD.Configurations.Channel chIntrument = Context.Get<ChannelsManagerService>()
                                                       .GetCompatibleChannels(this.configStorageCommonSvc.SelectedSourceWavelengthInfo,
                                                       Ralsanex.Otdr.ChannelsFilterType.Unknown)
                                                       .FirstOrDefault(c => Mathematics.DoubleCompare(c.Wavelength, confInstrument.SourceWavelength));

                    if (chIntrument != null)
                    {
                        //transfer a modification of the module AFTER a channel change
                        if (this.configStorageCommonSvc.SelectedChannel == null || !Mathematics.DoubleCompare(this.configStorageCommonSvc.SelectedChannel.Wavelength, chIntrument.Wavelength))
                        {
                            dirty = true;
                            ModifyFilterIfNotValideAccordinglyToTheChannel(chIntrument.Frequency);
                            this.configStorageCommonSvc.SelectedChannel = chIntrument;
                        }
                    }
                }
            }

            return dirty;
        }

        /// <summary>
        /// Works only while the source is on. The module's wavelength or channel and its modulation
        /// are copied into the catalog, writing the modulation only when it differs, and
        /// SourceConfigurationChanged is always raised.
        /// </summary>
        private void ProcessConfigurationChanged()
        {
            Configuration7000 conf = instrument7000.OtdrCurrentConfiguration;

            // When the source is on, pull the difference from the module and put it in the catalog
            if (((IInstrumentSourceService)this).SourceModeEnabled)
            {
                this.TransferWavelengthOrChannelModuleToBL(configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters, conf);

                SourceModulationContainer sourceModulationContainer = new
                 SourceModulationContainer(conf.SourceModulation, conf.SourceModulationValue, conf.SourceBlinkModulation, conf.SourceBlinkModulationValue);
                if (!sourceModulationContainer.Equals(this.configStorageCommonSvc.SourceModulationContainer))
                {
                    //transfer a modification of the module AFTER changed to the module modulation
                    // Only do this when the are changes....
                    this.configStorageCommonSvc.SourceModulationContainer = sourceModulationContainer;
                }

                //Fire the event to change the view
                this.FireSourceConfigurationChangedEvent(this, new EventArgs());

            }
        }

        /// <summary>
        ///     Handler for the instrument's module changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void instrument7000_ModuleChanged(object sender, EventArgs e)
        {
            // Module events are passed to clients unchanged, on the UI context when one exists.
            if (CurrentSynchronizationContext == null)
            {
                OnModuleChanged(e);
                return;
            }

            CurrentSynchronizationContext.Send(state => OnModuleChanged(e), this);
        }

        private void instrument7000_ModuleNotPresent(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                OnModuleNotPresent(e);
                return;
            }

            CurrentSynchronizationContext.Send(state => OnModuleNotPresent(e), this);
        }

        private void instrument7000_Disconnected(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessDisconnected();
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessDisconnected(), this);
        }

        /// <summary>
        /// Empties the queue and flags a stop, so any later completion ends the sequence instead of
        /// continuing. AcquisitionCompleted is not raised here.
        /// </summary>
        private void ProcessDisconnected()
        {
            wavelengthsInOrder.Clear();
            StopAcquisitionRequested = true;
            OnModuleDisconnected();
        }

        private void instrument7000_Connecting(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                OnModuleConnecting();
                return;
            }

            CurrentSynchronizationContext.Send(state => OnModuleConnecting(), this);
        }

        private void instrument7000_Connected(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                OnModuleConnected();
                return;
            }

            CurrentSynchronizationContext.Send(state => OnModuleConnected(), this);
        }

        private void instrument7000_InitializationCompleted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ModuleInitializationCompleted();
                return;
            }

            CurrentSynchronizationContext.Send(state => ModuleInitializationCompleted(), this);
        }

        private void instrument7000_SourceModeChanged(object sender, Ralsanex.Otdr.Instrument.SourceModeChangedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireSourceModeChangedEvent(sender, new Ralsanex.Catalog.Otdr.Instrument.SourceModeChangedEventArgs(e.Enabled));
                return;
            }

            CurrentSynchronizationContext.Send(state => FireSourceModeChangedEvent(sender, new Ralsanex.Catalog.Otdr.Instrument.SourceModeChangedEventArgs(e.Enabled)), this);
        }

        private void instrument7000_FirstConnectorCheckStarted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessFirstConnectorCheckStarted();
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessFirstConnectorCheckStarted(), this);
        }

        /// <summary>
        /// The gate is kept for the completion handler. A pending stop ends the sequence here
        /// instead of reporting the start.
        /// </summary>
        private void ProcessFirstConnectorCheckStarted()
        {
            lock (syncRoot)
            {
                if (!instrumentAcqInUse)
                    return;
            }

            if (StopAcquisitionRequested)
            {
                OnAcquisitionCompleted();
                return;
            }

            OnFirstConnectorCheckStarted();
        }

        private void instrument7000_FirstConnectorCheckCompleted(object sender, Ralsanex.Otdr.Instrument.FirstConnectorCheckEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessFirstConnectorCheckCompleted(e);
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessFirstConnectorCheckCompleted(e), this);
        }

        /// <summary>
        /// Clears the gate, marks the check done and reports the result. Outcomes are checked in
        /// order: a pending stop completes the sequence; a failure raises a warning and the
        /// sequence does not continue on its own; a pass continues to auto-settings or acquisition;
        /// any other result completes.
        /// </summary>
        private void ProcessFirstConnectorCheckCompleted(Ralsanex.Otdr.Instrument.FirstConnectorCheckEventArgs e)
        {
            lock (syncRoot)
            {
                // If the instrument acquisition is not in use anymore
                if (!instrumentAcqInUse)
                    return;

                instrumentAcqInUse = false;
            }

            BenchmarkUtil.Stop("First Connector Check");

            IsFirstConnectorCheckCompleted = true;

            // We need to fire the event so that the Fiber Continuity pass fail info can be updated
            OnFirstConnectorCheckCompleted(new Ralsanex.Catalog.Otdr.Instrument.FirstConnectorCheckEventArgs(e.Passed));

            // After the check is done, if a Stop was required, let's get out
            if (StopAcquisitionRequested)
            {
                OnAcquisitionCompleted();
            }
            else if (e.Failed)
            {
                OnFirstConnectorCheckWarning();
            }
            else if (e.Passed)
            {
                ContinueAcquisition();
            }
            else
            {
                OnAcquisitionCompleted();
            }
        }

        private void instrument7000_AutoSettingsCompleted(object sender, AutoSettingsEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessAutoSettingsCompleted(e);
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessAutoSettingsCompleted(e), this);
        }

        /// <summary>
        /// An abort or stop ends auto-settings and stops the sequence. When settings are applied by
        /// wavelength, each wavelength is acquired right after its own auto-settings, and
        /// AutoSettings reverts to RemainInAutoSettings once the queue is empty.
        /// </summary>
        private void ProcessAutoSettingsCompleted(AutoSettingsEventArgs e)
        {
            lock (syncRoot)
            {
                if (!instrumentAcqInUse)
                    return;

                instrumentAcqInUse = false;
            }

            // For now, pretend that an Abort is a Stop
            if (e.Aborted || StopAcquisitionRequested)
            {
                OnAutoSettingCompleted();
                Stop();
                return;
            }

            BenchmarkUtil.Stop("Auto-Settings");

            if (configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.
                ApplySettingsByWavelength)
            {
                if (wavelengthsInOrder.Count == 0)
                {
                    IsAutoSettingsCompleted = true;
                    configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.AutoSettings =
                        configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.RemainInAutoSettings;
                }

                OnAutoSettingCompleted();

                // The measured range is turned into a custom range, as in
                // GetCustomAutoSettingsDistance.
                double dist = GetCustomAutoSettingsDistance(e.Range);

                //in the case we are using automated channel acquisition we need to make sure the previous channel stays used

                if (configurationService.MainConfiguration.General.AutomateChannels &&
                    configurationService.MainConfiguration.General.AllowAutomateChannels && currentWavelength.IsChannelUsed)
                {
                    // With automated channels, currentWavelength is a clone for one channel. The
                    // selected port wavelength is taken back with that channel applied, so the new
                    // range and pulse land on the configuration entry.
                    var channelModified = currentWavelength.SelectedChannel;
                    currentWavelength = configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo;
                    //WavelengthInfo of the current wavelength with the same channel
                    currentWavelength.SetSelectedChannel(channelModified, true);
                }

                currentWavelength.SetRangePulse(dist, e.Pulse);

                configurationService
                    .MainConfiguration.CurrentModuleConfiguration.SelectedPort.SetSelectedWavelength(
                    configurationService
                        .MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo
                        .Wavelength,
                    configurationService
                        .MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo
                        .FiberCode, false);

                StartAcquisition();
            }
            else
            {
                // Otherwise the largest range and largest pulse across wavelengths are kept and
                // applied to every wavelength of the port. For example, 1310 nm finding 100 ns and
                // 1550 nm finding 275 ns leaves 275 ns on both.
                if (Double.IsNaN(autoSettingsDistance) || e.Range > autoSettingsDistance)
                {
                    autoSettingsDistance = GetCustomAutoSettingsDistance(e.Range);
                }

                if (Double.IsNaN(autoSettingsPulse) || e.Pulse > autoSettingsPulse)
                {
                    autoSettingsPulse = e.Pulse;
                }

                foreach (CMOD.Models.Instrument.WavelengthInfo wl in configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.Wavelengths)
                {
                    wl.SetRangePulse(autoSettingsDistance, autoSettingsPulse);
                }

                configurationService
                    .MainConfiguration.CurrentModuleConfiguration.SelectedPort.SetSelectedWavelength(
                    configurationService
                        .MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo
                        .Wavelength,
                    configurationService
                        .MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo
                        .FiberCode, false);

                // A wavelength absent from the merged map counts as port -1. Without a merged port
                // both sides are -1, so auto-settings carries on until the queue is empty.
                var portCurrentWavelength = MergedAcquisitionWavelengths.TryGetValue(currentWavelength.Wavelength, out int idxCurr) ? idxCurr : -1;
                var portNextWavelength = wavelengthsInOrder.Count > 0 && MergedAcquisitionWavelengths.TryGetValue(wavelengthsInOrder.Peek().Wavelength, out int idxNext) ? idxNext : -1;

                // "portNextWavelength" need to be check to be sure the Next wavelength is really in a new port. If they both have the same port index, the wavelength selected is a channel from the next wavelength.
                if (wavelengthsInOrder.Count == 0 || portCurrentWavelength != portNextWavelength)
                {
                    IsAutoSettingsCompleted = true;
                    configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.AutoSettings =
                        configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.
                            RemainInAutoSettings;

                    OnAutoSettingCompleted();

                    if (remainingWavelengthsToAcquire.Count > 0)
                    {
                        wavelengthsInOrder = new Queue<CMOD.Models.Instrument.WavelengthInfo>(remainingWavelengthsToAcquire);
                        remainingWavelengthsToAcquire.Clear();
                    }
                    else
                    {
                        wavelengthsInOrder = CreateWavelengthQueue();
                    }

                    PrepareAcquisition(wavelengthsInOrder);
                }
                else
                {
                    // Same port and more wavelengths: auto-settings runs on the next one.
                    currentWavelength = wavelengthsInOrder.Dequeue();

                    StartAutoSettings();
                }
            }
        }

        private void instrument7000_OtdrAcquisitionCompleted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                OtdrAcquisitionCompleted();
                return;
            }

            CurrentSynchronizationContext.Send(state => OtdrAcquisitionCompleted(), this);
        }

        /// <summary>
        /// Handles the end of one acquisition and decides the next step. A mode change reports that
        /// instead of a trace. A stop completes the sequence. A wavelength change with
        /// auto-settings pending reruns auto-settings. Any parameter change restarts acquisition.
        /// Otherwise the next queued wavelength runs, or the sequence completes.
        /// </summary>
        private void OtdrAcquisitionCompleted()
        {
            // The once-per-second elapsed/remaining timer exists only for Time mode. It is
            // disposed here, before the check below, so ticks do not continue after the
            // acquisition has ended, even when the completion itself is ignored.
            if (timer != null)
            {
                timer.Dispose();
            }

            lock (syncRoot)
            {
                if (!instrumentAcqInUse)
                    return;

                instrumentAcqInUse = false;
            }

            // Both sources gone: the sequence ends without building a trace.
            if (linkOlm == null && instrument7000 == null)
            {
                OnAcquisitionCompleted();
                return;
            }                
            
            if (!IsAcquisitionModeChanged)
            {
                OnAcquisitionNewTraceAvailable(BuildTraceEventArgs());
            }
            else
            {
                OnAcquisitionModeChangedDuringAcquisition();
            }

            if (StopAcquisitionRequested)
            {
                OnAcquisitionCompleted();
            }
            else if (!IsAutoSettingsCompleted && configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.AutoSettings && IsAcquisitionWavelengthChanged)
            {
                StartAutoSettings();
            }
            else if (IsAcquisitionModeChanged || IsAcquisitionWavelengthChanged || IsAcquisitionRangeAndPulseChanged)
            {
                // currentWavelength was already replaced by ParametersChanged, so this restarts
                // with the new parameters.
                StartAcquisition();
            }
            else
            {
                if (wavelengthsInOrder.Count == 0)
                {
                    OnAcquisitionCompleted();
                }
                else
                {
                    int portIndex;
                    // Ports are looked up before dequeuing, so current and next both come from
                    // before the move.
                    var portCurrentWavelength = MergedAcquisitionWavelengths.TryGetValue(currentWavelength.Wavelength, out portIndex) ? portIndex : -1;
                    var portNextWavelength = MergedAcquisitionWavelengths.TryGetValue(wavelengthsInOrder.Peek().Wavelength, out portIndex) ? portIndex : -1;

                    currentWavelength = wavelengthsInOrder.Dequeue();

                    // When auto-settings must run across all wavelengths first, the current and
                    // remaining entries are saved for later. On a merged port the queue is limited
                    // to the next port's wavelengths, excluding the current one; otherwise it is
                    // rebuilt whole.
                    if (!IsAutoSettingsCompleted && configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.AutoSettings && !configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.ApplySettingsByWavelength)
                    {
                        remainingWavelengthsToAcquire = new Queue<CMOD.Models.Instrument.WavelengthInfo>();
                        remainingWavelengthsToAcquire.Enqueue(currentWavelength);
                        wavelengthsInOrder.ToList().ForEach(wav => remainingWavelengthsToAcquire.Enqueue(wav));

                        if (MergedAcquisitionWavelengths.Count > 0)
                        {
                            int portIndexFound = -1;
                            wavelengthsInOrder = new Queue<CMOD.Models.Instrument.WavelengthInfo>(CreateWavelengthQueue().ToList().Where(wav => !Mathematics.DoubleCompare(currentWavelength.Wavelength, wav.Wavelength) && MergedAcquisitionWavelengths.TryGetValue(wav.Wavelength, out portIndexFound) && portIndexFound == portNextWavelength));

                        }
                        else
                        {
                            wavelengthsInOrder = CreateWavelengthQueue();
                        }
                    }

                    // On a port change, the connector check must run again on the new port. The
                    // sequence waits for the port switch to be reported; ContinueAcquisition is
                    // public and resumes with the already-dequeued wavelength.
                    if (portCurrentWavelength != portNextWavelength)
                    {
                        IsFirstConnectorCheckCompleted = false;
                        OnSequencerReadyToSwitchOnNextPort();
                    }
                    else
                    {
                        ContinueAcquisition();
                    }
                }
            }

            // Change flags are cleared for every path that reaches here. The early returns above
            // leave them as they are.
            IsAcquisitionWavelengthChanged = false;
            IsAcquisitionModeChanged = false;
            IsAcquisitionRangeAndPulseChanged = false;
        }

        private void instrument7000_OtdrAcquisitionReady(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                OtdrAcquisitionReady();
                return;
            }

            CurrentSynchronizationContext.Send(state => OtdrAcquisitionReady(), this);
        }

        /// <summary>
        /// Intermediate trace: the gate stays set because the acquisition is still running. No
        /// trace is sent while a mode change is pending.
        /// </summary>
        private void OtdrAcquisitionReady()
        {
            lock (syncRoot)
            {
                if (!instrumentAcqInUse)
                    return;
            }

            if (!IsAcquisitionModeChanged)
            {
                OnAcquisitionNewTraceAvailable(BuildTraceEventArgs());
            }
        }

        private void instrument7000_OtdrAcquisitionStarted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                ProcessAcquisitionStarted();
                return;
            }

            CurrentSynchronizationContext.Send(state => ProcessAcquisitionStarted(), this);
        }

        /// <summary>
        /// The timer fires once at once, then every 1000 ms, and only in Time mode.
        /// </summary>
        private void ProcessAcquisitionStarted()
        {
            lock (syncRoot)
            {
                if (!instrumentAcqInUse)
                    return;
            }

            if (acquisitionMode == CMOD.Configurations.AcquisitionMode.Time)
            {
                timer = new Timer(DoTimeRemainingElapseTick, null, 0, 1000);
            }

            OnAfterAcquisitionStarted();
        }
        #endregion

        #region Events

        /// <summary>
        ///     Fires when Acquisition is complete and notifies clients.
        /// </summary>
        protected virtual void OnAcquisitionCompleted()
        {
            // Need to set the active wavelength
            if (AcquiringTracesFile != null)
            {
                // Picks the trace shown after completion. In CS2146 mode with an empty queue, the
                // first entry of a rebuilt queue is used; that is the channel wavelength for
                // non-tunable channel use. Otherwise the trace at the user's last selected
                // wavelength is used, or the first trace.
                var activeWavelength = double.NaN;
                if (configurationService.MainConfiguration.TestConfiguration.CS2146Mode &&
                    wavelengthsInOrder.Count() == 0)
                {
                    wavelengthsInOrder = CreateWavelengthQueue();
                    if (configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.IsChannelUsed && !configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.IsTunable)
                        activeWavelength = wavelengthsInOrder.Dequeue().SelectedChannelWavelength;
                    else
                        activeWavelength = wavelengthsInOrder.Dequeue().Wavelength;
                    wavelengthsInOrder.Clear();
                }
                else
                {
                    foreach (TraceInfo t in AcquiringTracesFile.TraceInfos)
                    {
                        if (Mathematics.DoubleCompare(t.Wavelength, configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.LastSelectedWavelengthByUser))
                        {
                            activeWavelength = t.Wavelength;
                            break;
                        }
                        
                        if (double.IsNaN(activeWavelength))
                        {
                            activeWavelength = t.Wavelength;
                        }
                    }
                }

                if (!double.IsNaN(activeWavelength))
                {
                    TraceManagerService.ActiveWavelength = activeWavelength;
                }
            }

            // syncRoot is already held, so the fields are reset directly. AutoSettings stays on
            // only when RemainInAutoSettings is set.
            lock (syncRoot)
            {
                configurationService.MainConfiguration.CurrentModuleConfiguration.ExtendedAcquisitionParameters.
                    AutoSettings = configurationService.MainConfiguration.CurrentModuleConfiguration.
                                                       ExtendedAcquisitionParameters.AutoSettings &&
                                   configurationService.MainConfiguration.CurrentModuleConfiguration.
                                                       ExtendedAcquisitionParameters.RemainInAutoSettings;
                isAutoSettingsCompleted = false;
                isAcquisitionRangeAndPulseChanged = false;
                isFirstConnectorCheckCompleted = false;
                isInstrumentBusy = false;
                isAcquisitionModeChanged = false;
                isAcquisitionWavelengthChanged = false;
            }

            autoSettingsDistance = Double.NaN;
            autoSettingsPulse = Double.NaN;
            // The user's own selection is put back, undoing the per-step selections made during
            // the sequence.
            configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SetSelectedWavelength(
                configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.
                                     LastSelectedWavelengthByUser,
                configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.
                                     LastSelectedWavelengthFiberCodeByUser, false);


            // In static mode AcquisitionCompleted is raised only after all analysis has finished.
            // The handler is removed before it is added, so it is attached once even when
            // completion runs twice. Realtime raises it at once.
            if (!IsRealtime)
            {
                // If the AllAnalysisCompleted event is the OnAcquisitionCompleted event, we will get multiple trigger.
                TraceManagerService.AllAnalysisCompleted -= traceManagerService_AllAnalysisCompleted;
                TraceManagerService.AllAnalysisCompleted += traceManagerService_AllAnalysisCompleted;
                TraceManagerService.Analyze(new CMOD.Models.AnalysisParameters
                                                {
                                                    TracesFile = AcquiringTracesFile,
                                                    KeepSpanStart = false,
                                                    KeepSpanEnd = false,
                                                    ManuallySetSpans = true,
                                                    SelectSpanEndEvent = true
                                                });
            }
            else if (AcquisitionCompleted != null)
            {
                AcquisitionCompleted(this, null);
            }
        }

        /// <summary>
        /// One-shot: the handler detaches itself before raising AcquisitionCompleted.
        /// </summary>
        private void traceManagerService_AllAnalysisCompleted(object sender, WavelengthCollectionEventArgs e)
        {
            TraceManagerService.AllAnalysisCompleted -= traceManagerService_AllAnalysisCompleted;
            if (AcquisitionCompleted != null)
            {
                AcquisitionCompleted(this, null);
            }
        }

        protected virtual void OnAcquisitionNewTraceAvailable(AcquisitionTraceEventArgs e)
        {
            if (AcquisitionNewTraceAvailable != null)
                AcquisitionNewTraceAvailable(this, e);
        }

        protected virtual void OnAcquisitionStateChanged(Ralsanex.Catalog.Otdr.Instrument.AcquisitionStateChangedEventArgs e)
        {
            if (AcquisitionStateChanged != null)
                AcquisitionStateChanged(this, e);
        }

        protected virtual void OnAfterAcquisitionStarted()
        {
            if (AfterAcquisitionStarted != null)
                AfterAcquisitionStarted(this, null);
        }

        protected virtual void OnAcquisitionModeChangedDuringAcquisition()
        {
            if (AcquisitionModeChangedDuringAcquisition != null)
                AcquisitionModeChangedDuringAcquisition(this, new AcquisitionModeEventArgs(acquisitionMode));
        }

        protected virtual void OnAsyncErrorOccured(AsyncErrorEventArgs e)
        {
            if (AsyncErrorOccured != null)
                AsyncErrorOccured(this, e);
        }

        protected virtual void OnFirstConnectorCheckWarning()
        {
            if (FirstConnectorCheckWarning != null)
                FirstConnectorCheckWarning(this, null);
        }

        protected virtual void OnSequencerReadyToSwitchOnNextPort()
        {
            if (SequencerReadyToSwitchOnNextPort != null)
                SequencerReadyToSwitchOnNextPort(this, null);
        }

        protected virtual void OnAutoSettingCompleted()
        {
            if (AutoSettingCompleted != null)
                AutoSettingCompleted(this, null);
        }

        protected virtual void OnAutoSettingStarted(double wavelength)
        {
            if (AutoSettingStarted != null)
                AutoSettingStarted(this, new WavelengthEventArgs(wavelength));
        }

        protected virtual void OnBeforeAcquisitionStarted()
        {
            if (BeforeAcquisitionStarted != null)
            {
                var e = new CancelEventArgs(false);
                BeforeAcquisitionStarted(this, e);
            }
        }

        protected virtual void OnLiveFiberDetected(LiveFiberDetectedEventArgs e)
        {
            if (LiveFiberDetected != null)
                LiveFiberDetected(this, e);
        }

        protected virtual void OnFirstConnectorCheckCompleted(Ralsanex.Catalog.Otdr.Instrument.FirstConnectorCheckEventArgs e)
        {
            if (FirstConnectorCheckCompleted != null)
                FirstConnectorCheckCompleted(this, e);
        }

        protected virtual void OnFirstConnectorCheckStarted()
        {
            if (FirstConnectorCheckStarted != null)
                FirstConnectorCheckStarted(this, null);
        }

        protected virtual void OnInitializationCompleted()
        {
            if (InitializationCompleted != null)
                InitializationCompleted(this, null);
        }

        protected virtual void OnModuleChanged(EventArgs e)
        {
            EventHandler handler = ModuleChanged;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnModuleNotPresent(EventArgs e)
        {
            EventHandler handler = ModuleNotPresent;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnModuleConnected()
        {
            if (ModuleConnected != null)
                ModuleConnected(this, null);
        }

        protected virtual void OnModuleConnecting()
        {
            if (ModuleConnecting != null)
                ModuleConnecting(this, null);
        }

        protected virtual void OnModuleDisconnected()
        {
            if (ModuleDisconnected != null)
                ModuleDisconnected(this, null);
        }

        protected virtual void OnWavelengthChanged(WavelengthEventArgs e)
        {
            if (WavelengthChanged != null)
                WavelengthChanged(this, e);
        }

        protected virtual void OnTimeRemainingElapseChanged(TimeRemainingElapseEventArgs e)
        {
            if (TimeRemainingElapseChanged != null)
                TimeRemainingElapseChanged(this, e);
        }

        #endregion

        /// <summary>
        /// Bit flags that AddPort adds together and compares as numbers. PerfectPort (4) outranks
        /// PerfectWavelength (2), which outranks PerfectChannel (1), so a port-only match (4) beats
        /// a wavelength-and-channel match (3). A full match is 7.
        /// </summary>
        [Flags]
        private enum PerfectPortWavelengthFound
        {
            None = 0,
            PerfectChannel = 0x01,
            PerfectWavelength = 0x02,
            PerfectPort = 0x04,
            PerfectPortWavelength = PerfectPort + PerfectWavelength,
            PerfectPortWavelengthChannel = PerfectPortWavelength + PerfectChannel
        }

        #region Implementation of LinkOLM

        /// <summary>
        /// Reads and writes go to the linkOlm host when it exists, otherwise to the instrument.
        /// </summary>
        private Configuration7000 OtdrCurrentConfiguration
        {
            get
            {
                if (linkOlm != null)
                    return (Configuration7000) linkOlm.OtdrCurrentConfiguration;
                return instrument7000.OtdrCurrentConfiguration;
            }

            set
            {
                if (linkOlm != null)
                {
                    linkOlm.OtdrCurrentConfiguration = value;
                    return;
                }
                instrument7000.OtdrCurrentConfiguration = value;
            }
        }

        /// <summary>
        /// The host raises no started event, so the gate is set first and ProcessAcquisitionStarted
        /// is called directly. That method returns early unless the gate is set.
        /// </summary>
        private void StartOtdrAcquisition()
        {
            if (linkOlm != null)
            {
                linkOlm.StartOtdrAcquisition();
                instrumentAcqInUse = true;
                // setUp what should happen
                ProcessAcquisitionStarted();
            }
            else
            {
                instrument7000.StartOtdrAcquisition();
                instrumentAcqInUse = true;
            }
        }

        /// <summary>
        /// Same ordering as StartOtdrAcquisition: set the gate, then report the start for the host.
        /// </summary>
        private void StartOtdrFirstConnectorCheck()
        {
            if (linkOlm != null)
            {
                linkOlm.StartOtdrFirstConnectorCheck();
                instrumentAcqInUse = true;
                // setUp what should happen
                ProcessFirstConnectorCheckStarted();
            }
            else
            {
                instrument7000.StartFirstConnectorCheck();
                instrumentAcqInUse = true;
            }
        }

        /// <summary>
        /// Same ordering for auto-settings: ProcessAutoSettingsStarted needs the gate set before it
        /// is called.
        /// </summary>
        private void StartOtdrAutoSettings()
        {
            if (linkOlm != null)
            {
                linkOlm.StartOtdrAutoSettings();
                instrumentAcqInUse = true;
                // setUp what should happen
                ProcessAutoSettingsStarted();
            }
            else
            {
                instrument7000.StartAutoSettings();
                instrumentAcqInUse = true;
            }
        }

        /// <summary>
        /// Maps the host's property names to the same processing the instrument events use, run
        /// directly on the notifying thread. For a connector check result,
        /// linkOlmCallOnAcquisitionCompleted is set before processing so a later Stop raises
        /// completion.
        /// </summary>
        private void linkOlm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "OtdrAcquisitionReady", StringComparison.Ordinal))
            {
                OtdrAcquisitionReady();
            }
            else if (string.Equals(e.PropertyName, "OtdrLastFirstConnectorCheck", StringComparison.Ordinal))
            {
                var con = (Ralsanex.Otdr.Instrument.FirstConnectorCheckEventArgs)linkOlm.OtdrLastFirstConnectorCheck;
                linkOlmCallOnAcquisitionCompleted = true;
                ProcessFirstConnectorCheckCompleted(con);
            }
            else if (string.Equals(e.PropertyName, "OtdrLastAutoSettings", StringComparison.Ordinal))
            {
                var auto = (Ralsanex.Otdr.Instrument.AutoSettingsEventArgs)linkOlm.OtdrLastAutoSettings;
                ProcessAutoSettingsCompleted(auto);
            }
            else if (string.Equals(e.PropertyName, "LiveFiberDetected", StringComparison.Ordinal))
            {
                ProcessLiveFiberDetected();
            }
            else if (string.Equals(e.PropertyName, "OtdrLastTuningModule", StringComparison.Ordinal))
            {
                var otdrLastTuningModule = (Ralsanex.Otdr.Instrument.TuningModuleEventArgs)linkOlm.OtdrLastTuningModule;
                instrument7000_TuningModule(this, otdrLastTuningModule);
            }
            else if (string.Equals(e.PropertyName, "OtdrAcquisitionCompleted", StringComparison.Ordinal))
            {
                OtdrAcquisitionCompleted();
            }
            else if (string.Equals(e.PropertyName, "ModuleDisconnected", StringComparison.Ordinal))
            {
                ProcessDisconnected();
            }
            else if (string.Equals(e.PropertyName, "ModuleConnecting", StringComparison.Ordinal))
            {
                OnModuleConnecting();
            }
            else if (string.Equals(e.PropertyName, "ModuleConnected", StringComparison.Ordinal))
            {
                OnModuleConnected();
            }
        }

        #endregion
    }
}
