/*
 * Keeps the link-threshold settings view in step with the shared settings model and writes the
 * edited ORL and span-loss values back into per-wavelength threshold objects. SetWorkContext
 * fetches the model and must run before ViewLoaded, and MvpView must be set before ViewLoaded as
 * well. ViewLoaded pushes every data element to the view and then subscribes to their update
 * events. Mode choices such as "Min. only" switch the dependent value elements between read-only
 * and editable. When the wavelength changes, the validator saves the current field values into the
 * old wavelength's threshold, and the update handler then loads the new wavelength's values back
 * into the same fields.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    /// <summary>
    /// Presenter for one settings page: it holds no threshold data of its own and reads and writes
    /// everything through the shared model and its Thresholds dictionary.
    /// </summary>
    public class MeasurementInfoLinkThresholdMvpPresenter : IMvpPresenterMeasurementInfoLinkThreshold
    {
        /// <summary>
        /// Set through MvpView with an "as" cast, so it is null when the assigned view does not
        /// implement this interface.
        /// </summary>
        private IMvpViewMeasurementInfoSettingsLinkThreshold viewLinkThreshold;
        /// <summary>
        /// Obtained in SetWorkContext and shared with other presenters that use the same work
        /// context, so values changed here are also seen by them.
        /// </summary>
        private MeasurementInfoSettingsModel measurementInfoSettingsModel;

        /// <summary>
        /// Called at the end of ViewLoaded, after the initial values have been pushed, so that
        /// first push does not run through these handlers.
        /// </summary>
        private void registerEvents()
        {
            measurementInfoSettingsModel.LinkLengthThreshold.DataElementUpdated += new EventHandler(LinkLengthThreshold_DataElementUpdated);
            measurementInfoSettingsModel.LinkLengthMin.DataElementUpdated += new EventHandler(LinkLengthMin_DataElementUpdated);
            measurementInfoSettingsModel.LinkLengthMax.DataElementUpdated += new EventHandler(LinkLengthMax_DataElementUpdated);
            measurementInfoSettingsModel.LinkOrlActivated.DataElementUpdated += new EventHandler(LinkOrlActivated_DataElementUpdated);
            measurementInfoSettingsModel.LinkOrl.DataElementUpdated += new EventHandler(LinkOrl_DataElementUpdated);
            measurementInfoSettingsModel.LinkLossActivated.DataElementUpdated += new EventHandler(LinkLossActivated_DataElementUpdated);
            measurementInfoSettingsModel.LinkLossMin.DataElementUpdated += new EventHandler(LinkLossMin_DataElementUpdated);
            measurementInfoSettingsModel.LinkLossMax.DataElementUpdated += new EventHandler(LinkLossMax_DataElementUpdated);

            measurementInfoSettingsModel.WavelengthsSupportedForLink.DataElementUpdated += new EventHandler(WavelengthsSupportedForLink_DataElementUpdated);
            // A single delegate, not an event, so assigning it replaces any validator another
            // presenter has placed on the same element.
            measurementInfoSettingsModel.WavelengthsSupportedForLink.ValidateAndSaveData = new ValidateAndSaveData<string>(validateWavelength);
        }

        /// <summary>
        /// Removing a newly built EventHandler works because delegates compare equal when they have
        /// the same target and method.
        /// </summary>
        private void unregisterEvents()
        {
            measurementInfoSettingsModel.LinkLengthThreshold.DataElementUpdated -= new EventHandler(LinkLengthThreshold_DataElementUpdated);
            measurementInfoSettingsModel.LinkLengthMin.DataElementUpdated -= new EventHandler(LinkLengthMin_DataElementUpdated);
            measurementInfoSettingsModel.LinkLengthMax.DataElementUpdated -= new EventHandler(LinkLengthMax_DataElementUpdated);
            measurementInfoSettingsModel.LinkOrlActivated.DataElementUpdated -= new EventHandler(LinkOrlActivated_DataElementUpdated);
            measurementInfoSettingsModel.LinkOrl.DataElementUpdated -= new EventHandler(LinkOrl_DataElementUpdated);
            measurementInfoSettingsModel.LinkLossActivated.DataElementUpdated -= new EventHandler(LinkLossActivated_DataElementUpdated);
            measurementInfoSettingsModel.LinkLossMin.DataElementUpdated -= new EventHandler(LinkLossMin_DataElementUpdated);
            measurementInfoSettingsModel.LinkLossMax.DataElementUpdated -= new EventHandler(LinkLossMax_DataElementUpdated);

            measurementInfoSettingsModel.WavelengthsSupportedForLink.DataElementUpdated -= new EventHandler(WavelengthsSupportedForLink_DataElementUpdated);
            // Clearing the hook removes it unconditionally, even if another presenter has set its
            // own validator since.
            measurementInfoSettingsModel.WavelengthsSupportedForLink.ValidateAndSaveData = null;
        }

        /// <summary>
        /// Copies the stored ORL and span-loss fail values for the selected wavelength into the
        /// model fields that the view shows.
        /// </summary>
        private void getNextWavelengthData(string nextWavelength)
        {
            BasicThreshold basicThreshold = null;
            // A wavelength with no entry leaves basicThreshold null, so the fields keep whatever
            // values the previous wavelength left in them.
            measurementInfoSettingsModel.Thresholds.TryGetValue(nextWavelength, out basicThreshold);
            if (basicThreshold != null)
            {
                // Some thresholds carry no ORL part, and for those LinkOrl keeps its current
                // value.
                if (basicThreshold.SpanOrl != null)
                {
                    measurementInfoSettingsModel.LinkOrl.Value = basicThreshold.SpanOrl.Fail;
                }
                measurementInfoSettingsModel.LinkLossMin.Value = basicThreshold.MinimumSpanLoss.Fail;
                measurementInfoSettingsModel.LinkLossMax.Value = basicThreshold.MaximumSpanLoss.Fail;

            }
        }

        /// <summary>
        /// Plugged into WavelengthsSupportedForLink as its validator; it returns false with a
        /// message when the value is not among the options, and false with no message when the
        /// sender or data is null.
        /// </summary>
        private bool validateWavelength(object sender, object data, out string message)
        {
            bool isValid = false;
            message = null;
            FixedDataElement<string> fixedDataElement = sender as FixedDataElement<string>;
            if (data != null && fixedDataElement != null)
            {
                // Options are matched by exact string, so a value that differs only in case or
                // spacing is rejected.
                if (fixedDataElement.Options.Contains(data.ToString()))
                {
                    isValid = true;
                    // The old wavelength's data must be saved before Value is reassigned, because
                    // until then the ORL and loss fields still hold the old wavelength's values,
                    // and afterwards they are overwritten by getNextWavelengthData.
                    savePreviousWavelengthData(fixedDataElement.Value);
                    savePreviousWavelengthLinkLossData(fixedDataElement.Value);
                    fixedDataElement.Value = data.ToString();
                    return isValid;
                }
                else
                {
                    // The message comes from resources, and isValid stays false.
                    message = Properties.Resources.MSG_INVALID_DATA;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Writes the current ORL value and applicability, both loss fail values, and the loss
        /// applicability flags into the stored threshold for previousWavelength.
        /// </summary>
        private void savePreviousWavelengthLinkLossData(string previousWavelength)
        {
            BasicThreshold basicThreshold = null;
            measurementInfoSettingsModel.Thresholds.TryGetValue(previousWavelength, out basicThreshold);
            if (basicThreshold != null)
            {
                updateSpanOrlApplicable(basicThreshold);
                basicThreshold.MinimumSpanLoss.Fail = measurementInfoSettingsModel.LinkLossMin.Value;
                basicThreshold.MaximumSpanLoss.Fail = measurementInfoSettingsModel.LinkLossMax.Value;
                checkThresholdsApplicable(basicThreshold);
            }
        }

        /// <summary>
        /// Does only the ORL update and the applicability flags; the two loss fail values are left
        /// untouched.
        /// </summary>
        private void savePreviousWavelengthData(string previousWavelength)
        {
            BasicThreshold basicThreshold = null;
            measurementInfoSettingsModel.Thresholds.TryGetValue(previousWavelength, out basicThreshold);
            if (basicThreshold != null)
            {
                updateSpanOrlApplicable(basicThreshold);
                checkThresholdsApplicable(basicThreshold);
            }
        }

        /// <summary>
        /// Turns the LinkLossActivated mode string into the two Applicable flags, for example
        /// CMB_ITEM_MAX_ONLY gives min=false and max=true.
        /// </summary>
        private void checkThresholdsApplicable(BasicThreshold threshold)
        {
            // Compares against resource strings, while LinkLossActivated_DataElementUpdated
            // compares against literal text, so both must hold the same wording for the flags and
            // the edit states to agree.
            if (measurementInfoSettingsModel.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MIN_MAX)
            {
                threshold.MinimumSpanLoss.Applicable = true;
                threshold.MaximumSpanLoss.Applicable = true;
            }
            else if (measurementInfoSettingsModel.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MAX_ONLY)
            {
                threshold.MinimumSpanLoss.Applicable = false;
                threshold.MaximumSpanLoss.Applicable = true;
            }
            else if (measurementInfoSettingsModel.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MIN_ONLY)
            {
                threshold.MinimumSpanLoss.Applicable = true;
                threshold.MaximumSpanLoss.Applicable = false;
            }
            else
            {
                // Any value other than the three named modes turns both loss checks off.
                threshold.MinimumSpanLoss.Applicable = false;
                threshold.MaximumSpanLoss.Applicable = false;
            }
        }

        /// <summary>
        /// Copies LinkOrl into SpanOrl.Fail even when ORL is deactivated, so the stored value is
        /// kept but not applied.
        /// </summary>
        private void updateSpanOrlApplicable(BasicThreshold threshold)
        {
            if (threshold.SpanOrl != null)
            {
                threshold.SpanOrl.Fail = measurementInfoSettingsModel.LinkOrl.Value;
                // Only the CMB_ITEM_MAX_ONLY mode turns the ORL check on; every other mode turns
                // it off.
                if (measurementInfoSettingsModel.LinkOrlActivated.Value == Properties.Resources.CMB_ITEM_MAX_ONLY)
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
        /// Only the name "LinkLengthThreshold" leads to a view refresh; any other name does
        /// nothing.
        /// </summary>
        private void updateFilterView(string name)
        {
            switch (name)
            {
                case "LinkLengthThreshold":
                    viewLinkThreshold.SetLinkLengthThreshold(measurementInfoSettingsModel.LinkLengthThreshold);
                    break;
                default:
                    break;
            }
        }

        void LinkLengthMax_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetLinkLengthMax(measurementInfoSettingsModel.LinkLengthMax);
        }

        void LinkLengthMin_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetLinkLengthMin(measurementInfoSettingsModel.LinkLengthMin);
        }

        void LinkLengthThreshold_DataElementUpdated(object sender, EventArgs e)
        {
            // A value that matches none of the four strings leaves both DataState values as they
            // are, but the view is still refreshed below.
            if (measurementInfoSettingsModel.LinkLengthThreshold.Value == "None")
            {
               measurementInfoSettingsModel.LinkLengthMin.DataState = EDataElementState.EDataElementStateReadonly;
               measurementInfoSettingsModel.LinkLengthMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (measurementInfoSettingsModel.LinkLengthThreshold.Value == "Min. only")
            {
                measurementInfoSettingsModel.LinkLengthMin.DataState = EDataElementState.EDataElementStateEditable;
                measurementInfoSettingsModel.LinkLengthMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (measurementInfoSettingsModel.LinkLengthThreshold.Value == "Max. only")
            {
                measurementInfoSettingsModel.LinkLengthMin.DataState = EDataElementState.EDataElementStateReadonly;
                measurementInfoSettingsModel.LinkLengthMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            else if (measurementInfoSettingsModel.LinkLengthThreshold.Value == "Min. and Max.")
            {
                measurementInfoSettingsModel.LinkLengthMin.DataState = EDataElementState.EDataElementStateEditable;
                measurementInfoSettingsModel.LinkLengthMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            // The view is refreshed with the mode element itself; the min and max elements reach
            // the view only through their own update handlers, if those are raised.
            updateFilterView(measurementInfoSettingsModel.LinkLengthThreshold.Name);
        }

        void LinkLossMax_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetMaxLinkLoss(measurementInfoSettingsModel.LinkLossMax);
        }

        void LinkLossMin_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetMinLinkLoss(measurementInfoSettingsModel.LinkLossMin);
        }

        /// <summary>
        /// Sets which loss fields are editable from the chosen mode, then pushes both loss fields
        /// and the mode to the view so the new edit states show at once.
        /// </summary>
        void LinkLossActivated_DataElementUpdated(object sender, EventArgs e)
        {
            // The sender is taken to be the LinkLossActivated element; with any other sender type
            // the cast gives null and the next line throws.
            FixedDataElement<string> fixedDataElement = sender as FixedDataElement<string>;
            if (fixedDataElement.Value == "None")
            {
                measurementInfoSettingsModel.LinkLossMin.DataState = EDataElementState.EDataElementStateReadonly;
                measurementInfoSettingsModel.LinkLossMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (fixedDataElement.Value == "Min. only")
            {
                measurementInfoSettingsModel.LinkLossMin.DataState = EDataElementState.EDataElementStateEditable;
                measurementInfoSettingsModel.LinkLossMax.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else if (fixedDataElement.Value == "Max. only")
            {
                measurementInfoSettingsModel.LinkLossMin.DataState = EDataElementState.EDataElementStateReadonly;
                measurementInfoSettingsModel.LinkLossMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            else
            {
                // This branch covers "Min. and Max." as well as any unexpected value, making both
                // fields editable.
                measurementInfoSettingsModel.LinkLossMin.DataState = EDataElementState.EDataElementStateEditable;
                measurementInfoSettingsModel.LinkLossMax.DataState = EDataElementState.EDataElementStateEditable;
            } 
            viewLinkThreshold.SetMinLinkLoss(measurementInfoSettingsModel.LinkLossMin);
            viewLinkThreshold.SetMaxLinkLoss(measurementInfoSettingsModel.LinkLossMax);
            viewLinkThreshold.SetLinkLossActivated(measurementInfoSettingsModel.LinkLossActivated);
        }

        void LinkOrl_DataElementUpdated(object sender, EventArgs e)
        {
            viewLinkThreshold.SetLinkOrl(measurementInfoSettingsModel.LinkOrl);
        }

        /// <summary>
        /// ORL is editable for any mode except "None"; the field and then the mode are pushed so
        /// the view shows the new state.
        /// </summary>
        void LinkOrlActivated_DataElementUpdated(object sender, EventArgs e)
        {
            FixedDataElement<string> fixedDataElement = sender as FixedDataElement<string>;
            if (fixedDataElement.Value == "None")
            {
                measurementInfoSettingsModel.LinkOrl.DataState = EDataElementState.EDataElementStateReadonly;
            }
            else
            {
                measurementInfoSettingsModel.LinkOrl.DataState = EDataElementState.EDataElementStateEditable; 
            }

            viewLinkThreshold.SetLinkOrl(measurementInfoSettingsModel.LinkOrl);
            viewLinkThreshold.SetLinkOrlActivated(measurementInfoSettingsModel.LinkOrlActivated);
        }

        /// <summary>
        /// Runs after validateWavelength has assigned the new value, so the fields are filled from
        /// the newly selected wavelength's threshold.
        /// </summary>
        void WavelengthsSupportedForLink_DataElementUpdated(object sender, EventArgs e)
        {
            FixedDataElement<string> fixedDataElement = sender as FixedDataElement<string>;
            getNextWavelengthData(fixedDataElement.Value);
            viewLinkThreshold.SetWavelength(measurementInfoSettingsModel.WavelengthsSupportedForLink);
        }

        #region IMvpPresenter Members
        /// <summary>
        /// Pushes every element once to the view in a fixed order, then locks the whole page as
        /// non-editable.
        /// </summary>
        public void ViewLoaded()
        {
            viewLinkThreshold.SetLinkLengthThreshold(measurementInfoSettingsModel.LinkLengthThreshold);
            viewLinkThreshold.SetLinkLengthMin(measurementInfoSettingsModel.LinkLengthMin);
            viewLinkThreshold.SetLinkLengthMax(measurementInfoSettingsModel.LinkLengthMax);

            viewLinkThreshold.SetLinkOrlActivated(measurementInfoSettingsModel.LinkOrlActivated);
            viewLinkThreshold.SetLinkOrl(measurementInfoSettingsModel.LinkOrl);
            viewLinkThreshold.SetLinkLossActivated(measurementInfoSettingsModel.LinkLossActivated);
            viewLinkThreshold.SetMinLinkLoss(measurementInfoSettingsModel.LinkLossMin);
            viewLinkThreshold.SetMaxLinkLoss(measurementInfoSettingsModel.LinkLossMax);

            viewLinkThreshold.SetWavelength(measurementInfoSettingsModel.WavelengthsSupportedForLink);  
            // The page starts read-only, and this presenter never calls SetEditable(true) itself.
            viewLinkThreshold.SetEditable(false);

            registerEvents();
        }

        /// <summary>
        /// Detaches this presenter from the model, then drops its handlers and the wavelength
        /// validator.
        /// </summary>
        public void ViewUnloaded()
        {
            measurementInfoSettingsModel.UnRegisterMvpPresenter(this);
            unregisterEvents();
        }

        /// <summary>
        /// Always reports success; edits reach the thresholds through the validator rather than
        /// through Save.
        /// </summary>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Must be called before ViewLoaded, since every other method dereferences the model field.
        /// </summary>
        public void SetWorkContext(IWorkContext workContext)
        {
            measurementInfoSettingsModel = MeasurementInfoSettingsModel.GetInstance(workContext);
            measurementInfoSettingsModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// The getter returns the typed field, so it gives null when the view that was set is of a
        /// different type.
        /// </summary>
        public IMvpView MvpView
        {
            get
            {
                return viewLinkThreshold;
            }
            set
            {
                viewLinkThreshold = value as IMvpViewMeasurementInfoSettingsLinkThreshold;
            }
        }

        public void SetFocus()
        {

        }

        /// <summary>
        /// Always true, so this page never blocks closing or saving.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
        #endregion

        #region IMvpPresenterMeasurementUnitType Members

        /// <summary>
        /// Passes the model's CurrentUnit through unchanged.
        /// </summary>
        public Kernos.Unit GetCurrentUnit()
        {
            return measurementInfoSettingsModel.CurrentUnit;
        }

        #endregion
    }
}
