/*
 * Connects a general-preferences view to the PreferenceModel obtained for a work context, so
 * SetWorkContext must run before any other member, since they all use preferenceModel. ViewLoaded
 * pushes the six current preference values to the view and then subscribes to model updates. When
 * the view submits a value, the model element calls one of the ValidateAndSaveData delegates set
 * here. Those delegates write the value and mostly raise IsDirty, whose update toggles the view's
 * Apply button. Save hands persistence to the model and turns any exception into a user message.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using System.Windows.Forms;
using System.IO;
using static Ralsanex.Olm.Cuif.ApplicationLayer.Constants;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class GeneralMvpPresenter : IMvpPresenterGeneral
    {
        public const string FILE_REG_EXPRN = @"^/<!>$";
        #region Private member variables
        /// <summary>
        /// The view is set through MvpView and is used without null checks by every handler and
        /// loader below.
        /// </summary>
        IMvpViewGeneral viewGeneral;
        PreferenceModel preferenceModel;
        IWorkContext workContext;
        /// <summary>
        /// Name of the element that last failed a directory check; SetFocus sends it to the view,
        /// and it stays null until a check fails.
        /// </summary>
        string dataElementName;

        #endregion

        /// <summary>
        /// Passing true subscribes the update handlers and assigns the validation delegates;
        /// passing false removes only the event subscriptions. Calls must alternate, because
        /// subscribing twice makes each handler run twice per update.
        /// </summary>
        private void registerEvents(bool register)
        {
            if (register)
            {
                preferenceModel.DistanceUnit.DataElementUpdated += DistanceUnit_DataElementUpdated;
                // The delegate is assigned rather than added, so it replaces any validator already
                // set on the element.
                preferenceModel.DistanceUnit.ValidateAndSaveData = validateDistanceUnit;

                preferenceModel.FileSavePath.DataElementUpdated+=FileSavePath_DataElementUpdated;
                preferenceModel.FileSavePath.ValidateAndSaveData=validateFileSavePath;

                preferenceModel.EnableFileFunctionality.DataElementUpdated += EnableFileFunctionality_DataElementUpdated;
                preferenceModel.EnableExportSOR.DataElementUpdated += EnableExportSOR_DataElementUpdated;
                preferenceModel.EnableReportSaving.DataElementUpdated += EnableReportSaving_DataElementUpdated;
                preferenceModel.EnableSoundNotifications.DataElementUpdated += EnableSoundNotifications_DataElementUpdated;

                preferenceModel.EnableFileFunctionality.ValidateAndSaveData = validateEnableFile;
                preferenceModel.EnableExportSOR.ValidateAndSaveData = validateEnableExportSOR;
                preferenceModel.EnableReportSaving.ValidateAndSaveData = validateEnableReportSaving;
                preferenceModel.EnableSoundNotifications.ValidateAndSaveData = validateSoundNotifications;

                // IsDirty drives only the enabled state of the view's Apply command.
                preferenceModel.IsDirty.DataElementUpdated += IsDirty_DataElementUpdated;
            }
            else
            {
                preferenceModel.DistanceUnit.DataElementUpdated -= DistanceUnit_DataElementUpdated;
                preferenceModel.FileSavePath.DataElementUpdated -= FileSavePath_DataElementUpdated;
                preferenceModel.EnableFileFunctionality.DataElementUpdated -= EnableFileFunctionality_DataElementUpdated;
                preferenceModel.EnableExportSOR.DataElementUpdated -= EnableExportSOR_DataElementUpdated;
                preferenceModel.EnableReportSaving.DataElementUpdated -= EnableReportSaving_DataElementUpdated;
                preferenceModel.EnableSoundNotifications.DataElementUpdated -= EnableSoundNotifications_DataElementUpdated;
                preferenceModel.IsDirty.DataElementUpdated -= IsDirty_DataElementUpdated;
            }
        }

        private void IsDirty_DataElementUpdated(object sender, EventArgs e)
        {
            // Apply is enabled exactly while IsDirty holds true.
            viewGeneral.SetEnableStateOfApply(preferenceModel.IsDirty.Value);
        }

        private void EnableFileFunctionality_DataElementUpdated(object sender, EventArgs e)
        {
            viewGeneral.SetFileFunctionality(preferenceModel.EnableFileFunctionality);
        }

        private void EnableReportSaving_DataElementUpdated(object sender, EventArgs e)
        {
            viewGeneral.SetReportSaving(preferenceModel.EnableReportSaving);
        }

        private void EnableSoundNotifications_DataElementUpdated(object sender, EventArgs e)
        {
            viewGeneral.SetSoundNotifications(preferenceModel.EnableSoundNotifications);
        }

        private void FileSavePath_DataElementUpdated(object sender, EventArgs e)
        {
            viewGeneral.SetFileSavePath(preferenceModel.FileSavePath);
        }

        private void DistanceUnit_DataElementUpdated(object sender, EventArgs e)
        {
            viewGeneral.SetDistanceUnit(preferenceModel.DistanceUnit);
        }

        /// <summary>
        /// Gives the view its initial state. It uses the same setters as the update handlers and
        /// runs before subscription, so the view is filled even if no update ever fires.
        /// </summary>
        private void loadPreferenceGeneral()
        {
            viewGeneral.SetDistanceUnit(preferenceModel.DistanceUnit);
            viewGeneral.SetFileSavePath(preferenceModel.FileSavePath);
            viewGeneral.SetFileFunctionality(preferenceModel.EnableFileFunctionality);
            viewGeneral.SetExportSOR(preferenceModel.EnableExportSOR);
            viewGeneral.SetReportSaving(preferenceModel.EnableReportSaving);
            viewGeneral.SetSoundNotifications(preferenceModel.EnableSoundNotifications);
        }

        /// <summary>
        /// The data must be a boxed bool, because null or another type throws on the cast. IsDirty
        /// is raised on every call, even when the value is unchanged. If the sender is not a
        /// VariableDataElement&lt;bool&gt;, nothing is written, yet true is still returned.
        /// </summary>
        private bool validateEnableFile(object sender, object data, out string message)
        {
            VariableDataElement<bool> enableFile = sender as VariableDataElement<bool>;
            var isEnableFile = (bool)data;

            var validated = true;
            message = string.Empty;
            
            if (enableFile != null)
            {
                validated = true;                            
                enableFile.Value = isEnableFile;
                preferenceModel.IsDirty.Value = true;       
            }
            return validated;
        }

        /// <summary>
        /// Follows the same pattern as validateEnableFile: a bool cast, a write, IsDirty raised and
        /// always a true result.
        /// </summary>
        private bool validateEnableReportSaving(object sender, object data, out string message)
        {
            VariableDataElement<bool> saveReports = sender as VariableDataElement<bool>;
            var isEnableReportSaving = (bool)data;

            var validated = true;
            message = string.Empty;
           
            if (saveReports != null)
            {
                validated = true;              
                saveReports.Value = isEnableReportSaving;
                preferenceModel.IsDirty.Value = true;
            }
            return validated;
        }

        /// <summary>
        /// Follows the same pattern for the sound-notification flag.
        /// </summary>
        private bool validateSoundNotifications(object sender, object data, out string message)
        {
            VariableDataElement<bool> soundNotification = sender as VariableDataElement<bool>;
            var isSoundNotification = (bool)data;

            var validated = true;
            message = string.Empty;
             
            if (soundNotification != null)
            {
                validated = true;             
                soundNotification.Value = isSoundNotification;
                preferenceModel.IsDirty.Value = true;
            }
            return validated;
        }

        
        #region Private validation methos
      
        /// <summary>
        /// Stores the path without checking that it exists and without raising IsDirty; existence
        /// is checked later by ValidateDirectoryPath. If the data is null or the sender has the
        /// wrong type, the call does nothing and still returns true.
        /// </summary>
        private bool validateFileSavePath(object sender, object data, out string message)
        {
            VariableDataElement<string> fileSavePath = sender as VariableDataElement<string>;
            var filePathValue = data as string;            

            var validated = true;
            message = string.Empty;
                            
            if (filePathValue != null && fileSavePath != null)
            {
                fileSavePath.Value = filePathValue;                
            }
            return validated;
        }

        /// <summary>
        /// Finds the unit whose option value has the same text as the submitted data, ignoring
        /// case. For example, data "KM" matches an option value "Km", because both become "KM".
        /// IsDirty is raised only when the matched unit differs from the current one. If nothing
        /// matches, the value stays unchanged and true is still returned.
        /// </summary>
        private bool validateDistanceUnit(object sender, object data, out string message)
        {
            var distance = sender as FixedDataElement<Unit>;
            string dataValue = data.ToString();

            var validated = true;
            message = string.Empty;

            if (distance != null)
            {
                validated = true;
                foreach (Unit unitOption in distance.OptionsWithKeyValue.Keys)
                {
                    object unitValue;
                    // The key comes from Keys, so the lookup always finds an entry and unitValue
                    // is set.
                    distance.OptionsWithKeyValue.TryGetValue(unitOption, out unitValue);                   
                    if (dataValue.ToUpper() == unitValue.ToString().ToUpper())
                    {
                        if (distance.Value != unitOption)
                        {
                            preferenceModel.IsDirty.Value = true;
                        }
                        distance.Value = unitOption;
                        // The first matching option wins.
                        break;
                    }
                }
            }

            return validated;
        }

        #endregion
       
        #region IMvpPresenter implementations

        /// <summary>
        /// The order is register, fill the view, then subscribe, so the initial fill does not go
        /// through the update handlers.
        /// </summary>
        public  void ViewLoaded()
        {
            preferenceModel.RegisterMvpPresenter(this);
            loadPreferenceGeneral();
            registerEvents(true);
        }

        public void ViewUnloaded()
        {
            // Undoes ViewLoaded in reverse order.
            registerEvents(false);
            preferenceModel.UnRegisterMvpPresenter(this);
        }
      
        /// <summary>
        /// dialogResult is always OK. The return value alone reports failure: when SaveModel
        /// throws, the result is false with MSG_ERROR_WHILE_SAVING, and the exception itself is
        /// discarded.
        /// </summary>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;

            var saved = false;
            try
            {
                preferenceModel.SaveModel(this);
                saved=true;
            }
            catch
            {
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING;
            }
           
            return saved;
        }
        #endregion

        #region IMvpPresenterGeneral implementations

        public void SetWorkContext(IWorkContext workContext)
        {
            this.workContext = workContext;
            preferenceModel = PreferenceModel.GetInstance(this.workContext);            
            preferenceModel.RegisterMvpPresenter(this);
        }

        public IMvpView MvpView
        {
            get
            {
                return viewGeneral;
            }
            set
            {
                // The 'as' cast leaves viewGeneral null when the value is not an IMvpViewGeneral,
                // and later view calls then throw.
                viewGeneral = value as IMvpViewGeneral;
            }
        }

        public void SetFocus()
        {
            // Focuses the element named by the last failed directory check; a later successful
            // check does not clear that name.
            viewGeneral.SetFocusToElement(dataElementName);
        }

        /// <summary>
        /// Always succeeds; path checking is done separately by the ValidateDirectoryPath
        /// overloads.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Checks the given path rather than the stored one. A missing directory gives false,
        /// MSG_INVALID_PATH, and FileSavePath as the focus target. Directory.Exists also returns
        /// false for null or empty paths.
        /// </summary>
        public bool ValidateDirectoryPath(out string message, string directoryPath)
        {
            var validated = true;
            message = string.Empty;

            if (!Directory.Exists(directoryPath))
            {
                validated = false;
                message = Properties.Resources.MSG_INVALID_PATH;
                dataElementName = preferenceModel.FileSavePath.Name;
            }
            return validated;
        }

        /// <summary>
        /// Lets callers set or clear the dirty flag directly, which also updates the Apply state
        /// through the IsDirty handler.
        /// </summary>
        public void IsDirty(bool isDirty)
        {
            preferenceModel.IsDirty.Value = isDirty;
        }

        /// <summary>
        /// Assigns Value directly, so the ValidateAndSaveData delegates do not run; IsDirty is
        /// therefore set explicitly at the end.
        /// </summary>
        public void RestoreDefaults()
        {
            preferenceModel.DistanceUnit.Value = preferenceModel.DistanceUnit.DefaultValue;
            preferenceModel.FileSavePath.Value = preferenceModel.FileSavePath.DefaultValue;
            preferenceModel.EnableFileFunctionality.Value = preferenceModel.EnableFileFunctionality.DefaultValue;
            preferenceModel.EnableExportSOR.Value = preferenceModel.EnableExportSOR.DefaultValue;
            preferenceModel.EnableReportSaving.Value = preferenceModel.EnableReportSaving.DefaultValue;
            preferenceModel.EnableSoundNotifications.Value = preferenceModel.EnableSoundNotifications.DefaultValue;
            preferenceModel.IsDirty.Value = true;
        }


        /// <summary>
        /// Checks the stored path only while file functionality is enabled, so with it disabled the
        /// result is true even for a missing directory.
        /// </summary>
        public bool ValidateDirectoryPath(out string message)
        {
            var validated = true;
            message = string.Empty;

            if(preferenceModel.EnableFileFunctionality.Value && !Directory.Exists(preferenceModel.FileSavePath.Value))
            {
                validated = false;
                message = Properties.Resources.MSG_INVALID_PATH;
                dataElementName = preferenceModel.FileSavePath.Name;
            }
            return validated;
        }
        #endregion

        /// <summary>
        /// Uses the same bool pattern as the other flags, raising IsDirty whenever the sender is a
        /// VariableDataElement&lt;bool&gt;.
        /// </summary>
        private bool validateEnableExportSOR(object sender, object data, out string message)
        {
            VariableDataElement<bool> enableExportSOR = sender as VariableDataElement<bool>;
            var isEnableExportSOR = (bool)data;

            var validated = true;
            message = string.Empty;
            
            if (enableExportSOR != null)
            {
                validated = true;              
                enableExportSOR.Value = isEnableExportSOR;
                preferenceModel.IsDirty.Value = true;
            }
            return validated;
        }

        private void EnableExportSOR_DataElementUpdated(object sender, EventArgs e)
        {
            viewGeneral.SetExportSOR(preferenceModel.EnableExportSOR);
        }
    }
}
