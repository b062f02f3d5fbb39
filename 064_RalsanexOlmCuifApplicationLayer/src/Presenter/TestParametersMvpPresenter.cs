/*
 * Connects a test-parameters view to the TestParametersModel fetched for a work context, pushing
 * model values into the view and checking user input before it reaches the model. SetWorkContext
 * must run before ViewLoaded. ViewLoaded fills the view and then hooks update handlers and
 * validator delegates onto the model's data elements. ViewUnloaded saves the model and unhooks the
 * handlers. Fiber lengths are typed in the user's distance unit, converted to meters,
 * range-checked and clamped, while port and wavelength choices must match the element's options.
 * The last wavelength chosen for each of the two port kinds is kept so that switching ports brings
 * it back.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.ApplicationLayer.View;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Otdr;
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    
    /// <summary>
    /// Presenter for the test parameters
    /// </summary>
    public class TestParametersMvpPresenter : IMvpPresenterTestParameters
    {
        #region FIELDS
        /// <summary>
        /// Compared against the raw parsed input when the unit is feet. An exact match is stored as
        /// the element's MaxValue rather than its converted meters.
        /// </summary>
        private const double MAX_LENGTH_IN_FEET = 82021;

        /// <summary>
        /// Null if the assigned view does not implement IMvpViewTestParameters, because the setter
        /// uses an "as" cast.
        /// </summary>
        private IMvpViewTestParameters viewTestParamters;
        private TestParametersModel testParameteresModel;

        /// <summary>
        /// Last wavelength chosen while the Esm port was active. Port_DataElementUpdated restores
        /// it when that port is selected again.
        /// </summary>
        private string wavelengthDark;
        /// <summary>
        /// Last wavelength chosen while the EsmLive port was active, used the same way as
        /// wavelengthDark.
        /// </summary>
        private string wavelengthLive;
        #endregion

        #region PROPERTIES
        public IMvpView MvpView
        {
            get
            {
                return viewTestParamters;
            }
            set
            {
                // A view of another type gives null here, and every later view call would then
                // fail.
                viewTestParamters = value as IMvpViewTestParameters;
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Makes the receive length text box editable only while its activation flag is set, then
        /// passes the new state to the view.
        /// </summary>
        private void RecieveFiberLengthActivation_DataElementUpdated(object sender, EventArgs e)
        {
            if(testParameteresModel.RecieveFiberLengthActivation.Value) 
            {
                testParameteresModel.RecieveFiberLength.DataState = EDataElementState.EDataElementStateEditable;
            }
            else
            {
                testParameteresModel.RecieveFiberLength.DataState = EDataElementState.EDataElementStateReadonly;
            }

            viewTestParamters.updateRecieveFiberLengthTextBoxState(testParameteresModel.RecieveFiberLength.DataState);
        }

        /// <summary>
        /// Mirrors the receive handler for the launch fiber: an active flag makes the length
        /// editable, otherwise it is read-only.
        /// </summary>
        private void LaunchFiberLengthActivation_DataElementUpdated(object sender, EventArgs e)
        {
            if (testParameteresModel.LaunchFiberLengthActivation.Value)
            {
                testParameteresModel.LaunchFiberLength.DataState = EDataElementState.EDataElementStateEditable;
            }
            else
            {
                testParameteresModel.LaunchFiberLength.DataState = EDataElementState.EDataElementStateReadonly;
            }

            viewTestParamters.updateLaunchFiberLengthTextBoxState(testParameteresModel.LaunchFiberLength.DataState);
        }

        /// <summary>
        /// The unit is refreshed first so both lengths are shown again in the newly chosen unit.
        /// </summary>
        private void DistancesUnit_DataElementUpdated(object sender, EventArgs e)
        {
            viewTestParamters.SetDistanceUnit();
            viewTestParamters.SetLaunchFiberValue(testParameteresModel.LaunchFiberLength);            
            viewTestParamters.SetRecieveFiberValue(testParameteresModel.RecieveFiberLength);
        }

        /// <summary>
        /// Records the new wavelength as the remembered value for whichever port is active. For any
        /// other port value nothing happens.
        /// </summary>
        private void OlmWavelength_DataElementUpdated(object sender, EventArgs e)
        {
            if (testParameteresModel.Port.Value == OLMTestParameters.EPort.Esm)
            {
                viewTestParamters.setOlmWavelengthFilter(testParameteresModel.OlmWavelength, false);
                wavelengthDark = testParameteresModel.OlmWavelength.Value;
            }
            else if (testParameteresModel.Port.Value == OLMTestParameters.EPort.EsmLive)
            {
                viewTestParamters.setOlmWavelengthFilter(testParameteresModel.OlmWavelength, true);
                wavelengthLive = testParameteresModel.OlmWavelength.Value;
            }
        }

        /// <summary>
        /// Restores the wavelength remembered for the newly selected port and swaps in that port's
        /// option list. It then refreshes the wavelength filter, passing true only for EsmLive.
        /// </summary>
        private void Port_DataElementUpdated(object sender, EventArgs e)
        {           
            // Stays false for Esm or any port value other than EsmLive.
            bool indicatorPortStatus = false;
            viewTestParamters.setPortFilter(testParameteresModel.Port);

            if (testParameteresModel.Port.Value == OLMTestParameters.EPort.Esm)
            {
                // The remembered value is written with SilentValueSet rather than Value, before
                // the option list is replaced.
                testParameteresModel.OlmWavelength.SilentValueSet(wavelengthDark);
                testParameteresModel.OlmWavelength.Options = testParameteresModel.OlmWavelengthsDarkPort;
                indicatorPortStatus = false;
            }
            else if (testParameteresModel.Port.Value == OLMTestParameters.EPort.EsmLive)
            {
                testParameteresModel.OlmWavelength.SilentValueSet(wavelengthLive);
                testParameteresModel.OlmWavelength.Options = testParameteresModel.OlmWavelengthsLivePort;
                indicatorPortStatus = true;
            }

            viewTestParamters.setOlmWavelengthFilter(testParameteresModel.OlmWavelength, indicatorPortStatus);
        }

        private void RecieveFiberLength_DataElementUpdated(object sender, EventArgs e)
        {
            viewTestParamters.SetRecieveFiberValue(testParameteresModel.RecieveFiberLength);
        }

        private void LaunchFiberLength_DataElementUpdated(object sender, EventArgs e)
        {
            viewTestParamters.SetLaunchFiberValue(testParameteresModel.LaunchFiberLength);
        }

        /// <summary>
        /// Maps a data element's Name to its display label for error messages. Any other name gives
        /// an empty label, so the message has an empty source.
        /// </summary>
        private static string getSourceName(string sourceName)
        {
            string source = string.Empty;

            switch (sourceName)
            {
                case "Launchfiberlength":
                    source = Resources.SC_LAUNCHFIBER_LENGTH;
                    break;
                case "Recievefiberlength":
                    source = Resources.SC_RECIEVEFIBER_LENGTH;
                    break;
                default:
                    break;
            }

            return source;
        }

        /// <summary>
        /// Validator shared by both fiber length elements, which it tells apart by vd.Name. On
        /// success the value is stored in meters and true is returned. On failure the message is
        /// filled, and out-of-range input is clamped to the nearer bound. Null data or a sender
        /// that is not a double element returns false with an empty message.
        /// </summary>
        private bool validateFiberLength(object sender, object data, out String message)
        {
            VariableDataElement<double> vd = sender as VariableDataElement<double>;
            bool result = false;
            message = string.Empty;
            string source = string.Empty;
            string parseableData = data as string;            

            if (parseableData != null && vd != null)
            {
                source = getSourceName(vd.Name);

                if (!string.IsNullOrEmpty(parseableData))
                {
                    double length = 0;

                    // AllowDecimalPoint alone rejects signs, thousands separators and surrounding
                    // whitespace, and the decimal separator follows the application's current
                    // culture.
                    if (Double.TryParse(parseableData, NumberStyles.AllowDecimalPoint, Application.CurrentCulture.NumberFormat, out length))
                    {
                        //Convert the input in particular format to correspoinding meters based on Unit selection
                        double meters = Ralsanex.Kernos.Convert.ToUnit(length, GetCurrentUnit(), Unit.m);

                        #region VERIFICATION OF ROUNDED VALUE
                        // For feet and miles the converted meters are rounded to one decimal
                        // before the range check. For meters the check uses the value unrounded.
                        double roundTrip = meters;
                        if (GetCurrentUnit() == Unit.ft)
                        {
                            roundTrip = Math.Round(roundTrip, 1);
                        }
                        if (GetCurrentUnit() == Unit.mi)
                        {
                            roundTrip = Math.Round(roundTrip, 1);
                        }
                        #endregion

                        // MinValue and MaxValue are in meters, so the comparison uses the
                        // converted value. For example, with bounds 0 to 100 m, an input of 150 m
                        // fails here.
                        if (roundTrip >= vd.MinValue && roundTrip <= vd.MaxValue)
                        {
                            vd.Value = roundTrip;  //Min value and Max value declared in entity project, are always in meters. i.e vd.Miniumim and vd.Maximum always in meters                           
                            result = true;
                            // After this the element holds the unrounded meters. Only the check
                            // above used the rounded value.
                            vd.Value = meters;

                            if (GetCurrentUnit() == Unit.ft)
                            {
                                // This parse takes no culture or style argument, unlike the
                                // TryParse above.
                                if (Double.Parse(parseableData) == MAX_LENGTH_IN_FEET)
                                {
                                    vd.Value = vd.MaxValue;
                                }                      
                            }
                        }
                        else
                        {
                            result = false;
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE, source, getFormattedValue(vd.MinValue),
                                                    getFormattedValue(vd.MaxValue), GetCurrentUnit().ToString());

                            // Out-of-range input is clamped to the violated bound: 150 against a
                            // 100 m maximum stores 100. SilentValueSet is used here rather than
                            // Value.
                            if (roundTrip >= vd.MaxValue)
                            {
                                vd.SilentValueSet(vd.MaxValue);
                            }
                            else if (roundTrip <= vd.MinValue)
                            {
                                vd.SilentValueSet(vd.MinValue);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the text does not parse. Unlike the other messages, this
                        // one names no source field.
                        message = string.Format(Resources.MSG_INVALID_DATA_RANGE, getFormattedValue(vd.MinValue),
                                                getFormattedValue(vd.MaxValue), GetCurrentUnit().ToString());
                    }
                }
                else
                {
                    message = string.Format(Resources.MSG_ERROR_VALUE_BLANK, source, getFormattedValue(vd.MinValue),
                                            getFormattedValue(vd.MaxValue), GetCurrentUnit().ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the shared OtdrFormatter.CurrentFormatter to the user's unit with auto formatting
        /// on, then formats the value. Those settings stay on the formatter for every later caller.
        /// </summary>
        private string getFormattedValue(double value)
        {
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OtdrFormatter.CurrentFormatter.DistanceUnit = GetCurrentUnit();

            return OtdrFormatter.CurrentFormatter.FormatDistance(value);
        }

        /// <summary>
        /// Applies the current port's filters to the view. It also overwrites that port's
        /// remembered wavelength with the model's current one, replacing the first-option default
        /// set in loadTestParameters.
        /// </summary>
        private void initFilters()
        {
            viewTestParamters.setPortFilter(testParameteresModel.Port);

            if (testParameteresModel.Port.Value == OLMTestParameters.EPort.Esm)
            {
                viewTestParamters.setOlmWavelengthFilter(testParameteresModel.OlmWavelength, false);
                wavelengthDark = testParameteresModel.OlmWavelength.Value;
            }
            else if (testParameteresModel.Port.Value == OLMTestParameters.EPort.EsmLive)
            {
                viewTestParamters.setOlmWavelengthFilter(testParameteresModel.OlmWavelength, true);
                wavelengthLive = testParameteresModel.OlmWavelength.Value;
            }
        }

        /// <summary>
        /// Load all dynamic test parameters to UI Controls
        /// </summary>
        private void loadTestParameters()
        {
            // Takes the first dark-port option as the default. An empty list leaves the field
            // unchanged.
            foreach (string wavelength in testParameteresModel.OlmWavelengthsDarkPort)
            {
                wavelengthDark = wavelength;
                break;
            }

            foreach (string wavelength in testParameteresModel.OlmWavelengthsLivePort)
            {
                wavelengthLive = wavelength;
                break;
            }

            // Must follow the defaults above so that the active port's real wavelength replaces
            // its default.
            initFilters();

            viewTestParamters.SetLaunchFiberActivationState(testParameteresModel.LaunchFiberLengthActivation);
            viewTestParamters.SetRecieveFiberActivationState(testParameteresModel.RecieveFiberLengthActivation);            
            viewTestParamters.SetLaunchFiberValue(testParameteresModel.LaunchFiberLength);
            viewTestParamters.SetRecieveFiberValue(testParameteresModel.RecieveFiberLength);
            viewTestParamters.SetDistanceUnit();
        }

        /// <summary>
        /// Registers handlers for the model's data element events
        /// </summary>
        private void registerEvents()
        {
            // The validators below are assigned with "=", replacing any delegate already set on
            // the element.
            testParameteresModel.Port.DataElementUpdated += new EventHandler(Port_DataElementUpdated);
            testParameteresModel.Port.ValidateAndSaveData = new ValidateAndSaveData<OLMTestParameters.EPort>(validatePort);

            testParameteresModel.OlmWavelength.DataElementUpdated += new EventHandler(OlmWavelength_DataElementUpdated);

            testParameteresModel.LaunchFiberLengthActivation.DataElementUpdated += new EventHandler(LaunchFiberLengthActivation_DataElementUpdated);
            testParameteresModel.RecieveFiberLengthActivation.DataElementUpdated += new EventHandler(RecieveFiberLengthActivation_DataElementUpdated);

            testParameteresModel.LaunchFiberLength.DataElementUpdated += new EventHandler(LaunchFiberLength_DataElementUpdated);
            testParameteresModel.RecieveFiberLength.DataElementUpdated += new EventHandler(RecieveFiberLength_DataElementUpdated);

            testParameteresModel.OlmWavelength.ValidateAndSaveData = new ValidateAndSaveData<string>(validateOlmWavelength);

            testParameteresModel.DistancesUnit.DataElementUpdated += new EventHandler(DistancesUnit_DataElementUpdated);

            // Both lengths share one validator, which picks its message label from the element's
            // Name.
            testParameteresModel.LaunchFiberLength.ValidateAndSaveData = new ValidateAndSaveData<double>(validateFiberLength);
            testParameteresModel.RecieveFiberLength.ValidateAndSaveData = new ValidateAndSaveData<double>(validateFiberLength);
        }

        /// <summary>
        /// Unregisters the handlers for the model's data element events
        /// </summary>
        private void unregisterEvents()
        {
            // Removing a freshly created delegate works because delegate equality compares the
            // target object and method, so this matches the one added in registerEvents.
            testParameteresModel.Port.DataElementUpdated -= new EventHandler(Port_DataElementUpdated);

            testParameteresModel.OlmWavelength.DataElementUpdated -= new EventHandler(OlmWavelength_DataElementUpdated);

            testParameteresModel.LaunchFiberLengthActivation.DataElementUpdated -= new EventHandler(LaunchFiberLengthActivation_DataElementUpdated);
            testParameteresModel.RecieveFiberLengthActivation.DataElementUpdated -= new EventHandler(RecieveFiberLengthActivation_DataElementUpdated);

            testParameteresModel.LaunchFiberLength.DataElementUpdated -= new EventHandler(LaunchFiberLength_DataElementUpdated);
            testParameteresModel.RecieveFiberLength.DataElementUpdated -= new EventHandler(RecieveFiberLength_DataElementUpdated);

            testParameteresModel.DistancesUnit.DataElementUpdated -= new EventHandler(DistancesUnit_DataElementUpdated);
        }

        /// <summary>
        /// Validate the port chosen by the user
        /// </summary>
        private bool validatePort(object sender, object data, out string message)
        {
            FixedDataElement<OLMTestParameters.EPort> fd = sender as FixedDataElement<OLMTestParameters.EPort>;
            bool isValid = false;
            message = null;

            String parsableData = data as String;

            if (parsableData != null && fd != null)
            {
                if (fd.OptionsWithKeyValue.ContainsValue(parsableData))
                {
                    isValid = true;

                    object valueObtainedFromKey = null;
                    foreach (OLMTestParameters.EPort key in fd.OptionsWithKeyValue.Keys)
                    {
                        fd.OptionsWithKeyValue.TryGetValue(key, out valueObtainedFromKey);

                        if (parsableData.ToUpper() == valueObtainedFromKey.ToString().ToUpper())
                        {
                            fd.Value = key;
                        }
                    }
                }
                else
                {
                    message = Resources.MSG_INVALID_DATA;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Validate the Olm wavelength chosen by the user
        /// </summary>
        private bool validateOlmWavelength(object sender, object data, out string message)
        {
            FixedDataElement<string> fd = sender as FixedDataElement<string>;
            bool isValid = false;
            message = null;

            String parsableData = data as String;

            if (parsableData != null && fd != null)
            {
                if (fd.Options.Contains(parsableData))
                {
                    isValid = true;

                    foreach (string option in fd.Options)
                    {
                        if (parsableData.ToUpper() == option.ToUpper())
                        {
                            fd.Value = option;
                        }
                    }
                }
                else
                {
                    message = Resources.MSG_INVALID_DATA;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Needs the model from SetWorkContext, otherwise this throws. Handlers are attached only
        /// after the view has been filled.
        /// </summary>
        public void ViewLoaded()
        {
            testParameteresModel.RegisterMvpPresenter(this);
            loadTestParameters();
            registerEvents();
        }

        public void ViewUnloaded()
        {
            // Guards against unloading a presenter whose work context was never set. The model is
            // saved before the handlers are removed.
            if (testParameteresModel != null)
            {
                testParameteresModel.SaveModel(this);
                unregisterEvents();
                testParameteresModel.UnRegisterMvpPresenter(this);
            }
        }

        /// <returns>Returns success of test save</returns>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            bool isTestParamterSaveSuccess = false;

            try
            {
                testParameteresModel.SaveModel(this);
                isTestParamterSaveSuccess = true;
            }
            catch
            {
                message = Resources.MSG_ERROR_WHILE_SAVING;
            }

            return isTestParamterSaveSuccess;
        }

        public void SetWorkContext(Ralsanex.Kernos.Framework.Core.IWorkContext workContext)
        {
            // Takes the model instance for this work context and registers the presenter with it.
            this.testParameteresModel = TestParametersModel.GetInstance(workContext);
            testParameteresModel.RegisterMvpPresenter(this);
        }

        public void SetFocus()
        {
            
        }

        /// <summary>
        /// Always returns true. Per-field checks run through the validator delegates attached in
        /// registerEvents.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Returns unit currently selected by User
        /// </summary>
        public Unit GetCurrentUnit()
        {
            return testParameteresModel.DistancesUnit.Value;
        }

        /// <summary>
        /// Updates selected value of test parameterss
        /// </summary>
        public void UpdateLaunchFiberActivationState(bool launchFiberActivationState)
        {
            testParameteresModel.LaunchFiberLengthActivation.Value = launchFiberActivationState;
        }

        /// <summary>
        /// Updates selected value of test parameterss
        /// </summary>
        public void UpdateRecieveFiberActivationState(bool recieveFiberActivationState)
        {
            testParameteresModel.RecieveFiberLengthActivation.Value = recieveFiberActivationState;
        }  
        #endregion        
    }
}
