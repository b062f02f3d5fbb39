/*
 * Wraps a single OlmInstrument for the application: it builds the instrument, registers itself as
 * the IInstrumentManager service, and turns instrument events into updates of the shared
 * MeasureModel, FileManager and IUIManager services. StartAcquisition or StartCalibration start a
 * run, and the instrument then raises events such as AcquisitionStarted, AcquisitionReady and
 * AcquisitionCompleted, AsyncError, or LiveFiberDetected. Each handler is first re-entered on the
 * main form's thread through Invoke before it touches UI or model state. While a run is active, a
 * 500 ms timer polls elapsed and remaining time to publish a progress percentage and record the
 * wavelengths already measured. The bool fields hold the acquisition state; StartAcquisition,
 * StopAcquisition and the event handlers set and clear them. ReleaseInstrument undoes the setup
 * that the constructor does.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using ETraceMode = Ralsanex.Olm.Cuif.ApplicationLayer.Model.ETraceMode;
    using System;
    using System.Collections.Generic;
    using Ralsanex.Otdr.Instrument;
	using Ralsanex.Otdr;
	using Ralsanex.Kernos.Instrument;
	using Ralsanex.Kernos.Otdr;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.Otdr.UI.Framework;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.Platform;
	using Ralsanex.Kernos.Platform.Detection;
    using Ralsanex.Kernos.UI.Plugin;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Instrument;
    using Ralsanex.Kernos;
    using Ralsanex.Otdr.Detection;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using OLMResources = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources;
    using System.Windows.Forms;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// Also exposes read-only module facts (name, serial number, calibration date, port
    /// wavelengths, option state), each read from the instrument each time it is asked for.
    /// </summary>
    public class InstrumentManager : IInstrumentManager
    {
        #region Private Members

        /// <summary>
        /// Service container used to look up every collaborator (MeasureModel, FileManager,
        /// IUIManager and others) at the moment each one is needed; none of them is cached.
        /// </summary>
        private readonly IWorkContext workContext;

        /// <summary>
        /// Created in initializeInstrument and disposed in ReleaseInstrument; every event
        /// subscription and property read goes through this one object.
        /// </summary>
        private OlmInstrument instrument;

        /// <summary>
        /// Becomes true only when the instrument raises InitializationCompleted; no code in this
        /// class sets it back to false.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Set by StopAcquisition and read by the AcquisitionCompleted handler to skip the 100%
        /// progress update, the completion sound and the live-fiber cleanup; that handler then
        /// clears it, and StartAcquisition clears it too.
        /// </summary>
        private bool isAcquisitionStoppedByUser;

        /// <summary>
        /// Set when a run ends, either through AcquisitionCompleted or through AsyncError, and
        /// cleared again by StartAcquisition.
        /// </summary>
        private bool isAcquisitionCompleted;

        /// <summary>
        /// True between the AcquisitionStarted or AcquisitionReady events and the end of the run;
        /// ReleaseInstrument and the module-change handlers read it to decide whether the
        /// instrument must be stopped first.
        /// </summary>
        private bool isAcquisitionInProgress;

        /// <summary>
        /// Marks the gap between StartAcquisition and the instrument reporting that it is ready; it
        /// is cleared on ready, completion, error, user stop and live-fiber detection, and callers
        /// can also set it through the public property.
        /// </summary>
        private bool isAcquisitionStarted;

        private readonly Form mainForm;

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread; it is enabled only while an
        /// acquisition is running.
        /// </summary>
        private Timer timerStatus;

        /// <summary>
        /// Whole-number progress from 0 to 100; a value of 100 makes timerStatus_Tick stop
        /// recomputing it.
        /// </summary>
        private int percentageAcquistionCompleted = 0;

        /// <summary>
        /// Distinct wavelengths seen as CurrentWavelength during the current run, with no repeats;
        /// it is emptied when the instrument raises AcquisitionStarted.
        /// </summary>
        private List<double> wavelengthsCompleted;

        /// <summary>
        /// Stored by StartCalibration so the CalibrationCompleted handler can choose the launch or
        /// the receive fiber length.
        /// </summary>
        private CalibrationType currentCalibrationType;

        #endregion

        #region Public Members

        /// <summary>
        /// Returns Measurement Completion Status
        /// </summary>
        public CompletionStatus MeasurementCompletionStatus
        {
            get
            {
                // Falls back to the enum's default value when there is no instrument or no
                // measurement yet, so the getter does not throw in these cases.
                CompletionStatus status = default(CompletionStatus);
                if ((instrument != null) && (instrument.Measurement != null))
					status = instrument.Measurement.CompletionStatus;
                return status;
            }
        }

        public List<double> WavelengthsCompleted
        {
            get { return wavelengthsCompleted; }
        }

        public bool IsAcquisitionStarted
        {
            get { return isAcquisitionStarted; }
            set { isAcquisitionStarted = value; }
        }

        /// <summary>
        /// Returns the true if module supports for power meter.
        /// </summary>
        public bool IsPowerMeterSupported
        {
            get { return instrument.Instrument7000.OtdrModuleManifest.PowerMeterPresent; }
        }

        public string ModuleName
        {
            get 
			{
				return instrument.Instrument7000.OtdrModuleManifest.ModelName;
			}
        }

        public string ModuleSerialNumber
        {
            get
			{
				return instrument.Instrument7000.OtdrModuleManifest.SerialNumber;
			}
        }
        public DateTime ModuleCalibrationDate
        {
            get { return instrument.Instrument7000.CalibrationDate; }
        }

        public bool IsDarkPort
        {
            get { return isModuleSupportForDarkPort(); }
        }

        public bool IsLivePort
        {
            get { return isModuleSupportForLivePort(); }
        }

        public SortedList<double, string> SupportedWavelengths
        {
            get { return getSupportedWavelenghtByModule(); }
        }

        public SortedList<double, string> DarkPortSupportedWavelengths
        {
            get { return getSupportedWavelenghtForDarkPort(); }
        }

        public SortedList<double, string> LivePortSupportedWavelengths
        {
            get { return getSupportedWavelenghtForLivePort(); }
        }

        public List<string> LivePortSelectedWavelengths
        {
            get { return getLivePortSelectedWavelengths(); }
        }

        public List<string> DarkPortSelectedWavelengths
        {
            get { return getDarkPortSelectedWavelengths(); }
        }

        public Ralsanex.Kernos.Instrument.State InstrumentState
        {
            get
            {
                Ralsanex.Kernos.Instrument.State currentState = Ralsanex.Kernos.Instrument.State.Unknown;
                // Any exception from reading the state, including a null instrument, is swallowed,
                // and the getter then reports Unknown.
                try
                {
                    currentState = this.instrument.State;
                }
                catch { }
	            return currentState;
            }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        public bool IsAcquisitionCompleted
        {
            get { return isAcquisitionCompleted; }
        }

        public bool IsAcquisitionInProgress
        {
            get { return isAcquisitionInProgress; }
        }

        public bool IsAcquisitionStoppedByUser
        {
            get { return isAcquisitionStoppedByUser; }
        }

        public bool IsOlmOptionActivated
        {
            get
            {
				// Returns the Status of the first option that is an OlmOption; if the manifest
				// holds no such option, the result is false.
				OptionCollection options = instrument.Instrument7000.OtdrModuleManifest.OptionsInformation.Options;
				for (int optionCounter = 0; optionCounter < options.Count; optionCounter++)
                {
					OlmOption olmOption = options[optionCounter] as OlmOption;
					if (olmOption != null)
                    {
                        return olmOption.Status;
                    }
                }
                return false;
            }
        }

        public int PercentageAcquistionCompleted
        {
            get { return percentageAcquistionCompleted; }
            set { percentageAcquistionCompleted = value; }
        }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentManager"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        public InstrumentManager(IWorkContext workContext)
        {
            this.workContext = workContext;
            // The main form is captured once; every event handler later checks its InvokeRequired
            // and passes it as the owner of any message box.
            this.mainForm = workContext.Services.GetService<IMainFormService>().GetMainForm();

            // The instrument must exist before the event subscription further down, because that
            // call dereferences it and its Instrument7000.
            initializeInstrument();

            // If a manager is already registered, that registration is left in place and this
            // instance is not registered.
            if (!workContext.Services.IsRegistered<IInstrumentManager>())
            {
                workContext.Services.RegisterService(this, typeof(IInstrumentManager), "InstrumentManager");	
            }
            
            // With a 500 ms interval, progress and the list of completed wavelengths refresh about
            // twice a second during a run.
            timerStatus = new Timer();
            timerStatus.Interval = 500;
            timerStatus.Tick += new EventHandler(timerStatus_Tick);

            instrumentEventsRegisteration(true);
            wavelengthsCompleted = new List<double>();
        }

        #endregion

        #region Public Methods

        public void StartCalibration(CalibrationType calibrationType)
        {
            // The calibration type is remembered because the CalibrationCompleted event does not
            // carry it back.
            currentCalibrationType = calibrationType;

            IAppModel appModel = workContext.Services.GetService<IAppModel>();
            // The live-fiber flag goes on the first OLM measure only, set from the selected port:
            // EsmLive turns it on and any other port turns it off.
            if (workContext.Services.GetService<ITestParameters>().Port == OLMTestParameters.EPort.EsmLive)
                appModel.OlmData.OlmMeasures[0].LiveFiberTesting = true;
            else
                appModel.OlmData.OlmMeasures[0].LiveFiberTesting = false;
            instrument.StartCalibration(appModel.OlmData.OlmMeasures[0], calibrationType);
        }

        /// <summary>
        /// Releases the instrument.
        /// </summary>
        public void ReleaseInstrument()
        {
            try
            {
                if (instrument != null)
                {
                    // The instrument is stopped if either this class thinks a run is active or the
                    // instrument itself reports Measuring, so a run started elsewhere is also
                    // stopped.
                    if (isAcquisitionInProgress || instrument.State == Kernos.Instrument.State.Measuring)
                    {
                        instrument.Stop();
                    }
                }
            } 
            finally
            {
                // The teardown runs in finally, so the timer and the subscriptions are released
                // even if Stop throws.
                timerStatus.Stop();
                timerStatus.Enabled = false;
                timerStatus.Dispose();
                // Events are detached before Dispose so that no handler runs against a disposed
                // instrument.
                instrumentEventsRegisteration(false);
                instrument.Dispose();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            
        }

        /// <summary>
        /// Starts the acquisition.
        /// </summary>
        public void StartAcquisition()
        {
            try
            {
                // Flags are reset first so the progress timer and UI see a fresh run; percentage
                // is set to 0 so timerStatus_Tick resumes computing it.
                this.isAcquisitionCompleted = false;
                this.isAcquisitionStarted = true;
                this.isAcquisitionStoppedByUser = false;
                timerStatus.Enabled = true;
                percentageAcquistionCompleted = 0;

                // Publishes an empty measurement so views show no data from the previous run while
                // the new one starts.
                workContext.Services.GetService<MeasureModel>().SetOlmMeasureDataObject(new OlmMeasurement(), ETraceMode.EAcquisitionModeTrace);

                MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
                // Power meter results from the last run are dropped; for the live port they are
                // filled again just below from the quick-save service.
                if (measureModel.PMMeasurement != null)
                    measureModel.PMMeasurement.Clear();

                IAppModel appModel = workContext.Services.GetService<IAppModel>();
                // Only the live port pulls in power meter quick-save results, and that happens
                // before the flag is set and the acquisition starts.
                if (workContext.Services.GetService<ITestParameters>().Port == OLMTestParameters.EPort.EsmLive)
                {
                    getPowerMeterMeasures();
                    appModel.OlmData.OlmMeasures[0].LiveFiberTesting = true;
                }
                else
                    appModel.OlmData.OlmMeasures[0].LiveFiberTesting = false;

                // Starts the run asynchronously; progress and results come back through the
                // instrument events and the timer.
                instrument.StartAcquisition(appModel.OlmData.OlmMeasures[0]);
                // NaN is passed as the wavelength because no wavelength is being measured yet.
                workContext.Services.GetService<IUIManager>().UpdateProgressBar(0, double.NaN);
                workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();
            }
            catch (Exception ex)
            {
                // On failure the timer and started flag are rolled back so the UI does not show a
                // run that never began.
                timerStatus.Stop();
                timerStatus.Enabled = false;
                this.isAcquisitionStarted = false;
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(ex))
                {
                    // The standard exception dialog lets the user continue or abort; Abort closes
                    // the whole application.
                    if (dialog.ShowDialog() == DialogResult.Abort)
                        Application.Exit();
                }
            }
        }

        /// <summary>
        /// Stops the acquisition.
        /// </summary>
        public void StopAcquisition()
        {
            if (instrument != null)
            {
                // The timer is stopped before the instrument so no progress value is published
                // after the user's stop.
                timerStatus.Stop();
                timerStatus.Enabled = false;
                this.isAcquisitionStarted = false;
                // This flag is consumed by the AcquisitionCompleted handler, which runs after Stop
                // and suppresses the 100% update and the completion sound.
                this.isAcquisitionStoppedByUser = true;
                instrument.Stop();
                workContext.Services.GetService<IUIManager>().UpdateUIState();
                // Marks the file state so the next save counts as a first save and the data is no
                // longer treated as an opened file.
                workContext.Services.GetService<FileManager>().IsFileSavedFirstTime = true;
                workContext.Services.GetService<FileManager>().IsFileOpened = false;
            }
        }

        void getPowerMeterMeasures()
        {
            // When no power meter plug is available, nothing is done and the model's power meter
            // list keeps its current state.
            IPlugService pmPlugService = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            if (pmPlugService != null)
            {
                // The plug is cast to IQuickPowerSaveService directly, so it must implement that
                // interface or the cast throws InvalidCastException.
                List<IMeasurement> measurements = ((IQuickPowerSaveService)pmPlugService).GetPowerMeterQuickSaveMeasurements();
                if (measurements != null)
                {
                    List<Ralsanex.Umm.IMeasure> pmMeasures = new List<Umm.IMeasure>();
                    foreach (IMeasurement measurement in measurements)
                    {
                        // Each reader object is added through an as-cast, so an object that is not
                        // a PMMeasure is added as null.
                        pmMeasures.Add(measurement.MeasurementReaderObject as Kernos.Optical.PMMeasure);
                    }
                    // Copies the collected measures into MeasureModel and marks them as quick-save
                    // data for the ready and completed handlers.
                    updatePmMeasuresOfOlmMeasureModel(pmMeasures);
                }
                else
                {
                    // A null result from the service clears any power meter measures still held by
                    // the model.
                    MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
                    if (measureModel.PMMeasurement != null)
                        measureModel.PMMeasurement.Clear();
                }
                MeasureModel measurementModel = workContext.Services.GetService<MeasureModel>();
                // The OLM measurement is published again together with the power meter list, but
                // only when that list is non-empty.
                if (measurementModel.PMMeasurement != null && measurementModel.PMMeasurement.Count > 0)
                {
                    measurementModel.SetOlmMeasureDataObject(measurementModel.OLMMeasurement, measurementModel.PMMeasurement, ETraceMode.EAcquisitionModeTrace);
                }
            }
        }

        void updatePmMeasuresOfOlmMeasureModel(List<Ralsanex.Umm.IMeasure> pmMeasures)
        {
            MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
            // A non-empty existing list is refilled in place, so anything holding that same list
            // instance sees the new contents; otherwise a new list is built.
            if (measureModel.PMMeasurement != null && measureModel.PMMeasurement.Count > 0)
            {
                measureModel.PMMeasurement.Clear();
                measureModel.PMMeasurement.AddRange(pmMeasures);
            }
            else
                measureModel.PMMeasurement = new List<Umm.IMeasure>(pmMeasures);
            // This flag decides in the ready and completed handlers whether power meter data is
            // published with the trace; the completed handler clears it.
            measureModel.IsPMMeasurementFromQuickSave = true;
        }

        #endregion
        #region Private Methods

        private void initializeInstrument()
        {
            // Any earlier instrument is disposed before it is replaced; in the constructor the
            // field is still null, so this branch does not run there.
            if (instrument != null)
            {
                instrument.Dispose();
                instrument = null;
            }
            // The instrument is bound to the address held by OLMAppModel.InstrumentAddress.
            instrument = new OlmInstrument(OLMAppModel.InstrumentAddress, null, null);
        }

        /// <summary>
        /// Called with true once from the constructor and with false from ReleaseInstrument; both
        /// branches must list the same events.
        /// </summary>
        private void instrumentEventsRegisteration(bool register)
        {
            if (register)
            {
                instrument.InitializationCompleted += new EventHandler(instrument_InitializationCompleted);
                instrument.AcquisitionStarted += new EventHandler(instrument_OlmAcquisitionStarted);
                instrument.AcquisitionCompleted += new EventHandler<AcquisitionCompletedEventArgs>(instrument_OlmAcquisitionCompleted);
                instrument.AcquisitionReady += new EventHandler(instrument_OlmAcquisitionReady);
                instrument.AsyncError += new EventHandler<AsyncErrorEventArgs>(instrument_AsyncError);
                instrument.LiveFiberDetected += new EventHandler(instrument_LiveFiberDetected);
                instrument.Instrument7000.ModuleChanged += new EventHandler(Instrument7000_ModuleChanged);
                instrument.Instrument7000.ModuleNotPresent += new EventHandler(Instrument7000_ModuleNotPresent);
                instrument.CalibrationCompleted += new EventHandler<AcquisitionCompletedEventArgs>(instrument_CalibrationCompleted);
                instrument.CalibrationStarted += new EventHandler(instrument_CalibrationStarted);
            }
            else
            {
                // Unsubscribing with a new delegate works because delegates compare equal when
                // they have the same target and method.
                instrument.InitializationCompleted -= new EventHandler(instrument_InitializationCompleted);
                instrument.AcquisitionStarted -= new EventHandler(instrument_OlmAcquisitionStarted);
                instrument.AcquisitionCompleted -= new EventHandler<AcquisitionCompletedEventArgs>(instrument_OlmAcquisitionCompleted);
                instrument.AcquisitionReady -= new EventHandler(instrument_OlmAcquisitionReady);
                instrument.AsyncError -= new EventHandler<AsyncErrorEventArgs>(instrument_AsyncError);
                instrument.LiveFiberDetected -= new EventHandler(instrument_LiveFiberDetected);
                instrument.Instrument7000.ModuleChanged -= new EventHandler(Instrument7000_ModuleChanged);
                instrument.Instrument7000.ModuleNotPresent -= new EventHandler(Instrument7000_ModuleNotPresent);
                instrument.CalibrationCompleted -= new EventHandler<AcquisitionCompletedEventArgs>(instrument_CalibrationCompleted);
                instrument.CalibrationStarted -= new EventHandler(instrument_CalibrationStarted);
            }
        }

        void instrument_CalibrationStarted(object sender, EventArgs e)
        {
            // Instrument events may arrive on another thread; Invoke runs this same handler again
            // synchronously on the UI thread, and that second call takes the else branch.
            if (mainForm.InvokeRequired)
            {
                try
                {
                    mainForm.Invoke(new EventHandler(instrument_CalibrationStarted), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    // Any other failure while marshalling closes the splash screen and exits the
                    // application.
                    graceFullExit();
                }
            }
            else
            {
                // The live power meter view timer is stopped so it does not run while a
                // calibration is in progress.
                IPlugService pmPlugService = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
                if (pmPlugService != null)
                {
                    pmPlugService.StopPowerMeterViewTimer();
                }

                // Old diagnostics are cleared and the result is set to NaN so the UI shows no
                // value until CalibrationCompleted supplies one.
                workContext.Services.GetService<MeasureModel>().CalibrationDiagnostics = null;
                workContext.Services.GetService<MeasureModel>().CalibrationResult = double.NaN;
                workContext.Services.GetService<IUIManager>().UpdateUIState(true);
            }
        }

        void instrument_CalibrationCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            if (mainForm.InvokeRequired)
            {
                try
                {
                    mainForm.Invoke(new EventHandler<AcquisitionCompletedEventArgs>(instrument_CalibrationCompleted), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    graceFullExit();
                }
            }
            else
            {
                MeasureModel measureModels = workContext.Services.GetService<MeasureModel>();
                // LaunchFiber reports the launch fiber length; every other calibration type
                // reports the receive fiber length.
                if (currentCalibrationType == CalibrationType.LaunchFiber)
                    measureModels.SetCalibrationResult(e, currentCalibrationType, instrument.CalibrationMeasurement.LaunchFiberLength, instrument.CalibrationDiagnostic);
                else
                    measureModels.SetCalibrationResult(e, currentCalibrationType, instrument.CalibrationMeasurement.ReceiveFiberLength, instrument.CalibrationDiagnostic);
                workContext.Services.GetService<IUIManager>().UpdateUIState(true);
            }
        }

        private void Instrument7000_ModuleNotPresent(object sender, EventArgs e)
        {
            // Unlike the other handlers, this Invoke has no try/catch, so a failure here is not
            // turned into a controlled exit.
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(Instrument7000_ModuleNotPresent), new object[] { sender, e });
                return;
            }
            // A running acquisition is stopped first, and the application exits whether or not one
            // was running.
            if (isAcquisitionInProgress)
            {
                this.StopAcquisition();
            }
            graceFullExit();
        }

        private void Instrument7000_ModuleChanged(object sender, EventArgs e)
        {
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(Instrument7000_ModuleChanged), new object[] { sender, e });
                return;
            }
            // A module change is handled the same way as a missing module: stop any running
            // acquisition, then exit.
            if (isAcquisitionInProgress)
            {
                this.StopAcquisition();
            }
            graceFullExit();
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            if (instrument != null)
            {
                // After an error sets the value to 100, ticks no longer recompute it until
                // StartAcquisition resets it to 0.
                if (percentageAcquistionCompleted != 100) 
                {
                    // Progress comes from the instrument's time estimates, not from counting
                    // wavelengths; see calculatePercentageCompletionOfAcquistion.
                    percentageAcquistionCompleted = calculatePercentageCompletionOfAcquistion(instrument.AcquisitionTimeElapsed, instrument.AcquisitionTimeRemaining);
                    workContext.Services.GetService<MeasureModel>().SetAcquistionProgressValue(percentageAcquistionCompleted, instrument.CurrentWavelength);
                    
                    // NaN means no current wavelength; Contains keeps the list free of repeats
                    // across ticks.
                    if (!double.IsNaN(instrument.CurrentWavelength) && !wavelengthsCompleted.Contains(instrument.CurrentWavelength))
                        wavelengthsCompleted.Add(instrument.CurrentWavelength);
                }
            }
        }

        private bool isModuleSupportForDarkPort()
        {
            bool status = false;
            // A module supports the dark port when it reports at least one dark port wavelength;
            // the live port check below follows the same rule.
            if (instrument.DarkPortWavelengths.Length > 0)
            {
                status = true;
            }
            return status;
        }

        private bool isModuleSupportForLivePort()
        {
            bool status = false;
            if (instrument.LivePortWavelengths.Length > 0)
            {
                status = true;
            }
            return status;
        }

        private SortedList<double, string> getSupportedWavelenghtByModule()
        {
            SortedList<double, string> wavelengths = new SortedList<double, string>();
            // Live port wavelengths are added first, then dark port ones; SortedList orders the
            // keys by value whatever the insertion order.
            foreach (double d in instrument.LivePortWavelengths)
            {
                double waveength = (double)d;
                wavelengths.Add(waveength, OtdrFormatter.CurrentFormatter.FormatWavelength(waveength));
            }

            foreach (double d in instrument.DarkPortWavelengths)
            {
                double waveength = (double)d;
                // SortedList.Add throws ArgumentException on a repeated key, so this relies on the
                // live and dark arrays sharing no wavelength.
                wavelengths.Add(waveength, OtdrFormatter.CurrentFormatter.FormatWavelength(waveength));
            }
            return wavelengths;
        }

        private SortedList<double, string> getSupportedWavelenghtForLivePort()
        {
            SortedList<double, string> wavelengths = new SortedList<double, string>();
            foreach (double d in instrument.LivePortWavelengths)
            {
                double waveength = (double)d;
                wavelengths.Add(waveength, OtdrFormatter.CurrentFormatter.FormatWavelength(waveength));
            }
            return wavelengths;
        }

        private List<string> getLivePortSelectedWavelengths()
        {
            return getWaveLengthListCollection("Live");
        }

        private List<string> getDarkPortSelectedWavelengths()
        {
            return getWaveLengthListCollection("Dark");
        }

        private List<string> getWaveLengthListCollection(string port)
        {
            List<string> wvlCollection = new List<string>();
            // Used to strip the trailing separator that the multi-wavelength branch leaves behind.
            char[] trimCharacters = { ' ', '+' };
            string value = string.Empty;
            WavelengthSelectionCollection wavelengthSelectionColletion = null;
            // Only the private callers use this, and they pass "Dark" or "Live"; any other value
            // would leave the collection null and the foreach would throw.
            if (port == "Dark")
            {
                wavelengthSelectionColletion = instrument.DarkPortWavelengthsSelections;
            }
            else if (port == "Live")
            {
                wavelengthSelectionColletion = instrument.LivePortWavelengthsSelections;
            }
            // Each selection becomes one display entry, which can combine several wavelengths into
            // one label.
            foreach (WavelengthSelection wavelengthSelection in wavelengthSelectionColletion)
            {
                double[] waveLength = wavelengthSelection.Wavelengths;
                value = string.Empty;

                foreach (double d in waveLength)
                {
                    double waveength = (double)d;
                    // A single wavelength is shown as it is formatted; a selection with no
                    // wavelengths leaves value empty, so the entry holds only the unit.
                    if (waveLength.Length == 1)
                    {
                        value = OtdrFormatter.CurrentFormatter.FormatWavelength(waveength);
                    }
                    else if (waveLength.Length > 1)
                    {
                        // For several wavelengths each one is followed by " +", so if the
                        // formatter gives "1310" and "1550" the text becomes " 1310 + 1550 +".
                        value = value + string.Format(string.Format(" {0} {1}", OtdrFormatter.CurrentFormatter.FormatWavelength(waveength), "+"), new object[0]);
                    }
                }
                // Trimming spaces and '+' from the end, then surrounding spaces, turns " 1310 +
                // 1550 +" into "1310 + 1550".
                value = value.TrimEnd(trimCharacters).Trim();
                
                // The unit text from the resources is appended after a space.
                wvlCollection.Add(string.Format("{0} {1}", value, OLMResources.UNIT_NM));
            }
            return wvlCollection;
        }

        private SortedList<double, string> getSupportedWavelenghtForDarkPort()
        {
            SortedList<double, string> wavelengths = new SortedList<double, string>();
            foreach (double d in instrument.DarkPortWavelengths)
            {
                double waveength = (double)d;
                wavelengths.Add(waveength, OtdrFormatter.CurrentFormatter.FormatWavelength(waveength));
            }
            return wavelengths;
        }

        private void graceFullExit()
        {
            // The splash screen is closed before exiting so it is not left open while the
            // application shuts down.
            workContext.Services.GetService<SplashScreenController>().CloseSplashScreen();
            Application.Exit();
        }

        private int calculatePercentageCompletionOfAcquistion(TimeSpan elapsedtimeSpan, TimeSpan remainingtimeSpan)
        {
            double elapsedTotalMillisec = elapsedtimeSpan.TotalMilliseconds;
            double remainingTotalMillisec = remainingtimeSpan.TotalMilliseconds;
            // Elapsed share of the total time: 30 s elapsed with 90 s remaining gives 30 / 120 *
            // 100 = 25.
            double percentage = ((elapsedTotalMillisec / (elapsedTotalMillisec + remainingTotalMillisec)) * 100);
            // The int cast truncates, so 66.7 becomes 66; the field is updated here as well as
            // returned.
            percentageAcquistionCompleted = (int)percentage;
            return percentageAcquistionCompleted;
        }

        private void instrument_OlmAcquisitionReady(object sender, EventArgs e)
        {
            if (mainForm.InvokeRequired)
			{
                try
                {
                    mainForm.Invoke(new EventHandler(instrument_OlmAcquisitionReady), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    graceFullExit();
                }
			}
			else 
            {
                // Ready means the run is producing data, so the manager counts the acquisition as
                // in progress from this point.
                this.isAcquisitionInProgress = true;
                OlmMeasurement measurement = instrument.Measurement;
                MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
                // Power meter measures are attached only when they came from quick save for this
                // run; otherwise the trace is published alone.
                if (measureModel.PMMeasurement != null && measureModel.PMMeasurement.Count > 0 && measureModel.IsPMMeasurementFromQuickSave)
                {
                    measureModel.SetOlmMeasureDataObject(measurement, measureModel.PMMeasurement, ETraceMode.EAcquisitionModeTrace);
                }
                else
                {
                    measureModel.SetOlmMeasureDataObject(measurement, ETraceMode.EAcquisitionModeTrace);
                }


                // The wavelength in use when the run becomes ready is recorded, as the timer does,
                // without repeats.
                if (!double.IsNaN(instrument.CurrentWavelength) && !wavelengthsCompleted.Contains(instrument.CurrentWavelength))
                    wavelengthsCompleted.Add(instrument.CurrentWavelength);
                measureModel.FileName = workContext.Services.GetService<FileManager>().GetFileName();
                // The run is no longer waiting to start once the instrument is ready.
                this.isAcquisitionStarted = false;
            }
        }

        private void instrument_OlmAcquisitionCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            if (mainForm.InvokeRequired)
			{
                try
                {
                    mainForm.Invoke(new EventHandler<AcquisitionCompletedEventArgs>(instrument_OlmAcquisitionCompleted), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    graceFullExit();
                }
			}
			else 
            {
                // All three flags are set before the UI refresh below, which may read them through
                // the public properties.
                this.isAcquisitionCompleted = true;
                this.isAcquisitionInProgress = false;
                this.isAcquisitionStarted = false;
                OlmMeasurement measurement = instrument.Measurement;
                MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
                // The final measurement replaces whatever the model held, with power meter data
                // only when it came from quick save.
                if (measureModel.PMMeasurement != null && measureModel.PMMeasurement.Count > 0 && measureModel.IsPMMeasurementFromQuickSave)
                {
                    measureModel.SetOlmMeasureDataObject(measurement, measureModel.PMMeasurement, ETraceMode.EAcquisitionModeTrace);
                }
                else
                {
                    measureModel.SetOlmMeasureDataObject(measurement, ETraceMode.EAcquisitionModeTrace);
                }

                // Polling stops here; the final progress value is pushed directly below instead of
                // being calculated.
                timerStatus.Enabled = false;
                timerStatus.Stop();

                // If the last tick stopped below 100, the bar is forced to 100, but not after a
                // user stop; only the model is updated, not the field.
                if (percentageAcquistionCompleted != 100)
                {
                    if (!IsAcquisitionStoppedByUser)
                        measureModel.SetAcquistionProgressValue(100, instrument.CurrentWavelength);
                }
                workContext.Services.GetService<IUIManager>().UpdateUIState();
                workContext.Services.GetService<IUIManager>().FocusTabs();
                workContext.Services.GetService<FileManager>().IsFileSavedFirstTime = true;
                measureModel.IsPMMeasurementFromQuickSave = false;
                
                workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();
                measureModel.FileName = workContext.Services.GetService<FileManager>().GetFileName();
                // The success sound plays only for a run that completed on its own, not for a user
                // stop or another completion status.
                if (!IsAcquisitionStoppedByUser && measurement.CompletionStatus == CompletionStatus.Completed)
                    workContext.Services.GetService<ISoundNotification>().PlayAcquisitionCompleted();
                // A run that ended on detected live fiber with no data leaves an empty measurement
                // that is cleared and not marked as modified.
                if (measurement.IsEmpty && measurement.CompletionStatus == CompletionStatus.LiveFiber && !isAcquisitionStoppedByUser)
                {
                    measureModel.ClearOlmMeasure();
                    measureModel.ChangeModifiedFlag(false);
                }
                // The user-stop flag is cleared last because the checks above still need it.
                isAcquisitionStoppedByUser = false;
            }
        }

        private void instrument_OlmAcquisitionStarted(object sender, EventArgs e)
        {
            if (mainForm.InvokeRequired)
			{
                try
                {
                    mainForm.Invoke(new EventHandler(instrument_OlmAcquisitionStarted), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    graceFullExit();
                }
			}
			else 
            {
                // The completed-wavelength list belongs to one run and is cleared when the
                // instrument confirms a new start.
                wavelengthsCompleted.Clear();
                workContext.Services.GetService<FileManager>().IsFileOpened = false;
                workContext.Services.GetService<FileManager>().FileSavedForPM = false;
                // Confirms that the run is active and re-enables the progress timer, which
                // StartAcquisition may already have enabled.
                this.isAcquisitionInProgress = true;
                timerStatus.Enabled = true;                
                workContext.Services.GetService<IUIManager>().UpdateUIState();
                workContext.Services.GetService<IUIManager>().FocusTabs();

                // The first wavelength is recorded at once instead of waiting up to 500 ms for the
                // first tick.
                if (!double.IsNaN(instrument.CurrentWavelength) && !wavelengthsCompleted.Contains(instrument.CurrentWavelength))
                    wavelengthsCompleted.Add(instrument.CurrentWavelength);
                }
        }

        private void instrument_InitializationCompleted(object sender, EventArgs e)
        {
            if (mainForm.InvokeRequired)
			{
                try
                {
                    mainForm.Invoke(new EventHandler(instrument_InitializationCompleted), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    graceFullExit();
                }
			}
			else 
            {
                // Completion of instrument initialization sets the flag to true here.
                this.isInitialized = true;
            }
        }

        private void instrument_LiveFiberDetected(object sender, EventArgs e)
        {
            if (mainForm.InvokeRequired)
			{
                try
                {
                    mainForm.Invoke(new EventHandler(instrument_LiveFiberDetected), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    graceFullExit();
                }
			}
			else 
            {
                // Live fiber stops the running acquisition, so both flags are cleared before the
                // user is asked.
                isAcquisitionInProgress = false;
                isAcquisitionStarted = false;
                MessageBoxButtons messageBoxButton = MessageBoxButtons.OK;
                // The message text and the button set depend on which ports the module supports;
                // see processMessageForLiveFiberDetection.
                string message = processMessageForLiveFiberDetection(out messageBoxButton);

                workContext.Services.GetService<ISoundNotification>().PlayGlobalStatusFail();

                // An acquisition that produced no data before live fiber was found leaves nothing
                // to keep, so the model is cleared.
                if (instrument.Measurement.IsEmpty)
                {
                    workContext.Services.GetService<MeasureModel>().ClearOlmMeasure();
                }

                // OK means the user can only acknowledge; YesNo offers to restart the acquisition.
                if (messageBoxButton == MessageBoxButtons.OK)
                {
                    MessageBox.ShowWithKeypadNavigation(message, OLMResources.APPLICATION_NAME,string.Empty,MessageBoxButtons.OK, 
                        MessageBoxIcon.Information, mainForm);
                }
                else
                {
                    // The restart messages take two format arguments, both filled with a line
                    // break.
                    DialogResult result = 
                        MessageBox.ShowWithKeypadNavigation(string.Format(message, Environment.NewLine, Environment.NewLine), OLMResources.APPLICATION_NAME, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Information, mainForm);
                    if (result == DialogResult.Yes)
                    {
                        // On Yes the port is switched to the live port and a new acquisition
                        // starts at once.
                        this.isAcquisitionInProgress = true;
                        // Detaching the presenter before SaveModel keeps the saved port change
                        // from marking the document as modified, as noted below.
                        TestParametersModel testParametersModel = TestParametersModel.GetInstance(workContext) ;
						//To avoid Modified flag being set when OLMParameter gets saved below, unregisters
						//MvpPresenter, set the Port Value and saves it 
						testParametersModel.RegisterMvpPresenter(null);
						testParametersModel.Port.Value = OLMTestParameters.EPort.EsmLive;
						testParametersModel.SaveModel(null);
						testParametersModel.UnRegisterMvpPresenter(null);

                        OLMTestParameters.EPort port = workContext.Services.GetService<ITestParameters>().Port;

                        // StartAcquisition sees the live port and loads power meter quick-save
                        // data before starting the new run.
                        StartAcquisition();

                        
                    }
                    else
                    {
                        // On No nothing restarts, and the modified flag is cleared so the stopped
                        // run does not count as unsaved work.
                        isAcquisitionInProgress = false;
                        workContext.Services.GetService<MeasureModel>().ChangeModifiedFlag(false);
                    }
                }
                workContext.Services.GetService<IUIManager>().UpdateUIState();
                
            }
        }

        private string processMessageForLiveFiberDetection(out MessageBoxButtons messageBoxButton)
        {
            // A module that reports neither port leaves the message empty and the buttons at OK.
            string message = string.Empty;
            messageBoxButton = MessageBoxButtons.OK;

            ITestParameters parameters = workContext.Services.GetService<ITestParameters>();

            // A module with just one port cannot switch ports, so the acquisition is only reported
            // as stopped.
            if (IsDarkPort && !IsLivePort)
            {
                message = OLMResources.MSG_LIVE_FIBER_DETECT_ACQ_STOP;
                messageBoxButton = MessageBoxButtons.OK;
            }
            else if (IsLivePort && !IsDarkPort)
            {
                message = OLMResources.MSG_LIVE_FIBER_DETECT_ACQ_STOP;
                messageBoxButton = MessageBoxButtons.OK;
            }
            else if (IsDarkPort && IsLivePort)
            {
                // With both ports present, the Esm port is offered a restart message, and every
                // other port gets the message variant without parameter change.
                if (parameters.Port == OLMTestParameters.EPort.Esm)
                {
                    message = OLMResources.MSG_LIVE_FIBER_DEFECT_ACQ_RESTART;
                    messageBoxButton = MessageBoxButtons.YesNo;
                }
                else
                {
                    message = OLMResources.MSG_LIVE_FIBER_DEFECT_ACQ_RESTART_WITHOUT_PARAMETERS_CHANGE;
                    messageBoxButton = MessageBoxButtons.YesNo;
                }
            }
            return message;
        }

        private void instrument_AsyncError(object sender, AsyncErrorEventArgs e)
        {
            if (mainForm.InvokeRequired)
			{
                try
                {
                    mainForm.Invoke(new EventHandler<AsyncErrorEventArgs>(instrument_AsyncError), new object[] { sender, e });
                }
                catch (System.ObjectDisposedException)
                {
                    /* During quiting of application timing issue can cause to generate this exception. 
                     * Hence ignoring this exception. */
                }
                catch
                {
                    graceFullExit();
                }
			}
			else 
            {
                // An asynchronous error ends the run: all flags and the timer are reset before
                // anything is shown to the user.
                isAcquisitionInProgress = false;
                isAcquisitionStarted = false;
                timerStatus.Enabled = false;
                timerStatus.Stop();
                // The run counts as completed so callers polling IsAcquisitionCompleted stop
                // waiting.
                this.isAcquisitionCompleted = true;
                // The splash screen is closed so it cannot hide the error dialog if the error
                // happens during startup.
                workContext.Services.GetService<SplashScreenController>().CloseSplashScreen();
                // The instrument's error is shown in the standard exception dialog; Abort closes
                // the application.
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Error))
                {
                    if (dialog.ShowDialog() == DialogResult.Abort)
                        Application.Exit();
                }
                // Progress is set to 100 so any later tick leaves it alone until the next
                // StartAcquisition.
                percentageAcquistionCompleted = 100;
                workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();
                workContext.Services.GetService<IUIManager>().UpdateUIState();
            }
        }

        #endregion
    }
}
