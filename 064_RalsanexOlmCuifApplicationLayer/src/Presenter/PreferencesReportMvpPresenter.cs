using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    /// <summary>
    /// Presenter for the report preference page: shows whether the trace graphic goes into reports
    /// and keeps the Apply button in step with the shared dirty flag.
    /// </summary>
    internal class PreferencesReportMvpPresenter : IMvpPresenterReport
    {
        #region Data elements

        /// <summary>
        /// PreferenceReportMvpPresenter View 
        /// </summary>
        private IMvpViewPreferencesReport viewReport;

        /// <summary>
        /// Preference report model
        /// </summary>
        private PreferenceModel preferenceModel;

        /// <summary>
        /// object of IWorkContext
        /// </summary>
        private IWorkContext workContext;

        #endregion
        public void RestoreDefaults()
        {
            // Marks the model dirty even when the graphic setting already equals its default.
            preferenceModel.EnableOtdrGraphic.Value = preferenceModel.EnableOtdrGraphic.DefaultValue;
            preferenceModel.IsDirty.Value = true;
        }

        public void IsDirty(bool isDirty)
        {
            preferenceModel.IsDirty.Value = isDirty;
        }

        /// <summary>
        /// View Data Loaded
        /// </summary>
        public void ViewLoaded()
        {
            // The presenter also registers in SetWorkContext, so it is registered again when the
            // view loads.
            preferenceModel.RegisterMvpPresenter(this);
            loadPreferenceReport();
            registerEvents(true);
        } 
        /// <summary>
        /// Views Data Unloaded
        /// </summary>
        public void ViewUnloaded()
        {
            registerEvents(false);
            preferenceModel.UnRegisterMvpPresenter(this);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="message"></param>
        /// <param name="dialogResult"></param>
        /// <returns></returns>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            bool returnValue = false; 
            try
            {
                preferenceModel.SaveModel(this);
                returnValue = true; 
            }
            catch
            {
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING;
            }
            return returnValue ; 
        }

        /// <summary>
        /// Set work context
        /// </summary>
        /// <param name="workContext"></param>
        public void SetWorkContext(IWorkContext workContext)
        {
            this.workContext = workContext;  
            preferenceModel = PreferenceModel.GetInstance(this.workContext);
            preferenceModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// Mvp view information
        /// </summary>
        public IMvpView MvpView
        {
            get { return viewReport; }
            set { viewReport = value as IMvpViewPreferencesReport; }
        }

        /// <summary>
        /// Set Focus
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// Validate Preference Report
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Load report
        /// </summary> 
        private void loadPreferenceReport()
        {
            viewReport.SetOTDRGraphic(preferenceModel.EnableOtdrGraphic);
        }

        /// <summary>
        /// Register events
        /// </summary>
        /// <param name="register"></param>
        private void registerEvents(bool register)
        {
            if (register)
            {
                preferenceModel.EnableOtdrGraphic.DataElementUpdated += new EventHandler(EnableOtdrGraphic_DataElementUpdated);
                // The validator is assigned rather than added, so it replaces any other;
                // unregistering below clears it.
                preferenceModel.EnableOtdrGraphic.ValidateAndSaveData = new ValidateAndSaveData<bool>(validateEnableOtdrGraphic);
                preferenceModel.IsDirty.DataElementUpdated += new EventHandler(IsDirty_DataElementUpdated);
            }
            else
            {
                preferenceModel.EnableOtdrGraphic.DataElementUpdated -= new EventHandler(EnableOtdrGraphic_DataElementUpdated);
                preferenceModel.EnableOtdrGraphic.ValidateAndSaveData = null;
                preferenceModel.IsDirty.DataElementUpdated -= new EventHandler(IsDirty_DataElementUpdated);
            }
        }

        /// <summary>
        /// Validate enable OTDR graphic
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="data"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        bool validateEnableOtdrGraphic(object Sender, object data, out string message)
        {
            VariableDataElement<bool> dataElement = Sender as VariableDataElement<bool>;
            // The unboxing cast throws if data is null or not a bool, before the sender is
            // checked.
            bool isOtdrGraphic = (bool)data;
            bool returnValue = true;
            message = string.Empty;

            if (dataElement != null)
            {
                returnValue = true;
                dataElement.Value = isOtdrGraphic;
                // Unlike the identification fields, every accepted value sets the dirty flag, even
                // one equal to the current value.
                preferenceModel.IsDirty.Value = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Event for enable OTDR graphic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnableOtdrGraphic_DataElementUpdated(object sender, EventArgs e)
        {
            viewReport.SetOTDRGraphic(preferenceModel.EnableOtdrGraphic);
        }

        /// <summary>
        /// Is Dirty data element updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void IsDirty_DataElementUpdated(object sender, EventArgs e)
        {
            viewReport.SetEnableStateOfApply(preferenceModel.IsDirty.Value);
        }
    }
}
