using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.PowerMeter.Cuif.Model;
using Ralsanex.Otdr.PowerMeter.Cuif.View;

using Ralsanex.Olm.Cuif.MvpBase;

using System.Windows.Forms;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;

namespace Ralsanex.Otdr.PowerMeter.Cuif.Presenter
{
    /// <summary>
    /// Presenter for the power meter preferences page. It manages one option, whether CWDM
    /// wavelengths are shown.
    /// </summary>
    class PowerMeterPreferencePresenter : IMvpPresenterPowerMeterPreference
    {
        #region Priate Member (s)

        private IPowerMeterPreferenceView powermeterPreferenceView;
        private PowerMeterPreferenceModel powermeterPreferenceModel;

        #endregion Priate Member (s)

        #region Implementation of IMvpPresenterPowerMeterPreference
        /// <summary>
        /// Restore Default Values.
        /// </summary>
        public void RestoreDefaults()
        {
            // Resetting to the default sets both the model and the view to false, so the page and
            // the stored value agree before any save.
            this.powermeterPreferenceModel.ShowCWDMWavelengths = false;
            powermeterPreferenceView.ShowCWDMWavelengths(false);
        }

        /// <summary>
        /// ShowCWDMWavelengths
        /// </summary>
        public bool ShowCWDMWavelengths
        {
            get { return this.powermeterPreferenceModel.ShowCWDMWavelengths; }
            set { this.powermeterPreferenceModel.ShowCWDMWavelengths = value; }
        }
        #endregion
        #region Implementation of IMvpPresenter

        /// <summary>
        /// Gets/Sets the MVP View attached to the presenter
        /// </summary>
        public IMvpView MvpView
        {
            get { return powermeterPreferenceView; }
            // A view that does not implement IPowerMeterPreferenceView is stored as null.
            set { powermeterPreferenceView = value as IPowerMeterPreferenceView; }
        }

        /// <summary>
        /// Allows to save the data of the view
        /// </summary>
        /// <param name="message">message.</param>
        /// <param name="dialogResult">dialogResult.</param>
        /// <returns>true or false</returns>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            dialogResult = DialogResult.OK;
            message = string.Empty;
            // Starts as false, so an exception from SaveModel reports failure along with the error
            // message. The dialog result still stays OK.
            bool returns = false;
            try
            {
                returns = powermeterPreferenceModel.SaveModel(this);
            }
            catch
            {
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING;
            }
            return returns; 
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
            this.powermeterPreferenceModel = PowerMeterPreferenceModel.GetInstance();
            powermeterPreferenceModel.RegisterMvpPresenter(this);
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
            this.powermeterPreferenceModel.RegisterMvpPresenter(this);
            // The view is filled from the stored application settings, not from the model, so an
            // unsaved model change is not shown after a reload.
            powermeterPreferenceView.ShowCWDMWavelengths(Properties.PowerMeter.Default.ShowCWDMWavelengths);
        }

        /// <summary>
        /// Called by the Main Control when the view is unloaded from screen
        /// </summary>
        public void ViewUnloaded()
        {
            // There is no null guard here, unlike the main presenter, so this requires
            // SetWorkContext to have run.
            this.powermeterPreferenceModel.UnRegisterMvpPresenter(this);
        }

        #endregion

    }
}
