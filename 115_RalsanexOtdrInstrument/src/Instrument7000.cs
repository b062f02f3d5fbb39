/*
 * Wraps an OTDR module controller COM object, or an in-process simulator when the address starts
 * with "simulator:", behind the module instrument base class. The constructor identifies and
 * powers the module, creates and initializes the COM controller, subscribes to its events through
 * a weak sink, and builds the module manifest and settings validator from the controller and its
 * calibration EEPROM. Public members then forward to the controller, or to the simulator whenever
 * simulatorInternal is set, guarding controller access with SyncRoot or lockModuleDispose and
 * queuing events through asyncEvents. A pipeline API (start, add settings, fetch results) keeps a
 * count of pending results. Calibration-driven planners turn settings queries into acquisition
 * specs, PON tailing correction acquisitions and excitation specs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Detection;
using Ralsanex.Otdr.Instrument.Controller;
using Ralsanex.Otdr.Instrument.Eeprom;
using Ralsanex.Otdr.Instrument.Interop;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform;
using SignalProcessing = Ralsanex.Otdr.SignalProcessing;
using Module7000DInformation = Ralsanex.Otdr.Module7000DInformation;
using OtdrModuleManifest = Ralsanex.Otdr.Detection.ModuleManifest;
using RalleLixAddress = Ralsanex.Kernos.IO.RalleLix.Address;

namespace Ralsanex.Otdr.Instrument {
    /// <summary>
    /// FTB-7000D Instrument definition class.
    /// </summary>
    [Guid("81A24274-BD79-4450-8BF8-809E99049EFA")]
    [ComVisible(true)]
    public partial class Instrument7000 : ModuleInstrument {
        #region private constants

        /// <summary>
        /// Wavelengths are in meters, so this rounds them in RoundValue to multiples of 0.01 nm,
        /// letting calibration, manifest and configuration values compare equal; e.g. 1550.004 nm
        /// gives 1550.004e-9 / 1e-11 = 155000.4, floored after adding 0.5 to 155000, which is
        /// 1550.00 nm.
        /// </summary>
        private const double WavelengthMatchEpsilon = 0.01E-9;
        /// <summary>
        /// Pulse widths are in seconds too, so this is 0.01 ns. RoundValue uses it to round
        /// calibrated widths, and FillSettingsValidator treats two widths closer than it as the
        /// same pulse when it removes duplicates.
        /// </summary>
        private const double PulseMatchEpsilon = 0.01E-9;

        #endregion

        #region private fields

        /// <summary>
        /// Set only for "simulator:" addresses. The constructor returns before any COM object is
        /// made, so module and moduleFinalizer stay null, and most public members check this field
        /// first and delegate to it.
        /// </summary>
        internal Instrument7000SimulatorInternal simulatorInternal;
        /// <summary>
        /// Guards module against Dispose nulling it while State, Stop, FirmwareVersions, the timing
        /// getters and GetPipelineResults read it. Dispose takes this lock while already holding
        /// SyncRoot, so code needing both must take SyncRoot first to keep the same order.
        /// </summary>
        private readonly object lockModuleDispose = new object();
        /// <summary>
        /// Set just before module.Initialize is called; while it is true, State maps a Defective
        /// controller to Initializing instead of Defective.
        /// </summary>
        private bool initializationInProgress;
        /// <summary>
        /// True from StartPipelineAcquisition until Controller_PipelineAcquisitionStopped clears
        /// it; while set, State reports Busy even when the controller itself says Ready.
        /// </summary>
        private bool instrumentBusy;
        /// <summary>
        /// Error reported asynchronously by the module. StartPipelineAcquisition resets it to null,
        /// WaitForReady rethrows it wrapped in WaitForReadyException, and GetPipelineResults passes
        /// it as the inner exception when it converts a COM error.
        /// </summary>
        private Exception lastAsyncError;

        /// <summary>
        /// Wraps the COM controller created in the constructor; it is disposed when construction
        /// fails and again in Dispose.
        /// </summary>
        private ComObjectCriticalFinalizer moduleFinalizer;

        /// <summary>
        /// OTDR module (COM object).
        /// </summary>
        private Interop.IModuleController module;

        /// <summary>
        /// Store the module comm server manifest.
        /// </summary>
        private OtdrModuleManifest moduleManifestInternal;

        /// <summary>
        /// Last calibration date taken from the module information of a trace during construction,
        /// stamped with UTC kind; it stays default(DateTime) when that information is not
        /// available.
        /// </summary>
        private DateTime calibrationDate;

        /// <summary>
        /// Default configuration.
        /// </summary>
        private Configuration7000 defaultConfig;

        /// <summary>
        /// Current configuration.
        /// </summary>
        private Configuration7000 currentConfig;

        /// <summary>
        /// Managed copy of the module calibration that GetInternalReferenceEvent, the tailing
        /// planners, GenerateAcquisitionSpecs and ValidateMinAcqTime read; the simulator assigns it
        /// directly.
        /// </summary>
        private Eeprom.Calibration eepromCalibration;

        private EventHandler otdrAcquisitionStarted;
        private EventHandler otdrAcquisitionReady;
        private EventHandler otdrAcquisitionCompleted;

        private EventHandler autoSettingsStarted;
        private EventHandler<AutoSettingsEventArgs> autoSettingsCompleted;

        private EventHandler firstConnectorCheckStarted;
        private EventHandler configurationChanged;
        private EventHandler<TuningModuleEventArgs> tuningModule;
        private EventHandler<FirstConnectorCheckEventArgs> firstConnectorCheckCompleted;

        private EventHandler<AcquisitionStateChangedEventArgs> acquisitionStateChanged;

        private EventHandler pipelineAcquisitionStarted;
        private EventHandler<PipelineAcquisitionStoppedEventArgs> pipelineAcquisitionStopped;
        private EventHandler pipelineAcquisitionReady;
        private EventHandler liveFiberDetected;

        private EventHandler<SourceModeChangedEventArgs> sourceModeChanged;
        private EventHandler<VflChangedEventArgs> vflChanged;

        /// <summary>
        /// Every event of this class is queued here with the On* method that raises it; the
        /// Controller_* callbacks only add to it while holding SyncRoot.
        /// </summary>
        private readonly AsyncRaiseEvents asyncEvents = new AsyncRaiseEvents();
        /// <summary>
        /// Filled from the controller in the constructor and rebuilt from calibration when
        /// Calibration is set; the public SettingsValidator property returns clones, so callers
        /// cannot change this instance.
        /// </summary>
        private SettingsValidator settingsValidator = new SettingsValidator();
        /// <summary>
        /// Cache for the Trace getter: the characteristics built for
        /// lastFiberCaracGetTraceWavelength and a fiber code, reused while both still match the
        /// converted trace.
        /// </summary>
        private PhysicalFiberCharacteristics lastFiberCaracGetTrace;
        private double lastFiberCaracGetTraceWavelength;

        /// <summary>
        /// Results still to be fetched. AddPipelineAcquisition raises it by the number of settings
        /// sent, each GetPipelineResults call lowers it by the number received,
        /// StartPipelineAcquisition resets it to 0, and GetAllRemainingPipelineResults loops while
        /// it is above 0.
        /// </summary>
        private int numberOfRemainingPipelineResults;
        /// <summary>
        /// Receiver configurations that GenerateAcquisitionSpecs builds lazily for
        /// pipelineAcquisitionFiberCode; StartPipelineAcquisition sets it back to null so the next
        /// pipeline rebuilds it.
        /// </summary>
        private AcquisitionSpecCollection rxConfigsSpecifications;
        /// <summary>
        /// Fiber code of the current pipeline; G652 until StartPipelineAcquisition stores another
        /// one.
        /// </summary>
        private FiberCode pipelineAcquisitionFiberCode = FiberCode.G652;

        /// <summary>
        /// Per-wavelength pulse lists built by GeneratePulseList; setting Calibration clears them
        /// so they are rebuilt from the new calibration.
        /// </summary>
        private readonly PulsorCollection pipelinePulses = new PulsorCollection();

        /// <summary>
        /// Created on the first read of PerformanceCounters and reused afterwards.
        /// </summary>
        private OtdrPerformanceCounters performanceCounters;

        /// <summary>
        /// COM event sink made by RegisterEvents; it holds only a weak reference to this instance
        /// and keeps the connection cookie that UnregisterEvents needs.
        /// </summary>
        private WeakComEvents weakComEvents;

        /// <summary>
        /// Read once per type; every trace returned by Trace and TraceWithSummedAcquisitionsSamples
        /// is stamped with it.
        /// </summary>
        private static AssemblyInformation assemblyInformation = AssemblyInformation.GetAssemblyInformation(typeof(Instrument7000).Assembly);

        #endregion

        #region constructor and dispose

        /// <summary>
        /// Creates a new Instrument7000 instance.
        /// </summary>
        /// <param name="address">Address of the instrument to instantiate.</param>
        /// <param name="context">Context of the instrument instantiation.</param>
        /// <param name="specificParameter">Specific parameters class.</param>
        /// <exception cref="InvalidCastException"><paramref name="specificParameter"/> is not of a type supported by the instrument.</exception>
        /// <exception cref="InvalidModuleTypeException"> Unable to identify the module.</exception>
        /// <exception cref="ModuleNotPresentException">The module in the specified location is not present.</exception>
        public Instrument7000(object address, Context context, object specificParameter)
            : base(address, context) {
            // Null is rejected before the try block, so this path never has a COM object to
            // dispose.
            if (address == null)
                throw new ArgumentNullException("address");

            try {
                // Simulator addresses skip all hardware: the simulator fills the manifest,
                // calibration, validator and possibly the configurations, and the early return
                // leaves module null for the life of the instance.
                if (address is string && ((string)address).StartsWith("simulator:", StringComparison.Ordinal)) {
                    //We do not create module communication
                    simulatorInternal = new Instrument7000SimulatorInternal(this, (string)address, context, specificParameter);
                    return;
                }

                bool poweronOnly = false;

                // A string specific parameter that contains "/powerononly" in any letter case asks
                // for a power-on-only start; parameters of other types are not examined here.
                string specificParameterString = specificParameter as string;
                if (!String.IsNullOrEmpty(specificParameterString) &&
                    specificParameterString.IndexOf("/powerononly", StringComparison.OrdinalIgnoreCase) != -1)
                    poweronOnly = true;

                RalleLixAddress ralleLixAddress;
                bool legacy = false;
                bool turnOn = false;

                string addressString;
                // A string address is first offered to the platform parser; when it yields an
                // object, that object replaces the string, so the legacy prefix check below only
                // sees strings the parser did not accept.
                if ((addressString = address as string) != null) {
                    var parsedAddress = Ralsanex.Kernos.Platform.Detection.Detection.ParseAddress(addressString);
                    if (parsedAddress != null)
                        address = parsedAddress;
                }

                // Legacy route: the first four characters are cut off before the rest is parsed as
                // an address, and a bare manifest holding the original address is created, since
                // no identification runs on this route.
                if ((addressString = address as string) != null && addressString.StartsWith("rapirallelix:")) {
                    legacy = true;
                    ralleLixAddress = RalleLixAddress.Parse(addressString.Remove(0, 4));
                    moduleManifestInternal = new OtdrModuleManifest();
                    moduleManifestInternal.Address = address;
                } else {
                    ralleLixAddress = address as RalleLixAddress;
                }

                Guid moduleClassId;

                // Legacy addresses get their own controller class ID and skip identification and
                // power cycling entirely.
                if (legacy) {
                    moduleClassId = new Guid("4E47EE5E-2541-43BB-8EF5-A0106EFA2E60");
                } else {
                    // Only a parsed address whose card is not 100 is powered and identified here;
                    // every other address reaches controller creation without a manifest.
                    if (ralleLixAddress != null && ralleLixAddress.Card != 100) {
                        using (var ralleLixModule = new Ralsanex.Kernos.IO.RalleLix.Module(ralleLixAddress)) {
                            if (ralleLixModule.PowerState) {
                                //Some module doesn't accept otdrModuleFinalizer to be in charge of a module that is already powered, this is required per specification.
                                ralleLixModule.PowerState = false;
                            }
                            //Enable power to read the calibration EEPROM
                            ralleLixModule.PowerState = true;
                            // Records that this constructor applied power, which later allows the
                            // startup mode to include NoHotChecksAfterInit.
                            turnOn = true;
                            ModuleEntry moduleEntry = ralleLixModule.ModuleEntry;
                            if (moduleEntry == null)
                                throw new ModuleNotPresentException(ralleLixAddress);
                            var identificator = new Ralsanex.Otdr.Detection.ModuleIdentifier();
                            // The identifier may return another manifest type, in which case the
                            // cast gives null and the module is rejected below unless a
                            // power-on-only start was requested.
                            moduleManifestInternal = identificator.Identify(ralleLixAddress, moduleEntry) as OtdrModuleManifest;
                        }

                        if (moduleManifestInternal == null && !poweronOnly)
                            throw new InvalidModuleTypeException(address);

                    }


                    // Default controller class ID, replaced just below when the identified
                    // manifest's module family reads as -1.
                    moduleClassId = new Guid("6AF12886-5231-46B8-AE19-DD9B07813E5C");

                    if (moduleManifestInternal != null && (int)moduleManifestInternal.ModuleFamily == -1)
                        moduleClassId = new Guid("9BAE6218-2D87-4E1F-9CC5-A5E11027BF65");
                }

                // The controller is created by class ID and wrapped at once, so the catch blocks
                // can dispose it if any later step fails.
                var moduleProgId = Type.GetTypeFromCLSID(moduleClassId);
                moduleFinalizer = new ComObjectCriticalFinalizer(Activator.CreateInstance(moduleProgId));
                module = (Interop.IModuleController)moduleFinalizer.ComObject;

                // Subscribing before Initialize means notifications raised during initialization,
                // such as InitDone, already reach this instance.
                RegisterEvents(module);

                // Controllers without IStartupOptions keep whatever startup mode they use by
                // default.
                var startupOption = module as IStartupOptions;
                if (startupOption != null) {
                    EModuleStartupMode startupMode;
                    if (poweronOnly)
                        startupMode = EModuleStartupMode.PowerOnOnly;
                    else
                        startupMode = EModuleStartupMode.NormalDsp;
                    if (turnOn) {
                        try {
                            // NoHotChecksAfterInit is asked for only when this constructor powered
                            // the module; if the firmware rejects the combination with
                            // ArgumentException, the plain mode is set instead.
                            startupOption.StartupMode = startupMode | EModuleStartupMode.NoHotChecksAfterInit;                            
                        } catch (ArgumentException) {
                            //This firmware doesn't support NoHotChecksAfterInit
                            startupOption.StartupMode = startupMode;
                        }
                    } else {
                        startupOption.StartupMode = startupMode;
                    }
                }

                // From here State reports a Defective controller as Initializing.
                initializationInProgress = true;
                // Parsed addresses pass card, link, unit and slot narrowed to short; any address
                // not of that type is passed as text, which requires the controller to implement
                // IModule7000D4, otherwise the cast throws InvalidCastException.
                if (ralleLixAddress != null) {
                    module.Initialize(
                        (short)ralleLixAddress.Card, (short)ralleLixAddress.Link, (short)ralleLixAddress.Unit,
                        (short)ralleLixAddress.Slot, true);
                } else {
                    var module = (IModule7000D4)this.module;
                    module.Initialize(address.ToString());
                }
                // Reads the calibration through the Calibration property, which yields null when
                // the controller lacks IEeproms2 or has no calibration object.
                eepromCalibration = Calibration;

                if (eepromCalibration != null) {
                    // With a calibration, the manifest is rebuilt from it, replacing whatever
                    // manifest identification produced; options come from the D4 interface's
                    // software option bytes.
                    moduleManifestInternal = FillModuleManifestFromCalibration(eepromCalibration);
                    if (this.module is IModule7000D4 d4) {
                        moduleManifestInternal.OptionsInformation =
                            new Ralsanex.Otdr.Detection.OptionsInformation(address, (byte[])d4.SoftwareOptions);
                        // Modules that are not OLM-ready lose the first OlmOption entry from the
                        // options list; later entries of that type, if any, stay.
                        if (!moduleManifestInternal.OlmReady) {
                            for (int i = 0; i < moduleManifestInternal.OptionsInformation.Options.Count; i++) {
                                if (moduleManifestInternal.OptionsInformation.Options[i] is OlmOption) {
                                    moduleManifestInternal.OptionsInformation.Options.RemoveAt(i);
                                    break;
                                }
                            }
                        }

                        if (this.module is IAcquisitionResults2 acquisitionResults2) {
                            var propInfo = (byte[])acquisitionResults2.PropInfo;
                            // Bit set when the firmware supports the extended OTDR software option.
                            if ((propInfo[43] & 2) != 2) {
                                // Only the first OtdrOption entry is removed, and only when the
                                // PropInfo bit tested above is clear.
                                for (int i = 0; i < moduleManifestInternal.OptionsInformation.Options.Count; i++) {
                                    if (moduleManifestInternal.OptionsInformation.Options[i] is OtdrOption) {
                                        moduleManifestInternal.OptionsInformation.Options.RemoveAt(i);
                                        break;
                                    }
                                }
                            }
                        }

                    }
                } else {
                    // Without a calibration, the manifest comes from identifying the raw
                    // identification bytes in PropInfo; controllers that do not implement it or
                    // fail with a COM error keep the manifest found earlier, which may be null.
                    try {
                        if (this.module is IAcquisitionResults2 acqResSoftOption2) {
                            var propInfo = (byte[])acqResSoftOption2.PropInfo;
                            moduleManifestInternal = new Ralsanex.Otdr.Detection.ModuleIdentifier().Identify(address,
                                IdentificationEeprom.FromByteArray(propInfo)) as OtdrModuleManifest;
                           
                        }
                    } catch (NotImplementedException) {
                    } catch (COMException) {
                    }
                }

                // The validator is filled from the controller's own wavelength, pulse and range
                // tables here, not from the calibration.
                FillSettingsValidator(settingsValidator);

                // Reads the last calibration date from the module information carried by a trace,
                // then releases both COM objects at once instead of leaving their references to
                // the finalizer.
                if (this.module is IAcquisitionResults2 acquisitionResults) {
                    var trace = acquisitionResults.TraceWithoutSummedAcquisitionsSamples;
                    var traceModuleInformation = trace.ModuleInformation;
                    var moduleInformation = traceModuleInformation as ConvertOtdrData.IModule7000DInformation;
                    if (moduleInformation != null) {
                        calibrationDate = DateTime.SpecifyKind(moduleInformation.LastCalibrationDate, DateTimeKind.Utc);
                    }

                    Marshal.FinalReleaseComObject(traceModuleInformation);
                    Marshal.FinalReleaseComObject(trace);
                }

            } catch (COMException e) {
                // COM failures dispose the controller wrapper and are rethrown through
                // ConvertCOMException with the address, so power, reservation and presence errors
                // become specific exceptions.
                if (moduleFinalizer != null)
                    moduleFinalizer.Dispose();

                throw ConvertCOMException(e, address);
            } catch {
                // Any other failure also disposes the controller wrapper, then rethrows the
                // original exception unchanged.
                if (moduleFinalizer != null)
                    moduleFinalizer.Dispose();

                throw;
            }
        }

        /// <summary>
        /// Creates a new Instrument7000 instance.
        /// </summary>
        /// <param name="address">Address of the instrument to instantiate.</param>
        /// <param name="context">Context of the instrument instantiation.</param>
        public Instrument7000(object address, Context context) : this(address, context, null) {
        }

        #region Protected constructors

        /// <summary>
        /// Initializes a new Instrument7000 instance.
        /// </summary>
        /// <param name="address">Address of the instrument to instantiate.</param>
        /// <param name="context">Context of the instrument instantiation.</param>
        /// <param name="specificParameter">Specific parameters class.</param>
        /// <param name="simulator">true if the instrument is a simulator.</param>
        /// <exception cref="InvalidCastException"><paramref name="specificParameter"/> is not of a type supported by the instrument.</exception>
        protected internal Instrument7000(object address, Context context, object specificParameter, bool simulator)
            : base(address, context) {
        }

        #endregion

        /// <summary>
        /// Tears down under SyncRoot and then lockModuleDispose, in that order. Nulling module
        /// makes State return Disconnected and makes the module getters throw
        /// ObjectDisposedException; the base Dispose runs in finally even when cleanup throws, and
        /// with disposing false only the base call happens.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    lock (SyncRoot) {
                        if (simulatorInternal != null)
                            simulatorInternal.Dispose();

                        asyncEvents.Dispose();
                        lock (lockModuleDispose) {
                            if (module != null) {
                                // Unsubscribing needs the controller and the cookie stored at
                                // registration, so it runs before module is nulled and before the
                                // wrapper is disposed.
                                UnregisterEvents(module);
                                module = null;
                            }

                            if (moduleFinalizer != null)
                                moduleFinalizer.Dispose();
                        }
                    }
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        #endregion

        /// <summary>
        /// Subscribes to every power notification type, so OnPowerEvent sees each one.
        /// </summary>
        protected override PowerNotificationTypes PowerNotificationTypes {
            get { return PowerNotificationTypes.All; }
        }

        private delegate bool CallIPowerBroacastFunc(object obj, PowerBroadcastStatus powerStatus);

        /// <summary>
        /// Custom interface redefined to remove the whole prototype from the ComVisible attribute,
        /// changing it to default.
        /// </summary>
        [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("6D7A87B5-E01F-4EF5-AB81-EDF0A514ED79")]
        internal interface IPowerBroadcast {
            int PowerBroadcast(int eventType, int eventData);
        }

        /// <summary>
        /// Forwards the power status to a controller that implements IPowerBroadcast and treats any
        /// nonzero return as a refusal; an object without that interface, including null, counts as
        /// agreeing.
        /// </summary>
        private static bool CallIPowerBroacast(object obj, PowerBroadcastStatus powerStatus) {
            var powerBroadcast = obj as IPowerBroadcast;
            if (powerBroadcast != null) {
                int result = powerBroadcast.PowerBroadcast((int)powerStatus, 0);
                if (result != 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the forward on a thread-pool thread through BeginInvoke and blocks on EndInvoke, so
        /// it still finishes before returning. The result is false if either the controller or the
        /// base instance refuses, and the base handler runs even after a controller refusal.
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus) {
            var retVal = true;
            var del = new CallIPowerBroacastFunc(CallIPowerBroacast);
            var asyncResult = del.BeginInvoke(module, powerStatus, null, null);
            if (!del.EndInvoke(asyncResult))
                retVal = false;

            //Even if the module is being shutted down, we want to let the instrument to go thought its shutdown 
            //procedure properly.
            if (!base.OnPowerEvent(powerStatus))
                retVal = false;

            return retVal;
        }

        /// <summary>
        /// Builds the per-wavelength pulse and range table that the validator checks settings
        /// against. Controllers with IAcquisitionConfig6 are queried by fiber code and report an
        /// output port per wavelength; older ones are queried by wavelength only, with port 0 and
        /// the controller's single fiber code.
        /// </summary>
        private void FillSettingsValidator(SettingsValidator validator) {
            if (module is IAcquisitionConfig6 module6) {
                module6.WavelengthsAndFiberCodesOutputPorts(out var wavelengths, out var fiberCodes,
                    out var outputPorts);

                // For each wavelength, each pulse allowed for its fiber code gives a range
                // interval, and every pulse valid at that interval's minimum is recorded with it;
                // a pulse already recorded keeps its first interval, so the order of the
                // controller's pulse list decides which limits survive.
                for (int wavelengthIndex = 0; wavelengthIndex < wavelengths.Length; wavelengthIndex++) {
                    var pulses = new List<SettingsValidator.PulseInfo>();
                    var pulse = module6.get_PulsesForFiberCode((EFiberCode)fiberCodes[wavelengthIndex]);
                    for (int pulseIndex = 0; pulseIndex < pulse.Length; pulseIndex++) {
                        module6.RangeLimits(wavelengths[wavelengthIndex], pulse[pulseIndex], out var minimumRange,
                            out var maximumRange);

                        var pulsList = module6.ValidPulses(wavelengths[wavelengthIndex], minimumRange);
                        for (int i = 0; i < pulsList.Length; i++) {
                            bool pulseFound = false;
                            for (int y = 0; y < pulses.Count; y++) {
                                // Widths closer than PulseMatchEpsilon count as the same pulse, so
                                // a pulse repeated across intervals appears once.
                                if (Math.Abs(pulsList[i] - pulses[y].Pulse) < PulseMatchEpsilon) {
                                    pulseFound = true;
                                    break;
                                }
                            }

                            if (!pulseFound) {
                                var pulseInfo = new SettingsValidator.PulseInfo();
                                pulseInfo.Pulse = pulsList[i];
                                pulseInfo.MinimumRange = minimumRange;
                                pulseInfo.MaximumRange = maximumRange;
                                pulses.Add(pulseInfo);
                            }
                        }
                    }

                    validator.AddWavelength(outputPorts[wavelengthIndex], wavelengths[wavelengthIndex],
                        ConvertOtdrData.Convert((EFiberCode)fiberCodes[wavelengthIndex]), pulses);
                }

                // The validator starts at its smallest range and keeps the controller's own range
                // list as its defaults.
                validator.Range = validator.MinimumRange;
                validator.DefaultRanges = module6.Ranges;
            } else {
                // Legacy path: each pulse's minimum and maximum range widen to cover every range
                // where the controller reports it valid; e.g. a pulse valid at 2 km and 5 km but
                // not at 10 km ends with 2 km to 5 km.
                var module = (IAcquisitionConfig)this.module;
                var info = (IModuleInfo)this.module;
                var wavelengths = module.Wavelengths;
                for (int wavelengthIndex = 0; wavelengthIndex < wavelengths.Length; wavelengthIndex++) {
                    var pulses = new List<SettingsValidator.PulseInfo>();
                    var ranges = module.ValidRanges(wavelengths[wavelengthIndex]);
                    for (int rangeIndex = 0; rangeIndex < ranges.Length; rangeIndex++) {
                        var pulse = module.ValidPulses(wavelengths[wavelengthIndex], ranges[rangeIndex]);
                        for (int pulseIndex = 0; pulseIndex < pulse.Length; pulseIndex++) {
                            bool pulseFound = false;
                            for (int pulseInfoIndex = 0; pulseInfoIndex < pulses.Count; pulseInfoIndex++) {
                                if (Math.Abs(pulse[pulseIndex] - pulses[pulseInfoIndex].Pulse) < PulseMatchEpsilon) {
                                    if (pulses[pulseInfoIndex].MinimumRange > ranges[rangeIndex])
                                        pulses[pulseInfoIndex].MinimumRange = ranges[rangeIndex];
                                    if (pulses[pulseInfoIndex].MaximumRange < ranges[rangeIndex])
                                        pulses[pulseInfoIndex].MaximumRange = ranges[rangeIndex];
                                    pulseFound = true;
                                    break;
                                }
                            }

                            if (!pulseFound) {
                                var pulseInfo = new SettingsValidator.PulseInfo();
                                pulseInfo.Pulse = pulse[pulseIndex];
                                pulseInfo.MinimumRange = ranges[rangeIndex];
                                pulseInfo.MaximumRange = ranges[rangeIndex];
                                pulses.Add(pulseInfo);
                            }
                        }
                    }

                    // Legacy controllers report no output port, so every wavelength is recorded on
                    // port 0.
                    validator.AddWavelength(0, wavelengths[wavelengthIndex],
                        ConvertOtdrData.Convert(info.FiberCode), pulses);
                }

                validator.Range = validator.MinimumRange;
                validator.DefaultRanges = module.Ranges;
            }
        }

        /// <summary>
        /// Gets the last asynchronous exception.
        /// </summary>
        public Exception LastAsyncError {
            get { lock (SyncRoot) return lastAsyncError; }
        }

        /// <summary>
        /// Gets the current instrument configuration.
        /// </summary>
        public override Ralsanex.Kernos.Instrument.Configuration CurrentConfiguration {
            // Returns a clone under SyncRoot, so changing the returned object does nothing until
            // it is assigned back; null when no configuration has been stored.
            get {
                lock (SyncRoot)
                    return currentConfig != null ? (Ralsanex.Kernos.Instrument.Configuration)currentConfig.Clone() : null;
            }
            // The module must pass ValidateState. A clone of the value is applied with errors
            // thrown, COM errors surface as OtdrControllerException, and only after success is the
            // clone, refreshed from the module by ApplyConfiguration, stored and
            // ConfigurationChanged queued.
            set {
                lock (SyncRoot) {
                    ValidateState();
                    var config = (Configuration7000)value.Clone();
                    try {
                        ApplyConfiguration(config, true);
                    } catch (COMException e) {
                        throw new OtdrControllerException(e.Message, e);
                    }
                    currentConfig = config;
                    asyncEvents.Add(OnConfigurationChanged, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Triggered once a configuration was applied to the module (the catalog's OTDR instrument service reads the
        /// source settings back from it).
        /// </summary>
        public event EventHandler ConfigurationChanged {
            add { lock (SyncRoot) configurationChanged += value; }
            remove { lock (SyncRoot) configurationChanged -= value; }
        }

        /// <summary>
        /// Raises the <see cref="ConfigurationChanged"/> event.
        /// </summary>
        protected virtual void OnConfigurationChanged(EventArgs e) {
            // The handler is copied to a local before the null check, so a concurrent remove
            // cannot clear it between the check and the call; every On* method below does the
            // same.
            var handler = configurationChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Invoked when the state of a tuning module changes. The 7000 instrument holds no tuning module, so it is
        /// not raised.
        /// </summary>
        public event EventHandler<TuningModuleEventArgs> TuningModule {
            add { lock (SyncRoot) tuningModule += value; }
            remove { lock (SyncRoot) tuningModule -= value; }
        }

        /// <exception cref="InvalidCastException">Invalid configuration type.</exception>
        public Configuration7000 OtdrCurrentConfiguration {
            // The cast throws InvalidCastException if the stored configuration is not a
            // Configuration7000, and a null configuration comes back as null.
            get { return (Configuration7000)CurrentConfiguration; }
            set { CurrentConfiguration = value; }
        }

        public SettingsValidator SettingsValidator {
            // Returns a new clone on every read; the internal setter replaces the validator
            // outright, which the simulator uses.
            get { return (SettingsValidator)settingsValidator.Clone(); }
            internal set { settingsValidator = value; }
        }

        /// <summary>
        /// Gets the default instrument configuration.
        /// </summary>
        public override Ralsanex.Kernos.Instrument.Configuration DefaultConfiguration {
            get {
                lock (SyncRoot)
                    return defaultConfig != null ? (Ralsanex.Kernos.Instrument.Configuration)defaultConfig.Clone() : null;
            }
        }

        /// <exception cref="InvalidCastException">Invalid configuration type.</exception>
        public Configuration7000 OtdrDefaultConfiguration {
            get { return (Configuration7000)DefaultConfiguration; }
        }

        /// <summary>
        /// Gets the instrument state.
        /// </summary>
        public override State State {
            // Maps the controller state under lockModuleDispose. Ready is held back as
            // Initializing until a default configuration exists and reported as Busy while a
            // pipeline runs; Defective reads as Initializing while initializationInProgress is
            // set, and unknown states map to NotConnected.
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.State;

                lock (lockModuleDispose) {
                    if (module == null)
                        return State.Disconnected;

                    var state = module.State;
                    switch (state) {
                        case EModuleState.Busy:
                            return State.Busy;
                        case EModuleState.Defective:
                            if (initializationInProgress)
                                return State.Initializing;

                            return State.Defective;
                        case EModuleState.Disconnected:
                            return State.Disconnected;
                        case EModuleState.InitializeInProgress:
                            return State.Initializing;
                        case EModuleState.Ready:
                            if (defaultConfig == null) {
                                //Auto settings have never been launched, we do not consider the instrument as ready.
                                return State.Initializing;
                            }
                            if (instrumentBusy)
                                return State.Busy;

                            return State.Ready;
                        default:
                            return State.NotConnected;
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once on Ready or Defective; otherwise polls State every millisecond, leaving
        /// early when the state is Initializing and an async error is stored, and throwing
        /// TimeoutException once timeout seconds pass. A zero timeout throws as soon as any time
        /// has elapsed. Any stored async error is finally thrown as WaitForReadyException, even
        /// after reaching Ready.
        /// </summary>
        public void WaitForReady([Unit(Unit.s)] double timeout) {
            if (timeout < 0) {
                throw new ArgumentOutOfRangeException("timeout");
            }

            var state = State;
            switch (state) {
                case State.Ready:
                case State.Defective:
                    break;
                default:
                    var timespan = TimeSpan.FromSeconds(timeout);
                    DateTime start = DateTime.UtcNow;
                    state = State;
                    while (!(state == State.Ready || state == State.Defective)) {
                        if (state == State.Initializing && LastAsyncError != null) {
                            break;
                        }
                        if (DateTime.UtcNow - start > timespan) {
                            throw new TimeoutException();
                        }
                        Thread.Sleep(1);
                        state = State;
                    }
                    break;
            }

            Exception asyncError = LastAsyncError;
            if (asyncError != null) {
                throw new WaitForReadyException(null, asyncError);
            }
        }

        /// <summary>
        /// Gets the module manifest of the charge Instrument7000 module.
        /// </summary>
        public override object ModuleManifest {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get {
                // Returns a clone under SyncRoot, so callers cannot alter the stored manifest.
                lock (SyncRoot)
                    return moduleManifestInternal.Clone();
            }
        }

        /// <exception cref="InvalidCastException">Invalid manifest type.</exception>
        public OtdrModuleManifest OtdrModuleManifest {
            // Each read clones again through ModuleManifest; the cast throws InvalidCastException
            // for another manifest type.
            get { return (OtdrModuleManifest)ModuleManifest; }
        }

        /// <summary>
        /// Gets the firmware versions.
        /// </summary>
        /// <remarks>
        /// Returns an array of strings composed of the different firmware versions that the instrument is using. 
        /// If only one string is returned, all the versions contains the same value.
        /// </remarks>
        public override string[] FirmwareVersions {
            // A real module yields a one-element array holding the controller's firmware version;
            // the simulator returns a fixed name.
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.FirmwareVersions;

                lock (lockModuleDispose) {
                    if (module == null)
                        throw new ObjectDisposedException(GetType().FullName);

                    return new[] { module.FirmwareVersion };
                }
            }
        }

        /// <summary>
        /// Gets the date (UTC) of manufacturing of the module.
        /// </summary>
        public DateTime ManufacturingDate {
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.ManufacturingDate;

                lock (lockModuleDispose) {
                    if (module == null)
                        throw new ObjectDisposedException(GetType().FullName);

                    // The controller's date carries no kind, so it is stamped as UTC without any
                    // conversion.
                    var moduleInfo = (IModuleInfo)module;
                    var manufacturingDate = moduleInfo.ManufacturingDate;
                    return DateTime.SpecifyKind(manufacturingDate, DateTimeKind.Utc);
                }
            }
        }

        /// <summary>
        /// Gets the date (UTC) of the last full physical calibration using an integrating sphere.
        /// </summary>
        public DateTime CalibrationDate {
            get { return calibrationDate; }
        }

        /// <summary>
        /// Gets the module controller (COM object).
        /// </summary>
        public object ModuleController {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get { lock (SyncRoot) return module; }
        }

        /// <summary>
        /// Gets or sets the calibration.
        /// </summary>
        public Eeprom.Calibration Calibration {
            // Each read builds a fresh managed copy from the controller, so it is never the same
            // object as eepromCalibration; null when the controller lacks IEeproms2 or has no
            // calibration.
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.Calibration;

                lock (SyncRoot) {
                    Eeprom.Calibration retVal = null;
                    var eeproms = module as IEeproms2;
                    if (eeproms != null) {
                        var calibration = eeproms.Calibration;
                        if (calibration != null) {
                            // WriteCalibration(-1) on the COM calibration object returns its
                            // serialized bytes, which EepromBinaryFormatter turns back into a
                            // managed Calibration.
                            var convertedData = calibration.WriteCalibration(-1);
                            using (var moduleInformation = new MemoryStream(convertedData)) {
                                var formatter = new EepromBinaryFormatter();
                                retVal = (Eeprom.Calibration)formatter.Deserialize(moduleInformation);
                            }
                        }
                    }

                    return retVal;
                }
            }
            set {
                if (simulatorInternal != null) {
                    simulatorInternal.Calibration = value;
                    return;
                }

                lock (SyncRoot) {
                    // Null is rejected under SyncRoot before the module is touched; a controller
                    // without IEeproms2 makes the cast below throw InvalidCastException.
                    if (value == null)
                        throw new ArgumentNullException();

                    var eeprom = (IEeproms2)module;
                    using (var serializedData = new MemoryStream()) {
                        var formatter = new EepromBinaryFormatter();
                        // The value is serialized once and the bytes feed two consumers: a new COM
                        // calibration object created by class ID loads them and is handed to the
                        // controller.
                        formatter.Serialize(serializedData, value);
                        Type eepromCalibrationType =
                            Type.GetTypeFromCLSID(new Guid("902E2E6F-E92E-479B-AD71-17B06FC4C9AD"));
                        var moduleInformation = (IEepromCalibration7)Activator.CreateInstance(eepromCalibrationType);
                        moduleInformation.ReadCalibration(serializedData.ToArray());
                        eeprom.Calibration = moduleInformation;
                        // Rewinding and deserializing the same bytes gives eepromCalibration a
                        // copy detached from the caller's object, and the validator is rebuilt
                        // from that copy.
                        serializedData.Position = 0;
                        eepromCalibration = (Eeprom.Calibration)formatter.Deserialize(serializedData);
                        settingsValidator = FillSettingsValidatorFromCalibration(eepromCalibration);
                    }

                    // Cached pipeline pulse lists were derived from the old calibration, so they
                    // are dropped and rebuilt by the next GeneratePulseList call.
                    pipelinePulses.Clear();
                }
            }
        }

        /// <summary>
        /// Asks the controller to reread its calibration EEPROM; eepromCalibration is not refreshed
        /// here, so the planning methods keep their copy until Calibration is set.
        /// </summary>
        public void ReadCalibration() {
            if (simulatorInternal != null) {
                simulatorInternal.ReadCalibration();
                return;
            }

            lock (SyncRoot) {
                var eeprom = (IEeproms2)module;
                eeprom.ReadCalibration();
            }
        }

        public void WriteCalibration() {
            // Writes calibration version 0.
            WriteCalibration(0);
        }

        /// <summary>
        /// Negative versions write the latest calibration format, zero or above write that exact
        /// version; the simulator accepts the call and does nothing.
        /// </summary>
        public void WriteCalibration(int version) {
            if (simulatorInternal != null) {
                simulatorInternal.WriteCalibration(version);
                return;
            }

            lock (SyncRoot) {
                var eeprom = (IEeproms2)module;
                if (version < 0)
                    eeprom.WriteCalibrationLastVersion();
                else
                    eeprom.WriteCalibrationVersion(version);
            }
        }

        /// <summary>
        /// Gets the trace without summed acquisition samples.
        /// </summary>
        public Trace Trace {
            // Only the COM read runs under SyncRoot; conversion runs outside it. A single-pulse
            // trace whose unit information is module information gets a physical fiber
            // characteristics entry, cached by wavelength and fiber code, and a clone of it is
            // added, so repeated reads at one wavelength reuse one computed instance.
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.Trace;

                ConvertOtdrData.ITrace trace;
                lock (SyncRoot) {
                    var acquisitionResults = (IAcquisitionResults2)module;
                    trace = acquisitionResults.TraceWithoutSummedAcquisitionsSamples;
                }
                var convertedTrace = ConvertOtdrData.Convert(trace);
                var convertedTrace7000 = convertedTrace as SinglePulseTrace;
                if (convertedTrace7000 != null) {
                    var module7000DInformation = convertedTrace7000.UnitA as Module7000DInformation;
                    if (module7000DInformation != null) {
                        // try to return the existing caracteristics if we're asking for the same wavelength
                        var charac = this.lastFiberCaracGetTrace;
                        if (charac == null || this.lastFiberCaracGetTraceWavelength != convertedTrace7000.Wavelength ||
                            charac.FiberCode != module7000DInformation.FiberCode) {
                            charac = new PhysicalFiberCharacteristics(convertedTrace7000.Wavelength,
                                module7000DInformation.FiberCode);
                            this.lastFiberCaracGetTraceWavelength = convertedTrace7000.Wavelength;
                            this.lastFiberCaracGetTrace = charac;
                        }

                        convertedTrace7000.PhysicalFiberCharacteristics.Add((PhysicalFiberCharacteristics)charac.Clone());
                    }

                }
                // Each returned trace is stamped with this assembly's version information.
                convertedTrace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
                return convertedTrace;
            }
        }

        /// <summary>
        /// Gets the trace with summed acquisition samples.
        /// </summary>
        public Trace TraceWithSummedAcquisitionsSamples {
            // Same conversion as Trace but from the summed trace, and characteristics are built
            // fresh on every call instead of being cached.
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.TraceWithSummedAcquisitionsSamples;

                ConvertOtdrData.ITrace trace;
                lock (SyncRoot) {
                    var acquisitionResults = (IAcquisitionResults2)module;
                    trace = acquisitionResults.Trace;
                }

                var convertedTrace = ConvertOtdrData.Convert(trace);
                var convertedTrace7000 = convertedTrace as SinglePulseTrace;
                if (convertedTrace7000 != null) {
                    var module7000DInformation = convertedTrace7000.UnitA as Module7000DInformation;
                    if (module7000DInformation != null) {
                        convertedTrace7000.PhysicalFiberCharacteristics.Add(
                            new PhysicalFiberCharacteristics(convertedTrace7000.Wavelength,
                                module7000DInformation.FiberCode));
                    }

                }

                convertedTrace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
                return convertedTrace;
            }
        }

        /// <summary>
        /// Indicates whether the source mode is enabled.
        /// </summary>
        /// <seealso href="750ecbcd-4b2b-4de4-a3aa-6684afe97c09">How to enable/disable source mode</seealso>
        public bool SourceModeEnabled {
            // Requires a usable module state and an ILaser2 controller; the setter writes only
            // when the value changes and then queues SourceModeChanged with the new value.
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.SourceModeEnabled;

                lock (SyncRoot) {
                    ValidateState();
                    var laser = (ILaser2)module;
                    return laser.Enable;
                }
            }
            set {
                if (simulatorInternal != null) {
                    simulatorInternal.SourceModeEnabled = value;
                    return;
                }

                lock (SyncRoot) {
                    ValidateState();
                    var laser = (ILaser2)module;
                    if (laser.Enable != value) {
                        laser.Enable = value;
                        asyncEvents.Add(OnSourceModeChanged, new SourceModeChangedEventArgs(value));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the slot number the module manifest gives, or -1 when it gives none.
        /// </summary>
        public int SlotNumber {
            // Each reference to OtdrModuleManifest clones the manifest again, so this reads two
            // clones.
            get { return OtdrModuleManifest != null ? OtdrModuleManifest.SlotNumber : -1; }
        }

        /// <summary>
        /// Indicates whether a connector saver is fitted on the OTDR port. Neither the module
        /// interface nor the simulator reports one, so none is present.
        /// </summary>
        public bool CheckConnectorSaverPresent() {
            // The module state is still validated for a real module, so a disposed or unusable
            // module throws instead of returning false.
            lock (SyncRoot) {
                if (simulatorInternal == null)
                    ValidateState();
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the VFL is enabled.
        /// </summary>
        /// <seealso href="c4b5c177-01b1-4923-b9de-551edb59e784">How to change the VFL settings</seealso>
        public bool VflEnabled {
            // Modules without IVfl report false and ignore any value set.
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.VflEnabled;

                lock (SyncRoot) {
                    ValidateState();
                    var vfl = module as IVfl;
                    if (vfl != null)
                        return vfl.Enable;

                    return false;
                }
            }
            set {
                if (simulatorInternal != null) {
                    simulatorInternal.VflEnabled = value;
                    return;
                }

                try {
                    lock (SyncRoot) {
                        ValidateState();
                        var vfl = module as IVfl;
                        if (vfl != null) {
                            if (value) {
                                if (!vfl.Enable) {
                                    // Before switching on, the current configuration's VFL
                                    // modulation and modulation value are written so the VFL
                                    // starts with them; this reads currentConfig, so a
                                    // configuration must already be stored.
                                    vfl.Modulation = currentConfig.VflModulation;
                                    vfl.ModulationValue = currentConfig.VflModulationValue;
                                    vfl.Enable = true;
                                    asyncEvents.Add(OnVflChanged, new VflChangedEventArgs(true));
                                }
                            } else {
                                // Switching off queues no event here; VflChanged(false) is queued
                                // by Controller_VflStopped when the module's VflStopped callback
                                // arrives.
                                if (vfl.Enable) {
                                    vfl.Enable = false;
                                }
                            }
                        }
                    }
                } catch (COMException e) {
                    // COM failures are mapped to instrument exceptions without an address.
                    throw ConvertCOMException(e);
                }
            }
        }

        /// <summary>
        /// Reached from the COM VflStopped callback; queues VflChanged(false), which both
        /// module-initiated and caller-initiated stops produce.
        /// </summary>
        internal void Controller_VflStopped() {
            lock (SyncRoot) {
                asyncEvents.Add(OnVflChanged, new VflChangedEventArgs(false));
            }
        }

        /// <summary>
        /// Stops the current operation.
        /// </summary>
        public void Stop() {
            if (simulatorInternal != null) {
                simulatorInternal.Stop();
                return;
            }

            try {
                lock (lockModuleDispose) {
                    // ValidateState runs under lockModuleDispose, so a disposed instrument throws
                    // ObjectDisposedException rather than touching a null module.
                    ValidateState();
                    var acquisitionControl = (IAcquisitionControl)module;
                    //Synchronuous call
                    // This call launch the operation cancellation and wait for it to be really stopped
                    // before returning.
                    acquisitionControl.Stop();
                }

                // After the synchronous stop, waits up to 15 seconds, polling every millisecond,
                // for Ready or Defective, then throws TimeoutException. A running pipeline keeps
                // State at Busy until Controller_PipelineAcquisitionStopped clears instrumentBusy,
                // so that callback must arrive within the wait.
                var state = State;
                switch (state) {
                    case State.Ready:
                    case State.Defective:
                        break;
                    default:
                        var timespan = TimeSpan.FromSeconds(15);
                        DateTime start = DateTime.UtcNow;
                        state = State;
                        while (!(state == State.Ready || state == State.Defective)) {
                            if (DateTime.UtcNow - start > timespan) {
                                throw new TimeoutException();
                            }
                            Thread.Sleep(1);
                            state = State;
                        }
                        break;
                }

            } catch (COMException e) {
                throw ConvertCOMException(e);
            }
        }

        /// <summary>
        /// Gets the elapsed time of the current acquisition.
        /// </summary>
        public TimeSpan AcquisitionTimeElapsed {
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.AcquisitionTimeElapsed;

                lock (lockModuleDispose) {
                    if (module == null)
                        throw new ObjectDisposedException(GetType().FullName);

                    var status = (IStatus)module;
                    // The module reports elapsed time in whole seconds.
                    return new TimeSpan(0, 0, status.TimeElapsed);
                }
            }
        }

        /// <summary>
        /// Gets the estimated remaining time for the current acquisition.
        /// </summary>
        public TimeSpan AcquisitionTimeRemaining {
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.AcquisitionTimeRemaining;

                lock (lockModuleDispose) {
                    if (module == null)
                        throw new ObjectDisposedException(GetType().FullName);

                    var status = (IStatus)module;
                    // The module reports remaining time in whole seconds.
                    return new TimeSpan(0, 0, status.TimeRemaining);
                }
            }
        }

        /// <summary>
        /// Gets or sets the acquisition time.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Acquisition time is negative.</exception>
        public TimeSpan AcquisitionTime {
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.AcquisitionTime;

                lock (lockModuleDispose) {
                    if (module == null)
                        throw new ObjectDisposedException(GetType().FullName);

                    var acquisitionConfig = (IAcquisitionConfig)this.module;
                    // The module stores acquisition time as whole seconds.
                    return TimeSpan.FromSeconds(acquisitionConfig.Time);
                }
            }
            set {
                if (simulatorInternal != null) {
                    simulatorInternal.AcquisitionTime = value;
                    return;
                }

                // Negative times are rejected first; fractions are dropped, so 2.9 s is stored as
                // 2 s.
                if (value.TotalSeconds < 0)
                    throw new ArgumentOutOfRangeException();

                lock (lockModuleDispose) {
                    if (module == null)
                        throw new ObjectDisposedException(GetType().FullName);

                    var acquisitionConfig = (IAcquisitionConfig)this.module;
                    acquisitionConfig.Time = (int)value.TotalSeconds;
                }
            }
        }

        /// <summary>
        /// Gets the acquisition state.
        /// </summary>
        public AcquisitionState AcquisitionState {
            get {
                if (simulatorInternal != null)
                    return simulatorInternal.AcquisitionState;

                lock (lockModuleDispose) {
                    if (module == null)
                        throw new ObjectDisposedException(GetType().FullName);

                    IStatus status = (IStatus)this.module;
                    // The module's acquisition state value is cast straight to the managed enum,
                    // so both enums must keep the same numeric values.
                    return (AcquisitionState)status.AcquisitionState;
                }
            }
        }

        /// <summary>
        /// Reads the module temperature.
        /// </summary>
        /// <returns>Value in C° if the operation succeed. <see cref="Double.NaN"/> otherwise.</returns>
        [return: Unit(Unit.C)]
        public double ReadModuleTemperature() {
            // Reads without taking any lock; controllers without _IModule7000D give NaN.
            if (this.simulatorInternal != null)
                return this.simulatorInternal.ReadModuleTemperature();

            if (this.module is _IModule7000D module) {
                return module.ReadModuleTemperature();
            }

            return Double.NaN;
        }

        /// <summary>
        /// Reads the APD temperature.
        /// </summary>
        /// <param name="apdPosition">Apd position. Valid values are <c>1</c> and <c>2</c>.</param>
        /// <returns>Value in C° if the operation succeed. <see cref="Double.NaN"/> otherwise.</returns>
        [return: Unit(Unit.C)]
        public double ReadApdTemperature(int apdPosition) {
            // apdPosition is narrowed to short and passed on without a range check here.
            if (this.simulatorInternal != null)
                return this.simulatorInternal.ReadApdTemperature(apdPosition);

            if (this.module is _IModule7000D module) {
                return module.ReadApdTemperature((short)apdPosition);
            }

            return Double.NaN;
        }

        /// <summary>
        /// Reads the laser temperature.
        /// </summary>
        /// <param name="pulsorPosition">Pulsor position. Valid values are <c>1</c> to <c>4</c>.</param>
        /// <returns>Value in C° if the operation succeed. <see cref="Double.NegativeInfinity"/> otherwise.</returns>
        [return: Unit(Unit.C)]
        public double ReadLaserTemperature(int pulsorPosition) {
            // The simulator has no laser temperature and gets NegativeInfinity, as do controllers
            // without IModule7000D3.
            if (this.simulatorInternal != null)
                return Double.NegativeInfinity;

            if (this.module is IModule7000D3 module) {
                return module.ReadLaserTemperature((short)pulsorPosition);
            }

            return Double.NegativeInfinity;
        }

        #region Events

        /// <summary>
        /// Triggered once the acquisition has started.
        /// </summary>
        public event EventHandler OtdrAcquisitionStarted {
            add { lock (SyncRoot) otdrAcquisitionStarted += value; }
            remove { lock (SyncRoot) otdrAcquisitionStarted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="OtdrAcquisitionStarted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnOtdrAcquisitionStarted(EventArgs e) {
            var handler = otdrAcquisitionStarted;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Called from the COM event sink; like every Controller_* method here it only queues the
        /// event while holding SyncRoot.
        /// </summary>
        internal void Controller_AcquisitionStarted() {
            lock (SyncRoot) {
                asyncEvents.Add(OnOtdrAcquisitionStarted, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggered once the acquisition is ready.
        /// </summary>
        public event EventHandler OtdrAcquisitionReady {
            add { lock (SyncRoot) otdrAcquisitionReady += value; }
            remove { lock (SyncRoot) otdrAcquisitionReady -= value; }
        }

        /// <summary>
        /// Raises the <see cref="OtdrAcquisitionReady"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnOtdrAcquisitionReady(EventArgs e) {
            var handler = otdrAcquisitionReady;
            if (handler != null) handler(this, e);
        }

        internal void Controller_AcquisitionIsReady() {
            lock (SyncRoot) {
                // Queued with an extra true argument, unlike the other acquisition callbacks.
                asyncEvents.Add(OnOtdrAcquisitionReady, EventArgs.Empty, true);
            }
        }

        /// <summary>
        /// Triggered once the acquisition is completed (either succeed or failed).
        /// </summary>
        public event EventHandler OtdrAcquisitionCompleted {
            add { lock (SyncRoot) otdrAcquisitionCompleted += value; }
            remove { lock (SyncRoot) otdrAcquisitionCompleted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="OtdrAcquisitionCompleted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnOtdrAcquisitionCompleted(EventArgs e) {
            var handler = otdrAcquisitionCompleted;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Triggered once the auto settings process is started.
        /// </summary>
        public event EventHandler AutoSettingsStarted {
            add { lock (SyncRoot) autoSettingsStarted += value; }
            remove { lock (SyncRoot) autoSettingsStarted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="AutoSettingsStarted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnAutoSettingsStarted(EventArgs e) {
            var handler = autoSettingsStarted;
            if (handler != null) handler(this, e);
        }

        internal void Controller_AutoSettingsStarted() {
            lock (SyncRoot) {
                asyncEvents.Add(OnAutoSettingsStarted, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggered once the auto settings process is completed.
        /// </summary>
        public event EventHandler<AutoSettingsEventArgs> AutoSettingsCompleted {
            add { lock (SyncRoot) autoSettingsCompleted += value; }
            remove { lock (SyncRoot) autoSettingsCompleted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="AutoSettingsCompleted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AutoSettingsEventArgs"/> that contains the event data.</param>
        protected virtual void OnAutoSettingsCompleted(AutoSettingsEventArgs e) {
            var handler = autoSettingsCompleted;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Triggered once the first connector check process is started.
        /// </summary>
        public event EventHandler FirstConnectorCheckStarted {
            add { lock (SyncRoot) firstConnectorCheckStarted += value; }
            remove { lock (SyncRoot) firstConnectorCheckStarted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="FirstConnectorCheckStarted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnFirstConnectorCheckStarted(EventArgs e) {
            var handler = firstConnectorCheckStarted;
            if (handler != null) handler(this, e);
        }

        internal void Controller_FirstConnectorCheckStarted() {
            lock (SyncRoot) {
                asyncEvents.Add(OnFirstConnectorCheckStarted, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggered once the first connector check process is completed.
        /// </summary>
        public event EventHandler<FirstConnectorCheckEventArgs> FirstConnectorCheckCompleted {
            add { lock (SyncRoot) firstConnectorCheckCompleted += value; }
            remove { lock (SyncRoot) firstConnectorCheckCompleted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="FirstConnectorCheckCompleted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="FirstConnectorCheckEventArgs"/> that contains the event data.</param>
        protected virtual void OnFirstConnectorCheckCompleted(FirstConnectorCheckEventArgs e) {
            var handler = firstConnectorCheckCompleted;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<AcquisitionStateChangedEventArgs> AcquisitionStateChanged {
            add { lock (SyncRoot) acquisitionStateChanged += value; }
            remove { lock (SyncRoot) acquisitionStateChanged -= value; }
        }

        protected virtual void OnAcquisitionStateChanged(AcquisitionStateChangedEventArgs e) {
            var handler = acquisitionStateChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Triggered once the pipeline acquisition has started.
        /// </summary>
        public event EventHandler PipelineAcquisitionStarted {
            add { lock (SyncRoot) pipelineAcquisitionStarted += value; }
            remove { lock (SyncRoot) pipelineAcquisitionStarted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="PipelineAcquisitionStarted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnPipelineAcquisitionStarted(EventArgs e) {
            var handler = pipelineAcquisitionStarted;
            if (handler != null) handler(this, e);
        }

        internal void Controller_PipelineAcquisitionStarted() {
            lock (SyncRoot) {
                asyncEvents.Add(OnPipelineAcquisitionStarted, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggered once the pipeline acquisition is stopped.
        /// </summary>
        public event EventHandler<PipelineAcquisitionStoppedEventArgs> PipelineAcquisitionStopped {
            add { lock (SyncRoot) pipelineAcquisitionStopped += value; }
            remove { lock (SyncRoot) pipelineAcquisitionStopped -= value; }
        }

        /// <summary>
        /// Raises the <see cref="PipelineAcquisitionStopped"/> event.
        /// </summary>
        /// <param name="e">An <see cref="PipelineAcquisitionStoppedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPipelineAcquisitionStopped(PipelineAcquisitionStoppedEventArgs e) {
            var handler = pipelineAcquisitionStopped;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Clears instrumentBusy before queuing, so from this point State no longer reports Busy on
        /// account of the pipeline; aborted tells handlers whether the pipeline was cut short.
        /// </summary>
        internal void Controller_PipelineAcquisitionStopped(bool aborted) {
            lock (SyncRoot) {
                instrumentBusy = false;
                asyncEvents.Add(OnPipelineAcquisitionStopped, new PipelineAcquisitionStoppedEventArgs(aborted));
            }
        }

        /// <summary>
        /// Triggered once the pipeline acquisition is ready.
        /// </summary>
        public event EventHandler PipelineAcquisitionReady {
            add { lock (SyncRoot) pipelineAcquisitionReady += value; }
            remove { lock (SyncRoot) pipelineAcquisitionReady -= value; }
        }

        /// <summary>
        /// Raises the <see cref="PipelineAcquisitionReady"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnPipelineAcquisitionReady(EventArgs e) {
            var handler = pipelineAcquisitionReady;
            if (handler != null) handler(this, e);
        }

        internal void Controller_PipelineAcquisitionReady() {
            lock (SyncRoot) {
                asyncEvents.Add(OnPipelineAcquisitionReady, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggered once a live fiber was detected (+10dBm) in the SMF or MMF port during an acquisition.
        /// </summary>
        /// <seealso href="7394cdc8-6e86-4f94-80c8-8b51e01b2035">How to handle live fiber detection</seealso>
        public event EventHandler LiveFiberDetected {
            add { lock (SyncRoot) liveFiberDetected += value; }
            remove { lock (SyncRoot) liveFiberDetected -= value; }
        }

        /// <summary>
        /// Raises the <see cref="LiveFiberDetected"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnLiveFiberDetected(EventArgs e) {
            var handler = liveFiberDetected;
            if (handler != null) handler(this, e);
        }

        #endregion

        /// <summary>
        /// Starts the pipeline acquisition.
        /// </summary>
        public void StartPipelineAcquisition() {
            // Uses G652 as the pipeline fiber code.
            this.StartPipelineAcquisition(FiberCode.G652);
        }

        /// <summary>
        /// Starts the pipeline on an IModule7000D5 controller, then sets its fiber code and resets
        /// per-pipeline state: stored error, pending count, fiber code and cached receiver specs.
        /// instrumentBusy keeps State at Busy until the stopped callback, and COM errors are mapped
        /// to instrument exceptions.
        /// </summary>
        public void StartPipelineAcquisition(FiberCode fiberCode) {
            if (simulatorInternal != null) {
                simulatorInternal.StartPipelineAcquisition(fiberCode);
                return;
            }

            try {
                lock (SyncRoot) {
                    var module7000D5 = (IModule7000D5)module;
                    module7000D5.StartPipelineAcquisition();
                    module7000D5.PipelineFiberCode = ConvertOtdrData.Convert(fiberCode);
                    lastAsyncError = null;
                    instrumentBusy = true;
                    pipelineAcquisitionFiberCode = fiberCode;
                    numberOfRemainingPipelineResults = 0;
                    rxConfigsSpecifications = null;
                }
            } catch (COMException e) {
                throw ConvertCOMException(e);
            }
        }

        /// <summary>
        /// Copies each managed setting into a COM settings object created by class ID and adds it
        /// to a COM collection created the same way, releasing each settings object right after
        /// Add; the acquisition time goes over as fractional seconds.
        /// </summary>
        public void AddPipelineAcquisition(PipelineSettingsCollection pipelineSettingsList) {
            if (simulatorInternal != null) {
                simulatorInternal.AddPipelineAcquisition(pipelineSettingsList);
                return;
            }

            try {
                Type collectionType = Type.GetTypeFromCLSID(new Guid("33DBDD05-77EB-4946-97F8-383BDB4B289B"));
                Type pipelineSettingsType = Type.GetTypeFromCLSID(new Guid("CB1500CE-80B6-4C29-B03E-9487A22C2D68"));
                var oteuPipelineSettingsList = (IPipelineSettingsCollection)Activator.CreateInstance(collectionType);
                foreach (PipelineSettings pipelineSettings in pipelineSettingsList) {
                    var oteuPipelineSettings = (IPipelineSettings)Activator.CreateInstance(pipelineSettingsType);
                    oteuPipelineSettings.PulseSamplingDelay = pipelineSettings.AcquisitionOffset;
                    oteuPipelineSettings.AcquisitionTime = pipelineSettings.AcquisitionTime.TotalSeconds;
                    oteuPipelineSettings.ApdGain = pipelineSettings.ApdGain;
                    oteuPipelineSettings.Pulse = pipelineSettings.Pulse;
                    oteuPipelineSettings.Range = pipelineSettings.Range;
                    oteuPipelineSettings.RepetitionPeriod = pipelineSettings.RepetitionPeriod;
                    oteuPipelineSettings.SamplingResolution = pipelineSettings.SamplingResolution;
                    oteuPipelineSettings.TzCode = pipelineSettings.TzCode;
                    oteuPipelineSettings.VampCode = pipelineSettings.VampCode;
                    oteuPipelineSettings.Wavelength = pipelineSettings.Wavelength;
                    oteuPipelineSettings.NumericFilterBandwidth = pipelineSettings.NumericFilterBandwidth;
                    oteuPipelineSettingsList.Add(oteuPipelineSettings);
                    Marshal.FinalReleaseComObject(oteuPipelineSettings);
                }

                {
                    lock (SyncRoot) {
                        var module7000D5 = (IModule7000D5)module;
                        //COM method call is locked to avoid eventual binding of a second call in the middle
                        //of the call for the update of numberOfRemainingPipelineResults.
                        module7000D5.AddPipelineAcquisition(oteuPipelineSettingsList);
                        // The pending count grows by the number of items actually in the COM
                        // collection, inside the same lock as the call.
                        numberOfRemainingPipelineResults += oteuPipelineSettingsList.Count;
                    }

                    // The collection is released only after the module call and count update are
                    // done.
                    Marshal.FinalReleaseComObject(oteuPipelineSettingsList);
                }
            } catch (COMException e) {
                throw ConvertCOMException(e);
            }
        }

        /// <summary>
        /// Wraps a single setting in a one-item collection and sends it through the collection
        /// overload.
        /// </summary>
        public void AddPipelineAcquisition(PipelineSettings pipelineSettings) {
            if (simulatorInternal != null) {
                simulatorInternal.AddPipelineAcquisition(pipelineSettings);
                return;
            }
            PipelineSettingsCollection oteuPipelineSettingsList = new PipelineSettingsCollection();
            oteuPipelineSettingsList.Add(pipelineSettings);
            AddPipelineAcquisition(oteuPipelineSettingsList);
        }

        /// <summary>
        /// Gets the pipeline results.
        /// </summary>
        public AcquisitionDataCollection GetPipelineResults() {
            // Returns whatever results are ready without waiting for more.
            return GetPipelineResults(false);
        }

        /// <summary>
        /// The controller is read under lockModuleDispose, but the call, which blocks when
        /// waitForResult is true, runs without any lock, so other members are not held up during
        /// the wait. Each COM result is converted and released at once, and COM errors are mapped
        /// with lastAsyncError as inner exception.
        /// </summary>
        public AcquisitionDataCollection GetPipelineResults(bool waitForResult) {
            if (simulatorInternal != null)
                return simulatorInternal.GetPipelineResults();

            try {
                Interop.IModule7000D5 module7000D5;
                lock (lockModuleDispose) {
                    module7000D5 = (IModule7000D5)this.module;
                }

                // After Dispose module is null, the cast gives null, and the call is reported as
                // ObjectDisposedException.
                if (module7000D5 == null)
                    throw new ObjectDisposedException(GetType().FullName);

                ConvertOtdrData.IAcquisitionDataCollection oteuResults = module7000D5.GetPipelineResults(waitForResult);
                lock (SyncRoot) {
                    // The pending count is lowered by the number received, which may be several
                    // results or none.
                    numberOfRemainingPipelineResults -= oteuResults.Count;
                }

                var convertedResults = new AcquisitionDataCollection();
                for (int i = 0; i < oteuResults.Count; i++) {
                    ConvertOtdrData.IAcquisitionData oteuAcquisitionData = oteuResults[i];

                    var convertedData = ConvertOtdrData.Convert(oteuAcquisitionData);
                    convertedResults.Add(convertedData);
                    Marshal.FinalReleaseComObject(oteuAcquisitionData);
                }

                Marshal.FinalReleaseComObject(oteuResults);
                return convertedResults;
            } catch (COMException e) {
                throw ConvertCOMException(e, null, lastAsyncError);
            }
        }

        /// <summary>
        /// Looks up the calibrated internal reflection on the output port of the laser for this
        /// wavelength. It is returned as a zero-loss reflective event only when its relative
        /// position or its value exceeds 1.0 in magnitude, otherwise null; e.g. position 0.5 with
        /// value -0.8 gives null, while value -45 gives an event.
        /// </summary>
        public PhysicalEvent GetInternalReferenceEvent(double wavelength) {
            var pulsor = eepromCalibration.FindPulsor(wavelength);
            var optical = eepromCalibration.FindOptical(pulsor.Laser.OutputPort);
            PhysicalEvent retVal = null;
            if (Math.Abs(optical.RefFresnelRelativePosition) > 1.0 || Math.Abs(optical.RefFresnelValue) > 1.0) {
                retVal = new PhysicalEvent();
                retVal.Type = EventType.ReflectiveEvent;
                retVal.Position = optical.RefFresnelRelativePosition;
                retVal.CursorA = optical.RefFresnelRelativePosition;
                retVal.Reflectance = optical.RefFresnelValue;
                retVal.Loss = 0;
            }
            return retVal;
        }

        /// <summary>
        /// Models the APD serving the target wavelength's laser from its calibrated Vbr, equivalent
        /// internal resistance and gain curve constant, and lets ApdModelling derive the tailing
        /// error from the two APD measurements and the target acquisition.
        /// </summary>
        public AcquisitionData GenerateTailingError(AcquisitionData apdCurrentAcqData,
            AcquisitionData apdDiffGainAcqData, AcquisitionData targetAcqData) {

            var pulsor = eepromCalibration.FindPulsor(targetAcqData.NominalWavelength);
            var apdData = eepromCalibration.FindApd(pulsor.Laser.ApdPosition);

            var apdModelling = new SignalProcessing.ApdModelling() {
                Vbr = apdData.Vbr,
                Rs = apdData.EquivalentInternalResistance,
                CurveConstant = apdData.GainCurveConstant
            };
            return apdModelling.GenerateTailingError(apdCurrentAcqData, apdDiffGainAcqData, targetAcqData);
        }

        /// <summary>
        /// Builds the same APD model as GenerateTailingError; after computing the tailing error, it
        /// keeps from the model's saturated-zone estimates only those typed EdgeClipping,
        /// ClippingDuringAcquisition or FreqComp.
        /// </summary>
        public void GenerateTailingAndVapdError(AcquisitionData apdCurrentAcqData,
            AcquisitionData apdDiffGainAcqData, AcquisitionData targetAcqData, out AcquisitionData tailingError, out AcquisitionDataCollection otherErrors) {
 
            var pulsor = eepromCalibration.FindPulsor(targetAcqData.NominalWavelength);
            var apdData = eepromCalibration.FindApd(pulsor.Laser.ApdPosition);

            var apdModelling = new SignalProcessing.ApdModelling() {
                Vbr = apdData.Vbr,
                Rs = apdData.EquivalentInternalResistance,
                CurveConstant = apdData.GainCurveConstant
            };
            tailingError = apdModelling.GenerateTailingError(apdCurrentAcqData, apdDiffGainAcqData, targetAcqData);

            otherErrors = new AcquisitionDataCollection();
            foreach(AcquisitionData ad in apdModelling.SaturatedZonesLevelEstimation) {
                if (ad.LocalErrorType == AcquisitionDataLocalErrorType.EdgeClipping || 
                    ad.LocalErrorType == AcquisitionDataLocalErrorType.ClippingDuringAcquisition ||
                    ad.LocalErrorType == AcquisitionDataLocalErrorType.FreqComp)
                    otherErrors.Add(ad); 
                   
            }
        }

        /// <summary>
        /// Repeats the blocking GetPipelineResults(true) while the pending count is above zero and
        /// concatenates each batch; with nothing pending it returns an empty collection at once.
        /// The loop flag holds whether results remain.
        /// </summary>
        public AcquisitionDataCollection GetAllRemainingPipelineResults() {
            AcquisitionDataCollection retVal = new AcquisitionDataCollection();

            bool gotAllResults;
            lock (SyncRoot) {
                gotAllResults = numberOfRemainingPipelineResults > 0;
            }

            while (gotAllResults) {
                AcquisitionDataCollection acquisitionData = this.GetPipelineResults(true);
                foreach (AcquisitionData item in acquisitionData) {
                    retVal.Add(item);
                }

                lock (SyncRoot) {
                    gotAllResults = numberOfRemainingPipelineResults > 0;
                }
            }

            return retVal;
        }

        public int NumberOfRemainingPipelineResults {
            get { lock (SyncRoot) return numberOfRemainingPipelineResults; }
        }

        /// <summary>
        /// Turns a settings query into candidate pipeline specs for one wavelength. LinkEvents uses
        /// every pulse from GeneratePulseList and SinglePulse only the requested width; both pair
        /// each pulse with every receiver configuration fast enough for it, and each pair gets
        /// sampling resolution, offset, repetition period, filter bandwidth, noise floor, range
        /// limit and Fresnel error from calibration. StrongFresnels on its own and other modes
        /// throw NotImplementedException.
        /// </summary>
        public AcquisitionSpecCollection GenerateAcquisitionSpecs(AcquisitionSettingsQuery acquisitionSettingsQuery) {
            try {
                var retVal = new AcquisitionSpecCollection();
                // The laser for the wavelength supplies the nominal wavelength, fiber code and
                // maximum duty cycle used below.
                Laser laser = eepromCalibration.TxSection.PulsorList.FindLaser(acquisitionSettingsQuery.Wavelength);

                PulseCollection pulses = null;

                switch (acquisitionSettingsQuery.Mode) {
                    case AcquisitionSettingsQueryMode.LinkEvents:
                        pulses = GeneratePulseList(acquisitionSettingsQuery.Wavelength);
                        goto case AcquisitionSettingsQueryMode.StrongFresnels;
                    case AcquisitionSettingsQueryMode.SinglePulse:
                        // A single-pulse query must carry a pulse width; NaN is reported as
                        // ArgumentException.
                        if (Double.IsNaN(acquisitionSettingsQuery.Pulse)) {
                            throw new ArgumentException(
                                "Acquisition Settings Query Mode is single pulse but pulse is not set",
                                "AcquisitionSettings.pulse");
                        }

                        pulses = GeneratePulseList(acquisitionSettingsQuery.Wavelength,
                            acquisitionSettingsQuery.Pulse);
                        goto case AcquisitionSettingsQueryMode.StrongFresnels;
                    case AcquisitionSettingsQueryMode.StrongFresnels:
                        // Receiver specs are built once per pipeline fiber code and reused until
                        // StartPipelineAcquisition clears them.
                        if (rxConfigsSpecifications == null) {
                            rxConfigsSpecifications = BuildRxConfigsSpecifications(pipelineAcquisitionFiberCode);
                        }
                        switch (acquisitionSettingsQuery.Mode) {
                            case AcquisitionSettingsQueryMode.LinkEvents:
                            case AcquisitionSettingsQueryMode.SinglePulse:
                                //Shortest pulse use highest rx bandwith and less averaging to limit acquisition time
                                var pulse = pulses.ShortestPulse;
                                double desirableRxBand = 1d /
                                                         (2 * Math.PI * pulse.Width /
                                                          acquisitionSettingsQuery.MinTauPerPulse);

                                double maxMesurableRxBand = rxConfigsSpecifications.FindMaxBandwidthInSpecs;
                                if (maxMesurableRxBand < desirableRxBand)
                                    desirableRxBand = maxMesurableRxBand;

                                AcquisitionSpec selectedAcqSpec = null;
                                // For each pulse, the wanted receiver bandwidth is
                                // 1/(2π·width/MinTauPerPulse), capped at the widest bandwidth the
                                // specs offer; e.g. 10 ns with MinTauPerPulse 2 wants about 31.8
                                // MHz. Every receiver spec at or above that bandwidth yields its
                                // own clone set to this wavelength and pulse.
                                foreach (var shortPulse in pulses) {
                                    desirableRxBand = 1d / (2 * Math.PI * shortPulse.Width /
                                                                acquisitionSettingsQuery.MinTauPerPulse);
                                    if (maxMesurableRxBand < desirableRxBand)
                                        desirableRxBand = maxMesurableRxBand;
                                    foreach (
                                        AcquisitionSpec acqSpec in
                                            rxConfigsSpecifications) {
                                        if (acqSpec.RxBandwidth < desirableRxBand)
                                            continue;
                                        selectedAcqSpec = (AcquisitionSpec)acqSpec.Clone();
                                        selectedAcqSpec.PipelineSettings.Wavelength =
                                            acquisitionSettingsQuery.Wavelength;
                                        selectedAcqSpec.PipelineSettings.Pulse = shortPulse.Width;
                                        // The pulse's incident APD power is kept for the Rbs
                                        // estimate below and for the tailing checks.
                                        selectedAcqSpec.CorrectedInternalRbsPower = shortPulse.IncidentApdPower;
                                        retVal.Add(selectedAcqSpec);
                                    }
                                }
                                break;
                            case AcquisitionSettingsQueryMode.StrongFresnels:
                                throw new NotImplementedException();
                        }

                        var phyFiberCharac =
                            new PhysicalFiberCharacteristics(laser.NominalWavelength, laser.FiberCode);
                        // Per spec, sampling resolution is the finer of pulse/MinSamplesPerPulse
                        // and tau/MinSamplesPerTau, tau being 1/(2π·RxBandwidth), but no finer
                        // than pulse/MaxSamplesPerPulse or the calibration's MaxResolution. E.g.
                        // 100 ns with 4 and 8 samples per pulse, 10 MHz and 20 per tau: min(25,
                        // 0.8) = 0.8 ns, raised to 12.5 ns.
                        foreach (var acqSpec in retVal) {
                            //We start with standard 4 samples per pulse and 20 samples per tau but we adjust during calculations
                            double minPhase = acqSpec.PipelineSettings.Pulse / acquisitionSettingsQuery.MinSamplesPerPulse;
                            double tau = 1d / (2 * Math.PI * acqSpec.RxBandwidth);
                            double minPhaseBaseOnTau = tau / acquisitionSettingsQuery.MinSamplesPerTau;

                            double samplingResolution = Math.Min(minPhase, minPhaseBaseOnTau);
                            samplingResolution = Math.Max(samplingResolution,
                                acqSpec.PipelineSettings.Pulse / acquisitionSettingsQuery.MaxSamplesPerPulse);
                            samplingResolution = Math.Max(samplingResolution,
                                eepromCalibration.Numeric.MaxResolution);
                            double decimations = 0d;

                            //Manage good interpolation
                            double adcPeriod = 1d / eepromCalibration.RxSection.HsAdcSamplingRate;
                            // Resolution is then snapped to the ADC clock: below one ADC period it
                            // becomes the period times the largest power of two not above their
                            // ratio, otherwise a whole number of periods. With a 2 ns period, 0.7
                            // ns gives 0.25·2 = 0.5 ns, and 5 ns gives 2·2 = 4 ns with
                            // intDecimationCount 2.
                            int intDecimationCount = 1;
                            if (samplingResolution < adcPeriod) {
                                //must support interpolation
                                decimations = Math.Pow(2d, Math.Floor(Math.Log(samplingResolution / adcPeriod) / Math.Log(2)));
                            } else {
                                decimations = Math.Floor(samplingResolution / adcPeriod);
                                intDecimationCount = (int)decimations;
                            }
                            samplingResolution = adcPeriod * decimations;
                            acqSpec.PipelineSettings.SamplingResolution = samplingResolution;

                            //For long pulse, PON tailing is not always computed so we need to add some samples
                            Tz tz = eepromCalibration.RxSection.TzList.FindTz(acqSpec.PipelineSettings.TzCode);
                            Pulsor pulsor = eepromCalibration.FindPulsor(acqSpec.PipelineSettings.Wavelength);
                            int phaseEpp;
                            int totalSamples;
                            ComputeOffsetRegistersLength(acqSpec.PipelineSettings.Pulse, tz, pulsor, intDecimationCount,
                                out phaseEpp, out totalSamples);

                            // The offset register length becomes OffsetTime. The minimum
                            // repetition period is the largest of 35 µs, twice that offset and
                            // pulse/MaxDutyCycle, and the chosen period is the query's period plus
                            // twice the offset, never below that minimum.
                            acqSpec.PipelineSettings.OffsetTime = totalSamples * adcPeriod;
                            acqSpec.MinRepetitionPeriod = Math.Max(3.5e-5,
                                2 * acqSpec.PipelineSettings.OffsetTime);
                            acqSpec.MinRepetitionPeriod = Math.Max(acqSpec.MinRepetitionPeriod,
                                acqSpec.PipelineSettings.Pulse / laser.MaxDutyCycle);
                            acqSpec.PipelineSettings.RepetitionPeriod = Math.Max(
                                acquisitionSettingsQuery.RepetitionPeriod + 2 * acqSpec.PipelineSettings.OffsetTime,
                                acqSpec.MinRepetitionPeriod);

                            //By trying to pass through the filter, we try to got our SNR*0.707 (3dB) so we sorted our S/N is 3dB lower
                            double minTauPerPulse = (acquisitionSettingsQuery.MaxTauPerPulse +
                                                     acquisitionSettingsQuery.MinTauPerPulse) / 2 +
                                                    acquisitionSettingsQuery.MinTauPerPulse;
                            // minTauPerPulse is (Max + Min)/2 + Min, e.g. 2 and 4 give 5; pulse/5
                            // minus tau is the time constant left for the numeric filter, and when
                            // nothing is left its bandwidth is set to 1e10.
                            double rxMinBand = acqSpec.PipelineSettings.Pulse / minTauPerPulse - tau;
                            if (rxMinBand > 0)
                                acqSpec.PipelineSettings.NumericFilterBandwidth = 1d / (2 * Math.PI * rxMinBand);
                            else
                                acqSpec.PipelineSettings.NumericFilterBandwidth = 10000000000.0;
                            // Samples merged by the filter: 1/resolution/(2·filter bandwidth) − 1,
                            // at least 1, rounded; 1 ns and 100 MHz give 4.
                            int multiSampleMergingCount =
                                (int)
                                Math.Round(Math.Max(1.0,
                                    (1.0 / samplingResolution / (2.0 * acqSpec.PipelineSettings.NumericFilterBandwidth) -
                                     1.0)));

                            acqSpec.PipelineSettings.AcquisitionTime = acquisitionSettingsQuery.AcquisitionTime;

                            //Filter reduce noise by sqrt(NbSample) in the repetition period
                            double NbSamplesInRepetitionPeriod = acqSpec.PipelineSettings.AcquisitionTime.TotalSeconds /
                                                                 acqSpec.PipelineSettings.RepetitionPeriod * decimations;
                            // The noise floor is divided by the square root of acquisition time /
                            // repetition period × decimations, then by the square root of the
                            // merge count; 1 s, 100 µs, 1 and 1 give a factor of 100.
                            acqSpec.RmsNoiseFloor = acqSpec.RmsNoiseFloor / Math.Sqrt(NbSamplesInRepetitionPeriod);
                            acqSpec.RmsNoiseFloor = acqSpec.RmsNoiseFloor / Math.Sqrt(multiSampleMergingCount);

                            //Rbs power is remove first before trying to limit acquisition time.
                            acqSpec.DefaultPulseRbs = phyFiberCharac.Rbs + 10 * Math.Log10(acqSpec.PipelineSettings.Pulse / 1e-9);
                            // Expected Rbs at the end of one repetition period: the internal Rbs
                            // power attenuated over the distance that period spans, with exponent
                            // −distance·attenuation/5, then scaled by the fiber's Rbs for this
                            // pulse; DefaultPulseRbs is Rbs + 10·log10(pulse/1 ns), which adds 20
                            // dB for 100 ns.
                            double rbsPower = acqSpec.CorrectedInternalRbsPower *
                                              Math.Pow(10,
                                                  -phyFiberCharac.ConvertTimeOfFlightToDistance(acqSpec.PipelineSettings
                                                                                                       .RepetitionPeriod) *
                                                  phyFiberCharac
                                                      .TypicalFiberAttenuation /
                                                  5);
                            rbsPower = rbsPower *
                                       Math.Pow(10,
                                           -(phyFiberCharac.Rbs +
                                                 10 * Math.Log10(acqSpec.PipelineSettings.Pulse / 1e-9)) /
                                           10);
                            // When the noise floor exceeds 6 times that Rbs, the period is
                            // shortened by the flight time of 5·log10(ratio/6)/attenuation, never
                            // below the minimum period, and the noise floor is rescaled by the
                            // square root of the period ratio; a ratio of 60 removes 5/attenuation
                            // of distance.
                            double ratio = acqSpec.RmsNoiseFloor / rbsPower;
                            if (ratio > 6) {
                                //Adjust acq repetition period to 5dB below rbs
                                double distanceToLimit = 5 * Math.Log10(ratio / 6.0) / phyFiberCharac.TypicalFiberAttenuation;
                                double timeShorten = phyFiberCharac.ConvertDistanceToTimeOfFlight(distanceToLimit);
                                double noiseIncreaseFactor = Math.Sqrt(acqSpec.PipelineSettings.RepetitionPeriod /
                                                                       (acqSpec.PipelineSettings.RepetitionPeriod -
                                                                        timeShorten));
                                acqSpec.PipelineSettings.RepetitionPeriod = Math.Max(acqSpec.PipelineSettings.RepetitionPeriod - timeShorten, acqSpec.MinRepetitionPeriod);
                                acqSpec.RmsNoiseFloor = acqSpec.RmsNoiseFloor / noiseIncreaseFactor;
                            }

                            //Range limit and measurement limit
                            double rangeLimit = samplingResolution * acquisitionSettingsQuery.NumberOfSamplesLimit;
                            // Memory bound: 2^MemoryDepth samples less
                            // ceil(1.1·phaseEpp)/decimations, times the finer of resolution and
                            // ADC period and a 0.98 margin; the range limit is resolution ×
                            // NumberOfSamplesLimit, capped by it.
                            double maxRangeMemory = Math.Pow(2d, eepromCalibration.Numeric.MemoryDepth) - (int)(Math.Ceiling(phaseEpp * 1.1) / decimations);
                            double maxRangeBandwidth = Math.Min(samplingResolution, adcPeriod) * 0.98 * maxRangeMemory;
                            if (rangeLimit > maxRangeBandwidth)
                                rangeLimit = maxRangeBandwidth;
                            acqSpec.RangeLimit = rangeLimit;
                            acqSpec.RangeMemoryLimit = maxRangeBandwidth;

                            //Fresnel error for SMFx2 (transmitEvent that don't recover)
                            double pulseWidth = acqSpec.PipelineSettings.Pulse;
                            // Pulses longer than 4 ns lose 1.5 ns before the Fresnel error
                            // 10·log10(1 − e^(−width/tau)); e.g. 10 ns with tau 1.7 ns gives
                            // 8.5/1.7 = 5, e^−5 ≈ 0.0067 and about −0.029 dB, which is under 0.05
                            // dB in magnitude and set to 0.
                            if (acqSpec.PipelineSettings.Pulse > 4e-9)
                                pulseWidth = acqSpec.PipelineSettings.Pulse - 1.5e-9;
                            acqSpec.FresnelError = 10.0 * Math.Log10(1.0 - Math.Exp(-pulseWidth / tau));
                            if (Math.Abs(acqSpec.FresnelError) < 0.05) {
                                acqSpec.FresnelError = 0.0;
                            }

                            //Remove error from roll off
                            acqSpec.RollOffSlope = 5.0 * Math.Log10(Math.Exp(-1e-9 / tau));

                            // The pipeline range is the range limit or 95% of the repetition
                            // period, whichever is shorter.
                            acqSpec.PipelineSettings.Range = Math.Min(acqSpec.RangeLimit, acqSpec.PipelineSettings.RepetitionPeriod * 0.95);
                        }

                        return retVal;
                    default:
                        throw new NotImplementedException();
                }
            } catch (COMException e) {
                throw ConvertCOMException(e);
            }
        }

        /// <summary>
        /// Decides whether a measured trace needs PON tailing correction and, if so, acquires up to
        /// two extra traces through the pipeline: one at the configuration with the highest Fresnel
        /// saturation level and, when tailing stays high or the peak saturates, one at a shifted
        /// APD gain. Both outputs stay null when calibration has no tailing terms or no check
        /// trips. Each extra acquisition adds to the pending count and blocks until its result
        /// arrives.
        /// </summary>
        public void AcquireTailingErrorTraces(AcquisitionSpec acqSpec, AcquisitionData acqData, out AcquisitionData apdCurrentAcqData, out AcquisitionData apddiffGainAcqData) {

            AcquisitionSpec tailingAcqSpec = null;
            AcquisitionSpec tailingDiffGainAcqSpec = null;
            apdCurrentAcqData = null;
            apddiffGainAcqData = null;


            //we aq at the selected rx gain
            double absPeakRaw = SignalProcessing.AcquisitionDataTools.FindMaxValueFast(acqData);
            // The raw peak becomes an average per acquisition and then a power through WattPerLsb.
            absPeakRaw = absPeakRaw / acqData.TotalAveraging * acqData.WattPerLsb;

            var tz = eepromCalibration.RxSection.TzList.FindTz(acqSpec.PipelineSettings.TzCode);
            // An APD position of 0 is treated as position 1.
            var apd = eepromCalibration.FindApd(Math.Max(tz.ApdPositionUsed, (byte)1));
            var apdGain = apd.ApdGainList.FindApdGain(acqSpec.PipelineSettings.ApdGain);
            // Tailing terms come from the APD, its gain entry and the Tz entry; with none in any
            // of them the method returns with both outputs null.
            if (apd.PonTailingCorrectionList.Count + apdGain.PonTailingCorrectionList.Count + tz.PonTailingCorrectionList.Count == 0)
                return;

            var ponTCList = new Eeprom.PonTailingCorrectionCollection();
            foreach (var item in apd.PonTailingCorrectionList)
                ponTCList.Add(item);
            foreach (var item in apdGain.PonTailingCorrectionList)
                ponTCList.Add(item);
            foreach (var item in tz.PonTailingCorrectionList)
                ponTCList.Add(item);

            var negligibleDeadzoneTime = acqSpec.ComputeExpectedDeadzone(13);

            //compute additive tailing corr vs pulse width
            double fixedTime = 0;
            double pulseDepTime = 0;
            double pole;
            double expTime, deadZonePulseWidthLimited;
            // Each term's Pole is a frequency turned into a time constant 1/(2πf). Its gain,
            // decayed over the time from ComputeExpectedDeadzone(13), adds to the fixed tailing,
            // and the pulse-dependent sum also weighs it by 1 − e^(−2·pulse/timeConstant).
            foreach (var pTC in ponTCList) {
                pole = 1 / (2 * Math.PI * pTC.Pole);
                deadZonePulseWidthLimited = 1 - Math.Exp(-(2 * acqSpec.PipelineSettings.Pulse) / pole);
                expTime = Math.Exp(-negligibleDeadzoneTime / pole);
                fixedTime += pTC.Gain * expTime;
                pulseDepTime += pTC.Gain * deadZonePulseWidthLimited * expTime;
            }

            //compute rbs tailing ratio
            var tailingAtRbs = acqSpec.CorrectedInternalRbsPower * fixedTime / acqSpec.RmsNoiseFloor;

            //compute fresnel tailing ratio
            var tailingAtFres = absPeakRaw * pulseDepTime / acqSpec.RmsNoiseFloor;

            // Tailing counts when it exceeds 2% of the noise floor at the Rbs level or at the
            // Fresnel peak, or when the peak is above the spec's Fresnel saturation level.
            bool rbsTailing = tailingAtRbs > 0.02;
            bool fixedTailingFresnel = absPeakRaw > acqSpec.FresnelSaturationLevel;
            bool fresnelTailing = tailingAtFres > 0.02;

            if (!rbsTailing && !fresnelTailing && !fixedTailingFresnel)
            {
                apdCurrentAcqData = null;
                apddiffGainAcqData = null;
                return;
            }

            //generate fr trace for profilViable
            var fresnelAcq = acqSpec.PipelineSettings;
            // A fixed single-pulse query at the same wavelength, pulse and repetition period lists
            // candidate specs, and the one with the highest Fresnel saturation level is kept; if
            // none has a level above 0, tailingAcqSpec stays null.
            var generateFrSpec = new AcquisitionSettingsQuery();
            generateFrSpec.Wavelength = fresnelAcq.Wavelength;
            generateFrSpec.AcquisitionTime = TimeSpan.FromSeconds(1);
            generateFrSpec.MinSamplesPerPulse = 4;
            generateFrSpec.MaxSamplesPerPulse = 8;
            generateFrSpec.MinTauPerPulse = 2;
            generateFrSpec.MinSamplesPerTau = 0.001;
            generateFrSpec.NumberOfSamplesLimit = 100000000;
            generateFrSpec.RepetitionPeriod = fresnelAcq.RepetitionPeriod;
            generateFrSpec.Mode = AcquisitionSettingsQueryMode.SinglePulse;
            generateFrSpec.Pulse = fresnelAcq.Pulse;
            var possibleFres = GenerateAcquisitionSpecs(generateFrSpec);
            double referenceFresnel = 0;
            foreach (var possibleFre in possibleFres) {
                if (possibleFre.FresnelSaturationLevel > referenceFresnel) {
                    referenceFresnel = possibleFre.FresnelSaturationLevel;
                    tailingAcqSpec = possibleFre;
                }
            }

            //determine acquisition time
            var targetNoise = acqSpec.FresnelSaturationLinkLoss + 5 - tailingAcqSpec.RmsNoiseFloorLinkLoss;
            // timeRatio is (10^(d/5))², that is 10^(2d/5), where d is the Fresnel saturation link
            // loss plus 5 minus the candidate's noise link loss; d = 2.5 gives 10. The scaled time
            // is clamped to 0.06–1.2 s before the spec is retimed.
            var timeRatio = Math.Pow(10d, targetNoise / 5d);
            timeRatio *= timeRatio;
            var tailingAcqTime = tailingAcqSpec.PipelineSettings.AcquisitionTime.TotalSeconds * timeRatio;
            tailingAcqTime = Math.Max(0.06, Math.Min(1.2, tailingAcqTime));
            tailingAcqSpec = tailingAcqSpec.AdjustedTimeSpec(TimeSpan.FromSeconds(tailingAcqTime));
            // Offset, range, period and resolution are copied from the original so both traces use
            // the same sample settings.
            tailingAcqSpec.PipelineSettings.AcquisitionOffset = acqSpec.PipelineSettings.AcquisitionOffset;
            tailingAcqSpec.PipelineSettings.Range = acqSpec.PipelineSettings.Range;
            tailingAcqSpec.PipelineSettings.RepetitionPeriod = acqSpec.PipelineSettings.RepetitionPeriod;
            tailingAcqSpec.PipelineSettings.SamplingResolution = acqSpec.PipelineSettings.SamplingResolution;

            // Raises the time to the pipeline minimum if the clamp left it too short.
            ValidateMinAcqTime(tailingAcqSpec);

            //acquire it
            AddPipelineAcquisition(tailingAcqSpec.PipelineSettings);
            // Waits for the result, keeps the first entry and tags it PonTailingCorrTimeBelow.
            var resultsPhy7 = this.GetPipelineResults(true);
            apdCurrentAcqData = resultsPhy7[0];
            apdCurrentAcqData.LocalErrorType = AcquisitionDataLocalErrorType.PonTailingCorrTimeBelow;

            absPeakRaw = SignalProcessing.AcquisitionDataTools.FindMaxValueFast(apdCurrentAcqData);
            absPeakRaw = absPeakRaw / apdCurrentAcqData.TotalAveraging;
            // The saturation test uses the per-acquisition peak before watt scaling, against this
            // trace's own linear Fresnel saturation level; the watt value then refreshes the
            // Fresnel tailing ratio.
            fixedTailingFresnel = absPeakRaw > apdCurrentAcqData.FresnelSaturationLevelLinear;
            absPeakRaw = absPeakRaw * apdCurrentAcqData.WattPerLsb;

            tailingAtFres = absPeakRaw * pulseDepTime / acqSpec.RmsNoiseFloor;
            // High tailing means 5·log10 of the larger ratio exceeds 9, that is a ratio above
            // 10^1.8, about 63.
            bool curTailingHigh = 5*Math.Log10(Math.Max(tailingAtRbs, tailingAtFres)) > 9;

            //acq the gain shifted config
            if (fixedTailingFresnel || curTailingHigh)
            {
                tailingDiffGainAcqSpec = (AcquisitionSpec)acqSpec.Clone();
                //get diffGain (tz,highOrlow) d=0.32dB lower
                var NoiseReduction = 0.32;
                double optLowRes = 0;
                // Seeks a gain at least 32% away from the current one: first the largest |gain|
                // below 0.68·|current|, then, if none of at least 1 was found, the smallest above
                // 1.32·|current|. Gains below 1.01 are skipped unless the APD's fiber code is not
                // G652. E.g. current 20 with gains {5, 10, 30} picks 10; with {30, 40} it picks
                // 30.
                double altLowDif = Math.Abs(acqSpec.PipelineSettings.ApdGain * (1 - NoiseReduction));
                double altHighDif = Math.Abs(acqSpec.PipelineSettings.ApdGain * (1 + NoiseReduction));

                foreach (var altA in apd.ApdGainList)
                {
                    var resA = Math.Abs(altA.Gain);
                    if (resA >= 1.01 || apd.FiberCode != Ralsanex.Kernos.Optical.FiberCode.G652)
                    {
                        if (resA < altLowDif && resA > optLowRes)
                            optLowRes = resA;
                    }
                }
                if (optLowRes < 1)
                {
                    optLowRes = double.PositiveInfinity;
                    foreach (var altA in apd.ApdGainList)
                    {
                        var resA = Math.Abs(altA.Gain);
                        if (resA >= 1.01 || apd.FiberCode != Ralsanex.Kernos.Optical.FiberCode.G652)
                        {
                            if (resA > altHighDif && resA < optLowRes)
                                optLowRes = resA;
                        }
                    }
                }
                // The chosen gain takes the sign of the current gain.
                if (acqSpec.PipelineSettings.ApdGain < 0)
                    optLowRes *= -1;

                //Determine acqTime
                var referenceSpan = Math.Max(0.06, 0.1 * acqSpec.PipelineSettings.AcquisitionTime.TotalSeconds);
                // Reference time is a tenth of the original time but at least 0.06 s. bandwidth
                // holds the Tz time constant 1/(2π·TypicalBandwidth), and the query asks for
                // samples per pulse and per time constant within ±50% of the original's.
                double bandwidth = 1 / (2 * Math.PI * tz.TypicalBandwidth);
                generateFrSpec.Wavelength = fresnelAcq.Wavelength;
                generateFrSpec.AcquisitionTime = TimeSpan.FromSeconds(referenceSpan);
                generateFrSpec.MinSamplesPerPulse = 0.5 * fresnelAcq.Pulse / fresnelAcq.SamplingResolution;
                generateFrSpec.MaxSamplesPerPulse = 1.5 * fresnelAcq.Pulse / fresnelAcq.SamplingResolution;
                generateFrSpec.MinTauPerPulse = 0.5 * fresnelAcq.Pulse / bandwidth;
                generateFrSpec.MinSamplesPerTau = 0.5 * bandwidth / fresnelAcq.SamplingResolution;
                generateFrSpec.NumberOfSamplesLimit = 100000000;
                generateFrSpec.RepetitionPeriod = fresnelAcq.RepetitionPeriod;
                generateFrSpec.Mode = AcquisitionSettingsQueryMode.SinglePulse;
                generateFrSpec.Pulse = fresnelAcq.Pulse;
                possibleFres = GenerateAcquisitionSpecs(generateFrSpec);

                //determine igain
                foreach (var pFre in possibleFres)
                {
                    var currSpec = pFre.PipelineSettings;
                    // A candidate must match the original Tz and Vamp codes and exactly the chosen
                    // gain; the last match wins and takes a copy of the original settings with
                    // only gain and time changed. Without a match the spec stays a clone of the
                    // original, gain included.
                    if (currSpec.TzCode == fresnelAcq.TzCode && currSpec.VampCode == fresnelAcq.VampCode &&
                         currSpec.ApdGain == optLowRes)
                    {
                        tailingDiffGainAcqSpec = pFre;
                        tailingDiffGainAcqSpec.PipelineSettings = (PipelineSettings)acqSpec.PipelineSettings.Clone();
                        tailingDiffGainAcqSpec.PipelineSettings.ApdGain = optLowRes;
                        tailingDiffGainAcqSpec.PipelineSettings.AcquisitionTime = generateFrSpec.AcquisitionTime;
                    }
                }

                ValidateMinAcqTime(tailingDiffGainAcqSpec);

                // Acquired the same way as the first extra trace and tagged
                // PonTailingCorrRbsFresOutOfCalib.
                AddPipelineAcquisition(tailingDiffGainAcqSpec.PipelineSettings);
                var resultsGain7 = this.GetPipelineResults(true);
                apddiffGainAcqData = resultsGain7[0];
                apddiffGainAcqData.LocalErrorType = AcquisitionDataLocalErrorType.PonTailingCorrRbsFresOutOfCalib;
            }
        }

        /// <summary>
        /// Picks the spec used to excite and measure PON tailing for a target spec, or null when
        /// calibration has no tailing terms or the expected tailing sits too far below the target's
        /// noise. If the best candidate uses the target's own Tz, Vamp and gain, the target itself
        /// is returned; otherwise the candidate is retimed and takes the target's offset, range and
        /// resolution.
        /// </summary>
        public AcquisitionSpec DeterminePonTailingExcitationSpec(AcquisitionSpec acqSpecTarget) {
            var pulsor = eepromCalibration.FindPulsor(acqSpecTarget.PipelineSettings.Wavelength);
            var apd = eepromCalibration.FindApd(pulsor.Laser.ApdPosition);
            var apdData = apd.ApdGainList.FindApdGain(acqSpecTarget.PipelineSettings.ApdGain);
            var txData = eepromCalibration.RxSection.TzList.FindTz(acqSpecTarget.PipelineSettings.TzCode);

            if (apd.PonTailingCorrectionList.Count + apdData.PonTailingCorrectionList.Count + txData.PonTailingCorrectionList.Count == 0)
                return null;

            var ponTCList = new Eeprom.PonTailingCorrectionCollection();
            foreach (var item in apd.PonTailingCorrectionList)
                ponTCList.Add(item);
            foreach (var item in apdData.PonTailingCorrectionList)
                ponTCList.Add(item);
            foreach (var item in txData.PonTailingCorrectionList)
                ponTCList.Add(item);

            //calculate additiveTC
            double fixedTime = 0;
            double pulseDepTime = 0;
            double pole;
            double expTime, deadZonePulseWidthLimited;
            // Here the pulse is capped at 250 ns and the pulse-dependent part weighs each term by
            // (1 − e^(−t/τ))·e^(−t/τ), unlike the deadzone term in AcquireTailingErrorTraces.
            foreach (var pTC in ponTCList) {
                pole = 1 / (2 * Math.PI * pTC.Pole);
                deadZonePulseWidthLimited = Math.Min(2.5e-7, acqSpecTarget.PipelineSettings.Pulse);
                expTime = Math.Exp(-deadZonePulseWidthLimited/pole);
                fixedTime += pTC.Gain * expTime;
                pulseDepTime += pTC.Gain * (1 - expTime) * expTime; 
            }

            //calculate rbs
            var rbsTotalMaxPow = -20;
            // Rbs through the fixed terms plus a −20 dB level through the pulse-dependent terms
            // are summed as linear powers; rbsPowerTC is then half the dB gap from DefaultPulseRbs
            // to that sum, and the method gives up with null when the target's noise link loss
            // minus 2 is below it.
            var rbsPowerTC = Math.Pow(10, (acqSpecTarget.DefaultPulseRbs + 10 * Math.Log10(fixedTime)) / 10) + Math.Pow(10, (rbsTotalMaxPow + 10 * Math.Log10(pulseDepTime)) / 10);
            rbsPowerTC = (acqSpecTarget.DefaultPulseRbs - 10 * Math.Log10(rbsPowerTC))/2;

            //quickAbort !
            if (acqSpecTarget.RmsNoiseFloorLinkLoss - 2 < rbsPowerTC)
                return null;

            //generate fr trace for profilViable
            var fresnelAcq = acqSpecTarget.PipelineSettings;
            var generateFrSpec = new AcquisitionSettingsQuery();
            generateFrSpec.Wavelength = fresnelAcq.Wavelength;
            generateFrSpec.AcquisitionTime = TimeSpan.FromMilliseconds(300);
            generateFrSpec.MinSamplesPerPulse = 4;
            generateFrSpec.MaxSamplesPerPulse = 8;
            generateFrSpec.MinTauPerPulse = 2;
            generateFrSpec.MinSamplesPerTau = 0.1;
            generateFrSpec.NumberOfSamplesLimit = 100000000;
            generateFrSpec.RepetitionPeriod = acqSpecTarget.PipelineSettings.RepetitionPeriod;
            generateFrSpec.Mode = AcquisitionSettingsQueryMode.SinglePulse;
            generateFrSpec.Pulse = acqSpecTarget.PipelineSettings.Pulse;
            // From a 300 ms single-pulse query at the target's wavelength, pulse and period, the
            // candidate with the lowest SaturationLinkLoss is chosen.
            var possibleFres = GenerateAcquisitionSpecs(generateFrSpec);
            AcquisitionSpec tailSpec = null;
            double saturationLoss = Double.PositiveInfinity;
            foreach (var possibleFre in possibleFres) {
                if (possibleFre.SaturationLinkLoss < saturationLoss) {
                    saturationLoss = possibleFre.SaturationLinkLoss;
                    tailSpec = possibleFre;
                }
            }

            //quick exit possible
            if (tailSpec.PipelineSettings.TzCode == acqSpecTarget.PipelineSettings.TzCode &&
                tailSpec.PipelineSettings.VampCode == acqSpecTarget.PipelineSettings.VampCode &&
                tailSpec.PipelineSettings.ApdGain == acqSpecTarget.PipelineSettings.ApdGain)
                return acqSpecTarget;

            //determine acquisition time
            var targetNoise = acqSpecTarget.RmsNoiseFloorLinkLoss - 10 - 3;
            // targetNoise is 13 below the target's noise link loss; time scales by
            // sqrt(10^((targetNoise − candidate noise)/5)), so a 10 dB gap gives 10, and is then
            // clamped to 0.15–2 s.
            var timeRatio = Math.Sqrt(Math.Pow(10d, (targetNoise - tailSpec.RmsNoiseFloorLinkLoss) / 5d));
            var tailingAcqTime = tailSpec.PipelineSettings.AcquisitionTime.TotalSeconds * timeRatio;
            tailingAcqTime = Math.Min(2, Math.Max(0.15, tailingAcqTime));
            tailSpec = tailSpec.AdjustedTimeSpec(TimeSpan.FromSeconds(tailingAcqTime));
            // The repetition period already came from the query, so only offset, range and
            // resolution are copied.
            tailSpec.PipelineSettings.AcquisitionOffset = acqSpecTarget.PipelineSettings.AcquisitionOffset;
            tailSpec.PipelineSettings.Range = acqSpecTarget.PipelineSettings.Range;
            tailSpec.PipelineSettings.SamplingResolution = acqSpecTarget.PipelineSettings.SamplingResolution;
            return tailSpec;
        }

        /// <summary>
        /// Turns a dB budget into a flight time: 10·log10(10^(maxGhostLevel/10) − 1) +
        /// eofReflectance minus the pulse's Rbs, less a 2 dB margin, divided by the typical
        /// attenuation to get a distance. E.g. maxGhostLevel 3 gives about −0.02 dB; with
        /// eofReflectance −14 and a pulse Rbs of −60 the budget is about 44 dB.
        /// </summary>
        private double ComputeSafeRepetitionPeriod(PhysicalFiberCharacteristics phyFiberCharac, double pulseWidth, double maxGhostLevel, double eofReflectance)
        {
            //rbs para
            var rbsPower = phyFiberCharac.Rbs + 10 * Math.Log10(pulseWidth / 1e-9);
   
            //delta para
            var deltaLevel = 10*Math.Log10(Math.Pow(10, maxGhostLevel/10) - 1) + eofReflectance - rbsPower;

            //safety margin
            deltaLevel -= 2;

            //finally compute time
            var time = phyFiberCharac.ConvertDistanceToTimeOfFlight(deltaLevel / phyFiberCharac.TypicalFiberAttenuation); 

            return time;
        }

        private PulseCollection GeneratePulseList(double wavelength) {
            // Requests the whole pulse list for the wavelength.
            return GeneratePulseList(wavelength, Double.NaN);
        }

        /// <summary>
        /// Pulse lists are built once per wavelength and cached in pipelinePulses: the calibrated
        /// pulses plus every width from a fixed default list that the calibration lacks, generated
        /// by the laser. NaN returns the whole list; otherwise only the list's match for pulseWidth
        /// is returned.
        /// </summary>
        private PulseCollection GeneratePulseList(double wavelength, double pulseWidth) {

            var returnedPulses = new PulseCollection();
            var laserSpec = pipelinePulses.FindLaser(wavelength, false);
            if (laserSpec == null) {
                var laser = eepromCalibration.TxSection.PulsorList.FindLaser(wavelength);

                var pulsor = new Pulsor();
                pulsor.Laser = new Laser();
                pulsor.Laser.NominalWavelength = wavelength;
                var pulses = new List<Pulse>(laser.Pulses);

                var defaultPulses = new double[] { 20e-9, 50e-9, 75e-9, 150e-9, 200e-9, 500e-9, 750e-9, 2e-6, 4e-6, 5e-6, 6e-6, 8e-6, 15e-6 };
                for (int j = 0; j < defaultPulses.Length; j++) {
                    var doesPulseExist = laser.Pulses.FindPulse(defaultPulses[j], false);
                    if (doesPulseExist == null) {
                        var pulse = laser.GeneratePulse(defaultPulses[j]);
                        pulses.Add(pulse);
                    }
                }

                // The merged list is sorted by ascending width.
                pulses.Sort((Pulse obj1, Pulse obj2) => { return obj1.Width.CompareTo(obj2.Width); });

                foreach (var pulse in pulses) {
                    pulsor.Laser.Pulses.Add(pulse);
                }

                pipelinePulses.Add(pulsor);
                laserSpec = pulsor.Laser;
            }

            if (Double.IsNaN(pulseWidth)) {
                return laserSpec.Pulses;
            }

            returnedPulses.Add(laserSpec.Pulses.FindPulse(pulseWidth));
            return returnedPulses;
        }

        public AcquisitionSpecCollection GetRxConfigs() {
            // Always builds the receiver configurations for G652.
            return BuildRxConfigsSpecifications(FiberCode.G652);
        }

        /// <summary>
        /// Copies each receiver configuration the controller reports into a fresh spec: gain, Tz
        /// and Vamp codes, noise floor, saturation levels and bandwidth. Each COM item is released
        /// after copying, then the collection; the fiber code only matters for the simulator.
        /// </summary>
        private AcquisitionSpecCollection BuildRxConfigsSpecifications(FiberCode fiberCode) {
            if (this.simulatorInternal != null)
                return this.simulatorInternal.BuildRxConfigsSpecifications(fiberCode);

            var retVal = new AcquisitionSpecCollection();
            var module = (IModule7000D5)this.module;
            var rxConfigsSpecifications = module.GetPipelineRxSpecifications();
            for (int i = 0; i < rxConfigsSpecifications.Count; i++) {
                IPipelineSettings rxConfigSpecification = rxConfigsSpecifications[i];
                var convertedRxConfigSpecification = new AcquisitionSpec();
                convertedRxConfigSpecification.PipelineSettings = new PipelineSettings();
                convertedRxConfigSpecification.PipelineSettings.ApdGain = rxConfigSpecification.ApdGain;

                convertedRxConfigSpecification.PipelineSettings.TzCode = rxConfigSpecification.TzCode;
                convertedRxConfigSpecification.PipelineSettings.VampCode = rxConfigSpecification.VampCode;
                convertedRxConfigSpecification.RmsNoiseFloor = rxConfigSpecification.RmsNoiseFloor;
                convertedRxConfigSpecification.SaturationLevel = rxConfigSpecification.SaturationLevel;
                convertedRxConfigSpecification.FresnelSaturationLevel = rxConfigSpecification.FresnelSaturationLevel;
                convertedRxConfigSpecification.RxBandwidth = rxConfigSpecification.RxBandwidth;

                retVal.Add(convertedRxConfigSpecification);
                Marshal.FinalReleaseComObject(rxConfigSpecification);
            }

            Marshal.FinalReleaseComObject(rxConfigsSpecifications);
            return retVal;
        }

        /// <summary>
        /// Noise referred to the APD's optical input: the Tz input RMS noise divided by APD gain
        /// and responsivity, the 850 response when the current configuration's wavelength is below
        /// 0.9 µm and the 1310 response otherwise. E.g. 1 nA, gain 10 and 0.9 A/W give about 0.11
        /// nW.
        /// </summary>
        private double ComputeExpectedRmsNoiseAtApdInput(Tz tz, Vamp vamp, Eeprom.ApdGain apdGain, Apd apd) {
            double responsivity = apd.ResponseAt1310;
            if (currentConfig.Wavelength < 0.9e-6)
                responsivity = apd.ResponseAt850;

            double rawCurrentNoise = Math.Abs(tz.RawInputRmsNoise / apdGain.Gain / responsivity);
            return rawCurrentNoise;
        }

        /// <summary>
        /// Saturation referred to the APD's optical input: the APD linearity limit, Fresnel or Rbs
        /// and capped by the saturation current, competes with each stage's limit carried back
        /// through the inverting Vamp, the Vamp and the Tz feedback resistor; the smallest is
        /// divided by gain and responsivity. Here the 850 response applies below 1.0 µm.
        /// </summary>
        private double ComputeExpectedSaturationLevelApdInput(Tz tz, Vamp vamp, Eeprom.ApdGain apdGain, Apd apd, bool fresnelLinearity) {
            double responsivity = apd.ResponseAt1310;
            double apdLimit = Math.Abs(apdGain.LinearityCurrentLimit);
            if (currentConfig.Wavelength < 1.0e-6)
                responsivity = apd.ResponseAt850;

            if (fresnelLinearity) {
                apdLimit = Math.Abs(apd.ComputeFresnelMaxLinearApdCurrent(apdGain, currentConfig.LinearisePipelineOutput));
            } else {
                apdLimit = Math.Abs(apd.ComputeRbsMaxLinearApdCurrent(apdGain, currentConfig.LinearisePipelineOutput));
            }
            apdLimit = Math.Min(apd.SaturationCurrent, apdLimit);

            //Currently we are not able to see influence of vampInv
            var invVamp = eepromCalibration.RxSection.VampInv;
            double saturationCurrent = Math.Min(Math.Abs(invVamp.Saturation / invVamp.Gain), Math.Abs(vamp.Saturation));
            saturationCurrent = Math.Min(Math.Abs(saturationCurrent / vamp.Gain), Math.Abs(tz.Saturation));
            saturationCurrent = Math.Min(Math.Abs(saturationCurrent / tz.FeedbackResistor), apdLimit);

            return Math.Abs(saturationCurrent / apdGain.Gain / responsivity);
        }

        /// <summary>
        /// Only the simulator measures; a real module throws NotImplementedException.
        /// </summary>
        [return: Unit(Unit.W)]
        public double MeasureLiveFiberPower(int outputPort) {
            if (simulatorInternal != null)
                return simulatorInternal.MeasureLiveFiberPower(outputPort);

            throw new NotImplementedException();
        }

        #region events

        public event EventHandler<SourceModeChangedEventArgs> SourceModeChanged {
            add { lock (SyncRoot) sourceModeChanged += value; }
            remove { lock (SyncRoot) sourceModeChanged -= value; }
        }

        protected virtual void OnSourceModeChanged(SourceModeChangedEventArgs e) {
            var handler = sourceModeChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Triggered when the state of the VFL is changed.
        /// </summary>
        public event EventHandler<VflChangedEventArgs> VflChanged {
            add { lock (SyncRoot) vflChanged += value; }
            remove { lock (SyncRoot) vflChanged -= value; }
        }

        protected virtual void OnVflChanged(VflChangedEventArgs e) {
            var handler = vflChanged;
            if (handler != null) handler(this, e);
        }

        #endregion

        /// <summary>
        /// Throws ObjectDisposedException after Dispose and InvalidOperationException while the
        /// controller is uninitialized, initializing, disconnected or defective; Busy and Ready
        /// pass.
        /// </summary>
        private void ValidateState() {
            if (simulatorInternal != null) {
                simulatorInternal.ValidateState();
                return;
            }
            
            if (module == null)
                throw new ObjectDisposedException(GetType().FullName);

            switch (module.State) {
                case EModuleState.Uninitialized:
                case EModuleState.InitializeInProgress:
                case EModuleState.Disconnected:
                case EModuleState.Defective:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Same as ValidateState, except that an initialization in progress also passes.
        /// </summary>
        private void ValidateStateInit() {
            if (simulatorInternal != null) {
                simulatorInternal.ValidateStateInit();
                return;
            }

            if (module == null)
                throw new ObjectDisposedException(GetType().FullName);

            switch (module.State) {
                case EModuleState.Uninitialized:
                case EModuleState.Disconnected:
                case EModuleState.Defective:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Strictest check: on top of the ValidateState rejections, Busy is refused too.
        /// </summary>
        private void ValidateStateBusy() {
            if (simulatorInternal != null) {
                simulatorInternal.ValidateStateBusy();
                return;
            }

            if (module == null)
                throw new ObjectDisposedException(GetType().FullName);

            switch (module.State) {
                case EModuleState.Uninitialized:
                case EModuleState.InitializeInProgress:
                case EModuleState.Busy:
                case EModuleState.Disconnected:
                case EModuleState.Defective:
                    throw new InvalidOperationException();
            }
        }

        private static Exception ConvertCOMException(COMException exceptionToConvert) {
            // Converts without an address, so address-bearing exceptions are built without one.
            return ConvertCOMException(exceptionToConvert, null);
        }

        private static Exception ConvertCOMException(COMException exceptionToConvert, object moduleAddress) {
            return ConvertCOMException(exceptionToConvert, moduleAddress, null);
        }

        /// <summary>
        /// Maps a COM error to an instrument exception by its Source and HRESULT. When Source
        /// contains the first marker, three codes map to power, reserved-address and not-present
        /// exceptions, carrying the address when it is a parsed address. Other codes map only when
        /// Source contains the second marker, and anything unmapped becomes ModuleFailureException
        /// with the COM message.
        /// </summary>
        private static Exception ConvertCOMException(COMException exceptionToConvert, object moduleAddress, Exception innerException) {
            Exception exceptionToThrow = null;
            bool throwException = true;

            string callStack = exceptionToConvert.Source;
            if (callStack.IndexOf("Dorlerex.HanmSrv.HaNetworkModel", StringComparison.OrdinalIgnoreCase) != -1) {
                RalleLixAddress ralleLixAddress = moduleAddress as RalleLixAddress;
                switch (exceptionToConvert.ErrorCode) {
                    case unchecked((int)0xC0049001):
                        return new NotEnoughPowerException();
                    case unchecked((int)0xC0049004):
                        if (ralleLixAddress != null)
                            return new AddressAlreadyReservedException(ralleLixAddress);
                        return new AddressAlreadyReservedException();
                    case unchecked((int)0xC0049005):
                        if (ralleLixAddress != null)
                            return new ModuleNotPresentException(ralleLixAddress);
                        return new ModuleNotPresentException();
                }
            }

            if (callStack.IndexOf("Dorlerex.Module7000D", StringComparison.OrdinalIgnoreCase) == -1) {
                throwException = false;
            }

            if (throwException) {
                switch (exceptionToConvert.ErrorCode) {
                    case unchecked((int)0xC0047016):
                        exceptionToThrow = new LiveFiberDetectedException();
                        break;
                    case unchecked((int)0xC0047020):
                    case unchecked((int)0xC0048010):
                        exceptionToThrow = new OperatingTemperatureOutOfRangeException(null, exceptionToConvert);
                        break;
                    case unchecked((int)0xC004701F):
                        exceptionToThrow = new InvalidModuleTypeException(moduleAddress);
                        break;
                    case unchecked((int)0xC0047033):
                        exceptionToThrow = new NotEnoughPowerException();
                        break;
                    case unchecked((int)0xC0047035):
                        exceptionToThrow = new NotConnectedException(moduleAddress as RalleLixAddress);
                        break;
                    case unchecked((int)0xC0047037):
                        // The aborted exception carries innerException, such as the stored async
                        // error from GetPipelineResults, when one is given.
                        if (innerException != null)
                            exceptionToThrow = new AcquisitionAbortedException(null, innerException);
                        else
                            exceptionToThrow = new AcquisitionAbortedException();
                        break;
                }
            }

            if (exceptionToThrow == null) {
                exceptionToThrow = new ModuleFailureException(exceptionToConvert.Message, exceptionToConvert);
            }

            return exceptionToThrow;
        }

        /// <summary>
        /// Overwrites config, or a new one when null, with the module's current values read through
        /// each interface it implements; fields of interfaces the module lacks keep their previous
        /// values. Without a module the config is returned untouched.
        /// </summary>
        private Configuration7000 GetCurrentConfiguration(Configuration7000 config) {
            if (config == null)
                config = new Configuration7000();

            if (module != null) {
                var acquisitionConfig = (IAcquisitionConfig)module;
                var laser = (ILaser2)module;

                config.Wavelength = acquisitionConfig.Wavelength;
                config.Range = acquisitionConfig.Range;
                config.Pulse = acquisitionConfig.Pulse;
                // The module time is whole seconds.
                config.AcquisitionTime = new TimeSpan(0, 0, acquisitionConfig.Time);
                config.NumberOfAverages = acquisitionConfig.NumberOfAverages;
                config.FirstConnectorLossTolerance = acquisitionConfig.ConnectorLoss;
                config.AcquisitionMode = (AcquisitionMode)acquisitionConfig.Mode;
                config.SourceWavelength = laser.Wavelength;
                config.SourceModulation = laser.Modulation;
                config.SourceModulationValue = laser.ModulationValue;
                config.SourceBlinkModulation = laser.BlinkModulation;
                config.SourceBlinkModulationValue = laser.BlinkModulationValue;

                if (module is IAcquisitionConfig6 acquisitionConfig6) {
                    config.FiberCode = ConvertOtdrData.Convert(acquisitionConfig6.FiberCode);
                    config.HighResolution = acquisitionConfig6.HighResolution;
                    config.AcquisitionOffset = acquisitionConfig6.AcquisitionOffset;
                    config.EndOfFiberDefinition = acquisitionConfig6.EndOfFiberDefinition;
                    config.AccurateReflectanceInRealTime = acquisitionConfig6.AccurateReflectanceInRealTime;
                }

                if (module is IOtdrAcquisitionOptions4 otdrAcquisitionOption4) {

                    config.GainModeOption = (GainModeOption)otdrAcquisitionOption4.GainModeOption;
                    config.CustomGainMode = otdrAcquisitionOption4.CustomGainMode;
                    config.RepetitionPeriodOption = (RepetionPeriodOption)otdrAcquisitionOption4.RepetitionPeriodOption;
                    config.CustomRepetitionPeriod = otdrAcquisitionOption4.CustomRepetitionPeriod;
                    config.NumericFilter = otdrAcquisitionOption4.NumericFilter;
                    config.LaserDithering = otdrAcquisitionOption4.LaserDithering;
                    config.SamplingResolutionOption = (SamplingResolutionOption)otdrAcquisitionOption4.SamplingResolutionOption;
                    config.SetCustomNumberOfPhases(otdrAcquisitionOption4.CustomNumberOfPhases,
                                                   otdrAcquisitionOption4.CustomNumberOfAddedSamples);
                    config.TailingCorrection = otdrAcquisitionOption4.TailingCorrection;
                }

                var extendedFeatures = module as IModule7000D6;
                if (extendedFeatures != null) {
                    config.LinearisePipelineOutput = extendedFeatures.LinearisePipelineOutput;
                }
            }

            return config;
        }

        /// <summary>
        /// Wavelength, range and pulse, plus fiber code on IAcquisitionConfig6, are written in one
        /// call only when all three are nonzero and something differs. A rejected combination is
        /// rethrown, or with throwOnError false traced and skipped, so the remaining fields are
        /// still applied.
        /// </summary>
        private void ApplyOtdrAcquisitionConfig(Configuration config, bool throwOnError) {
            var acquisitionConfig = (IAcquisitionConfig)module;
            var acquisitionConfig6 = module as IAcquisitionConfig6;
            if (config.Wavelength != 0 && config.Range != 0 && config.Pulse != 0) {
                try {
                    if (acquisitionConfig6 != null) {
                        if (config.Wavelength != acquisitionConfig6.Wavelength ||
                            config.Range != acquisitionConfig6.Range ||
                            config.Pulse != acquisitionConfig6.Pulse ||
                            ConvertOtdrData.Convert(config.FiberCode) != acquisitionConfig6.FiberCode) {
                            acquisitionConfig6.Settings_2(config.Wavelength, config.Range, config.Pulse,
                                ConvertOtdrData.Convert(config.FiberCode));
                        }
                    } else if (config.Wavelength != acquisitionConfig.Wavelength
                               || config.Range != acquisitionConfig.Range ||
                               config.Pulse != acquisitionConfig.Pulse) {
                        acquisitionConfig.Settings(config.Wavelength, config.Range, config.Pulse);
                    }
                } catch (COMException e) {
                    if (throwOnError)
                        throw;

                    Ralsanex.Kernos.Diagnostics.Trace.WriteLine("Invalid settings in configuration. Exception:" + e.ToString());
                }
            }

            // Acquisition time is always written, truncated to whole seconds.
            acquisitionConfig.Time = (int)config.AcquisitionTime.TotalSeconds;

            if ((int)config.AcquisitionMode != (int)acquisitionConfig.Mode)
                acquisitionConfig.Mode = (Interop.EAcquisitionMode)config.AcquisitionMode;

            if (acquisitionConfig6 != null) {
                if (config.HighResolution != acquisitionConfig6.HighResolution)
                    acquisitionConfig6.HighResolution = config.HighResolution;

                if (config.AccurateReflectanceInRealTime != acquisitionConfig6.AccurateReflectanceInRealTime)
                    acquisitionConfig6.AccurateReflectanceInRealTime = config.AccurateReflectanceInRealTime;

                acquisitionConfig6.RealTimeModeAcquisitionTime =
                    (int)config.RealTimeModeAcquisitionTime.TotalSeconds;
            }

            // Averages, connector loss, offset, end-of-fiber definition and the option block are
            // written only when the controller is not Busy, so during an acquisition they keep
            // their old values.
            var state = module.State;
            if (state != EModuleState.Busy) {
                acquisitionConfig.NumberOfAverages = config.NumberOfAverages;
                acquisitionConfig.ConnectorLoss = config.FirstConnectorLossTolerance;
                if (acquisitionConfig6 != null) {
                    // Negative offsets are sent as 0.
                    acquisitionConfig6.AcquisitionOffset = Math.Max(0.0, config.AcquisitionOffset);
                    acquisitionConfig6.EndOfFiberDefinition = config.EndOfFiberDefinition;
                }

                var otdrAcquisitionOption4 = module as IOtdrAcquisitionOptions4;
                if (otdrAcquisitionOption4 != null) {
                    otdrAcquisitionOption4.GainModeOption = (Interop.EGainModeOption)config.GainModeOption;
                    otdrAcquisitionOption4.CustomGainMode = config.CustomGainMode;
                    otdrAcquisitionOption4.RepetitionPeriodOption =
                        (Interop.ERepetitionPeriodOption)config.RepetitionPeriodOption;
                    otdrAcquisitionOption4.CustomRepetitionPeriod = config.CustomRepetitionPeriod;
                    otdrAcquisitionOption4.NumericFilter = config.NumericFilter;
                    otdrAcquisitionOption4.LaserDithering = config.LaserDithering;
                    otdrAcquisitionOption4.SamplingResolutionOption =
                        (Interop.ESamplingResolutionOption)config.SamplingResolutionOption;
                    otdrAcquisitionOption4.SetCustomNumberOfPhases(config.CustomNumberOfPhases,
                        config.CustomNumberOfAddedSamples);
                    otdrAcquisitionOption4.TailingCorrection = config.TailingCorrection;
                }
            }

            // Pipeline linearization is written regardless of module state.
            var extendedFeatures = module as IModule7000D6;
            if (extendedFeatures != null) {
                extendedFeatures.LinearisePipelineOutput = config.LinearisePipelineOutput;
            }
        }

        /// <summary>
        /// Applies acquisition settings, then the source laser, then VFL modulation, each only
        /// where it differs from the module, and finally reads everything back into config, so
        /// config ends holding what the module accepted.
        /// </summary>
        private void ApplyConfiguration(Configuration7000 config, bool throwOnError) {
            if (simulatorInternal != null) {
                simulatorInternal.ApplyConfiguration(config, throwOnError);
                return;
            }

            ApplyOtdrAcquisitionConfig(config, throwOnError);

            var laser = (ILaser2)module;

            // A source wavelength of 0 leaves the laser wavelength unchanged; a rejected one is
            // rethrown or traced according to throwOnError.
            if (config.SourceWavelength != 0) {
                try {
                    if (laser.Wavelength != config.SourceWavelength)
                        laser.Wavelength = config.SourceWavelength;
                } catch (COMException e) {
                    if (throwOnError)
                        throw;

                    Ralsanex.Kernos.Diagnostics.Trace.WriteLine("Invalid source wavelength in configuration. Exception:" + e.ToString());
                }
            }

            if (laser.Modulation != config.SourceModulation)
                laser.Modulation = config.SourceModulation;

            if (laser.ModulationValue != config.SourceModulationValue)
                laser.ModulationValue = config.SourceModulationValue;

            if (laser.BlinkModulation != config.SourceBlinkModulation)
                laser.BlinkModulation = config.SourceBlinkModulation;

            if (laser.BlinkModulationValue != config.SourceBlinkModulationValue)
                laser.BlinkModulationValue = config.SourceBlinkModulationValue;

            var vfl = module as IVfl;
            if (vfl != null) {
                if (vfl.Modulation != config.VflModulation)
                    vfl.Modulation = config.VflModulation;

                if (vfl.ModulationValue != config.VflModulationValue)
                    vfl.ModulationValue = config.VflModulationValue;
            }

            // Refreshing config from the module is what makes the stored current configuration
            // match the hardware.
            GetCurrentConfiguration(config);
        }

        /// <summary>
        /// Builds a manifest entirely from calibration, with fixed values for id, model number
        /// 7000, one slot, connector position 0 and zero initial power requirements.
        /// </summary>
        internal static OtdrModuleManifest FillModuleManifestFromCalibration(Eeprom.Calibration calibration) {
            var manifest = new OtdrModuleManifest();
            manifest.Id = 0x4c00;
            manifest.ModelName = calibration.ModelName;
            manifest.SerialNumber = calibration.ProductSerialNumber;
            manifest.Casing = EepromBase.GetModuleCasing(calibration.BoxType);
            manifest.ModelNumber = 7000;
            manifest.ConnectorPosition = 0;
            manifest.SlotCount = 1;
            manifest.RequiredInitialPowerLine3_3V = 0;
            manifest.RequiredInitialPowerLine5V = 0;
            manifest.DevelopmentPhase = calibration.DevelopmentPhase;
            // Hardware version is the character code of the first character of
            // UpdatedProductVersion, e.g. "B" gives 66; an empty or null string leaves it unset.
            if (!string.IsNullOrEmpty(calibration.UpdatedProductVersion)) {
                manifest.HardwareVersion = (byte)calibration.UpdatedProductVersion[0];
            }

            manifest.VflPresent = calibration.TxSection.Vfl != null;

            manifest.NonStandardProductNumber = calibration.NonStandardProductNumber;
            manifest.ModuleFamily = calibration.OtdrFamily;

            // One laser entry per pulsor that has a laser, with wavelength rounded to 0.01 nm,
            // sorted by wavelength through CompareLaser.
            List<LaserManifest> sortedLaser = new List<LaserManifest>(calibration.TxSection.PulsorList.Count);
            foreach (Pulsor pulsor in calibration.TxSection.PulsorList) {
                if (pulsor.Laser != null) {
                    var laser = pulsor.Laser;
                    var laserManifest = new LaserManifest();
                    laserManifest.PowerLevel = laser.PowerLevel;
                    laserManifest.FiberCode = laser.FiberCode;
                    laserManifest.ConnectorType = laser.ConnectorType;
                    laserManifest.OutputPortNumber = (int)laser.OutputPort;
                    laserManifest.Filtered = laser.PortType == PortType.LiveFiberTesting;
                    laserManifest.Wavelength = RoundValue(laser.NominalWavelength, WavelengthMatchEpsilon);
                    sortedLaser.Add(laserManifest);
                }
            }


            sortedLaser.Sort(CompareLaser);
            foreach (var laserManifest in sortedLaser)
                manifest.Lasers.Add(laserManifest);

            manifest.PowerMeterDetectorType = calibration.PowerMeterCh1DetectorType;
            manifest.PowerMeterDetectorOutputPort = (int)calibration.PowerMeterCh1OutputPort;
            manifest.PowerMeterDetector2Type = calibration.PowerMeterCh2DetectorType;
            manifest.PowerMeterDetector2OutputPort = (int)calibration.PowerMeterCh2OutputPort;
            bool powerMeterDetectorInLine = false;
            bool powerMeterDetectorInLine2 = false;
            // A known channel-one detector marks a power meter present, and each channel is in
            // line when some laser shares its output port; channel two is checked only inside this
            // block, so an unknown channel-one detector leaves both in-line flags false.
            if (manifest.PowerMeterDetectorType != DetectorType.Unknown) {
                manifest.PowerMeterPresent = true;
                foreach (var laser in manifest.Lasers) {
                    if (laser.OutputPortNumber == calibration.PowerMeterCh1OutputPort) {
                        powerMeterDetectorInLine = true;
                    }

                    if (laser.OutputPortNumber == calibration.PowerMeterCh2OutputPort) {
                        powerMeterDetectorInLine2 = true;
                    }
                }
            }

            manifest.PowerMeterDetectorInLine = powerMeterDetectorInLine;
            manifest.PowerMeterDetector2InLine = powerMeterDetectorInLine2;

            manifest.OlmReady = calibration.OlmReady;

            return manifest;
        }

        private static int CompareLaser(LaserManifest x, LaserManifest y) {
            return x.Wavelength.CompareTo(y.Wavelength);
        }

        /// <summary>
        /// Builds a validator from calibration alone: each laser's pulses, widths rounded to 0.01
        /// ns and range limits converted from flight time to distance on the invariant fiber, keyed
        /// by output port and rounded wavelength.
        /// </summary>
        internal static SettingsValidator FillSettingsValidatorFromCalibration(Eeprom.Calibration calibration) {
            SettingsValidator validator = new SettingsValidator();
            foreach (var pulsor in calibration.TxSection.PulsorList) {
                var laser = pulsor.Laser;
                if (laser != null) {
                    var pulses = new List<SettingsValidator.PulseInfo>(laser.Pulses.Count);
                    foreach (var pulse in laser.Pulses) {
                        var pulseInfo = new SettingsValidator.PulseInfo();
                        pulseInfo.Pulse = RoundValue(pulse.Width, PulseMatchEpsilon);
                        pulseInfo.MinimumRange =
                            PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(
                                pulse.MinimumRange);
                        pulseInfo.MaximumRange =
                            PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(
                                pulse.MaximumRange);
                        pulses.Add(pulseInfo);
                    }

                    validator.AddWavelength(laser.OutputPort, RoundValue(laser.NominalWavelength, WavelengthMatchEpsilon),
                        laser.FiberCode, pulses);
                    // A live-fiber-testing laser flags every output port record carrying its port
                    // number.
                    if (laser.PortType == PortType.LiveFiberTesting)
                        foreach (var outputPort in validator.OutputPorts)
                            if (outputPort.Number == laser.OutputPort)
                                outputPort.LiveFiberTesting = true;
                }
            }

            Pulsor smfPulsor = null;
            Pulsor mmfPulsor = null;
            // The last single-mode and the last multimode pulsor found supply default ranges;
            // multimode ranges also fill DefaultRanges when there is no single-mode laser.
            foreach (var pulsor in calibration.TxSection.PulsorList) {
                if (pulsor.Laser != null)
                    switch (pulsor.Laser.FiberCode) {
                    case Kernos.Optical.FiberCode.G652:
                    case Kernos.Optical.FiberCode.Smfx2:
                    case Kernos.Optical.FiberCode.Smf_Vfl:
                    case Kernos.Optical.FiberCode.Smfx2_Vfl:
                        smfPulsor = pulsor;
                        break;
                    case Kernos.Optical.FiberCode.Mmf:
                    case Kernos.Optical.FiberCode.Mmf50x2:
                    case Kernos.Optical.FiberCode.Mmf62_5x2:
                        mmfPulsor = pulsor;
                        break;
                    }

            }

            if (smfPulsor != null) {
                validator.DefaultRanges = ComputeAcquisitionRegisters.GetTypicalRanges(calibration, smfPulsor);
            }

            if (mmfPulsor != null) {
                double[] d = ComputeAcquisitionRegisters.GetTypicalRanges(calibration, mmfPulsor);
                validator.DefaultRangesMultiMode = d;
                if (smfPulsor == null) {
                    validator.DefaultRanges = d;
                }
            }

            return validator;
        }

        /// <summary>
        /// Default configuration from calibration: the first pulsor with a laser sets wavelength,
        /// source wavelength and fiber code, and that laser's first pulse sets the pulse. The range
        /// is the first typical range whose flight time fits the pulse's minimum and maximum;
        /// remaining fields get fixed defaults such as 15 s, 512 averages and automatic gain.
        /// </summary>
        internal static Configuration7000 FillConfiguration7000FromCalibration(Eeprom.Calibration calibration) {
            var config = new Configuration7000();

            foreach (Pulsor pulsor in calibration.TxSection.PulsorList) {
                if (pulsor.Laser != null) {
                    var laser = pulsor.Laser;
                    config.Wavelength = RoundValue(laser.NominalWavelength, WavelengthMatchEpsilon);
                    config.SourceWavelength = config.Wavelength;
                    config.FiberCode = laser.FiberCode;
                    if (laser.Pulses.Count > 0) {
                        var pulse = laser.Pulses[0];
                        config.Pulse = RoundValue(pulse.Width, PulseMatchEpsilon);
                        var ranges = GetTypicalRanges(calibration, pulsor, laser.FiberCode);
                        foreach (double r in ranges) {
                            var rangeMeter = (double)r;
                            var rngNs = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(rangeMeter);
                            // Typical ranges are tried in ascending order, so the shortest fitting
                            // one wins; if none fits, Range keeps its default.
                            if (rngNs >= pulse.MinimumRange && rngNs <= pulse.MaximumRange) {
                                config.Range = rangeMeter;
                                break;
                            }
                        }
                    }

                    break;
                }
            }

            config.AcquisitionOffset = 0.0;
            config.AcquisitionTime = new TimeSpan(0, 0, 15);
            config.RealTimeModeAcquisitionTime = new TimeSpan(0);
            config.SourceModulation = false;
            config.SourceModulationValue = 1000.0;
            config.SourceBlinkModulation = false;
            config.SourceBlinkModulationValue = 1.0;
            config.AcquisitionMode = AcquisitionMode.Time;
            config.HighResolution = false;
            config.NumericFilter = true;
            config.NumberOfAverages = 512;
            config.VflModulation = false;
            config.VflModulationValue = 1.0;
            config.GainModeOption = GainModeOption.Automatic;
            config.CustomGainMode = (int)GainMode.Normal;
            config.RepetitionPeriodOption = RepetionPeriodOption.Optimize;
            config.CustomRepetitionPeriod = 1.0e-3;
            config.EndOfFiberDefinition = 5;
            config.FirstConnectorLossTolerance = 2.5;
            config.LaserDithering = true;
            config.SamplingResolutionOption = SamplingResolutionOption.Automatic;
            config.SetCustomNumberOfPhases(1, 1);
            config.AccurateReflectanceInRealTime = false;
            config.TailingCorrection = true;

            return config;
        }

        /// <summary>
        /// Chooses one of five fixed range tables in meters. Multimode codes and Smf_Vfl get the
        /// multimode table; otherwise the laser power level decides, with the box type or OTDR
        /// family choosing between two tables for some levels, and unlisted levels get the standard
        /// single-mode table.
        /// </summary>
        internal static double[] GetTypicalRanges(Eeprom.Calibration calibration, Pulsor pulsor, Ralsanex.Kernos.Optical.FiberCode fiberCode) {
            var rangeSmf = new double[] { 1250.0, 2500.0, 5000.0, 10000.0, 20000.0, 40000.0, 80000.0, 160000.0, 260000.0 };
            var rangeSmfLfd = new double[] { 625.0, 1250.0, 2500.0, 5000.0, 7500.0, 10000.0, 20000.0, 40000.0, 80000.0, 160000.0 };
            var rangeMultimode = new double[] {100.0, 250.0, 500.0, 1250.0, 2500.0, 5000.0, 10000.0, 20000.0, 40000.0 };
            var rangeSM232 = new double[] { 1250.0, 2500.0, 5000.0, 20000.0, 40000.0, 80000.0, 160000.0, 240000.0, 320000.0 };
            var rangeSM23 = new double[] { 625.0, 1250.0, 2500.0, 5000.0, 10000.0, 20000.0, 40000.0, 80000.0, 160000.0, 260000.0 };

            var fiberType = fiberCode;
            switch (fiberType) {
                case Kernos.Optical.FiberCode.Mmf:
                case Kernos.Optical.FiberCode.Mmf50x2:
                case Kernos.Optical.FiberCode.Mmf62_5x2:
                case Kernos.Optical.FiberCode.Smf_Vfl:
                    return rangeMultimode;
            }

            switch (pulsor.Laser.PowerLevel) {
                case PowerLevel.VFL:
                    return rangeSmfLfd;
                case PowerLevel.PowerLevel22:
                case PowerLevel.PowerLevel23:
                    if (calibration.BoxType == BoxType.Axs100)
                        return rangeSM23;
                    return rangeSmf;
                case PowerLevel.ZALRONEX_PowerLevel:
                    if (calibration.OtdrFamily == ModuleFamily.Mts)
                        return rangeSM232;
                    return rangeSmf;
                case PowerLevel.PowerLevel232:
                case PowerLevel.ZALRONEX_PowerLevel232:
                    return rangeSM232;
                default:
                    return rangeSmf;
            }

        }

        /// <summary>
        /// Raises the acquisition time to at least 5 repetition periods per interpolation phase,
        /// the phase count being round(ADC period/resolution) when resolution is finer than the ADC
        /// period, else 1. E.g. a 2 ns period, 0.5 ns resolution and 100 µs repetition need 5·100
        /// µs·4 = 2 ms.
        /// </summary>
        private void ValidateMinAcqTime(AcquisitionSpec acqSpec) {
            double adcPeriod = 1d / eepromCalibration.RxSection.HsAdcSamplingRate;
            int intDecimationCount = 1;
            if (acqSpec.PipelineSettings.SamplingResolution < adcPeriod) {
                //OTDR will support interpolation
                intDecimationCount = (int)Math.Round(adcPeriod / acqSpec.PipelineSettings.SamplingResolution);
            }


            var multiplier = 5;
            var minAcqTime = multiplier * acqSpec.PipelineSettings.RepetitionPeriod * intDecimationCount;
            if (minAcqTime > acqSpec.PipelineSettings.AcquisitionTime.TotalSeconds) {
                // A short time is replaced by the minimum times 1.00001 through AdjustedTimeSpec,
                // so the whole pipeline settings object is swapped, not edited.
                acqSpec.PipelineSettings =
                    acqSpec.AdjustedTimeSpec(
                        TimeSpan.FromSeconds(minAcqTime * 1.00001)).PipelineSettings; //Adjustment is done per .Net tick
            }
        }

        /// <summary>
        /// Rounds to the nearest multiple of epsilon with halves going away from zero: 12.34 with
        /// 0.1 gives 12.3 and −12.36 gives −12.4, up to floating-point error.
        /// </summary>
        private static double RoundValue(double value, double epsilon) {
            if (value >= 0)
                return Math.Floor((value / epsilon) + 0.5) * epsilon;
            return Math.Ceiling((value / epsilon) - 0.5) * epsilon;
        }


        /// <summary>
        /// Sizes the offset sample registers for a pulse. epp starts at the calibration minimum and
        /// grows to cover ten pulse widths of samples for pulses over 1.5 µs and at least 2.5
        /// widths for any pulse, each divided by addedSamples and rounded, then is multiplied by
        /// addedSamples. totalSamples adds max(dEPP, Tz minimum), epp, dEPP again and the
        /// laser-to-connector delay.
        /// </summary>
        private void ComputeOffsetRegistersLength(double pulseWidth, Tz tz, Pulsor pulsor, int addedSamples,
            out int epp, out int totalSamples) {

            double samplingRate = eepromCalibration.RxSection.HsAdcSamplingRate;
            // Multiplies a time by the sampling rate. The result is a ceiling, so any non-zero
            // delay adds at least one sample.
            int tzOutputToLaserFiber = (int)Math.Ceiling(pulsor.TimeToOutputConnector * samplingRate);

            epp = eepromCalibration.RxSection.MinimumEPP;
            // E.g. 500 MS/s, a 2 µs pulse, addedSamples 1 and a smaller minimum: 1000 samples per
            // width, so epp becomes 10000, and the 2.5-width check then leaves it.
            if (pulseWidth > 1.5e-6 && epp * addedSamples < pulseWidth * samplingRate * 10) {
                epp = (int)(pulseWidth * samplingRate * 10 / addedSamples + 0.5);
            }
            if (epp * addedSamples < pulseWidth * samplingRate * 2.50) {
                epp = (int)(pulseWidth * samplingRate * 2.50 / addedSamples + 0.5);
            }

            epp = epp * addedSamples;
            if (epp > 65535) {
                if (epp > 40 * addedSamples && 40 * addedSamples > pulseWidth * samplingRate * 2.50) {
                    epp = 40 * addedSamples;
                }
                // Above 65535, epp first drops to 40·addedSamples when that still covers 2.5
                // widths, and if still too large is cut to the largest multiple of addedSamples
                // within 65535; addedSamples 4 gives 16383·4 = 65532.
                if (epp > 65535) {
                    //Ensure epp is a multiple of addedSamples
                    epp = ((65535 / addedSamples) * addedSamples);
                }
            }

            totalSamples = (int)Math.Max(eepromCalibration.RxSection.dEPP, tz.MinimumdEPP);
            totalSamples += epp;

            totalSamples += eepromCalibration.RxSection.dEPP; //Allow to compute a TOF not too near of eepp

            totalSamples += tzOutputToLaserFiber;
        }

        public OtdrPerformanceCounters PerformanceCounters {
            // Created on first access and then reused for the life of the instance.
            get {
                if (performanceCounters == null) {
                    performanceCounters = new OtdrPerformanceCounters(this);
                }

                return performanceCounters;
            }
        }

        /// <summary>
        /// Subscribe to COM events weakly.
        /// </summary>
        /// <param name="moduleController">COM object</param>
        private void RegisterEvents(object moduleController) {
            // Makes a new sink each time; UnregisterEvents must run against this same sink, since
            // the cookie lives in it.
            weakComEvents = new WeakComEvents(this);
            weakComEvents.RegisterEvents(moduleController);
        }

        /// <summary>
        /// Unsubscribe to COM events.
        /// </summary>
        /// <param name="moduleController">COM object</param>
        private void UnregisterEvents(object moduleController) {
            weakComEvents.UnregisterEvents(moduleController);
        }

        /// <summary>
        /// Forwards the COM events to the instrument through a weak reference.
        /// </summary>
        internal class WeakComEvents : _IModule7000DEvents, _IModule7000Events {

            /// <summary>
            /// Weak so the COM connection does not keep the instrument alive; each callback checks
            /// Target and drops the notification once the instrument has been collected.
            /// </summary>
            private readonly WeakReference instrumentWeakRef;
            /// <summary>
            /// Connection cookie returned by Advise and passed back to Unadvise; stays 0 when no
            /// connection point was found.
            /// </summary>
            private int cookie;

            public WeakComEvents(Instrument7000 instrumentToNotify) {
                instrumentWeakRef = new WeakReference(instrumentToNotify);
            }


            /// <summary>
            /// Subscribes to COM events.
            /// </summary>
            /// <param name="moduleController">COM object</param>
            public void RegisterEvents(object moduleController) {
                // Tries the connection point of the D events interface first, found through its
                // Guid attribute, and falls back to the older events interface; when neither
                // exists no subscription is made. The connection point is released in finally
                // either way.
                var attributes = typeof(_IModule7000DEvents).GetCustomAttributes(typeof(GuidAttribute), false);
                var module7000DEventsGuid = new Guid(((GuidAttribute)attributes[0]).Value);
                System.Runtime.InteropServices.ComTypes.IConnectionPointContainer connectionPointContainer =
                    (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)moduleController;
                System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
                try {
                    connectionPointContainer.FindConnectionPoint(ref module7000DEventsGuid, out connectionPoint);
                    if (connectionPoint != null) {
                        connectionPoint.Advise(this, out cookie);
                    } else {
                        attributes = typeof(_IModule7000Events).GetCustomAttributes(typeof(GuidAttribute), false);
                        module7000DEventsGuid = new Guid(((GuidAttribute)attributes[0]).Value);
                        connectionPointContainer.FindConnectionPoint(ref module7000DEventsGuid, out connectionPoint);
                        if (connectionPoint != null) {
                            connectionPoint.Advise(this, out cookie);
                        }
                    }
                } finally {
                    if (connectionPoint != null)
                        Marshal.FinalReleaseComObject(connectionPoint);
                }
            }

            /// <summary>
            /// Unsubscribes to COM events.
            /// </summary>
            /// <param name="moduleController">COM object</param>
            public void UnregisterEvents(object moduleController) {
                // Uses the same lookup order as RegisterEvents, so it unadvises the point that was
                // advised.
                var attributes = typeof(_IModule7000DEvents).GetCustomAttributes(typeof(GuidAttribute), false);
                var module7000DEventsGuid = new Guid(((GuidAttribute)attributes[0]).Value);
                System.Runtime.InteropServices.ComTypes.IConnectionPointContainer connectionPointContainer =
                    (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)moduleController;
                System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
                try {
                    connectionPointContainer.FindConnectionPoint(ref module7000DEventsGuid, out connectionPoint);
                    if (connectionPoint != null) {
                        connectionPoint.Unadvise(cookie);
                    } else {
                        attributes = typeof(_IModule7000Events).GetCustomAttributes(typeof(GuidAttribute), false);
                        module7000DEventsGuid = new Guid(((GuidAttribute)attributes[0]).Value);
                        connectionPointContainer.FindConnectionPoint(ref module7000DEventsGuid, out connectionPoint);
                        if (connectionPoint != null) {
                            connectionPoint.Unadvise(cookie);
                        }
                    }

                } finally {
                    if (connectionPoint != null)
                        Marshal.FinalReleaseComObject(connectionPoint);
                }
            }



            /// <summary>
            /// Notifies the acquisition is completed.
            /// </summary>
            public void AcquisitionCompleted() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_AcquisitionCompleted();
            }

            /// <summary>
            /// Notifies the acquisition is ready.
            /// </summary>
            public void AcquisitionIsReady() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_AcquisitionIsReady();
            }

            /// <summary>
            /// Notifies the acquisition has started.
            /// </summary>
            public void AcquisitionStarted() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_AcquisitionStarted();
            }

            /// <summary>
            /// Notifies the automatic settings has been canceled.
            /// </summary>
            public void AutoSettingsAborted() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_AutoSettingsAborted();
            }

            /// <summary>
            /// Notifies the automatic settings has been completed.
            /// </summary>
            /// <param name="range">Range determined.</param>
            /// <param name="pulse">Pulse determined.</param>
            /// <param name="time">Time Determined.</param>
            public void AutoSettingsCompleted(double range, double pulse, int time) {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_AutoSettingsCompleted(range, pulse, time);
            }

            /// <summary>
            /// Notifies the automatic settings has started.
            /// </summary>
            public void AutoSettingsStarted() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_AutoSettingsStarted();
            }

            /// <summary>
            /// Notifies the automatic settings is searching a range.
            /// </summary>
            /// <param name="range">Current range tried.</param>
            /// <param name="rulse">Current pulse tried.</param>
            public void AutoSettingsWorkingAt(double range, double rulse) {
            }

            /// <summary>
            /// Notifies an error has occurred.
            /// </summary>
            /// <param name="additionalInfo">Provides additional information of the cause or nature of the error.</param>
            /// <param name="source">Source for the error.</param>
            /// <param name="number">Error code.</param>
            /// <param name="description">Description of the error.</param>
            /// <param name="helpFile">The help file for the error.</param>
            /// <param name="helpContext">The help context ID for the error.</param>
            /// <param name="interface">The interface where the error occurred.</param>
            public void Error(string additionalInfo, string source, int number, string description, string helpFile,
                int helpContext, string @interface) {
                // Rebuilds the reported error as a COMException with the module's source, help
                // file, extra information, help context and interface, so the instrument receives
                // the details as one exception.
                var ex = new COMException(description, number);
                ex.Source = source;
                ex.HelpLink = helpFile;
                ex.Data.Add("AdditionalInfo", additionalInfo);
                ex.Data.Add("HelpContext", helpContext);
                ex.Data.Add("Interface", @interface);
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_Error(ex);
            }

            /// <summary>
            /// Notifies the first connector check has failed.
            /// </summary>
            public void FirstConnectorCheckFailed() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_FirstConnectorCheckFailed();
            }

            /// <summary>
            /// Notifies the first connector check has succeeded.
            /// </summary>
            public void FirstConnectorCheckPass() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_FirstConnectorCheckPass();
            }

            /// <summary>
            /// Notifies the first connector check has started.
            /// </summary>
            public void FirstConnectorCheckStarted() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_FirstConnectorCheckStarted();
            }

            public void InitDone() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_InitDone();
            }

            /// <summary>
            /// Laser cooling notifications are ignored.
            /// </summary>
            public void LaserCoolingCompleted() {
            }

            public void LaserCoolingStarted() {
            }

            /// <summary>
            /// Notifies a live fiber was detected.
            /// </summary>
            public void LiveFiberDetected() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_LiveFiberDetected();
            }

            /// <summary>
            /// Connection changes are queued directly to the base raisers instead of going through
            /// a Controller_* method.
            /// </summary>
            public void DisconnectedFromModule() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.asyncEvents.Add(instrument.OnDisconnected, EventArgs.Empty);
            }

            public void ConnectedToModule() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.asyncEvents.Add(instrument.OnConnected, EventArgs.Empty);
            }

            public void ModuleChanged() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.asyncEvents.Add(instrument.OnModuleChanged, EventArgs.Empty);
            }

            public void ModuleNotPresent() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.asyncEvents.Add(instrument.OnModuleNotPresent, EventArgs.Empty);
            }

            public void ConnectingToModule() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.asyncEvents.Add(instrument.OnConnecting, EventArgs.Empty);
            }

            /// <summary>
            /// Notifies the source mode has stopped.
            /// </summary>
            public void SourceModeStopped() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_SourceModeStopped();
            }

            /// <summary>
            /// Notifies the vfl has stopped.
            /// </summary>
            public void VflStopped() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_VflStopped();
            }

            /// <summary>
            /// Notifies the pipeline has started.
            /// </summary>
            public void PipelineAcquisitionStarted() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_PipelineAcquisitionStarted();
            }

            /// <summary>
            /// Notifies the pipeline acquisition is ready.
            /// </summary>
            public void PipelineAcquisitionReady() {
                Instrument7000 instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_PipelineAcquisitionReady();
            }

            public void PipelineAcquisitionStopped(bool aborted) {
                var instrument = (Instrument7000)instrumentWeakRef.Target;
                if (instrument != null)
                    instrument.Controller_PipelineAcquisitionStopped(aborted);
            }
        }

        public sealed class OtdrPerformanceCounters {
            private Instrument7000 instrument;

            internal OtdrPerformanceCounters(Instrument7000 instrument) {
                this.instrument = instrument;
            }

            /// <summary>
            /// Each counter reads the controller through ModuleController, under SyncRoot, and
            /// returns zero when the controller lacks IModule7000D3 or the instance has been
            /// disposed; the values are seconds.
            /// </summary>
            public TimeSpan LastSamplesTransferTime {
                get {
                    IModule7000D3 module = instrument.ModuleController as IModule7000D3;
                    if (module != null) {
                        return TimeSpan.FromSeconds(module.LastSamplesTransferTime);
                    }
                    return TimeSpan.Zero;
                }
            }

            public TimeSpan LastTraceProcessingTime {
                get {
                    IModule7000D3 module = instrument.ModuleController as IModule7000D3;
                    if (module != null) {
                        return TimeSpan.FromSeconds(module.LastTraceProcessingTime);
                    }
                    return TimeSpan.Zero;
                }
            }

            public TimeSpan TimeBetweenAcquisitionReady {
                get {
                    IModule7000D3 module = instrument.ModuleController as IModule7000D3;
                    if (module != null) {
                        return TimeSpan.FromSeconds(module.TimeBetweenAcqReady);
                    }
                    return TimeSpan.Zero;
                }
            }
        }

        internal partial class Instrument7000SimulatorInternal : IDisposable {
            private readonly Instrument7000 parent;
            private bool sourceModeEnabled;
            private bool vflEnabled;
            /// <summary>
            /// Returned by both trace getters; starts as an empty single-pulse trace carrying the
            /// default settings and module information.
            /// </summary>
            private Trace trace;
            private SinglePulseTrace traceConfig;
            private TimeSpan acqTime = new TimeSpan(0, 0, 15);
            private double apdTemperature = 30;
            private double moduleTemperature = 25;
            /// <summary>
            /// Non-null while a simulated acquisition thread runs; State reports that as Busy.
            /// </summary>
            private Thread acqThread;
            /// <summary>
            /// True while a simulated pipeline is in progress; State reports Busy.
            /// </summary>
            private bool pipelineAcquisitionInProgress;
            /// <summary>
            /// True while the background init thread runs; State reports Initializing.
            /// </summary>
            private bool initInProgress;

            /// <summary>
            /// Results created by AddPipelineAcquisition and handed out all at once by
            /// GetPipelineResults.
            /// </summary>
            private AcquisitionDataCollection pipelineAcquisitionResults = new AcquisitionDataCollection();
            /// <summary>
            /// Calibration passed as specific parameter, kept so ReadCalibration can restore it
            /// instead of reloading resources.
            /// </summary>
            private Eeprom.Calibration givenEepromCalibration;
            /// <summary>
            /// Built from calibration and copied to the parent either here or after simulated
            /// initialization.
            /// </summary>
            private Configuration7000 defaultConfig;

            /// <summary>
            /// Uses the calibration given as specific parameter or loads one from embedded
            /// resources by address, then builds the parent's manifest with every option byte set,
            /// address, generated serial number and instrument type names, plus the validator and
            /// default configuration from that calibration.
            /// </summary>
            public Instrument7000SimulatorInternal(Instrument7000 parent, object address, Context context,
                object specificParameter) {
                this.parent = parent;
                givenEepromCalibration = specificParameter as Eeprom.Calibration;
                if (givenEepromCalibration == null) {
                    this.parent.eepromCalibration = ReadCalibrationFromResources(address);
                } else {
                    this.parent.eepromCalibration = specificParameter as Eeprom.Calibration;
                }
                this.parent.moduleManifestInternal = FillModuleManifestFromCalibration(this.parent.eepromCalibration);
                this.parent.moduleManifestInternal.OptionsInformation =
                    new Ralsanex.Otdr.Detection.OptionsInformation(address, new byte[] { 255, 255, 255, 255, 255, 255, 255, 255 });

                if (!String.IsNullOrEmpty(this.parent.moduleManifestInternal.ModelName) &&
                    this.parent.moduleManifestInternal.ModelName.Length > 2) {
                    // Serial number is SIM, the first three model characters and a 16-bit byte sum
                    // in hex; model ABCD sums 65+66+67+68 = 266, giving SIMABC010A, and the sum
                    // wraps past 65535. Model names of three characters or fewer keep the
                    // calibration serial.
                    ushort checksum = 0;
                    foreach (var d in System.Text.Encoding.UTF8.GetBytes(this.parent.moduleManifestInternal.ModelName)) {
                        checksum += d;
                    }
                    this.parent.moduleManifestInternal.SerialNumber = "SIM" + this.parent.moduleManifestInternal.ModelName.Substring(0, 3) + checksum.ToString("X4");
                }
                this.parent.moduleManifestInternal.Address = address;
                this.parent.moduleManifestInternal.InstrumentAssemblyName =
                    typeof(Instrument7000).Assembly.GetName().Name;
                this.parent.moduleManifestInternal.InstrumentClassName = typeof(Instrument7000).FullName;

                this.parent.SettingsValidator = FillSettingsValidatorFromCalibration(this.parent.eepromCalibration);

                defaultConfig = FillConfiguration7000FromCalibration(this.parent.eepromCalibration);
                var tr = new SinglePulseTrace();
                tr.Wavelength = defaultConfig.Wavelength;
                tr.Pulse = defaultConfig.Pulse;
                tr.Range = defaultConfig.Range;
                var moduleInfo = new Module7000DInformation();
                moduleInfo.FiberCode = defaultConfig.FiberCode;
                moduleInfo.ModelName = this.parent.moduleManifestInternal.ModelName;
                moduleInfo.SerialNumber = this.parent.moduleManifestInternal.SerialNumber;
                moduleInfo.ManufacturingDate = this.parent.eepromCalibration.ProductionDate;
                moduleInfo.LastCalibrationDate = this.parent.eepromCalibration.LastCalibrationDate;
                moduleInfo.PcbSerialNumber = this.parent.eepromCalibration.PcbSerialNumber;
                tr.UnitA = moduleInfo;
                trace = tr;


                // When the channel-one detector type is Unknown, configuration is left to
                // SimulInitInProgress on a background thread and State reads Initializing
                // meanwhile; otherwise the parent's default and current configuration are set here
                // to the same object.
                if (this.parent.eepromCalibration.PowerMeterCh1DetectorType == DetectorType.Unknown) {
                    initInProgress = true;
                    new Thread(SimulInitInProgress) { IsBackground = true }.Start();
                } else {
                    this.parent.defaultConfig = defaultConfig;
                    this.parent.currentConfig = this.parent.defaultConfig;
                }
            }

            /// <summary>
            /// Clears the pipeline flag, acquisition thread reference and pending trace settings
            /// under the parent's lock, so State no longer reports Busy for them.
            /// </summary>
            public void Dispose() {
                lock (parent.SyncRoot) {
                    pipelineAcquisitionInProgress = false;
                    acqThread = null;
                    traceConfig = null;
                }
            }



            /// <summary>
            /// Checked in priority order: initializing first, then source mode, pipeline and
            /// acquisition thread all as Busy, else Ready.
            /// </summary>
            public State State {
                get {
                    lock (parent.SyncRoot) {
                        if (initInProgress)
                            return State.Initializing;

                        if (sourceModeEnabled)
                            return State.Busy;

                        if (pipelineAcquisitionInProgress)
                            return State.Busy;

                        if (acqThread != null)
                            return State.Busy;

                        return State.Ready;
                    }
                }
            }

            public string[] FirmwareVersions {
                get { return new[] { "Instrument7000Simulator" }; }
            }

            public DateTime ManufacturingDate {
                get { return parent.eepromCalibration.ProductionDate; }
            }

            [Unit(Unit.C)]
            public double ApdTemperature {
                get { return apdTemperature; }
                set { apdTemperature = value; }
            }

            /// <summary>
            /// The position is ignored; every APD reads the same simulated temperature.
            /// </summary>
            public double ReadApdTemperature(int apdPosition) {
                return apdTemperature;
            }

            public Eeprom.Calibration Calibration {
                get {
                    lock (parent.SyncRoot)
                        return parent.eepromCalibration;
                }
                set {
                    lock (parent.SyncRoot) {
                        if (value == null)
                            throw new ArgumentNullException();

                        parent.eepromCalibration = value;
                        parent.settingsValidator = FillSettingsValidatorFromCalibration(value);
                    }
                }
            }

            /// <summary>
            /// Restores the calibration given at construction or reloads the resource for the
            /// manifest's address; unlike the Calibration setter it does not rebuild the settings
            /// validator.
            /// </summary>
            public void ReadCalibration() {
                lock (parent.SyncRoot) {
                    if (givenEepromCalibration != null) {
                        parent.eepromCalibration = givenEepromCalibration;
                    } else {
                        parent.eepromCalibration =
                            ReadCalibrationFromResources(parent.OtdrModuleManifest.Address);
                    }
                }

            }

            /// <summary>
            /// Writing calibration has no effect in simulation.
            /// </summary>
            public void WriteCalibration(int version) {

            }

            [Unit(Unit.C)]
            public double ModuleTemperature {
                get { return moduleTemperature; }
                set { moduleTemperature = value; }
            }

            [return: Unit(Unit.C)]
            public double ReadModuleTemperature() {
                return moduleTemperature;
            }

            /// <summary>
            /// Returns a clone whose acquisition data lack samples: the sample-bearing list is
            /// swapped out while cloning and put back under the lock, so the stored trace keeps its
            /// samples. Traces of another type are returned as stored.
            /// </summary>
            public Trace Trace {
                get {
                    lock (parent.SyncRoot) {
                        var simulTrace = trace as SinglePulseTrace;
                        if (simulTrace != null) {
                            var datas = simulTrace.AcquisitionDatas;
                            simulTrace.AcquisitionDatas = new AcquisitionDataCollection();
                            var retVal = (SinglePulseTrace)simulTrace.Clone();
                            foreach (var item in datas) {
                                retVal.AcquisitionDatas.Add(item.CloneWithoutSamples());
                            }
                            simulTrace.AcquisitionDatas = datas;
                            return retVal;
                        }
                        return trace;
                    }
                }
            }

            public Trace TraceWithSummedAcquisitionsSamples {
                get {
                    // Returns the stored trace itself, not a copy.
                    lock (parent.SyncRoot)
                        return trace;
                }
            }

            public bool SourceModeEnabled {
                get {
                    lock (parent.SyncRoot)
                        return sourceModeEnabled;
                }
                set {
                    lock (parent.SyncRoot) {
                        if (sourceModeEnabled != value) {
                            sourceModeEnabled = value;
                            parent.asyncEvents.Add(parent.OnSourceModeChanged,
                                new SourceModeChangedEventArgs(value));
                        }
                    }
                }
            }

            public bool VflEnabled {
                get {
                    lock (parent.SyncRoot) {
                        return vflEnabled;
                    }
                }
                // Unlike the module path, both switching on and switching off queue VflChanged,
                // and only on an actual change.
                set {
                    lock (parent.SyncRoot) {
                        if (value) {
                            if (!vflEnabled) {
                                vflEnabled = value;
                                parent.asyncEvents.Add(parent.OnVflChanged,
                                    new VflChangedEventArgs(true));
                            }
                        } else {
                            if (vflEnabled) {
                                vflEnabled = false;
                                parent.asyncEvents.Add(parent.OnVflChanged,
                                    new VflChangedEventArgs(false));
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Builds a simulated single-pulse trace from the given settings: copies the configured
            /// physical events, derives phases, decimation and repetition period, splits the
            /// acquisition time among the available gain modes, generates one acquisition per mode
            /// with TraceGenerator, then clears the events and runs signal processing.
            /// </summary>
            internal SinglePulseTrace GenerateSimulTrace(SinglePulseTrace traceConfig) {
                var retVal = (SinglePulseTrace)traceConfig.Clone();
                var pulsor = parent.eepromCalibration.FindPulsor(retVal.Wavelength);
                var pulse = pulsor.Laser.Pulses.FindPulse(retVal.Pulse);

                retVal.FiberCInjectionLevelCorrection = pulsor.Laser.FiberCInjectionLevelCorrection;

                foreach (PhysicalEvent item in parent.currentConfig.PhysicalEvents) {
                    retVal.EventTable.Add((Event)item.Clone());
                }

                // The last event's position bounds the repetition period unless a custom period is
                // set; with no events it is 0.
                double maxPosition = 0;
                if (retVal.EventTable.Count > 0) {
                    maxPosition = retVal.EventTable[retVal.EventTable.Count - 1].Position;
                }
                #region Simulate hardware behavior

                byte numberOfPhases;
                byte numberOfAddedSamples;
                // Phases and added-sample decimation are computed for the range plus the
                // laser-to-connector delay, as flight time.
                ComputeAcquisitionRegisters.FindNbPhasesAndAddedSamplesDecimation(parent.eepromCalibration, retVal.Pulse,
                    pulsor,
                    PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(retVal.Range) +
                    pulsor.TimeToOutputConnector, parent.currentConfig.AcquisitionMode, retVal.HighResolution,
                    out numberOfPhases, out numberOfAddedSamples);

                var acqData = new AcquisitionData();
                acqData.RangeStart =
                    PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(
                        retVal.AcquisitionOffset);
                acqData.PulseSamplingDelay = acqData.RangeStart;
                acqData.RangeEnd =
                    PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(retVal.Range);
                acqData.NominalPulseWidth = retVal.Pulse;
                acqData.CalibratedPulseWidth = retVal.Pulse;
                acqData.NominalWavelength = retVal.Wavelength;
                if (parent.currentConfig.RepetitionPeriodOption == RepetionPeriodOption.Custom) {
                    acqData.RepetitionPeriod =
                        ComputeAcquisitionRegisters.ComputeRepetitionPeriodSimul(pulsor,
                            parent.currentConfig.AcquisitionMode, parent.currentConfig.CustomRepetitionPeriod,
                            parent.currentConfig.CustomRepetitionPeriod, acqData.NominalPulseWidth);
                } else {
                    acqData.RepetitionPeriod =
                        ComputeAcquisitionRegisters.ComputeRepetitionPeriodSimul(pulsor,
                            parent.currentConfig.AcquisitionMode,
                            PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(maxPosition),
                            acqData.RangeEnd, acqData.NominalPulseWidth);
                }
                acqData.NumberOfPhases = numberOfPhases;
                acqData.NumberOfAddedSamplesDecimation = numberOfAddedSamples;

                // Each gain mode the pulse supports starts at 0 s; unsupported ones are NaN and
                // skipped from then on.
                var totalMinimumTime = new double[] {
                    pulse.RxGainModeList.FindRxGainMode(GainMode.Low, false) != null ? 0 : Double.NaN,
                    pulse.RxGainModeList.FindRxGainMode(GainMode.Normal, false) != null ? 0 : Double.NaN,
                    pulse.RxGainModeList.FindRxGainMode(GainMode.High, false) != null ? 0 : Double.NaN
                };

                double[,] averagingRatios;

                // The schedule table depends on which gain modes exist: one table when Normal and
                // High are both present, another for Normal without High, else a single row of 1 s
                // each.
                if (!Double.IsNaN(totalMinimumTime[1]) && !Double.IsNaN(totalMinimumTime[2])) {
                    averagingRatios = new double[,] {
                        {1, 0, 0},
                        {0, 1, 0},
                        {0, 0, 3},
                        {0, 1, 0},
                        {1, 0, 0},
                        {0, 0, 6},
                        {0, 1, 0},
                        {1, 0, 0},
                        {0, 0, 21}
                    };
                } else if (!Double.IsNaN(totalMinimumTime[1])) {
                    averagingRatios = new double[,] {
                        {1, 0, 0},
                        {0, 1, 0},
                        {0, 3, 0},
                        {1, 0, 0},
                        {0, 6, 0},
                        {0, 9, 0},
                        {0, 12, 0}
                    };
                } else {
                    averagingRatios = new double[,] { { 1, 1, 1 } };
                }

                var periodTimeRemaining = retVal.Duration.TotalSeconds;
                // Rows are cycled, each granting seconds to the gain modes in order, until the
                // trace duration is used up, with the last grant cut to what remains. E.g. 5 s
                // with all three modes and the first table: Low 1, Normal 1, then High gets 3 and
                // the loop stops.
                for (int ratioIndex = 0; ratioIndex <= averagingRatios.GetUpperBound(0); ratioIndex++) {
                    for (int rxGainModeIndex = 0; rxGainModeIndex <= averagingRatios.GetUpperBound(1); rxGainModeIndex++) {
                        if (Double.IsNaN(totalMinimumTime[rxGainModeIndex]))
                            continue;

                        var timeDone = Math.Min(averagingRatios[ratioIndex, rxGainModeIndex], periodTimeRemaining);
                        totalMinimumTime[rxGainModeIndex] += timeDone;
                        periodTimeRemaining -= timeDone;
                        if (periodTimeRemaining <= 0) {
                            break;
                        }
                    }
                    if (periodTimeRemaining <= 0) {
                        break;
                    }
                    if (ratioIndex == averagingRatios.GetUpperBound(0)) {
                        //Go in circle
                        ratioIndex = -1;
                    }
                }

                // Real-time traces give each available mode 0.2 s instead.
                if (retVal.RealTime) {
                    for (int rxGainModeIndex = 0; rxGainModeIndex < totalMinimumTime.Length; rxGainModeIndex++) {
                        if (Double.IsNaN(totalMinimumTime[rxGainModeIndex]))
                            continue;

                        totalMinimumTime[rxGainModeIndex] = 0.2;
                    }
                }
                #endregion

                #region Add datas
                // A custom gain mode yields a single acquisition. In averaging mode its averages
                // come from the configuration; otherwise time / repetition period / phases, at
                // least 1, so 1 s, 100 µs and 4 phases give 2500.
                if (parent.currentConfig.GainModeOption == GainModeOption.Custom) {
                    var eepromRxGainMode = pulse.RxGainModeList.FindRxGainMode((GainMode)parent.currentConfig.CustomGainMode);
                    acqData.GainMode = (int)eepromRxGainMode.GainMode;
                    if (parent.currentConfig.AcquisitionMode == AcquisitionMode.Averaging) {
                        acqData.NumberOfAverages = parent.currentConfig.NumberOfAverages;
                    } else {
                        acqData.NumberOfAverages =
                            Math.Max(1,
                                (int)
                                (totalMinimumTime[acqData.GainMode] / acqData.RepetitionPeriod /
                                 acqData.NumberOfPhases));
                    }

                    FillAcquisitionData(acqData, parent.eepromCalibration, eepromRxGainMode.ApdGain,
                                        eepromRxGainMode.TzCode,
                                        eepromRxGainMode.VampCode);

                    retVal.AcquisitionDatas.Add((AcquisitionData)acqData.Clone());
                } else {
                    // Otherwise one acquisition per gain mode, skipping all but Normal in real
                    // time and all but Low and Normal under LowNormalOnly; acqData is reused and
                    // cloned into each entry.
                    foreach (RxGainMode rxGainMode in pulse.RxGainModeList) {
                        if (retVal.RealTime && rxGainMode.GainMode != GainMode.Normal) {
                            continue;
                        }

                        if (parent.currentConfig.GainModeOption == GainModeOption.LowNormalOnly &&
                            rxGainMode.GainMode != GainMode.Low && rxGainMode.GainMode != GainMode.Normal) {
                            continue;
                        }

                        acqData.GainMode = (int)rxGainMode.GainMode;
                        if (parent.currentConfig.AcquisitionMode == AcquisitionMode.Averaging) {
                            acqData.NumberOfAverages = parent.currentConfig.NumberOfAverages;
                        } else {
                            acqData.NumberOfAverages =
                                Math.Max(1,
                                    (int)
                                    (totalMinimumTime[acqData.GainMode] / acqData.RepetitionPeriod /
                                     acqData.NumberOfPhases));
                        }

                        FillAcquisitionData(acqData, parent.eepromCalibration, rxGainMode.ApdGain, rxGainMode.TzCode,
                                            rxGainMode.VampCode);
                        retVal.AcquisitionDatas.Add((AcquisitionData)acqData.Clone());
                    }
                }

                #endregion

                #region Estimate normalisation

                TraceGenerator.EvaluateFirstEventLoss(retVal);

                #endregion

                var traceGenerator = new TraceGenerator();
                traceGenerator.FiberInfo = FillFiberInfo(retVal);
                AcquisitionData referenceGainAcq = null;
                // With several acquisitions, the one with gain mode 1 is the stitch reference; the
                // others get a ratio of 10^(reference total gain/5) over 10^(own total gain/5),
                // totals being analog plus APD gain. E.g. a reference of 10 and own 5 give 100/10
                // = 10.
                if (retVal.AcquisitionDatas.Count > 1) {
                    //We search for the normal gain mode.
                    foreach (AcquisitionData item in retVal.AcquisitionDatas) {
                        if (item.GainMode == 1) {
                            referenceGainAcq = item;
                            break;
                        }
                    }
                }

                foreach (AcquisitionData item in retVal.AcquisitionDatas) {
                    if (referenceGainAcq != null && item.GainMode != 1) {
                        var gainRatioApplicationForStitch =
                            Math.Pow(10d, (referenceGainAcq.TypicalAnalogGain + referenceGainAcq.TypicalApdGain) / 5d) /
                            Math.Pow(10d, (item.TypicalAnalogGain + item.TypicalApdGain) / 5d);

                        item.NormalizationGainAppliedForStitch = gainRatioApplicationForStitch;
                    }

                    // TraceGenerator fills each acquisition in place, with module information
                    // built for its own gain mode.
                    traceGenerator.ModuleInfo = FillModuleInfo(retVal, item, parent.eepromCalibration);
                    traceGenerator.AcquisitionData = item;
                    traceGenerator.Generate();
                }

                // Events were only inputs to generation and are removed from the result.
                retVal.EventTable.Clear();

                #region Signal processing

                // Runs signal processing through a COM server created by class ID, converting the
                // trace to its form and back, then releasing both objects.
                try {
                    Type classType = Type.GetTypeFromCLSID(new Guid("074915DC-3951-42CA-B9E2-68F042E3CE10"));
                    var signalProcessing = (ISignalProcessing)Activator.CreateInstance(classType);
                    var oteuTrace = ConvertOtdrData.Convert(retVal);
                    signalProcessing.GenerateOtdrTrace((ConvertOtdrData.ISinglePulseTrace)oteuTrace, false);
                    retVal = (SinglePulseTrace)ConvertOtdrData.Convert(oteuTrace);
                    Marshal.FinalReleaseComObject(signalProcessing);
                    Marshal.FinalReleaseComObject(oteuTrace);
                } catch (Exception) {
                    // Without the signal processing COM server (as under Mono), its implementation,
                    // 219's, processes the trace in this process.
                    try {
                        SignalProcessing.AcquisitionDataTools.GenerateOtdrTrace(retVal, false);
                    } catch (Exception) {
                    }
                }

                #endregion

                // If both signal processing attempts failed, the trace is returned unprocessed.
                return retVal;
            }

            /// <summary>
            /// Simulates each setting in turn while holding the parent's lock for the whole batch.
            /// </summary>
            public void AddPipelineAcquisition(PipelineSettingsCollection pipelineSettingsList) {
                lock (parent.SyncRoot) {
                    foreach (PipelineSettings pipelineSettings in pipelineSettingsList) {
                        AddPipelineAcquisition(pipelineSettings);
                    }
                }
            }

            /// <summary>
            /// Synthesizes one pipeline result immediately from calibration and the current
            /// configuration, then queues PipelineAcquisitionReady and counts it as pending.
            /// </summary>
            public void AddPipelineAcquisition(PipelineSettings pipelineSettings) {
                lock (parent.SyncRoot) {
                    var pulsor = parent.eepromCalibration.FindPulsor(pipelineSettings.Wavelength);
                    var laser = pulsor.Laser;
                    var tz = parent.eepromCalibration.RxSection.TzList.FindTz(pipelineSettings.TzCode);
                    var apd = parent.eepromCalibration.FindApd(laser.ApdPosition);
                    var optical = parent.eepromCalibration.FindOptical(laser.OutputPort);

                    var retVal = new AcquisitionData();
                    retVal.GainMode = (int)GainMode.Normal;
                    // Range fields are flight times here: RangeEnd is the offset plus the range.
                    retVal.RangeStart = pipelineSettings.AcquisitionOffset;
                    retVal.PulseSamplingDelay = retVal.RangeStart;
                    retVal.RangeEnd = retVal.RangeStart + pipelineSettings.Range;
                    retVal.NominalPulseWidth = pipelineSettings.Pulse;
                    retVal.CalibratedPulseWidth = pipelineSettings.Pulse;
                    retVal.NominalWavelength = pipelineSettings.Wavelength;
                    retVal.RepetitionPeriod = pipelineSettings.RepetitionPeriod;
                    retVal.NormalizationGainAppliedForStitch = 1;

                    //Fill in with their default values
                    FillAcquisitionData(retVal, parent.eepromCalibration, pipelineSettings.ApdGain,
                        pipelineSettings.TzCode, pipelineSettings.VampCode);

                    //We compute the minimal resolution allowed to validate the setting
                    retVal.NumberOfAddedSamplesDecimation =
                        Math.Max((int)(pipelineSettings.SamplingResolution / retVal.BaseClockPeriod), 1);
                    // Decimation is whole clock periods per sample and phases whole samples per
                    // clock period, each at least 1: with a 2 ns clock, 0.5 ns gives decimation 1
                    // and 4 phases, and 8 ns gives decimation 4 and 1 phase.
                    retVal.NumberOfPhases = Math.Max((int)(retVal.BaseClockPeriod / pipelineSettings.SamplingResolution),
                        1);

                    //Fill with pipeline data
                    retVal.NumberOfAverages =
                        Math.Max(
                            (int)
                                (pipelineSettings.AcquisitionTime.TotalSeconds / retVal.RepetitionPeriod /
                                 retVal.NumberOfPhases),
                            1);
                    // Both filter bandwidths take the pipeline's numeric filter bandwidth.
                    retVal.HighBandwidthFilter = pipelineSettings.NumericFilterBandwidth;
                    retVal.LowBandwidthFilter = pipelineSettings.NumericFilterBandwidth;

                    var traceGenerator = new TraceGenerator();
                    traceGenerator.AcquisitionData = retVal;

                    var fiberInfo = new FiberInfo();
                    fiberInfo.LiveFiberPower = parent.currentConfig.LiveFiberPower;
                    // Fiber content comes from per-wavelength physical nodes when defined, else
                    // from the global event list; with no characteristics for the wavelength a
                    // G652 default is used.
                    if (parent.currentConfig.IsPhysicalNodesDefinition(pipelineSettings.Wavelength)) {
                        var config = parent.currentConfig.ConfigurationByWavelength.FindConfiguration(pipelineSettings.Wavelength);
                        fiberInfo.FirstPhysicalEventNode = config.FirstPhysicalEventNode;
                    } else {
                        fiberInfo.PhysicalEvents = parent.currentConfig.PhysicalEvents;
                    }
                    var charact = parent.currentConfig.FindPhysicalFiberCharacteristicsForWavelength(pipelineSettings.Wavelength);
                    if (charact.Count == 0) {
                        fiberInfo.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(pipelineSettings.Wavelength, FiberCode.G652));
                    } else {
                        fiberInfo.PhysicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)charact.Clone();
                    }
                    traceGenerator.FiberInfo = fiberInfo;

                    var moduleInfo = new ModuleInfo();
                    moduleInfo.ApdTemperature = apdTemperature;
                    moduleInfo.ModuleTemperature = moduleTemperature;
                    moduleInfo.LaserPeakPower = laser.PeakPower;
                    moduleInfo.LaserToOutputLoss = optical.TypicalLaserToOutputLoss;
                    moduleInfo.OutputToApdLoss = optical.TypicalOutputToApdLoss;
                    moduleInfo.TzInputRmsNoise = tz.RawInputRmsNoise;
                    // The calibrated internal reflection, or null, is simulated too.
                    moduleInfo.InternalReferenceReflectance = parent.GetInternalReferenceEvent(pipelineSettings.Wavelength);
                    var typicalApd = new ApdModel();
                    typicalApd.EquivalentSeriesResistance = apd.EquivalentInternalResistance;
                    typicalApd.Vbr = apd.Vbr;
                    typicalApd.GainCurveConstant = apd.GainCurveConstant;
                    typicalApd.Wavelength = pipelineSettings.Wavelength;
                    var apdModelCollection = new ApdModelCollection();
                    apdModelCollection.Add(typicalApd);
                    moduleInfo.ApdModelList = apdModelCollection;
                    traceGenerator.ModuleInfo = moduleInfo;

                    traceGenerator.Generate();
                    pipelineAcquisitionResults.Add(traceGenerator.AcquisitionData);
                    parent.asyncEvents.Add(parent.OnPipelineAcquisitionReady, EventArgs.Empty);
                    parent.numberOfRemainingPipelineResults++;
                }
            }

            /// <summary>
            /// Hands over every stored result at once and starts a new list; it never waits,
            /// because results exist as soon as they are added.
            /// </summary>
            public AcquisitionDataCollection GetPipelineResults() {
                lock (parent.SyncRoot) {
                    var retVal = pipelineAcquisitionResults;
                    pipelineAcquisitionResults = new AcquisitionDataCollection();
                    parent.numberOfRemainingPipelineResults -= retVal.Count;
                    return retVal;
                }
            }

            [return: Unit(Unit.W)]
            public double MeasureLiveFiberPower(int outputPort) {
                // Reports the configured live fiber power for every port.
                return parent.currentConfig.LiveFiberPower;
            }

            public TimeSpan AcquisitionTimeElapsed {
                get {
                    lock (parent.SyncRoot) {
                        // Simulated acquisitions report no elapsed or remaining time.
                        return TimeSpan.Zero;
                    }
                }
            }

            public TimeSpan AcquisitionTimeRemaining {
                get {
                    lock (parent.SyncRoot) {
                        return TimeSpan.Zero;
                    }
                }
            }

            public TimeSpan AcquisitionTime {
                get {
                    lock (parent.SyncRoot)
                        return acqTime;
                }
                set {
                    if (value.TotalSeconds < 0)
                        throw new ArgumentOutOfRangeException();

                    lock (parent.SyncRoot) {
                        acqTime = value;
                    }
                }
            }

            public AcquisitionState AcquisitionState {
                get {
                    // Simulated acquisitions always report Idle.
                    return AcquisitionState.Idle;
                }
            }

            /// <summary>
            /// Configuration is not pushed anywhere in simulation; the parent just stores the
            /// clone.
            /// </summary>
            public void ApplyConfiguration(Configuration7000 config, bool throwOnError) {

            }

            /// <summary>
            /// Same rules as the module check, applied to the simulated State; Busy and Ready pass.
            /// </summary>
            public void ValidateState() {
                switch (State) {
                    case State.Ready:
                    case State.Busy:
                        break;
                    case State.NotConnected:
                    case State.Initializing:
                    case State.Disconnected:
                    case State.Defective:
                        throw new InvalidOperationException();
                }
            }

            /// <summary>
            /// Like ValidateState but Initializing passes.
            /// </summary>
            public void ValidateStateInit() {
                switch (State) {
                    case State.NotConnected:
                    case State.Disconnected:
                    case State.Defective:
                        throw new InvalidOperationException();
                }
            }

            /// <summary>
            /// Only Ready passes.
            /// </summary>
            public void ValidateStateBusy() {
                switch (State) {
                    case State.Ready:
                        break;
                    case State.NotConnected:
                    case State.Initializing:
                    case State.Busy:
                    case State.Disconnected:
                    case State.Defective:
                        throw new InvalidOperationException();
                }
            }

            /// <summary>
            /// Takes live fiber power, physical events and fiber characteristics from the trace.
            /// </summary>
            internal static FiberInfo FillFiberInfo(Trace trace) {
                var fiberInfo = new FiberInfo();
                fiberInfo.LiveFiberPower = trace.LiveFiberPower;
                fiberInfo.PhysicalEvents = trace.PhysicalEvents;
                fiberInfo.PhysicalFiberCharacteristics =
                    trace.PhysicalFiberCharacteristics;
                return fiberInfo;
            }

            /// <summary>
            /// Builds generator module information for one acquisition. The second optical block is
            /// used when its output port matches the laser's, and Tz noise falls back to noise
            /// density × sqrt(bandwidth) / feedback resistor when the raw value is 0.
            /// </summary>
            public static ModuleInfo FillModuleInfo(Trace trace, AcquisitionData acquisitionData,
                Eeprom.Calibration eepromCalibration) {
                var spTrace = (SinglePulseTrace)trace;
                var moduleInfo = new ModuleInfo();
                moduleInfo.ApdTemperature = spTrace.ApdTemperature;
                moduleInfo.ModuleTemperature = spTrace.ModuleTemperature;
                var pulsor = eepromCalibration.TxSection.PulsorList.FindLaser(spTrace.Wavelength);
                moduleInfo.LaserPeakPower = pulsor.PeakPower;
                Optical typicalOptical = null;
                if (eepromCalibration.Optical2 != null && pulsor.OutputPort == eepromCalibration.Optical2.OutputPort) {
                    typicalOptical = eepromCalibration.Optical2;
                } else {
                    typicalOptical = eepromCalibration.Optical;
                }

                moduleInfo.LaserToOutputLoss = typicalOptical.TypicalLaserToOutputLoss;
                moduleInfo.OutputToApdLoss = typicalOptical.TypicalOutputToApdLoss;

                var pulse = pulsor.GeneratePulse(spTrace.Pulse);
                var rxGainMode = pulse.RxGainModeList.FindRxGainMode((GainMode)acquisitionData.GainMode);

                var tz = eepromCalibration.RxSection.TzList.FindTz(rxGainMode.TzCode);
                if (tz.RawInputRmsNoise != 0) {
                    moduleInfo.TzInputRmsNoise = tz.RawInputRmsNoise;
                } else {
                    moduleInfo.TzInputRmsNoise = tz.TypicalEquivalentNoiseDensity * Math.Sqrt(tz.TypicalBandwidth) / tz.FeedbackResistor;
                }
                var typicalApd = new ApdModel();
                var tempApd = eepromCalibration.FindApd(pulsor.ApdPosition);
                typicalApd.EquivalentSeriesResistance = tempApd.EquivalentInternalResistance;
                typicalApd.Vbr = tempApd.Vbr;
                typicalApd.GainCurveConstant = tempApd.GainCurveConstant;
                typicalApd.Wavelength = spTrace.Wavelength;
                var apdModelCollection = new ApdModelCollection();
                apdModelCollection.Add(typicalApd);
                moduleInfo.ApdModelList = apdModelCollection;
                return moduleInfo;
            }

            /// <summary>
            /// Simulated receiver specs: the last APD with the fiber code sets the maximum non-high
            /// gain, and the first matching laser's Low gain mode sets the minimum. Each Fresnel
            /// correction of that laser is paired with every APD gain between those bounds, and
            /// noise and saturation are computed from calibration.
            /// </summary>
            public AcquisitionSpecCollection BuildRxConfigsSpecifications(FiberCode fiberCode) {
                var retVal = new AcquisitionSpecCollection();

                Apd refApd = null;
                foreach (Apd item in parent.eepromCalibration.RxSection.ApdList) {
                    if (item.FiberCode == fiberCode)
                        refApd = item;
                }

                var maxGain = 0.0;
                foreach (Eeprom.ApdGain apdGain in refApd.ApdGainList) {
                    if (Math.Abs(apdGain.Gain) > maxGain && !apdGain.HighGain)
                        maxGain = Math.Abs(apdGain.Gain);
                }

                Laser laser = null;
                foreach (Pulsor pulsor in parent.eepromCalibration.TxSection.PulsorList) {
                    if (pulsor.Laser != null && pulsor.Laser.FiberCode == fiberCode) {
                        laser = pulsor.Laser;
                        break;
                    }
                }

                var rxGainMode = laser.Pulses[0].RxGainModeList.FindRxGainMode(GainMode.Low);
                var minGain = Math.Abs(rxGainMode.ApdGain);
                foreach (FresnelCorrection fresnelCorrection in laser.FresnelCorrectionList) {
                    foreach (Eeprom.ApdGain apdGain in refApd.ApdGainList) {
                        if (Math.Abs(apdGain.Gain) >= minGain && Math.Abs(apdGain.Gain) <= maxGain) {
                            var tz = parent.eepromCalibration.RxSection.TzList.FindTz(fresnelCorrection.TzCode);
                            var vamp = parent.eepromCalibration.RxSection.VampList.FindVamp(fresnelCorrection.VampCode);
                            var acqSpec = new AcquisitionSpec();
                            acqSpec.PipelineSettings = new PipelineSettings();
                            acqSpec.PipelineSettings.Wavelength = laser.NominalWavelength;
                            acqSpec.PipelineSettings.ApdGain = apdGain.Gain;
                            acqSpec.PipelineSettings.TzCode = tz.Code;
                            acqSpec.PipelineSettings.VampCode = vamp.Code;
                            acqSpec.RmsNoiseFloor = parent.ComputeExpectedRmsNoiseAtApdInput(tz, vamp, apdGain, refApd);
                            acqSpec.SaturationLevel = parent.ComputeExpectedSaturationLevelApdInput(tz, vamp, apdGain, refApd, false);
                            acqSpec.FresnelSaturationLevel = parent.ComputeExpectedSaturationLevelApdInput(tz, vamp, apdGain, refApd, true);
                            acqSpec.RxBandwidth = tz.TypicalBandwidth;
                            retVal.Add(acqSpec);
                        }
                    }
                }

                return retVal;
            }

            #region internal methods

            /// <summary>
            /// Strips the simulator prefix and loads the embedded calibration named by the rest. A
            /// missing name is retried with a "-VFL" suffix, whose VFL is then removed; when
            /// neither exists, the FileNotFoundException thrown inside the using block leads to a
            /// fixed fallback resource.
            /// </summary>
            internal static Eeprom.Calibration ReadCalibrationFromResources(object address) {
                Eeprom.Calibration retVal;
                try {
                    string simulatedConfigFilename = address.ToString();
                    if (simulatedConfigFilename.StartsWith("simulator:", StringComparison.Ordinal))
                        simulatedConfigFilename = simulatedConfigFilename.Remove(0, 10);

                    bool noVfl = false;
                    Stream defaultSimulatedConfigStream = typeof(Instrument7000SimulatorInternal).Assembly
                        .GetManifestResourceStream("Ralsanex.Otdr.Instrument.SimulatorConfigs." +
                                                   simulatedConfigFilename + ".bin");

                    if (defaultSimulatedConfigStream == null) {
                        //Remove -VFL implicitly added to remove the VFL in the simulation.
                        noVfl = true;
                        defaultSimulatedConfigStream = typeof(Instrument7000SimulatorInternal).Assembly
                            .GetManifestResourceStream("Ralsanex.Otdr.Instrument.SimulatorConfigs." +
                                                       simulatedConfigFilename + "-VFL.bin");
                    }

                    using (Stream calibrationFileStream = defaultSimulatedConfigStream) {
                        if (defaultSimulatedConfigStream == null)
                            throw new FileNotFoundException();

                        var formatter = new EepromBinaryFormatter();
                        retVal =
                            (Eeprom.Calibration)
                            formatter.Deserialize(defaultSimulatedConfigStream);

                        if (noVfl) {
                            retVal.TxSection.Vfl = null;
                        }
                    }
                } catch (FileNotFoundException) {
                    using (Stream defaultSimulatedConfigStream = typeof(Instrument7000SimulatorInternal).Assembly
                        .GetManifestResourceStream(
                            "Ralsanex.Otdr.Instrument.SimulatorConfigs.FTB-730-023B-04B-OPM2-EA-VFL.bin")) {
                        var formatter = new EepromBinaryFormatter();
                        retVal =
                            (Eeprom.Calibration)formatter.Deserialize(defaultSimulatedConfigStream);
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Fills an acquisition with everything signal processing reads from calibration:
            /// clock, timing, bandwidth, gains, Fresnel correction, saturation levels, PON tailing
            /// terms and APD model, all for the given gain and Tz and Vamp codes.
            /// </summary>
            internal void FillAcquisitionData(AcquisitionData acqData, Eeprom.Calibration eepromCalibration,
                double apdGain, byte tzCode, byte vampCode) {
                var pulsor = eepromCalibration.FindPulsor(acqData.NominalWavelength);
                var pulse = pulsor.Laser.GeneratePulse(acqData.NominalPulseWidth);
                var optical = eepromCalibration.FindOptical(pulsor.Laser.OutputPort);
                var apd = eepromCalibration.RxSection.ApdList.FindApd(pulsor.Laser.ApdPosition);
                var eepromApdGain = apd.ApdGainList.FindApdGain(apdGain);
                var tz = eepromCalibration.RxSection.TzList.FindTz(tzCode);
                var vamp = eepromCalibration.RxSection.VampList.FindVamp(vampCode);
                var vampInv = eepromCalibration.RxSection.VampInv;

                acqData.ExactWavelength = pulsor.Laser.ExactWavelength;
                acqData.BaseClockPeriod = 1d / eepromCalibration.RxSection.HsAdcSamplingRate;
                acqData.PulseFallTime = pulsor.Laser.PulseFallTime;
                acqData.PulseRiseTime = pulsor.Laser.PulseRiseTime;
                acqData.Bandwidth = eepromCalibration.GetTypicalBandwidth(acqData.NominalWavelength,
                                                                          acqData.NominalPulseWidth, tzCode,
                                                                          vampCode);
                acqData.BaseSumBits = eepromCalibration.Numeric.BaseSumBits;
                // Gains are stored as 5·log10, so gain 10 gives 5 and 10^(value/5) recovers the
                // linear gain.
                acqData.TypicalApdGain = 5 * Math.Log10(Math.Abs(apdGain));
                // Analog gain chains responsivity, Tz feedback, Vamp and inverting Vamp gains,
                // then ADC scaling by 2^(BaseSumBits − ADC resolution)/C1.
                acqData.TypicalAnalogGain =
                    5 *
                    Math.Log10(Math.Abs(apd.ResponseAt1310 * tz.FeedbackResistor * vamp.Gain *
                                        eepromCalibration.RxSection.VampInv.Gain / eepromCalibration.RxSection.HsAdcC1 *
                                        Math.Pow(2,
                                            acqData.BaseSumBits - eepromCalibration.RxSection.HsAdcResolution)));
                // Internal reflection is the laser reflectance less the laser-to-output loss
                // counted twice, out and back.
                acqData.InternalModuleReflection = pulsor.Laser.TypicalLaserReflectance -
                                                   2 *
                                                   optical.TypicalLaserToOutputLoss;
                acqData.NormalizationExponent = pulse.NormalizationExponent;
                acqData.TimeToOutputConnector = pulsor.TimeToOutputConnector;

                // Fresnel correction and both filter bandwidths come from the first gain mode with
                // these Tz and Vamp codes; without one they keep their previous values.
                foreach (RxGainMode rxGainMode in pulse.RxGainModeList) {
                    if (rxGainMode.TzCode == tzCode && rxGainMode.VampCode == vampCode) {
                        acqData.FresnelCorrection = rxGainMode.FresnelCorrection;
                        acqData.HighBandwidthFilter = rxGainMode.HighBandwidthFilter;
                        acqData.LowBandwidthFilter = rxGainMode.LowBandwidthFilter;
                        break;
                    }
                }

                // Linearization
                acqData.ApdLinearisationApplied = parent.currentConfig.LinearisePipelineOutput;

                // Linear saturation starts at the APD current limit and passes each stage, Tz,
                // Vamp and inverting Vamp, keeping the lower of that stage's saturation and the
                // propagated value, before the same ADC scaling as the analog gain.
                acqData.SaturationLevelLinear =
                    Math.Min(Math.Abs(apd.SaturationCurrent),
                             apd.ComputeRbsMaxLinearApdCurrent(eepromApdGain, acqData.ApdLinearisationApplied));
                acqData.SaturationLevelLinear =
                    Math.Min(Math.Abs(tz.Saturation), Math.Abs(acqData.SaturationLevelLinear * tz.FeedbackResistor));
                acqData.SaturationLevelLinear =
                    Math.Min(Math.Abs(vamp.Saturation), Math.Abs(acqData.SaturationLevelLinear * vamp.Gain));
                acqData.SaturationLevelLinear =
                    Math.Min(Math.Abs(vampInv.Saturation),
                             Math.Abs(acqData.SaturationLevelLinear * vampInv.Gain));
                acqData.SaturationLevelLinear =
                    acqData.SaturationLevelLinear / eepromCalibration.RxSection.HsAdcC1 *
                    Math.Pow(2, acqData.BaseSumBits - eepromCalibration.RxSection.HsAdcResolution);

                // Fresnel saturation follows the same chain, starting from the Fresnel linearity
                // limit.
                acqData.FresnelSaturationLevelLinear =
                    Math.Min(Math.Abs(apd.SaturationCurrent),
                        apd.ComputeFresnelMaxLinearApdCurrent(eepromApdGain, acqData.ApdLinearisationApplied));
                acqData.FresnelSaturationLevelLinear =
                    Math.Min(Math.Abs(tz.Saturation), Math.Abs(acqData.FresnelSaturationLevelLinear * tz.FeedbackResistor));
                acqData.FresnelSaturationLevelLinear =
                    Math.Min(Math.Abs(vamp.Saturation), Math.Abs(acqData.FresnelSaturationLevelLinear * vamp.Gain));
                acqData.FresnelSaturationLevelLinear =
                    Math.Min(Math.Abs(vampInv.Saturation),
                        Math.Abs(acqData.FresnelSaturationLevelLinear * vampInv.Gain));
                acqData.FresnelSaturationLevelLinear =
                    acqData.FresnelSaturationLevelLinear / eepromCalibration.RxSection.HsAdcC1 *
                    Math.Pow(2, acqData.BaseSumBits - eepromCalibration.RxSection.HsAdcResolution);

                //PON Tailing
                PonTailingCorrectionCollection ponTCList = new PonTailingCorrectionCollection();
                // PON tailing terms are copied from the APD, the Tz and the APD gain entry, each
                // tagged with its receiver stage.
                foreach (Ralsanex.Otdr.Instrument.Eeprom.PonTailingCorrection eepromPonTc in apd.PonTailingCorrectionList) {
                    var ponTc = new Ralsanex.Otdr.PonTailingCorrection();
                    ponTc.Gain = eepromPonTc.Gain;
                    ponTc.Pole = eepromPonTc.Pole;
                    ponTc.RxStage = RxStage.ApdOutputCurrent;
                    ponTCList.Add(ponTc);
                }
                foreach (Ralsanex.Otdr.Instrument.Eeprom.PonTailingCorrection eepromPonTc in tz.PonTailingCorrectionList) {
                    var ponTc = new Ralsanex.Otdr.PonTailingCorrection();
                    ponTc.Gain = eepromPonTc.Gain;
                    ponTc.Pole = eepromPonTc.Pole;
                    ponTc.RxStage = RxStage.TransimpedanceOutput;
                    ponTCList.Add(ponTc);
                }
                foreach (Ralsanex.Otdr.Instrument.Eeprom.PonTailingCorrection eepromPonTc in eepromApdGain.PonTailingCorrectionList) {
                    var ponTc = new Ralsanex.Otdr.PonTailingCorrection();
                    ponTc.Gain = eepromPonTc.Gain;
                    ponTc.Pole = eepromPonTc.Pole;
                    ponTc.RxStage = RxStage.PostInt;
                    ponTCList.Add(ponTc);
                }
                acqData.PonTailingCorrectionList = ponTCList;
                
                // Expected injection is the incident APD power times the linear total gain.
                acqData.ExpectedInjectionLinear =
                    pulse.IncidentApdPower*
                    Math.Pow(10, (acqData.TypicalAnalogGain + acqData.TypicalApdGain)/5);
                acqData.SpeckleNoiseFor10nsPulse = pulsor.Laser.TypicalSpeckleNoise;
                acqData.TransitionLevelForRecoveryCheck = eepromCalibration.RxSection.TransitionLevelForRecoveryCheck;
                acqData.MaximumPowerBeforeOscillationLinear = apd.MaximumPowerBeforeOscillation;
                // The APD's model, which the signal processing's gain error correction reads.
                acqData.ApdId = apd.Identifier;
                acqData.ApdVbr = apd.Vbr;
                acqData.ApdGainCurveConstant = apd.GainCurveConstant;
                acqData.ApdRs = apd.EquivalentInternalResistance;
                // The fiber length to the connector becomes a flight time on the invariant fiber.
                acqData.TimeFromLaserToOutputConnector =
                    PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(
                        pulsor.Laser.FiberLengthToOutputConnector);
            }

            /// <summary>
            /// Builds module information from calibration; the fiber code is that of the laser
            /// found for the wavelength.
            /// </summary>
            internal static Module7000DInformation FillModuleInformation(Eeprom.Calibration eepromCalibration,
                double wavelength) {
                var retVal = new Module7000DInformation();
                retVal.SerialNumber = eepromCalibration.ProductSerialNumber;
                retVal.ManufacturingDate = eepromCalibration.ProductionDate;
                retVal.LastCalibrationDate = eepromCalibration.LastCalibrationDate;
                retVal.PcbVersion = eepromCalibration.UpdatedPcbVersion;
                retVal.PcbSerialNumber = eepromCalibration.PcbSerialNumber;
                retVal.ProductVersion = eepromCalibration.UpdatedProductVersion;
                retVal.ModelName = eepromCalibration.ModelName;
                var pulsor = eepromCalibration.FindPulsor(wavelength);
                retVal.FiberCode = pulsor.Laser.FiberCode;
                return retVal;
            }
            #endregion
        }
    }
}
