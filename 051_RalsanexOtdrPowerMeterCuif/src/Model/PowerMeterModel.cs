namespace Ralsanex.Otdr.PowerMeter.Cuif.Model
{
    #region
    using System;
    using System.Collections.Generic;

    using Ralsanex.Kernos.UI.Plugin;
    using Ralsanex.Olm.Cuif.MvpBase;

    #endregion

    /// <summary>
    ///    Model for the power meter.
    /// </summary>
    public class PowerMeterModel : IMvpModel
    {
        #region Static Fields
        /// <summary>
        /// The measurement index.
        /// </summary>
        private const int MEASUREMENT_INDEX = 0;

        /// <summary>
        /// The instance (singleton).
        /// </summary>
        private static PowerMeterModel instance;
        #endregion

        #region Fields
        /// <summary>    
        ///    keeps the registered list.
        /// </summary> 
        private readonly List<IMvpPresenter> registeredMvpPresenters;
        /// <summary>
        /// The identifier.
        /// </summary>
        private VariableDataElement<string> identifier;

        /// <summary>
        /// The supported wavelengths list.
        /// </summary>
        private FixedDataElement<string> supportedWavelengthsList;

        /// <summary>
        /// The first measurement wavelength.
        /// </summary>
        private VariableDataElement<double> firstMeasureWavelength;

        /// <summary>
        /// The second measurement wavelength.
        /// </summary>
        private VariableDataElement<double> secondMeasureWavelength;

        /// <summary>
        /// The first measurement power.
        /// </summary>
        private VariableDataElement<string> firstMeasurePower;

        /// <summary>
        /// The second measurement power.
        /// </summary>
        private VariableDataElement<string> secondMeasurePower;

        /// <summary>
        /// The first measurement of minimum power threshold.
        /// </summary>
        private VariableDataElement<double> firstMeasureMimimumPowerThreshold;

        /// <summary>
        /// The second measurement of minimum power threshold.
        /// </summary>
        private VariableDataElement<double> secondMeasureMimimumPowerThreshold;

        /// <summary>
        /// The first measurement of maximum power threshold.
        /// </summary>
        private VariableDataElement<double> firstMeasureMaximumPowerThreshold;

        /// <summary>
        /// The second measurement of maximum power threshold.
        /// </summary>
        private VariableDataElement<double> secondMeasureMaximumPowerThreshold;

        /// <summary>
        /// Whether to a apply the power threshold for the first measurement of minimum power.
        /// </summary>
        private bool isMinimumPowerThresholdApplicableForFirstMeasure;

        /// <summary>
        /// Whether to a apply the power threshold for the second measurement of minimum power.
        /// </summary>
        private bool isMinimumPowerThresholdApplicableForSecondMeasure;

        /// <summary>
        /// Whether to a apply the power threshold for the first measurement of maximum power.
        /// </summary>
        private bool isMaximumPowerThresholdApplicableForFirstMeasure;

        /// <summary>
        /// Whether to a apply the power threshold for the second measurement of maximum power.
        /// </summary>
        private bool isMaximumPowerThresholdApplicableForSecondMeasure;

        /// <summary>
        /// The power meter preference model.
        /// </summary>
        private PowerMeterPreferenceModel powerMeterPreferenceModel;

        /// <summary>
        /// The power meter IMeasurement collection.
        /// </summary>
        private List<IMeasurement> pmMeasurements;

        /// <summary>
        /// The target power meter IMeasurement data element.
        /// </summary>
        private VariableDataElement<IMeasurement> targetPMMeasurement;

        /// <summary>
        /// Whether to display the quick power meter save button.
        /// </summary>
        private VariableDataElement<bool> displayQuickPowerMeterSaveButton;

        /// <summary>
        /// Whether to display the identifier information.
        /// </summary>
        private VariableDataElement<bool> displayIdentifierInformation;

        /// <summary>
        /// Whether the timer is stopped.
        /// </summary>
        private VariableDataElement<bool> stopTimer;

        /// <summary>
        /// The measure count.
        /// </summary>
        private int measureCount;
        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Power meter model constructor.
        /// </summary>
        private PowerMeterModel()
        {
            // The singleton constructor wires itself to the shared measure model and preference
            // model; because the handlers are never detached, a new instance created after
            // UnRegisterMvpPresenter clears the singleton adds a second subscription while the old
            // instance stays reachable through those events.
            this.measureModel = ServiceRepository.PmMeasureModel;
            this.powerMeterPreferenceModel = PowerMeterPreferenceModel.GetInstance();
            this.measureModel.PmMeasureUpdated += new EventHandler(this.measureModel_PmMeasureUpdated);
            // Only a change to the preference IsModified flag rebuilds the wavelength list; the
            // handler ignores the update when the flag turns false.
            this.powerMeterPreferenceModel.IsModified.DataElementUpdated += this.IsModified_DataElementUpdated;
            this.registeredMvpPresenters = new List<IMvpPresenter>();
            // pmMeasurements refers to the same list as PlugOperations.ProcessingMeasurements, so
            // readings added by targetPMMeasurement_DataElementUpdated are visible here too.
            this.pmMeasurements = PlugOperations.ProcessingMeasurements;
            // The data elements must exist before the handler is attached and before
            // setPowerMeterIMeasurementElement runs, because that call writes
            // targetPMMeasurement.Value and the handler then reads the first and second measure
            // fields.
            this.createDataElements();
            // Attaching after createDataElements means the initial build from existing
            // measurements does not add anything to ProcessingMeasurements; only the assignment
            // made by the next line, and later device updates, do.
            this.targetPMMeasurement.DataElementUpdated += new EventHandler(this.targetPMMeasurement_DataElementUpdated);
            // If a reading is already held by the measure model, it is pushed through the handler
            // at once, which appends it to ProcessingMeasurements as a new entry.
            this.setPowerMeterIMeasurementElement();
        }

        /// <summary>
        /// The is modified data element update.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        private void IsModified_DataElementUpdated(object sender, EventArgs e)
        {
            // Rebuilds the options from the helper source so a changed preference is reflected in
            // the selectable wavelengths and the stored last selection.
            if (this.powerMeterPreferenceModel.IsModified.Value == true)
            {
                Dictionary<string, object> wavelengthsList = new Dictionary<string, object>();
                HelperClass.CreatePowerMeterWavelengthsdataSource(wavelengthsList);
                createWaveelngthsListField(wavelengthsList);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// The measure model power meter measure updated.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void measureModel_PmMeasureUpdated(object sender, EventArgs e)
        {
            // Every device update wraps the current reading in a new PMMeasurement, so the
            // assignment always raises the update handler even when the reading is unchanged.
            this.targetPMMeasurement.Value = new PMMeasurement(this.measureModel.OriginalPMMeasure as Ralsanex.Kernos.Optical.PMMeasure);
        }

        /// <summary>
        /// The target power meter measurement data element updated.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        private void targetPMMeasurement_DataElementUpdated(object sender, EventArgs e)
        {
            // Each update appends, so the list grows by one per reading; only the first and second
            // entries are shown.
            IMeasurement measurement = this.targetPMMeasurement.Value;
            PlugOperations.ProcessingMeasurements.Add(measurement);

            // With a third or later reading neither branch runs, leaving measureCount at 2 and the
            // displayed values from the first two readings.
            if (PlugOperations.ProcessingMeasurements.Count == 1)
            {
                this.measureCount = 1;
                this.setFirstMeasureData();
            }
            else if (PlugOperations.ProcessingMeasurements.Count == 2)
            {
                this.measureCount = 2;
                this.setSecondMeasureData();
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the target power meter measurement.
        /// </summary>
        public VariableDataElement<IMeasurement> TargetPMMeasurement
        {
            get
            {
                return this.targetPMMeasurement;
            }

            set
            {
                this.targetPMMeasurement = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsMaximumPowerThresholdIsApplayedForSecondMeasure.
        /// </summary>
        public bool IsMaximumPowerThresholdApplicableForSecondMeasure
        {
            get
            {
                return this.isMaximumPowerThresholdApplicableForSecondMeasure;
            }

            set
            {
                this.isMaximumPowerThresholdApplicableForSecondMeasure = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsMaximumPowerThresholdIsApplayedForFirstMeasure.
        /// </summary>
        public bool IsMaximumPowerThresholdApplicableForFirstMeasure
        {
            get
            {
                return this.isMaximumPowerThresholdApplicableForFirstMeasure;
            }

            set
            {
                this.isMaximumPowerThresholdApplicableForFirstMeasure = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsMinimumPowerThresholdApplayedForSecondMeasure.
        /// </summary>
        public bool IsMinimumPowerThresholdApplicableForSecondMeasure
        {
            get
            {
                return this.isMinimumPowerThresholdApplicableForSecondMeasure;
            }

            set
            {
                this.isMinimumPowerThresholdApplicableForSecondMeasure = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsMinimumPowerThresholdApplayedForFirstMeasure.
        /// </summary>
        public bool IsMinimumPowerThresholdApplicableForFirstMeasure
        {
            get
            {
                return this.isMinimumPowerThresholdApplicableForFirstMeasure;
            }

            set
            {
                this.isMinimumPowerThresholdApplicableForFirstMeasure = value;
            }
        }

        /// <summary>
        /// Gets or sets measureCount.
        /// </summary>
        public int MeasureCount
        {
            get
            {
                return this.measureCount;
            }

            set
            {
                this.measureCount = value;
            }
        }

        /// <summary>
        /// Gets a SupportedWavelengthsList that is supported by the measurement tool.
        /// </summary>
        public FixedDataElement<string> SupportedWavelengthsList
        {
            get
            {
                return this.supportedWavelengthsList;
            }

            set
            {
                this.supportedWavelengthsList = value;
            }
        }

        /// <summary>
        /// Gets Identifier.
        /// </summary>
        public VariableDataElement<string> Identifier
        {
            get
            {
                return this.identifier;
            }

            set
            {
                this.identifier = value;
            }
        }
        /// <summary>
        /// Gets FirstMeasurePower.
        /// </summary>
        public VariableDataElement<string> FirstMeasurePower
        {
            get
            {
                return this.firstMeasurePower;
            }

            set
            {
                this.firstMeasurePower = value;
            }
        }

        /// <summary>
        /// Gets SecondMeasurePower.
        /// </summary>
        public VariableDataElement<string> SecondMeasurePower
        {
            get
            {
                return this.secondMeasurePower;
            }

            set
            {
                this.secondMeasurePower = value;
            }
        }

        /// <summary>
        /// Gets FirstMeasureWavelength.
        /// </summary>
        public VariableDataElement<double> FirstMeasureWavelength
        {
            get
            {
                return this.firstMeasureWavelength;
            }

            set
            {
                this.firstMeasureWavelength = value;
            }
        }

        /// <summary>
        /// Gets SecondMeasureWavelength.
        /// </summary>
        public VariableDataElement<double> SecondMeasureWavelength
        {
            get
            {
                return this.secondMeasureWavelength;
            }

            set
            {
                this.secondMeasureWavelength = value;
            }
        }

        /// <summary>
        /// Gets FirstMeasureMimimumPowerThreshold.
        /// </summary>
        public VariableDataElement<double> FirstMeasureMimimumPowerThreshold
        {
            get
            {
                return this.firstMeasureMimimumPowerThreshold;
            }

            set
            {
                this.firstMeasureMimimumPowerThreshold = value;
            }
        }

        /// <summary>
        /// Gets SecondMeasureMimimumPowerThreshold.
        /// </summary>
        public VariableDataElement<double> SecondMeasureMimimumPowerThreshold
        {
            get
            {
                return this.secondMeasureMimimumPowerThreshold;
            }

            set
            {
                this.secondMeasureMimimumPowerThreshold = value;
            }
        }

        /// <summary>
        /// Gets FirstMeasureMaximumPowerThreshold.
        /// </summary>
        public VariableDataElement<double> FirstMeasureMaximumPowerThreshold
        {
            get
            {
                return this.firstMeasureMaximumPowerThreshold;
            }

            set
            {
                this.firstMeasureMaximumPowerThreshold = value;
            }
        }

        /// <summary>
        /// Gets SecondMeasureMaximumPowerThreshold.
        /// </summary>
        public VariableDataElement<double> SecondMeasureMaximumPowerThreshold
        {
            get
            {
                return this.secondMeasureMaximumPowerThreshold;
            }

            set
            {
                this.secondMeasureMaximumPowerThreshold = value;
            }
        }

        /// <summary>
        /// Gets a DisplayQuickPowerMeterSaveButton.
        /// </summary>
        public VariableDataElement<bool> DisplayQuickPowerMeterSaveButton
        {
            get
            {
                return this.displayQuickPowerMeterSaveButton;
            }

            set
            {
                this.displayQuickPowerMeterSaveButton = value;
            }
        }

        /// <summary>
        /// Gets a DisplayIdentifierInformation.
        /// </summary>
        public VariableDataElement<bool> DisplayIdentifierInformation
        {
            get
            {
                return this.displayIdentifierInformation;
            }

            set
            {
                this.displayIdentifierInformation = value;
            }
        }

        /// <summary>
        /// Gets A StopTimer.
        /// </summary>
        public VariableDataElement<bool> StopTimer
        {
            get
            {
                return this.stopTimer;
            }

            set
            {
                this.stopTimer = value;
            }
        }
        #endregion

        #region Methods
        

        /// <summary>
        /// Sets the second measure data.
        /// </summary>
        private void setSecondMeasureData()
        {
            // Index 1 is used because this runs only when the list holds exactly two entries.
            MeasureThresholdObject thresholdObjectForSecondMeasure = PlugOperations.ProcessingMeasurements[1].MeasureThresholdInformation;

            if (thresholdObjectForSecondMeasure != null)
            {
                // Items 0 and 1 are read as minimum and maximum; a list with a single item passes
                // this check but throws on index 1.
                if ((thresholdObjectForSecondMeasure.ThresholdItems != null) && (thresholdObjectForSecondMeasure.ThresholdItems.Count > 0))
                {
                    this.SetSecondMeasureMinimumPowerThreshold(thresholdObjectForSecondMeasure.ThresholdItems[0]);
                    this.SetSecondMeasureMaximumPowerThreshold(thresholdObjectForSecondMeasure.ThresholdItems[1]);
                }
            }

            // Wavelength and power are set even when no threshold items exist; both setters do
            // nothing when MeasureThresholdInformation is null.
            this.SetPowerMeterModelSecondWavelength(PlugOperations.ProcessingMeasurements[1]);
            this.SetPowerMeterModelSecondMeasurePower(PlugOperations.ProcessingMeasurements[1]);
        }

        /// <summary>
        /// Sets the first measurement data.
        /// </summary>
        private void setFirstMeasureData()
        {
            // For the first reading the wavelength and power are set before the thresholds, the
            // reverse of the order used for the second reading; the values are independent, so the
            // order does not change the result.
            this.SetPowerMeterModelFirstWavelength(PlugOperations.ProcessingMeasurements[0]);
            this.SetPowerMeterModelFirstMeasurePower(PlugOperations.ProcessingMeasurements[0]);

            MeasureThresholdObject thresholdObjectForFirstMeasure = PlugOperations.ProcessingMeasurements[0].MeasureThresholdInformation;
            if (thresholdObjectForFirstMeasure != null)
            {
                // As for the second reading, items 0 and 1 are taken as minimum and maximum power
                // limits.
                if ((thresholdObjectForFirstMeasure.ThresholdItems != null) && (thresholdObjectForFirstMeasure.ThresholdItems.Count > 0))
                {
                    this.SetFirstMeasureMiniimumPowerThreshold(thresholdObjectForFirstMeasure.ThresholdItems[0]);
                    this.SetFirstMeasureMaximumPowerThreshold(thresholdObjectForFirstMeasure.ThresholdItems[1]);
                }
            }
        }

        /// <summary>
        /// Sets the power meter IMeasurement data element.
        /// </summary>
        private void setPowerMeterIMeasurementElement()
        {
            // With no current reading the target element keeps its null value and no handler runs.
            if (this.measureModel.OriginalPMMeasure != null)
            {
                this.targetPMMeasurement.Value = new PMMeasurement(this.measureModel.OriginalPMMeasure as Ralsanex.Kernos.Optical.PMMeasure);
            }
        }

        /// <summary>
        /// The create data elements.
        /// </summary>
        private void createDataElements()
        {
            #region StopTimer
            // The timer starts in the running state (stop flag false).
            this.stopTimer = new VariableDataElement<bool>(false, false, EDataElementState.EDataElementStateEditable, false, false);
            #endregion

            #region Target Power Meter IMeasurement Data Element
            // Starts with a null measurement; the update handler is attached only after this
            // element exists.
            this.targetPMMeasurement = new VariableDataElement<IMeasurement>(null, null, EDataElementState.EDataElementStateEditable, null, null);
            #endregion

            #region Identifier
            this.identifier = new VariableDataElement<string>("Idenifier", string.Empty, string.Empty, EDataElementState.EDataElementStateReadonly, null, null);
            #endregion

            #region DisplayQuickPowerMeterSaveButton
            // The initial visibility comes from PlugOperations when the model is built and is not
            // refreshed later.
            this.displayQuickPowerMeterSaveButton = new VariableDataElement<bool>("Quickpowermeterdisplay", PlugOperations.DisplayPowerMeterQuickSaveButton, false, EDataElementState.EDataElementStateEditable, false, false);
            #endregion

            #region DisplayIdentifierInformation
            this.displayIdentifierInformation = new VariableDataElement<bool>("Identifierdisplay", PlugOperations.DisplayIdentifierInformation, false, EDataElementState.EDataElementStateEditable, false, false);
            #endregion

            // supportedWavelengthsList is always null here on first construction, so the second
            // branch is the one taken; the first branch applies only if this method runs on an
            // existing list.
            Dictionary<string, object> wavelengthsList = new Dictionary<string, object>();
            HelperClass.CreatePowerMeterWavelengthsdataSource(wavelengthsList);
            if (this.supportedWavelengthsList != null)
            {
                this.SetPowerMeterModelWavelengthsList(wavelengthsList);
            }
            else
            {
                this.createWaveelngthsListField(wavelengthsList);
            }

            #region Fileds initialization if measures are available
            // Restores the fields from measurements already held by PlugOperations, so a reopened
            // screen shows earlier readings; with none, every field gets a NaN or empty default.
            if ((this.pmMeasurements != null) && (this.pmMeasurements.Count > 0))
            {
                // MEASUREMENT_INDEX is 0, so this reads the first measurement and
                // MEASUREMENT_INDEX + 1 the second.
                MeasureThresholdObject thresholdObjectForFirstMeasure = this.pmMeasurements[PowerMeterModel.MEASUREMENT_INDEX].MeasureThresholdInformation;
                if (thresholdObjectForFirstMeasure != null)
                {
                    this.createWavelengthDataElement(thresholdObjectForFirstMeasure);

                    #region Set minimum and maximum power threshold for first measure data element
                    if ((thresholdObjectForFirstMeasure.ThresholdItems != null) && (thresholdObjectForFirstMeasure.ThresholdItems.Count > 0))
                    {
                        #region First Measure Minimum Power
                        ThresholdItem minimumPower = thresholdObjectForFirstMeasure.ThresholdItems[0];
                        // A missing FailValue gives NaN, as in the default fields.
                        double firstMeasureMimimumPowerThresholdValue = minimumPower.FailValue != null ? minimumPower.FailValue.Value : double.NaN;

                        this.isMinimumPowerThresholdApplicableForFirstMeasure = minimumPower.IsApply;

                        if (this.firstMeasureMimimumPowerThreshold != null)
                        {
                            this.SetFirstMeasureMiniimumPowerThreshold(minimumPower);
                        }
                        else
                        {
                            this.firstMeasureMimimumPowerThreshold = new VariableDataElement<double>(
                                "MimimumThresholdDataForFirstWavelength",
                                firstMeasureMimimumPowerThresholdValue,
                                firstMeasureMimimumPowerThresholdValue,
                                EDataElementState.EDataElementStateReadonly,
                                double.NaN,
                                double.NaN);
                        }
                        #endregion

                        #region First Measure Maximum Power
                        // Item 1 is assumed to exist once the list is non-empty.
                        ThresholdItem maximumPower = thresholdObjectForFirstMeasure.ThresholdItems[1];
                        double firstMeasureMaximumPowerThresholdValue = maximumPower.FailValue != null ? maximumPower.FailValue.Value : double.NaN;

                        this.isMaximumPowerThresholdApplicableForFirstMeasure = maximumPower.IsApply;

                        if (this.firstMeasureMaximumPowerThreshold != null)
                        {
                            this.SetFirstMeasureMaximumPowerThreshold(maximumPower);
                        }
                        else
                        {
                            this.firstMeasureMaximumPowerThreshold = new VariableDataElement<double>(
                                "MaximumThresholdDataForFirstWavelength",
                                firstMeasureMaximumPowerThresholdValue,
                                firstMeasureMaximumPowerThresholdValue,
                                EDataElementState.EDataElementStateReadonly,
                                double.NaN,
                                double.NaN);
                        }
                        #endregion
                    }
                    else
                    {
                        this.createDefaultFirstMinPowerThreshold();
                        this.createDefaultFirstMaxPowerThreshold();
                    }
                    #endregion

                    #region Set first measure power
                    if (this.firstMeasurePower != null)
                    {
                        this.SetPowerMeterModelFirstMeasurePower(this.pmMeasurements[PowerMeterModel.MEASUREMENT_INDEX]);
                    }
                    else
                    {
                        this.createDefaultFirstMeasurePower();
                    }
                    #endregion
                }
                else
                {
                    // A first measurement without threshold information gets NaN wavelength and
                    // limits and an empty power string.
                    this.CreateDefaultFieldsForFirstMeasure();
                }

                // measureCount reflects how many readings are shown: 1 here, raised to 2 below
                // when a second is present.
                this.measureCount = 1;

                if (this.pmMeasurements.Count > 1)
                {
                    MeasureThresholdObject thresholdObjectForSecondMeasurement = this.pmMeasurements[PowerMeterModel.MEASUREMENT_INDEX + 1].MeasureThresholdInformation;

                    if (thresholdObjectForSecondMeasurement != null)
                    {
                        // The second wavelength element is built with the second reading's
                        // wavelength as value and the first reading's as the second constructor
                        // argument; thresholdObjectForFirstMeasure may be null here if the first
                        // reading had no threshold information.
                        this.createSecondMeasureavelengthField(thresholdObjectForFirstMeasure, thresholdObjectForSecondMeasurement);

                        #region Set minimum and maximum power threshold for second measure data element
                        if ((thresholdObjectForSecondMeasurement.ThresholdItems != null) && (thresholdObjectForSecondMeasurement.ThresholdItems.Count > 0))
                        {
                            #region Second Measure Minimum Power
                            ThresholdItem minimumPower = thresholdObjectForSecondMeasurement.ThresholdItems[0];
                            double secondMeasureMimimumPowerThresholdValue = minimumPower.FailValue != null ? minimumPower.FailValue.Value : double.NaN;

                            this.isMinimumPowerThresholdApplicableForSecondMeasure = minimumPower.IsApply;

                            if (this.secondMeasureMimimumPowerThreshold != null)
                            {
                                // Set the value for a second measure minimum power threshold.
                                this.SetSecondMeasureMinimumPowerThreshold(minimumPower);
                            }
                            else 
                            {
                                this.secondMeasureMimimumPowerThreshold = new VariableDataElement<double>(
                                    "MimimumThresholdDataForSecondWavelength",
                                    secondMeasureMimimumPowerThresholdValue,
                                    secondMeasureMimimumPowerThresholdValue,
                                    EDataElementState.EDataElementStateReadonly,
                                    double.NaN,
                                    double.NaN);
                            }
                            #endregion

                            #region Second Measure Maximum Power
                            ThresholdItem maximumPower = thresholdObjectForSecondMeasurement.ThresholdItems[1];
                            double secondMeasureMaximumPowerThresholdValue = maximumPower.FailValue != null ? maximumPower.FailValue.Value : double.NaN;

                            this.isMaximumPowerThresholdApplicableForSecondMeasure = maximumPower.IsApply;

                            if (this.secondMeasureMaximumPowerThreshold != null)
                            {
                                this.SetSecondMeasureMaximumPowerThreshold(maximumPower);
                            }
                            else
                            {
                                this.secondMeasureMaximumPowerThreshold = new VariableDataElement<double>(
                                    "MaximumThresholdDataForSecondWavelength",
                                    secondMeasureMaximumPowerThresholdValue,
                                    secondMeasureMaximumPowerThresholdValue,
                                    EDataElementState.EDataElementStateReadonly,
                                    double.NaN,
                                    double.NaN);
                            }
                            #endregion
                        }
                        else
                        {
                            this.createDefaultSecondMinPowerThreshold();
                            this.createDefaultSecondMaxPowerThreshold();
                        }
                        #endregion

                        #region Set second measure power
                        if (this.secondMeasurePower != null)
                        {
                            this.SetPowerMeterModelSecondMeasurePower(this.pmMeasurements[PowerMeterModel.MEASUREMENT_INDEX + 1]);
                        }
                        else
                        {
                            this.createDefaultSecondMeasurePower();
                        }
                        #endregion
                    }
                    else
                    {
                        this.CreateDefaultFieldsForSecondMeasure();
                    }

                    // Set even when the second measurement lacked threshold information and only
                    // got default fields.
                    this.measureCount = 2;
                }
                else
                {
                    this.CreateDefaultFieldsForSecondMeasure();
                }
            }
            #endregion
            else
            {
                // Without stored measurements both readings get NaN wavelengths and limits and
                // empty power strings, and measureCount stays 0.
                this.InitializeDataElementsIfNoMeasuresAvaialble();
            }
        }

        /// <summary>
        /// The create second measureavelength field.
        /// </summary>
        /// <param name="thresholdObjectForFirstMeasurement">
        /// The threshold Object for first measurement.
        /// </param>
        /// <param name="thresholdObjectForSecondMeasurement">
        /// The threshold Object for second measurement.
        /// </param>
        private void createSecondMeasureavelengthField(MeasureThresholdObject thresholdObjectForFirstMeasurement, MeasureThresholdObject thresholdObjectForSecondMeasurement)
        {
            if (this.secondMeasureWavelength != null)
            {
                // Set the value second measure wavelength if the second measure wavelength is available.
                this.SetPowerMeterModelSecondWavelength(this.pmMeasurements[PowerMeterModel.MEASUREMENT_INDEX + 1]);
            }
            else
            {
                // Uses OriginalWaveLength for the value, as the first measure and both
                // Set...Wavelength helpers do.
                this.secondMeasureWavelength = new VariableDataElement<double>(
                    "SecondWavelengthValue",
                    thresholdObjectForSecondMeasurement.OriginalWaveLength,
                    thresholdObjectForFirstMeasurement != null ? thresholdObjectForFirstMeasurement.Wavelength : double.NaN,
                    EDataElementState.EDataElementStateReadonly,
                    double.NaN,
                    double.NaN);
            }
        }

        /// <summary>
        /// The craete default fields for second measure.
        /// </summary>
        private void CreateDefaultFieldsForSecondMeasure()
        {
            this.createDefaultSecondWavelength();
            this.createDefaultSecondMinPowerThreshold();
            this.createDefaultSecondMaxPowerThreshold();
            this.createDefaultSecondMeasurePower();
        }

        /// <summary>
        /// The create waveelengths list data element.
        /// </summary>
        /// <param name="wavelengthsCollection">
        /// The wavelengths collection.
        /// </param>
        private void createWaveelngthsListField(Dictionary<string, object> wavelengthsCollection)
        {
            // Set the first value as a default value.
            string wavelength = string.Empty;
            // The stored selection is kept without the unit; " nm" is appended so it matches the
            // option keys, e.g. "1310" becomes "1310 nm".
            string lastSelectedWavelength = Ralsanex.Otdr.PowerMeter.Cuif.Properties.PowerMeter.Default.LastSelectedWavelength;
            // The literal "No wavelength" marks an explicit choice of no wavelength and is kept
            // without the unit suffix.
            if (!string.IsNullOrEmpty(lastSelectedWavelength) && (lastSelectedWavelength != "No wavelength"))
                lastSelectedWavelength = lastSelectedWavelength.Trim() + " " + Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.nm;
            string defaultWaveLength = Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.NoWavelength;
            // Takes the first key in enumeration order as the fallback selection; with an empty
            // collection it stays string.Empty.
            foreach (string key in wavelengthsCollection.Keys)
            {
                wavelength = key;
                break;
            }

            if (this.supportedWavelengthsList == null)
            {
                // If the last selected wavelength is available and found in the wavelength collection.
                if (!string.IsNullOrEmpty(lastSelectedWavelength) && wavelengthsCollection.ContainsKey(lastSelectedWavelength))
                {
                    wavelength = lastSelectedWavelength;
                }

                this.supportedWavelengthsList = new FixedDataElement<string>("Wavelength Supported", wavelength, string.Empty, EDataElementState.EDataElementStateEditable, wavelengthsCollection);
            }
            else
            {
                // The stored selection is reused if it is in the new collection.
                if (!string.IsNullOrEmpty(lastSelectedWavelength) &&
                    wavelengthsCollection.ContainsKey(lastSelectedWavelength))
                {
                    this.supportedWavelengthsList.Value = lastSelectedWavelength;
                }
                else
                {
                    this.supportedWavelengthsList.Value = wavelength;
                }
            }

            // An explicit "No wavelength" choice overrides any selection made above and shows the
            // localized no-wavelength text.
            if (lastSelectedWavelength == "No wavelength")
            {
                supportedWavelengthsList.Value = defaultWaveLength;
            }
            // Options are replaced after the value is chosen.
            this.supportedWavelengthsList.Options = new List<string>(wavelengthsCollection.Keys);
            this.supportedWavelengthsList.OptionsWithKeyValue = wavelengthsCollection;
        }

        /// <summary>
        /// The create wavelength data element.
        /// </summary>
        /// <param name="thresholdObjectForFirstMeasurement">
        /// The threshold Object for first measurement.
        /// </param>
        private void createWavelengthDataElement(MeasureThresholdObject thresholdObjectForFirstMeasurement)
        {
            if (this.firstMeasureWavelength != null)
            {
                // Set the first measure wavelength if the first measure wavelength available.
                this.SetPowerMeterModelFirstWavelength(this.pmMeasurements[PowerMeterModel.MEASUREMENT_INDEX]);
            }
            else
            {
                // The same value fills both constructor arguments, unlike the second measure
                // element.
                this.firstMeasureWavelength = new VariableDataElement<double>(
                    "FirstWavelengthValue",
                    thresholdObjectForFirstMeasurement.OriginalWaveLength,
                    thresholdObjectForFirstMeasurement.OriginalWaveLength,
                    EDataElementState.EDataElementStateReadonly,
                    double.NaN,
                    double.NaN);
            }
        }

        /// <summary>
        /// The initialize data elements if no measures availaible.
        /// </summary>
        private void InitializeDataElementsIfNoMeasuresAvaialble()
        {
            this.CreateDefaultFieldsForFirstMeasure();
            this.CreateDefaultFieldsForSecondMeasure();
        }

        /// <summary>
        /// The craete default fields for first measure.
        /// </summary>
        private void CreateDefaultFieldsForFirstMeasure()
        {
            this.createDefaultFirstWavelengthField();
            this.createDefaultFirstMinPowerThreshold();
            this.createDefaultFirstMaxPowerThreshold();
            this.createDefaultFirstMeasurePower();
        }

        /// <summary>
        /// The create default second measure power.
        /// </summary>
        private void createDefaultSecondMeasurePower()
        {
            this.secondMeasurePower = new VariableDataElement<string>(
                "PowerValueForSecondWavelength", string.Empty, string.Empty, EDataElementState.EDataElementStateReadonly, string.Empty, string.Empty);
        }

        /// <summary>
        /// The create default second max power threshold.
        /// </summary>
        private void createDefaultSecondMaxPowerThreshold()
        {
            this.secondMeasureMaximumPowerThreshold = new VariableDataElement<double>(
                "MaximumThresholdDataForSecondWavelength", double.NaN, double.NaN, EDataElementState.EDataElementStateReadonly, double.NaN, double.NaN);
        }

        /// <summary>
        /// The create default second min power threshold.
        /// </summary>
        private void createDefaultSecondMinPowerThreshold()
        {
            this.secondMeasureMimimumPowerThreshold = new VariableDataElement<double>(
                "MimimumThresholdDataForSecondWavelength", double.NaN, double.NaN, EDataElementState.EDataElementStateReadonly, double.NaN, double.NaN);
        }

        /// <summary>
        /// The create default second wavelength.
        /// </summary>
        private void createDefaultSecondWavelength()
        {
            this.secondMeasureWavelength = new VariableDataElement<double>(
                "SecondWavelengthValue", double.NaN, double.NaN, EDataElementState.EDataElementStateReadonly, double.NaN, double.NaN);
        }

        /// <summary>
        /// The create default first measure power.
        /// </summary>
        private void createDefaultFirstMeasurePower()
        {
            this.firstMeasurePower = new VariableDataElement<string>(
                "PowerValueForFirstWavelength",
                string.Empty,
                string.Empty,
                EDataElementState.EDataElementStateReadonly,
                string.Empty,
                string.Empty);
        }

        /// <summary>
        /// The create default first max power threshold.
        /// </summary>
        private void createDefaultFirstMaxPowerThreshold()
        {
            this.firstMeasureMaximumPowerThreshold = new VariableDataElement<double>(
                "MaximumThresholdDataForFirstWavelength", double.NaN, double.NaN, EDataElementState.EDataElementStateReadonly, double.NaN, double.NaN);
        }

        /// <summary>
        /// The create default first min power threshold.
        /// </summary>
        private void createDefaultFirstMinPowerThreshold()
        {
            this.firstMeasureMimimumPowerThreshold = new VariableDataElement<double>(
                "MimimumThresholdDataForFirstWavelength", double.NaN, double.NaN, EDataElementState.EDataElementStateReadonly, double.NaN, double.NaN);
        }

        /// <summary>
        /// The create default first wavelength field.
        /// </summary>
        private void createDefaultFirstWavelengthField()
        {
            this.firstMeasureWavelength = new VariableDataElement<double>(
                "FirstWavelengthValue", double.NaN, double.NaN, EDataElementState.EDataElementStateReadonly, double.NaN, double.NaN);
        }
        #region Set Ralsanex.Kernos.UI.Plugin.IMeasurement object values to data element value attribute
        /// <summary>
        /// Sets the wavelength to FirstMeasureWavelength date elemnt.
        /// </summary>
        /// <param name="pmMeasurement">
        /// The power meter measurement
        /// </param>
        private void SetPowerMeterModelFirstWavelength(IMeasurement pmMeasurement)
        {
            // Readings without threshold information leave the wavelength unchanged.
            if ((pmMeasurement != null) && (pmMeasurement.MeasureThresholdInformation != null))
            {
                this.firstMeasureWavelength.Value = pmMeasurement.MeasureThresholdInformation.OriginalWaveLength;
            }
        }
        /// <summary>
        /// Sets the wavelength to SecondMeasureWavelength date elemnt.
        /// </summary>
        /// <param name="pmMeasurement">
        /// The power meter measurement
        /// </param>
        private void SetPowerMeterModelSecondWavelength(IMeasurement pmMeasurement)
        {
            if ((pmMeasurement != null) && (pmMeasurement.MeasureThresholdInformation != null))
            {
                this.secondMeasureWavelength.Value = pmMeasurement.MeasureThresholdInformation.OriginalWaveLength;
            }
        }

        /// <summary>
        /// Sets the power to FirstMeasurePower date elemnt.
        /// </summary>
        /// <param name="pmMeasurement">
        /// The power meter measurement.
        /// </param>
        private void SetPowerMeterModelFirstMeasurePower(IMeasurement pmMeasurement)
        {
            if ((pmMeasurement != null) && (pmMeasurement.MeasureThresholdInformation != null))
            {
                // Assumes the reader object is a PMMeasure with at least one entry in Measures;
                // only the first entry is displayed.
                Ralsanex.Kernos.Optical.PMMeasure measure = pmMeasurement.MeasurementReaderObject as Ralsanex.Kernos.Optical.PMMeasure;
                Ralsanex.Kernos.Optical.PMMeasureData measureData = measure.Measures[0];
                // The formatter converts the raw power with the detector type into the display
                // string.
                this.firstMeasurePower.Value = ServiceRepository.PMFormatter.FormatPower(measureData.Power, measure.DetectorType, false);
            }
        }

        /// <summary>
        /// Sets the power to SecondMeasurePower date elemnt.
        /// </summary>
        /// <param name="pmMeasurement">
        /// The power meter measurement.
        /// </param>
        private void SetPowerMeterModelSecondMeasurePower(IMeasurement pmMeasurement)
        {
            if ((pmMeasurement != null) && (pmMeasurement.MeasureThresholdInformation != null))
            {
                Ralsanex.Kernos.Optical.PMMeasure measure = pmMeasurement.MeasurementReaderObject as Ralsanex.Kernos.Optical.PMMeasure;
                Ralsanex.Kernos.Optical.PMMeasureData measureData = measure.Measures[0];
                // Goes through the SecondMeasurePower property, which returns the same field as
                // secondMeasurePower.
                this.SecondMeasurePower.Value = ServiceRepository.PMFormatter.FormatPower(measureData.Power, measure.DetectorType, false);
            }
        }

        /// <summary>
        /// Sets first measure minimim power threshold.
        /// </summary>
        /// <param name="minimumPower">
        /// The minimum power threshold item. 
        /// </param>
        private void SetFirstMeasureMiniimumPowerThreshold(ThresholdItem minimumPower)
        {
            if (minimumPower != null)
            {
                // The applicability flag is always overwritten, while the limit value is kept when
                // FailValue is null.
                if (minimumPower.IsApply)
                {
                    this.isMinimumPowerThresholdApplicableForFirstMeasure = true;
                }
                else
                {
                    this.isMinimumPowerThresholdApplicableForFirstMeasure = false;
                }

                if (minimumPower.FailValue != null)
                {
                    this.firstMeasureMimimumPowerThreshold.Value = minimumPower.FailValue.Value;
                }
            }
        }

        /// <summary>
        /// Sets first measure maximum power threshold.
        /// </summary>
        /// <param name="maximumPower">
        /// The maximum power threshold item. 
        /// </param>
        private void SetFirstMeasureMaximumPowerThreshold(ThresholdItem maximumPower)
        {
            if (maximumPower != null)
            {
                if (maximumPower.IsApply)
                {
                    this.isMaximumPowerThresholdApplicableForFirstMeasure = true;
                }
                else
                {
                    this.isMaximumPowerThresholdApplicableForFirstMeasure = false;
                }

                if (maximumPower.FailValue != null)
                {
                    this.firstMeasureMaximumPowerThreshold.Value = maximumPower.FailValue.Value;
                }
            }
        }

        /// <summary>
        /// Sets second measure minimim power threshold.
        /// </summary>
        /// <param name="minimumPower">
        /// The minimum power threshold item. 
        /// </param>
        private void SetSecondMeasureMinimumPowerThreshold(ThresholdItem minimumPower)
        {
            if (minimumPower != null)
            {
                if (minimumPower.IsApply)
                {
                    this.isMinimumPowerThresholdApplicableForSecondMeasure = true;
                }
                else
                {
                    this.isMinimumPowerThresholdApplicableForSecondMeasure = false;
                }

                if (minimumPower.FailValue != null)
                {
                    this.secondMeasureMimimumPowerThreshold.Value = minimumPower.FailValue.Value;
                }
            }
        }

        /// <summary>
        /// Sets second measure maximum power threshold.
        /// </summary>
        /// <param name="maximumPower">
        /// The maximum power threshold item. 
        /// </param>
        private void SetSecondMeasureMaximumPowerThreshold(ThresholdItem maximumPower)
        {
            if (maximumPower != null)
            {
                if (maximumPower.IsApply)
                {
                    this.isMaximumPowerThresholdApplicableForSecondMeasure = true;
                }
                else
                {
                    this.isMaximumPowerThresholdApplicableForSecondMeasure = false;
                }

                if (maximumPower.FailValue != null)
                {
                    this.secondMeasureMaximumPowerThreshold.Value = maximumPower.FailValue.Value;
                }
            }
        }

        /// <summary>
        /// Sets the power meter model wavelengths list.
        /// </summary>
        /// <param name="newWavelengthsList">
        /// The new wavelengths list.
        /// </param>
        private void SetPowerMeterModelWavelengthsList(Dictionary<string, object> newWavelengthsList)
        {
            if (this.supportedWavelengthsList != null && newWavelengthsList != null && newWavelengthsList.Count > 0)
            {
                // Adds a "No wavelength" entry when it is missing, so the explicit no-selection
                // choice is always offered; this mutates the caller's dictionary.
                if (!newWavelengthsList.ContainsKey(Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.NoWavelength))
                    newWavelengthsList.Add("No wavelength", Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.NoWavelength);
                // Options are refreshed on the existing element, then the element is replaced just
                // below, so presenters holding the old reference keep only that old element.
                this.supportedWavelengthsList.Options.Clear();
                this.supportedWavelengthsList.Options.AddRange(newWavelengthsList.Keys);
                // The stored selection is compared without the " nm" suffix, unlike in
                // createWaveelngthsListField.
                if (newWavelengthsList.ContainsKey(Ralsanex.Otdr.PowerMeter.Cuif.Properties.PowerMeter.Default.LastSelectedWavelength))
                {
                    this.supportedWavelengthsList = new FixedDataElement<string>("Wavelength Supported", Ralsanex.Otdr.PowerMeter.Cuif.Properties.PowerMeter.Default.LastSelectedWavelength, string.Empty, EDataElementState.EDataElementStateEditable, newWavelengthsList);
                }
                else
                    this.supportedWavelengthsList = new FixedDataElement<string>("Wavelength Supported", string.Format("{0} {1}", ServiceRepository.PowermeterInstrumentManager.CurrentWavelength, Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.nm), string.Empty, EDataElementState.EDataElementStateEditable, newWavelengthsList);

                // Whatever the constructor chose, the value ends up as the instrument's current
                // wavelength with the unit, e.g. 1550 gives "1550 nm".
                this.supportedWavelengthsList.Value = string.Format("{0} {1}", ServiceRepository.PowermeterInstrumentManager.CurrentWavelength, Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.nm);
                this.supportedWavelengthsList.OptionsWithKeyValue = newWavelengthsList;
            }
        }

        /// <summary>
        /// The stop power meter timer.
        /// </summary>
        public void StopPowerMeterTimer()
        {
            // Presenters observing StopTimer react to this flag; the model itself holds no timer.
            this.stopTimer.Value = true;
        }

        /// <summary>
        /// The start power meter timer.
        /// </summary>
        public void StartPowerMeterTimer()
        {
            this.stopTimer.Value = false;
        }

        #endregion
        #endregion
        #region IMvpModel Members

        /// <summary>
        /// The measurement power meter model.
        /// </summary>
        private PMMeasureModel measureModel;

        /// <summary>    
        /// Gets a new instance of PowerMeterModel.  This class is a singleton.
        /// </summary>
        /// <returns>
        /// Instance of a PowerMeterModel.
        /// </returns>
        public static PowerMeterModel GetInstance()
        {
            // Not synchronized; the instance is expected to be created from one thread.
            if (instance == null)
            {
                instance = new PowerMeterModel();
            }

            return instance;
        }

        /// <summary>  
        ///    Registration of the presenter instance associated with this model.
        /// </summary>
        /// <param name="mvpPresenter">Presenter of this model.</param>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Duplicate registrations are ignored, so one unregister call removes a presenter
            // completely.
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        /// <summary>
        /// The save model.
        /// </summary>
        /// <param name="mvpPresenter">
        /// The presenter.
        /// </param>
        /// <returns>
        /// Always true.
        /// </returns>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            // Nothing is persisted; this overload only reports success.
            return true;
        }

        /// <summary>
        /// The save model.
        /// </summary>
        /// <returns>
        /// The boolean.
        /// </returns>
        public bool SaveModel()
        {
            // This overload never saves and always reports false.
            bool saveCommited = false;

            return saveCommited;
        }

        /// <summary>
        /// The un register mvp presenter.
        /// </summary>
        /// <param name="mvpPresenter">
        /// The presenter.
        /// </param>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            this.registeredMvpPresenters.Remove(mvpPresenter);
            // When the last presenter leaves, the singleton is dropped so the next GetInstance
            // rebuilds all fields from the current measurements and preferences.
            if (this.registeredMvpPresenters.Count == 0)
            {
                instance = null;
            }
        } 
        #endregion
    }
}
