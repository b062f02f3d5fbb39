/*
 * Wraps an OLM instrument object behind a service that prepares test configurations, starts
 * acquisitions, calibrations, SFP recommendation runs and connector-loss self-tests, and reports
 * their progress and results through its own events. Initialize creates the instrument and hooks
 * its events by name. Each hook forwards to a Fire method directly, or posts it to the UI
 * SynchronizationContext from Context when one exists. When the instrument reports a start, a
 * background thread polls elapsed and remaining time every 500 ms and raises progress updates.
 * Meanwhile a lock-guarded list records the wavelengths reached and publishes copies to the
 * measurement service. Initialize calls Release first, so re-initializing detaches the old
 * instrument's handlers before replacing it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.FF.Models;
using Ralsanex.Otdr.Instrument.SelfTest;
using static Ralsanex.Otdr.Instrument.SettingsValidator;
using AcquisitionCompletedEventArgs = Ralsanex.Olm.Instrument.AcquisitionCompletedEventArgs;
using Ralsanex.Otdr.Value;

using MeasurementTypeSelection = Ralsanex.Olm.Instrument.MeasurementTypeSelection;
using MeasurementTypeSelectionCollection = Ralsanex.Olm.Instrument.MeasurementTypeSelectionCollection;
using WavelengthSelection = Ralsanex.Olm.Instrument.WavelengthSelection;
using WavelengthSelectionCollection = Ralsanex.Olm.Instrument.WavelengthSelectionCollection;
using WavelengthInfo = Ralsanex.Otdr.Instrument.SettingsValidator.WavelengthInfo;
using State = Ralsanex.Kernos.Instrument.State;
using System.Threading;

namespace Ralsanex.Catalog.Olm
{
    public class OlmInstrumentService : IOlmInstrumentService, IDisposable, IInstrumentService
    {
        #region Class members

        /// <summary>
        /// ClientSponsor renews the remoting lease of each object registered with it; the
        /// Instrument7000 handler remover is registered in RegisterEvents and unregistered in
        /// UnregisterEvents.
        /// </summary>
        private readonly System.Runtime.Remoting.Lifetime.ClientSponsor clientSponsor = new ClientSponsor();

        private readonly IOpticalSwitchInstrumentService opticalSwitchInstrumentService;
        private readonly IOlmTestConfigurationService olmTestConfigSvc;
        private readonly IOlmMeasurementService olmMeasureSvc;
        private readonly IOlmAllowedSplittersService olmAllowedSplittersService;
        protected readonly IOlmTestParametersService olmTestParametersService;
        private IOlmIdentificationService olmIdentificationService;
        private IOlmOptionService olmOptionService;
        private readonly IOlmPreferencesService olmPreferencesService;
        private readonly IOlmStorageService olmStorageService;
        private readonly ChannelsManagerService channelsManagerService;
        /// <summary>
        /// Set by Initialize and cleared by Release; many members guard against null here, while
        /// others such as Stop, IsTunable and DoSelfTestConnectorLoss need Initialize to have run.
        /// </summary>
        private OlmInstrument instrument;
        /// <summary>
        /// Disposing a remover detaches the handlers it was created with; one remover serves the
        /// OLM instrument events, the other the Instrument7000 module events.
        /// </summary>
        private EventHandlerRemover olmInstrumentEventHandlerRemover;
        private EventHandlerRemover otdrInstrumentEventHandlerRemover;

        /// <summary>
        /// Replaced on every acquisition or SFP start; CleanUp aborts and joins the last one.
        /// </summary>
        private Thread acquisitionMonitoringThread;
        private bool disposed;
        /// <summary>
        /// Loop condition of both monitoring threads, written from the UI side and read on the
        /// polling thread; assigning it through AcquisitionInProgress also zeroes
        /// percentAcqCompleted.
        /// </summary>
        private bool acqInProgress;
        /// <summary>
        /// Highest percentage reported so far; the monitor raises an update only when a new value
        /// exceeds it, so reported progress never goes down within one run.
        /// </summary>
        private int percentAcqCompleted;
        /// <summary>
        /// Guards completedWavelengths and isInitializationCompleted, which are touched both from
        /// instrument callbacks and from the UI side.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Wavelengths the instrument has reported as current during the running acquisition,
        /// without repeats; only copies made by GetRange are handed to the measurement service.
        /// </summary>
        private readonly List<double> completedWavelengths = new List<double>();
        /// <summary>
        /// Stored by StartCalibration and read back by FireCalibrationCompleted, so the completion
        /// event can report the calibration type and diagnostic flag of the run that was started.
        /// </summary>
        private CalibrationType calibrationType;
        private bool failOnDiagnostic;
        /// <summary>
        /// Lazily filled cache behind MeasurementTypeSelections; no member resets it, so the first
        /// value computed stays for the life of this object.
        /// </summary>
        private MeasurementTypeSelectionCollection measurementTypeSelections;
        private bool isInitializationCompleted;
        private bool isSingleFiberBidirUsed;
        private Kernos.Optical.LocationsDirection singleFiberBidirSelectedDirection;
        private SelfTestConnectorLossReport selfTestConnectorLossReport;
        /// <summary>
        /// Last report built by DoSelfTestConnectorLoss, or null before the first call.
        /// </summary>
        public SelfTestConnectorLossReport SelfTestConnectorLossReport { get { return selfTestConnectorLossReport; } }

        /// <summary>
        /// Connector family used by DoSelfTestConnectorLoss; when null or empty, the module's
        /// default connector type applies.
        /// </summary>
        public string CurrentConnectorTypeForCheck { get; set; }

        /// <summary>
        /// When set, copied into each prepared or sequencer measurement before the instrument
        /// starts it.
        /// </summary>
        public ModuleInformation UnitB { get; set; }

        #endregion Class members

        #region Constructor and Destructor

        /// <summary>
        /// Resolves most collaborating services from the Context locator once; the option and
        /// identification services are resolved lazily on first use through their properties
        /// instead.
        /// </summary>
        public OlmInstrumentService()
        {
            olmTestConfigSvc = Context.Get<IOlmTestConfigurationService>();
            olmMeasureSvc = Context.Get<IOlmMeasurementService>();
            olmAllowedSplittersService = Context.Get<IOlmAllowedSplittersService>();
            olmTestParametersService = Context.Get<IOlmTestParametersService>();
            olmPreferencesService = Context.Get<IOlmPreferencesService>();
            olmStorageService = Context.Get<IOlmStorageService>();
            channelsManagerService = Context.Get<ChannelsManagerService>();
            opticalSwitchInstrumentService = Context.Get<IOpticalSwitchInstrumentService>();
        }

        #region Internal (yet public) functions

        /// <summary>
        /// Creates the instrument at the given address and hooks its events. Release runs first, so
        /// a second call detaches and disposes the previous instrument before the field is
        /// overwritten. If the new instrument is not in the Initializing state, initialization
        /// counts as done at once and InitializationCompleted is raised synchronously; otherwise
        /// instrument_InitializationCompleted sets the flag when the instrument reports it.
        /// </summary>
        public void Initialize(object address)
        {
            Release();
            
            instrument = new OlmInstrument(address, null, null);
            
            RegisterEvents();
            olmAllowedSplittersService.Initialize();
            if (instrument.State != State.Initializing)
            {
                IsInitializationCompleted = true;
                FireInitializationCompleted(this);
            }
        }

        /// <summary>
        /// Detaches handlers before disposing so no callback from the old instrument reaches this
        /// service; does nothing when no instrument is loaded.
        /// </summary>
        public void Release()
        {
            if (instrument != null)
            {
                UnregisterEvents();
                instrument.Dispose();
                instrument = null;
            }
        }

        /// <summary>
        /// Maps the first laser's connector type to "APC" or "UPC"; any other type, an absent
        /// manifest or a manifest with no lasers gives an empty string. Needs a loaded instrument.
        /// </summary>
        public string DefaultOtdrConnectorType
        {
            get
            {
                var connectorType = string.Empty;
                var moduleManifest = instrument.Instrument7000.OtdrModuleManifest;
                if (moduleManifest != null && moduleManifest.Lasers.Count > 0)
                {
                    switch (moduleManifest.Lasers[0].ConnectorType)
                    {
                        case Ralsanex.Otdr.ConnectorType.APC:
                        case Ralsanex.Otdr.ConnectorType.EUR_SC_APC:
                        case Ralsanex.Otdr.ConnectorType.SC_APC:
                            connectorType = "APC";
                            break;
                        case Ralsanex.Otdr.ConnectorType.UPC:
                        case Ralsanex.Otdr.ConnectorType.BI_UPC:
                        case Ralsanex.Otdr.ConnectorType.RTD_UPC:
                        case Ralsanex.Otdr.ConnectorType.UCS_SC_UPC:
                            connectorType = "UPC";
                            break;
                    }
                }
                return connectorType;
            }
        }

        /// <summary>
        /// Runs one connector-loss self-test at the given wavelength and returns a new report, also
        /// kept in SelfTestConnectorLossReport. waveLength must have a value, since .Value on an
        /// empty nullable throws InvalidOperationException. The connector type comes from
        /// CurrentConnectorTypeForCheck or the module default; only "UPC" in any letter case
        /// selects UPC, and everything else, including an empty default, selects APC. When
        /// RunSelfTests returns false, the returned report keeps its default values.
        /// </summary>
        public SelfTestConnectorLossReport DoSelfTestConnectorLoss(double? waveLength)
        {
            SelfTestReport.SaveReport(new SelfTestReport(), System.IO.Stream.Null);
            selfTestConnectorLossReport = new SelfTestConnectorLossReport();
            var selfTestObj = new OtdrSelfTest(instrument.Instrument7000,
                                               new[] { waveLength.Value },
                                               new[] { SelfTestName.ConnectorLoss });
            var connectorTypeValue = CurrentConnectorTypeForCheck;
            if (string.IsNullOrEmpty(connectorTypeValue))
            {
                connectorTypeValue = DefaultOtdrConnectorType;
            }
            if (string.Equals(connectorTypeValue, "UPC", StringComparison.OrdinalIgnoreCase))
            {
                selfTestObj.ConnectorType = Ralsanex.Otdr.ConnectorType.UPC;
            }
            else
            {
                selfTestObj.ConnectorType = Ralsanex.Otdr.ConnectorType.APC;
            }

            if (selfTestObj.RunSelfTests())
            {
                // Blocks the calling thread until the self-tests finish, so the report read next
                // is complete.
                selfTestObj.WaitSelfTestsComplete();
                var report = selfTestObj.Report;
                // The serialized report is kept as bytes on the result, independent of the
                // self-test object.
                using (var stream = new System.IO.MemoryStream())
                {
                    SelfTestReport.SaveReport(report, stream);
                    selfTestConnectorLossReport.SavedReport = stream.ToArray();
                }

                var data = report.Data;
                // An error does not stop the result from being read: the fields below are still
                // filled from the data after the error flags and message are set.
                if(report.Error != null)
                {
                    // Live fiber takes precedence: it is recognised whether
                    // LiveFiberDetectedException is the direct inner exception or the innermost
                    // base exception. The InvalidOperationException check runs only when it is
                    // not, and both cases keep the error message.
                    if(report.Error.OriginalException != null && (report.Error.OriginalException.InnerException is LiveFiberDetectedException || report.Error.OriginalException.GetBaseException() is LiveFiberDetectedException))
                    {
                        selfTestConnectorLossReport.LiveFiberDetected = true;
                    }
                    else if (report.Error.OriginalException is InvalidOperationException)
                    {
                        selfTestConnectorLossReport.InvalidOperationDetected = true;
                    }
                    selfTestConnectorLossReport.ErrorMessage = report.Error.Message;
                }
                // Assumes at least one data entry whose Results is ConnectorLossSelfTestResults;
                // First() throws on an empty sequence and the cast throws on any other result
                // type.
                var connectorLossResult = (ConnectorLossSelfTestResults)data.First().Results;
                selfTestConnectorLossReport.Loss = new Loss(connectorLossResult.Loss, connectorLossResult.LossAccuracy);
                // TestPerformance is converted to int before ConvertPerformanceToPercent turns it
                // into a star-rating percentage.
                selfTestConnectorLossReport.StarRatingPercentage = SelfTestBase.ConvertPerformanceToPercent((int)connectorLossResult.TestPerformance);
                selfTestConnectorLossReport.TestStatus = connectorLossResult.TestStatus;
                // FailStatus is true only for STATUS_CODE_FAIL; every other status code leaves it
                // false.
                selfTestConnectorLossReport.FailStatus = connectorLossResult.TestStatusCode == SelfTestStatusCode.STATUS_CODE_FAIL;
                selfTestConnectorLossReport.DiagnosticMessage = connectorLossResult.TestStatusCodeMessage;
                selfTestConnectorLossReport.Reflectance = new Reflectance(connectorLossResult.Reflectance, connectorLossResult.ReflectanceAccuracy);
                selfTestConnectorLossReport.Wavelength = data[0].Settings.Wavelength;
                selfTestConnectorLossReport.ReportDate = DateTime.Now;
            }

            return selfTestConnectorLossReport;
        }

        /// <summary>
        /// Sequence created by StartAcquisition; null before the first start and after
        /// CleanAcquisitionSequence.
        /// </summary>
        public AcquisitionSequence AcquisitionSequence { get; private set; }

        /// <summary>
        /// Reset to false whenever an acquisition or SFP run is started here, and set by
        /// FireLiveFiberDetected, including on the live-fiber COM error path in FireAsyncError.
        /// </summary>
        public bool IsLiveFiberDetected { get; private set; }

        /// <summary>
        /// Reads give null when no instrument is loaded; the setter needs a loaded instrument.
        /// </summary>
        public Kernos.Instrument.Configuration CurrentConfiguration
        {
            get
            {
                if (instrument == null)
                {
                    return null;
                }
                return instrument.CurrentConfiguration;
            }
            set
            {
                instrument.CurrentConfiguration = value;
            }
        }

        public bool IsMpoFodUsed
        {
            get { return OlmInstrument.IsMpoUsed; }
            set { OlmInstrument.IsMpoUsed = value; }
        }

        /// <summary>
        /// The setter raises SingleFiberBidirUsedChanged with null event arguments on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public bool IsSingleFiberBidirUsed
        {
            get { return isSingleFiberBidirUsed; }
            set
            {
                isSingleFiberBidirUsed = value;
                var used = SingleFiberBidirUsedChanged;
                if (used != null)
                {
                    used(this, null);
                }
            }
        }

        /// <summary>
        /// Same pattern: every assignment raises SingleFiberBidirDirectionChanged with null
        /// arguments.
        /// </summary>
        public Kernos.Optical.LocationsDirection SingleFiberBidirSelectedDirection
        {
            get { return singleFiberBidirSelectedDirection; }
            set
            {
                singleFiberBidirSelectedDirection = value;
                var changed = SingleFiberBidirDirectionChanged;
                if (changed != null)
                {
                    changed(this, null);
                }
            }
        }

        public Kernos.Instrument.Configuration DefaultConfiguration
        {
            get
            {
                if (instrument == null)
                {
                    return null;
                }
                return instrument.DefaultConfiguration;
            }
        }

        /// <summary>
        /// Reports State.Unknown instead of throwing when no instrument is loaded; FireStateChanged
        /// falls back to this value when it gets no event arguments.
        /// </summary>
        public State State
        {
            get
            {
                if (instrument == null)
                {
                    return State.Unknown;
                }
                return instrument.State;
            }
        }

        /// <summary>
        /// True only when the manifest's model name contains one of the three listed substrings;
        /// false when the instrument, the Instrument7000 or the manifest is missing.
        /// </summary>
        public bool IsModuleD
        {
            get { return instrument != null && instrument.Instrument7000 != null && instrument.Instrument7000.OtdrModuleManifest != null && (instrument.Instrument7000.OtdrModuleManifest.ModelName.Contains("730D-") || instrument.Instrument7000.OtdrModuleManifest.ModelName.Contains("720D-") || instrument.Instrument7000.OtdrModuleManifest.ModelName.Contains("715D-")); }
        }

        /// <summary>
        /// A D module with both live and dark single-mode wavelengths. Both lists come back empty
        /// when ValidateQuadOption fails, so this is then false.
        /// </summary>
        public bool IsSmPlusSmLiveOnly
        {
            get
            {
                return instrument != null && IsModuleD && LivePortWavelengths.Length > 0 && DarkPortWavelengths.Length > 0;
            }
        }

        /// <summary>
        /// True when either single-mode list is non-empty; unlike IsSmPlusSmLiveOnly, it does not
        /// require a D module.
        /// </summary>
        public bool HasSmOrSmLive
        {
            get
            {
                return instrument != null && (LivePortWavelengths.Length > 0 || DarkPortWavelengths.Length > 0);
            }
        }

        /// <summary>
        /// A D module whose only wavelengths are on the live port; any dark single-mode or
        /// multimode dark wavelength makes it false.
        /// </summary>
        public bool IsSmLiveOnly
        {
            get
            {
                return instrument != null && IsModuleD && LivePortWavelengths.Length > 0 && DarkPortWavelengths.Length == 0 && MMDarkPortWavelengths.Length == 0;
            }
        }

        /// <summary>
        /// Checks this service against the five listed models through IsModel.
        /// </summary>
        public bool IsUnbalancedSplittersTopologySupported
        {
            get
            {
                return this.IsModel(OlmInstrumentModelEnum.MODEL_730B, OlmInstrumentModelEnum.MODEL_730C, OlmInstrumentModelEnum.MODEL_730D, OlmInstrumentModelEnum.MODEL_730GV2, OlmInstrumentModelEnum.MODEL_735C);
            }
        }

        /// <summary>
        /// Starts a fresh acquisition sequence. The measurement clearing may be posted to the UI
        /// context, so it can run after this method returns. The previous sequence is unhooked and
        /// disposed first so its events no longer reach this service. The new one comes from the
        /// overridable factory method and is hooked before Start, so no event raised during Start
        /// is missed.
        /// </summary>
        public void StartAcquisition()
        {
            FireClearMeasurement();
            CleanAcquisitionSequence();

            AcquisitionSequence = CreateAcquisitionSequence();
            AcquisitionSequence.Started += AcquisitionSequence_Started;
            AcquisitionSequence.StepStarted += AcquisitionSequence_StepStarted;
            AcquisitionSequence.StepCompleted += AcquisitionSequence_StepCompleted;
            AcquisitionSequence.Completed += AcquisitionSequence_Completed;
            AcquisitionSequence.Message += AcquisitionSequence_Message;
            AcquisitionSequence.Start();
        }

        /// <summary>
        /// Virtual so a derived service can supply its own sequence; the base version lets
        /// AcquisitionSequenceFactory choose it from the test parameters.
        /// </summary>
        protected virtual Ralsanex.Catalog.Olm.AcquisitionSequence CreateAcquisitionSequence()
        {
            return AcquisitionSequenceFactory.Create(olmTestParametersService);
        }

        /// <summary>
        /// Prepares a measurement from the current test configuration and starts it on the
        /// instrument. The starting event is raised before the live-fiber flag is reset and source
        /// mode is disabled. The prepared copy, not the configuration itself, receives UnitB, the
        /// next identification and any optical switch data. If the instrument rejects the start,
        /// AcquisitionCompleted is raised as aborted so subscribers still get a completion, and the
        /// exception is rethrown with its stack intact.
        /// </summary>
        internal void InternalStartAcquisition()
        {
            FireAcquisitionStarting();
            IsLiveFiberDetected = false;
            this.instrument.Instrument7000.SourceModeEnabled = false;
            var testConfiguration = olmTestConfigSvc.CurrentConfiguration;
            olmMeasureSvc.MeasurementModified = false;
            var preparedTestConfiguration = olmTestParametersService.GetPreparedTestConfigurationForAcquisition(testConfiguration);

            if (UnitB != null)
            {
                preparedTestConfiguration.UnitB = UnitB;
            }

            OlmIdentificationService.ApplyNextIdentification(preparedTestConfiguration);
            // The benchmark key, metadata ID, wavelengths used and port label the run; the same
            // key is stopped in FireAcquisitionCompleted with the success flag.
            BenchmarkUtil.Start("OlmAcquisition", testConfiguration.MetaData.MetadataID, new WavelengthSelection(testConfiguration.MeasurementConfigAB.WavelengthsUsed).ToString(), olmTestParametersService.TestParameters.Port.ToString());
            try
            {
                // With the MPO switch option on, the switch description is appended. When the
                // stored calibration also has a switch, the first prepared switch takes its
                // measured loss and position. Without a switch description, nothing is added.
                if (olmTestParametersService.IsUseMpoSwitchChecked)
                {
                    var switchInformation = opticalSwitchInstrumentService.OpticalSwitchInformation;
                    if (switchInformation != null)
                    {
                        preparedTestConfiguration.OpticalSwitches.Add(switchInformation);
                        if (preparedTestConfiguration.OpticalSwitches.Count > 0 &&
                            olmTestParametersService.TestParameters.OlmCalibration != null &&
                            olmTestParametersService.TestParameters.OlmCalibration.OpticalSwitches != null &&
                            olmTestParametersService.TestParameters.OlmCalibration.OpticalSwitches.Count > 0)
                        {
                            preparedTestConfiguration.OpticalSwitches[0].MeasuredLoss =
                                olmTestParametersService.TestParameters.OlmCalibration.OpticalSwitches[0].
                                    MeasuredLoss;
                            preparedTestConfiguration.OpticalSwitches[0].MeasuredPosition =
                                olmTestParametersService.TestParameters.OlmCalibration.OpticalSwitches[0].
                                    MeasuredPosition;
                        }
                    }
                }

                // Progress does not start here: the instrument's AcquisitionStarted event, handled
                // by FireAcquisitionStarted, starts the monitoring thread.
                instrument.StartAcquisition(preparedTestConfiguration);
            }
            catch (Exception)
            {
                if (AcquisitionCompleted != null)
                {
                    AcquisitionCompleted(this, new AcqCompletedEventArgs(true));
                }
                throw;
            }
        }

        /// <summary>
        /// Sequencer variant of InternalStartAcquisition: the supplied measurement is started as
        /// given, with only UnitB applied and keepMeasurementResults passed through, and there is
        /// no preparation, identification or switch handling. The current configuration is read
        /// only for the benchmark labels. Start failures are reported the same way, by an aborted
        /// AcquisitionCompleted followed by a rethrow.
        /// </summary>
        internal void InternalStartSequencerAcquisition(OlmMeasurement olmMeasurement, bool keepMeasurementResults)
        {
            FireAcquisitionStarting();
            IsLiveFiberDetected = false;
            this.instrument.Instrument7000.SourceModeEnabled = false;

            if (UnitB != null)
            {
                olmMeasurement.UnitB = UnitB;
            }

            var testConfiguration = olmTestConfigSvc.CurrentConfiguration;
            olmMeasureSvc.MeasurementModified = false;
            BenchmarkUtil.Start("OlmAcquisition", testConfiguration.MetaData.MetadataID, new WavelengthSelection(testConfiguration.MeasurementConfigAB.WavelengthsUsed).ToString(), olmTestParametersService.TestParameters.Port.ToString());
            try
            {
                instrument.StartAcquisition(olmMeasurement, keepMeasurementResults);
            }
            catch (Exception)
            {
                if (AcquisitionCompleted != null)
                {
                    AcquisitionCompleted(this, new AcqCompletedEventArgs(true));
                }
                throw;
            }
        }

        /// <summary>
        /// Convenience overload with no previous calibration and no calibration data, which always
        /// takes the preparation branch.
        /// </summary>
        public void StartCalibration(CalibrationType newCalibrationType, bool newFailOnDiagnostic)
        {
            StartCalibration(newCalibrationType, newFailOnDiagnostic, null, null);
        }

        /// <summary>
        /// Without a previous calibration, a measurement is prepared for the requested type and
        /// given the next identification. The type and diagnostic flag are then saved for the
        /// completion event, and an MPO switch is added only if the prepared measurement has none
        /// yet. With a previous calibration, that object itself is reused, CopyTestFiberCalibration
        /// is called with its own TestFibers, and the saved type and flag keep their earlier
        /// values. On a start failure, CalibrationCompleted is raised as aborted with the saved
        /// values and no diagnostics, then the exception is rethrown.
        /// </summary>
        public void StartCalibration(CalibrationType newCalibrationType, bool newFailOnDiagnostic, OlmMeasurement previousCalibration, Ralsanex.Catalog.Olm.Models.OlmCalibration olmCalibration)
        {
            FireAcquisitionStarting();
            OlmMeasurement preparedTestConfiguration;
            if (previousCalibration == null)
            {
                var configuration = olmTestConfigSvc.CurrentConfiguration;
                preparedTestConfiguration = olmTestParametersService.GetPreparedTestConfigurationForCalibration(configuration, newCalibrationType, olmCalibration);
                OlmIdentificationService.ApplyNextIdentification(preparedTestConfiguration);

                calibrationType = newCalibrationType;
                failOnDiagnostic = newFailOnDiagnostic;

                if (olmTestParametersService.IsUseMpoSwitchChecked)
                {
                    var switchInformation = opticalSwitchInstrumentService.OpticalSwitchInformation;
                    if (switchInformation != null && preparedTestConfiguration.OpticalSwitches.Count == 0)
                    {
                        preparedTestConfiguration.OpticalSwitches.Add(switchInformation);
                    }
                }
            }
            else
            {
                preparedTestConfiguration = previousCalibration;
                preparedTestConfiguration.CopyTestFiberCalibration(preparedTestConfiguration.TestFibers);
            }

            try
            {
                instrument.Instrument7000.SourceModeEnabled = false;
                instrument.StartCalibration(preparedTestConfiguration, newCalibrationType);
            }
            catch
            {
                if (CalibrationCompleted != null)
                {
                    CalibrationCompleted(this, new CalibrationCompletedEventArgs(true, calibrationType, failOnDiagnostic, null, null));
                }
                throw;
            }
        }

        /// <summary>
        /// Same start-then-report pattern for the SFP recommendation run; a failure raises
        /// SfpRecommendationAcquisitionCompleted as aborted with no measurement before rethrowing.
        /// </summary>
        public void StartSfpRecommendationAcquisition()
        {
            FireAcquisitionStarting();
            IsLiveFiberDetected = false;
            this.instrument.Instrument7000.SourceModeEnabled = false;
            var configuration = olmTestConfigSvc.CurrentConfiguration;
            var preparedTestConfiguration = olmTestParametersService.GetPreparedTestConfigurationForSfpRecommendationAcquisition(configuration);
            try
            {
                instrument.StartSfpRecommendationAcquisition(preparedTestConfiguration);
            }
            catch
            {
                if (SfpRecommendationAcquisitionCompleted != null)
                {
                    SfpRecommendationAcquisitionCompleted(this, new SfpRecommendationAcquisitionCompletedEventArgs(true, null));
                }
                throw;
            }
        }

        /// <summary>
        /// Serial number, address and model name each fall back to an empty string when the
        /// instrument, Instrument7000 or manifest is absent; Address returns that string even
        /// though its type is object.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (instrument == null || instrument.Instrument7000 == null || instrument.Instrument7000.OtdrModuleManifest == null)
                {
                    return string.Empty;
                }
                return instrument.Instrument7000.OtdrModuleManifest.SerialNumber;
            }
        }

        public object Address
        {
            get
            {
                if (instrument == null || instrument.Instrument7000 == null || instrument.Instrument7000.OtdrModuleManifest == null)
                {
                    return string.Empty;
                }
                return instrument.Instrument7000.OtdrModuleManifest.Address;
            }
        }

        public string ModelName
        {
            get
            {
                if (instrument == null || instrument.Instrument7000 == null || instrument.Instrument7000.OtdrModuleManifest == null)
                {
                    return string.Empty;
                }
                return instrument.Instrument7000.OtdrModuleManifest.ModelName;
            }
        }

        /// <summary>
        /// Null when no instrument or Instrument7000 is loaded; UpdateModuleInfo turns a null into
        /// a default DateTime.
        /// </summary>
        public DateTime? CalibrationDate
        {
            get
            {
                if (instrument == null || instrument.Instrument7000 == null)
                {
                    return null;
                }
                return instrument.Instrument7000.CalibrationDate;
            }
        }

        public bool PowerMeterSupported
        {
            get
            {
                return instrument != null && instrument.Instrument7000 != null && instrument.Instrument7000.OtdrModuleManifest != null && instrument.Instrument7000.OtdrModuleManifest.PowerMeterPresent;
            }
        }

        /// <summary>
        /// Any model name containing "D-" or "C-" qualifies, which includes every model that
        /// IsModuleD matches.
        /// </summary>
        public bool RemoteConnectionSupported
        {
            get
            {
                return instrument != null && instrument.Instrument7000 != null && instrument.Instrument7000.OtdrModuleManifest != null && (instrument.Instrument7000.OtdrModuleManifest.ModelName.Contains("D-") || instrument.Instrument7000.OtdrModuleManifest.ModelName.Contains("C-"));
            }
        }

        /// <summary>
        /// Clears the in-progress flag first, which ends the monitoring loop at its next check and
        /// zeroes the percentage. It then stops the sequence and, only when the instrument is Busy,
        /// the instrument itself. Needs a loaded instrument. FireAsyncError also calls it for
        /// errors that are not live-fiber codes.
        /// </summary>
        public void Stop()
        {
            AcquisitionInProgress = false;

            if (AcquisitionSequence != null)
            {
                AcquisitionSequence.Stop();
            }
            if (instrument.State == State.Busy)
            {
                instrument.Stop();
            }
        }

        /// <summary>
        /// Runs on application close. Unhooks instrument events, ends the monitoring loop and, if a
        /// monitor thread exists, aborts it and waits for it, ignoring the three listed exceptions
        /// from Abort or Join. The thread reference is cleared, so a second call returns early.
        /// </summary>
        public void CleanUp()
        {
            UnregisterEvents();
            AcquisitionInProgress = false;
            if (acquisitionMonitoringThread == null)
            {
                return;
            }
            try
            {
                acquisitionMonitoringThread.Abort();
                acquisitionMonitoringThread.Join();
            }
            catch (ThreadInterruptedException)
            {
                // Ignore
            }
            catch (ThreadStateException)
            {
                // Ignore
            }
            catch (System.Security.SecurityException)
            {
                // Ignore
            }
            acquisitionMonitoringThread = null;
        }

        /// <summary>
        /// Single-mode dark port wavelengths; empty when no instrument is loaded or
        /// ValidateQuadOption fails. When any CWDM or M1310W option exists, the list comes from the
        /// first output port that is neither live-testing nor OM2 or OM3, filtered by
        /// GetFilteredOutputWavelengths and taken from its first WavelengthInfo. If no port
        /// qualifies, the instrument's own list is used.
        /// </summary>
        public double[] DarkPortWavelengths
        {
            get
            {
                if ((instrument == null) || (ValidateQuadOption() == false))
                {
                    return new double[0];
                }
                if ((OlmOptionService.CWDM18WOptionIsExist) || (OlmOptionService.CWDM10WOptionIsExist) || (OlmOptionService.CWDM8WOptionIsExist || (OlmOptionService.M1310WOptionIsExist)))
                {
                    foreach (OutputPortInfo outputPortInfo in instrument.Instrument7000.SettingsValidator.OutputPorts)
                    {
                        if ((!outputPortInfo.LiveFiberTesting) && (outputPortInfo.FiberCode != Kernos.Optical.FiberCode.Om2) && (outputPortInfo.FiberCode != Kernos.Optical.FiberCode.Om3))
                        {
                            return ((GetFilteredOutputWavelengths(outputPortInfo))[0]).Wavelengths;
                        }
                    }
                }
                return instrument.DarkPortWavelengths;
            }
        }

        /// <summary>
        /// Narrows each WavelengthInfo's list to what the active options allow and returns clones,
        /// so the validator's objects are left unchanged. If none of the four options exists, the
        /// list is returned as is. The first active CWDM option, checked as 18, then 10, then 8,
        /// sets how many wavelengths at the end of each list stay. M1310W also keeps earlier
        /// entries equal to 1.31e-06. When options exist but none is active, 8 is used.
        /// </summary>
        private IList<WavelengthInfo> GetFilteredOutputWavelengths(OutputPortInfo outputPortInfo)
        {
            if ((OlmOptionService.CWDM18WOptionIsExist == false) && (OlmOptionService.CWDM10WOptionIsExist == false) && (OlmOptionService.CWDM8WOptionIsExist == false) && (OlmOptionService.M1310WOptionIsExist == false))
            {
                return outputPortInfo.Wavelengths;
            }
            int cwdmSelection = 0;
            bool mbSelection = false;
            if ((OlmOptionService.CWDM18WOptionIsExist) && (OlmOptionService.CWDM18WOptionStatus))
            {
                cwdmSelection = 18;
            }
            else if ((OlmOptionService.CWDM10WOptionIsExist) && (OlmOptionService.CWDM10WOptionStatus))
            {
                cwdmSelection = 10;
            }
            else if ((OlmOptionService.CWDM8WOptionIsExist) && (OlmOptionService.CWDM8WOptionStatus))
            {
                cwdmSelection = 8;
            }
            if ((OlmOptionService.M1310WOptionIsExist) && (OlmOptionService.M1310WOptionStatus))
            {
                mbSelection = true;
            }
            if ((cwdmSelection <= 0) && (mbSelection == false))
            {
                cwdmSelection = 8;
            }

            List<WavelengthInfo> filteredOutputPortList = new List<WavelengthInfo>();
            foreach (WavelengthInfo wavelengthInfo in outputPortInfo.Wavelengths)
            {
                List<double> newSetWavelengths = new List<double>();
                for (int j = 0; (wavelengthInfo.Wavelengths != null) && (wavelengthInfo.Wavelengths.Length > j); j++)
                {
                    // Index j is kept when it lies in the last cwdmSelection positions: with 10
                    // wavelengths and a selection of 8, j from 2 to 9 passes. With only M1310W
                    // active the selection is 0, so no tail entry passes and only the matching
                    // entries below are kept. If the list is shorter than the selection, the
                    // threshold is negative and every entry is kept.
                    if (j >= (wavelengthInfo.Wavelengths.Count() - cwdmSelection))
                    {
                        newSetWavelengths.Add(wavelengthInfo.Wavelengths[j]);
                    }
                    else
                    {
                        if ((mbSelection) && (1.31e-06).DoubleCompare(wavelengthInfo.Wavelengths[j]))
                        {
                            newSetWavelengths.Add(wavelengthInfo.Wavelengths[j]);
                        }
                    }
                }
                WavelengthInfo clonedWavelengthInfo = (WavelengthInfo)wavelengthInfo.Clone();
                clonedWavelengthInfo.Wavelengths = newSetWavelengths.ToArray();
                filteredOutputPortList.Add(clonedWavelengthInfo);
            }
            return filteredOutputPortList;
        }

        /// <summary>
        /// The dark and dark-plus-live selections are empty when ValidateQuadOption fails or no
        /// instrument is loaded; the quad check runs first and reads MMDarkPortWavelengths, which
        /// handles a missing instrument itself.
        /// </summary>
        public WavelengthSelectionCollection DarkPortWavelengthsSelections
        {
            get
            {
                if (ValidateQuadOption() == false)
                {
                    return new WavelengthSelectionCollection();
                }
                if (instrument == null)
                {
                    return new WavelengthSelectionCollection();
                }
                return instrument.DarkPortWavelengthsSelections;
            }
        }

        public WavelengthSelectionCollection DarkPlusLivePortWavelengthsSelections
        {
            get
            {
                if (ValidateQuadOption() == false)
                {
                    return new WavelengthSelectionCollection();
                }
                if (instrument == null)
                {
                    return new WavelengthSelectionCollection();
                }
                return instrument.DarkPlusLivePortWavelengthsSelections;
            }
        }

        /// <summary>
        /// Multimode lists skip the quad option check, because that check is itself computed from
        /// them.
        /// </summary>
        public double[] MMDarkPortWavelengths
        {
            get
            {
                if (instrument == null)
                {
                    return new double[0];
                }
                return instrument.MmDarkPortWavelengths;
            }
        }

        public WavelengthSelectionCollection MMDarkPortWavelengthsSelections
        {
            get
            {
                if (instrument == null)
                {
                    return new WavelengthSelectionCollection();
                }
                return instrument.MmDarkPortWavelengthsSelections;
            }
        }

        /// <summary>
        /// Live port list, empty under the same conditions as the dark port selections.
        /// </summary>
        public double[] LivePortWavelengths
        {
            get
            {
                if (ValidateQuadOption() == false)
                {
                    return new double[0];
                }
                if (instrument == null)
                {
                    return new double[0];
                }
                return instrument.LivePortWavelengths;
            }
        }

        public WavelengthSelectionCollection LivePortWavelengthsSelections
        {
            get
            {
                if (ValidateQuadOption() == false)
                {
                    return new WavelengthSelectionCollection();
                }
                if (instrument == null)
                {
                    return new WavelengthSelectionCollection();
                }
                return instrument.LivePortWavelengthsSelections;
            }
        }

        /// <summary>
        /// A null or empty measurement type gives the union of all port wavelengths; otherwise only
        /// wavelengths listed by matching measurement types count.
        /// </summary>
        public List<double> SupportedWavelengths(string measurementType)
        {
            if (string.IsNullOrEmpty(measurementType))
            {
                return DefaultSupportedWavelengths;
            }

            return GetSupportedWavelengthsForSelectedMeasurementType(measurementType);
        }

        /// <summary>
        /// Merges multimode dark, live and dark port wavelengths into one ascending list.
        /// SortedList.Add throws ArgumentException on a duplicate key, so this relies on the three
        /// lists sharing no wavelength.
        /// </summary>
        public List<double> DefaultSupportedWavelengths
        {
            get
            {
                SortedList<double, double> sortedSupportedWavelengths = new SortedList<double, double>();
                foreach (double wavelength in MMDarkPortWavelengths)
                {
                    sortedSupportedWavelengths.Add(wavelength, wavelength);
                }
                foreach (double wavelength in LivePortWavelengths)
                {
                    sortedSupportedWavelengths.Add(wavelength, wavelength);
                }
                foreach (double wavelength in DarkPortWavelengths)
                {
                    sortedSupportedWavelengths.Add(wavelength, wavelength);
                }
                return new List<double>(sortedSupportedWavelengths.Values);
            }
        }

        /// <summary>
        /// Returns null unless an instrument is loaded and the module is tunable or channel based.
        /// Only the first WavelengthInfo of the first output port, after option filtering, is
        /// described, with its channel list built by ChannelsManagerService. Channels count as used
        /// when the laser is tunable or has at least one discrete wavelength.
        /// </summary>
        public Ralsanex.Catalog.Otdr.Models.Instrument.WavelengthInfo GetAvailableWavelengthsWithChannels()
        {
            Ralsanex.Catalog.Otdr.Models.Instrument.WavelengthInfo availableWavelengths = null;
            if (instrument != null && IsChannelUsed)
            {
                var firstWavelengthInfo = GetFilteredOutputWavelengths(instrument.Instrument7000.SettingsValidator.OutputPorts.First()).First();
                availableWavelengths = new Ralsanex.Catalog.Otdr.Models.Instrument.WavelengthInfo(firstWavelengthInfo.Wavelength, firstWavelengthInfo.FiberCode, ChannelsManagerService.BuildPossibleChannelsList(firstWavelengthInfo));
                availableWavelengths.IsTunable = firstWavelengthInfo.IsTunable;
                availableWavelengths.IsChannelUsed = firstWavelengthInfo.IsTunable || (firstWavelengthInfo.Wavelengths != null && firstWavelengthInfo.Wavelengths.Count() > 0);
                availableWavelengths.UpdateIfFrequencyMustBeShown();
                availableWavelengths.TunableResolution = firstWavelengthInfo.Resolution;
            }

            return availableWavelengths;
        }

        /// <summary>
        /// Built on first read from the instrument, or as an empty collection when none is loaded,
        /// and kept afterwards. Without any single-mode wavelength, the two named measurement types
        /// are removed; Find returns null when a name is absent, and the checks allow for that.
        /// </summary>
        public MeasurementTypeSelectionCollection MeasurementTypeSelections
        {
            get
            {
                if (measurementTypeSelections == null)
                {
                    measurementTypeSelections = instrument != null ? instrument.MeasurementTypeSelections : new MeasurementTypeSelectionCollection();
                    if (!AtLeastOneSM)
                    {
                        MeasurementTypeSelection mtsClose = measurementTypeSelections.Find("Short Link Close Events");
                        if (mtsClose != null)
                        {
                            measurementTypeSelections.Remove(mtsClose);
                        }
                        MeasurementTypeSelection mtsMedium = measurementTypeSelections.Find("Fast Medium Range");
                        if (mtsMedium != null)
                        {
                            measurementTypeSelections.Remove(mtsMedium);
                        }
                    }
                }
                return measurementTypeSelections;
            }
        }

        /// <summary>
        /// Collects every wavelength from all four port selection groups of each measurement type
        /// matching the name, in ascending order. ContainsKey skips a wavelength already listed by
        /// another group or type. No match gives an empty list.
        /// </summary>
        private List<double> GetSupportedWavelengthsForSelectedMeasurementType(string measurementType)
        {
            SortedList<double, double> sortedSupportedWavelengths = new SortedList<double, double>();

            foreach (MeasurementTypeSelection measurementTypeSelection in MeasurementTypeSelections)
            {
                if (measurementTypeSelection.IsMeasurementType(measurementType))
                {
                    foreach (WavelengthSelection wavelengthSelection in measurementTypeSelection.MmDarkPortWavelengthSelections)
                    {
                        foreach (double wavelength in wavelengthSelection.Wavelengths)
                        {
                            if (!sortedSupportedWavelengths.ContainsKey(wavelength))
                            {
                                sortedSupportedWavelengths.Add(wavelength, wavelength);
                            }
                        }
                    }
                    foreach (WavelengthSelection wavelengthSelection in measurementTypeSelection.LivePortWavelengthSelections)
                    {
                        foreach (double wavelength in wavelengthSelection.Wavelengths)
                        {
                            if (!sortedSupportedWavelengths.ContainsKey(wavelength))
                            {
                                sortedSupportedWavelengths.Add(wavelength, wavelength);
                            }
                        }
                    }
                    foreach (WavelengthSelection wavelengthSelection in measurementTypeSelection.DarkPortWavelengthSelections)
                    {
                        foreach (double wavelength in wavelengthSelection.Wavelengths)
                        {
                            if (!sortedSupportedWavelengths.ContainsKey(wavelength))
                            {
                                sortedSupportedWavelengths.Add(wavelength, wavelength);
                            }
                        }
                    }
                    foreach (WavelengthSelection wavelengthSelection in measurementTypeSelection.DarkPlusLivePortWavelengthSelections)
                    {
                        foreach (double wavelength in wavelengthSelection.Wavelengths)
                        {
                            if (!sortedSupportedWavelengths.ContainsKey(wavelength))
                            {
                                sortedSupportedWavelengths.Add(wavelength, wavelength);
                            }
                        }
                    }
                }
            }
            return new List<double>(sortedSupportedWavelengths.Values);
        }

        /// <summary>
        /// Uses the filtered MeasurementTypeSelections, so types removed for lack of single-mode
        /// wavelengths report as unavailable.
        /// </summary>
        public bool IsMeasurementTypeAvailable(string measurementType)
        {
            return (MeasurementTypeSelections.Find(measurementType) != null);
        }

        /// <summary>
        /// An unknown measurement type counts as supporting splitters.
        /// </summary>
        public bool IsSplitterSupportedInMeasurementType(string measurementType)
        {
            MeasurementTypeSelection measurementTypeSelection = MeasurementTypeSelections.Find(measurementType);
            return (measurementTypeSelection == null || measurementTypeSelection.SplittersSupported);
        }

        /// <summary>
        /// Guarantees at least one measure exists, then fills the instrument's module information
        /// into the first one.
        /// </summary>
        public void AddInstrumentInformationInOlmData(OlmData olmData)
        {
            if (olmData.OlmMeasures.Count == 0)
            {
                olmData.OlmMeasures.Add(new OlmMeasurement());
            }
            UpdateModuleInfo(olmData.OlmMeasures[0]);
        }

        /// <summary>
        /// Fills UnitA from the module manifest only when it is still empty, so existing unit data
        /// is kept. A null measure is ignored. A missing calibration date becomes new DateTime(),
        /// that is DateTime.MinValue. Needs a loaded instrument with a manifest when UnitA is
        /// empty.
        /// </summary>
        private void UpdateModuleInfo(Kernos.Optical.Measure olmMeasurement)
        {
            if (olmMeasurement == null)
            {
                return;
            }
            if (olmMeasurement.UnitA == null)
            {
                olmMeasurement.UnitA = new Module7000DInformation { ModelName = instrument.Instrument7000.OtdrModuleManifest.ModelName, SerialNumber = instrument.Instrument7000.OtdrModuleManifest.SerialNumber, LastCalibrationDate = CalibrationDate ?? new DateTime() };
            }
        }

        public OlmInstrument OlmInstrument
        {
            get { return instrument; }
        }

        /// <summary>
        /// The loop fiber setting decides which kind of measurement is used to query limits. Each
        /// read builds a new clone and asks the instrument again, and the limit properties below
        /// read it repeatedly.
        /// </summary>
        public TestCordLengthLimitsCollection TestCordLengthLimitsCollection
        {
            get
            {
                if (olmTestParametersService.IsBidirLoopFiberChecked == false)
                {
                    return GetTestCordLengthLimitsCollectionForOlmMeasurement();
                }
                return GetTestCordLengthLimitsCollectionForOlmBidirMeasurement();
            }
        }

        /// <summary>
        /// First entry of the collection, or null when the collection is null or empty.
        /// </summary>
        public TestCordLengthLimits TestCordLengthLimits
        {
            get
            {
                return (TestCordLengthLimitsCollection == null || TestCordLengthLimitsCollection.Count == 0) ? null : TestCordLengthLimitsCollection[0];
            }
        }

        /// <summary>
        /// Each limit falls back to 0 when no limits are available.
        /// </summary>
        public double MinimumLaunchLimit
        {
            get
            {
                return TestCordLengthLimits != null ? TestCordLengthLimits.MinimumLaunch : 0;
            }
        }

        public double MaximumLaunchLimit
        {
            get
            {
                return TestCordLengthLimits != null ? TestCordLengthLimits.MaximumLaunch : 0;
            }
        }

        public double MinimumLoopLimit
        {
            get
            {
                return TestCordLengthLimits != null ? TestCordLengthLimits.MinimumLoop : 0;
            }
        }

        public double MaximumLoopLimit
        {
            get
            {
                return TestCordLengthLimits != null ? TestCordLengthLimits.MaximumLoop : 0;
            }
        }

        public double MinimumReceiveLimit
        {
            get
            {
                return TestCordLengthLimits != null ? TestCordLengthLimits.MinimumReceive : 0;
            }
        }

        public double MaximumReceiveLimit
        {
            get
            {
                return TestCordLengthLimits != null ? TestCordLengthLimits.MaximumReceive : 0;
            }
        }

        /// <summary>
        /// Clones the first measure of the current configuration so the probe leaves the stored
        /// configuration unchanged. It gives the clone a placeholder fiber code matching the port
        /// and takes the loop length from the selected loop fiber, or NaN when neither the fiber
        /// nor the loop indicator is active. Returns null when there is no configuration or no
        /// instrument.
        /// </summary>
        TestCordLengthLimitsCollection GetTestCordLengthLimitsCollectionForOlmMeasurement()
        {
            OlmMeasurement measurement = null;
            if (olmTestConfigSvc.CurrentConfiguration != null)
            {
                measurement = (OlmMeasurement)olmTestConfigSvc.CurrentConfiguration.OlmData.OlmMeasures[0].Clone();
                measurement.FiberInformation = new Kernos.Optical.FiberInformation() { Code = GetDummyFiberCode() };
                measurement.LoopLength = olmTestParametersService.TestParameters.SelectedLoopTestFiber.FiberEnabled || olmTestParametersService.TestParameters.IsLoopFiberIndicatorActivated ? olmTestParametersService.TestParameters.SelectedLoopTestFiber.FiberLength : Double.NaN;
            }
            if (instrument == null || measurement == null)
            {
                return null;
            }
            return instrument.GetTestCordLengthLimitsCollection(measurement);
        }

        /// <summary>
        /// Bidirectional counterpart. The same clone is passed for both directions, and the nested
        /// initializer sets properties on the existing MeasurementAB object. The BA direction then
        /// takes the same loop length and its own placeholder fiber information. Returns null when
        /// no instrument is loaded.
        /// </summary>
        TestCordLengthLimitsCollection GetTestCordLengthLimitsCollectionForOlmBidirMeasurement()
        {
            OlmMeasurement measurement = (OlmMeasurement)olmTestConfigSvc.CurrentConfiguration.OlmData.OlmMeasures[0].Clone();
            OlmBidirectionalMeasurement bidirMeasurement = (OlmBidirectionalMeasurement)new OlmBidirectionalMeasurement(measurement, measurement)
            {
                FiberInformation = new Kernos.Optical.FiberInformation() { Code = GetDummyFiberCode() },
                MeasurementAB =
                {
                    FiberInformation = new Kernos.Optical.FiberInformation() { Code = GetDummyFiberCode() },
                    LoopLength = olmTestParametersService.TestParameters.SelectedLoopTestFiber.FiberEnabled || olmTestParametersService.TestParameters.IsLoopFiberIndicatorActivated ? olmTestParametersService.TestParameters.SelectedLoopTestFiber.FiberLength : Double.NaN
                }
            };
            bidirMeasurement.MeasurementBA.LoopLength = bidirMeasurement.MeasurementAB.LoopLength;
            bidirMeasurement.MeasurementBA.FiberInformation = new Kernos.Optical.FiberInformation() { Code = GetDummyFiberCode() };
            if (instrument == null)
            {
                return null;
            }
            return instrument.GetTestCordLengthLimitsCollection(bidirMeasurement);
        }

        /// <summary>
        /// Single-mode for every port other than MM, OM2 for MM.
        /// </summary>
        Kernos.Optical.FiberCode GetDummyFiberCode()
        {
            if (olmTestParametersService.TestParameters.Port != Port.MM)
            {
                return Kernos.Optical.FiberCode.SingleMode;
            }
            return Kernos.Optical.FiberCode.Om2;
        }

        #endregion Internal

        #endregion Constructor and Destructor

        #region Firing events

        /// <summary>
        /// Each Fire method copies the delegate to a local before the null check, so an unsubscribe
        /// on another thread between check and call cannot cause a null invocation.
        /// </summary>
        private void FireInitializationCompleted(object sender)
        {
            var initializationCompletedCopy = InitializationCompleted;
            if (initializationCompletedCopy != null)
            {
                initializationCompletedCopy(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Public; sets the flag before notifying, so handlers already see IsLiveFiberDetected as
        /// true.
        /// </summary>
        public void FireLiveFiberDetected(object sender)
        {
            IsLiveFiberDetected = true;
            var liveFiberDetectedCopy = LiveFiberDetected;
            if (liveFiberDetectedCopy != null)
            {
                liveFiberDetectedCopy(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// With null arguments, as from FireAcquisitionStarting, the current State property is
        /// reported instead.
        /// </summary>
        private void FireStateChanged(object sender, Ralsanex.Kernos.Instrument.StateChangedEventArgs e)
        {
            var stateCopy = StateChanged;
            if (stateCopy != null)
            {
                stateCopy(sender, new StateChangedEventArgs(e != null ? e.State : State));
            }
        }

        private void FireConnected(object sender, EventArgs e)
        {
            var connectedCopy = ModuleConnected;
            if (connectedCopy != null)
            {
                connectedCopy(sender, e);
            }
        }

        private void FireDisconnected(object sender, EventArgs e)
        {
            var disconnectedCopy = ModuleDisconnected;
            if (disconnectedCopy != null)
            {
                disconnectedCopy(sender, e);
            }
        }

        /// <summary>
        /// An acquisition still running when the module disappears is stopped on the instrument
        /// before listeners are told. This service's own Stop is not called, so
        /// AcquisitionInProgress is not cleared here.
        /// </summary>
        private void FireModuleNotPresent(object sender, EventArgs e)
        {
            if (acqInProgress)
            {
                if (instrument != null)
                {
                    instrument.Stop();
                }
            }
            var moduleNotPresentCopy = ModuleNotPresent;
            if (moduleNotPresentCopy != null)
            {
                moduleNotPresentCopy(sender, e);
            }
        }
        /// <summary>
        /// Same handling when the module changes.
        /// </summary>
        private void FireModuleChanged(object sender, EventArgs e)
        {
            if (acqInProgress)
            {
                if (instrument != null)
                {
                    instrument.Stop();
                }
            }
            var moduleChangedCopy = ModuleChanged;
            if (moduleChangedCopy != null)
            {
                moduleChangedCopy(sender, e);
            }
        }

        private void FireDisposed(object sender, EventArgs e)
        {
            var instrumentDisposedCopy = InstrumentDisposed;
            if (instrumentDisposedCopy != null)
            {
                instrumentDisposedCopy(sender, e);
            }
        }

        private void FireCalibrationStarted(object sender, EventArgs e)
        {
            var calibrationStarted = CalibrationStarted;
            if (calibrationStarted != null)
            {
                calibrationStarted(sender, e);
            }
        }

        /// <summary>
        /// Nothing is built when no one subscribes. The event carries the saved calibration type
        /// and diagnostic flag, plus the instrument's diagnostics and calibration measurement as
        /// read at completion time.
        /// </summary>
        private void FireCalibrationCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            var calibrationCompleted = CalibrationCompleted;
            if (calibrationCompleted == null)
            {
                return;
            }
            calibrationCompleted(sender, new CalibrationCompletedEventArgs(e.Aborted, calibrationType, failOnDiagnostic, instrument.CalibrationDiagnostics, instrument.CalibrationMeasurement));
        }

        /// <summary>
        /// SFP counterpart of FireAcquisitionStarted: resets the recorded wavelengths, marks the
        /// run in progress, clears the forced save-as flag, and starts a monitor thread that
        /// reports through FireSfpRecommendationAcquisitionUpdated.
        /// </summary>
        private void FireSfpRecommendationAcquisitionStarted(object sender, EventArgs e)
        {
            lock (syncRoot)
            {
                completedWavelengths.Clear();
                // GetRange returns a new list, so the measurement service gets a snapshot rather
                // than the locked list itself; here the snapshot is empty.
                olmMeasureSvc.InstrumentCompletedWavelengths = completedWavelengths.GetRange(0, completedWavelengths.Count);
            }
            AcquisitionInProgress = true;
            olmStorageService.ForceSaveAs = false;
            acquisitionMonitoringThread = new Thread(SfpRecommendationAcquisitionMonitoring);
            acquisitionMonitoringThread.Start();

            var sfpRecommendationAcquisitionStarted = SfpRecommendationAcquisitionStarted;
            if (sfpRecommendationAcquisitionStarted != null)
            {
                sfpRecommendationAcquisitionStarted(sender, e);
            }
        }

        /// <summary>
        /// Records the instrument's current wavelength once. The published list leaves out the
        /// entry just added: with 1310 and 1550 recorded and 1625 arriving, the service receives
        /// 1310 and 1550. The update also carries the percentage, whether the trace is live, the
        /// channel name, whether the sequence is MPO independent, and the MPO port in use.
        /// </summary>
        private void FireSfpRecommendationAcquisitionUpdated()
        {
            double currentWav = instrument.CurrentWavelength;
            lock (syncRoot)
            {
                if (!completedWavelengths.ToArray().ContainsDouble(currentWav))
                {
                    completedWavelengths.Add(currentWav);
                    olmMeasureSvc.InstrumentCompletedWavelengths = completedWavelengths.GetRange(0, completedWavelengths.Count - 1);
                }
            }
            var sfpRecommendationAcquisitionUpdated = SfpRecommendationAcquisitionUpdated;
            if (sfpRecommendationAcquisitionUpdated != null)
            {
                // The port number is the selected MPO fiber for the current 1-based step plus one,
                // or 0 outside a valid step: at step 2 with selection [4, 7] it is 8.
                sfpRecommendationAcquisitionUpdated(this, new AcqUpdatedEventArgs(percentAcqCompleted, currentWav, instrument.SfpRecommendationMeasurement.OtdrTraceType == OtdrTraceType.Live, instrument.SfpRecommendationMeasurement.ChannelName, AcquisitionSequence is MpoIndependantAcquisitionSequence, AcquisitionSequence != null && AcquisitionSequence.CurrentStepNumber > 0 && AcquisitionSequence.CurrentStepNumber <= olmTestParametersService.TestParameters.MpoMultiFiberPortsSelection.Length ? olmTestParametersService.TestParameters.MpoMultiFiberPortsSelection[AcquisitionSequence.CurrentStepNumber - 1] + 1 : 0));
            }
        }

        /// <summary>
        /// Publishes every recorded wavelength, including the last one, then ends the monitor loop
        /// before notifying.
        /// </summary>
        private void FireSfpRecommendationAcquisitionCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            lock (syncRoot)
            {
                olmMeasureSvc.InstrumentCompletedWavelengths = completedWavelengths.GetRange(0, completedWavelengths.Count);
            }
            AcquisitionInProgress = false;
            var sfpRecommendationAcquisitionCompletedCopy = SfpRecommendationAcquisitionCompleted;
            if (sfpRecommendationAcquisitionCompletedCopy == null)
            {
                return;
            }
            sfpRecommendationAcquisitionCompletedCopy(sender, new SfpRecommendationAcquisitionCompletedEventArgs(e.Aborted, instrument.SfpRecommendationMeasurement));
        }

        /// <summary>
        /// COM errors with one of the four listed codes are reported as live fiber and go no
        /// further, with no Stop and no AsyncError. Any other error first stops the sequence and
        /// instrument, then is forwarded wrapped in the unqualified AsyncErrorEventArgs type.
        /// </summary>
        private void FireAsyncError(object sender, Ralsanex.Kernos.AsyncErrorEventArgs e)
        {
            var comException = e.Error.InnerException as System.Runtime.InteropServices.COMException;
            if (comException != null)
            {
                switch (comException.ErrorCode)
                {
                    case unchecked((int)0xC0047012):
                    case unchecked((int)0xC0047014):
                    case unchecked((int)0xC0047015):
                    case unchecked((int)0xC004702A):
                        FireLiveFiberDetected(sender);
                        return;
                }
            }

            Stop();
            var asyncErrorCopy = AsyncError;
            if (asyncErrorCopy != null)
            {
                asyncErrorCopy(sender, new AsyncErrorEventArgs(e.Error));
            }
        }

        /// <summary>
        /// Runs when the instrument reports the start. The recorded wavelengths are reset and
        /// published empty, and the run is marked in progress, which also zeroes the percentage. A
        /// new monitor thread starts polling before subscribers hear of the start.
        /// </summary>
        private void FireAcquisitionStarted(object sender, EventArgs e)
        {
            lock (syncRoot)
            {
                completedWavelengths.Clear();
                olmMeasureSvc.InstrumentCompletedWavelengths = completedWavelengths.GetRange(0, completedWavelengths.Count);
            }
            AcquisitionInProgress = true;
            olmStorageService.ForceSaveAs = false;
            acquisitionMonitoringThread = new Thread(AcquisitionMonitoring);
            acquisitionMonitoringThread.Start();

            var acquisitionStarted = AcquisitionStarted;
            if (acquisitionStarted != null)
            {
                acquisitionStarted(sender, e);
            }
        }

        /// <summary>
        /// Raised synchronously on the caller's thread. StateChanged follows only when someone
        /// listens to AcquisitionStarting, and it is posted to the UI context when one exists.
        /// </summary>
        private void FireAcquisitionStarting()
        {
            var acquisitionStarting = AcquisitionStarting;
            if (acquisitionStarting != null)
            {
                acquisitionStarting(this, EventArgs.Empty);
                if (CurrentSynchronizationContext == null)
                {
                    FireStateChanged(this, null);
                }
                else
                {
                    CurrentSynchronizationContext.Post(state => FireStateChanged(this, null), this);
                }
            }
        }

        private void FireAcquisitionReady(object sender, EventArgs e)
        {
            var acquisitionReadyCopy = AcquisitionReady;
            if (acquisitionReadyCopy != null)
            {
                acquisitionReadyCopy(sender, e);
            }
        }

        /// <summary>
        /// Raises AcquisitionCompleted directly. Unlike FireAcquisitionCompleted, it does not
        /// publish wavelengths, fill unit data, stop the benchmark or clear AcquisitionInProgress.
        /// </summary>
        public void OnRemoteBidirAcquisitionCompleted(bool aborted)
        {

            if (AcquisitionCompleted != null)
            {
                AcquisitionCompleted(this, new AcqCompletedEventArgs(aborted));
            }

        }

        /// <summary>
        /// Publishes the full wavelength list and adds module information to the instrument's
        /// measurement if missing. It then clears the in-progress flag so the monitor loop ends,
        /// and closes the benchmark with "True" for a run that was not aborted and "False"
        /// otherwise.
        /// </summary>
        private void FireAcquisitionCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            lock (syncRoot)
            {
                olmMeasureSvc.InstrumentCompletedWavelengths = completedWavelengths.GetRange(0, completedWavelengths.Count);
            }
            UpdateModuleInfo(instrument.Measurement);
            AcquisitionInProgress = false;
            BenchmarkUtil.Stop("OlmAcquisition", (!e.Aborted).ToString(CultureInfo.InvariantCulture));
            var completedCopy = AcquisitionCompleted;
            if (completedCopy != null)
            {
                completedCopy(sender, new AcqCompletedEventArgs(e.Aborted));
            }
        }

        private void FireAcquisitionSequenceStarted(object sender, EventArgs e)
        {
            var started = AcquisitionSequenceStarted;
            if (started != null)
            {
                started(sender, e);
            }
        }

        private void FireAcquisitionSequenceStepStarted(object sender, SequenceStepStartedEventArgs e)
        {
            var stepStarted = AcquisitionSequenceStepStarted;
            if (stepStarted != null)
            {
                stepStarted(sender, e);
            }
        }

        private void FireAcquisitionSequenceCleaned(object sender, EventArgs e)
        {
            var cleaned = AcquisitionSequenceCleaned;
            if (cleaned != null)
            {
                cleaned(sender, e);
            }
        }

        private void FireAcquisitionSequenceStepCompleted(object sender, AcqCompletedEventArgs e)
        {
            var stepCompleted = AcquisitionSequenceStepCompleted;
            if (stepCompleted != null)
            {
                stepCompleted(sender, e);
            }
        }

        private void FireAcquisitionSequenceCompleted(object sender, AcqCompletedEventArgs e)
        {
            var completed = AcquisitionSequenceCompleted;
            if (completed != null)
            {
                completed(sender, e);
            }
        }

        private void FireMessage(object sender, OlmMessageEventArgs e)
        {
            var messageCopy = Message;
            if (messageCopy != null)
            {
                messageCopy(sender, e);
            }
        }

        /// <summary>
        /// Same bookkeeping as FireSfpRecommendationAcquisitionUpdated, but reads the trace type
        /// and channel from the regular measurement and raises AcquisitionUpdated.
        /// </summary>
        private void FireAcquisitionUpdated()
        {
            double currentWav = instrument.CurrentWavelength;
            lock (syncRoot)
            {
                if (!completedWavelengths.ToArray().ContainsDouble(currentWav))
                {
                    completedWavelengths.Add(currentWav);
                    olmMeasureSvc.InstrumentCompletedWavelengths = completedWavelengths.GetRange(0, completedWavelengths.Count - 1);
                }
            }
            var acquisitionUpdatedCopy = AcquisitionUpdated;
            if (acquisitionUpdatedCopy != null)
            {
                acquisitionUpdatedCopy(this, new AcqUpdatedEventArgs(percentAcqCompleted, currentWav, instrument.Measurement.OtdrTraceType == OtdrTraceType.Live, instrument.Measurement.ChannelName, AcquisitionSequence is MpoIndependantAcquisitionSequence, AcquisitionSequence != null && AcquisitionSequence.CurrentStepNumber > 0 && AcquisitionSequence.CurrentStepNumber <= olmTestParametersService.TestParameters.MpoMultiFiberPortsSelection.Length ? olmTestParametersService.TestParameters.MpoMultiFiberPortsSelection[AcquisitionSequence.CurrentStepNumber - 1] + 1 : 0));
            }
        }

        /// <summary>
        /// Null when no UI context is set; every marshalling handler then calls its Fire method
        /// inline on the calling thread.
        /// </summary>
        private System.Threading.SynchronizationContext CurrentSynchronizationContext
        {
            get { return Context.UISyncContext; }
        }

        #endregion Firing events

        #region Events

        #region Public

        /// <summary>
        /// Raised on instrument completion, on a failed start, and from
        /// OnRemoteBidirAcquisitionCompleted.
        /// </summary>
        public event EventHandler<AcqCompletedEventArgs> AcquisitionCompleted;
        public event EventHandler<AcqCompletedEventArgs> AcquisitionSequenceStepCompleted;
        public event EventHandler<AcqCompletedEventArgs> AcquisitionSequenceCompleted;
        public event EventHandler AcquisitionReady;
        public event EventHandler<EventArgs> AcquisitionStarting;
        public event EventHandler AcquisitionStarted;
        public event EventHandler AcquisitionSequenceStarted;
        public event EventHandler<SequenceStepStartedEventArgs> AcquisitionSequenceStepStarted;
        public event EventHandler AcquisitionSequenceCleaned;
        public event EventHandler<AcqUpdatedEventArgs> AcquisitionUpdated;
        public event EventHandler CalibrationStarted;
        public event EventHandler<CalibrationCompletedEventArgs> CalibrationCompleted;

        // SFP recommendation acquisition
        public event EventHandler SfpRecommendationAcquisitionStarted;
        public event EventHandler<SfpRecommendationAcquisitionCompletedEventArgs> SfpRecommendationAcquisitionCompleted;
        public event EventHandler<AcqUpdatedEventArgs> SfpRecommendationAcquisitionUpdated;

        public event EventHandler LiveFiberDetected;
        public event EventHandler<AsyncErrorEventArgs> AsyncError;
        /// <summary>
        /// Unlike the other instrument events, this one is raised on the thread that delivered the
        /// instrument event, without posting to the UI context.
        /// </summary>
        public event EventHandler<TuningModuleEventArgs> TuningModuleStateChanged;
        public event EventHandler InstrumentDisposed;
        public event EventHandler InitializationCompleted;
        public event EventHandler<StateChangedEventArgs> StateChanged;
        public event EventHandler ModuleNotPresent;
        public event EventHandler ModuleChanged;

        public event EventHandler ModuleConnected;

        public event EventHandler ModuleDisconnected;

        public event EventHandler<OlmMessageEventArgs> Message;
        public event EventHandler SingleFiberBidirUsedChanged;
        public event EventHandler SingleFiberBidirDirectionChanged;
        #endregion Public

        #endregion Events

        #region Internal specific members

        /// <summary>
        /// Hooks instrument events by name through shims and keeps the returned remover for
        /// UnregisterEvents. The application-close handler is added on every call and removed once
        /// by each UnregisterEvents. Module events of the Instrument7000 are hooked only when it
        /// exists, and that remover is sponsored so its remoting lease keeps being renewed.
        /// </summary>
        private void RegisterEvents()
        {
            if (instrument != null)
            {
                var instrumentHandlers = new EventHandlerEntryCollection
                    {
                        {"AcquisitionCompleted", EventHandlerShim<AcquisitionCompletedEventArgs>.Create(instrument_AcquisitionCompleted)},
                        {"AcquisitionReady", EventHandlerShim.Create(instrument_AcquisitionReady)},
                        {"AcquisitionStarted", EventHandlerShim.Create(instrument_AcquisitionStarted)},
                        {"AsyncError", EventHandlerShim<Ralsanex.Kernos.AsyncErrorEventArgs>.Create(instrument_AsyncError)},
                        {"TuningModule", EventHandlerShim<TuningModuleEventArgs>.Create(instrument_TuningModule)},
                        {"CalibrationCompleted", EventHandlerShim<AcquisitionCompletedEventArgs>.Create(instrument_CalibrationCompleted)},
                        {"CalibrationStarted", EventHandlerShim.Create(instrument_CalibrationStarted)},
                        {"SfpRecommendationAcquisitionStarted", EventHandlerShim.Create(instrument_SfpRecommendationAcquisitionStarted)},
                        {"SfpRecommendationAcquisitionCompleted", EventHandlerShim<AcquisitionCompletedEventArgs>.Create(instrument_SfpRecommendationAcquisitionCompleted)},
                        {"Disposed", EventHandlerShim.Create(instrument_Disposed)},
                        {"InitializationCompleted", EventHandlerShim.Create(instrument_InitializationCompleted)},
                        {"LiveFiberDetected", EventHandlerShim.Create(instrument_LiveFiberDetected)},
                        {"StateChanged", EventHandlerShim<Ralsanex.Kernos.Instrument.StateChangedEventArgs>.Create(instrument_StateChanged)}
                    };
                olmInstrumentEventHandlerRemover = instrument.CreateEventHandlerRemover(instrumentHandlers);
                Context.ApplicationService.ApplicationClosed += (applicationService_ApplicationClosed);

                if (instrument.Instrument7000 != null)
                {
                    var instrument7000Handlers = new EventHandlerEntryCollection
                        {
                            {"ModuleChanged", EventHandlerShim.Create(instrument_ModuleChanged)},
                            {"ModuleNotPresent", EventHandlerShim.Create(instrument_ModuleNotPresent)},
                            {"Connected", EventHandlerShim.Create(instrument_Connected)},
                            {"Disconnected", EventHandlerShim.Create(instrument_Disconnected)}
                        };
                    otdrInstrumentEventHandlerRemover = instrument.Instrument7000.CreateEventHandlerRemover(instrument7000Handlers);
                    clientSponsor.Register(otdrInstrumentEventHandlerRemover);
                }
            }
        }

        /// <summary>
        /// Callers run this before disposing the instrument, so the removers are disposed and the
        /// sponsor released while the instrument still exists. The Instrument7000 remover is
        /// cleared, so a repeated call skips it.
        /// </summary>
        private void UnregisterEvents()
        {
            if (instrument != null)
            {
                olmInstrumentEventHandlerRemover.Dispose();
                Context.ApplicationService.ApplicationClosed -= (applicationService_ApplicationClosed);
                if (otdrInstrumentEventHandlerRemover != null)
                {
                    otdrInstrumentEventHandlerRemover.Dispose();
                    clientSponsor.Unregister(otdrInstrumentEventHandlerRemover);
                    otdrInstrumentEventHandlerRemover = null;
                }
            }
        }

        /// <summary>
        /// Every assignment zeroes the percentage, both at the start and at the end of a run.
        /// </summary>
        public bool AcquisitionInProgress
        {
            get { return acqInProgress; }
            set
            {
                acqInProgress = value;
                percentAcqCompleted = 0;
            }
        }

        public int AcquisitionCompletionPercent
        {
            get { return percentAcqCompleted; }
        }

        /// <summary>
        /// Polling loop for the regular acquisition; it ends when acqInProgress turns false.
        /// Progress is read only while the instrument is Busy, reported only when it rises, and
        /// posted to the UI context when one exists. Any exception, including an abort from
        /// CleanUp, ends the thread quietly.
        /// </summary>
        private void AcquisitionMonitoring()
        {
            try
            {
                while (acqInProgress)
                {
                    if (instrument.State == State.Busy)
                    {
                        int temp = CalculatePercentageCompletionOfAcquistion(instrument.AcquisitionTimeElapsed, instrument.AcquisitionTimeRemaining);
                        if (temp > percentAcqCompleted)
                        {
                            percentAcqCompleted = temp;
                            if (CurrentSynchronizationContext == null)
                            {
                                FireAcquisitionUpdated();
                            }
                            else
                            {
                                CurrentSynchronizationContext.Post(state => FireAcquisitionUpdated(), this);
                            }
                        }
                    }
                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
                // Normal termination
            }
            catch (Exception)
            {
                // Any exception will terminate the thread
            }
        }

        /// <summary>
        /// Same loop for the SFP recommendation run, reporting through
        /// FireSfpRecommendationAcquisitionUpdated.
        /// </summary>
        private void SfpRecommendationAcquisitionMonitoring()
        {
            try
            {
                while (acqInProgress)
                {
                    if (instrument.State == State.Busy)
                    {
                        int temp = CalculatePercentageCompletionOfAcquistion(instrument.AcquisitionTimeElapsed, instrument.AcquisitionTimeRemaining);
                        if (temp > percentAcqCompleted)
                        {
                            percentAcqCompleted = temp;
                            if (CurrentSynchronizationContext == null)
                            {
                                FireSfpRecommendationAcquisitionUpdated();
                            }
                            else
                            {
                                CurrentSynchronizationContext.Post(state => FireSfpRecommendationAcquisitionUpdated(), this);
                            }
                        }
                    }
                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
                // Normal termination
            }
            catch (Exception)
            {
                // Any exception will terminate the thread
            }
        }

        /// <summary>
        /// Elapsed share of the total time, truncated to an integer: 30 s elapsed and 90 s
        /// remaining give 30000 / 120000 * 100 = 25.
        /// </summary>
        private static int CalculatePercentageCompletionOfAcquistion(TimeSpan elapsed, TimeSpan remaining)
        {
            double timeElapsedMs = elapsed.TotalMilliseconds;
            double timeRemainingMs = remaining.TotalMilliseconds;
            return (int)((timeElapsedMs / (timeElapsedMs + timeRemainingMs)) * 100.0);
        }

        /// <summary>
        /// Saves configuration metadata before tearing down events and the monitor thread.
        /// </summary>
        private void applicationService_ApplicationClosed(object sender, EventArgs e)
        {
            olmTestConfigSvc.SaveConfigurationMetaData();
            CleanUp();
        }

        /// <summary>
        /// Each instrument_ handler calls its Fire method inline when there is no UI context, and
        /// otherwise posts it there. A posted call runs later, so the lambda captures the sender
        /// and arguments.
        /// </summary>
        private void instrument_ModuleChanged(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireModuleChanged(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireModuleChanged(sender, e), this);
            }
        }

        private void instrument_ModuleNotPresent(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireModuleNotPresent(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireModuleNotPresent(sender, e), this);
            }
        }

        private void instrument_Connected(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireConnected(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireConnected(sender, e), this);
            }
        }

        private void instrument_Disconnected(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireDisconnected(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireDisconnected(sender, e), this);
            }
        }

        private void instrument_StateChanged(object sender, Ralsanex.Kernos.Instrument.StateChangedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireStateChanged(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireStateChanged(sender, e), this);
            }
        }

        private void instrument_LiveFiberDetected(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireLiveFiberDetected(sender);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireLiveFiberDetected(sender), this);
            }
        }

        /// <summary>
        /// The flag is set on the event's thread before the notification is possibly posted, so
        /// IsInitializationCompleted is already true when handlers run.
        /// </summary>
        private void instrument_InitializationCompleted(object sender, EventArgs e)
        {
            IsInitializationCompleted = true;
            if (CurrentSynchronizationContext == null)
            {
                FireInitializationCompleted(sender);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireInitializationCompleted(sender), this);
            }
        }

        private void instrument_Disposed(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireDisposed(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireDisposed(sender, e), this);
            }
        }

        private void instrument_CalibrationStarted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireCalibrationStarted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireCalibrationStarted(sender, e), this);
            }
        }

        private void instrument_TuningModule(object sender, TuningModuleEventArgs e)
        {
            OnTuningModuleStateChanged(e);
        }

        /// <summary>
        /// Virtual, so a derived class can change how the tuning event is raised; the base version
        /// raises TuningModuleStateChanged with this service as sender.
        /// </summary>
        protected virtual void OnTuningModuleStateChanged(TuningModuleEventArgs e)
        {
            var tuningModuleStateChanged = TuningModuleStateChanged;
            if (tuningModuleStateChanged != null)
                tuningModuleStateChanged(this, e);
        }

        private void instrument_CalibrationCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireCalibrationCompleted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireCalibrationCompleted(sender, e), this);
            }
        }

        // SFP recommendation
        private void instrument_SfpRecommendationAcquisitionStarted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireSfpRecommendationAcquisitionStarted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireSfpRecommendationAcquisitionStarted(sender, e), this);
            }
        }

        private void instrument_SfpRecommendationAcquisitionCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireSfpRecommendationAcquisitionCompleted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireSfpRecommendationAcquisitionCompleted(sender, e), this);
            }
        }

        private void instrument_AsyncError(object sender, Ralsanex.Kernos.AsyncErrorEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAsyncError(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAsyncError(sender, e), this);
            }
        }

        private void instrument_AcquisitionStarted(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAcquisitionStarted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAcquisitionStarted(sender, e), this);
            }
        }

        private void instrument_AcquisitionReady(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAcquisitionReady(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAcquisitionReady(sender, e), this);
            }
        }

        private void instrument_AcquisitionCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAcquisitionCompleted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAcquisitionCompleted(sender, e), this);
            }
        }

        /// <summary>
        /// Sequence events follow the same inline-or-post rule; the Started and Completed handlers
        /// are virtual and can be overridden.
        /// </summary>
        protected virtual void AcquisitionSequence_Started(object sender, EventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAcquisitionSequenceStarted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAcquisitionSequenceStarted(sender, e), this);
            }
        }

        private void AcquisitionSequence_StepStarted(object sender, SequenceStepStartedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAcquisitionSequenceStepStarted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAcquisitionSequenceStepStarted(sender, e), this);
            }
        }

        private void AcquisitionSequence_StepCompleted(object sender, AcqCompletedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAcquisitionSequenceStepCompleted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAcquisitionSequenceStepCompleted(sender, e), this);
            }
        }

        protected virtual void AcquisitionSequence_Completed(object sender, AcqCompletedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireAcquisitionSequenceCompleted(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireAcquisitionSequenceCompleted(sender, e), this);
            }
        }

        private void AcquisitionSequence_Message(object sender, OlmMessageEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
            {
                FireMessage(sender, e);
            }
            else
            {
                CurrentSynchronizationContext.Post(state => FireMessage(sender, e), this);
            }
        }

        /// <summary>
        /// Slot of the instrument address as text: the Instrument7000's SlotNumber when it is zero
        /// or more, otherwise the Slot of its address when that address is of the Address type
        /// checked here. Empty string when the address is not an Instrument7000, neither value
        /// applies, or anything throws.
        /// </summary>
        public string InstrumentSlot
        {
            get
            {
                try
                {
                    var instrument7000 = OlmInstrument.Address as Ralsanex.Otdr.Instrument.Instrument7000;
                    if (instrument7000 != null)
                    {
                        if (instrument7000.SlotNumber >= 0)
                        {
                            return instrument7000.SlotNumber.ToString();
                        }
                        else
                        {
                            var address = instrument7000.Address as Ralsanex.Kernos.IO.RalleLix.Address;
                            if (address != null)
                            {
                                return address.Slot.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
                catch
                {
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// Detaches events and disposes the instrument, then disposes any acquisition sequence. The
        /// flag is set first, so a re-entrant call returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                disposed = true;
                if (instrument != null)
                {
                    UnregisterEvents();
                    instrument.Dispose();
                }

                CleanAcquisitionSequence();
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes before disposing, so the sequence cannot raise anything into this service
        /// while being disposed, then raises AcquisitionSequenceCleaned with null arguments. Runs
        /// only when a sequence exists, so the cleaned event is not raised twice for one sequence.
        /// </summary>
        public void CleanAcquisitionSequence()
        {
            if (AcquisitionSequence != null)
            {
                AcquisitionSequence.Started -= AcquisitionSequence_Started;
                AcquisitionSequence.StepStarted -= AcquisitionSequence_StepStarted;
                AcquisitionSequence.StepCompleted -= AcquisitionSequence_StepCompleted;
                AcquisitionSequence.Completed -= AcquisitionSequence_Completed;
                AcquisitionSequence.Message -= AcquisitionSequence_Message;
                AcquisitionSequence.Dispose();
                AcquisitionSequence = null;
                FireAcquisitionSequenceCleaned(this, null);
            }
        }

        /// <summary>
        /// Only multimode dark wavelengths. The single-mode lists also come back empty when the
        /// quad option check fails, so such a module reads as multimode only.
        /// </summary>
        public bool IsMultimodeOnly
        {
            get
            {
                return MMDarkPortWavelengths.Length > 0 && DarkPortWavelengths.Length == 0 && LivePortWavelengths.Length == 0;
            }
        }

        /// <summary>
        /// Both lists are empty without a loaded instrument or when ValidateQuadOption fails.
        /// </summary>
        public bool AtLeastOneSM
        {
            get
            {
                return DarkPortWavelengths.Length > 0 || LivePortWavelengths.Length > 0;
            }
        }

        public bool AtLeastOneMM
        {
            get
            {
                return MMDarkPortWavelengths.Length > 0;
            }
        }

        /// <summary>
        /// Clear(false) empties the measurement service and the notification tells its listeners;
        /// FireClearMeasurement may post both to the UI context.
        /// </summary>
        private void ClearMeasurement()
        {
            olmMeasureSvc.Clear(false);
            olmMeasureSvc.NotifyMeasurementUpdated();
        }

        private void FireClearMeasurement()
        {
            if (CurrentSynchronizationContext == null)
            {
                ClearMeasurement();
            }
            else
            {
                CurrentSynchronizationContext.Post(state => ClearMeasurement(), this);
            }
        }

        /// <summary>
        /// Single-mode port lists are exposed only when the quad option is active or the module has
        /// no multimode dark wavelengths. A module with multimode wavelengths and no quad option
        /// therefore shows only multimode.
        /// </summary>
        private bool ValidateQuadOption()
        {
            return OlmOptionService.OlmOptionQuadActivated || MMDarkPortWavelengths.Length == 0;
        }

        private IOlmOptionService OlmOptionService
        {
            get
            {
                if (olmOptionService == null)
                {
                    olmOptionService = Context.Get<IOlmOptionService>();
                }
                return olmOptionService;
            }
        }

        private IOlmIdentificationService OlmIdentificationService
        {
            get
            {
                if (olmIdentificationService == null)
                {
                    olmIdentificationService = Context.Get<IOlmIdentificationService>();
                }
                return olmIdentificationService;
            }
        }

        /// <summary>
        /// Looks up an option by exact runtime type, so a subclass instance does not match. Returns
        /// null when the options list or a matching option is missing; needs a loaded instrument
        /// and manifest.
        /// </summary>
        public bool? IsOptionActivated(Type type)
        {
            var options = instrument.Instrument7000.OtdrModuleManifest.OptionsInformation.Options;
            if (options == null)
            {
                return null;
            }
            var option = options.FirstOrDefault(x => x.GetType() == type);
            if (option == null)
            {
                return null;
            }
            return option.Status;
        }

        public bool CheckConnectorSaverPresent()
        {
            return instrument.Instrument7000.CheckConnectorSaverPresent();
        }

        /// <summary>
        /// Requires a loaded instrument; false when the Instrument7000 or its manifest is missing.
        /// </summary>
        public bool IsTunable
        {
            get
            {
                if(instrument.Instrument7000 == null || instrument.Instrument7000.OtdrModuleManifest == null)
                {
                    return false;
                }
                return instrument.Instrument7000.OtdrModuleManifest.IsTunable;
            }
        }

        /// <summary>
        /// True for tunable or channel modules; GetAvailableWavelengthsWithChannels returns null
        /// when this is false.
        /// </summary>
        public bool IsChannelUsed
        {
            get
            {
                if (instrument.Instrument7000 == null || instrument.Instrument7000.OtdrModuleManifest == null)
                {
                    return false;
                }
                return instrument.Instrument7000.OtdrModuleManifest.IsTunable || instrument.Instrument7000.OtdrModuleManifest.IsChannel;
            }
        }

        /// <summary>
        /// Lock-guarded because instrument callbacks write it while other code reads it; the
        /// private setter is used only by Initialize and instrument_InitializationCompleted.
        /// </summary>
        public bool IsInitializationCompleted
        {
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
        /// Virtual; false when the instrument, Instrument7000 or manifest is missing, otherwise the
        /// manifest's MPO connector flag.
        /// </summary>
        public virtual bool IsMpoCableSupported
        {
            get
            {
                if (instrument == null || instrument.Instrument7000 == null || instrument.Instrument7000.OtdrModuleManifest == null)
                {
                    return false;
                }
                return instrument.Instrument7000.OtdrModuleManifest.MpoConnector;
            }
        }
        #endregion Internal specific members
    }
}
