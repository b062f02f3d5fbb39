namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Platform;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Olm.Cuif;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.ApplicationLayer.View;
    using Ralsanex.Olm.Cuif.MvpBase;
   
    /// <summary>
    /// Contains logic for the Element Threshold Settings
    /// </summary>
    public class SettingsElementThresholdMvpPresenter : IMvpPresenterSettingsElementThrshold, IMvpPresenter
    {
        /// <summary>
        /// The interface to call methods on the Element threshold view
        /// </summary>
        private IMvpViewAnalysisSetupElementThreshold viewElementThreshold = null;

        /// <summary>
        /// The application data model
        /// </summary>
        private MeasurementSettingsModel model = null;

        /// <summary>
        /// To check if key is pressed or not
        /// </summary>
        private bool isKeyPressed;

        /// <summary>
        /// Gets whether the data is editable
        /// </summary>
        public bool IsDataEditable
        {
            get
            {
                // Reads the model on each call, so it follows later changes to DataEditable.
                return this.model.DataEditable;
            }
        }

        /// <summary>
        /// Gets or sets whether control is pressed
        /// </summary>
        public bool IsKeyPressed
        {
            get
            {
                return this.isKeyPressed;
            }

            set
            {
                this.isKeyPressed = value;
            }
        }

        #region IMvpView interface inplementation
        /// <summary>
        /// Gets or sets mvp view
        /// </summary>
        public IMvpView MvpView
        {
            get
            {
                return this.viewElementThreshold;
            }

            set
            {
                // A view that does not implement the element threshold interface leaves the field
                // null.
                this.viewElementThreshold = value as IMvpViewAnalysisSetupElementThreshold;
            }
        }
        #endregion IMvpView interface inplementation
    
        /// <summary>
        /// This method is called when Splitter Ratio value is changed on UI by user
        /// </summary>
        /// <param name="sender">FixedDataElement<SplitterRatio></param>
        /// <param name="e">emply event argument</param>
        private void SplitterRatios_DataElementUpdated(object sender, System.EventArgs e)
        {
            FixedDataElement<OLMAppModel.SplitterRatio> splitterratio = sender as FixedDataElement<OLMAppModel.SplitterRatio>;
            // With one wavelength selected, the new ratio's loss is loaded for that wavelength.
            // With "any wavelength" selected, the wavelengths are compared and a common value or
            // NaN is shown.
            if (this.model.WavelengthsSupportedForElements.Value != Resources.SC_ANY_WAVELENGTH)
            {
                getNextSplitterRatioData(splitterratio.Value, this.model.WavelengthsSupportedForElements.Value);
            }
            else
            {
                updateSplitterLossForAllWavelengths();
            }

            // The view is refreshed after the model values have been updated, so it shows the new
            // loss.
            viewElementThreshold.SetSplitterRatio(this.model.SplitterRatios);
        }

        /// <summary>
        /// Method : This method is responsible for updating splitter loss inside
        /// Threshold object
        /// </summary>
        private void updateSplitterLossForAllWavelengths()
        {
            // Shows one common splitter loss for "any wavelength" when all compared wavelengths
            // agree for the selected ratio, and NaN as soon as one pair differs.
            BasicThreshold element1 = null;
            BasicThreshold element2 = null;
            bool isNaN = false;
            int totalCount = this.model.WavelengthsSupportedForElements.Options.Count;
            
            // The edit state follows the apply flag even when the loop below stops early.
            if (this.model.ApplyElementPassFailThresholds.Value)
            {
                this.model.SplitterLoss.DataState =
                    EDataElementState.EDataElementStateEditable;
            }
            else
            {
                this.model.SplitterLoss.DataState =
                    EDataElementState.EDataElementStateReadonly;
            }

            for (int iter = 0; iter < totalCount - 1; iter++)
            {
                this.model.Thresholds.TryGetValue(this.model.WavelengthsSupportedForElements.Options[iter], out element1);
                
                // Each option is compared with every later option, so n options give n·(n-1)/2
                // comparisons.
                for (int second = iter + 1; second < totalCount - 1; second++)
                {
                    this.model.Thresholds.TryGetValue(this.model.WavelengthsSupportedForElements.Options[second], out element2);
                    double value1 = element1.SplitterTypes.FindByRatio(convertRatio(this.model.SplitterRatios.Value)).Loss.Fail;
                    double value2 = element2.SplitterTypes.FindByRatio(convertRatio(this.model.SplitterRatios.Value)).Loss.Fail;

                    // Comparison is exact. Values of 0.30 and 0.3000001 count as different, and
                    // NaN never equals NaN, so a NaN entry always ends in the mixed state.
                    if (value1 != value2)
                    {
                        this.model.SplitterLoss.Value = double.NaN;
                        isNaN = true;
                        break;
                    }
                    else
                    {
                        // Each matching pair writes the same value again, so the displayed value
                        // is the shared one.
                        this.model.SplitterLoss.Value = value1;
                    }
                }

                // The inner break only leaves the inner loop, and this return ends the outer loop
                // after the first mismatch.
                if (isNaN)
                {
                    return;
                }
            }
        }

       /// <summary>
       /// This method is called when Wavelengths Supported value is changed on UI by user
       /// </summary>
       /// <param name="sender"> Fixed Data element</param>
       /// <param name="e"> emply event argument</param>
        private void WavelengthsSupported_DataElementUpdated(object sender, System.EventArgs e)
        {
            FixedDataElement<string> wavelengthSupported = sender as FixedDataElement<string>;
            // A single wavelength loads its stored limits. "Any wavelength" marks every limit that
            // differs between wavelengths as NaN.
            if (wavelengthSupported.Value != Resources.SC_ANY_WAVELENGTH)
            {
                getNextWavelengthData(wavelengthSupported.Value);
            }
            else
            {
                updateValuesForAllWavelengths();
            }
            
            viewElementThreshold.SetWavelength(this.model.WavelengthsSupportedForElements);
        }

        /// <summary>
        /// Method : This method is responsible for updating all thresholds values inside
        /// Threshold object
        /// </summary>
        private void updateValuesForAllWavelengths()
        {
            // For "any wavelength", each element limit is set to NaN when any two compared
            // wavelengths disagree. When they all agree, the limit keeps whatever value it already
            // holds and is not set to the common value here.
            BasicThreshold element1 = null;
            BasicThreshold element2 = null;
            int totalCount = this.model.WavelengthsSupportedForElements.Options.Count;
            
            // The edit state is refreshed first so it matches the apply flag whether or not any
            // value becomes NaN.
            applyThresholds();

            for (int iter = 0; iter < totalCount - 1; iter++)
            {
                this.model.Thresholds.TryGetValue(this.model.WavelengthsSupportedForElements.Options[iter], out element1);
                
                for (int second = iter + 1; second < totalCount - 1; second++)
                {
                    this.model.Thresholds.TryGetValue(this.model.WavelengthsSupportedForElements.Options[second], out element2);

                    double value1 = double.NaN;
                    double value2 = double.NaN;

                    value1 = element1.SpliceLoss.Fail;
                    value2 = element2.SpliceLoss.Fail;
                    if (value1 != value2)
                    {
                        this.model.SpliceLoss.Value = double.NaN;
                    }

                    value1 = element1.ConnectorLoss.Fail;
                    value2 = element2.ConnectorLoss.Fail;
                    if (value1 != value2)
                    {
                        this.model.ConnectorLoss.Value = double.NaN;
                    }

                    value1 = element1.Reflectance.Fail;
                    value2 = element2.Reflectance.Fail;
                    if (value1 != value2)
                    {
                        this.model.ConnectorReflectance.Value = double.NaN;
                    }

                    // Splitter loss is compared at the currently selected ratio. FindByRatio must
                    // return an entry for that ratio in both thresholds.
                    value1 = element1.SplitterTypes.FindByRatio(convertRatio(this.model.SplitterRatios.Value)).Loss.Fail;
                    value2 = element2.SplitterTypes.FindByRatio(convertRatio(this.model.SplitterRatios.Value)).Loss.Fail;
                    if (value1 != value2)
                    {
                        this.model.SplitterLoss.Value = double.NaN;
                    }
                }
            }
        }
        
        /// <summary>
        /// This method is called when  ConnectorReflectance value is changed on UI by user
        /// </summary>
        /// <param name="sender">VariableDataElement<double></param>
        /// <param name="e">emply event argument</param>
        private void ConnectorReflectance_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewElementThreshold.SetConnectorReflectance(this.model.ConnectorReflectance);
        }

        /// <summary>
        /// This method is called when SpliceLoss value is changed on UI by user
        /// </summary>
        /// <param name="sender">VariableDataElement<double></param>
        /// <param name="e">emply event argument</param>
        private void SpliceLoss_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewElementThreshold.SetSpliceLoss(this.model.SpliceLoss);
        }

        /// <summary>
        /// This method is called when ConnectorLoss value is changed on UI by user
        /// </summary>
        /// <param name="sender">VariableDataElement<double></param>
        /// <param name="e">emply event argument</param>
        private void ConnectorLoss_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewElementThreshold.SetConnectorLoss(this.model.ConnectorLoss);
        }

        /// <summary>
        /// This method is called when Splitter Loss value is changed on UI by user
        /// </summary>
        /// <param name="sender"> VariableDataElement<double></param>
        /// <param name="e"> emply event argument</param>
        private void SplitterLoss_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewElementThreshold.SetSplitterLoss(this.model.SplitterLoss);
        }

        /// <summary>
        /// This method is called when Filter Activation value is changed on UI by user
        /// </summary>
        /// <param name="sender">VariableDataElement<bool></param>
        /// <param name="e">emply event argument</param>
        private void ApplyElementPassFailThresholds_DataElementUpdated(object sender, EventArgs e)
        {
            // Turning the apply flag on or off switches all four limits between editable and
            // read-only together.
            VariableDataElement<bool> passFailThreshold = sender as VariableDataElement<bool>;
            if (passFailThreshold.Value)
            {
                this.model.ConnectorReflectance.DataState = EDataElementState.EDataElementStateEditable;
                this.model.ConnectorLoss.DataState = EDataElementState.EDataElementStateEditable;
                this.model.SpliceLoss.DataState = EDataElementState.EDataElementStateEditable;
                this.model.SplitterLoss.DataState = EDataElementState.EDataElementStateEditable;
            }
            else
            {
                this.model.ConnectorReflectance.DataState = EDataElementState.EDataElementStateReadonly;
                this.model.ConnectorLoss.DataState = EDataElementState.EDataElementStateReadonly;
                this.model.SpliceLoss.DataState = EDataElementState.EDataElementStateReadonly;
                this.model.SplitterLoss.DataState = EDataElementState.EDataElementStateReadonly;
            }

            this.viewElementThreshold.SetApplyPassFailThreshold(this.model.ApplyElementPassFailThresholds);
        }

        /// <summary>
        /// Initialized delegate and event handler so that Presenter can listen to events
        /// that comes from MVP View. This method will get called whenever some value is changed
        /// from User Interface and presenter will handle those events.
        /// </summary>
        private void registerEvents()
        {
            this.model.SplitterLoss.DataElementUpdated += this.SplitterLoss_DataElementUpdated;
            // One validator serves all three loss elements. It tells them apart by element Name.
            this.model.SplitterLoss.ValidateAndSaveData = this.validateLoss;

            this.model.ConnectorLoss.DataElementUpdated += this.ConnectorLoss_DataElementUpdated;
            this.model.ConnectorLoss.ValidateAndSaveData = this.validateLoss;

            this.model.SpliceLoss.DataElementUpdated += this.SpliceLoss_DataElementUpdated;
            this.model.SpliceLoss.ValidateAndSaveData = this.validateLoss;

            this.model.ConnectorReflectance.DataElementUpdated += this.ConnectorReflectance_DataElementUpdated;
            this.model.ConnectorReflectance.ValidateAndSaveData = this.validateConnectorReflectance;

            this.model.ApplyElementPassFailThresholds.DataElementUpdated += this.ApplyElementPassFailThresholds_DataElementUpdated;
            this.model.ApplyElementPassFailThresholds.ValidateAndSaveData = this.validateActivationFilter;

            this.model.WavelengthsSupportedForElements.DataElementUpdated += this.WavelengthsSupported_DataElementUpdated;
            this.model.WavelengthsSupportedForElements.ValidateAndSaveData = this.validateWavelength;

            // ValidateAndSaveData performs the assignment that then raises DataElementUpdated, so
            // each validator's write-back runs before the matching update handler.
            this.model.SplitterRatios.DataElementUpdated += this.SplitterRatios_DataElementUpdated;
            this.model.SplitterRatios.ValidateAndSaveData = this.validateSplitterRatio;
        }

        /// <summary>
        /// this method is called when Splitter ratio changes
        /// so that data corresponding to each splitter can be
        /// shown on UI.
        /// </summary>
        /// <param name="splitterRatio">SplitterRatio</param>
        /// <param name="wavelength">wavelength</param>
        private void getNextSplitterRatioData(OLMAppModel.SplitterRatio splitterRatio, string wavelength)
        {
            // Shows the loss of the selected ratio for one wavelength and creates the ratio entry
            // with the default loss if it is missing. Nothing happens when no threshold is stored
            // under that wavelength.
            BasicThreshold element = null;
            bool found = false;
            
            this.model.Thresholds.TryGetValue(wavelength, out element);
            
            if (null != element)
            {
                int value = convertRatio(splitterRatio);
                if (this.model.ApplyElementPassFailThresholds.Value)
                {
                    this.model.SplitterLoss.DataState = EDataElementState.EDataElementStateEditable;
                }
                else
                {
                    this.model.SplitterLoss.DataState = EDataElementState.EDataElementStateReadonly;
                }
               
                // The loop does not break, so if one ratio occurs twice the last entry wins.
                foreach (SplitterThreshold tempSplitterThreshold in element.SplitterTypes)
                {
                    if (tempSplitterThreshold.Ratio == value)
                    {
                        found = true;
                        this.model.SplitterLoss.Value = tempSplitterThreshold.Loss.Fail;
                    }
                }

                // A missing ratio, such as 0 for the unknown ratio, gets a new entry so later
                // saves and fan-outs can find it. Applicable is set only while thresholds are
                // applied.
                if (!found)
                {
                    this.model.SplitterLoss.Value = this.model.SplitterLoss.DefaultValue;
                    SplitterThreshold newSplitterThreshold = new SplitterThreshold();
                    newSplitterThreshold.Loss = new Ralsanex.Kernos.Threshold.ThresholdValue();
                    newSplitterThreshold.Loss.Fail = this.model.SplitterLoss.DefaultValue;
                    newSplitterThreshold.Ratio = value;
                    if (this.model.ApplyElementPassFailThresholds.Value)
                    {
                        newSplitterThreshold.Loss.Applicable = true;
                    }

                    element.SplitterTypes.Add(newSplitterThreshold);
                }
            }
        }

        /// <summary>
        /// This method is called when wavelength changes
        /// so that the thresholds corresponding to that wavelength
        /// can be shown on UI.
        /// </summary>
        /// <param name="nextWavelength">nextWavelength</param>
        private void getNextWavelengthData(string nextWavelength)
        {
            // Loads one wavelength's limits into the data elements. An unknown wavelength leaves
            // the shown values unchanged.
            BasicThreshold element = null;
            this.model.Thresholds.TryGetValue(nextWavelength, out element);

            if (null != element)
            {
                applyThresholds();
                this.model.SpliceLoss.Value = element.SpliceLoss.Fail;
                this.model.ConnectorLoss.Value = element.ConnectorLoss.Fail;
                this.model.ConnectorReflectance.Value = element.Reflectance.Fail;

                int ratio = convertRatio(this.model.SplitterRatios.Value);
                // If the selected ratio has no entry, SplitterLoss keeps its previous value.
                foreach (SplitterThreshold tempSplitterThreshold in element.SplitterTypes)
                {
                    if (tempSplitterThreshold.Ratio == ratio)
                    {
                        this.model.SplitterLoss.Value = tempSplitterThreshold.Loss.Fail;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the state of the element threshold values depending on
        /// whether the pass/fail thresholds are applied.
        /// </summary>
        private void applyThresholds()
        {
            if (this.model.ApplyElementPassFailThresholds.Value)
            {
                this.model.SpliceLoss.DataState = EDataElementState.EDataElementStateEditable;
                this.model.ConnectorLoss.DataState = EDataElementState.EDataElementStateEditable;
                this.model.ConnectorReflectance.DataState = EDataElementState.EDataElementStateEditable;
                this.model.SplitterLoss.DataState = EDataElementState.EDataElementStateEditable;
            }
            else
            {
                this.model.SpliceLoss.DataState = EDataElementState.EDataElementStateReadonly;
                this.model.ConnectorLoss.DataState = EDataElementState.EDataElementStateReadonly;
                this.model.ConnectorReflectance.DataState = EDataElementState.EDataElementStateReadonly;
                this.model.SplitterLoss.DataState = EDataElementState.EDataElementStateReadonly;
            }
        }
        
        /// <summary>
        /// This method is called by the set splitter ratio method, this method will convert ratio
        /// to its corresponding value.
        /// </summary>
        /// <param name="splitterRatio">splitterRatio</param>
        /// <returns>int</returns>
        private static int convertRatio(OLMAppModel.SplitterRatio splitterRatio)
        {
            // Maps the enum to the numeric ratio stored in SplitterThreshold.Ratio. For example,
            // ESixteen gives 16. EUnknown and any unlisted value, such as ENone, give 0.
            int value = 0;
            switch (splitterRatio)
            {
                case OLMAppModel.SplitterRatio.ETwo:
                    value = 2;
                    break;

                case OLMAppModel.SplitterRatio.EFour:
                    value = 4;
                    break;

                case OLMAppModel.SplitterRatio.EEight:
                    value = 8;
                    break;

                case OLMAppModel.SplitterRatio.ESixteen:
                    value = 16;
                    break;

                case OLMAppModel.SplitterRatio.EThirtyTwo:
                    value = 32;
                    break;

                case OLMAppModel.SplitterRatio.ESixtyFour:
                    value = 64;
                    break;

                case OLMAppModel.SplitterRatio.EOneTwentyEight:
                    value = 128;
                    break;
                
                case OLMAppModel.SplitterRatio.EUnknown:
                    value = 0;
                    break;
            }

            return value;
        }

        /// <summary>
        /// This method is called when the value of Splitter ratio value is changed on UI and
        /// validate the value that comes from UI
        /// </summary>
        /// <param name="sender">VariableDataElement<double></param>
        /// <param name="data">data</param>
        /// <param name="message">message</param>
        /// <returns>true if valid else false</returns>
        private bool validateSplitterRatio(object sender, object data, out string message)
        {
            FixedDataElement<OLMAppModel.SplitterRatio> splitterRatio = sender as FixedDataElement<OLMAppModel.SplitterRatio>;
            bool retVal = false;
            message = null;
            string tmp = data as string;
            // A null or non-string data object, or a sender of another type, returns false with a
            // null message.
            if (tmp != null && splitterRatio != null)
            {
                // The display text must be one of the element's option values before it is parsed.
                // This keeps setRatio's ENone default unreachable for listed options.
                if (splitterRatio.OptionsWithKeyValue.ContainsValue(tmp))
                {
                    retVal = true;
                    // The old ratio's loss is written back before the new ratio is assigned.
                    // savePreviousSplitterRatioData reads splitterRatio.Value, which still holds
                    // the old ratio, and SplitterLoss.Value, which still holds the old ratio's
                    // loss. Assigning the new ratio raises DataElementUpdated, and
                    // SplitterRatios_DataElementUpdated then loads the new ratio's loss into
                    // SplitterLoss. In the reverse order the old loss would be stored under the
                    // new ratio.
                    savePreviousSplitterRatioData(splitterRatio.Value, this.model.WavelengthsSupportedForElements.Value);
                    splitterRatio.Value = setRatio(tmp);
                }
                else
                {
                    message = Resources.MSG_INVALID_DATA;
                }
            }

            return retVal;
        }
       
        /// <summary>
        /// This method : Convert splitter ratio string to enum
        /// </summary>
        /// <param name="splitterRatio">string</param>
        /// <returns>splitterration</returns>
        private static OLMAppModel.SplitterRatio setRatio(string splitterRatio)
        {
            // Parses the display text "1:N". "1:0" maps to EUnknown, and any other text maps to
            // ENone.
            OLMAppModel.SplitterRatio convertedSplitterRatio = OLMAppModel.SplitterRatio.ENone;

            switch (splitterRatio)
            {
                case "1:2":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.ETwo;
                    break;

                case "1:4":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.EFour;
                    break;

                case "1:8":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.EEight;
                    break;

                case "1:16":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.ESixteen;
                    break;

                case "1:32":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.EThirtyTwo;
                    break;

                case "1:64":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.ESixtyFour;
                    break;

                case "1:128":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.EOneTwentyEight;
                    break;

                case "1:0":
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.EUnknown;
                    break;

                default:
                    convertedSplitterRatio = OLMAppModel.SplitterRatio.ENone;
                    break;
            }

            return convertedSplitterRatio;
        }

        /// <summary>
        /// This method is called by the setting wavelength, with the prvious wavelength.
        /// It saves the Thresholds data of the previous wavelength.
        /// </summary>
        /// <param name="splitterRatio">splitterRatio</param>
        /// <param name="previousWavelength">previousWavelength</param>
        private void savePreviousSplitterRatioData(OLMAppModel.SplitterRatio splitterRatio, string previousWavelength)
        {
            // Writes the shown splitter loss into the entry for the given ratio and wavelength. A
            // missing wavelength or ratio writes nothing and creates nothing.
            BasicThreshold element = null;
            int ratio = 0;
            this.model.Thresholds.TryGetValue(previousWavelength, out element);
            
            if (null != element)
            {
                ratio = convertRatio(splitterRatio);
                foreach (SplitterThreshold tempSplitterThreshold in element.SplitterTypes)
                {
                    if (tempSplitterThreshold.Ratio == ratio)
                    {
                        tempSplitterThreshold.Loss.Fail = this.model.SplitterLoss.Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This method is called when the value of wavelength is changed on UI and
        /// validate the value that comes from UI
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="data">data</param>
        /// <param name="message">message</param>
        /// <returns>true if valid else false</returns>
        private bool validateWavelength(object sender, object data, out string message)
        {
            FixedDataElement<string> wavelengthSupported = sender as FixedDataElement<string>;
            bool retVal = false;
            message = null;
            // The wavelength must be one of the element's options. Otherwise the previous
            // wavelength's data is left untouched and an invalid-data message is returned.
            if (data != null && wavelengthSupported != null)
            {
                if (wavelengthSupported.Options.Contains(data.ToString()))
                {
                    retVal = true;
                    // As with the splitter ratio, the edited values go back into the threshold of
                    // the wavelength being left before Value changes. The change handler then
                    // overwrites the data elements with the new wavelength's values, so in the
                    // reverse order any edits would be lost or filed under the wrong wavelength.
                    savePreviousWavelengthData(wavelengthSupported.Value);
                    wavelengthSupported.Value = data.ToString();
                }
                else
                {
                    message = Resources.MSG_INVALID_DATA;
                }
            }

            return retVal;
        }

        /// <summary>
        /// This method is called by the setting wavelength, with the prvious wavelength.
        /// It saves the Thresholds data of the previous wavelength.
        /// </summary>
        /// <param name="previousWavelength">previousWavelength</param>
        private void savePreviousWavelengthData(string previousWavelength)
        {
            // Copies the three element limits and the selected ratio's splitter loss back into one
            // wavelength's threshold. The Applicable flags follow the apply toggle for splice,
            // connector and reflectance. The splitter entry only gets its Fail value.
            BasicThreshold element = null;
            this.model.Thresholds.TryGetValue(previousWavelength, out element);
            
            if (null != element)
            {
                element.SpliceLoss.Fail = this.model.SpliceLoss.Value;
                element.ConnectorLoss.Fail = this.model.ConnectorLoss.Value;
                element.Reflectance.Fail = this.model.ConnectorReflectance.Value;
                if (this.model.ApplyElementPassFailThresholds.Value)
                {
                    element.SpliceLoss.Applicable = true;
                    element.ConnectorLoss.Applicable = true;
                    element.Reflectance.Applicable = true;
                }
                else
                {
                    element.SpliceLoss.Applicable = false;
                    element.ConnectorLoss.Applicable = false;
                    element.Reflectance.Applicable = false;
                }

                int ratio = convertRatio(this.model.SplitterRatios.Value);
                // The first matching ratio is updated and the loop stops, so only one entry
                // changes.
                foreach (SplitterThreshold tempSplitterThreshold in element.SplitterTypes)
                {
                    if (tempSplitterThreshold.Ratio == ratio)
                    {
                        tempSplitterThreshold.Loss.Fail = this.model.SplitterLoss.Value;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// The method is called by the value of all the Data Elements which are added to Thresholds.
        /// It is called on several occasions where event is raised and its value is passed to the
        /// Model and saved there.
        /// </summary>
        /// <param name="sender">VariableDataElement<bool></param>
        /// <param name="data">data</param>
        /// <param name="message">message</param>
        /// <returns>true if valid else false</returns>
        private bool validateActivationFilter(object sender, object data, out string message)
        {
            VariableDataElement<bool> filterActivationElement = sender as VariableDataElement<bool>;
            bool retVal = false;
            message = null;
            // data must be a boxed bool. The cast throws for any other non-null type.
            if (data != null && filterActivationElement != null)
            {
                retVal = true;
                filterActivationElement.Value = (bool)data;
            }

            return retVal;
        }

        /// <summary>
        /// Loads the saved values form model
        /// </summary>
        private void loadElementThresholds()
        {
            this.viewElementThreshold.SetSpliceLoss(this.model.SpliceLoss);
            this.viewElementThreshold.SetConnectorLoss(this.model.ConnectorLoss);
            this.viewElementThreshold.SetConnectorReflectance(this.model.ConnectorReflectance);
            this.viewElementThreshold.SetSplitterLoss(this.model.SplitterLoss);
            this.viewElementThreshold.SetWavelength(this.model.WavelengthsSupportedForElements);
            this.viewElementThreshold.SetSplitterRatio(this.model.SplitterRatios);
            // Editing and restore-defaults are only switched off here and never switched back on,
            // so a view shown with editable data keeps its designed state.
            if (!this.model.DataEditable)
            {
                this.viewElementThreshold.SetEditable(this.model.DataEditable);
                this.viewElementThreshold.SetRestoreDefaultVisibilty(this.model.DataEditable);
            }

            this.viewElementThreshold.SetApplyPassFailThreshold(this.model.ApplyElementPassFailThresholds);
        }
        
        /// <summary>
        /// Removes the event handlers so that Presenter no longer listens to events
        /// that come from the data elements.
        /// </summary>
        private void unregisterEvents()
        {
            // Only the update handlers are detached. The ValidateAndSaveData delegates set in
            // registerEvents stay assigned.
            this.model.SplitterLoss.DataElementUpdated -= this.SplitterLoss_DataElementUpdated;
            this.model.ConnectorLoss.DataElementUpdated -= this.ConnectorLoss_DataElementUpdated;
            this.model.SpliceLoss.DataElementUpdated -= this.SpliceLoss_DataElementUpdated;
            this.model.ConnectorReflectance.DataElementUpdated -= this.ConnectorReflectance_DataElementUpdated;
            this.model.WavelengthsSupportedForElements.DataElementUpdated -= this.WavelengthsSupported_DataElementUpdated;
            this.model.SplitterRatios.DataElementUpdated -= this.SplitterRatios_DataElementUpdated;
            this.model.ApplyElementPassFailThresholds.DataElementUpdated -= this.ApplyElementPassFailThresholds_DataElementUpdated;
        }

        /// <summary>
        /// perform second level of validation.
        /// </summary>
        /// <param name="message">message</param>
        /// <returns>true if valid else false</returns>
        private static bool secondLevelOfValidation(out string message)
        {
            bool retVal = true;
            message = string.Empty;
            return retVal;
        }
        
        /// <summary>
        /// This method is called when the Reflectance value is changed on UI by user
        /// and validate the value that is changed by user.
        /// </summary>
        /// <param name="sender">VariableDataElement<double></param>
        /// <param name="data">value changed by user</param>
        /// <param name="message">error message if entered value is wrong</param>
        /// <returns>true if valid else false</returns>
        private bool validateConnectorReflectance(object sender, object data, out string message)
        {
            VariableDataElement<double> element = sender as VariableDataElement<double>;
            bool retVal = false;
            message = string.Empty;
            string tmp = data as string;
            if (tmp != null && element != null)
            {
                if (!string.IsNullOrEmpty(tmp))
                {
                    double temp;
                    // NumberStyles.Any accepts a sign, which reflectance needs since its values
                    // are normally negative in dB. The current culture decides the decimal and
                    // group separators.
                    if (double.TryParse(
                        tmp,
                        System.Globalization.NumberStyles.Any,
                        System.Windows.Forms.Application.CurrentCulture.NumberFormat,
                        out temp))
                    {
                        // Clamping works as in validateLoss, but the bounds come only from the
                        // element's MinValue and MaxValue, and the values are formatted as
                        // reflectance rather than loss.
                        if (temp < element.MinValue)
                        {
                            element.SilentValueSet(element.MinValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE, Resources.SC_CONNECTORREFLECTENCE, OtdrFormatter.CurrentFormatter.FormatReflectance(element.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(element.MaxValue, false), Resources.UNIT_DB);
                        }
                        else if (temp > element.MaxValue)
                        {
                            element.SilentValueSet(element.MaxValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE, Resources.SC_CONNECTORREFLECTENCE, OtdrFormatter.CurrentFormatter.FormatReflectance(element.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(element.MaxValue, false), Resources.UNIT_DB);
                        }
                        else
                        {
                            retVal = true;
                            // On a flagged key press with "any wavelength" selected, the value is
                            // written to every wavelength's Reflectance.Fail. The flag is then
                            // cleared.
                            if (this.isKeyPressed)
                            {
                                if (this.model.WavelengthsSupportedForElements.Value == Resources.SC_ANY_WAVELENGTH)
                                {
                                    this.setDataToAllWavelengths(element, temp);
                                }

                                this.isKeyPressed = false;
                            }

                            element.Value = temp;
                        }
                    }
                    else
                    {
                        message = string.Format(Resources.MSG_INVALID_DATA_RANGE, OtdrFormatter.CurrentFormatter.FormatReflectance(element.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(element.MaxValue, false), Resources.UNIT_DB);
                    }
                }
                else
                {
                    // Blank input is rejected with a message that includes the allowed range. A
                    // null or non-string data object returns false with an empty message.
                    message = string.Format(Resources.MSG_ERROR_VALUE_BLANK, Resources.SC_CONNECTORREFLECTENCE, OtdrFormatter.CurrentFormatter.FormatReflectance(element.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(element.MaxValue, false), Resources.UNIT_DB);
                }
            }

            return retVal;
        }

        /// <summary>
        /// This method is called when Element Loss is changed on UI by user
        /// and validate the value that is changed by user for Element Loss.
        /// </summary>
        /// <param name="sender">VariableDataElement<double></param>
        /// <param name="data">value changed by user</param>
        /// <param name="message">error message if entered value is wrong</param>
        /// <returns>true if valid else false</returns>
        private bool validateLoss(object sender, object data, out string message)
        {
            VariableDataElement<double> element = sender as VariableDataElement<double>;
            string displayName = getControlName(element);
            bool retVal = false;
            message = string.Empty;
            double minValue = element.MinValue;
            // Splitter loss uses a minimum that depends on the selected ratio instead of the
            // element's fixed MinValue. The name must match the data element's Name exactly.
            if (element.Name == "Splitter Loss")
            {
                minValue = getMinLossValue(this.model.SplitterRatios.Value);
            }

            string tmp = data as string;
            if (tmp != null && element != null)
            {
                if (!string.IsNullOrEmpty(tmp))
                {
                    double temp;
                    // AllowDecimalPoint permits no sign, thousands separator or exponent, so "-1"
                    // or "1e1" fails to parse and gets the invalid-range message. The decimal
                    // separator follows the application's current culture, so "0,5" is accepted
                    // only where the comma is the separator.
                    if (double.TryParse(
                        tmp,
                        System.Globalization.NumberStyles.AllowDecimalPoint,
                        System.Windows.Forms.Application.CurrentCulture.NumberFormat,
                        out temp))
                    {
                        // Out-of-range input is clamped to the nearest bound with SilentValueSet
                        // and the method returns false with a range message. The bounds shown are
                        // minValue and MaxValue. For example, entering 1 for a 1:16 splitter
                        // stores 12.5.
                        if (temp < minValue)
                        {
                            element.SilentValueSet(minValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE, displayName, OtdrFormatter.CurrentFormatter.FormatLoss(minValue), OtdrFormatter.CurrentFormatter.FormatLoss(element.MaxValue), Resources.UNIT_DB);
                        }
                        else if (temp > element.MaxValue)
                        {
                            element.SilentValueSet(element.MaxValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE, displayName, OtdrFormatter.CurrentFormatter.FormatLoss(minValue), OtdrFormatter.CurrentFormatter.FormatLoss(element.MaxValue), Resources.UNIT_DB);
                        }
                        else
                        {
                            retVal = true;
                            // Copying to every wavelength happens only when a key press was
                            // flagged and the "any wavelength" entry is selected. The flag is
                            // cleared after one use, so each later edit needs a new key press to
                            // spread again.
                            if (this.isKeyPressed)
                            {
                                if (this.model.WavelengthsSupportedForElements.Value == Resources.SC_ANY_WAVELENGTH)
                                {
                                    this.setDataToAllWavelengths(element, temp);
                                }

                                this.isKeyPressed = false;
                            }

                            element.Value = temp;
                        }
                    }
                    else
                    {
                        message = string.Format(Resources.MSG_INVALID_DATA_RANGE, OtdrFormatter.CurrentFormatter.FormatLoss(minValue), OtdrFormatter.CurrentFormatter.FormatLoss(element.MaxValue), Resources.UNIT_DB);
                    }
                }
                else
                {
                    message = string.Format(Resources.MSG_ERROR_VALUE_BLANK, displayName, OtdrFormatter.CurrentFormatter.FormatLoss(minValue), OtdrFormatter.CurrentFormatter.FormatLoss(element.MaxValue), Resources.UNIT_DB);
                }
            }

            return retVal;
        }

        /// <summary>
        /// getMinLoss on basis of splitratio value
        /// </summary>
        /// <param name="splitRatio">splitRatio</param>
        /// <returns>minimum value</returns>
        private static double getMinLossValue(OLMAppModel.SplitterRatio splitRatio)
        {
            // Each minimum bounds the splitter loss a user may enter for that ratio. For example,
            // 1:16 requires at least 12.5 dB. EUnknown and ENone return NaN, and since every
            // comparison with NaN is false, the lower-bound check in validateLoss then never
            // triggers.
            double minValue = double.NaN;
            switch (splitRatio)
            {
                case OLMAppModel.SplitterRatio.ETwo:
                    minValue = 2.5;
                    break;
                case OLMAppModel.SplitterRatio.EFour:
                    minValue = 6;
                    break;
                case OLMAppModel.SplitterRatio.EEight:
                    minValue = 9;
                    break;
                case OLMAppModel.SplitterRatio.ESixteen:
                    minValue = 12.5;
                    break;
                case OLMAppModel.SplitterRatio.EThirtyTwo:
                    minValue = 15.5;
                    break;
                case OLMAppModel.SplitterRatio.ESixtyFour:
                    minValue = 19;
                    break;
                case OLMAppModel.SplitterRatio.EOneTwentyEight:
                    minValue = 22.5;
                    break;
            }

            return minValue;
        }

        /// <summary>
        /// This will set the set the value of all wavelength whenever anychanges are made
        /// to any of the element
        /// </summary>
        /// <param name="loss">loss parameter</param>
        /// <param name="newValue">value to change</param>
        private void setDataToAllWavelengths(VariableDataElement<double> loss, double newValue)
        {
            // The case labels must match the data elements' Name strings exactly. A name that
            // matches no case changes nothing.
            switch (loss.Name)
            {
                case "Splice Loss":
                    foreach (string tmpWavelength in this.model.Thresholds.Keys)
                    {
                        BasicThreshold tmpElement = this.model.Thresholds[tmpWavelength];
                        tmpElement.SpliceLoss.Fail = newValue;
                    }

                    break;
                case "Connector Loss":
                    foreach (string tmpWavelength in this.model.Thresholds.Keys)
                    {
                        BasicThreshold tmpElement = this.model.Thresholds[tmpWavelength];
                        tmpElement.ConnectorLoss.Fail = newValue;
                    }

                    break;
                case "Connector Reflectance":
                    foreach (string tmpWavelength in this.model.Thresholds.Keys)
                    {
                        BasicThreshold tmpElement = this.model.Thresholds[tmpWavelength];
                        tmpElement.Reflectance.Fail = newValue;
                    }

                    break;
                // The ratio is the one currently selected. FindByRatio must find an entry for it
                // in every wavelength's collection.
                case "Splitter Loss":
                    foreach (string tmpWavelength in this.model.Thresholds.Keys)
                    {
                        BasicThreshold tmpElement = this.model.Thresholds[tmpWavelength];
                        // The selected ratio is the same for every wavelength.
                        int splitratio = convertRatio(this.model.SplitterRatios.Value);
                        tmpElement.SplitterTypes.FindByRatio(splitratio).Loss.Fail = newValue;
                    }

                    break;
            }
        }

        /// <summary>
        /// To get loss control name.
        /// </summary>
        /// <param name="loss">loss</param>
        /// <returns>control name of loss</returns>
        private static string getControlName(VariableDataElement<double> loss)
        {
            string name = string.Empty;
            // Connector Reflectance has no case here, so it would get an empty name. It is
            // validated by validateConnectorReflectance, which uses its own resource string.
            switch (loss.Name)
            {
                case "Splice Loss":
                    name = Resources.SC_SPLICELOSS;
                    break;
                case "Connector Loss":
                    name = Resources.SC_CONNECTOR_LOSS;
                    break;
                case "Splitter Loss":
                    name = Resources.SC_SPLITTERLOSS;
                    break;
            }

            return name;
        }

        #region IMvpPresenter Implementation
        /// <summary>
        /// Method used to tell presenter that view is loaded and need updated data
        /// </summary>
        public void ViewLoaded()
        {
            // The presenter has to be registered with the model before the view is filled, or the
            // bindings are not loaded back. Event handlers are attached only after the view has
            // been filled from the model.
            model.RegisterMvpPresenter(this);
            // NOTE THAT IT MUST BE CALLED AFTER registerMvpPresenter else it will not load bindings back
            this.loadElementThresholds();
            this.registerEvents();
        }
        
        /// <summary>
        /// To tell presenter that view is unloaded and need to unsubscribe some events.
        /// </summary>
        public void ViewUnloaded()
        {
            // Handlers are detached before the presenter unregisters from the model, in the
            // reverse order of ViewLoaded.
            this.unregisterEvents();
            model.UnRegisterMvpPresenter(this);    
        }
        
        /// <summary>
        /// Save settings to the parameter file
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="dialogResult">dialogResult</param>
        /// <returns>true if valid else false</returns>
        public bool Save(out string message, out System.Windows.Forms.DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = System.Windows.Forms.DialogResult.OK;
            bool isSaved = false;
            try
            {
                if (secondLevelOfValidation(out message))
                {
                    // The values shown on screen are copied into the threshold of the current
                    // wavelength before saving. Without this, edits made since the last wavelength
                    // change would exist only in the data elements and would not be saved. If no
                    // threshold is stored under the current selection, nothing is copied.
                    this.savePreviousWavelengthData(this.model.WavelengthsSupportedForElements.Value);
                    this.model.SaveModel((IMvpPresenter)this);
                    isSaved = true;
                }
                else
                {
                    // Validation failed
                    isSaved = false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // The exception text is appended to the message, and isSaved stays false.
                message = Resources.MSG_ERROR_WHILE_SAVING + " " + ex.Message;
            }
            catch (Exception ex)
            {
                message = Resources.MSG_ERROR_WHILE_SAVING + " " + ex.Message;
            }

            return isSaved;
        }

        /// <summary>
        /// Set the WorkContext
        /// </summary>
        /// <param name="workContext">Reference to the Work level Context</param>
        public void SetWorkContext(Ralsanex.Kernos.Framework.Core.IWorkContext workContext)
        {
            // The model is fetched per work context. It must be set before ViewLoaded or any
            // handler runs, because they all read this.model.
            this.model = MeasurementSettingsModel.GetInstance(workContext);
            this.model.RegisterMvpPresenter(this);
        }
      
        /// <summary>
        /// Set focus to the default component
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// realtime Validate
        /// </summary>
        /// <returns>true if all values are valid, else false.</returns>
        public bool Validate()
        {
            return true;
        }
        
        /// <summary>
        /// it restore all values to its default values.
        /// </summary>
        public void RestoreDefaults()
        {
            // The wavelength and apply flag are reset first. The element values assigned just
            // below then overwrite whatever a change handler loaded for the default wavelength.
            this.model.WavelengthsSupportedForElements.Value = this.model.WavelengthsSupportedForElements.DefaultValue;
            this.model.ApplyElementPassFailThresholds.Value = this.model.ApplyElementPassFailThresholds.DefaultValue;

            this.model.SplitterLoss.Value = this.model.SplitterLoss.DefaultValue;
            this.model.ConnectorLoss.Value = this.model.ConnectorLoss.DefaultValue;
            this.model.ConnectorReflectance.Value = this.model.ConnectorReflectance.DefaultValue;
            this.model.SpliceLoss.Value = this.model.SpliceLoss.DefaultValue;


            // BackupThresholds must be filled before Thresholds is cleared. The insert methods
            // below read the link loss and ORL limits from BackupThresholds by wavelength key. The
            // backup holds the same BasicThreshold objects, not copies.
            this.model.BackupThresholds.Clear();
            foreach (KeyValuePair<string, BasicThreshold> entry in this.model.Thresholds)
            {
                this.model.BackupThresholds.Add(entry.Key, entry.Value);
            }

            // Thresholds is rebuilt from scratch. Element limits and splitter losses get their
            // defaults, span lengths come from the current link length settings, and link loss and
            // ORL are cloned from the previous entries. Only those last values survive a restore.
            this.model.Thresholds.Clear();
            
            BasicThreshold threshold;
            // Iterating the backup keys keeps exactly the same set of wavelength keys as before
            // the restore.
            foreach (string wavelength in this.model.BackupThresholds.Keys)
            {
                threshold = new BasicThreshold();
                threshold.Wavelength = Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(wavelength), Ralsanex.Kernos.Unit.nm, Ralsanex.Kernos.Unit.m);

                insertMinimumSpanLength(threshold);
                insertMaximumSpanLength(threshold);
                insertLinkOrl(wavelength, threshold);
                insertMinLinkLoss(wavelength, threshold);
                insertMaxLinkLoss(wavelength, threshold);
                insertConnectorLoss(threshold);
                insertReflectance(threshold);
                insertSpliceLoss(threshold);
                insertSplitterRatios(threshold);

                this.model.Thresholds.Add(wavelength, threshold);
            }

            // The ratio is reset after Thresholds is rebuilt. Any handler triggered by this
            // assignment then reads the new splitter entries rather than the cleared dictionary.
            this.model.SplitterRatios.Value = OLMAppModel.SplitterRatio.ETwo;
        }

        /// <summary>
        /// Inserts maximum span length into the threshold object
        /// </summary>
        /// <param name="threshold">threshold</param>
        private void insertMaximumSpanLength(BasicThreshold threshold)
        {
            threshold.MaximumSpanLength = new Ralsanex.Kernos.Threshold.ThresholdValue();
            threshold.MaximumSpanLength.Fail = this.model.LinkLengthMax.Value;
            
            // Applicable is only ever set to true here. When the combo allows no maximum, the flag
            // keeps the value a new ThresholdValue starts with.
            if (this.model.LinkLengthThreshold.Value == Resources.CMB_ITEM_MIN_MAX
                || this.model.LinkLengthThreshold.Value == Resources.CMB_ITEM_MAX_ONLY)
            {
                threshold.MaximumSpanLength.Applicable = true;
            }
        }

        /// <summary>
        /// Inserts minimum span lenght into threshold
        /// </summary>
        /// <param name="threshold">threshold</param>
        private void insertMinimumSpanLength(BasicThreshold threshold)
        {
            threshold.MinimumSpanLength = new Ralsanex.Kernos.Threshold.ThresholdValue();
            threshold.MinimumSpanLength.Fail = this.model.LinkLengthMin.Value;
            
            // The minimum span length is applicable for both "min and max" and "min only",
            // mirroring the maximum check above.
            if (this.model.LinkLengthThreshold.Value == Resources.CMB_ITEM_MIN_MAX 
                || this.model.LinkLengthThreshold.Value == Resources.CMB_ITEM_MIN_ONLY)
            {
                threshold.MinimumSpanLength.Applicable = true;
            }
        }

        /// <summary>
        /// inserts  max link loss into threshold
        /// </summary>
        /// <param name="wavelength">wavelength</param>
        /// <param name="threshold">threshold</param>
        private void insertMaxLinkLoss(string wavelength, BasicThreshold threshold)
        {
            // A clone is taken, so setting Applicable below does not change the object still held
            // in BackupThresholds.
            threshold.MaximumSpanLoss = this.model.BackupThresholds[wavelength].MaximumSpanLoss.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            
            if (this.model.LinkLossActivated.Value == Resources.CMB_ITEM_MIN_MAX
                || this.model.LinkLossActivated.Value == Resources.CMB_ITEM_MAX_ONLY)
            {
                threshold.MaximumSpanLoss.Applicable = true;
            }
        }

       /// <summary>
       /// inserts  min link loss into threshold
       /// </summary>
       /// <param name="wavelength">wavelength</param>
       /// <param name="threshold">threshold</param>
        private void insertMinLinkLoss(string wavelength, BasicThreshold threshold)
        {
            threshold.MinimumSpanLoss = this.model.BackupThresholds[wavelength].MinimumSpanLoss.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            
            if (this.model.LinkLossActivated.Value == Resources.CMB_ITEM_MIN_MAX
                || this.model.LinkLossActivated.Value == Resources.CMB_ITEM_MIN_ONLY)
            {
                threshold.MinimumSpanLoss.Applicable = true;
            }
        }

        /// <summary>
        /// inserts  link Orl into threshold object
        /// </summary>
        /// <param name="wavelength">wavelength</param>
        /// <param name="threshold">threshold</param>
        private void insertLinkOrl(string wavelength, BasicThreshold threshold)
        {
            threshold.SpanOrl = this.model.BackupThresholds[wavelength].SpanOrl.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            
            // ORL has only an upper limit, so only the "max only" setting makes it applicable.
            if (this.model.LinkOrlActivated.Value == Resources.CMB_ITEM_MAX_ONLY)
            {
                threshold.SpanOrl.Applicable = true;
            }
        }

        /// <summary>
        /// inserts  Splitter Ratio into threshold 
        /// </summary>
        /// <param name="threshold">threshold</param>
        private static void insertSplitterRatios(BasicThreshold threshold)
        {
            // A new collection holds the seven ratios from 1:2 to 1:128. No entry is created for
            // ratio 0, so selecting the unknown ratio later adds one through
            // getNextSplitterRatioData.
            threshold.SplitterTypes = new SplitterThresholdCollection();
            insertSplitterRatio(threshold, OLMAppModel.SplitterRatio.ETwo);
            insertSplitterRatio(threshold, OLMAppModel.SplitterRatio.EFour);
            insertSplitterRatio(threshold, OLMAppModel.SplitterRatio.EEight);
            insertSplitterRatio(threshold, OLMAppModel.SplitterRatio.ESixteen);
            insertSplitterRatio(threshold, OLMAppModel.SplitterRatio.EThirtyTwo);
            insertSplitterRatio(threshold, OLMAppModel.SplitterRatio.ESixtyFour);
            insertSplitterRatio(threshold, OLMAppModel.SplitterRatio.EOneTwentyEight);
        }

        /// <summary>
        /// inserts  Splitter Ratio into threshold 
        /// </summary>
        /// <param name="threshold">threshold</param>
        /// <param name="splitRatio">splitRatio</param>
        /// <returns>SplitterThreshold object</returns>
        private static SplitterThreshold insertSplitterRatio(BasicThreshold threshold, OLMAppModel.SplitterRatio splitRatio)
        {
            SplitterThreshold sthreshold1 = new SplitterThreshold();
            sthreshold1.Ratio = convertRatio(splitRatio);
            sthreshold1.Loss = new Ralsanex.Kernos.Threshold.ThresholdValue();
            // The Fail value comes from the per-ratio default table, and Applicable is left as
            // constructed.
            sthreshold1.Loss.Fail = getDefaultValueForSplitter(splitRatio);
            threshold.SplitterTypes.Add(sthreshold1);

            return sthreshold1;
        }

        /// <summary>
        /// getDefaultValueForSplitter
        /// </summary>
        /// <param name="splitRatio">splitRatio</param>
        /// <returns>value</returns>
        private static double getDefaultValueForSplitter(OLMAppModel.SplitterRatio splitRatio)
        {
            // Every default lies inside the allowed range from getMinLossValue, between 2 and 3 dB
            // above the minimum. For example, 1:2 gives 4.5 against a minimum of 2.5, 1:8 gives 12
            // against 9, and 1:128 gives 25.5 against 22.5. EUnknown and ENone give NaN.
            double value = double.NaN;
            switch (splitRatio)
            {
                case OLMAppModel.SplitterRatio.ETwo:
                    value = 4.5;
                    break;
                case OLMAppModel.SplitterRatio.EFour:
                    value = 8.5;
                    break;
                case OLMAppModel.SplitterRatio.EEight:
                    value = 12;
                    break;
                case OLMAppModel.SplitterRatio.ESixteen:
                    value = 15;
                    break;
                case OLMAppModel.SplitterRatio.EThirtyTwo:
                    value = 18.5;
                    break;
                case OLMAppModel.SplitterRatio.ESixtyFour:
                    value = 22;
                    break;
                case OLMAppModel.SplitterRatio.EOneTwentyEight:
                    value = 25.5;
                    break;
            }

            return value;
        }

        /// <summary>
        /// inserts  Splice Loss into threshold
        /// </summary>
        /// <param name="threshold">threshold</param>
        private void insertSpliceLoss(BasicThreshold threshold)
        {
            threshold.SpliceLoss = new Ralsanex.Kernos.Threshold.ThresholdValue();
            threshold.SpliceLoss.Fail = this.model.SpliceLoss.DefaultValue;
        }
        
        /// <summary>
        /// inserts  Reflectance into threshold
        /// </summary>
        /// <param name="threshold">threshold</param>
        private void insertReflectance(BasicThreshold threshold)
        {
            threshold.Reflectance = new Ralsanex.Kernos.Threshold.ThresholdValue();
            threshold.Reflectance.Fail = this.model.ConnectorReflectance.DefaultValue;
        }

        /// <summary>
        /// inserts  Connector Loss into threshold
        /// </summary>
        /// <param name="threshold">threshold</param>
        private void insertConnectorLoss(BasicThreshold threshold)
        {
            threshold.ConnectorLoss = new Ralsanex.Kernos.Threshold.ThresholdValue();
            threshold.ConnectorLoss.Fail = this.model.ConnectorLoss.DefaultValue;
        }

        #endregion IMvpPresenter Implementation
    }
}
