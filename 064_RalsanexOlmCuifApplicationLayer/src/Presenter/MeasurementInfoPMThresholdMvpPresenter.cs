/*
 * Presents the power-meter threshold page: a wavelength list with minimum and maximum power values
 * taken from the model's per-wavelength PM thresholds. SetWorkContext gets the shared settings
 * model and must come before ViewLoaded. ViewLoaded subscribes first and then pushes the list and
 * values to a read-only view. Choosing a wavelength runs validateWavelength, which sets the list
 * value and copies that wavelength's fail limits into PowerMeterMin and PowerMeterMax, whose
 * update handlers then refresh the view.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class MeasurementInfoPMThresholdMvpPresenter : IMvpPresenterMeasurementInfoPMThreshold
    {
        private IMvpViewMeasurementInfoPMThreshold viewPMThreshold;
        private MeasurementInfoSettingsModel measurementInfoSettingsModel;

        #region IMvpPresenter Members

        public IMvpView MvpView
        {
            get
            {
                return viewPMThreshold;
            }
            set
            {
                viewPMThreshold = value as IMvpViewMeasurementInfoPMThreshold;
            }
        }

        /// <summary>
        /// The model instance is shared per work context with the other settings presenters.
        /// </summary>
        public void SetWorkContext(IWorkContext workContext)
        {
            measurementInfoSettingsModel = MeasurementInfoSettingsModel.GetInstance(workContext);
            measurementInfoSettingsModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// Unlike the link-threshold presenter, this one subscribes before the initial push, so
        /// model updates raised during the push also reach the view.
        /// </summary>
        public void ViewLoaded()
        {
            registerEvents();
            viewPMThreshold.SetEditable(false);
            viewPMThreshold.SetWavelength(measurementInfoSettingsModel.SupportedWavelengthList);
            viewPMThreshold.SetPowerMeterMinMax(measurementInfoSettingsModel.PowerMeterMinMaxList);
            viewPMThreshold.SetMinPower(measurementInfoSettingsModel.PowerMeterMin);
            viewPMThreshold.SetMaxPower(measurementInfoSettingsModel.PowerMeterMax);
        }

        public void ViewUnloaded()
        {
            unregisterEvents();
            measurementInfoSettingsModel.UnRegisterMvpPresenter(this);
        }

        void unregisterEvents()
        {
            // The ValidateAndSaveData hook set in registerEvents is cleared here if it is still ours.
            if (measurementInfoSettingsModel.SupportedWavelengthList.ValidateAndSaveData == new ValidateAndSaveData<string>(validateWavelength))
            {
                measurementInfoSettingsModel.SupportedWavelengthList.ValidateAndSaveData = null;
            }
            measurementInfoSettingsModel.SupportedWavelengthList.DataElementUpdated -= new EventHandler(SupportedWavelengthList_DataElementUpdated);
            measurementInfoSettingsModel.PowerMeterMin.DataElementUpdated -= new EventHandler(PowerMeterMin_DataElementUpdated);
            measurementInfoSettingsModel.PowerMeterMax.DataElementUpdated -= new EventHandler(PowerMeterMax_DataElementUpdated);
        }

        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            return true;
        }

        public void SetFocus()
        {

        }

        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Sends the given list straight to the view without storing it in the model.
        /// </summary>
        public void SetPowerMeterWavelengths(FixedDataElement<string> wavelengthList)
        {
            viewPMThreshold.SetWavelength(wavelengthList);
        }

        #endregion

        void registerEvents()
        {
            measurementInfoSettingsModel.SupportedWavelengthList.DataElementUpdated += new EventHandler(SupportedWavelengthList_DataElementUpdated);
            measurementInfoSettingsModel.SupportedWavelengthList.ValidateAndSaveData = new ValidateAndSaveData<string>(validateWavelength);
            measurementInfoSettingsModel.PowerMeterMin.DataElementUpdated += new EventHandler(PowerMeterMin_DataElementUpdated);
            measurementInfoSettingsModel.PowerMeterMax.DataElementUpdated += new EventHandler(PowerMeterMax_DataElementUpdated);
        }

        /// <summary>
        /// Used as the validator for SupportedWavelengthList; it accepts only values that are keys
        /// of OptionsWithKeyValue and returns false with a message otherwise, or false with no
        /// message when the sender or data is null.
        /// </summary>
        private bool validateWavelength(object sender, object data, out string message)
        {
            bool isValid = false;
            message = null;
            FixedDataElement<string> fixedDataElement = sender as FixedDataElement<string>;
            string outValue = string.Empty;
            if (data != null && fixedDataElement != null)
            {
                // The lookup uses the string form of data, so a non-string value is converted
                // before it is matched against the keys.
                if (fixedDataElement.OptionsWithKeyValue.ContainsKey(Convert.ToString(data)))
                {
                    isValid = true;
                    // The loop finds the key that equals the converted data and assigns it as the
                    // value; since ContainsKey has already succeeded, a match is found.
                    foreach (string keys in fixedDataElement.OptionsWithKeyValue.Keys)
                    {
                        if (keys == Convert.ToString(data))
                        {
                            outValue = keys;
                            fixedDataElement.Value = outValue;
                            break;
                        }
                    }
                    // The limits are loaded after the value has been set, so the list and the
                    // power fields change together.
                    updatePowerMeterMeasures(outValue);
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Trims before the lookup, so a key such as "A " selects the PM threshold stored under
        /// "A".
        /// </summary>
        private void updatePowerMeterMeasures(string wavelength)
        {
            // With no PM thresholds, or no entry for the wavelength, the power fields keep their
            // previous values.
            if (measurementInfoSettingsModel.PMThresholds != null && measurementInfoSettingsModel.PMThresholds.ContainsKey(wavelength.Trim()))
            {
                BasicPMThreshold basicPMThreshold = measurementInfoSettingsModel.PMThresholds[wavelength.Trim()] as BasicPMThreshold;
                setPowerValues(basicPMThreshold);
            }
        }

        /// <summary>
        /// Copies only the fail limits of the minimum and maximum power into the model fields.
        /// </summary>
        private void setPowerValues(BasicPMThreshold basicPMThreshold)
        {
            measurementInfoSettingsModel.PowerMeterMin.Value = basicPMThreshold.MinimumPower.Fail;
            measurementInfoSettingsModel.PowerMeterMax.Value = basicPMThreshold.MaximumPower.Fail;
        }

        /// <summary>
        /// Refreshes the whole list element, so the view shows the new selected value along with
        /// the options.
        /// </summary>
        void SupportedWavelengthList_DataElementUpdated(object sender, EventArgs e)
        {
            viewPMThreshold.SetWavelength(measurementInfoSettingsModel.SupportedWavelengthList);
        }

        void PowerMeterMin_DataElementUpdated(object sender, EventArgs e)
        {
            viewPMThreshold.SetMinPower(measurementInfoSettingsModel.PowerMeterMin);
        }

        void PowerMeterMax_DataElementUpdated(object sender, EventArgs e)
        {
            viewPMThreshold.SetMaxPower(measurementInfoSettingsModel.PowerMeterMax);
        }
    }
}
