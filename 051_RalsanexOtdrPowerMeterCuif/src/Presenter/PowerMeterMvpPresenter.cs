/*
 * Connects the power meter model to its view and keeps them in step. SetWorkContext gets the model
 * and registers this presenter with it, and it must run before ViewLoaded, MeasureCount or the
 * threshold flags, which all use the model without a null check. ViewLoaded subscribes to the
 * model's data elements and pushes their current values to the view. Each update handler then
 * forwards one changed element. A wavelength choice is checked by a validator installed on the
 * wavelength list, and UpdateInstrumentAfterWavelengthSelection starts acquisition through
 * ServiceRepository. ViewUnloaded saves, unsubscribes and unregisters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.PowerMeter.Cuif.Model;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;
using Ralsanex.Otdr.PowerMeter.Cuif.View;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Otdr.PowerMeter.Cuif.Presenter
{
    /// <summary>
    /// Presenter for the power meter page; it holds no measurement data itself, only references to
    /// the view and the model, and reads every value from the model on demand.
    /// </summary>
    public class PowerMeterMvpPresenter : IMvpPresenterPowerMeter
    {
        #region Private Member (s)

        /// <summary>
        /// Assigned through MvpView; it stays null if the assigned view does not implement
        /// IMvpViewPowerMeter.
        /// </summary>
        private IMvpViewPowerMeter powerMeterView;
        /// <summary>
        /// Null until SetWorkContext runs; ViewUnloaded is the only member that tolerates that.
        /// </summary>
        private PowerMeterModel powerMeterModel;

        #endregion Private Member (s)

        #region Implementation of IMvpPresenter

        /// <summary>
        /// Gets/Sets  the MVP View attached to the presenter
        /// </summary>
        public IMvpView MvpView
        {
            get { return powerMeterView; }
            // The "as" cast turns a view of the wrong type into null rather than throwing, so the
            // failure shows up later as a NullReferenceException on the first view call.
            set { powerMeterView = value as IMvpViewPowerMeter; }
        }

        /// <summary>
        /// Nothing to save; always succeeds.
        /// </summary>
        /// <param name="message">output message.</param>
        /// <param name="dialogResult">DialogResult value.</param>
        /// <returns>return-type: bool</returns>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            // The page holds no editable settings of its own, so Save reports success with no
            // message; persisting happens in ViewUnloaded through SaveModel.
            dialogResult = DialogResult.OK;
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Allows to set focus on the main control
        /// </summary>
        public void SetFocus()
        {
            // Nothing to be done
        }

        /// <summary>
        /// Whenever the Work Context of the application changes, this method will be called
        /// </summary>
        /// <param name="workContext">Work Context</param>
        public void SetWorkContext(IWorkContext workContext)
        {
            // Registration also happens in ViewLoaded, because ViewUnloaded unregisters and a
            // later reload has to register again.
            powerMeterModel = PowerMeterModel.GetInstance();
            powerMeterModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// Allows to validate the data of the view
        /// </summary>
        /// <returns>true or false</returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Called by the Main Control when the view is loaded on screen
        /// </summary>
        public void ViewLoaded()
        {
            powerMeterModel.RegisterMvpPresenter(this);
            // Handlers are attached on every load and removed only in ViewUnloaded, so loads and
            // unloads must alternate; two loads in a row would attach each handler twice, because
            // += does not skip duplicates.
            registerEvents();
            // Runs before any Set call, so every value below is applied to the view afterwards.
            powerMeterView.InvalidataData();
            powerMeterView.SetIdentifier(powerMeterModel.Identifier);
            powerMeterView.SetWavelengthList(powerMeterModel.SupportedWavelengthsList);
            powerMeterView.SetFirstResultWavelength(powerMeterModel.FirstMeasureWavelength);
            powerMeterView.SetFirstResultPower(powerMeterModel.FirstMeasurePower);
            if (powerMeterModel.SupportedWavelengthsList.Value != Properties.Resources.NoWavelength)
            {
                powerMeterView.SetMaximumPowerThresholdForFirstMeasure(powerMeterModel.FirstMeasureMaximumPowerThreshold);
                powerMeterView.SetMinimumPowerThresholdForFirstMeasure(powerMeterModel.FirstMeasureMimimumPowerThreshold);

                powerMeterView.SetMaximumPowerThresholdForSecondMeasure(powerMeterModel.SecondMeasureMaximumPowerThreshold);
                powerMeterView.SetMinimumPowerThresholdForSecondMeasure(powerMeterModel.SecondMeasureMimimumPowerThreshold);
            }
            else
            {
                powerMeterModel.DisplayQuickPowerMeterSaveButton.DataState = EDataElementState.EDataElementStateInformation;
            }
            // The second result is set in both branches, unlike its thresholds.
            powerMeterView.SetSecondResultWavelength(powerMeterModel.SecondMeasureWavelength);
            powerMeterView.SetSecondResultPower(powerMeterModel.SecondMeasurePower);
            // The page refresh comes after all values are set, and the button and identifier
            // display states are applied last.
            powerMeterView.UpdatePowerMeterPageUI();
            powerMeterView.UpdateQuickPowerSaveButtonDisplay(powerMeterModel.DisplayQuickPowerMeterSaveButton);
            powerMeterView.UpdateIdentifierDisplay(powerMeterModel.DisplayIdentifierInformation);
        }

        /// <summary>
        /// Called by the Main Control when the view is unloaded from screen
        /// </summary>
        public void ViewUnloaded()
        {
            // A presenter unloaded without ever getting a work context has no model, so nothing is
            // saved or detached.
            if (powerMeterModel != null)
            {
                // Saving comes before detaching, while this presenter is still registered with the
                // model.
                powerMeterModel.SaveModel(this);
                unregisterEvents();

                powerMeterModel.UnRegisterMvpPresenter(this);
            }
        }

        /// <summary>
        /// Gets Power meter measure count .
        /// </summary>
        public int MeasureCount
        {
            get
            {
                // Throws NullReferenceException if read before SetWorkContext has set the model.
                return powerMeterModel.MeasureCount;
            }
        }

        /// <summary>
        /// This method will invoke when QPM module detects the power meter.
        /// </summary>
        /// <param name="wavelengths">wavelengths information.</param>
        public void SetPowerMeterWavelengths(FixedDataElement<string> wavelengths)
        {
            // The list goes straight to the view and is not stored in the model; a later
            // SupportedWavelengthsList update replaces it with the model's list.
            powerMeterView.SetWavelengthList(wavelengths);
        }

        /// <summary>
        /// Gest status indication showing whether minimum power threshold for first measure is applicable.
        /// </summary>
        public bool MinimumPowerThresholdForFirstMeasureApplicable
        {
            get
            {
                // The four applicability flags are read from the model and also gate the threshold
                // update handlers below.
                return powerMeterModel.IsMinimumPowerThresholdApplicableForFirstMeasure;
            }
        }

        /// <summary>
        /// Gest status indication showing whether maximum power threshold for first measure is applicable.
        /// </summary>
        public bool MaximumPowerThresholdForFirstMeasureApplicable
        {
            get
            {
                return powerMeterModel.IsMaximumPowerThresholdApplicableForFirstMeasure;
            }
        }

        /// <summary>
        /// Gest status indication showing whether minimum power threshold for second measure is applicable.
        /// </summary>
        public bool MinimumPowerThresholdForSecondMeasureApplicable
        {
            get
            {
                return powerMeterModel.IsMinimumPowerThresholdApplicableForSecondMeasure;
            }
        }

        /// <summary>
        /// Gest status indication showing whether maximum power threshold for second measure is applicable.
        /// </summary>
        public bool MaximumPowerThresholdForSecondMeasureApplicable
        {
            get
            {
                return powerMeterModel.IsMaximumPowerThresholdApplicableForSecondMeasure;
            }
        }

        /// <summary>
        /// Intimate the powermeter instrument to start measuring with selected wavelengths
        /// </summary>
        /// <param name="wavelength">User selected wavelenghts</param>
        public void UpdateInstrumentAfterWavelengthSelection(string wavelength)
        {
            try
            {
                // Turns the selection string into a list of wavelengths.
                List<string> wavelengths = HelperClass.GetWavelngths(wavelength);

                // The selection is stored even when the list is null or empty, but acquisition
                // starts and the view refreshes only for a non-empty list.
                ServiceRepository.PowermeterInstrumentInfo.SelectedWavelengths = wavelengths;
                if (wavelengths != null && wavelengths.Count > 0)
                {
                    ServiceRepository.PowermeterInstrumentManager.StartAcquisition(wavelengths);
                    powerMeterView.UpdatePowerMeterPageUI();
                    powerMeterView.UpdatePowerMeterStatus();
                }
            }
            catch (Exception exc)
            {
                // Any exception from parsing, acquisition or the view lands here. The error flag
                // is raised and the selection is reset to the NoWavelength text before the meter
                // is stopped, so the page no longer shows a wavelength that failed.
                ServiceRepository.PowerMeterErrorNotification = true;
                powerMeterModel.SupportedWavelengthsList.Value = Properties.Resources.NoWavelength;
                powerMeterView.StopPowerMeter();
                // Disposing the dialog in a using block releases it whichever button closes it.
                using (ThreadExceptionDialog dlg = new ThreadExceptionDialog(exc))
                {
                    // Only the dialog's Abort result asks the plug service to abort the
                    // application; any other result returns and leaves the meter stopped.
                    if (dlg.ShowDialog() == DialogResult.Abort)
                    {
                        ServiceRepository.Plugservice.NotifyApplicationAbort();
                    }
                }
            }
        }

        /// <summary>
        /// Get Power meter measurements to show in QuickPowerMeterResult view.
        /// </summary>
        /// <param name="wavelength">User selected wavelenghts</param>
        public void GetQuickSaveMeasurements(string wavelength)
        {
            // The presenter only passes the wavelength string on; results reach the view through
            // the model's updates.
            PlugOperations.GetPowerMeterQuickSaveMeasurements(wavelength);
        }
        #endregion

        #region Private Method (s)

        private void registerEvents()
        {
            // Assigned with =, so it replaces any earlier validator rather than adding one;
            // unregisterEvents leaves it in place.
            powerMeterModel.SupportedWavelengthsList.ValidateAndSaveData = new ValidateAndSaveData<string>(this.validateInputWavelength);
            powerMeterModel.Identifier.DataElementUpdated += new EventHandler(this.Identifier_DataElementUpdated);
            powerMeterModel.FirstMeasurePower.DataElementUpdated += new EventHandler(this.FirstMeasurePower_DataElementUpdated);
            powerMeterModel.FirstMeasureWavelength.DataElementUpdated += new EventHandler(this.FirstMeasureWavelength_DataElementUpdated);
            powerMeterModel.SecondMeasurePower.DataElementUpdated += new EventHandler(this.SecondMeasurePower_DataElementUpdated);
            powerMeterModel.SecondMeasureWavelength.DataElementUpdated += new EventHandler(this.SecondMeasureWavelength_DataElementUpdated);
            powerMeterModel.SupportedWavelengthsList.DataElementUpdated += new EventHandler(this.SupportedWavelengthsList_DataElementUpdated);
            powerMeterModel.FirstMeasureMimimumPowerThreshold.DataElementUpdated += new EventHandler(this.FirstMeasureMimimumPowerThreshold_DataElementUpdated);
            powerMeterModel.FirstMeasureMaximumPowerThreshold.DataElementUpdated += new EventHandler(this.FirstMeasureMaximumPowerThreshold_DataElementUpdated);
            powerMeterModel.SecondMeasureMimimumPowerThreshold.DataElementUpdated += new EventHandler(this.SecondMeasureMimimumPowerThreshold_DataElementUpdated);
            powerMeterModel.SecondMeasureMaximumPowerThreshold.DataElementUpdated += new EventHandler(this.SecondMeasureMaximumPowerThreshold_DataElementUpdated);
            powerMeterModel.DisplayQuickPowerMeterSaveButton.DataElementUpdated+= new EventHandler(this.DisplayQuickPowerMeterSaveButton_DataElementUpdated);
            powerMeterModel.DisplayIdentifierInformation.DataElementUpdated+= new EventHandler(this.DisplayIdentifierInformation_DataElementUpdated);
            // A method group; removal in unregisterEvents uses the same form and matches it.
            powerMeterModel.StopTimer.DataElementUpdated += StopTimer_DataElementUpdated;
        }
        private void StopTimer_DataElementUpdated(object sender, EventArgs e)
        {
            // Assumes the sender is a VariableDataElement<bool>; any other sender makes data null
            // and the Value read throws. True stops the view's timer and false starts it.
            VariableDataElement<bool> data = sender as VariableDataElement<bool>;
            if (data.Value)
            {
                powerMeterView.StopPowerMeterTimer();
            }
            else
            {
                powerMeterView.StartPowerMeterTimer();
            }
        }
        /// <summary>
        /// Validates the selected wavelength and stores it in the wavelength list
        /// </summary>
        /// <param name="sender">reference of sender</param>
        /// <param name="data">selected wavelength</param>
        /// <param name="message">any output messages.</param>
        /// <returns>true if input is valid</returns>
        private bool validateInputWavelength(object sender, object data, out string message)
        {
            // Returns false with a null message when the sender is not a FixedDataElement<string>
            // or the data is null. It returns false with MSG_INVALID_DATA when the text is not
            // among the option values; keys are not checked. For a listed value it sets the save
            // button state first: Information for the NoWavelength text, which also invalidates
            // the view, and Editable for anything else. Only then does it store the value and
            // return true.
            FixedDataElement<string> dataElement = sender as FixedDataElement<string>;
            bool isValid = false;
            message = null;
            if (data != null && dataElement != null)
            {
                if (dataElement.OptionsWithKeyValue.ContainsValue(data.ToString()))
                {
                    if (data.ToString() == Properties.Resources.NoWavelength)
                    {
                        powerMeterView.InvalidataData();
                        powerMeterModel.DisplayQuickPowerMeterSaveButton.DataState = EDataElementState.EDataElementStateInformation;
                    }
                    else
                    {
                        powerMeterModel.DisplayQuickPowerMeterSaveButton.DataState = EDataElementState.EDataElementStateEditable;
                    }
                    // The value is stored as its string form, the same text that ContainsValue
                    // checked.
                    dataElement.Value = data.ToString();
                    isValid = true;
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }
            }
            return isValid;
        }

        private void unregisterEvents()
        {
            // Each new delegate equals the one added in registerEvents, because delegates with the
            // same target and method compare equal; -= therefore removes the earlier handler.
            powerMeterModel.Identifier.DataElementUpdated -= new EventHandler(this.Identifier_DataElementUpdated);
            powerMeterModel.FirstMeasurePower.DataElementUpdated -= new EventHandler(this.FirstMeasurePower_DataElementUpdated);
            powerMeterModel.FirstMeasureWavelength.DataElementUpdated -= new EventHandler(this.FirstMeasureWavelength_DataElementUpdated);
            powerMeterModel.SecondMeasurePower.DataElementUpdated -= new EventHandler(this.SecondMeasurePower_DataElementUpdated);
            powerMeterModel.SecondMeasureWavelength.DataElementUpdated -= new EventHandler(this.SecondMeasureWavelength_DataElementUpdated);
            powerMeterModel.SupportedWavelengthsList.DataElementUpdated -= new EventHandler(this.SupportedWavelengthsList_DataElementUpdated);
            powerMeterModel.FirstMeasureMimimumPowerThreshold.DataElementUpdated -= new EventHandler(this.FirstMeasureMimimumPowerThreshold_DataElementUpdated);
            powerMeterModel.FirstMeasureMaximumPowerThreshold.DataElementUpdated -= new EventHandler(this.FirstMeasureMaximumPowerThreshold_DataElementUpdated);
            powerMeterModel.SecondMeasureMimimumPowerThreshold.DataElementUpdated -= new EventHandler(this.SecondMeasureMimimumPowerThreshold_DataElementUpdated);
            powerMeterModel.SecondMeasureMaximumPowerThreshold.DataElementUpdated -= new EventHandler(this.SecondMeasureMaximumPowerThreshold_DataElementUpdated);
            powerMeterModel.DisplayQuickPowerMeterSaveButton.DataElementUpdated -= new EventHandler(this.DisplayQuickPowerMeterSaveButton_DataElementUpdated);
            powerMeterModel.DisplayIdentifierInformation.DataElementUpdated -= new EventHandler(this.DisplayIdentifierInformation_DataElementUpdated);
            powerMeterModel.StopTimer.DataElementUpdated -= StopTimer_DataElementUpdated;
        }
        private void SecondMeasureMaximumPowerThreshold_DataElementUpdated(object sender, EventArgs e)
        {
            // The view gets the threshold only while the model says it applies; otherwise the
            // update is ignored and the view keeps its previous value.
            if (this.powerMeterModel.IsMaximumPowerThresholdApplicableForSecondMeasure)
            {
                powerMeterView.SetMaximumPowerThresholdForSecondMeasure(powerMeterModel.SecondMeasureMaximumPowerThreshold);
            }
        }

        private void SecondMeasureMimimumPowerThreshold_DataElementUpdated(object sender, EventArgs e)
        {
            // The same applicability gate as above, for the second measure's minimum.
            if (this.powerMeterModel.IsMinimumPowerThresholdApplicableForSecondMeasure)
            {
                powerMeterView.SetMinimumPowerThresholdForSecondMeasure(powerMeterModel.SecondMeasureMimimumPowerThreshold);
            }
        }

        private void FirstMeasureMaximumPowerThreshold_DataElementUpdated(object sender, EventArgs e)
        {
            // The same gate for the first measure's maximum.
            if (this.powerMeterModel.IsMaximumPowerThresholdApplicableForFirstMeasure)
            {
                powerMeterView.SetMaximumPowerThresholdForFirstMeasure(powerMeterModel.FirstMeasureMaximumPowerThreshold);
            }
        }

        private void FirstMeasureMimimumPowerThreshold_DataElementUpdated(object sender, EventArgs e)
        {
            // The same gate for the first measure's minimum.
            if (this.powerMeterModel.IsMinimumPowerThresholdApplicableForFirstMeasure)
            {
                powerMeterView.SetMinimumPowerThresholdForFirstMeasure(powerMeterModel.FirstMeasureMimimumPowerThreshold);
            }
        }

        private void SupportedWavelengthsList_DataElementUpdated(object sender, EventArgs e)
        {
            // The whole element is passed, so the view gets its options as well as its value.
            powerMeterView.SetWavelengthList(powerMeterModel.SupportedWavelengthsList);
        }

        private void SecondMeasureWavelength_DataElementUpdated(object sender, EventArgs e)
        {
            // Like the other result handlers, this ignores sender and reads the element from the
            // model again.
            powerMeterView.SetSecondResultWavelength(powerMeterModel.SecondMeasureWavelength);
        }

        private void SecondMeasurePower_DataElementUpdated(object sender, EventArgs e)
        {
            powerMeterView.SetSecondResultPower(powerMeterModel.SecondMeasurePower);
        }

        private void FirstMeasureWavelength_DataElementUpdated(object sender, EventArgs e)
        {
            powerMeterView.SetFirstResultWavelength(powerMeterModel.FirstMeasureWavelength);
        }

        private void FirstMeasurePower_DataElementUpdated(object sender, EventArgs e)
        {
            powerMeterView.SetFirstResultPower(powerMeterModel.FirstMeasurePower);
        }

        private void DisplayQuickPowerMeterSaveButton_DataElementUpdated(object sender, EventArgs e)
        {
            // Carries state changes such as those made in validateInputWavelength and ViewLoaded
            // to the button display.
            powerMeterView.UpdateQuickPowerSaveButtonDisplay(powerMeterModel.DisplayQuickPowerMeterSaveButton);
        }

        private void DisplayIdentifierInformation_DataElementUpdated(object sender, EventArgs e)
        {
            powerMeterView.UpdateIdentifierDisplay(powerMeterModel.DisplayIdentifierInformation);
        }
        private void Identifier_DataElementUpdated(object sender, EventArgs e)
        {
            // Reads the identifier from the model rather than from the sender.
            powerMeterView.SetIdentifier(powerMeterModel.Identifier);
        }
     #endregion Private Method (s)
     }
}
