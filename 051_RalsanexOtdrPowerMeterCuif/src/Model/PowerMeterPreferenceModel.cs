#region UsingDirectives

using System;
using System.Collections.Generic;

using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;
using Ralsanex.Otdr.PowerMeter.Cuif.Services;

#endregion UsingDirectives

namespace Ralsanex.Otdr.PowerMeter.Cuif.Model
{
    /// <summary>
    /// Power Meter Preference model that stores the data element for the view.
    /// </summary>
    public class PowerMeterPreferenceModel : IMvpModel
    {
        #region Fields
        /// <summary>
        /// The list keeps one entry per presenter, and the shared instance is dropped only when the
        /// last one unregisters.
        /// </summary>
        private readonly List<IMvpPresenter> registeredMvpPresenters;
        /// <summary>
        /// Shared by every caller of GetInstance until the last presenter unregisters; then the
        /// next GetInstance builds a fresh model that rereads the stored setting.
        /// </summary>
        private static PowerMeterPreferenceModel instance;
        private VariableDataElement<bool> isModified;
        private bool showCWDMWavelengths;
        #endregion Fields

        /// <summary>
        /// Gets or sets the IsModified Data element which is a boolean value.
        /// </summary>
        public VariableDataElement<bool> IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                isModified = value;
            }
        }

        /// <summary>
        /// Gets or sets The ShowCWDMWavelengths value.
        /// </summary>
        public bool ShowCWDMWavelengths
        {
            get
            {
                return showCWDMWavelengths;
            }
            set
            {
                showCWDMWavelengths = value;
            }
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PowerMeterPreferenceModel class.
        /// </summary>
        private PowerMeterPreferenceModel()
        {
            registeredMvpPresenters = new List<IMvpPresenter>();
            isModified = new VariableDataElement<bool>(false, false,
                EDataElementState.EDataElementStateEditable, false, false);
            // Read once here, so a value saved elsewhere after construction is not seen until the
            // instance is rebuilt.
            setShowWavelengthsElement();
        }

        #endregion Constructors

        #region UserDefinedFunctions
        /// <summary>
        /// Initializes the Show CWDM Wavelengths Data element with the 
        /// Settings value.
        /// </summary>
        private void setShowWavelengthsElement()
        {
            showCWDMWavelengths = Properties.PowerMeter.Default.
                ShowCWDMWavelengths;
        }
        #endregion UserDefinedFunctions

        #region SingletonInstance

        /// <summary>
        /// Returns the existing instance of the power meter preference model 
        /// or creates a new instance and returns it.
        /// </summary>
        /// <returns>
        /// Returns PowerMeterPreferenceModel.
        /// </returns>
        public static PowerMeterPreferenceModel GetInstance()
        {
            // The null check and assignment are not locked, so two threads calling this at once
            // could each build a model.
            if (instance == null)
            {
                instance = new PowerMeterPreferenceModel();
            }
            return instance;
        }

        #endregion SingletonInstance

        #region SaveOperation

        /// <summary>
        /// Raised for when no presenter is available to save its data element for Save and OK operation.
        /// </summary>
        /// <returns>
        /// Returns a boolean value.
        /// </returns>
        public bool SaveModel()
        {
            return true;
        }

        /// <summary>
        /// Save the the model.
        /// </summary>
        /// <param name="mvpPresenter">
        /// refers to the presenter object.
        /// </param>
        /// <returns>
        /// Returns a boolean value.
        /// </returns>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            bool result = false;
            try
            {
                // The stored setting is written before Save, so Save persists whatever the view
                // last set on ShowCWDMWavelengths.
                Properties.PowerMeter.Default.ShowCWDMWavelengths =
                    showCWDMWavelengths;
                Properties.PowerMeter.Default.Save();
                result = true;
                // IsModified is raised only after Save returns without throwing; a failed save
                // leaves it unchanged and returns false.
                isModified.Value=true;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        #endregion SaveOperation

        #region mvpPresenter

        /// <summary>
        /// Register the mvp presenter with the model.
        /// </summary>
        /// <param name="mvpPresenter"> refers to mvp presenter object</param>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Registering the same presenter twice keeps one entry, so a single unregister is
            // enough to release it.
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        /// <summary>
        /// UnRegister the mvp presenter with the model.
        /// </summary>
        /// <param name="mvpPresenter"> refers to mvp presenter object</param>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            registeredMvpPresenters.Remove(mvpPresenter);
            if (registeredMvpPresenters.Count == 0)
            {
                // Clearing the instance here means the next GetInstance reloads from the stored
                // settings.
                instance = null;
            }
        }
        #endregion mvppresenter
    }
}
