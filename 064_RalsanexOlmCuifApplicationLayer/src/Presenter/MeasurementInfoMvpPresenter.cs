/*
 * Shows the current measurement details and controls whether the settings controls are enabled, by
 * reacting to three elements of the shared identification model. SetWorkContext stores the context
 * and gets the model; ViewLoaded registers the presenter again, subscribes, and pushes the current
 * details and button state to the view. When the details change during an acquisition, the
 * settings stay disabled whatever the button state says.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class MeasurementInfoMvpPresenter : IMvpPresenterMeasurementInfo
    {
        private IMvpViewMeasurementInfo viewMeasurementInfo;
        private MeasurementInfoIdentificationModel measurementInfoModel;
        /// <summary>
        /// Kept so the update handler can look up the instrument manager service when an update
        /// arrives.
        /// </summary>
        private IWorkContext workContext;

        private void registerEvents()
        {
            measurementInfoModel.MeasurementInfo.DataElementUpdated += new EventHandler(MeasurementInfo_DataElementUpdated);
            measurementInfoModel.ClearOlmMeasure.DataElementUpdated += new EventHandler(ClearOlmMeasure_DataElementUpdated);
            measurementInfoModel.ButtonState.DataElementUpdated += new EventHandler(ButtonState_DataElementUpdated);
        }

        /// <summary>
        /// Enables or disables the settings directly from the model's ButtonState value.
        /// </summary>
        void ButtonState_DataElementUpdated(object sender, EventArgs e)
        {
            viewMeasurementInfo.setSettingsEnabled(measurementInfoModel.ButtonState.Value);
        }

        void ClearOlmMeasure_DataElementUpdated(object sender, EventArgs e)
        {
            viewMeasurementInfo.ClearView();
        }

        /// <summary>
        /// Refreshes the details first and then disables the settings if an acquisition is running,
        /// overriding the enabled state that ButtonState gave.
        /// </summary>
        void MeasurementInfo_DataElementUpdated(object sender, EventArgs e)
        {
            viewMeasurementInfo.SetMeasurementInfoDetails(measurementInfoModel.MeasurementInfo);
            // Assumes the service container holds an IInstrumentManager; a missing service would
            // make this call fail.
            if (workContext.Services.GetService<IInstrumentManager>().IsAcquisitionInProgress)
            {
                viewMeasurementInfo.setSettingsEnabled(false);
            }   
        }

        private void loadMeasurementInfo()
        {
            viewMeasurementInfo.SetMeasurementInfoDetails(measurementInfoModel.MeasurementInfo);
        }

        #region IMvpPresenter Members
        /// <summary>
        /// Subscribes before the first push, so any update raised during loading already reaches
        /// the handlers.
        /// </summary>
        public void ViewLoaded()
        {
            measurementInfoModel.RegisterMvpPresenter(this);
            registerEvents();
            loadMeasurementInfo();
            viewMeasurementInfo.setSettingsEnabled(measurementInfoModel.ButtonState.Value);
        }

        /// <summary>
        /// Drops the handlers before unregistering, the reverse of the order used in ViewLoaded.
        /// </summary>
        public void ViewUnloaded()
        {
            unregisterEvents();
            measurementInfoModel.UnRegisterMvpPresenter(this);
        }

        private void unregisterEvents()
        {
            measurementInfoModel.MeasurementInfo.DataElementUpdated -= new EventHandler(MeasurementInfo_DataElementUpdated);
            measurementInfoModel.ClearOlmMeasure.DataElementUpdated -= new EventHandler(ClearOlmMeasure_DataElementUpdated);
            measurementInfoModel.ButtonState.DataElementUpdated -= new EventHandler(ButtonState_DataElementUpdated);
        }

        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Also registers the presenter with the model, so registration happens here and again in
        /// ViewLoaded.
        /// </summary>
        public void SetWorkContext(IWorkContext workContext)
        {
            this.workContext = workContext;
            measurementInfoModel = MeasurementInfoIdentificationModel.GetInstance(workContext);
            measurementInfoModel.RegisterMvpPresenter(this);
        }

        public IMvpView MvpView
        {
            get
            {
                return viewMeasurementInfo;
            }
            set
            {
                viewMeasurementInfo = value as IMvpViewMeasurementInfo;
            }
        }

        public void SetFocus()
        {

        }

        public bool Validate()
        {
            return true;
        }
        #endregion

        #region IMvpPresenterMeasurementInfo Members

        /// <summary>
        /// Read-only pass-throughs to the model's view-activation flags.
        /// </summary>
        public bool IsOLMMeasurementViewActivated
        {
            get { return measurementInfoModel.IsOLMMeasurementViewActivate; }
        }

        public bool IsPMMeasurementViewActivated
        {
            get { return measurementInfoModel.IsPMMeasuremementViewActivate; }
        }

        #endregion
    }
}
