/*
 * Presents the link threshold settings page, sitting between the shared MeasurementSettingsModel
 * and an IMvpViewAnalysisSetupLinkThreshold view. It validates text entered for link length, link
 * loss and link ORL, and pushes changed elements back to the view. SetWorkContext must run first
 * to fetch the model, and the view is attached through MvpView. ViewLoaded then fills the view and
 * hooks a validator delegate and an update handler onto each model element. Loss and ORL limits
 * are kept per wavelength in model.Thresholds while the fields show one wavelength at a time, so
 * switching wavelength writes the shown values back into the outgoing entry before the incoming
 * one is loaded. Save runs min/max cross checks before committing the model, and RestoreDefaults
 * rebuilds every threshold entry from element defaults and a backup.
 */
using System;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class SettingsLinkThresholdsMvpPresenter : IMvpPresenterSettingsLinkThresholds
    {
        /// <summary>
        /// Compared against the raw number typed when the unit is feet; an exact match makes
        /// validateLinkLength store the element's MaxValue instead of the meter conversion of the
        /// typed text.
        /// </summary>
        private const double MAX_LINK_LENGTH_IN_FEET = 984252.00;

        /// <summary>
        /// Shared settings model fetched per work context in SetWorkContext; it stays null until
        /// then, so every other member depends on that call coming first.
        /// </summary>
        private Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasurementSettingsModel model;
        /// <summary>
        /// Filled only by the MvpView setter through an 'as' cast, so an object that does not
        /// implement this interface leaves the field null.
        /// </summary>
        private IMvpViewAnalysisSetupLinkThreshold viewLinkThreshold;

        /// <summary>
        /// Gates the copy to every wavelength in validateLinkLoss and validateLinkOrl; the value itself
        /// is written to the element either way. It is reset to false after each use.
        /// </summary>
        public bool IsKeyPressed
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the element SetFocus moves to; written only when a second-level validation finds
        /// max below min, and null before any such failure.
        /// </summary>
        private string dataElementName;

        /// <summary>
        /// True when the last length edit that actually changed a value hit the minimum, false when
        /// it hit the maximum; re-entering the same value leaves it as it was. Decides which field
        /// gets focus after a min/max conflict.
        /// </summary>
        private bool minLengthUpdated;

        /// <summary>
        /// Same role as minLengthUpdated for the link loss pair, set in validateLinkLoss and read
        /// by SecondLevelOfValidationForOther.
        /// </summary>
        private bool minLinkLossUpdated;

        /// <summary>
        /// Reads straight through to the model, so it is usable only after SetWorkContext.
        /// </summary>
        public bool IsDataEditable
        {
            get { return model.DataEditable; }
        }
        
        public Ralsanex.Olm.Cuif.MvpBase.IMvpView MvpView
        {
            get
            {
                return viewLinkThreshold;
            }
            set
            {
                viewLinkThreshold = value as IMvpViewAnalysisSetupLinkThreshold;
            }
        }

        /// <summary>
        /// Update handlers like this one only forward the element to the view; states and limits
        /// are decided by the validators and the activation handlers.
        /// </summary>
        private void LinkLengthMax_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetLinkLengthMax(model.LinkLengthMax);
        }

        private void LinkLengthMin_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetLinkLengthMin(model.LinkLengthMin);
        }

        /// <summary>
        /// Compares Value against literal option keys, because the validator stores the key rather
        /// than the display text. 'None' turns both fields into information only, the min/max
        /// options make the matching field editable, and any other value leaves both states
        /// unchanged before the selector itself is refreshed.
        /// </summary>
        private void LinkLengthThreshold_DataElementUpdated(object sender, EventArgs e)
        {
            if (model.LinkLengthThreshold.Value == "None")
            {
                model.LinkLengthMin.DataState = EDataElementState.EDataElementStateInformation;
                model.LinkLengthMax.DataState = EDataElementState.EDataElementStateInformation;
            }
            else if (model.LinkLengthThreshold.Value == "Min. only")
            {
                model.LinkLengthMin.DataState = EDataElementState.EDataElementStateEditable;
                model.LinkLengthMax.DataState = EDataElementState.EDataElementStateInformation;
            }
            else if (model.LinkLengthThreshold.Value == "Max. only")
            {
                model.LinkLengthMin.DataState = EDataElementState.EDataElementStateInformation;
                model.LinkLengthMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            else if (model.LinkLengthThreshold.Value == "Min. and Max.")
            {
                model.LinkLengthMin.DataState = EDataElementState.EDataElementStateEditable;
                model.LinkLengthMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            // Passing the element's Name routes through updateFilterView, whose only case is
            // LinkLengthThreshold, so this refreshes the selector.
            updateFilterView(model.LinkLengthThreshold.Name);
        }

        private void LinkLossMax_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetMaxLinkLoss(model.LinkLossMax);
        }

        private void LinkLossMin_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetMinLinkLoss(model.LinkLossMin);
        }

        /// <summary>
        /// Unlike length, unused loss fields are set to EDataElementStateReadonly, not EDataElementStateInformation. Any value
        /// other than the three named ones enables both min and max. The view is refreshed for all
        /// three elements because each state may have changed.
        /// </summary>
        private void LinkLossActivated_DataElementUpdated(object sender, EventArgs e)
        {
            // The sender is the LinkLossActivated element, the only one this handler is attached
            // to in registerEvents.
            FixedDataElement<string> linkLossActivated = sender as FixedDataElement<string>;
            if (linkLossActivated.Value == "None")
            {
                model.LinkLossMin.DataState = EDataElementState.EDataElementStateReadonly;
                model.LinkLossMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (linkLossActivated.Value == "Min. only")
            {
                model.LinkLossMin.DataState = EDataElementState.EDataElementStateEditable;
                model.LinkLossMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (linkLossActivated.Value == "Max. only")
            {
                model.LinkLossMin.DataState = EDataElementState.EDataElementStateReadonly;
                model.LinkLossMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            else
            {
                model.LinkLossMin.DataState = EDataElementState.EDataElementStateEditable;
                model.LinkLossMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            viewLinkThreshold.SetMinLinkLoss(model.LinkLossMin);
            viewLinkThreshold.SetMaxLinkLoss(model.LinkLossMax);
            viewLinkThreshold.SetLinkLossActivated(model.LinkLossActivated);
        }

        private void LinkOrl_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetLinkOrl(model.LinkOrl);
        }

        /// <summary>
        /// Only 'None' makes the ORL field read-only; every other activation value makes it
        /// editable. Both the field and the selector are pushed so the view picks up the new state.
        /// </summary>
        private void LinkOrlActivated_DataElementUpdated(object sender, EventArgs e)
        {
            FixedDataElement<string> linkOrlActivated = sender as FixedDataElement<string>;
            if (linkOrlActivated.Value == "None")
            {
                model.LinkOrl.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else
            {
                model.LinkOrl.DataState = EDataElementState.EDataElementStateEditable;
            }
            viewLinkThreshold.SetLinkOrl(model.LinkOrl);
            viewLinkThreshold.SetLinkOrlActivated(model.LinkOrlActivated);
        }

        /// <summary>
        /// A specific wavelength loads that wavelength's stored ORL and loss limits into the shared
        /// fields. The any-wavelength entry instead sets to NaN each field whose limits differ
        /// between wavelengths. The selector is refreshed either way.
        /// </summary>
        private void WavelengthsSupportedForLink_DataElementUpdated(object sender, EventArgs e)
        {
            FixedDataElement<string> wavelengthSupported = sender as FixedDataElement<string>;
            // SC_ANY_WAVELENGTH is the selection under which edits can be spread to every
            // wavelength in validateLinkLoss and validateLinkOrl.
            if (wavelengthSupported.Value != Properties.Resources.SC_ANY_WAVELENGTH)
            {
                getNextWavelengthData(wavelengthSupported.Value);
            }
            else
            {
                updateValuesForAllWavelengths();
            }
            viewLinkThreshold.SetWavelength(model.WavelengthsSupportedForLink);
        }

        /// <summary>
        /// Compares every pair of wavelength options and sets a field to NaN when any pair
        /// disagrees on it; fields where all pairs agree keep whatever value they already held.
        /// Both loops stop before the last option, so it never takes part: with four options the
        /// pairs (0,1), (0,2) and (1,2) are compared and index 3 is skipped.
        /// </summary>
        private void updateValuesForAllWavelengths()
        {
            Otdr.Threshold.BasicThreshold currentThreshold = null;
            Otdr.Threshold.BasicThreshold nextThreshold = null;
            for (int i = 0, count = model.WavelengthsSupportedForLink.Options.Count; i < count - 1; i++)
            {
                model.Thresholds.TryGetValue(model.WavelengthsSupportedForLink.Options[i], out currentThreshold);
                for (int j = i + 1; j < count - 1; j++)
                {
                    model.Thresholds.TryGetValue(model.WavelengthsSupportedForLink.Options[j], out nextThreshold);
                    // These reads expect every compared option to have an entry with SpanOrl,
                    // MinimumSpanLoss and MaximumSpanLoss set.
                    if (currentThreshold.SpanOrl.Fail != nextThreshold.SpanOrl.Fail)
                    {
                        model.LinkOrl.Value = Double.NaN;
                    }
                    if (currentThreshold.MinimumSpanLoss.Fail != nextThreshold.MinimumSpanLoss.Fail)
                    {
                        model.LinkLossMin.Value = Double.NaN;
                    }
                    if (currentThreshold.MaximumSpanLoss.Fail != nextThreshold.MaximumSpanLoss.Fail)
                    {
                        model.LinkLossMax.Value = Double.NaN;
                    }
                }
            }
        }

        /// <summary>
        /// Loads one wavelength's stored fail limits into the shared ORL and loss fields. An
        /// unknown wavelength changes nothing, and an entry without SpanOrl leaves the ORL field at
        /// its previous value.
        /// </summary>
        private void getNextWavelengthData(string nextWavelength)
        {
            Otdr.Threshold.BasicThreshold currentThreshold = null;

            model.Thresholds.TryGetValue(nextWavelength, out currentThreshold);

            if (currentThreshold != null)
            {                
                if (currentThreshold.SpanOrl != null)
                {
                    model.LinkOrl.Value = currentThreshold.SpanOrl.Fail;
                }
                model.LinkLossMin.Value = currentThreshold.MinimumSpanLoss.Fail;
                model.LinkLossMax.Value = currentThreshold.MaximumSpanLoss.Fail;
            }
        }

        /// <summary>
        /// Pairs each element with a validator delegate, which the element calls with the entered
        /// data, and an update handler that refreshes the view. The min and max fields of length,
        /// and likewise of loss, share one validator that tells them apart by element Name.
        /// </summary>
        private void registerEvents()
        {
            //Link lengths
            model.LinkLengthThreshold.DataElementUpdated += LinkLengthThreshold_DataElementUpdated;
            // ValidateAndSaveData is assigned rather than added, so it replaces any earlier
            // delegate; only the update handlers are removed again in unregisterEvents.
            model.LinkLengthThreshold.ValidateAndSaveData = validateLinkLengthThreshold;

            model.LinkLengthMin.DataElementUpdated += LinkLengthMin_DataElementUpdated;
            model.LinkLengthMin.ValidateAndSaveData = validateLinkLength;
            model.LinkLengthMax.DataElementUpdated += LinkLengthMax_DataElementUpdated;
            model.LinkLengthMax.ValidateAndSaveData = validateLinkLength;

            //OrlLimit
            model.LinkOrlActivated.DataElementUpdated += LinkOrlActivated_DataElementUpdated;
            model.LinkOrlActivated.ValidateAndSaveData = validateLinkOrlActivated;
            model.LinkOrl.DataElementUpdated += LinkOrl_DataElementUpdated;
            model.LinkOrl.ValidateAndSaveData = validateLinkOrl;

            //Loss Activated
            model.LinkLossActivated.DataElementUpdated += LinkLossActivated_DataElementUpdated;
            model.LinkLossActivated.ValidateAndSaveData = validateLinkLossActivated;

            //Link Lossess
            model.LinkLossMin.DataElementUpdated += LinkLossMin_DataElementUpdated;
            model.LinkLossMin.ValidateAndSaveData = validateLinkLoss;

            model.LinkLossMax.DataElementUpdated += LinkLossMax_DataElementUpdated;
            model.LinkLossMax.ValidateAndSaveData = validateLinkLoss;

            //Wavelength
            model.WavelengthsSupportedForLink.DataElementUpdated += WavelengthsSupportedForLink_DataElementUpdated;
            model.WavelengthsSupportedForLink.ValidateAndSaveData = validateWavelength;
        }

        /// <summary>
        /// Accepts only a value that is one of the element's Options. Before Value changes, the
        /// shown ORL and loss values and their applicability flags are written into the outgoing
        /// wavelength's threshold. Those saves must read the old Value, so they come before the
        /// assignment. Null data or a sender of another type returns false with a null message.
        /// </summary>
        private bool validateWavelength(object sender, object data, out string message)
        {
            FixedDataElement<string> wavelengthSupported = sender as FixedDataElement<string>;
            bool isValid = false;
            message = null;

            if (data != null && wavelengthSupported != null)
            {
                if (wavelengthSupported.Options.Contains(data.ToString()))
                {
                    isValid = true;
                    // If the outgoing value has no entry in Thresholds, both saves write nothing.
                    savePreviousWavelengthData(wavelengthSupported.Value);
                    savePreviousWavelengthLinkLossData(wavelengthSupported.Value);
                    wavelengthSupported.Value = data.ToString();
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Writes the current ORL value and both loss values into the given wavelength's threshold,
        /// then sets the loss applicability flags from the loss activation choice.
        /// </summary>
        private void savePreviousWavelengthLinkLossData(string previousWavelength)
        {
            Otdr.Threshold.BasicThreshold currentThreshold = null;

            model.Thresholds.TryGetValue(previousWavelength, out currentThreshold);

            if (currentThreshold != null)
            {
                updateSpanOrlApplicable(currentThreshold);
                currentThreshold.MinimumSpanLoss.Fail = model.LinkLossMin.Value;     
                currentThreshold.MaximumSpanLoss.Fail = model.LinkLossMax.Value;                                      
                checkThresholdsApplicable(currentThreshold);
            }
        }

        /// <summary>
        /// Writes only the ORL fail value and the applicability flags; unlike
        /// savePreviousWavelengthLinkLossData, it leaves the loss fail values alone.
        /// </summary>
        private void savePreviousWavelengthData(string previousWavelength)
        {
            Otdr.Threshold.BasicThreshold currentThreshold = null;

            model.Thresholds.TryGetValue(previousWavelength, out currentThreshold);

            if (currentThreshold != null)
            {  
                updateSpanOrlApplicable(currentThreshold);
                checkThresholdsApplicable(currentThreshold);
            }
        }

        /// <summary>
        /// Copies the shown ORL into SpanOrl.Fail and marks it applicable only when the ORL
        /// activation equals the CMB_ITEM_MAX_ONLY resource. Any other activation clears the flag.
        /// A threshold without SpanOrl is skipped entirely.
        /// </summary>
        private void updateSpanOrlApplicable(Otdr.Threshold.BasicThreshold threshold)
        {
            if (threshold.SpanOrl != null)
            {
                threshold.SpanOrl.Fail = model.LinkOrl.Value;
                if (model.LinkOrlActivated.Value == Properties.Resources.CMB_ITEM_MAX_ONLY)
                {                    
                    threshold.SpanOrl.Applicable = true;
                }
                else
                {
                    threshold.SpanOrl.Applicable = false;
                }
            }
        }

        /// <summary>
        /// Maps the loss activation choice to the two applicability flags by comparing against
        /// resource strings, where the state handler above compares literals. A value matching none
        /// of the three clears both flags.
        /// </summary>
        private void checkThresholdsApplicable(Otdr.Threshold.BasicThreshold threshold)
        {
            if (model.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MIN_MAX)
            {
                threshold.MinimumSpanLoss.Applicable = true;
                threshold.MaximumSpanLoss.Applicable = true;
            }             
            else if (model.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MAX_ONLY)
            {
                threshold.MinimumSpanLoss.Applicable = false;
                threshold.MaximumSpanLoss.Applicable = true;
            }
            else if (model.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MIN_ONLY)
            {
                threshold.MinimumSpanLoss.Applicable = true;
                threshold.MaximumSpanLoss.Applicable = false;
            }
            else
            {
                threshold.MinimumSpanLoss.Applicable = false;
                threshold.MaximumSpanLoss.Applicable = false;
            }
        }

        /// <summary>
        /// Refreshes the view for a named selector; any name other than LinkLengthThreshold does
        /// nothing.
        /// </summary>
        private void updateFilterView(string name)
        {
            switch (name)
            {
                case "LinkLengthThreshold":
                    viewLinkThreshold.SetLinkLengthThreshold(model.LinkLengthThreshold);
                    break;
            }
        }

        /// <summary>
        /// Checks data against the display values of OptionsWithKeyValue, then stores the key whose
        /// value matches ignoring case. Value therefore ends up holding the key, which the update
        /// handler compares against. If several values match ignoring case, the last key enumerated
        /// wins. Data that is not a string returns false with a null message.
        /// </summary>
        private bool validateLinkLossActivated(object sender, object data, out string message)
        {
            FixedDataElement<string> linkLossActivated = sender as FixedDataElement<string>;
            bool isValid = false;
            message = null;
            string str = data as string;

            if (str != null && linkLossActivated != null)
            {
                if (linkLossActivated.OptionsWithKeyValue.ContainsValue(str))
                {
                    isValid = true;
                    object optionValue = null;

                    foreach (string key in linkLossActivated.OptionsWithKeyValue.Keys)
                    {                        
                        linkLossActivated.OptionsWithKeyValue.TryGetValue(key, out optionValue);
                        if (str.ToUpper() == optionValue.ToString().ToUpper())
                        {
                            linkLossActivated.Value = key;
                        }                  
                    }
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }                
            }

            return isValid;
        }

        /// <summary>
        /// Same key lookup as validateLinkLossActivated, applied to the ORL activation selector.
        /// </summary>
        private bool validateLinkOrlActivated(object sender, object data, out string message)
        {
            FixedDataElement<string> linkOrlActivated = sender as FixedDataElement<string>;
            bool isValid = false;
            message = null;
            string str = data as string;

            if (str != null && linkOrlActivated != null)
            {
                if (linkOrlActivated.OptionsWithKeyValue.ContainsValue(str))
                {
                    isValid = true;
                    object optionValue = null;

                    foreach (string key in linkOrlActivated.OptionsWithKeyValue.Keys)
                    {
                        linkOrlActivated.OptionsWithKeyValue.TryGetValue(key, out optionValue);
                        if (str.ToUpper() == optionValue.ToString().ToUpper())
                        {
                            linkOrlActivated.Value = key;
                        }
                    }
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }              
            }
            return isValid;
        }

        /// <summary>
        /// Same key lookup as validateLinkLossActivated, applied to the link length selector; the
        /// key stored here is what LinkLengthThreshold_DataElementUpdated and
        /// SecondLevelOfValidationForLength compare.
        /// </summary>
        private bool validateLinkLengthThreshold(object sender, object data, out string message)
        {
            FixedDataElement<string> linkLengthThreshold = sender as FixedDataElement<string>;
            bool isValid = false;
            message = null;
            string str = data as string;

            if (str != null && linkLengthThreshold != null)
            {
                if (linkLengthThreshold.OptionsWithKeyValue.ContainsValue(str))
                {
                    isValid = true;
                    object optionValue = null;

                    foreach (string key in linkLengthThreshold.OptionsWithKeyValue.Keys)
                    {
                        linkLengthThreshold.OptionsWithKeyValue.TryGetValue(key, out optionValue);
                        if (str.ToUpper() == optionValue.ToString().ToUpper())
                        {
                            linkLengthThreshold.Value = key;
                        }
                    }
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }

            }

            return isValid;
        }

        /// <summary>
        /// Parses with only a decimal point allowed, so signs, group separators and exponents fail:
        /// under a culture with '.' as decimal separator '3.5' parses, while '-1' and '1,000.5' do
        /// not. Bounds are inclusive. Out-of-range input returns false and silently clamps the
        /// element to the bound that was crossed: with bounds 0 and 60, '75' leaves 60. Non-string
        /// data returns false with an empty message.
        /// </summary>
        private bool validateLinkLoss(object sender, object data, out string message)
        {
            VariableDataElement<double> linkLoss = sender as VariableDataElement<double>;
            bool isValid = false;
            message = string.Empty;
            string linkLossUpdated = string.Empty;
            string str = data as string;

            // The label feeds the messages and tells min from max for the focus flag below.
            linkLossUpdated = getSourceName(linkLoss.Name);

            if (str != null && linkLoss != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    double newValue;
                    if (double.TryParse(str, System.Globalization.NumberStyles.AllowDecimalPoint, Application.CurrentCulture.NumberFormat, out newValue))
                    {
                        if (newValue >= linkLoss.MinValue && newValue <= linkLoss.MaxValue)
                        {
                            // The focus flag moves only when the value really changes, so
                            // re-entering the same number keeps the previous choice.
                            if (linkLoss.Value != newValue)
                            {
                                if (linkLossUpdated == Properties.Resources.SC_LINK_LOSS_MIN)
                                {
                                    minLinkLossUpdated = true;
                                }
                                else
                                {
                                    minLinkLossUpdated = false;
                                }
                            }
                            isValid = true;
                            // Runs before the new value is written, so the selected wavelength's
                            // threshold receives the field values as they stood before this edit.
                            savePreviousWavelengthLinkLossData(model.WavelengthsSupportedForLink.Value);
                            // Spreading to all wavelengths happens only when IsKeyPressed is set
                            // and the any-wavelength entry is selected. The flag is cleared
                            // whether or not the spread happened.
                            if (IsKeyPressed)
                            {
                                if (model.WavelengthsSupportedForLink.Value == Properties.Resources.SC_ANY_WAVELENGTH)
                                {
                                    setDataToAllWavelengths(linkLoss, newValue);
                                }
                                IsKeyPressed = false;
                            }
                            linkLoss.Value = newValue;
                        }
                        else
                        {
                            isValid = false;
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, linkLossUpdated, Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(linkLoss.MinValue), Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(linkLoss.MaxValue), Properties.Resources.UNIT_DB);
                            // SilentValueSet pulls the element back to the limit while the call
                            // still reports failure.
                            if (newValue >= linkLoss.MaxValue)
                            {
                                linkLoss.SilentValueSet(linkLoss.MaxValue);
                            }
                            else if (newValue <= linkLoss.MinValue)
                            {
                                linkLoss.SilentValueSet(linkLoss.MinValue);
                            }
                        }
                    }
                    else
                    {
                        message = string.Format(Properties.Resources.MSG_INVALID_DATA_RANGE, Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(linkLoss.MinValue), Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(linkLoss.MaxValue), Properties.Resources.UNIT_DB);
                    }
                }
                else
                {
                    message = string.Format(Properties.Resources.MSG_ERROR_VALUE_BLANK, linkLossUpdated, Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(linkLoss.MinValue), Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(linkLoss.MaxValue), Properties.Resources.UNIT_DB);
                    // A blank entry is turned into NaN only under the any-wavelength choice; with
                    // a single wavelength selected, the old value stays.
                    if (model.WavelengthsSupportedForLink.Value == Properties.Resources.SC_ANY_WAVELENGTH)
                    {
                        linkLoss.SilentValueSet(Double.NaN);
                    }
                }
            }

            return isValid;
        }
       
        /// <summary>
        /// Writes one fail value into every wavelength's threshold, choosing the field by element
        /// Name; names other than the three listed change nothing.
        /// </summary>
        private void setDataToAllWavelengths(VariableDataElement<double> loss, double newValue)
        {
            switch (loss.Name)
            {
                case "LinkLossMin":
                    foreach (string key in model.Thresholds.Keys)
                    {
                        Otdr.Threshold.BasicThreshold threshold = model.Thresholds[key];
                        threshold.MinimumSpanLoss.Fail = newValue;
                    }
                    break;
                case "LinkLossMax":
                    foreach (string key in model.Thresholds.Keys)
                    {
                        Otdr.Threshold.BasicThreshold threshold = model.Thresholds[key];
                        threshold.MaximumSpanLoss.Fail = newValue;                       
                    }
                    break;
                case "LinkOrl":
                    foreach (string key in model.Thresholds.Keys)
                    {
                        Otdr.Threshold.BasicThreshold threshold = model.Thresholds[key];
                        threshold.SpanOrl.Fail = newValue;
                    }
                    break;
            }
        }
                
        /// <summary>
        /// Follows validateLinkLoss for parsing, range check, clamping and spreading to all
        /// wavelengths. It differs in three ways: it sets no focus flag, does not save the selected
        /// wavelength first, and leaves the value untouched on blank input.
        /// </summary>
        private bool validateLinkOrl(object sender, object data, out string message)
        {
            VariableDataElement<double> linkOrl = sender as VariableDataElement<double>;
            bool isValid = false;
            message = string.Empty;
            string str = data as string;

            if (str != null && linkOrl != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    double newValue;
                    if (Double.TryParse(str, System.Globalization.NumberStyles.AllowDecimalPoint, Application.CurrentCulture.NumberFormat, out newValue))
                    {
                        if (newValue >= linkOrl.MinValue && newValue <= linkOrl.MaxValue)
                        {
                            isValid = true; 
                            if (IsKeyPressed)
                            {
                                if (model.WavelengthsSupportedForLink.Value == Properties.Resources.SC_ANY_WAVELENGTH)
                                {
                                    setDataToAllWavelengths(linkOrl, newValue);
                                }
                                IsKeyPressed = false;
                            }
                            linkOrl.Value = newValue;
                        }
                        else
                        {
                            isValid = false;
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, Properties.Resources.SC_LINKORL, Otdr.OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.MinValue), Otdr.OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.MaxValue), Properties.Resources.UNIT_DB);
                            if (newValue >= linkOrl.MaxValue)
                            {
                                linkOrl.SilentValueSet(linkOrl.MaxValue);
                            }
                            else if (newValue <= linkOrl.MinValue)
                            {
                                linkOrl.SilentValueSet(linkOrl.MinValue);
                            }
                        }
                    }
                    else
                    {
                        message = string.Format(Properties.Resources.MSG_INVALID_DATA_RANGE, Otdr.OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.MinValue), Otdr.OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.MaxValue), Properties.Resources.UNIT_DB);
                    }
                }
                else
                {
                    message = string.Format(Properties.Resources.MSG_ERROR_VALUE_BLANK, Properties.Resources.SC_LINKORL, Otdr.OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.MinValue), Otdr.OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.MaxValue), Properties.Resources.UNIT_DB);
                }
            }
            
            return isValid;
        }



        /// <summary>
        /// Parses the text in the current display unit, converts it to meters and compares the
        /// meter value against MinValue and MaxValue. In feet, the copy used for the range check is
        /// rounded to one decimal while the unrounded conversion is stored: 100 ft gives 30.48 m,
        /// checked as 30.5 and stored as 30.48. Out-of-range input clamps silently to the crossed
        /// bound; blank or unparseable text leaves the value unchanged.
        /// </summary>
        private bool validateLinkLength(object sender, object data, out string message)
        {
            VariableDataElement<double> linkLength = sender as VariableDataElement<double>;
            bool isValid = false;
            message = string.Empty;
            string linkLengthUpdated = string.Empty;            
            string str = data as string;

            if (str != null && linkLength != null)
            {
                linkLengthUpdated = getSourceName(linkLength.Name);

                if (!string.IsNullOrEmpty(str))
                {
                    double newValue;                    
                    if (double.TryParse(str, System.Globalization.NumberStyles.AllowDecimalPoint, Application.CurrentCulture.NumberFormat, out newValue))
                    {
                        double convertedValueInCalibrationUnit = Kernos.Convert.ToUnit(newValue, GetCurrentUnit(), Kernos.Unit.m);                        
                        double valueInCurrentAndCalibrationUnit = convertedValueInCalibrationUnit;

                        if (GetCurrentUnit() == Kernos.Unit.ft)
                        {
                            // Rounding applies only for feet and only to the copy used for the
                            // range and change checks.
                            valueInCurrentAndCalibrationUnit = System.Math.Round(valueInCurrentAndCalibrationUnit, 1);
                        }

                        if (valueInCurrentAndCalibrationUnit >= linkLength.MinValue && valueInCurrentAndCalibrationUnit <= linkLength.MaxValue)
                        {
                            if (linkLength.Value != valueInCurrentAndCalibrationUnit)
                            {
                                if (linkLengthUpdated == Properties.Resources.SC_MINIMUM_LINK_LENGTH)
                                {
                                    minLengthUpdated = true;
                                }
                                else
                                {
                                    minLengthUpdated = false;
                                }
                            }
                            isValid = true;
                            linkLength.Value = convertedValueInCalibrationUnit;
                            // In feet, typing exactly MAX_LINK_LENGTH_IN_FEET stores MaxValue
                            // itself in place of the converted figure written just above.
                            if (GetCurrentUnit() == Kernos.Unit.ft && double.Parse(str) == MAX_LINK_LENGTH_IN_FEET)
                            {
                                linkLength.Value = linkLength.MaxValue;
                            }
                        }
                        else
                        {
                            isValid = false;
                            // Bounds are shown in the current unit through getFormattedValue, and
                            // the unit name comes from the enum's ToString.
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, linkLengthUpdated, getFormattedValue(linkLength.MinValue), getFormattedValue(linkLength.MaxValue), GetCurrentUnit().ToString());

                            if (valueInCurrentAndCalibrationUnit >= linkLength.MaxValue)
                            {
                                linkLength.SilentValueSet(linkLength.MaxValue);                                
                            }
                            else if (valueInCurrentAndCalibrationUnit <= linkLength.MinValue)
                            {                                
                                linkLength.SilentValueSet(linkLength.MinValue);                                
                            }
                        }
                    }
                    else
                    {   
                        message = string.Format(Properties.Resources.MSG_INVALID_DATA_RANGE, getFormattedValue(linkLength.MinValue), getFormattedValue(linkLength.MaxValue), GetCurrentUnit().ToString());                      
                    }
                }
                else
                {
                    message = string.Format(Properties.Resources.MSG_ERROR_VALUE_BLANK, linkLengthUpdated, getFormattedValue(linkLength.MinValue), getFormattedValue(linkLength.MaxValue), GetCurrentUnit().ToString());                    
                }
            }
            return isValid;
        }

        /// <summary>
        /// Sets AutoFormatDistance and DistanceUnit on the shared CurrentFormatter before
        /// formatting; those settings stay on the formatter after this returns.
        /// </summary>
        private string getFormattedValue(double value)
        {            
            Otdr.OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            Otdr.OtdrFormatter.CurrentFormatter.DistanceUnit = GetCurrentUnit();
            return Otdr.OtdrFormatter.CurrentFormatter.FormatDistance(value);
        }

        /// <summary>
        /// Maps an element Name to its display label for messages. Any other name, LinkOrl
        /// included, gives an empty string.
        /// </summary>
        private static string getSourceName(string sourceName)
        {
            string linkLengthUpdated = string.Empty;
            switch (sourceName)
            {
                case "LinkLengthMin":
                    linkLengthUpdated = Properties.Resources.SC_MINIMUM_LINK_LENGTH;
                    break;
                case "LinkLengthMax":
                    linkLengthUpdated = Properties.Resources.SC_MAXIMUM_LINK_LENGTH;
                    break;
                case "LinkLossMin":
                    linkLengthUpdated = Properties.Resources.SC_LINK_LOSS_MIN;
                    break;
                case "LinkLossMax":
                    linkLengthUpdated = Properties.Resources.SC_LINK_LOSS_MAX;
                    break;
            }
            return linkLengthUpdated;
        }

        /// <summary>
        /// Removes only the update handlers added in registerEvents; the validator delegates stay
        /// assigned to the elements.
        /// </summary>
        private void unregisterEvents()
        {
            model.LinkLengthThreshold.DataElementUpdated -= LinkLengthThreshold_DataElementUpdated;
            model.LinkLengthMin.DataElementUpdated -= LinkLengthMin_DataElementUpdated;
            model.LinkLengthMax.DataElementUpdated -= LinkLengthMax_DataElementUpdated;
            model.LinkOrlActivated.DataElementUpdated -= LinkOrlActivated_DataElementUpdated;
            model.LinkOrl.DataElementUpdated -= LinkOrl_DataElementUpdated;
            model.LinkLossActivated.DataElementUpdated -= LinkLossActivated_DataElementUpdated;
            model.LinkLossMin.DataElementUpdated -= LinkLossMin_DataElementUpdated;
            model.LinkLossMax.DataElementUpdated -= LinkLossMax_DataElementUpdated;
            model.WavelengthsSupportedForLink.DataElementUpdated -= WavelengthsSupportedForLink_DataElementUpdated;
        }

        /// <summary>
        /// Applies only in 'Min. and Max.' length mode and fails when max is below min. For
        /// example, min 500 with max 200 returns false with MSG_MIN_MAX_VALUE_DIFF, and focus goes
        /// to the min field if it was the last one changed, otherwise to max. Equal values pass,
        /// and any other mode returns true.
        /// </summary>
        public bool SecondLevelOfValidationForLength(out string message, bool correctInvalidData)
        {
            bool isValid = true;
            message = string.Empty;
            if (model.LinkLengthThreshold.Value == "Min. and Max.")
            {
                if (isValid)
                {
                    if (model.LinkLengthMax.Value < model.LinkLengthMin.Value)
                    {
                        message = string.Format(Properties.Resources.MSG_MIN_MAX_VALUE_DIFF, Properties.Resources.SC_LENGTH);
                        if (minLengthUpdated)
                        {
                            dataElementName = model.LinkLengthMin.Name;
                        }
                        else
                        {
                            dataElementName = model.LinkLengthMax.Name;
                        }
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// In 'Min. and Max.' loss mode, checks the shown pair first, then each other wavelength's
        /// stored pair, stopping at the first where max is below min. On failure, the offending
        /// wavelength's values are loaded into the fields and it becomes the selection. Other modes
        /// return true with an empty outWavelength.
        /// </summary>
        public bool SecondLevelOfValidationForOther(out string outWavelength, out string message, bool correctInvalidData)
        {
            bool isValid = true;
            message = string.Empty;
            outWavelength = string.Empty;
            if (model.LinkLossActivated.Value == "Min. and Max.")
            {
                if (isValid)
                {
                    if (model.LinkLossMax.Value < model.LinkLossMin.Value)
                    {
                        message = string.Format(Properties.Resources.MSG_MIN_MAX_VALUE_DIFF, Properties.Resources.SC_LINKLOSS);
                        if (minLinkLossUpdated)
                        {
                            dataElementName = model.LinkLossMin.Name;
                        }
                        else
                        {
                            dataElementName = model.LinkLossMax.Name;
                        }
                        isValid = false;
                        outWavelength = model.WavelengthsSupportedForLink.Value;
                    }
                    else
                    {
                        // If the selection is not itself a key in Thresholds, no entry takes the
                        // write branch and every entry is checked.
                        foreach (string key in model.Thresholds.Keys)
                        {
                            if (key != model.WavelengthsSupportedForLink.Value)
                            {
                                if (model.Thresholds[key].MaximumSpanLoss.Fail < model.Thresholds[key].MinimumSpanLoss.Fail)
                                {
                                    message = string.Format(Properties.Resources.MSG_MIN_MAX_VALUE_DIFF, Properties.Resources.SC_LINKLOSS);
                                    if (minLinkLossUpdated)
                                    {
                                        dataElementName = model.LinkLossMin.Name;
                                    }
                                    else
                                    {
                                        dataElementName = model.LinkLossMax.Name;
                                    }
                                    outWavelength = key;
                                    isValid = false;
                                    break;
                                }
                                else
                                {
                                    isValid = true;
                                }
                            }
                            else
                            {
                                // The selected wavelength is synced from the fields here instead
                                // of being checked, since the shown pair was already checked
                                // above.
                                model.Thresholds[key].MaximumSpanLoss.Fail = model.LinkLossMax.Value;
                                model.Thresholds[key].MinimumSpanLoss.Fail = model.LinkLossMin.Value;
                            }
                        }
                    }
                }
            }

            // Loading the values before changing the selection puts the failing wavelength's own
            // limits into the fields by the time the selection switches to it.
            if (!isValid)
            {
                getNextWavelengthData(outWavelength);
                model.WavelengthsSupportedForLink.Value = outWavelength;
            }

            return isValid;
        }

        /// <summary>
        /// This builder and the two after it make a new limit from the element's default value and
        /// mark it applicable.
        /// </summary>
        private void insertMaxLinkLoss(Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.MaximumSpanLoss = new Kernos.Threshold.ThresholdValue();
            threshold.MaximumSpanLoss.Fail = model.LinkLossMax.DefaultValue;
            threshold.MaximumSpanLoss.Applicable = true;
        }

        private void insertMinLinkLoss(Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.MinimumSpanLoss = new Kernos.Threshold.ThresholdValue();
            threshold.MinimumSpanLoss.Fail = model.LinkLossMin.DefaultValue;
            threshold.MinimumSpanLoss.Applicable = true;
        }

        private void insertLinkOrl(Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.SpanOrl = new Kernos.Threshold.ThresholdValue();
            threshold.SpanOrl.Fail = model.LinkOrl.DefaultValue;
            threshold.SpanOrl.Applicable = true;
        }

        /// <summary>
        /// Starts a new collection and adds a clone of each backed-up splitter threshold for the
        /// wavelength, so the rebuilt entry does not share splitter objects with the backup.
        /// </summary>
        private void insertSplitterRatios(string wavelength, Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.SplitterTypes = new Otdr.Threshold.SplitterThresholdCollection();
            foreach (Otdr.Threshold.SplitterThreshold splitterThreshold in model.BackupThresholds[wavelength].SplitterTypes)
            {
                threshold.SplitterTypes.Add(((Otdr.Threshold.SplitterThreshold)splitterThreshold.Clone()));
            }
        }

        /// <summary>
        /// Splice, reflectance and connector limits are not reset to defaults: they are cloned from
        /// the backup, which RestoreDefaults fills with the thresholds as they were.
        /// </summary>
        private void insertSpliceLoss(string wavelength, Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.SpliceLoss = (Kernos.Threshold.ThresholdValue)model.BackupThresholds[wavelength].SpliceLoss.Clone();
        }

        private void insertReflectance(string wavelength, Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.Reflectance = (Kernos.Threshold.ThresholdValue)model.BackupThresholds[wavelength].Reflectance.Clone();
        }

        private void insertConnectorLoss(string wavelength, Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.ConnectorLoss = (Kernos.Threshold.ThresholdValue)model.BackupThresholds[wavelength].ConnectorLoss.Clone();
        }

        private void insertMaximumSpanLength(Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.MaximumSpanLength = new Kernos.Threshold.ThresholdValue();
            threshold.MaximumSpanLength.Fail = model.LinkLengthMax.DefaultValue;
            threshold.MaximumSpanLength.Applicable = true;
        }

        private void insertMinimumSpanLength(Otdr.Threshold.BasicThreshold threshold)
        {            
            threshold.MinimumSpanLength = new Kernos.Threshold.ThresholdValue();
            threshold.MinimumSpanLength.Fail = model.LinkLengthMin.DefaultValue;
            threshold.MinimumSpanLength.Applicable = true;
        }
             

        #region IMvpPresenter Members        
        /// <summary>
        /// Pushes every element to the view, then turns off editing and the restore-defaults
        /// control when the model is read-only. Only then are the validators and handlers
        /// registered. SetWorkContext and the MvpView setter must already have run.
        /// </summary>
        public void ViewLoaded()
        {
            viewLinkThreshold.SetLinkLengthThreshold(model.LinkLengthThreshold);
            viewLinkThreshold.SetLinkLengthMin(model.LinkLengthMin);
            viewLinkThreshold.SetLinkLengthMax(model.LinkLengthMax);
            viewLinkThreshold.SetLinkOrlActivated(model.LinkOrlActivated);
            viewLinkThreshold.SetLinkOrl(model.LinkOrl);
            viewLinkThreshold.SetLinkLossActivated(model.LinkLossActivated);
            viewLinkThreshold.SetMinLinkLoss(model.LinkLossMin);
            viewLinkThreshold.SetMaxLinkLoss(model.LinkLossMax);
            viewLinkThreshold.SetWavelength(model.WavelengthsSupportedForLink);

            if (!model.DataEditable)
            {
                viewLinkThreshold.SetEditable(model.DataEditable);
                viewLinkThreshold.SetRestoreDefaultVisibilty(model.DataEditable);
            }

            registerEvents();
        }

        /// <summary>
        /// Detaches the update handlers, then this presenter, from the shared model.
        /// </summary>
        public void ViewUnloaded()
        {            
            unregisterEvents();
            model.UnRegisterMvpPresenter(this);
        }

        #endregion

        #region IPresenterImplementation  Members
        /// <summary>
        /// The steps run in order: the length check, writing ORL and applicability into the
        /// selected wavelength, the loss check (which on failure switches the selection), writing
        /// loss values, then model.SaveModel. A failed check stops the chain and returns false with
        /// its message. Exceptions become MSG_ERROR_WHILE_SAVING plus the exception text, and the
        /// return value is whatever the flag held at that moment. dialogResult is always OK.
        /// </summary>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            string wavelength = string.Empty;
            dialogResult = DialogResult.OK;
            bool isLengthAndOtherLantedValueValid = false;
            try
            {
                if (SecondLevelOfValidationForLength(out message, true))
                {
                    savePreviousWavelengthData(model.WavelengthsSupportedForLink.Value);                    
                    isLengthAndOtherLantedValueValid = true;
                }
                else
                {
                    isLengthAndOtherLantedValueValid = false;
                }

                if (isLengthAndOtherLantedValueValid)
                {
                    if (SecondLevelOfValidationForOther(out wavelength, out message, true))
                    {
                        savePreviousWavelengthLinkLossData(model.WavelengthsSupportedForLink.Value);
                        isLengthAndOtherLantedValueValid = true;
                    }
                    else
                    {
                        isLengthAndOtherLantedValueValid = false;
                    }
                }


                if (isLengthAndOtherLantedValueValid)
                {
                    // Reached only after both checks pass and both saves have run.
                    model.SaveModel(this);
                }
            }
            catch (UnauthorizedAccessException except)
            {
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING + " " + except.Message;
            }
            catch (Exception e)
            {
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING + " " + e.Message;
            }
            return isLengthAndOtherLantedValueValid;
        }

        /// <summary>
        /// Must be the first call: it fetches the shared model for the work context and registers
        /// this presenter with it.
        /// </summary>
        public void SetWorkContext(Ralsanex.Kernos.Framework.Core.IWorkContext workContext)
        {
            model = MeasurementSettingsModel.GetInstance(workContext);
            model.RegisterMvpPresenter(this);

        }

        /// <summary>
        /// Focuses the element named by the last failed min/max check; before any failure the name
        /// is null.
        /// </summary>
        public void SetFocus()
        {
            viewLinkThreshold.SetFocusToElement(dataElementName);
        }
        
        /// <summary>
        /// Always passes; the cross-field checks run in Save instead.
        /// </summary>
        public bool Validate()
        {
            return true;           
            
        }

        /// <summary>
        /// Resets every element to its default, then rebuilds Thresholds. The current entries go
        /// into BackupThresholds as the same instances, Thresholds is emptied, and one new entry is
        /// created per wavelength key. Length, ORL and loss limits come from element defaults,
        /// while connector, reflectance, splice and splitter limits are cloned from the backup. The
        /// backup must be filled before the clear, because the rebuild reads it.
        /// </summary>
        public void RestoreDefaults()
        {
            model.WavelengthsSupportedForLink.Value = model.WavelengthsSupportedForLink.DefaultValue;
            model.LinkLengthThreshold.Value = model.LinkLengthThreshold.DefaultValue;
            model.LinkLengthMin.Value = model.LinkLengthMin.DefaultValue;
            model.LinkLengthMax.Value = model.LinkLengthMax.DefaultValue;
            model.LinkOrlActivated.Value = model.LinkOrlActivated.DefaultValue;
            model.LinkOrl.Value = model.LinkOrl.DefaultValue;
            model.LinkLossActivated.Value = model.LinkLossActivated.DefaultValue;
            model.LinkLossMin.Value = model.LinkLossMin.DefaultValue;
            model.LinkLossMax.Value = model.LinkLossMax.DefaultValue;
            model.BackupThresholds.Clear();
            foreach (var transect in model.Thresholds)
            {
                model.BackupThresholds.Add(transect.Key, transect.Value);
            }
            model.Thresholds.Clear();
            Otdr.Threshold.BasicThreshold threshold;
            foreach (var wavelength in model.BackupThresholds.Keys)
            {
                threshold = new Otdr.Threshold.BasicThreshold();
                threshold.Wavelength = Kernos.Convert.ToUnit(System.Convert.ToDouble(wavelength), Kernos.Unit.Nano, Kernos.Unit.m);
                insertMinimumSpanLength(threshold);
                insertMaximumSpanLength(threshold);
                insertLinkOrl(threshold);
                insertMinLinkLoss(threshold);
                insertMaxLinkLoss(threshold);
                insertConnectorLoss(wavelength, threshold);
                insertReflectance(wavelength, threshold);
                insertSpliceLoss(wavelength, threshold);
                insertSplitterRatios(wavelength, threshold);
                model.Thresholds.Add(wavelength, threshold);
            }
        }

        /// <summary>
        /// Display unit from the model; validateLinkLength converts from it and getFormattedValue
        /// formats in it.
        /// </summary>
        public  Kernos.Unit GetCurrentUnit()
        {
            return model.CurrentUnit;
        }

        #endregion







    }
}
