namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Olm;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.ApplicationLayer.View;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Olm.Cuif.Windows.Controls;
    using Ralsanex.Otdr;
    using static OLMAppModel;

    /// <summary>
    /// Settings Link Definition MVP presenter.
    /// </summary>
    public class SettingsLinkDefinitionMvpPresenter : IMvpPresenterSettingsLinkDefinition, IMvpPresenter
    {
        /// <summary>
        /// Mvp View 
        /// </summary>
        private IMvpViewAnalysisSetupLinkDefinition viewLinkDefinition;
        /// <summary>
        /// Refference to MeasurementSettings model.
        /// </summary>
        private MeasurementSettingsModel measurementSettingsModel;

        /// <summary>
        /// Map filters to the view.
        /// </summary>
        private void initFilters()
        {
            this.viewLinkDefinition.SetSplitterRatioStage1Filter(this.measurementSettingsModel.Stage1SplitterRatio);
            this.viewLinkDefinition.SetSplitterRatioStage2Filter(this.measurementSettingsModel.Stage2SplitterRatio);
            this.viewLinkDefinition.SetSplitterRatioStage3Filter(this.measurementSettingsModel.Stage3SplitterRatio);
        }

        /// <summary>
        /// Register for events.
        /// </summary>
        private void registerEvents()
        {
            this.measurementSettingsModel.Stage1SplitterRatio.DataElementUpdated += new EventHandler(this.SplitterRatio1_DataElementUpdated);
            this.measurementSettingsModel.Stage1SplitterRatio.ValidateAndSaveData = this.validateSplitterRatioFilter;

            this.measurementSettingsModel.Stage2SplitterRatio.DataElementUpdated += new EventHandler(this.SplitterRatio2_DataElementUpdated);
            this.measurementSettingsModel.Stage2SplitterRatio.ValidateAndSaveData = this.validateSplitterRatioFilter;

            this.measurementSettingsModel.Stage3SplitterRatio.DataElementUpdated += new EventHandler(this.SplitterRatio3_DataElementUpdated);
            this.measurementSettingsModel.Stage3SplitterRatio.ValidateAndSaveData = this.validateSplitterRatioFilter;

            this.measurementSettingsModel.CustomIdentifiers.DataElementUpdated += new EventHandler(this.CustomIdentifiers_DataElementUpdated);
            this.measurementSettingsModel.CustomIdentifiers.ValidateAndSaveData = this.validateCustomIdentifiersList;

            this.measurementSettingsModel.IOR.DataElementUpdated += new EventHandler(this.IOR_DataElementUpdated);
            this.measurementSettingsModel.IOR.ValidateAndSaveData = this.validateIOR;

            this.measurementSettingsModel.BackScatter.DataElementUpdated += new EventHandler(this.BackScatter_DataElementUpdated);
            this.measurementSettingsModel.BackScatter.ValidateAndSaveData = this.validateBackScatter;
        }

        /// <summary>
        /// Loads link definition.
        /// </summary>
        private void loadLinkDefinition()
        {
            this.viewLinkDefinition.SetIOR(this.measurementSettingsModel.IOR);
            this.viewLinkDefinition.SetBackScatter(this.measurementSettingsModel.BackScatter);   
            this.viewLinkDefinition.SetCustomIdentifiers(this.measurementSettingsModel.CustomIdentifiers);
            loadVisibilityData();  
            // The filters are set after the visibility pass, so each splitter control gets its
            // options from the model's current values and state.
            initFilters();

            // Handle lock functionality
            if (!this.measurementSettingsModel.DataEditable)
            {
                this.viewLinkDefinition.SetEditable(this.measurementSettingsModel.DataEditable);
                this.viewLinkDefinition.SetRestoreDefaultVisibilty(this.measurementSettingsModel.DataEditable);
            }
        }

        /// <summary>
        /// Load visibility data.
        /// </summary>
        private void loadVisibilityData()
        {
            // Needed on initial page load. If the stage1 should be invisibile, then attempt the same for the next level down the chain.
            if (this.measurementSettingsModel.Stage1SplitterRatio.Value == SplitterRatio.ENone)
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage1SplitterRatio.Name, false);
                this.viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", false);
                // Only the DataState of stage 2 is changed here; its value is left alone. Clearing
                // the value happens in the update handlers.
                this.measurementSettingsModel.Stage2SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
            }
            else
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage1SplitterRatio.Name, true);
                this.viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", true);
            }

            // Each stage's visibility depends only on its own value, so a stage whose parent is
            // none but whose own value is not none is still shown here.
            if (this.measurementSettingsModel.Stage2SplitterRatio.Value == SplitterRatio.ENone)
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage2SplitterRatio.Name, false);
                this.measurementSettingsModel.Stage3SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
            }
            else
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage2SplitterRatio.Name, true);
            }
            
            if (this.measurementSettingsModel.Stage3SplitterRatio.Value == SplitterRatio.ENone)
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage3SplitterRatio.Name, false);
            }
            else
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage3SplitterRatio.Name, true);
            }
        }

        /// <summary>
        /// Unregister for events.
        /// </summary>
        private void unregisterEvents()
        {
            // A new delegate created from the same target and method is equal to the one added, so
            // -= removes the earlier subscription. The ValidateAndSaveData delegates are left set.
            this.measurementSettingsModel.Stage1SplitterRatio.DataElementUpdated -= new EventHandler(this.SplitterRatio1_DataElementUpdated);
            this.measurementSettingsModel.Stage2SplitterRatio.DataElementUpdated -= new EventHandler(this.SplitterRatio2_DataElementUpdated);
            this.measurementSettingsModel.Stage3SplitterRatio.DataElementUpdated -= new EventHandler(this.SplitterRatio3_DataElementUpdated);
            this.measurementSettingsModel.CustomIdentifiers.DataElementUpdated -= new EventHandler(this.CustomIdentifiers_DataElementUpdated);
            this.measurementSettingsModel.IOR.DataElementUpdated -= new EventHandler(this.IOR_DataElementUpdated);
            this.measurementSettingsModel.BackScatter.DataElementUpdated -= new EventHandler(this.BackScatter_DataElementUpdated);
        }

        #region IMvpPresenterSettingsLinkDefinition Members

        /// <summary>
        /// Second level of validation in which presenter can validate data across the controls on the same form.
        /// </summary>
        /// <param name="message">Message to be updated in case of any error. Message is left empty in case of success.</param>
        /// <param name="correctInvalidData">Indicates whther invalid data should be corrected.</param>
        /// <returns>True in case of success, false otherwise.</returns>
        public bool SecondLevelOfValidation(out string message, bool correctInvalidData)
        {
            // Only the custom identifiers are checked across the form. correctInvalidData is not
            // read, and message stays empty even on failure, while the error is shown through the
            // view.
            bool returnValue = true;
            message = string.Empty;
            Error error;       
            
            // Validate the custom ID
            if (!this.viewLinkDefinition.ValidateCustomIdentifier(this.measurementSettingsModel.CustomIdentifiers.Value, out error))
            {
                returnValue = false;
                this.viewLinkDefinition.SetCustomIdentifierError(error);
            }

            return returnValue;          
        }

        #endregion

        /// <summary>
        /// Validator function for list of custom identifiers.
        /// </summary>
        /// <param name="sender">Sender of data. In this case VariableDataElement is expected.</param>
        /// <param name="data">Data in a form of List of CustomIdentifier objects expected.</param>
        /// <param name="message">Output message assigned in a case of error otherwise empty.</param>
        /// <returns>Returns true if the data is accepted, otherwise false.</returns>
        private bool validateCustomIdentifiersList(object sender, object data, out string message)
        {
            VariableDataElement<List<CustomIdentifier>> dataElement = sender as VariableDataElement<List<CustomIdentifier>>;
            bool returnValue = false;
            message = string.Empty;

            List<CustomIdentifier> customIDList = data as List<CustomIdentifier>;
            // Only a List<CustomIdentifier> on a VariableDataElement of that type is accepted. An
            // empty list is valid and is stored as it is, and the entries are not checked here.
            if (customIDList != null && dataElement != null)
            {
                returnValue = true;
                dataElement.Value = customIDList;
            }
            else
            {
                // string.Format with no arguments returns the resource text unchanged, so braces
                // in that text must be valid format syntax or a FormatException is thrown.
                message = string.Format(Resources.MSG_INVALID_DATA);                
            }

            return returnValue;
        }

        /// <summary>
        /// Validator function for string to enumeration translation.
        /// </summary>
        /// <param name="sender">Sender of data. In this case FixedDataElement is expected.</param>
        /// <param name="data">Data in a form of string.</param>
        /// <param name="message">Output message assigned in a case of error otherwise empty.</param>
        /// <returns>Returns true if the data is accepted, otherwise false.</returns>
        private bool validateSplitterRatioFilter(object sender, object data, out string message)
        {
            FixedDataElement<SplitterRatio> fixedDataElement = sender as FixedDataElement<SplitterRatio>;
            bool returnValue = false;
            message = null;

            string splitterRatio = data as string;
            // When the sender is not a FixedDataElement<SplitterRatio> or the data is not a
            // string, the value is refused with a null message, whereas the other validators leave
            // an empty message.
            if (splitterRatio != null && fixedDataElement != null)
            {
                if (fixedDataElement.OptionsWithKeyValue.ContainsValue(splitterRatio))
                {
                    returnValue = true;

                    object valueString = null;
                    // OptionsWithKeyValue maps each enum value to its display text; the match is
                    // case-insensitive, while ContainsValue above is not, so the input must
                    // already match one display text exactly to get here.
                    foreach (SplitterRatio value in fixedDataElement.OptionsWithKeyValue.Keys)
                    {
                        fixedDataElement.OptionsWithKeyValue.TryGetValue(value, out valueString);
                        // The loop does not stop at the first match, so if two options share the
                        // same display text ignoring case, the last one in key order wins.
                        if (splitterRatio.ToUpper() == valueString.ToString().ToUpper())
                        {
                            fixedDataElement.Value = value;
                        }
                    }
                }
                else
                {
                    message = Resources.MSG_INVALID_DATA;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Validator function for string to double.
        /// </summary>
        /// <param name="sender">Sender of data. In this case VariableDataElement is expected.</param>
        /// <param name="data">Data in a form of string, expected.</param>
        /// <param name="message">Output message assigned in a case of error otherwise empty.</param>
        /// <returns>Returns true if the data is accepted, otherwise false.</returns>
        private bool validateBackScatter(object sender, object data, out string message)
        {
            VariableDataElement<double> variableDataElement = sender as VariableDataElement<double>;
            bool returnValue = false;
            message = string.Empty;

            string backscatterLevel = data as string;
            if (backscatterLevel != null && variableDataElement != null)
            {
                // Input that is an empty string gets the blank-value message. Input that is only
                // white space goes on to parsing and fails there.
                if (!string.IsNullOrEmpty(backscatterLevel))
                {
                    double tryValue;
                    // NumberStyles.Any accepts a sign, an exponent, thousands separators and
                    // currency symbols, so input refused by the IOR validator can be accepted
                    // here.
                    if (double.TryParse(backscatterLevel, NumberStyles.Any, Application.CurrentCulture.NumberFormat, out tryValue))
                        {
                        // convert string value to double value
                        tryValue = double.Parse(OtdrFormatter.CurrentFormatter.FormatRbs(tryValue));

                        // An out-of-range entry is clamped silently to the nearest limit and a
                        // message is set, but false is still returned so the caller treats the
                        // input as rejected.
                        if (tryValue < variableDataElement.MinValue)
                        {
                            // SilentValueSet stores the limit without going through the Value
                            // setter, so no update event fires from this path to refresh the view.
                            variableDataElement.SilentValueSet(variableDataElement.MinValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE, Resources.SC_LBLBACKSCATTER, OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MaxValue), Resources.UNIT_DB);
                        }
                        else if (tryValue > variableDataElement.MaxValue)
                        {
                            variableDataElement.SilentValueSet(variableDataElement.MaxValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE, Resources.SC_LBLBACKSCATTER, OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MaxValue), Resources.UNIT_DB);
                        }
                        else
                        {
                            returnValue = true;
                            variableDataElement.Value = tryValue;
                        }
                    }
                    else
                    {
                        // Input not valid
                        message = string.Format(Resources.MSG_INVALID_DATA_RANGE, OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MaxValue), Resources.UNIT_DB);
                    }
                }
                else 
                {
                    message = string.Format(Resources.MSG_ERROR_VALUE_BLANK, Resources.SC_LBLBACKSCATTER, OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatRbs(variableDataElement.MaxValue), Resources.UNIT_DB);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Validator function for string to double - IOR.
        /// </summary>
        /// <param name="sender">Sender of data. In this case VariableDataElement is expected.</param>
        /// <param name="data">Data in a form of string, expected.</param>
        /// <param name="message">Output message assigned in a case of error otherwise empty.</param>
        /// <returns>Returns true if the data is accepted, otherwise false.</returns>
        private bool validateIOR(object sender, object data, out string message)
        {
            VariableDataElement<double> variableDataElement = sender as VariableDataElement<double>;
            bool returnValue = false;
            message = string.Empty;

            string iorLevel = data as string;
            if (iorLevel != null && variableDataElement != null)
            {
                if (!string.IsNullOrEmpty(iorLevel))
                {
                    double tryValue;
                    // Only AllowDecimalPoint is given, so a sign, exponent, thousands separator or
                    // surrounding white space makes the parse fail and the input is reported as
                    // invalid.
                    if (double.TryParse(iorLevel, NumberStyles.AllowDecimalPoint, Application.CurrentCulture.NumberFormat, out tryValue))
                        {
                        // convert string value to double value
                        tryValue = double.Parse(OtdrFormatter.CurrentFormatter.FormatIor(tryValue));

                        if (tryValue < variableDataElement.MinValue)
                        {
                            variableDataElement.SilentValueSet(variableDataElement.MinValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE_NO_UNIT, Resources.SC_LBLIOR, OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MaxValue));
                        }
                        else if (tryValue > variableDataElement.MaxValue)
                        {
                            variableDataElement.SilentValueSet(variableDataElement.MaxValue);
                            message = string.Format(Resources.MSG_VALUE_OUT_OF_RANGE_NO_UNIT, Resources.SC_LBLIOR, OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MaxValue));
                        }
                        else
                        {
                            returnValue = true;
                            variableDataElement.Value = tryValue;
                        }
                    }
                    else
                    {
                        // Input not valid
                        message = string.Format(Resources.MSG_INVALID_DATA_RANGE_NO_UNIT, OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MaxValue));
                    }
                }
                else 
                {
                    message = string.Format(Resources.MSG_ERROR_VALUE_BLANK_NO_UNIT, Resources.SC_LBLIOR, OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MinValue), OtdrFormatter.CurrentFormatter.FormatIor(variableDataElement.MaxValue));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Change data element raised.
        /// </summary>
        /// <param name="sender">Data element that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void CustomIdentifiers_DataElementUpdated(object sender, EventArgs e)
        {
            this.viewLinkDefinition.SetCustomIdentifiers(this.measurementSettingsModel.CustomIdentifiers);
        }

        /// <summary>
        /// Change data element raised.
        /// </summary>
        /// <param name="sender">Data element that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void SplitterRatio1_DataElementUpdated(object sender, EventArgs e)
        {
            this.viewLinkDefinition.SetSplitterRatioStage1Filter(this.measurementSettingsModel.Stage1SplitterRatio);

            if (this.measurementSettingsModel.Stage1SplitterRatio.Value == SplitterRatio.ENone)
            {
                // The child stage is cleared with SilentValueSet, so no update event fires for
                // stage 2. Because of this, stage 3 is not cleared by the stage 2 handler from
                // this path.
                this.measurementSettingsModel.Stage2SplitterRatio.SilentValueSet(SplitterRatio.ENone);
                this.measurementSettingsModel.Stage2SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage1SplitterRatio.Name, false);
                this.viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", false);
            }
            else
            {                
                // Choosing a ratio for stage 1 makes stage 2 active again, but its value stays at
                // none until the user picks one.
                this.measurementSettingsModel.Stage2SplitterRatio.DataState = EDataElementState.EDataElementStateEditable;
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage1SplitterRatio.Name, true);
                this.viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", true);
            }
        }

        /// <summary>
        /// Change data element raised.
        /// </summary>
        /// <param name="sender">Data element that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void SplitterRatio2_DataElementUpdated(object sender, EventArgs e)
        {
            this.viewLinkDefinition.SetSplitterRatioStage2Filter(this.measurementSettingsModel.Stage2SplitterRatio);

            if (this.measurementSettingsModel.Stage2SplitterRatio.Value == SplitterRatio.ENone)
            {
                // Clearing stage 2 also clears stage 3 silently and makes it inactive, which keeps
                // stage 3 from holding a ratio while its parent stage is unused.
                this.measurementSettingsModel.Stage3SplitterRatio.SilentValueSet(SplitterRatio.ENone);
                this.measurementSettingsModel.Stage3SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage2SplitterRatio.Name, false);
            }
            else
            {
                this.measurementSettingsModel.Stage3SplitterRatio.DataState = EDataElementState.EDataElementStateEditable;
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage2SplitterRatio.Name, true);
            }
        }

        /// <summary>
        /// Change data element raised.
        /// </summary>
        /// <param name="sender">Data element that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void SplitterRatio3_DataElementUpdated(object sender, EventArgs e)
        {
            this.viewLinkDefinition.SetSplitterRatioStage3Filter(this.measurementSettingsModel.Stage3SplitterRatio);

            if (this.measurementSettingsModel.Stage3SplitterRatio.Value == SplitterRatio.ENone)
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage3SplitterRatio.Name, false);
            }
            else
            {
                this.viewLinkDefinition.SetSplitterRatioStageVisibility(this.measurementSettingsModel.Stage3SplitterRatio.Name, true);
            }
        }

        /// <summary>
        /// Change data element raised.
        /// </summary>
        /// <param name="sender">Data element that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void IOR_DataElementUpdated(object sender, EventArgs e)
        {
            this.viewLinkDefinition.SetIOR(this.measurementSettingsModel.IOR);
        }

        /// <summary>
        /// Change data element raised.
        /// </summary>
        /// <param name="sender">Data element that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void BackScatter_DataElementUpdated(object sender, EventArgs e)
        {
            this.viewLinkDefinition.SetBackScatter(this.measurementSettingsModel.BackScatter);
        }

        #region IMvpPresenter Members

        /// <summary>
        /// Notify presenter that view is loaded and ready.
        /// </summary>
        public void ViewLoaded()
        {
            // RegisterMvpPresenter is also called in SetWorkContext, so the presenter is
            // registered twice when both run.
            this.measurementSettingsModel.RegisterMvpPresenter(this);
            // Events are hooked only after the view has been loaded, so the initial Set calls do
            // not run back through the update handlers.
            this.loadLinkDefinition();
            this.registerEvents();
        }

        /// <summary>
        /// Unloads view.
        /// </summary>
        public void ViewUnloaded()
        {
            // Event handlers are removed before the presenter is unregistered, so the model raises
            // no more updates for this view after that point.
            this.unregisterEvents();
            this.measurementSettingsModel.UnRegisterMvpPresenter(this);
        }

        #endregion

        #region ISectionContext Members

        /// <summary>
        /// Save data.
        /// </summary>
        /// <param name="message">Output error message in case failed. Empty otherwise.</param>
        /// <param name="dialogResult">Dialog results.</param>
        /// <returns>True if save success, false otherwise.</returns>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            bool returnValue = false;
            try
            {
                // Validate data across the controls before saving
                if (this.SecondLevelOfValidation(out message, true))
                {
                    this.measurementSettingsModel.SaveModel(this);
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                message = Resources.MSG_ERROR_WHILE_SAVING + " " + ex.Message;
            }
            catch (Exception ex)
            {
                message = Resources.MSG_ERROR_WHILE_SAVING + " " + ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// Sets work context.
        /// </summary>
        /// <param name="workContext">Work context to be set.</param>
        public void SetWorkContext(IWorkContext workContext)
        {
            // The model comes from MeasurementSettingsModel.GetInstance for the given work
            // context. This must run before the view is loaded, because every other member uses
            // measurementSettingsModel.
            this.measurementSettingsModel = MeasurementSettingsModel.GetInstance(workContext);
            this.measurementSettingsModel.RegisterMvpPresenter(this);
        }

        #endregion

        #region ISectionViewContext Members

        /// <summary>
        /// Gets or sets MVP view.
        /// </summary>
        public IMvpView MvpView
        {
            get
            {
                return this.viewLinkDefinition;
            }

            set
            {
                // The view is cast with "as", so a view of another type leaves the field null and
                // later view calls throw NullReferenceException.
                this.viewLinkDefinition = value as IMvpViewAnalysisSetupLinkDefinition;
            }
        }

        /// <summary>
        /// Sets focus.
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// Validation.
        /// </summary>
        /// <returns>True if valid, false otherwise.</returns>
        public bool Validate()
        {
            // This always returns true; cross-field checks run in SecondLevelOfValidation during
            // Save.
            return true;
        }

        /// <summary>
        /// Restores defaults.
        /// </summary>
        public void RestoreDefaults()
        {
            // Assigning through Value raises each element's update event. The stage handlers then
            // set the visibility and active state of the child stages from the default values.
            this.measurementSettingsModel.Stage1SplitterRatio.Value = this.measurementSettingsModel.Stage1SplitterRatio.DefaultValue;
            this.measurementSettingsModel.Stage2SplitterRatio.Value = this.measurementSettingsModel.Stage2SplitterRatio.DefaultValue;
            this.measurementSettingsModel.Stage3SplitterRatio.Value = this.measurementSettingsModel.Stage3SplitterRatio.DefaultValue;
            this.measurementSettingsModel.CustomIdentifiers.Value = this.measurementSettingsModel.CustomIdentifiers.DefaultValue;
            this.measurementSettingsModel.IOR.Value = this.measurementSettingsModel.IOR.DefaultValue;
            this.measurementSettingsModel.BackScatter.Value = this.measurementSettingsModel.BackScatter.DefaultValue;
        }

        #endregion
    }
}
