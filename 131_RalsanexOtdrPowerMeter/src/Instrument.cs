namespace Ralsanex.Otdr.PowerMeter
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Permissions;
    using System.Threading;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Instrument;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Platform.Detection;

    /// <summary>
    /// Exposes control of the power meter module.
    /// </summary>
    public class Instrument : ModuleInstrument
    {
#region Constants Declarations

        /// <summary>
        /// Default display factor.
        /// </summary>
        private const double DefaultDisplayFactor = 1.0;

        /// <summary>
        /// Default correction factor.
        /// </summary>
        private const double DefaultCorrectionFactor = 1.0;

        /// <summary>
        /// PON power ratio correction factor epsilon.
        /// </summary>
        private const double PowerRatioEpsilon = 0.001;

#endregion

#region Internal Members

        /// <summary>
        /// Instrument simulator internal component instace.
        /// </summary>
        internal InstrumentSimulatorInternal simulatorInternal = null;

#endregion        

#region Field Declarations

        /// <summary>
        /// Instrument's controller.
        /// </summary>
        private Controller controller = null;

        /// <summary>
        /// Instrument's controller address, a serial port name or a TCP/IP address.
        /// </summary>
        private string controllerAddress = null;

        /// <summary>
        /// The address specified in the Instrument constructor.
        /// It is saved to be used in GetModuleAccess method.
        /// </summary>
        private object instrumentAddress = null;

        /// <summary>
        /// Async events helper object.
        /// </summary>
        private readonly AsyncRaiseEvents asyncEvents = new AsyncRaiseEvents();

        /// <summary>
        /// Last error polling thread.
        /// </summary>
        private Thread threadLastError = null;

        /// <summary>
        /// Flag to signaling last error polling thread to stop.
        /// </summary>
        private bool stopLastError = false;

        /// <summary>
        /// Module manifest.
        /// </summary>
        private PMManifest moduleManifest = null;

        /// <summary>
        /// Current configuration.
        /// </summary>
        private PMConfiguration currentConfig = null;

        /// <summary>
        /// Default configuration.
        /// </summary>
        private PMConfiguration defaultConfig = null;

        /// <summary>
        /// Eeprom data.
        /// </summary>
        private Eeprom.Calibration eepromCalibration = null;

        /// <summary>
        /// Broadband measurement.
        /// </summary>
        private PMMeasure broadbandMeasurement = null;

        /// <summary>
        /// Collection of Pon measurement.
        /// </summary>
        private PMMeasureCollection ponMeasurements = null;

        /// <summary>
        /// Dictionary of reference object per broadband wavelength.
        /// </summary>
        private Dictionary<double, PMMeasureValue> broadbandReferences = new Dictionary<double, PMMeasureValue>(new WavelengthComparer());

        /// <summary>
        /// Dictionary of optical constant per wavelength, used for broadband calculation.
        /// </summary>
        private Dictionary<double, double> broadbandOpticalConstants = new Dictionary<double, double>(new WavelengthComparer());

        /// <summary>
        /// Dictionary of reference object per pon wavelength.
        /// </summary>
        private Dictionary<double, PMMeasureValue> ponReferences = new Dictionary<double, PMMeasureValue>(new WavelengthComparer());        

        /// <summary>
        /// Dictionary of optical constant per wavelength, used when Pon needs to be substrated.
        /// </summary>
        private Dictionary<double, double> ponOpticalConstants = new Dictionary<double, double>(new WavelengthComparer());

        /// <summary>
        /// Default pm measure which is in WATT
        /// </summary>
        private PMMeasureValue defaultReferenceValue = null;

        /// <summary>
        /// Module Serial No
        /// </summary>
        private string serialNumber = null;

        /// <summary>
        /// Current module state.
        /// </summary>
        private State state = Ralsanex.Kernos.Instrument.State.Operational;
#endregion

#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Instrument"/>.
        /// </summary>
        /// <param name="address">Address of the instrument. 
        /// It is either a <b>SerialPort</b> object or a <b>string</b>.
        /// If <paramref name="address"/> is of type <b>SerialPort</b>, the SerialPort is not copied in the current object. 
        /// The ownership of this object belong to the invoker.
        /// The following describes the string format of <paramref name="address"/>. <para/>
        /// When <paramref name="address"/> is a string, it is a moduleSerialNumber parsed with the method Platform.ParseAddress().
        /// </param>
        /// <param name="context">Module container context.</param>
        /// <param name="specificParameter">A <b>Calibration</b> object that will be used instead of the storage file.
        /// It is valid only if the <paramref name="address"/> start with "simulator:".</param>
        /// <remarks>
        /// Currently, the following address formats are supported:
        /// <list type="table">
        /// <item>
        /// <term>Simulator pseudo name</term> 
        /// <description>When the moduleSerialNumber starts with the string "simulator:" + pseudo name,  
        /// then the instrument will be in simulator mode.</description>
        /// </item>
        /// <item>
        /// <term>PnP device</term> 
        /// <description>When the moduleSerialNumber starts with the string "pnpdevice:",  
        /// then the instrument will use the PnP device id that follow.</description>
        /// </item>
        /// </list>
        /// </remarks>
        /// <exception cref="System.ArgumentNullException"><paramref name="address"/> is a null reference.</exception>
        /// <exception cref="System.IO.IOException">Communication with the instrument failed.</exception>
        /// <exception cref="System.InvalidOperationException">Communication with the instrument failed.</exception>
        /// <exception cref="System.NotSupportedException"><paramref name="address"/> is no in a supported format.</exception>
        public Instrument(object address, Context context, object specificParameter)
            :base(address, context)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            // Parse serial port name
            if (address is string)
            {
                // The parsed address may be a non-string object. From here on only its string form
                // is used.
                address = Kernos.Platform.Detection.Detection.ParseAddress((string) address);
            }

            string addressString = address.ToString();

            if (IsSimulator(addressString))
            {
                // In simulator mode no controller is created. Every public member checks
                // simulatorInternal first.
                simulatorInternal = new InstrumentSimulatorInternal(this, addressString, context, specificParameter);
                
                return;
            }

            // Hardware addresses must use the pnpdevice: form, otherwise ArgumentException is
            // thrown.
            addressString = ParsePnpAddress(addressString);  
            
            this.instrumentAddress = address;
            this.controllerAddress = addressString;
            
            controller = new Controller(this.controllerAddress);
            try
            {
                eepromCalibration = controller.LoadCalibration();
                UpdateFromEeprom();
            }
            catch
            {
                controller.Dispose();
                controller = null;
                throw;
            }

            // clear scale bits by performing a read power
            if (eepromCalibration != null)
            {
                // Every channel is reset to scale 0 at start-up so that the scale status bits
                // begin cleared.
                foreach (Eeprom.Channel channel in eepromCalibration.Channels)
                {
                    SetElectricalScale(channel.PhysicalIndex, 0);
                }
            }
        }

        public Instrument(object address, Context context)
            : this(address, context, null)
        {
        }

        /// <summary>
        /// This constructor skips all setup and leaves every field at its default.
        /// </summary>
        protected internal Instrument(object address, Context context, object specificParameter, bool simulator)
            : base(address, context)
        {
        }

#endregion

#region Private Methods

        /// <summary>
        /// Update module to use loaded Eeprom.
        /// </summary>
        private void UpdateFromEeprom()
        {
            if (eepromCalibration == null)
            {
                moduleManifest = new PMManifest();
            }
            else
            {
                // The manifest is rebuilt from scratch, so any previous serial number or model is
                // lost unless the controller sets them again.
                moduleManifest = PMManifest.FillPMManifest(eepromCalibration);
            }

            if (controller != null)
            {
                moduleManifest.ModelName = controller.ModelName;
                this.serialNumber = controller.SerialNumber;
                moduleManifest.SerialNumber = serialNumber;
            }

            moduleManifest.Address = instrumentAddress;
            moduleManifest.InstrumentAssemblyName = typeof(Instrument).Assembly.GetName().Name;
            moduleManifest.InstrumentClassName = typeof(Instrument).FullName;

            // Order matters: the default measures and the configurations must exist before
            // FillReference, which reads currentConfig. Broadband constants must also exist before
            // the PON constants.
            FillDefaultBroadbandMeasurement();
            FillDefaultPonMeasurement();
            
            // Both configurations are replaced with new defaults on every reload, so user
            // configuration is reset.
            defaultConfig = new PMConfiguration();
            currentConfig = new PMConfiguration();

            FillReference();
            CalculateOpticalConstant();
        }

        /// <summary>
        /// Dispose native resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to dispose any managed objects as well.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    lock (base.SyncRoot)
                    {
                        // The polling thread is stopped before the controller it uses is disposed.
                        this.EnableAsyncError = false;

                        if (controller != null)
                        {
                            controller.Dispose();
                        }

                        asyncEvents.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

#endregion

#region Override Methods

        /// <summary>
        /// Returns the power notification types of the module instrument to handle.
        /// </summary>
        /// <value>The power notification types.</value>
        protected override PowerNotificationTypes PowerNotificationTypes
        {
            get 
            { 
                return PowerNotificationTypes.Power | PowerNotificationTypes.Resume; 
            }
        }

        /// <summary>
        /// Raises the power suspend event.
        /// </summary>
        /// <param name="powerStatus">One of the PowerBroadcastStatus values that is not handled.</param>
        /// <returns>
        /// This method should return the base.OnPowerEvent.
        /// </returns>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            if (controller != null)
            {
                if (powerStatus == PowerBroadcastStatus.Suspend)
                {
                    controller.Suspend();
                }
                else if (powerStatus == PowerBroadcastStatus.ResumeAutomatic)
                {
                    try
                    {
                        // After resume, the serial number is compared to detect that a different
                        // module was swapped in during suspend.
                        if (this.serialNumber.Equals(controller.SerialNumber))
                        {
                            controller.Resume();
                        }
                        else
                        {
                            state = Ralsanex.Kernos.Instrument.State.ModuleNotReady;
                            this.OnStateChanged(new StateChangedEventArgs(state));
                            OnModuleChanged(EventArgs.Empty);
                        }
                    }
                    catch (UsbIOException ex)
                    {
                        // Win32 errors 2 and 31 are treated as the device being gone, not as a
                        // transient error.
                        if (ex.Win32ErrorCode == 2 || ex.Win32ErrorCode == 31)
                        {
                            state = Ralsanex.Kernos.Instrument.State.ModuleNotReady;
                            this.OnStateChanged(new StateChangedEventArgs(state));
                            OnModuleNotPresent(EventArgs.Empty);
                        }
                        else
                        {
                            this.OnAsyncError(new AsyncErrorEventArgs(ex));
                        }
                    }
                }
            }

            return base.OnPowerEvent(powerStatus);
        }

#endregion

#region Public Properties

        /// <summary>
        /// Gets or sets the Calibration.
        /// When getting, returns the Calibration currently in use if one exists.
        /// When setting, the instrument starts using the Calibration passed in argument.
        /// </summary>
        /// <exception cref="System.ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
        public Eeprom.Calibration Calibration
        {
            get 
            {
                lock (base.SyncRoot)
                {
                    return this.eepromCalibration;
                }
            }

            set 
            {
                lock (base.SyncRoot)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException();
                    }

                    // A new calibration rebuilds the manifest, configurations and constants, and
                    // then resets all scales.
                    eepromCalibration = value;
                    UpdateFromEeprom();

                    foreach (Eeprom.Channel channel in eepromCalibration.Channels)
                    {
                        SetElectricalScale(channel.PhysicalIndex, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the instrument current configuration.
        /// </summary>
        /// <value>The instrument current configuration or a null reference if there is no instrument.</value>
        public override Configuration CurrentConfiguration
        {
            get
            {
                lock (base.SyncRoot)
                {
                    // Clones are returned so that callers cannot change internal state.
                    if ((object) currentConfig != null)
                    {
                        return (Configuration) currentConfig.Clone();
                    }

                    return null;
                }
            }

            set
            {
                lock (base.SyncRoot)
                {
                    currentConfig = (PMConfiguration)((PMConfiguration)value).Clone();
                    FillReference();
                }
            }
        }

        /// <summary>
        /// Gets the instrument factory default configuration.
        /// </summary>
        /// <value>The instrument factory default configuration or a null reference if there is no instrument.</value>
        public override Configuration DefaultConfiguration
        {
            get
            {
                lock (base.SyncRoot)
                {
                    if ((object) defaultConfig != null)
                    {
                        return (Configuration) defaultConfig.Clone();
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the firmware versions.
        /// </summary>
        /// <value>The firmware versions or a null reference if there is no FPGA/firmware.</value>
        public override string[] FirmwareVersions
        {
            get
            {
                if (simulatorInternal != null)
                {
                    return simulatorInternal.FirmwareVersions;
                }

                ValidateState();

                string[] versions = new string[1];
                versions[0] = controller.FirmwareVersion;

                return versions;
            }
        }

        /// <summary>
        /// Gets the module manifest.
        /// </summary>
        /// <value>The module manifest.</value>
        public override object ModuleManifest
        {
            get 
            {
                // This throws NullReferenceException if construction failed before the manifest
                // was built.
                return (PMManifest) this.moduleManifest.Clone();
            }
        }

        /// <summary>
        /// Gets the module state.
        /// </summary>
        /// <value>The module state.</value>
        public override State State
        {
            get
            {
                if (simulatorInternal != null)
                {
                    return simulatorInternal.State;
                }

                return state;
            }
        }

        /// <summary>
        /// Gets or sets the enable asynchronous error.
        /// </summary>
        /// <value>Enable asynchronous error.</value>
        public bool EnableAsyncError
        {
            get
            {
                if (simulatorInternal != null)
                {
                    return false;
                }

                lock (base.SyncRoot)
                {
                    return this.threadLastError != null;
                }
            }

            set
            {
                if (simulatorInternal != null)
                {
                    return;
                }

                lock (base.SyncRoot)
                {
                    if (value)
                    {
                        // Local flag containing the value of the property stopLastError.
                        this.stopLastError = false;

                        // If thread not created, create it.
                        if (threadLastError == null)
                        {
                    	    // The thread starts only once, and a later enable just clears the stop
                    	    // flag. The thread keeps running until disable sets the flag and
                    	    // joins.
                    	    this.threadLastError = new Thread(this.PollLastError);
                            this.threadLastError.Name = "Power Meter Last Error";
                    	    this.threadLastError.IsBackground = true;
					        this.threadLastError.Start();
                        }
                    }
                    else
                    {
                        // Set the async mode flag to false to
                        // signal the GetErrorAsync thread to stop execution.
                        this.stopLastError = true;

                        // If the thread is in execution, wait for it to exit.
                        if (threadLastError != null)
                        {
                            // Join runs while SyncRoot is held. If the poller blocks on that lock,
                            // for example in an error handler, this deadlocks.
                            threadLastError.Join();
                            threadLastError = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the instrument identification.
        /// </summary>
        /// <value>The instrument identification.</value>
        public string Identification
        {
            get
            {
                if (simulatorInternal != null)
                {
                    return simulatorInternal.Identification;
                }

                ValidateState();

                string[] identifications = controller.Identification;

                // Concat all identification strings.
                System.Text.StringBuilder identificationStringBuilder = new System.Text.StringBuilder();
                int index = 0;

                foreach (String identification in identifications)
                {
                    if (index > 0)
                    {
                        identificationStringBuilder.Append(" - ");
                    }

                    identificationStringBuilder.Append(identification);

                    index++;
                }

                return identificationStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Gets the communication controller.
        /// </summary>
        /// <returns>The communication controller</returns>
        /// <exception cref="System.ObjectDisposedException">The object is disposed.</exception>
        /// <exception cref="System.InvalidOperationException">Method is not allowed in the current state.</exception>
        /// <exception cref="System.IO.IOException">Communication with the instrument failed.</exception>
        public object ModuleController
        {
            get 
            {
                ValidateState();

                return this.controller;
            }
        }

#endregion

#region Public Methods

        /// <summary>
        /// Gets the broadband power measurement.
        /// </summary>
        /// <returns>The broadband power measurement.</returns>
        public PMMeasureCollection GetBroadbandPower()
        {
            if (simulatorInternal != null)
            {
                return simulatorInternal.GetBroadbandPower();
            }

            lock (base.SyncRoot)
            {
                if (eepromCalibration == null)
                {
                    throw new InvalidOperationException("The measurement cannot be taken because the EEPROM has not been set or is corrupeted.");
                }
                PMMeasureCollection pmMeasures = new PMMeasureCollection();

                if (broadbandMeasurement != null)
                {
                    // validate the current wavelength config is inside the broadband wavelength span 
                    // framework, because the configuration could have changed
                    Eeprom.Broadband broadband = eepromCalibration.Broadband;
                    // The 1e-13 margin on both sides lets a configured wavelength sitting exactly
                    // on a span edge pass despite float error.
                    if (broadband.WavelengthSpanStart - 0.0000000000001 <= this.currentConfig.BroadbandWavelength &&
                        broadband.WavelengthSpanEnd + 0.0000000000001 >= this.currentConfig.BroadbandWavelength)
                    {
                        //Clone the measurement to set the correct configured wavelength and date time
                        PMMeasure measure = (PMMeasure)broadbandMeasurement.Clone();

                        // The template wavelength is not set in FillDefaultBroadbandMeasurement.
                        // It always comes from the current configuration at acquisition time.
                        measure.Measures[0].Wavelength = this.currentConfig.BroadbandWavelength;
                        measure.DateTime = DateTime.UtcNow;

                        AcquireBroadbandMeasurement(measure, broadbandOpticalConstants);

                        pmMeasures.Add(measure);
                    }
                    else
                    {
                        PMFormatter formatter = PMFormatter.CurrentFormatter;

                        throw new InvalidOperationException(String.Format
                        ("The measurement cannot be taken because the configured broadband wavelength {0} is outside of broadband wavelength span start {1} and wavelength span end {2}.",
                            formatter.FormatWavelength(this.currentConfig.BroadbandWavelength, true),
                            formatter.FormatWavelength(broadband.WavelengthSpanStart, true),
                            formatter.FormatWavelength(broadband.WavelengthSpanEnd, true)));
                    }
                }
                else
                {
                    throw new InvalidOperationException("The measurement cannot be taken because the EEPROM has not been set for broadband measurement.");
                }

                return pmMeasures;
            }
        }

        /// <summary>
        /// Gets the Pon power measurement.
        /// </summary>
        /// <returns>The Pon power measurement.</returns>
        public PMMeasureCollection GetPonPower()
        {
            if (simulatorInternal != null)
            {
                return simulatorInternal.GetPonPower();
            }

            lock (base.SyncRoot)
            {
                if (eepromCalibration == null)
                {
                    throw new InvalidOperationException("The measurement cannot be taken because the EEPROM has not been set or is corrupeted.");
                }
                

                PMMeasureCollection resultMeasures = new PMMeasureCollection();                        
                
                // ponMeasurements is only non-null after UpdateFromEeprom. The simulator path
                // never reaches this code, and the constructor always runs UpdateFromEeprom when
                // there is hardware.
                if (ponMeasurements.Count > 0)
                {
                    if (this.currentConfig.PonWavelengths.Length == 0)
                    {
                        throw new InvalidOperationException("The measurement cannot be taken because there is no selected PON wavelength in the current configuration.");
                    }

                    // First get the measurement configured in the master EEPROM.
                    PMMeasureCollection rawMeasures = (PMMeasureCollection)ponMeasurements.Clone();

                    // First Correct all configured wavelengths with its base wavelength.
                    DateTime measureTime = DateTime.UtcNow;
                    // A shared timestamp and link identify all PON readings from this call as one
                    // acquisition.
                    Guid guid = Guid.NewGuid();
                    foreach (PMMeasure measure in rawMeasures)
                    {
                        measure.DateTime = measureTime;
                        measure.Link = guid;

                        AcquirePonMeasurement(measure);
                    }

                    // We need now to substract wavelength that are configured to
                    foreach (Eeprom.Pon pon in eepromCalibration.PonList)
                    {
                        if (pon.IsWavelengthToSubstract == true)
                        {
                            // we don't know the Power which will result out of the EEPROM that we take
                            // the value in the measurement in which we will be substraction the
                            // wavelengthToSubtract from.  (since we don't have an Instrument level
                            // that can keep track of which measure contains which wavelength)
                            PMMeasure measure = null;
                            PMMeasure broadcastMeasure = null;

                            foreach (PMMeasure rawMeasure in rawMeasures)
                            {
                                // Matching uses only the first data entry of each measure. Each
                                // default PON measure holds exactly one wavelength.
                                if (Math.Abs(rawMeasure.Measures[0].Wavelength - pon.Wavelength) < 0.0000000000001)
                                {
                                    measure = rawMeasure;
                                }
                                else if (Math.Abs(rawMeasure.Measures[0].Wavelength - pon.WavelengthToSubstract) < 0.0000000000001)
                                {
                                    broadcastMeasure = rawMeasure;
                                }

                                if (measure != null && broadcastMeasure != null)
                                {
                                    break;
                                }
                            }

                            // Verify that we have both measurements (which we should unless Instrument.GetPower
                            // doesn't behave as expected).
                            if (measure != null && broadcastMeasure != null)
                            {
                                // The target is clamped before use. A reading outside the display
                                // limits becomes an infinity, which then skips the subtraction
                                // below.
                                ValidatePowerDisplayLimit(measure);

                                double result = measure.Measures[0].Power.Value;
                                double raw = broadcastMeasure.Measures[0].Power.Value;
                                if ((double.IsNaN(result) == false) && (double.IsInfinity(result) == false) &&
                                    (double.IsNaN(raw) == false) && (double.IsInfinity(raw) == false))
                                {
                                    // The indexers throw KeyNotFoundException when a constant is
                                    // missing. AcquirePonMeasurement has already checked these
                                    // lookups and thrown its own message instead.
                                    double pWavelength = this.ponOpticalConstants[pon.Wavelength];
                                    double bWavelength = this.broadbandOpticalConstants[pon.WavelengthToSubstract];

                                    double pMeasureValue = result;
                                    // Removing broadband power from PON power
                                    result = (pMeasureValue - (pon.CorrectionFactor * raw)) * (bWavelength / pWavelength);

                                    // Validating the ratio broadband/PON
                                    double ratio = raw / result;
                                    // When broadband dominates beyond the threshold plus 0.001,
                                    // the subtraction is redone with the alternative correction
                                    // factor.
                                    if (ratio - pon.PowerRatioThreshold > PowerRatioEpsilon)
                                    {
                                        result = (pMeasureValue - (pon.PowerRatioCorrectionFactor * raw)) * (bWavelength / pWavelength);
                                    }

                                    // We want a validation with display limit to keep consistent behavior
                                    // so we set the value and validate the power limit.
                                    measure.Measures[0].Power.Value = result;
                                    ValidatePowerDisplayLimit(measure);

                                    measure.Measures[0].ApplyCorrectionFactor();
                                }

                                // The subtracted measurement was acquired without display-limit
                                // checking, so the limits are applied to it now. Its value stays
                                // in the raw set and can be returned if it is also configured.
                                ValidatePowerDisplayLimit(broadcastMeasure);
                            }
                        }
                    }

                    // Only wavelengths that are selected in the configuration are returned, in
                    // configuration order. Each one must exist in the calibrated set, otherwise
                    // the whole call fails.
                    foreach (double wavelength in this.currentConfig.PonWavelengths)
                    {
                        double pureWavelength = (double)wavelength;

                        // Extract from list only wavelength configured. 
                        PMMeasure resultMeasure = null;
                        foreach (PMMeasure rawMeasure in rawMeasures)
                        {
                            if (rawMeasure.Measures.FindByWavelength(pureWavelength) != null)
                            {
                                resultMeasure = rawMeasure;

                                resultMeasures.Add(resultMeasure);

                                break;
                            }
                        }

                        // Verify all configured wavelength have been found.
                        if (resultMeasure == null)
                        {
                            throw new InvalidOperationException(String.Format
                                ("The measurement cannot be taken because the EEPROM has not been set for PON measurement at {0}.",
                                PMFormatter.CurrentFormatter.FormatWavelength(pureWavelength, true)));
                        }
                    }
                }
                else
                {
                    throw new InvalidOperationException("The measurement cannot be taken because the EEPROM has not been set for PON measurement.");
                }

                return resultMeasures;
            }
        }

        /// <summary>
        /// Acquire broadband measurement.
        /// </summary>
        /// <param name="pmMeasure">Power meter measure to be filled.</param>
        /// <param name="opticalConstants">Optical constant used to calculate the power measure.</param>
        private void AcquireBroadbandMeasurement(PMMeasure pmMeasure, Dictionary<double, double> opticalConstants)
        {
            Eeprom.Channel channel = this.eepromCalibration.Channels.FindByPhysicalIndex(pmMeasure.ChannelIndex);
            
            if (channel == null)
            {
                throw new InvalidOperationException(String.Format
                    ("The measurement cannot be taken because the EEPROM doesn't contain any channel with physical channel index {0}.",
                    pmMeasure.ChannelIndex));
            }

            int scaleIndex;

            // Reading Broadband powermeter
            double power = this.controller.GetPower(pmMeasure.ChannelIndex, out scaleIndex);                

            Eeprom.ElectricalCalibration electricalCalibration = channel.ElectricalCalibration;

            if (electricalCalibration == null)
            {
                throw new InvalidOperationException(String.Format
                    ("The measurement cannot be taken because the EEPROM doesn't contain any electrical calibration, for the specified physical channel index {0}.",
                    pmMeasure.ChannelIndex));
            }

            // A scale index at or above the number of calibrated scales would otherwise index out
            // of range.
            if (electricalCalibration.Scales.Count <= scaleIndex)
            {
                throw new InvalidOperationException(String.Format
                    ("The measurement cannot be taken because the EEPROM doesn't contain the electrical scale index {0} for the specified physical channel index {1}.",
                    scaleIndex, pmMeasure.ChannelIndex));
            }

            Eeprom.Scale scale = electricalCalibration.Scales[scaleIndex];

            double opticalConstant;

            foreach (PMMeasureData data in pmMeasure.Measures)
            {
                // Get the adequate optical constant.
                if (opticalConstants.TryGetValue(data.Wavelength, out opticalConstant) == false)
                {
                    throw new InvalidOperationException(String.Format
                        ("The measurement cannot be taken because the EEPROM doesn't contain the optical calibration for {0} for the specified physical channel index {1}.",
                        PMFormatter.CurrentFormatter.FormatWavelength(data.Wavelength, true), 
                        pmMeasure.ChannelIndex));
                }

                PMMeasureValue pmMeasureValue = new PMMeasureValue();
                pmMeasureValue.DbmLimitList = channel.DbmLimitList;
                pmMeasureValue.DbmResolutionList = channel.DbmResolutionList;
                pmMeasureValue.PowerResolutionList = channel.PowerResolutionList;
                pmMeasureValue.DisplayFactor = DefaultDisplayFactor;

                if (!double.IsNaN(power))
                {
                    // Readings at or beyond the scale-change thresholds are reported as under- or
                    // over-range infinities rather than converted. A NaN raw power leaves Value at
                    // its default.
                    if (power <= scale.ScaleChangeDown)
                    {
                        pmMeasureValue.Value = double.NegativeInfinity;
                    }
                    else if (power >= scale.ScaleChangeUp)
                    {
                        pmMeasureValue.Value = double.PositiveInfinity;
                    }
                    else
                    {
                        // Applying EEPROM correction on raw power to obtain final power.
                        double value = (power - scale.Offset) / (scale.Gain * opticalConstant);
                        pmMeasureValue.Value = ValidatePowerDisplayLimit(value, channel);
                    }
                }

                data.Power = pmMeasureValue;
                data.ApplyCorrectionFactor();
            }
        }


        /// <summary>
        /// Acquire Pon measurement.
        /// </summary>
        /// <param name="pmMeasure">Power meter measure to be filled.</param>
        private void AcquirePonMeasurement(PMMeasure pmMeasure)
        {
            // Get Broadband EEPROM.
            Eeprom.Channel channel = this.eepromCalibration.Channels.FindByPhysicalIndex(pmMeasure.ChannelIndex);

            if (channel == null)
            {
                throw new InvalidOperationException(String.Format
                    ("The measurement cannot be taken because the EEPROM doesn't contain any channel with physical channel index {0}.",
                    pmMeasure.ChannelIndex));
            }

            int scaleIndex;

            double power = this.controller.GetPower(pmMeasure.ChannelIndex, out scaleIndex);

            Eeprom.ElectricalCalibration electricalCalibration = channel.ElectricalCalibration;

            if (electricalCalibration == null)
            {
                throw new InvalidOperationException(String.Format
                    ("The measurement cannot be taken because the EEPROM doesn't contain any electrical calibration, for the specified physical channel index {0}.",
                    pmMeasure.ChannelIndex));
            }

            if (electricalCalibration.Scales.Count <= scaleIndex)
            {
                throw new InvalidOperationException(String.Format
                    ("The measurement cannot be taken because the EEPROM doesn't contain the electrical scale index {0} for the specified physical channel index {1}.",
                    scaleIndex, pmMeasure.ChannelIndex));
            }

            Eeprom.Scale scale = electricalCalibration.Scales[scaleIndex];

            Eeprom.Pon pon;
            double opticalConstant;
            
            foreach (PMMeasureData data in pmMeasure.Measures)
            {
                pon = this.eepromCalibration.PonList.FindByWavelength(data.Wavelength);

                if (pon == null)
                {
                    throw new InvalidOperationException(String.Format
                        ("The measurement cannot be taken because the EEPROM doesn't contain the PON object for {0}",
                        PMFormatter.CurrentFormatter.FormatWavelength(data.Wavelength, true)));
                }

                // A wavelength that is subtracted uses the broadband constant, since it will be
                // combined with a broadband reading in GetPonPower.
                if (pon.IsWavelengthToSubstract == true)
                {
                    // Get the optical constant.
                    if (this.broadbandOpticalConstants.TryGetValue(pon.WavelengthToSubstract, out opticalConstant) == false)
                    {
                        throw new InvalidOperationException(String.Format
                            ("The measurement cannot be taken because the EEPROM doesn't contain the optical calibration for {0} for the specified physical channel index {1}.",
                                PMFormatter.CurrentFormatter.FormatWavelength(data.Wavelength, true),
                                pmMeasure.ChannelIndex));
                    }
                }
                else              
                {
                    // Get the optical constant.
                    if (this.ponOpticalConstants.TryGetValue(pon.Wavelength, out opticalConstant) == false)
                    {
                        throw new InvalidOperationException(String.Format
                            ("The measurement cannot be taken because the EEPROM doesn't contain the optical calibration for {0} for the specified physical channel index {1}.",
                                PMFormatter.CurrentFormatter.FormatWavelength(data.Wavelength, true),
                                pmMeasure.ChannelIndex));
                    }
                }

                PMMeasureValue pmMeasureValue = new PMMeasureValue();
                pmMeasureValue.DbmLimitList = channel.DbmLimitList;
                pmMeasureValue.DbmResolutionList = channel.DbmResolutionList;
                pmMeasureValue.PowerResolutionList = channel.PowerResolutionList;
                pmMeasureValue.DisplayFactor = DefaultDisplayFactor;
               
                if (!double.IsNaN(power))
                {
                    if (power <= scale.ScaleChangeDown)
                    {
                        pmMeasureValue.Value = double.NegativeInfinity;
                    }
                    else if (power >= scale.ScaleChangeUp)
                    {
                        pmMeasureValue.Value = double.PositiveInfinity;
                    }
                    else  
                    {
                        // Applying EEPROM correction on raw power (gain and offset) to obtain final power.
                        double value = (power - scale.Offset) / (scale.Gain * opticalConstant);

                        if (pon.IsWavelengthToSubstract)
                        {
                            // It is used to omit the display limit validation in this step as
                            // we want this power to be subtracted from another power.
                            pmMeasureValue.Value = value;
                        }
                        else
                        {
                            pmMeasureValue.Value = ValidatePowerDisplayLimit(value, channel);
                        }
                    }
                }
                
                data.Power = pmMeasureValue;
                data.ApplyCorrectionFactor();
            }            
        }

        /// <summary>
        /// Correct power value according to eeprom display limit.
        /// </summary>
        /// <param name="pmMeasure">Power meter measure in which power value should be corrected according to minimum and maximum display limit.</param>
        private void ValidatePowerDisplayLimit(PMMeasure pmMeasure)
        {
            if (pmMeasure == null)
            {
                throw new System.NullReferenceException("pmMeasure");
            }

            // An empty measure or one with no acquired power is left unchanged.
            if (pmMeasure.Measures.Count == 0 || pmMeasure.Measures[0].Power == null)
            {
                return;
            }

            Eeprom.Channel channel = this.eepromCalibration.Channels.FindByPhysicalIndex(pmMeasure.ChannelIndex);

            // Return if there is no channel found associated to pmMeasure or if there is
            // no acquired value
            if (channel == null)
            {
                return;
            }            

            // validate that the returned pmMeasure is within the range
            pmMeasure.Measures[0].Power.Value = ValidatePowerDisplayLimit(pmMeasure.Measures[0].Power.Value, channel);
            pmMeasure.Measures[0].ApplyCorrectionFactor();
        }

        /// <summary>
        /// Correct power value according to eeprom display limit.
        /// </summary>
        /// <param name="powerWatt">Power value to validate.</param>
        /// <param name="channel">Channel EEPROM containing display limit.</param>
        private double ValidatePowerDisplayLimit(double powerWatt, Eeprom.Channel channel)
        {
            // NaN passes through unchanged. Values outside the channel display range become signed
            // infinity, which marks under- or over-range.
            if (!double.IsNaN(powerWatt))
            {
                if (powerWatt < channel.MinimumPowerDisplay)
                {
                    return double.NegativeInfinity;
                }

                if (powerWatt > channel.MaximumPowerDisplay)
                {
                    return double.PositiveInfinity;
                }
            }

            return powerWatt;
        }

        /// <summary>
        /// Gets the broadband loss measurement.
        /// </summary>
        /// <returns>The broadband loss measurement.</returns>
        public PMMeasureCollection GetBroadbandLoss()
        {
            lock (base.SyncRoot)
            {
                // Get the measurement from the module.
                PMMeasureCollection pmMeasures = null;
                
                if (this.simulatorInternal == null)
                {
                    pmMeasures = this.GetBroadbandPower();
                }
                else
                {
                    pmMeasures = this.simulatorInternal.GetBroadbandPower();
                }

                // Set the additional information require to calculate loss.
                foreach (PMMeasure measure in pmMeasures)
                {
                    PMMeasureData data = measure.Measures[0];

                    // The indexer throws when no reference exists for this wavelength. References
                    // are created only for wavelengths configured when FillReference ran.
                    data.ReferencePower = this.broadbandReferences[data.Wavelength];

                    data.MeasurementMode = PMMeasurementMode.InsertionLoss;

                    data.MeasurementUnit = Unit.dB;                    
                }

                return pmMeasures;
            }
        }

        /// <summary>
        /// Gets the Pon loss measurement.
        /// </summary>
        /// <returns>The Pon loss measurement.</returns>
        public PMMeasureCollection GetPonLoss()
        {
            lock (base.SyncRoot)
            {
                // Get the measurement from the module.
                PMMeasureCollection pmMeasures = null;

                if (this.simulatorInternal == null)
                {
                    pmMeasures = this.GetPonPower();
                }
                else
                {
                    pmMeasures = this.simulatorInternal.GetPonPower();
                }

                // Set the additional information require to calculate loss.
                foreach (PMMeasure measure in pmMeasures)
                {
                    PMMeasureData data = measure.Measures[0];

                    data.ReferencePower = this.ponReferences[data.Wavelength];

                    data.MeasurementMode = PMMeasurementMode.InsertionLoss;

                    data.MeasurementUnit = Unit.dB;                    
                }

                return pmMeasures;
            }
        }

        /// <summary>
        /// Sets the broadband reference to the current value.
        /// </summary>
        /// <returns><b>true</b> if reference is set, otherwise <b>false</b>.</returns>
        public bool SetBroadbandReference()
        {
            

            lock (base.SyncRoot)
            {
                PMMeasureCollection pmMeasures = null;
                if (this.simulatorInternal == null)
                {
                    pmMeasures = this.GetBroadbandPower();
                }
                else
                {
                    pmMeasures = this.simulatorInternal.GetBroadbandPower();
                }
                
                bool value = this.SetBroadbandReference(pmMeasures);
                return value;
            }
        }

        /// <summary>
        /// Sets the broadband reference to the value specified.
        /// </summary>
        /// <returns><b>true</b> if reference is set, otherwise <b>false</b>.</returns>
        public bool SetBroadbandReference(PMMeasureCollection broadbandMeasurements)
        {
            // All values are checked first, so a single invalid reading rejects the whole set and
            // no reference is partly updated.
            foreach (PMMeasure measure in broadbandMeasurements)
            {
                double val1 = measure.Measures[0].Power.Value;
                if (double.IsNaN(val1)|| double.IsInfinity(val1) || val1 < 0)
                {
                    return false;
                }
            }

            lock (base.SyncRoot)
            {
                foreach (PMMeasure measure in broadbandMeasurements)
                {
                    PMMeasureData data = measure.Measures[0];

                    // Only wavelengths that already have a reference are updated. Other
                    // wavelengths are skipped silently, and the method still returns true.
                    if (broadbandReferences.ContainsKey(data.Wavelength))
                    {
                        // The power is cloned so that later changes to the measurement do not
                        // alter the stored reference.
                        broadbandReferences[data.Wavelength] = (PMMeasureValue)data.Power.Clone();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the Pon reference to the current value.
        /// </summary>
        /// <returns><b>true</b> if reference is set, otherwise <b>false</b>.</returns>
        public bool SetPonReference()
        {
            lock (base.SyncRoot)
            {
                PMMeasureCollection pmMeasures = null;
                if (this.simulatorInternal == null)
                {
                    pmMeasures = this.GetPonPower();
                }
                else
                {
                    pmMeasures = this.simulatorInternal.GetPonPower();
                }

                bool value = this.SetPonReference(pmMeasures);
                return value;
            }
        }

        /// <summary>
        /// Sets the Pon reference to the value specified.
        /// </summary>
        /// <returns><b>true</b> if reference is set, otherwise <b>false</b>.</returns>
        public bool SetPonReference(PMMeasureCollection ponMeasurements)
        {
            foreach (PMMeasure measure in ponMeasurements)
            {
                double val1 = measure.Measures[0].Power.Value;
                if (double.IsNaN(val1) || double.IsInfinity(val1) || val1 < 0)
                {
                    return false;
                }
            }

            lock (base.SyncRoot)
            {
                foreach (PMMeasure measure in ponMeasurements)
                {
                    PMMeasureData data = measure.Measures[0];

                    if (ponReferences.ContainsKey(data.Wavelength))
                    {
                        ponReferences[data.Wavelength] = (PMMeasureValue) data.Power.Clone();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the instrument scale power.
        /// </summary>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <param name="scaleIndex">When this method returns, scale indicator.</param>
        /// <returns>The power in watt.</returns>
        public virtual double GetPower(int channelIndex, out int scaleIndex)
        {
            if (simulatorInternal != null)
            {
                return simulatorInternal.GetPower(channelIndex, out scaleIndex);
            }

            double power;

            lock (base.SyncRoot)
            {
                ValidateState();

                power = controller.GetPower(channelIndex, out scaleIndex);
            }

            return power;
        }

        /// <summary>
        /// Gets the electrical scale of the specified channel.
        /// </summary>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <returns>The electrical scale</returns>
        public int GetElectricalScale(int channelIndex)
        {
            if (simulatorInternal != null)
            {
                return simulatorInternal.GetElectricalScale(channelIndex);
            }

            int scaleIndex;

            lock (base.SyncRoot)
            {
                ValidateState();

                scaleIndex = controller.GetElectricalScale(channelIndex);
            }

            return scaleIndex;
        }

        /// <summary>
        /// Sets the electrical scale of the specified channel.
        /// </summary>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <param name="scaleIndex">Electrical scale index.</param>
        public void SetElectricalScale(int channelIndex, int scaleIndex)
        {
            // The simulator path does not return, so it falls through to ValidateState. That
            // returns early for the simulator, and then GetElectricalScale goes to the simulator
            // as well.
            if (simulatorInternal != null)
            {
                simulatorInternal.SetElectricalScale(channelIndex, scaleIndex);
            }

            lock (base.SyncRoot)
            {
                ValidateState();

                // Skipping when the scale is already set also avoids the wait below.
                if (GetElectricalScale(channelIndex) == scaleIndex)
                {
                    return;
                }

                controller.SetElectricalScale(channelIndex, scaleIndex);

                // Scale 0 is not waited on. The constructor resets every channel to 0 this way.
                if (scaleIndex == 0)
                {
                    return;
                }

                int scaleStatus;
                // After a scale change, power is read until the reported status, which is offset
                // by one from the index set, confirms the new scale. There is no timeout, so this
                // spins while the lock is held if the status never matches.
                while (true)
                {
                    // read the power of the channel will clear the actual scale bit (avoid
                    // seeing the Ok bit still set for the lower scale).
                    controller.GetPower(channelIndex, out scaleStatus);

                    if (scaleStatus + 1 == scaleIndex)
                    {
                        break;
                    }

                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Performs an electrical offset nulling of all channel.
        /// </summary>
        /// <remarks>
        /// This method blocks until end of nulling.
        /// </remarks>
        public void Nulling()
        {
            if (simulatorInternal != null)
            {
                Thread.Sleep(1000);
                return;
            }

            lock (base.SyncRoot)
            {
                ValidateState();

                controller.Nulling();

                // Wait for end of nulling.
                while (true)
                {
                    if (controller.IsNullingCompleted)
                    {
                        eepromCalibration = controller.LoadCalibration();
                        break;
                    }

                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Load the EEPROM from the module and update the instrument.
        /// </summary>
        public virtual void LoadCalibrationFromModule()
        {
            if (simulatorInternal != null)
            {
                Thread.Sleep(1000);
                return;
            }

            lock (base.SyncRoot)
            {
                ValidateState();
                
                eepromCalibration = controller.LoadCalibration();

                // Update Manifest, default configs and default power meter.
                UpdateFromEeprom();
            }
        }

        /// <summary>
        /// Save the Calibration to the module.
        /// </summary>
        public virtual void SaveCalibrationToModule()
        {
            if (simulatorInternal != null)
            {
                Thread.Sleep(1000);
                return;
            }

            lock (base.SyncRoot)
            {
                ValidateState();

                controller.SaveCalibration(eepromCalibration);
            }
        }

        /// <summary>
        /// Polls the last error on the module.
        /// </summary>
        private void PollLastError()
        {
            do
            {
                Exception e = null;
                try
                {
                    // When an error is returned, the loop polls again at once with no sleep, so
                    // queued errors are drained quickly.
                    e = controller.GetLastError();
                    if (e != null)
                    {
                        this.OnAsyncError(new AsyncErrorEventArgs(e));
                    }
                }
                catch (Exception ex)
                {
                    this.OnAsyncError(new AsyncErrorEventArgs(ex));
                }
                finally
                {
                    // If an error found, poll again.
                    if (e == null && !stopLastError)
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            while (!stopLastError);
        }

        /// <summary>
        /// Download given source code on the module.
        /// </summary>
        /// <param name="sourceCodeFilename">The embedded binary source code filename.</param>
        /// <exception cref="System.ObjectDisposedException">The object is disposed.</exception>
        /// <exception cref="System.InvalidOperationException">The instrument state is not operational.</exception>
        /// <exception cref="System.ArgumentNullException">sourceCodeFilename is a null reference.</exception>
        /// <exception cref="System.UnauthorizedAccessException">Access to the file is denied.</exception>
        /// <exception cref="System.IO.FileNotFoundException">The source code file is not found.</exception>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        public void ProgramEmbedded(string sourceCodeFilename)
        {
            using (FileStream fileStream = new FileStream(
                sourceCodeFilename, FileMode.Open, 
                FileAccess.Read, FileShare.None))
            {
                this.ProgramEmbedded(fileStream);
            }
        }

        /// <summary>
        /// Download given source code on the module.
        /// </summary>
        /// <param name="sourceCodeStream">The embedded binary source code stream.</param>
        /// <exception cref="System.ObjectDisposedException">The object is disposed.</exception>
        /// <exception cref="System.InvalidOperationException">The instrument state is not operational.</exception>
        /// <exception cref="System.ArgumentNullException">sourceCodeStream is a null reference.</exception>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        public void ProgramEmbedded(Stream sourceCodeStream)
        {
            if (simulatorInternal != null)
            {
                Thread.Sleep(1000);
                return;
            }

            lock (base.SyncRoot)
            {
                ValidateState();

                // Get a copy of Eeprom.
                Eeprom.Calibration tempEepromData = null;
                if (eepromCalibration != null)
                {
                    tempEepromData = (Eeprom.Calibration)eepromCalibration.Clone();
                }

                // The polling thread must stop before the controller is disposed, because the
                // thread calls the controller.
                this.EnableAsyncError = false;
                if (controller != null)
                {
                    controller.Dispose();
                }

                Ralsanex.Otdr.PowerMeter.JTAG.Programer program = new Ralsanex.Otdr.PowerMeter.JTAG.Programer();
                program.Program(controllerAddress, sourceCodeStream);

                // A new controller is opened at the same address once programming has finished.
                this.controller = new Controller(this.controllerAddress);

                // Write the main Eeprom object again in the module.
                if (tempEepromData != null)
                {
                    eepromCalibration = tempEepromData;
                    // This call takes the lock again, which is allowed because the monitor is
                    // reentrant on this thread.
                    SaveCalibrationToModule();
                }
            }
        }

        /// <summary>
        /// Download given source code on the module.
        /// </summary>
        /// <param name="moduleAddress">Serial port name where to find the module.</param>
        /// <param name="sourceCodeFilename">The embedded binary source code filename.</param>
        /// <exception cref="System.IO.FileNotFoundException">The source code file is not found.</exception>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        public static void ProgramEmbedded(string moduleAddress, string sourceCodeFilename)
        {
            using (FileStream fileStream = new FileStream(
                sourceCodeFilename, FileMode.Open,
                FileAccess.Read, FileShare.None))
            {
                ProgramEmbedded(moduleAddress, fileStream);
            }
        }

        /// <summary>
        /// Download given source code on the module.
        /// </summary>
        /// <param name="moduleAddress">Serial port name where to find the module.</param>
        /// <param name="sourceCodeStream">The embedded binary source code stream.</param>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        public static void ProgramEmbedded(string moduleAddress, Stream sourceCodeStream)
        {
            if (IsSimulator(moduleAddress))
            {
                Thread.Sleep(1000);
                return;
            }

            moduleAddress = ParsePnpAddress(moduleAddress);
            JTAG.Programer program = new Ralsanex.Otdr.PowerMeter.JTAG.Programer();
            program.Program(moduleAddress, sourceCodeStream);
        }

        /// <summary>
        /// Restore the electrical power to be supplied to the communication integrated circuit.
        /// </summary>
        /// <param name="moduleAddress">Serial port name where to find the module.</param>
        public static void PowerOn(string moduleAddress)
        {
            if (IsSimulator(moduleAddress))
            {
                Thread.Sleep(1000);
                return;
            }

            moduleAddress = ParsePnpAddress(moduleAddress);

            EmbeddedStream.PowerOn(moduleAddress);
        }

        /// <summary>
        /// Disable the electrical power to be supplied to the communication integrated circuit.
        /// </summary>
        /// <param name="moduleAddress">Serial port name where to find the module.</param>
        public static void PowerOff(string moduleAddress)
        {
            if (IsSimulator(moduleAddress))
            {
                Thread.Sleep(1000);
                return;
            }

            moduleAddress = ParsePnpAddress(moduleAddress);

            EmbeddedStream.PowerOff(moduleAddress);
        }
#endregion

#region Configuration

        /// <summary>
        /// Fill the default broadband measurement.
        /// </summary>
        private void FillDefaultBroadbandMeasurement()
        {
            broadbandMeasurement = null;

            if (eepromCalibration != null &&
                eepromCalibration.Broadband != null &&
                eepromCalibration.Channels.Count > 0)
            {
                Eeprom.Broadband broadband = this.eepromCalibration.Broadband;
                
                if (broadband.LogicalIndex < this.eepromCalibration.Channels.Count)
                {
                    // Get the respective Channel object associated with the currently configured
                    // logical broadband.            
                    Eeprom.Channel channel = this.eepromCalibration.Channels[broadband.LogicalIndex];

                    // Set a default measure based on the logical broadband channel.
                    this.broadbandMeasurement = new PMMeasure();

                    // Value are filled with default config but will be changed before acquisition.
                    this.broadbandMeasurement.ChannelIndex = channel.PhysicalIndex;
                    this.broadbandMeasurement.DetectorType = channel.DetectorType;
                    
                    // Set a single broadband measurement data.
                    PMMeasureData measureData = new PMMeasureData();
                    measureData.MeasurementUnit = Unit.W;
                    measureData.MeasurementMode = PMMeasurementMode.AbsolutePower;
                    measureData.CorrectionFactor = DefaultCorrectionFactor;

                    this.broadbandMeasurement.Measures.Add(measureData);
                }
            }
        }

        /// <summary>
        /// Fill the available Pon measurement.
        /// </summary>
        private void FillDefaultPonMeasurement()
        {
            this.ponMeasurements = new PMMeasureCollection();

            if (this.eepromCalibration != null)
            {
                foreach (Eeprom.Pon pon in eepromCalibration.PonList)
                {
                    // Set a single measurement.
                    if (pon.LogicalIndex < eepromCalibration.Channels.Count)
                    {
                        // Get the respective Channel object associated with the currently configured
                        // logical detector.
                        Eeprom.Channel channel = this.eepromCalibration.Channels[pon.LogicalIndex];

                        // Set a default measure based on the logical pon channel.
                        PMMeasure pmMeasure = new PMMeasure();
                        pmMeasure.ChannelIndex = channel.PhysicalIndex;
                        pmMeasure.DetectorType = channel.DetectorType;

                        // Set a wavelength Pon measurement data.
                        PMMeasureData measureData = new PMMeasureData();
                        measureData.Wavelength = pon.Wavelength;
                        measureData.MeasurementUnit = Unit.W;
                        measureData.MeasurementMode = PMMeasurementMode.AbsolutePower;
                        measureData.CorrectionFactor = DefaultCorrectionFactor;

                        pmMeasure.Measures.Add(measureData);

                        this.ponMeasurements.Add(pmMeasure);
                    }
                }
            }           
        }

        /// <summary>
        /// Fill the reference.
        /// </summary>
        private void FillReference()
        {            
            if (eepromCalibration == null)
            {
                return;
            }

            // Initialize default reference values that will be attributed in each
            // references based on the logical index of their current associated channels.
            if (this.defaultReferenceValue == null)
            {
                this.defaultReferenceValue = new PMMeasureValue();
                this.defaultReferenceValue.DisplayFactor = DefaultDisplayFactor;

                // Default reference value is defined in Watt as per Requirement (MRD-11955)
                this.defaultReferenceValue.Value = PowerRatioEpsilon;
            }
            
            // Initialize reference value for the broadband measurement configuration
            // as well as the PON ones if not initialised.
            if (currentConfig.BroadbandWavelength > 0.0 &&
                !broadbandReferences.ContainsKey(currentConfig.BroadbandWavelength))
            {
                // Object cloned to not have the same references between the default value
                // and references.
                PMMeasureValue broadbandRef = (PMMeasureValue)this.defaultReferenceValue.Clone();                

                broadbandReferences[currentConfig.BroadbandWavelength] = broadbandRef;

                // Get the respective Channel object associated with the currently configured
                // logical broadband.            
                Eeprom.Channel channel = 
                    eepromCalibration.Channels[this.eepromCalibration.Broadband.LogicalIndex];

                // Reworked per MRD-11955
                broadbandRef.DbmLimitList = channel.DbmLimitList;
                broadbandRef.DbmResolutionList = channel.DbmResolutionList;
                broadbandRef.PowerResolutionList = channel.PowerResolutionList;
            }

            foreach (double wavelength in currentConfig.PonWavelengths)
            {
                double pureWavelength = (double)wavelength;

                if (!ponReferences.ContainsKey(pureWavelength))
                {
                    // Object cloned to not have the same references between the default value
                    // and references.
                    PMMeasureValue ponRef = (PMMeasureValue)this.defaultReferenceValue.Clone();

                    ponReferences[pureWavelength] = ponRef;

                    // Get the respective Channel object associated with the currently configured
                    // logical detector.
                    Eeprom.Channel channel = 
                        eepromCalibration.Channels[this.eepromCalibration.PonList.FindByWavelength(pureWavelength).LogicalIndex];

                    // Reworked per MRD-11955
                    ponRef.DbmLimitList = channel.DbmLimitList;
                    ponRef.DbmResolutionList = channel.DbmResolutionList;
                    ponRef.PowerResolutionList = channel.PowerResolutionList;
                }
            }
        }

#endregion

#region Private Methods

        /// <summary>
        /// Validate the current state.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Method is not allowed in the current state.</exception>
        /// <exception cref="System.ObjectDisposedException">The object is disposed.</exception>
        private void ValidateState()
        {
            if (simulatorInternal != null)
            {
                return;
            }

            if (controller == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            // State is read through the property, so a module marked not ready after resume blocks
            // every hardware call.
            if (this.State != Ralsanex.Kernos.Instrument.State.Operational)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Calculate optical constant based span list.
        /// </summary>
        private void CalculateOpticalConstant()
        {
            // Broadband calculation.
            broadbandOpticalConstants.Clear();
            if (eepromCalibration != null &&
                eepromCalibration.Broadband != null &&
                eepromCalibration.Channels.Count > 0)
            {
                Eeprom.Broadband broadband = eepromCalibration.Broadband;

                if (broadband.LogicalIndex < eepromCalibration.Channels.Count)
                {
                    // Get the respective Channel object associated with the currently configured
                    // logical broadband.            
                    Eeprom.Channel channel = eepromCalibration.Channels[broadband.LogicalIndex];

                    if (channel.OpticalCalibration != null &&
                        channel.OpticalCalibration.OpticalCalibrationDataList.Count > 0)
                    {
                        Eeprom.OpticalCalibrationDataCollection constants = 
                            channel.OpticalCalibration.OpticalCalibrationDataList;

                        // With N calibration points there are N-1 spans. With only one point,
                        // nothing is interpolated and the broadband constants stay empty.
                        int calibrationCount = constants.Count - 1;

                        if(calibrationCount > 0)
                        {
                            // This is only a capacity hint, sized to one entry per nanometre over
                            // the whole broadband span, inclusive.
                            int capacity = 
                                System.Convert.ToInt32((broadband.WavelengthSpanEnd 
                                                - broadband.WavelengthSpanStart) / 0.000000001) + 1;
                            
                            broadbandOpticalConstants = new Dictionary<double, double>(capacity, new WavelengthComparer());

                            for (int index = 0; index < calibrationCount; index++)
                            {
                                // The first span is stretched back to the broadband span start, so
                                // wavelengths below the first calibration point are extrapolated
                                // from the first two points.
                                if (index == 0)
                                {
                                    CalculateSpanOpticalConstant(constants[index], constants[index + 1],
                                        broadband.WavelengthSpanStart,
                                        calibrationCount == 1 ? broadband.WavelengthSpanEnd + 0.000000001 : constants[index + 1].Wavelength,
                                        broadbandOpticalConstants);
                                }
                                else if(index == calibrationCount - 1)
                                {
                                    CalculateSpanOpticalConstant(constants[index], constants[index + 1],
                                       constants[index].Wavelength, broadband.WavelengthSpanEnd + 0.000000001,
                                       broadbandOpticalConstants);
                                }
                                else
                                {
                                    CalculateSpanOpticalConstant(constants[index], constants[index + 1],                                    
                                        constants[index].Wavelength, constants[index + 1].Wavelength,                                                                               
                                        broadbandOpticalConstants);
                                }
                            }
                        }
                    }
                }
            }
            
            // Pon calculation.
            ponOpticalConstants.Clear();
            if (eepromCalibration != null &&
                eepromCalibration.PonList.Count > 0 &&
                eepromCalibration.Channels.Count > 0)
            {
                ponOpticalConstants = new Dictionary<double, double>(eepromCalibration.PonList.Count, new WavelengthComparer());

                foreach (Eeprom.Pon pon in eepromCalibration.PonList)
                {
                    if (pon.LogicalIndex < eepromCalibration.Channels.Count)
                    {
                        // Get the respective Channel object associated with the currently configured
                        // logical detector.            
                        Eeprom.Channel channel = eepromCalibration.Channels[pon.LogicalIndex];

                        if (channel.OpticalCalibration != null)
                        {
                            // Find corresponding optical constant.
                            Eeprom.OpticalCalibrationData data = channel.OpticalCalibration.OpticalCalibrationDataList.FindByWavelength(pon.Wavelength);

                            if (data == null)
                            {
                                // If the pon is a substracted wavelength, we can use the broadband opticalconstant
                                double opticalConstant;
                                // A PON wavelength with no optical point of its own borrows the
                                // interpolated broadband constant, but only when it is on the
                                // broadband logical channel. The broadband constants must
                                // therefore be computed before this block.
                                if (eepromCalibration.Broadband != null &&
                                    eepromCalibration.Broadband.LogicalIndex == pon.LogicalIndex &&
                                    this.broadbandOpticalConstants.TryGetValue(pon.Wavelength, out opticalConstant))
                                {
                                    // Add throws if two PON entries share a wavelength within
                                    // 1e-13.
                                    ponOpticalConstants.Add(pon.Wavelength, opticalConstant);                                    
                                }
                            }
                            else
                            {
                                ponOpticalConstants.Add(pon.Wavelength, data.OpticalConstant);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculate optical constant for a given span.
        /// </summary>
        /// <param name="firstConstant">First constant.</param>
        /// <param name="secondConstant">Second constant.</param>
        /// <param name="wavelengthSpanStart">Wavelenght span start.</param>
        /// <param name="wavelengthSpanEnd">Wavelenght span end.</param>
        /// <param name="opticalConstants">Optical constant dictionary.</param>
        private void CalculateSpanOpticalConstant(
            Eeprom.OpticalCalibrationData firstConstant,
            Eeprom.OpticalCalibrationData secondConstant,
            double wavelengthSpanStart,
            double wavelengthSpanEnd,
            Dictionary<double, double> opticalConstants)
        {
            // The span is stepped in 1e-9 increments, one nanometre when wavelengths are in
            // metres. For example, a span from 1.260e-6 to 1.650e-6 gives Convert.ToInt32(390.0) =
            // 390 entries. Convert.ToInt32 rounds, so float error such as 389.9999 still gives
            // 390.
            int limit = System.Convert.ToInt32((wavelengthSpanEnd - wavelengthSpanStart) / 0.000000001);
            // Linear interpolation between two calibration points. Equal wavelengths in both
            // points divide by zero, which gives an infinite or NaN slope.
            double slope = (secondConstant.OpticalConstant - firstConstant.OpticalConstant)
                           / (secondConstant.Wavelength - firstConstant.Wavelength);

            // This is the same line written as an intercept. For points (w1, k1) and (w2, k2) it
            // is b = (k2*w1 - k1*w2)/(w1 - w2), so slope*w1 + b = k1.
            double yIntercept = (secondConstant.OpticalConstant * firstConstant.Wavelength
                                 - firstConstant.OpticalConstant * secondConstant.Wavelength)
                                 / (firstConstant.Wavelength - secondConstant.Wavelength);

            // The start is rounded to 9 decimals so keys fall on the nanometre grid. The keys then
            // drift by accumulated float error, and the 1e-13 comparer absorbs that drift.
            double wavelengthKey = Math.Round(wavelengthSpanStart, 9);

            for (int index = 0; index < limit; index++)
            {
                // Add throws on a duplicate key. Adjacent spans therefore must not overlap: each
                // span ends just before the next one's start, because the loop stops at limit and
                // leaves out the end point.
                opticalConstants.Add(wavelengthKey, slope * wavelengthKey + yIntercept);

                wavelengthKey += 0.000000001;
            }
        }

        /// <summary>
        /// Returns whether or not the instrument is simulated from the address.
        /// </summary>
        /// <param name="moduleAddress">Address of the instrument.</param>
        private static bool IsSimulator(string moduleAddress)
        {
            return !string.IsNullOrEmpty(moduleAddress) && moduleAddress.StartsWith("simulator:", StringComparison.Ordinal);
        }

        /// <summary>
        /// Parses a pnpdevice based address extracting a serial port address from it.
        /// </summary>
        /// <param name="moduleAddress">Address of the instrument.</param>
        private static string ParsePnpAddress(string moduleAddress)
        {
            // The prefix comparison here is culture-sensitive, unlike the ordinal check in
            // IsSimulator.
            if (moduleAddress.StartsWith("pnpdevice:"))
            {
                // This strips the 10-character pnpdevice: prefix and an optional _PM suffix.
                moduleAddress = moduleAddress.Remove(0, 10);
                if (moduleAddress.EndsWith("_PM"))
                {
                    moduleAddress = moduleAddress.Remove(moduleAddress.Length - 3, 3);
                }
            }
            else
            {
                throw new ArgumentException("The specified address is not supported.");
            }

            return moduleAddress;
        }

#endregion

        /// <summary>
        /// Represent an IEqualityComparer for wavelength, enabling the use of key as double with 1pm precision
        /// in Dictionary.
        /// </summary>
        private class WavelengthComparer : IEqualityComparer<double>
        {
            /// <summary>
            /// Determines whether two object instances are equal.
            /// </summary>
            /// <param name="wavelength1">The first wavelength to be compared.</param>
            /// <param name="wavelength2">The second wavelength to be compared.</param>
            public bool Equals(double wavelength1, double wavelength2)
            {
                // Two wavelengths are equal when they differ by less than 1e-13; the keys are in
                // metres, so this is far finer than a picometre. Because this test is not
                // transitive, the hash code cannot be bucketed by value.
                return Math.Abs(wavelength1 - wavelength2) < 0.0000000000001;
            }

            /// <summary>
            /// Returns a hash code.
            /// </summary>
            /// <param name="wavelength">The wavelength to be compared.</param>
            public int GetHashCode(double wavelength)
            {
                // A constant hash code is needed so that near-equal wavelengths land in the same
                // bucket and reach Equals. It also makes every dictionary lookup a linear scan
                // over all keys.
                return 0;
            }
        }

        /// <summary>
        /// Internal class specialized in handle instrument simulators.
        /// </summary>
        internal class InstrumentSimulatorInternal
        {
#region Fields Declaration

            /// <summary>
            /// Get the parent.
            /// </summary>
            private readonly Instrument parent;

            /// <summary>
            /// On which scale to have the signal into respect the values.
            /// </summary>
            private int scaleIndex;

#endregion

#region Constructor
            /// <summary>
            /// Initializes a new instance of the <see cref="InstrumentSimulatorInternal"/> class.
            /// </summary>
            /// <param name="parent">The parent.</param>
            /// <param name="address">The address.</param>
            /// <param name="context">The context.</param>
            /// <param name="specificParameter">The specific parameters.</param>
            public InstrumentSimulatorInternal(Instrument parent, object address, Context context, object specificParameter)
            {
                this.parent = parent;

                // A Calibration passed in overrides the embedded configuration files.
                this.parent.eepromCalibration = specificParameter as Eeprom.Calibration;

                if (this.parent.eepromCalibration == null)
                {
                    try
                    {
                        // Try to load the matching configuration file.
                        string moduleName = address.ToString();
                        if (moduleName.StartsWith("simulator:", StringComparison.Ordinal))
                        {
                            // Revove the "simulator:" prefix
                            moduleName = moduleName.Remove(0, 10);
                        }

                        Stream storageStream;
                        // Any model name containing OPM2 maps to one shared resource file.
                        if (moduleName.IndexOf("OPM2") != -1)
                        {
                            storageStream = this.GetType().Assembly.GetManifestResourceStream(
                                "Ralsanex.Otdr.PowerMeter.SimulatorConfigs.FTB-700-OPM2.xml");
                        }
                        else
                        {
                            storageStream = this.GetType().Assembly.GetManifestResourceStream(
                                "Ralsanex.Otdr.PowerMeter.SimulatorConfigs." + moduleName + ".xml");
                        }

                        using (storageStream)
                        {
                            if (storageStream == null)
                            {
                                // A missing resource is turned into FileNotFoundException so that
                                // it falls back to the generic configuration below.
                                throw new System.IO.FileNotFoundException();
                            }

                            this.parent.eepromCalibration = Eeprom.EepromStorage.XmlLoad(storageStream);
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        // If the exact configuration was not found, use the generic Eeprom.Calibration.
                        Stream storageStream = 
                            this.GetType().Assembly.GetManifestResourceStream(
                            "Ralsanex.Otdr.PowerMeter.SimulatorConfigs.FTB-700.xml");

                        using (storageStream)
                        {
                            this.parent.eepromCalibration = Eeprom.EepromStorage.XmlLoad(storageStream);
                        }
                    }
                }

                this.parent.instrumentAddress = address;
                this.parent.controllerAddress = address.ToString();
                                
                this.parent.UpdateFromEeprom();

                // Create the serial number from the model.
                string modelName = this.parent.moduleManifest.ModelName;
                if (string.IsNullOrEmpty(modelName))
                {
                    this.parent.moduleManifest.SerialNumber = "SIM0000000";
                }
                else
                {                    
                    // The ushort sum wraps on overflow. For example, bytes 65+66+67 give 198,
                    // formatted as 00C6.
                    ushort checksum = 0;
                    foreach (byte b in System.Text.Encoding.ASCII.GetBytes(modelName))
                    {
                        checksum += b;
                    }

                    // Substring throws when the model name is shorter than 3 characters.
                    this.parent.moduleManifest.SerialNumber = "SIM" + modelName.Substring(0, 3) + checksum.ToString("X4");
                }
            }
#endregion

#region Properties

            /// <summary>
            /// Gets the firmware versions.
            /// </summary>
            /// <value>The firmware versions.</value>
            public string[] FirmwareVersions
            {
                get
                {
                    string[] ret = new string[1];
                    ret[0] = "InstrumentSimulator";
                    return ret;
                }
            }

            /// <summary>
            /// Gets the module state.
            /// </summary>
            /// <value>State of the module .</value>
            public State State
            {
                get
                {
                    return Ralsanex.Kernos.Instrument.State.Operational;
                }
            }

            /// <summary>
            /// Gets the instrument identification.
            /// </summary>
            /// <value>The instrument identification.</value>
            public string Identification
            {
                get
                {
                    return string.Format("DORLEREX - {0} - {1}", this.parent.moduleManifest.ModelName, this.parent.moduleManifest.SerialNumber);
                }
            }
#endregion

#region Method
            /// <summary>
            /// Gets the broadband power measurement.
            /// </summary>
            /// <returns>The broadband power measurement.</returns>
            public PMMeasureCollection GetBroadbandPower()
            {
                if (this.parent.eepromCalibration == null)
                {
                    throw new InvalidOperationException("The measurement cannot be taken because the EEPROM has not been set or is corrupeted.");
                }

                PMMeasureCollection broadbandMeasurement = new PMMeasureCollection();

                Eeprom.Broadband broadband = this.parent.eepromCalibration.Broadband;

                if (broadband != null &&
                    broadband.WavelengthSpanStart - 0.0000000000001 <= this.parent.currentConfig.BroadbandWavelength &&
                    broadband.WavelengthSpanEnd + 0.0000000000001 >= this.parent.currentConfig.BroadbandWavelength)
                {
                    Eeprom.Channel channel = 
                        this.parent.eepromCalibration.Channels[broadband.LogicalIndex];
                    
                    if (channel != null)
                    {
                        PMMeasure pmMeasure = new PMMeasure();
                        pmMeasure.DateTime = DateTime.UtcNow;
                        pmMeasure.ChannelIndex = channel.PhysicalIndex;
                        pmMeasure.DetectorType = channel.DetectorType;

                        PMMeasureData pmMeasureData = new PMMeasureData();

                        pmMeasureData.MeasurementMode = PMMeasurementMode.AbsolutePower;
                        
                        pmMeasureData.Wavelength = this.parent.currentConfig.BroadbandWavelength;
                        pmMeasureData.CorrectionFactor = DefaultCorrectionFactor;

                        pmMeasureData.Power = new PMMeasureValue();
                        pmMeasureData.Power.DisplayFactor = DefaultDisplayFactor;
                        pmMeasureData.Power.DbmLimitList = channel.DbmLimitList;
                        pmMeasureData.Power.DbmResolutionList = channel.DbmResolutionList;
                        pmMeasureData.Power.PowerResolutionList = channel.PowerResolutionList;
                        pmMeasureData.Power.Value = GetSimulatedPowerValue(
                            true,
                            DateTime.Now.Second,
                            DateTime.Now.Second + 1,
                            1.1);
                        
                        pmMeasureData.ApplyCorrectionFactor();

                        pmMeasure.Measures.Add(pmMeasureData);
                        broadbandMeasurement.Add(pmMeasure);
                    }
                }

                return broadbandMeasurement;
            }

            /// <summary>
            /// Gets the Pon power measurement.
            /// </summary>
            /// <returns>The Pon power measurement.</returns>
            public PMMeasureCollection GetPonPower()
            {
                if (this.parent.eepromCalibration == null)
                {
                    throw new InvalidOperationException("The measurement cannot be taken because the EEPROM has not been set or is corrupeted.");
                }

                double offset = 1.0;
                DateTime measureTime = DateTime.UtcNow;
                Guid guid = Guid.NewGuid();
                PMMeasureCollection pmMeasureCollection = new PMMeasureCollection();

                foreach (double wavelength in this.parent.currentConfig.PonWavelengths)
                {
                    double pureWavelength = (double)wavelength;

                    foreach (Eeprom.Pon pon in this.parent.eepromCalibration.PonList)
                    {
                        if (Math.Abs(pureWavelength - pon.Wavelength) < 0.0000000000001)
                        {
                            Eeprom.Channel ponChannel = this.parent.eepromCalibration.Channels[pon.LogicalIndex];

                            if (ponChannel == null)
                            {
                                break;
                            }

                            PMMeasure pmMeasure = new PMMeasure();
                            pmMeasure.DateTime = measureTime;
                            pmMeasure.Link = guid;
                            pmMeasure.ChannelIndex = ponChannel.PhysicalIndex;                            
                            pmMeasure.DetectorType = ponChannel.DetectorType;

                            PMMeasureData pmMeasureData = new PMMeasureData();                            
                            pmMeasureData.Wavelength = pon.Wavelength;

                            pmMeasureData.MeasurementMode = PMMeasurementMode.AbsolutePower;
                            pmMeasureData.CorrectionFactor = DefaultCorrectionFactor;

                            pmMeasureData.Power = new PMMeasureValue();
                            pmMeasureData.Power.DbmLimitList = new double[] {-15, -25, -30};
                            pmMeasureData.Power.DbmResolutionList = new double[] { 0.001, 0.01, 0.1, 1.0 };
                            pmMeasureData.Power.PowerResolutionList = ponChannel.PowerResolutionList;
                            pmMeasureData.Power.DisplayFactor = DefaultDisplayFactor;
                            pmMeasureData.Power.Value = GetSimulatedFullRangePowerValue(
                                true,
                                30 - DateTime.Now.Second * 2,
                                30 - DateTime.Now.Second * 2 + 2,
                                offset);

                            pmMeasureData.ApplyCorrectionFactor();

                            // Bump to next offset, doesn't matter if it is burned or not, we don't want same noise.
                            offset += 0.1;

                            pmMeasure.Measures.Add(pmMeasureData);
                            pmMeasureCollection.Add(pmMeasure);

                            break;
                        }
                    }
                }

                return pmMeasureCollection;
            }

            /// <summary>
            /// Gets the reference power.
            /// </summary>
            /// <param name="channelIndex">Index of the channel.</param>
            /// <returns></returns>
            public double GetPower(int channelIndex, out int scaleIndex)
            {
                lock (parent.SyncRoot)
                {
                    // This mirrors the hardware status, which reports the scale set minus one.
                    // Scale 0 reports status 3.
                    if (this.scaleIndex == 0)
                    {
                        scaleIndex = 3;
                    }
                    else
                    {
                        scaleIndex = this.scaleIndex - 1;
                    }

                    if (this.parent.eepromCalibration != null && 
                        channelIndex >= 0 &&
                        parent.eepromCalibration.Channels.Count > channelIndex)
                    {
                        Eeprom.Channel channel = parent.eepromCalibration.Channels[channelIndex];

                        if (channel.ElectricalCalibration != null &&
                           scaleIndex >= 0 &&
                           channel.ElectricalCalibration.Scales.Count > scaleIndex)
                        {
                            // The simulator returns the scale offset, so the calibrated value
                            // becomes zero watts.
                            return channel.ElectricalCalibration.Scales[scaleIndex].Offset;
                        }
                    }

                    return 0.0;
                }
            }

            /// <summary>
            /// Gets the electrical scale of the specified channel.
            /// </summary>
            /// <param name="channelIndex">Index of the channel.</param>
            /// <returns>The electrical scale</returns>
            public int GetElectricalScale(int channelIndex)
            {
                return this.scaleIndex;
            }

            /// <summary>
            /// Sets the electrical scale of the specified channel.
            /// </summary>
            /// <param name="channelIndex">Index of the channel.</param>
            /// <param name="scaleIndex">Electrical scale index.</param>
            public void SetElectricalScale(int channelIndex, int scaleIndex)
            {
                this.scaleIndex = scaleIndex;
            }

            /// <summary>
            /// Gets a value between min and max.
            /// </summary>
            /// <param name="sign">if set to <c>true</c> [sign].</param>
            /// <param name="min">The min.</param>
            /// <param name="max">The max.</param>
            /// <param name="mux">The mux.</param>
            /// <returns>Value</returns>
            private static double GetSimulatedPowerValue(bool sign, int min, int max, double mux)
            {
                // Two Random instances created at the same moment may share a seed. The result is
                // a dBm value between min*mux and max*mux plus a fraction below 1.
                double value = new Random().NextDouble() + new Random().Next(min, max) * mux;
                
                if (sign)
                {                    
                    value *= -1.0;
                }                

                // Values above -5 dBm act as over-range, values from -9 to -5 dBm give NaN, and
                // values below -55 dBm act as under-range.
                if (value > -5.0)
                {
                    return double.PositiveInfinity;
                }

                if (value > -9.0)
                {
                    return double.NaN;
                }

                if (value < -55.0)
                {
                    return double.NegativeInfinity;
                }

                return Kernos.Convert.ToUnit(value, Unit.dBm, Unit.W);
            }

            /// <summary>
            /// Gets a value between min and max.
            /// </summary>
            /// <param name="sign">if set to <c>true</c> [sign].</param>
            /// <param name="min">The min.</param>
            /// <param name="max">The max.</param>
            /// <param name="mux">The mux.</param>
            /// <returns>Value</returns>
            private static double GetSimulatedFullRangePowerValue(bool sign, int min, int max, double mux)
            {
                double value = new Random().NextDouble() + new Random().Next(min, max) * mux;

                return Kernos.Convert.ToUnit(value, Unit.dBm, Unit.W);
            }
#endregion
        }
    }
}
