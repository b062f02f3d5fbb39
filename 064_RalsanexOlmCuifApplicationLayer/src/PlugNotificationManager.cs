/*
 * Bridges the power meter plug-in and the OLM application. The single shared instance comes from
 * CreateInstance. It pushes the preference-derived identifier and the display flags to the plug
 * whenever preferences change, and it answers the plug's quick-save event. A quick save first
 * settles unsaved OLM work through a Yes/No/Cancel prompt, then copies the plug's measurements
 * into MeasureModel, resets FileManager's open and saved flags and calls powerMeterQuickSave. That
 * method hooks FileManager.QuickSave so an OlmMeasurement is rebuilt from the first stored OLM
 * measure and the instrument's module data, then lets FileManager perform the save.
 */
#region Using Directives
using ETraceMode = Ralsanex.Olm.Cuif.ApplicationLayer.Model.ETraceMode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
#endregion

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    ///<summary>
    /// <para>
    /// This class handles the notification from the power meter plug-in.
    /// </para>
    ///</summary>
    public class PlugNotificationManager
    {
        #region Declarations

        /// <summary>
        /// Holds the last value read by getIdentifier or given through the Identifier setter; this
        /// is the string sent to the plug.
        /// </summary>
        private string identifier = string.Empty;
        private IWorkContext workContext;
        /// <summary>
        /// The one instance handed out by CreateInstance; it is created on the first call and never
        /// cleared here.
        /// </summary>
        private static PlugNotificationManager notificationManager;
        /// <summary>
        /// Both display flags start true and are only stored by their setters; they reach the plug
        /// on the next preference update.
        /// </summary>
        private bool displayQuickSaveButton = true;
        private bool displayIdentifierInformation = true;
        /// <summary>
        /// Owner window for the unsaved-changes prompt, fetched once in the constructor.
        /// </summary>
        private Form mainForm = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Private so that instances come only from CreateInstance. The main form and identifier
        /// are read before any handler is attached. The quick-save handler is attached only if the
        /// power meter plug exists at this moment, and no other code in this class attaches it.
        /// </summary>
        private PlugNotificationManager(IWorkContext workContext)
        {
            this.workContext = workContext;
            mainForm = workContext.Services.GetService<IMainFormService>().GetMainForm();
            getIdentifier();
            displayQuickSaveButton = true;
            // Every preference change re-derives the identifier and re-sends it, with both display
            // flags, to the plug.
            workContext.Services.GetService<MeasureModel>().Preference.DataElementUpdated += Preference_DataElementUpdated;

            IPlugService powerMeter = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            if (powerMeter != null)
            {
                ((IQuickPowerSaveService)powerMeter).QuickPowermeterSave += PowerMeterPlug_QuickPowermeterSave;
            }
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// Does nothing when no power meter plug is present.
        /// </summary>
        private void Preference_DataElementUpdated(object sender, EventArgs e)
        {
            IPlugService powerMeter = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            if (powerMeter != null)
            {
                getIdentifier();
                ((IIdentifierService)powerMeter).SetIdentifier(identifier);
                // Returns the shared instance, so the flags sent are the ones set through its
                // properties.
                PlugNotificationManager psmInstance = CreateInstance(workContext);
                ((IQuickPowerSaveService)powerMeter).DisplayQuickPowerSaveButton(psmInstance.DisplayQuickSaveButton);
                ((IIdentifierService)powerMeter).DisplayIdentifier(psmInstance.DisplayIdentifierInformation);
            }
        }

        // Raised when quick saveis done from powermeter
        private void PowerMeterPlug_QuickPowermeterSave(object sender, QuickPowerSaveEventArgs e)
        {
            // SaveFile reports through this flag. A true value below overrides a successful save,
            // so the quick-save steps run only when SaveFile returns true and leaves the flag
            // false.
            bool wasFileSavedStatus = false; // Not applicable
            List<IMeasure> measurements = new List<IMeasure>();
            MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
            FileManager fileManager = workContext.Services.GetService<FileManager>();

            foreach (IMeasurement pmMeasurement in e.PowerMeterMeasurements)
            {
                // The as cast adds null for any reader object that is not a PMMeasure.
                measurements.Add(pmMeasurement.MeasurementReaderObject as PMMeasure);
            }

            // Unsaved OLM work is settled first. Yes saves it and continues only when the save
            // succeeds, No drops it and continues, and Cancel abandons the quick save. Without
            // modifications the same steps run, but the modified flag is left alone.
            if (measureModel.IsOlmMeasureModified)
            {
                DialogResult dr = MessageBox.ShowWithKeypadNavigation(Properties.Resources.MSG_FILE_NOT_SAVED, Properties.Resources.APPLICATION_NAME, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, mainForm);
                if (dr == DialogResult.Yes)
                {
                    bool success = fileManager.SaveFile(ref wasFileSavedStatus);
                    if (wasFileSavedStatus)
                    {
                        success = false;
                    }
                    if (success)
                    {
                        // Measurements must reach MeasureModel before powerMeterQuickSave runs,
                        // because the rebuild it can trigger reads MeasureModel.PMMeasurement.
                        updatePmMeasuresOfOlmMeasureModel(measurements);
                        resetFirstTimeSaveFlag(fileManager);
                        workContext.Services.GetService<IStatusStripMessageService>().FileNameText = string.Empty;
                        powerMeterQuickSave(fileManager);
                        // The OLM data counts as unmodified once its changes were saved or
                        // discarded.
                        measureModel.ChangeModifiedFlag(false);
                    }
                }
                else if (dr == DialogResult.No)
                {
                    updatePmMeasuresOfOlmMeasureModel(measurements);
                    resetFirstTimeSaveFlag(fileManager);
                    workContext.Services.GetService<IStatusStripMessageService>().FileNameText = string.Empty;
                    powerMeterQuickSave(fileManager);
                    measureModel.ChangeModifiedFlag(false);
                }
                else if (dr == DialogResult.Cancel)
                {
                    // Returns without touching the model or file state, so the plug's measurements
                    // are not used.
                    return;
                }
            }
            else
            {
                updatePmMeasuresOfOlmMeasureModel(measurements);
                resetFirstTimeSaveFlag(fileManager);
                workContext.Services.GetService<IStatusStripMessageService>().FileNameText = string.Empty;
                powerMeterQuickSave(fileManager);
            }

        }

        /// <summary>
        /// Handler for FileManager.QuickSave, attached in powerMeterQuickSave.
        /// </summary>
        private void fileManager_QuickSave()
        {
            updateOlmMeasurement();
        }

        /// <summary>
        /// Puts FileManager into the state of a new, unopened file before the quick save.
        /// </summary>
        private static void resetFirstTimeSaveFlag(FileManager fileManager)
        {
            fileManager.IsFileSavedFirstTime = true;
            fileManager.IsFileOpened = false;
        }

        /// <summary>
        /// Builds a fresh OlmMeasurement from identification data and the first stored measure's
        /// traces, then hands it to MeasureModel with the power meter measurements in quick-save
        /// mode. Nothing is stored when PMMeasurement is null.
        /// </summary>
        private void updateOlmMeasurement()
        {
            OlmMeasurement olmMeasurement = new OlmMeasurement();
            updateIdentificationInfo(olmMeasurement);
            updateReportingTracesInfo(olmMeasurement);

            MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
            if (measureModel.PMMeasurement != null)
            {
                measureModel.SetOlmMeasureDataObject(olmMeasurement, measureModel.PMMeasurement, ETraceMode.EAcquisitionModeQuickSave);
                measureModel.ChangeModifiedFlag(false);
            }
        }

        private void updateReportingTracesInfo(OlmMeasurement olmMeasurement)
        {
            // Reads OlmMeasures[0], so at least one OLM measure must exist; the cast expects Clone
            // to return a SinglePulseTraceCollection.
            olmMeasurement.ReportingTraces = (SinglePulseTraceCollection)workContext.Services.GetService<IAppModel>().OlmData.OlmMeasures[0].ReportingTraces.Clone();
        }

        /// <summary>
        /// A non-empty existing list is cleared and refilled in place, which keeps the same list
        /// object. A null or empty list is replaced by a new list. In every case the model is
        /// flagged as holding quick-save measurements.
        /// </summary>
        private void updatePmMeasuresOfOlmMeasureModel(List<IMeasure> pmMeasures)
        {
            MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();

            if (measureModel.PMMeasurement != null && measureModel.PMMeasurement.Count > 0)
            {
                measureModel.PMMeasurement.Clear();
                measureModel.PMMeasurement.AddRange(pmMeasures);
            }
            else
            {
                measureModel.PMMeasurement = new List<IMeasure>(pmMeasures);
            }
            measureModel.IsPMMeasurementFromQuickSave = true;
        }

        //Gets identifier string
        private void getIdentifier()
        {
            PreferenceModel preferenceModel = PreferenceModel.GetInstance(workContext);
            // Registration with MvpPresenter is required for Instance 
            preferenceModel.RegisterMvpPresenter(null);
            // The "-" argument is passed to the preference model as the separator; the result
            // replaces the stored identifier.
            identifier = preferenceModel.GetIdentifierNames("-");
            // As there is no model to unregister currently, using null
            preferenceModel.UnRegisterMvpPresenter(null);
        }

        // Prepares identification information (identification information is required for OlmMeasurement)
        private void updateIdentificationInfo(OlmMeasurement olmMeasurement)
        {

            // Need to fill identification info
            olmMeasurement.CompletionStatus = CompletionStatus.Completed;
            // A new OlmMeasurement is created just before this call, holding the plain unit
            // information of a new Measure, so a Module7000DInformation is always created here;
            // the cast a few lines below depends on that.
            if (!(olmMeasurement.UnitA is Module7000DInformation))
            {
                olmMeasurement.UnitA = new Module7000DInformation();
            }
            // Update the ModelName and Serial Number information of the OTDR module being used
            olmMeasurement.UnitA.ModelName = workContext.Services.GetService<IInstrumentManager>().ModuleName;
            olmMeasurement.UnitA.SerialNumber = workContext.Services.GetService<IInstrumentManager>().ModuleSerialNumber;

            Module7000DInformation m7000dInfo = olmMeasurement.UnitA as Module7000DInformation;
            m7000dInfo.LastCalibrationDate = workContext.Services.GetService<IInstrumentManager>().ModuleCalibrationDate;

            // Job Information
            if (olmMeasurement.JobInformation == null)
            {
                olmMeasurement.JobInformation = new JobInformation();
            }
            // Job information, operator and both custom ID lists are all taken from
            // OlmMeasures[0].
            olmMeasurement.JobInformation = (JobInformation)workContext.Services.GetService<IAppModel>().OlmData.OlmMeasures[0].JobInformation.Clone();

            // Operator ID
            olmMeasurement.OperatorA = workContext.Services.GetService<IAppModel>().OlmData.OlmMeasures[0].OperatorA;

            // Custom ID
            olmMeasurement.CustomIDList = (CustomIDCollection)workContext.Services.GetService<IAppModel>().OlmData.OlmMeasures[0].CustomIDList.Clone();

            // Custom ID Configuration
            olmMeasurement.CustomIDConfigurationList = (CustomIDConfigurationCollection)workContext.Services.GetService<IAppModel>().OlmData.OlmMeasures[0].CustomIDConfigurationList.Clone();

            // Date and Time
            olmMeasurement.Date = DateTime.Now.ToUniversalTime();
            // Date and DateTime are read from the clock separately and can differ slightly.
            olmMeasurement.DateTime = DateTime.Now.ToUniversalTime();

        }

        /// <summary>
        /// Decides whether to rebuild the OLM measurement before FileManager saves. An existing
        /// file answered Yes causes a rebuild, as does a missing file with wasFileSaved true. An
        /// existing file answered No, Cancel or None skips it, and so does a missing file with
        /// wasFileSaved false.
        /// </summary>
        private void powerMeterQuickSave(FileManager fileManager)
        {
            // To ensure only one Event Registration.
            fileManager.QuickSave -= fileManager_QuickSave;
            fileManager.QuickSave += fileManager_QuickSave;

            DialogResult result = DialogResult.None;
            bool wasFileSaved = false;
            // Besides the existence check, IsFileExists returns a dialog result and a saved flag;
            // both steer the choice below.
            bool fileExists = fileManager.IsFileExists(out result, out wasFileSaved);

            bool saveFile = false;
            if (fileExists)
            {
                if (result == DialogResult.Yes)
                {
                    saveFile = true;
                }
                else if (result == DialogResult.No || result == DialogResult.Cancel || result == DialogResult.None)
                {
                    saveFile = false;
                }
            }
            else if (wasFileSaved)
            {
                saveFile = true;
            }
            else
            {
                saveFile = false;
            }

            // Both branches pass the same result to SaveFileForPowerMeterQuickSave; only a save
            // decision first rebuilds the measurement.
            if (saveFile)
            {
                updateOlmMeasurement();
                fileManager.SaveFileForPowerMeterQuickSave(result);
            }
            else
            {
                fileManager.SaveFileForPowerMeterQuickSave(result);
            }
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Reading returns the cached string; setting it also sends the value to the plug when one
        /// is present.
        /// </summary>
        public string Identifier
        {
            get { return identifier; }
            set
            {
                identifier = value;
                IPlugService powerMeter = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
                if (powerMeter != null)
                {
                    ((IIdentifierService)powerMeter).SetIdentifier(value);
                }
            }

        }

        /// <summary>
        /// Only stored here; the plug receives the value on the next preference update.
        /// </summary>
        public bool DisplayQuickSaveButton
        {
            get { return displayQuickSaveButton; }
            set
            {
                displayQuickSaveButton = value;
            }
        }

        public bool DisplayIdentifierInformation
        {
            get { return displayIdentifierInformation; }
            set
            {
                displayIdentifierInformation = value;
            }
        }

        /// <summary>
        /// The first call creates the instance with its workContext; later calls return that
        /// instance and ignore their argument.
        /// </summary>
        public static PlugNotificationManager CreateInstance(IWorkContext workContext)
        {
            if (notificationManager == null)
            {
                notificationManager = new PlugNotificationManager(workContext);
            }
            return notificationManager;
        }
        #endregion
    }
}
