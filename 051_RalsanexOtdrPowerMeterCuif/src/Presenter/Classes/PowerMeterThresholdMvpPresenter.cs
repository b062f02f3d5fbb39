/*
 * Lets a user edit power meter minimum and maximum fail thresholds per wavelength. It links a
 * view, a shared model and the PowerMeterThresholds list of the plugin manager service's
 * SupportedPlugService. SetWorkContext must run first because it fetches the model; ViewLoaded
 * then attaches update handlers and installs the ValidateAndSaveData delegates, and ViewUnloaded
 * detaches the handlers. Each validator parses view input, writes the model element and copies the
 * result into the matching MeasureThresholdObject, whose ThresholdItems[0] holds the minimum and
 * ThresholdItems[1] the maximum, for the selected wavelength or, when "Any" is selected, for every
 * wavelength. ValidatePowerMeterRange checks that no applied minimum exceeds its maximum, and Save
 * hands the model to SaveModel.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr.PowerMeter.Cuif.Model;
using Ralsanex.Otdr.PowerMeter.Cuif.Presenter.Interface;
using Ralsanex.Otdr.PowerMeter.Cuif.View.Interface;

namespace Ralsanex.Otdr.PowerMeter.Cuif.Presenter.Classes
{
    /// <summary>
    ///   This MVP Presenter class extends the IMvpPresenterPowerMeterThreshold interface and
    ///   interacts with both the View and the Model, 
    ///   and it is the medium through which the View and Model communicate with each other
    ///   because they have no knowledge of each other.
    /// </summary>
    public class PowerMeterThresholdMvpPresenter : IMvpPresenterPowerMeterThreshold
    {
        #region Private Members

        /// <summary>
        /// Gives access to the plugin manager service whose threshold list most private methods
        /// read and write; it is set only by SetWorkContext, so those methods depend on that call
        /// having run first.
        /// </summary>
        private IWorkContext workContext;

        /// <summary>
        /// Set through MvpView with an as-cast, so a view that does not implement
        /// IMvpViewPowerMeterThreshold leaves this null.
        /// </summary>
        private IMvpViewPowerMeterThreshold powermeterThresholdView; // the interface for the view.    

        /// <summary>
        /// Fetched by PowerMeterThresholdModel.GetInstance in SetWorkContext; its wavelength list,
        /// activation list, minimum and maximum are the working values the view shows, while the
        /// plugin threshold list holds the values per wavelength.
        /// </summary>
        private PowerMeterThresholdModel powermeterThresholdModel; // the singleton object of PowerMeterThresholdModel class.    

        /// <summary>
        /// Element that SetFocus targets: PowerMeterMin's name after ViewLoaded, then the name of
        /// whichever power element validatePower last parsed.
        /// </summary>
        private string dataElementName;

        #endregion

        #region IMvpPresenterPowerMeterThreshold Members

        /// <summary>
        /// Method to set supported wavelength list.
        /// </summary>
        public void SetPowerMeterWavelengths(FixedDataElement<string> wavelengthList)
        {
            // Passes the given list straight to the view; the model's own wavelength list is not
            // changed here.
            powermeterThresholdView.SetWavelength(wavelengthList);
        }

        /// <summary>
        ///   The presenter class is responsible for sending the message back.
        ///   This is because it’s the presenter class that sets the view.
        ///   This method validates the entered minimum and maximum power meter values to ensure Minimum is not greater than Maximum.
        /// </summary>
        /// <param name="outWavelength">return value specifying the wavelength.</param>
        /// <param name="message">return value specifying the validation message</param>
        public bool ValidatePowerMeterRange(out string outWavelength, out string message)
        {
            // Starts valid with empty outputs, so a null threshold list returns true without
            // touching the model.
            bool isValidPowerMeterRange = true;
            message = string.Empty;
            outWavelength = string.Empty;
            if (this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds != null)
            {
                // With "Any" selected and both limits present, only the model's values are
                // checked, which in "Any" mode validatePower writes to every wavelength; if either
                // limit is NaN (blank) the per-wavelength loop below runs instead.
                if (powermeterThresholdModel.SupportedWavelengthList.Value == "Any" && !double.IsNaN(powermeterThresholdModel.PowerMeterMin.Value) && !double.IsNaN(powermeterThresholdModel.PowerMeterMax.Value))
                {
                    // Here outWavelength is the selection text "Any", which the message then
                    // names.
                    outWavelength = Convert.ToString(powermeterThresholdModel.SupportedWavelengthList.Value);
                    isValidPowerMeterRange = validatePowerMeterRange();
                    if (!isValidPowerMeterRange)
                    {
                        message = string.Format(Properties.Resources.MSG_MIN_MAX_VALUE_DIFF, outWavelength);
                    }
                }
                else
                {
                    // Scans the measures in list order and stops at the first one whose two
                    // applied fail values are reversed.
                    foreach (MeasureThresholdObject measure in this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds)
                    {
                        // Each fail value goes through the display formatter and back to double,
                        // so the comparison works at displayed precision: two values that format
                        // to the same text are never reported as reversed.
                        double measureMinimumPower = Convert.ToDouble(getFormattedPower(measure.ThresholdItems[0].FailValue.Value));
                        double measureMaximumPower = Convert.ToDouble(getFormattedPower(measure.ThresholdItems[1].FailValue.Value));
                        // A reversed pair counts only when both limits are applied; a measure set
                        // to one limit or none is never rejected here.
                        if (measure.ThresholdItems[0].IsApply && measure.ThresholdItems[1].IsApply && measureMinimumPower > measureMaximumPower)
                        {
                            // show the message that out of range.
                            isValidPowerMeterRange = false;
                            outWavelength = getFormattedWaveLength(measure.OriginalWaveLength);
                            // Switches the model to the offending wavelength and loads its
                            // activation and both limits, so the model holds the pair that the
                            // message names.
                            powermeterThresholdModel.SupportedWavelengthList.Value = outWavelength.Trim();
                            powermeterThresholdModel.PowerMeterMinMaxList.Value = getPowerMeterActivation(measure);
                            powermeterThresholdModel.PowerMeterMin.Value = measure.ThresholdItems[0].FailValue.Value;
                            powermeterThresholdModel.PowerMeterMax.Value = measure.ThresholdItems[1].FailValue.Value;
                            message = string.Format(Properties.Resources.MSG_MIN_MAX_VALUE_DIFF, outWavelength);
                            break;
                        }
                    }
                }
            }

            return isValidPowerMeterRange;
        }

        /// <summary>
        /// Resets the four model elements to their defaults and then writes the default activation
        /// flags and fail values into every measure, so every wavelength ends up with the same
        /// values whatever wavelength was selected.
        /// </summary>
        public void RestoreDefaults()
        {
            // set each values are model provided default value.
            powermeterThresholdModel.SupportedWavelengthList.Value = powermeterThresholdModel.SupportedWavelengthList.DefaultValue;
            powermeterThresholdModel.PowerMeterMinMaxList.Value = powermeterThresholdModel.PowerMeterMinMaxList.DefaultValue;
            powermeterThresholdModel.PowerMeterMin.Value = powermeterThresholdModel.PowerMeterMin.DefaultValue;
            powermeterThresholdModel.PowerMeterMax.Value = powermeterThresholdModel.PowerMeterMax.DefaultValue;

            // restorePowerMeterThresholds reads the elements' DefaultValue rather than their
            // Value, so it does not depend on the assignments above.
            restorePowerMeterThresholds();
        }

        #endregion

        #region IMvpPresenter Members

        /// <summary>
        /// This property gets & sets the view interface.
        /// </summary>
        public IMvpView MvpView
        {
            get { return this.powermeterThresholdView; }
            // The as-cast yields null for a view of another type, and later calls through
            // powermeterThresholdView would then fail.
            set { this.powermeterThresholdView = value as IMvpViewPowerMeterThreshold; }
        }

        /// <summary>
        /// Method to set work context.
        /// </summary>
        public void SetWorkContext(IWorkContext workContext)
        {
            this.workContext = workContext;
            // The model is fetched only here; ViewLoaded and every other method that touches
            // powermeterThresholdModel need this call first.
            this.powermeterThresholdModel = PowerMeterThresholdModel.GetInstance(this.workContext);
            // register itself to reference to the model class.
            this.powermeterThresholdModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// Attaches handlers and validators and then pushes all four model elements to the view;
        /// editing is enabled or disabled from IsEditable only when a threshold list exists.
        /// </summary>
        public void ViewLoaded()
        {
            // Repeats the registration from SetWorkContext because ViewUnloaded removes it, and a
            // reloaded view needs it again.
            powermeterThresholdModel.RegisterMvpPresenter(this);
            // DataElementUpdated handlers are added with += on every load and removed again in
            // ViewUnloaded.
            registerEvents();
            // Elements reach the view only after the handlers are attached, so later changes to
            // them also reach the view through those handlers.
            powermeterThresholdView.SetWavelength(this.powermeterThresholdModel.SupportedWavelengthList);
            powermeterThresholdView.SetPowerMeterMinMax(this.powermeterThresholdModel.PowerMeterMinMaxList);
            powermeterThresholdView.SetMinPower(this.powermeterThresholdModel.PowerMeterMin);
            powermeterThresholdView.SetMaxPower(this.powermeterThresholdModel.PowerMeterMax);
            // Without a threshold list the view's editable state is left unchanged.
            if(this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds!=null)
                powermeterThresholdView.SetEditable(this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.IsEditable);
            // Initial focus target for SetFocus; validatePower may replace it later.
            dataElementName = this.powermeterThresholdModel.PowerMeterMin.Name;
        }

        /// <summary>
        /// The model registration and the element handlers are removed; the validators added in
        /// registerEvents stay attached.
        /// </summary>
        public void ViewUnloaded()
        {
            // Remove registration so that model does not hold reference to presenter
            this.powermeterThresholdModel.UnRegisterMvpPresenter(this);
            // These four removals mirror the four += in registerEvents; a handler left attached
            // would keep pushing updates to this presenter's view after unload.
            powermeterThresholdModel.SupportedWavelengthList.DataElementUpdated -= this.SupportedWavelengthList_DataElementUpdated;
            powermeterThresholdModel.PowerMeterMinMaxList.DataElementUpdated -= this.PowerMeterThreshold_DataElementUpdated;
            powermeterThresholdModel.PowerMeterMin.DataElementUpdated -= this.PowerMeterMin_DataElementUpdated;
            powermeterThresholdModel.PowerMeterMax.DataElementUpdated -= this.PowerMeterMax_DataElementUpdated;
        }

        /// <summary>
        /// This method is called when the user selects the Ok and Apply/Save tool strip button from the toolbar,
        /// when the user tries to switch from one config view to another or when the host would like to save the configuration.
        /// </summary>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            // dialogResult is OK on every path, including a failed save; only the return value and
            // message separate success from failure.
            dialogResult = DialogResult.OK;
            message = string.Empty;
            bool isSaveSuccessful = false;
            // Save Data
            try
            {
                // The model performs the actual save and receives this presenter as an argument.
                isSaveSuccessful = powermeterThresholdModel.SaveModel(this);
            }
            catch
            {
                // Any exception from SaveModel is caught here and turned into the saving-error
                // message, and the method returns false.
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING;
            }
            return isSaveSuccessful;
        }

        /// <summary>
        ///   This method is called when the config package is being hosted, and will put the appropriate element in focus.
        /// </summary>
        public void SetFocus()
        {
            // Focuses the minimum element unless validatePower has since parsed input for another
            // element.
            powermeterThresholdView.SetFocusToElement(dataElementName);
        }

        /// <summary>
        ///   This method is called when the config package is being hosted, and will validate all the data on the view.
        /// </summary>
        public bool Validate()
        {
            // Always returns true; range checks happen in ValidatePowerMeterRange and in the
            // per-element validators.
            return true;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// This method is responsible for registering any external events.
        /// </summary>
        private void registerEvents()
        {
            // element event
            powermeterThresholdModel.SupportedWavelengthList.DataElementUpdated += this.SupportedWavelengthList_DataElementUpdated;
            // ValidateAndSaveData is assigned, not added, so each load replaces the delegate
            // instead of stacking it; these delegates turn view input into model and measure
            // values.
            powermeterThresholdModel.SupportedWavelengthList.ValidateAndSaveData = validateWavelength;

            powermeterThresholdModel.PowerMeterMinMaxList.DataElementUpdated += this.PowerMeterThreshold_DataElementUpdated;
            powermeterThresholdModel.PowerMeterMinMaxList.ValidateAndSaveData = validatePowerActivation;

            powermeterThresholdModel.PowerMeterMin.DataElementUpdated += this.PowerMeterMin_DataElementUpdated;
            // The minimum and maximum share validatePower, which tells them apart by the sender
            // element's Name.
            powermeterThresholdModel.PowerMeterMin.ValidateAndSaveData = validatePower;

            powermeterThresholdModel.PowerMeterMax.DataElementUpdated += this.PowerMeterMax_DataElementUpdated;
            powermeterThresholdModel.PowerMeterMax.ValidateAndSaveData = validatePower;
        }

        /// <summary>
        /// Accepts a wavelength choice: it maps the input to an option key, saves the current
        /// values under the wavelength still selected, switches the selection, and loads the values
        /// for the new one.
        /// </summary>
        private bool validateWavelength(object sender, object data, out string message)
        {
            FixedDataElement<string> wavelengthData = sender as FixedDataElement<string>;
            bool isValidWavelengthdata = false;
            message = null;
            string wavelength = string.Empty;

            // A null input, or a sender that is not a FixedDataElement<string>, returns false with
            // a null message; otherwise the input is replaced by the key whose option value
            // matches it, so ContainsKey tests that key.
            if (data != null && wavelengthData != null)
            {
                //Assigning key to data
                data = getKey(data, wavelengthData);
                // If predefined value
                if (wavelengthData.OptionsWithKeyValue.ContainsKey(Convert.ToString(data)))
                {
                    // savePowerMeterMeasures runs before Value changes below, so it matches
                    // measures against the previous selection and stores the model's current
                    // activation and limits there; when the element's name is
                    // POWERMETER_WAVELENGTH it stores all three.
                    isValidWavelengthdata = true;
                    //save data in previously selected wavelength.
                    savePowerMeterMeasures(wavelengthData.Name);
                    // Finds the same key that ContainsKey just confirmed and makes it the
                    // selection.
                    foreach (string key in wavelengthData.OptionsWithKeyValue.Keys)
                    {
                        if (key == Convert.ToString(data))
                        {
                            wavelength = key;
                            wavelengthData.Value = wavelength;
                            break;
                        }
                    }
                    // "Any" loads nothing per wavelength and only blanks a limit when wavelengths
                    // disagree; a specific wavelength loads the activation and limits of its first
                    // matching measure.
                    if (Convert.ToString(data).Trim() == "Any")
                    {
                        updatePowerMeterMeasuresForAllWavelengths();
                    }
                    else
                    {
                        updatePowerMeterMeasures();
                    }
                }
                else
                {
                    // An input whose key is not among the options leaves the selection and the
                    // measures unchanged.
                    message = Properties.Resources.MSG_INVALID_DATA;
                }
            }

            return isValidWavelengthdata;
        }

        /// <summary>
        /// Returns the key whose option value equals data ignoring case, comparing ToUpper forms;
        /// if several match, the last key enumerated wins, and null data or no match returns null.
        /// Example: options {"a": "Foo"} with data "FOO" returns "a".
        /// </summary>
        private static object getKey(object data, FixedDataElement<string> powerMeterThresholdData)
        {
            object value = null;
            object key = null;
            if (data != null)
            {
                foreach (string rKey in powerMeterThresholdData.OptionsWithKeyValue.Keys)
                {
                    powerMeterThresholdData.OptionsWithKeyValue.TryGetValue(rKey, out key);
                    if (Convert.ToString(key).ToUpper() == Convert.ToString(data).ToUpper())
                    {
                        value = rKey;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Validates typed power against the element's dBm bounds, stores accepted input in watts,
        /// clamps out-of-range input to the nearer bound, and copies the result into the measures
        /// for the current selection or, in "Any" mode, for all wavelengths.
        /// </summary>
        private bool validatePower(object sender, object data, out string message)
        {
            VariableDataElement<double> minMaxData = sender as VariableDataElement<double>;
            bool isValidData = false;
            message = string.Empty;
            string powerMeter = data as string;
            string dataType = getResourceName(minMaxData.Name);
            // MinValue and MaxValue are in dBm; they are converted to watts here only because
            // getFormattedPower takes watts, and they are used just for message text.
            double displayValueMinimum = powerInWatt(minMaxData.MinValue); // user input is in Decibel
            double displayValueMaximum = powerInWatt(minMaxData.MaxValue);
            // check for empty & correct data validations
            if (powerMeter != null && minMaxData != null)
            {
                if (!string.IsNullOrEmpty(powerMeter))
                {
                    double userInput;
                    // NumberStyles.Any with the application's culture also accepts group
                    // separators, currency symbols, exponents and parentheses, besides the
                    // culture's decimal separator.
                    if (Double.TryParse(powerMeter, NumberStyles.Any, Application.CurrentCulture.NumberFormat, out userInput))
                    {
                        // Records this element for SetFocus as soon as the text parses, whether or
                        // not it is in range.
                        dataElementName = minMaxData.Name;
                        // Bounds are inclusive and compared in dBm, before any conversion; the
                        // model and the measures keep watts.
                        if (userInput >= minMaxData.MinValue && userInput <= minMaxData.MaxValue)
                        {
                            isValidData = true;
                            minMaxData.Value = powerInWatt(userInput);
                        }
                        else
                        {
                            isValidData = false;
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, dataType, getFormattedPower(displayValueMinimum), getFormattedPower(displayValueMaximum), Properties.Resources.dBm);
                            // If the user input is greater than maximum than we save maximum value happily and vice-versa. 
                            if (userInput >= minMaxData.MaxValue)
                            {
                                // Example: with a 10 dBm maximum, an input of 15 stores
                                // powerInWatt(10), that is 0.01 W, while the method still returns
                                // false with the range message.
                                minMaxData.SilentValueSet(powerInWatt(minMaxData.MaxValue));
                            }
                            else if (userInput <= minMaxData.MinValue)
                            {
                                minMaxData.SilentValueSet(powerInWatt(minMaxData.MinValue));
                            }
                        }

                        // Runs for accepted and clamped input alike, so the measures receive the
                        // clamped value even though false is returned; only unparsable or blank
                        // input skips this.
                        if (powermeterThresholdModel.SupportedWavelengthList.Value == "Any")
                        {
                            savePowerMeterMeasuresForAllWaveLengths(minMaxData.Name);
                        }
                        else
                        {
                            savePowerMeterMeasures(minMaxData.Name);
                        }
                    }
                    else
                    {
                        // Unparsable text leaves the model element and the measures unchanged.
                        message = string.Format(Properties.Resources.MSG_INVALID_DATA_RANGE, getFormattedPower(displayValueMinimum), getFormattedPower(displayValueMaximum), Properties.Resources.dBm);
                    }
                }
                else
                {
                    // Blank input is reported with the element's label and its bounds.
                    message = string.Format(Properties.Resources.MSG_ERROR_VALUE_BLANK, dataType, getFormattedPower(displayValueMinimum), getFormattedPower(displayValueMaximum), Properties.Resources.dBm);
                    // Set Value to blank in Model
                    if (powermeterThresholdModel.SupportedWavelengthList.Value == "Any")
                    {
                        // In "Any" mode a blank is stored as NaN, the same marker used for limits
                        // that differ across wavelengths, and it is not copied to the measures;
                        // for a single wavelength the previous value stays.
                        minMaxData.SilentValueSet(double.NaN);
                    }
                }
            }
            return isValidData;
        }

        /// <summary>
        /// Maps the POWER_METER_MIN and POWER_METER_MAX element names to display labels for
        /// messages; any other name yields an empty label.
        /// </summary>
        private static string getResourceName(string sourceName)
        {
            string newDataType = string.Empty;
            switch (sourceName)
            {
                case "POWER_METER_MIN":
                    newDataType = Properties.Resources.SC_POWER_MIN;
                    break;
                case "POWER_METER_MAX":
                    newDataType = Properties.Resources.SC_POWER_MAX;
                    break;
            }
            return newDataType;
        }

        /// <summary>
        /// Accepts an activation choice given as option display text, stores the matching key in
        /// the element, and saves it; because savePowerMeterMinMax sets the flags on every measure,
        /// activation ends up shared by all wavelengths.
        /// </summary>
        private bool validatePowerActivation(object sender, object data, out string message)
        {
            FixedDataElement<string> minMaxData = sender as FixedDataElement<string>;
            bool isValidData = false;
            message = null;
            string userInput = data as string;
            if (userInput != null && minMaxData != null)
            {
                // ContainsValue is case-sensitive, so the input must match an option's text
                // exactly to be accepted.
                if (minMaxData.OptionsWithKeyValue.ContainsValue(userInput))
                {
                    isValidData = true;
                    object measureValue = null;
                    // Keys are then matched ignoring case, and every match is assigned, so the
                    // last matching key enumerated remains the Value.
                    foreach (string rKey in minMaxData.OptionsWithKeyValue.Keys)
                    {
                        minMaxData.OptionsWithKeyValue.TryGetValue(rKey, out measureValue);
                        if (userInput.ToUpper() == measureValue.ToString().ToUpper())
                        {
                            minMaxData.Value = rKey;
                        }

                    }

                    // The element's name selects what is saved, so passing POWERMETER_THRESHOLD
                    // updates only the apply flags.
                    if (powermeterThresholdModel.SupportedWavelengthList.Value == "Any")
                    {
                        savePowerMeterMeasuresForAllWaveLengths(minMaxData.Name);
                    }
                    else
                    {
                        savePowerMeterMeasures(minMaxData.Name);
                    }

                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }

            }
            return isValidData;
        }

        /// <summary>
        /// Gives every measure the same default flags and fail values; the flags come from the
        /// default activation text through powerApplicable.
        /// </summary>
        private void restorePowerMeterThresholds()
        {
            if (this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds != null)
            {
                bool defaultMinimumPowerApplicable = false;
                bool defaultMaximumPowerApplicable = false;

                powerApplicable(out defaultMinimumPowerApplicable, out defaultMaximumPowerApplicable, powermeterThresholdModel.PowerMeterMinMaxList.DefaultValue);
                foreach (MeasureThresholdObject measure in this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds)
                {
                    // Apply Applicable
                    measure.ThresholdItems[0].IsApply = defaultMinimumPowerApplicable;
                    measure.ThresholdItems[0].FailValue.Value = powermeterThresholdModel.PowerMeterMin.DefaultValue;
                    measure.ThresholdItems[1].IsApply = defaultMaximumPowerApplicable;
                    measure.ThresholdItems[1].FailValue.Value = powermeterThresholdModel.PowerMeterMax.DefaultValue;
                }
            }
        }

        /// <summary>
        /// Turns activation text into the two apply flags: "Min. and Max." sets both, "Min. only"
        /// sets only the minimum, "Max. only" sets only the maximum, and "None" or any other text
        /// clears both; getPowerMeterActivation does the reverse mapping.
        /// </summary>
        private static void powerApplicable(out bool defaultMinimumPowerApplicable, out bool defaultMaximumPowerApplicable, string defaultPowerMeterMinMax)
        {
            defaultMinimumPowerApplicable = false;
            defaultMaximumPowerApplicable = false;
            if (defaultPowerMeterMinMax == "None")
            {
                defaultMinimumPowerApplicable = false;
                defaultMaximumPowerApplicable = false;
            }
            else if (defaultPowerMeterMinMax == "Min. and Max.")
            {
                defaultMinimumPowerApplicable = true;
                defaultMaximumPowerApplicable = true;
            }
            else if (defaultPowerMeterMinMax == "Min. only")
            {
                defaultMinimumPowerApplicable = true;
                defaultMaximumPowerApplicable = false;
            }
            else if (defaultPowerMeterMinMax == "Max. only")
            {
                defaultMinimumPowerApplicable = false;
                defaultMaximumPowerApplicable = true;
            }
        }

        /// <summary>
        /// Converts dBm to watts through the Kernos unit conversion; for example 0 dBm gives 0.001
        /// W.
        /// </summary>
        private static double powerInWatt(double powerIndBm)
        {
            return Ralsanex.Kernos.Convert.ToUnit(powerIndBm, Ralsanex.Kernos.Unit.dBm, Ralsanex.Kernos.Unit.W);
        }

        /// <summary>
        /// Writes model values into the first measure whose trimmed formatted wavelength equals the
        /// selected wavelength, choosing which values by sender name; the loop stops at the first
        /// match even for an unrecognized name, so later measures with the same wavelength are
        /// never written.
        /// </summary>
        private void savePowerMeterMeasures(string senderName)
        {
            if (this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds != null)
            {
                foreach (MeasureThresholdObject measure in this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds)
                {
                    if (getFormattedWaveLength(measure.OriginalWaveLength).Trim() == powermeterThresholdModel.SupportedWavelengthList.Value)
                    {
                        if (senderName == "POWERMETER_WAVELENGTH")
                        {
                            savePowerMeterMinMax(measure);
                            saveMinPower(measure);
                            saveMaxPower(measure);
                            break;
                        }
                        else if (senderName == "POWERMETER_THRESHOLD")
                        {
                            savePowerMeterMinMax(measure);
                            break;
                        }
                        else if (senderName == "POWER_METER_MIN")
                        {
                            saveMinPower(measure);
                            break;
                        }
                        else if (senderName == "POWER_METER_MAX")
                        {
                            saveMaxPower(measure);
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For each wavelength option key, writes into every measure matching it, not only the
        /// first; a POWERMETER_WAVELENGTH sender writes nothing here.
        /// </summary>
        private void savePowerMeterMeasuresForAllWaveLengths(string senderName)
        {
            if (this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds != null)
            {
                foreach (string rKey in this.powermeterThresholdModel.SupportedWavelengthList.OptionsWithKeyValue.Keys)
                {
                    foreach (MeasureThresholdObject measure in this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds)
                    {
                        if (getFormattedWaveLength(measure.OriginalWaveLength).Trim() == rKey && senderName != "POWERMETER_WAVELENGTH")
                        {
                            if (senderName == "POWERMETER_THRESHOLD")
                            {
                                savePowerMeterMinMax(measure);
                            }
                            else if (senderName == "POWER_METER_MIN")
                            {
                                saveMinPower(measure);
                            }
                            else if (senderName == "POWER_METER_MAX")
                            {
                                saveMaxPower(measure);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the apply flags on the given measure and then, through updatePowerMeterActivation,
        /// on every measure in the list, so activation is never kept per wavelength.
        /// </summary>
        private void savePowerMeterMinMax(MeasureThresholdObject measure)
        {
            bool isApplyMinimumPower = false;
            bool isApplyMaximumPower = false;
            powerApplicable(out isApplyMinimumPower, out isApplyMaximumPower, this.powermeterThresholdModel.PowerMeterMinMaxList.Value);
            measure.ThresholdItems[0].IsApply = isApplyMinimumPower;
            measure.ThresholdItems[1].IsApply = isApplyMaximumPower;
            updatePowerMeterActivation(isApplyMinimumPower, isApplyMaximumPower);
        }

        /// <summary>
        /// Copies the model minimum, already in watts, into item 0's fail value.
        /// </summary>
        private void saveMinPower(MeasureThresholdObject measure)
        {
            measure.ThresholdItems[0].FailValue.Value = this.powermeterThresholdModel.PowerMeterMin.Value;
        }

        /// <summary>
        /// Copies the model maximum, already in watts, into item 1's fail value.
        /// </summary>
        private void saveMaxPower(MeasureThresholdObject measure)
        {
            measure.ThresholdItems[1].FailValue.Value = this.powermeterThresholdModel.PowerMeterMax.Value;
        }

        /// <summary>
        /// Loads activation and both limits from the first measure matching the selected wavelength
        /// into the model; if no measure matches, the model keeps its values.
        /// </summary>
        private void updatePowerMeterMeasures()
        {
            if (this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds != null)
            {
                foreach (MeasureThresholdObject measure in this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds)
                {
                    if (getFormattedWaveLength(measure.OriginalWaveLength).Trim() == this.powermeterThresholdModel.SupportedWavelengthList.Value.ToString())
                    {
                        setPowerMeterActivation(measure);
                        this.powermeterThresholdModel.PowerMeterMin.Value = measure.ThresholdItems[0].FailValue.Value;
                        this.powermeterThresholdModel.PowerMeterMax.Value = measure.ThresholdItems[1].FailValue.Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Used in "Any" mode: the first matching measure gives reference limits, and any later
        /// matching measure with a different minimum or maximum sets that flag, after which the
        /// limit is set to NaN and shows blank. Example: two wavelengths with minimums A and B, A ≠
        /// B, and equal maximums blank only PowerMeterMin. Activation is not loaded here.
        /// </summary>
        private void updatePowerMeterMeasuresForAllWavelengths()
        {
            if (this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds != null)
            {
                bool isMinimumPowerSame = false;
                bool isMaximumPowerSame = false;
                double minimumPower = double.NaN;
                double maximumPower = double.NaN;
                foreach (string rKey in this.powermeterThresholdModel.SupportedWavelengthList.OptionsWithKeyValue.Keys)
                {
                    foreach (MeasureThresholdObject measure in this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds)
                    {
                        if (getFormattedWaveLength(measure.OriginalWaveLength).Trim() == rKey)
                        {
                            // The reference is taken only while both are still NaN, so if a
                            // measure's two fail values are NaN the next matching measure becomes
                            // the reference.
                            if (double.IsNaN(minimumPower) && double.IsNaN(maximumPower))
                            {
                                minimumPower = measure.ThresholdItems[0].FailValue.Value;
                                maximumPower = measure.ThresholdItems[1].FailValue.Value;
                            }
                            else
                            {
                                if (minimumPower != measure.ThresholdItems[0].FailValue.Value)
                                {
                                    isMinimumPowerSame = true;
                                }

                                if (maximumPower != measure.ThresholdItems[1].FailValue.Value)
                                {
                                    isMaximumPowerSame = true;
                                }
                            }
                        }
                    }
                }
                //show blank value if its value is different for different wavelengths.
                if (isMinimumPowerSame)
                {
                    this.powermeterThresholdModel.PowerMeterMin.Value = double.NaN;
                }

                if (isMaximumPowerSame)
                {
                    this.powermeterThresholdModel.PowerMeterMax.Value = double.NaN;
                }
            }

        }

        /// <summary>
        /// Writes activation text into the model from a measure's flags, using the same mapping as
        /// getPowerMeterActivation.
        /// </summary>
        private void setPowerMeterActivation(MeasureThresholdObject measure)
        {
            if (measure.ThresholdItems[0].IsApply == false && measure.ThresholdItems[1].IsApply == false)
            {
                powermeterThresholdModel.PowerMeterMinMaxList.Value = "None";
            }
            else if (measure.ThresholdItems[0].IsApply == true && measure.ThresholdItems[1].IsApply == true)
            {
                powermeterThresholdModel.PowerMeterMinMaxList.Value = "Min. and Max.";
            }
            else if (measure.ThresholdItems[0].IsApply == true)
            {
                powermeterThresholdModel.PowerMeterMinMaxList.Value = "Min. only";
            }
            else if (measure.ThresholdItems[1].IsApply == true)
            {
                powermeterThresholdModel.PowerMeterMinMaxList.Value = "Max. only";
            }
        }

        /// <summary>
        /// Measures are matched to wavelength option keys by this formatted text after Trim.
        /// </summary>
        private static string getFormattedWaveLength(double rawWaveLength)
        {
            return ServiceRepository.PMFormatter.FormatWavelength(rawWaveLength);
        }

        /// <summary>
        /// Takes watts and returns threshold display text, which range checks also parse back to
        /// double.
        /// </summary>
        private static string getFormattedPower(double powerinWatt)
        {
            return ServiceRepository.PMFormatter.FormatThresholdPower(powerinWatt);
        }

        /// <summary>
        /// Returns activation text for a measure's flags; for example, item 0 applied and item 1
        /// not gives "Min. only". It is the reverse of powerApplicable.
        /// </summary>
        private static string getPowerMeterActivation(MeasureThresholdObject measure)
        {
            string powerMeterActivation = string.Empty;
            if (measure.ThresholdItems[0].IsApply == false && measure.ThresholdItems[1].IsApply == false)
            {
                powerMeterActivation = "None";
            }
            else if (measure.ThresholdItems[0].IsApply == true && measure.ThresholdItems[1].IsApply == true)
            {
                powerMeterActivation = "Min. and Max.";
            }
            else if (measure.ThresholdItems[0].IsApply == true)
            {
                powerMeterActivation = "Min. only";
            }
            else if (measure.ThresholdItems[1].IsApply == true)
            {
                powerMeterActivation = "Max. only";
            }
            return powerMeterActivation;
        }

        /// <summary>
        /// Applies the same pair of flags to every measure, whatever its wavelength.
        /// </summary>
        private void updatePowerMeterActivation(bool isApplyMinimumPower, bool isApplyMaximumPower)
        {
            if (this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds != null)
            {
                foreach (MeasureThresholdObject measure in this.workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.PowerMeterThresholds)
                {
                    measure.ThresholdItems[0].IsApply = isApplyMinimumPower;
                    measure.ThresholdItems[1].IsApply = isApplyMaximumPower;
                }
            }
        }

        /// <summary>
        ///   This method validates the entered minimum and maximum power meter values to ensure Minimum is not greater than Maximum.
        /// </summary>
        private bool validatePowerMeterRange()
        {
            // Checks only the model's values, and only when activation is "Min. and Max."; like
            // the per-measure loop it compares formatted values, so pairs equal at displayed
            // precision pass.
            bool isValidPowerMeterRange = true;
            //If power Meter is [MIN & MAX] and Power meter Max is less than minimum, show Error.
            if (powermeterThresholdModel.PowerMeterMinMaxList.Value == "Min. and Max." && Convert.ToDouble(getFormattedPower(powermeterThresholdModel.PowerMeterMin.Value)) > Convert.ToDouble(getFormattedPower(powermeterThresholdModel.PowerMeterMax.Value)))
            {
                isValidPowerMeterRange = false;
            }

            return isValidPowerMeterRange;
        }

        #region Event Handlers

        /// <summary>
        /// Refreshes the view's wavelength list whenever the model element reports an update.
        /// </summary>
        private void SupportedWavelengthList_DataElementUpdated(object sender, EventArgs e)
        {
            powermeterThresholdView.SetWavelength(this.powermeterThresholdModel.SupportedWavelengthList);
        }

        /// <summary>
        /// Sets the limit elements' states from the activation text: "None" makes both read-only,
        /// "Min. only" leaves only the minimum editable, "Max. only" only the maximum, and any
        /// other text, including "Min. and Max.", makes both editable.
        /// </summary>
        private void PowerMeterThreshold_DataElementUpdated(object sender, EventArgs e)
        {
            FixedDataElement<string> minMaxData = sender as FixedDataElement<string>;
            if(minMaxData.Value=="None")
            {
                powermeterThresholdModel.PowerMeterMin.DataState = EDataElementState.EDataElementStateReadonly;
                powermeterThresholdModel.PowerMeterMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (minMaxData.Value == "Min. only")
            {
                powermeterThresholdModel.PowerMeterMin.DataState = EDataElementState.EDataElementStateEditable;
                powermeterThresholdModel.PowerMeterMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (minMaxData.Value == "Max. only")
            {
                powermeterThresholdModel.PowerMeterMin.DataState = EDataElementState.EDataElementStateReadonly;
                powermeterThresholdModel.PowerMeterMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            else
            {
                powermeterThresholdModel.PowerMeterMin.DataState = EDataElementState.EDataElementStateEditable;
                powermeterThresholdModel.PowerMeterMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            // States are set before the elements are passed on, so the view receives them already
            // updated.
            powermeterThresholdView.SetMinPower(this.powermeterThresholdModel.PowerMeterMin);
            powermeterThresholdView.SetMaxPower(this.powermeterThresholdModel.PowerMeterMax);
            powermeterThresholdView.SetPowerMeterMinMax(this.powermeterThresholdModel.PowerMeterMinMaxList);
        }

        private void PowerMeterMin_DataElementUpdated(object sender, EventArgs e)
        {
            // Pushes the changed minimum to the view.
            powermeterThresholdView.SetMinPower(this.powermeterThresholdModel.PowerMeterMin);
        }

        private void PowerMeterMax_DataElementUpdated(object sender, EventArgs e)
        {
            // Pushes the changed maximum to the view.
            powermeterThresholdView.SetMaxPower(this.powermeterThresholdModel.PowerMeterMax);
        }

        #endregion

        #endregion
    }
}
