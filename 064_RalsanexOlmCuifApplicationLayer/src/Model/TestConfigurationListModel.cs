/*
 * Backs the test-configuration list screen as a single shared model that lists setup files and
 * applies the chosen one to the running application. It builds its table and sort/selection state
 * from an OLMAppConfigurationModel when constructed, and presenters edit that state through the
 * properties. On save, saveData loads the selected setup file into a fresh OLMAppModel, or falls
 * back to the default data. It then copies the loaded values into the shared IAppModel, pushes
 * power-meter thresholds to the plug service and persists the configuration. Delete and import
 * change files in the setup folder and then reload the table. The singleton is dropped when the
 * last presenter unregisters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    public class TestConfigurationListModel : IMvpModel
    {
        /// <summary>
        /// Shared context used to reach services (IAppModel, preferences, plug managers) and to
        /// build the helper models.
        /// </summary>
        private readonly IWorkContext workContext;
        /// <summary>
        /// Presenters currently using this model; when this list becomes empty, the static instance
        /// is cleared.
        /// </summary>
        private readonly List<IMvpPresenter> registeredMvpPresenters;
        /// <summary>
        /// Singleton slot filled by GetInstance and reset to null by UnRegisterMvpPresenter.
        /// </summary>
        private static TestConfigurationListModel instance;
        /// <summary>
        /// Source and sink of the persisted list state: the table, selected file and both sort
        /// settings are read from it and written back to it.
        /// </summary>
        private IConfigurationModel appConfigurationModel;
        /// <summary>
        /// Read-only data element wrapping the table of setup files; the column "ColName" holds the
        /// file name matched against selectedFile.
        /// </summary>
        private VariableDataElement<DataTable> testConfigurationTable;
        private bool selectSortAscending;
        private bool manageSortAscending;
        private string selectSortColumn;
        private string manageSortColumn;
        /// <summary>
        /// Name of the chosen setup file without folder or extension; saveData turns it into
        /// &lt;setup path&gt;\&lt;name&gt;.iolmcfg and may change it to "DefaultSetup".
        /// </summary>
        private string selectedFile;
        private bool isSelectedFilePredefined;
        /// <summary>
        /// Shared application model; saveData copies the loaded setup values into it field by
        /// field.
        /// </summary>
        private IAppModel appModel;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TestConfigurationListModel class.
        /// </summary>
        public TestConfigurationListModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredMvpPresenters = new List<IMvpPresenter>();
            // The configuration model must exist before createDataElements and
            // setTestConfigListData, because both read from it.
            appConfigurationModel = new OLMAppConfigurationModel(workContext);
            appModel = workContext.Services.GetService<IAppModel>();
            // Defaults are created first and then replaced by the stored values, so every field
            // has a value even before the stored state is read.
            createDataElements();
            setTestConfigListData();
        }

        #endregion

        #region Properties

        public VariableDataElement<DataTable> TestConfigurationTable
        {
            get { return testConfigurationTable; }
            set { testConfigurationTable = value; }
        }

        public bool SelectSortAscending
        {
            get { return selectSortAscending; }
            set { selectSortAscending = value; }
        }

        public bool ManageSortAscending
        {
            get { return manageSortAscending; }
            set { manageSortAscending = value; }
        }

        public string ManageSortColumn
        {
            get { return manageSortColumn; }
            set { manageSortColumn = value; }
        }

        public string SelectSortColumn
        {
            get { return selectSortColumn; }
            set { selectSortColumn = value; }
        }
        public string SelectedFile
        {
            get { return selectedFile; }
            set { selectedFile = value; }
        }
        public bool IsSelectedFilePredefined
        {
            get { return isSelectedFilePredefined; }
            set { isSelectedFilePredefined = value; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// This method will create data elements.
        /// </summary>
        private void createDataElements()
        {
            // The config model's current table is passed as both the value and the default of the
            // data element.
            testConfigurationTable = new VariableDataElement<DataTable>("TestConfigList", appConfigurationModel.TestConfigDataTable, appConfigurationModel.TestConfigDataTable, EDataElementState.EDataElementStateReadonly, null, null);
            selectSortAscending = false;
            manageSortAscending = false;
            selectSortColumn = string.Empty;
            manageSortColumn = string.Empty;
            selectedFile = string.Empty;
            isSelectedFilePredefined = false;
        }

        /// <summary>
        /// This method will update data elements.
        /// </summary>
        private void setTestConfigListData()
        {
            // Called again after a delete so the element picks up the table rebuilt by the
            // configuration model.
            testConfigurationTable.Value = appConfigurationModel.TestConfigDataTable;
            selectedFile = appConfigurationModel.SelectedFile;
            selectSortColumn = appConfigurationModel.SelectSortColumn;
            manageSortColumn = appConfigurationModel.ManageSortColumn;
            selectSortAscending = appConfigurationModel.SelectSortAscending;
            manageSortAscending = appConfigurationModel.ManageSortAscending;
        }
        
        /// <summary>
        /// Applies the selected setup file to the shared application model and persists the
        /// configuration, returning the result of SaveConfigurationSetup.
        /// </summary>
        private bool saveData()
        {
            bool isSuccess = false;
            // A fresh OLMAppModel is used as a scratch holder so loading or defaulting does not
            // touch the shared IAppModel until the values are copied over.
            OLMAppModel olmAppModel = new OLMAppModel(workContext);
            // Example: with selectedFile "Site1" the path is <setup path>\Site1.iolmcfg; if that
            // file does not exist, the else branch loads the defaults.
            if (File.Exists(olmAppModel.GetSetupPath() + "\\" + selectedFile + ".iolmcfg"))
            {
                try
                {
                    olmAppModel.OlmData = OlmStorage.Load(olmAppModel.GetSetupPath() + "\\" + selectedFile + ".iolmcfg");
                }
                catch (Exception)
                {
                    // Any load failure is handled the same way as a missing file: default data is
                    // used and the selection switches to "DefaultSetup".
                    olmAppModel.OlmData = olmAppModel.DefaultOlmData;
                    selectedFile = "DefaultSetup";
                }
            }
            else
            {
                olmAppModel.OlmData = olmAppModel.DefaultOlmData;
                selectedFile = "DefaultSetup";
            }

            //we call the validation function so that when the APp Model  data is handled 
            //it will have valid settings
            new TestConfigValidations(workContext, olmAppModel);

            //We copy app model data so that we do not modify the default olm data which may be applicable at different units.
            appModel.Stage1SplitterRatio = olmAppModel.Stage1SplitterRatio;
            // Each value is assigned separately from the scratch model rather than replacing the
            // shared model object, so references that other code holds to appModel stay valid.
            appModel.Stage2SplitterRatio = olmAppModel.Stage2SplitterRatio;
            appModel.Stage3SplitterRatio = olmAppModel.Stage3SplitterRatio;
            appModel.CustomIdentifiers = olmAppModel.CustomIdentifiers;
            appModel.LinkLengthMax = olmAppModel.LinkLengthMax;
            appModel.LinkLengthMin = olmAppModel.LinkLengthMin;
            appModel.IOR = olmAppModel.IOR;
            appModel.BackScatter = olmAppModel.BackScatter;
            appModel.Thresholds = olmAppModel.Thresholds;
            appModel.OlmData = olmAppModel.OlmData;

            // Runs only after OlmData and the other fields are copied, so it acts on the newly
            // loaded setup.
            appModel.SetConfigToMeasure();

            //(v 2.1.0.1) Refresh preference identifiers in case it changed
            workContext.Services.GetService<IAppPreferenceModel>().SavePreferenceIdentifier();

            PreferenceModel preferenceModel = PreferenceModel.GetInstance(workContext);
            // The preference model is registered with a null presenter for the duration of the
            // identifier lookup and unregistered right after, so the register and unregister calls
            // stay paired.
            preferenceModel.RegisterMvpPresenter(null);
            PlugNotificationManager.CreateInstance(workContext).Identifier = preferenceModel.GetIdentifierNames("-");
            preferenceModel.UnRegisterMvpPresenter(null);

            // Thresholds are pushed to the plug before the configuration is saved; this uses the
            // scratch model, which still holds the loaded or default data.
            SetPowerMeterThresholds(olmAppModel);
            isSuccess = appConfigurationModel.SaveConfigurationSetup();
            return isSuccess;
        }

       
        /// <summary>
        /// Linear scan for the row whose "ColName" equals selectedFile. Example: for rows Site1,
        /// Site2, Site3 and selectedFile "Site2" it returns 1; for "Other" it runs off the end and
        /// returns 3, the row count, which callers treat as not found.
        /// </summary>
        private int getIndexOfFile()
        {
            int index = 0;
            foreach (DataRow row in testConfigurationTable.Value.Rows)
            {
                if (row["ColName"].ToString() == selectedFile)
                {
                    break;
                }
                index++;
            }
            return index;
        }

        /// <summary>
        /// Sets the power meter threshold group.
        /// </summary>
        /// <param name="olmAppModel">The OLM application model.</param>
        private void SetPowerMeterThresholds(OLMAppModel olmAppModel)
        {
            // If a power meter is deployed, update the plug's threshold group with the new setup setting...
            if ( workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null )
            {
                // Uses the thresholds of the first power-meter measure only when that measure
                // exists and has thresholds; otherwise the else branch uses the first measure of
                // the default data.
                if (olmAppModel.OlmData.PMMeasures != null && olmAppModel.OlmData.PMMeasures.Count > 0 && olmAppModel.OlmData.PMMeasures[0].Thresholds != null)
                {
                    // Out-of-range limits are corrected in place on the loaded data before the
                    // group is sent to the threshold service.
                    validatePowerMeterThresholdGroup(olmAppModel.OlmData.PMMeasures[0].Thresholds);
                    ((IThresholdService)workContext.Services.GetService<IPluginManagerService>().SupportedPlugService).SetPowerMeterThresholdGroup(olmAppModel.OlmData.PMMeasures[0].Thresholds);
                }
                else
                {
                    ((IThresholdService)workContext.Services.GetService<IPluginManagerService>().SupportedPlugService).SetPowerMeterThresholdGroup(olmAppModel.DefaultOlmData.PMMeasures[0].Thresholds);
                }
            }
        }

        /// <summary>
        /// Validates the power meter threshold group.
        /// </summary>
        /// <param name="basicPMThresholdGroup">The basic PM threshold group.</param>
        private static void validatePowerMeterThresholdGroup(BasicPMThresholdGroup basicPMThresholdGroup)
        {
            // Replaces the fail limits of each non-null threshold that fall outside a fixed range
            // with fixed fallback values; values inside the range are kept.
            double min;
            double max;

            foreach ( BasicPMThreshold basicPMThreshold in basicPMThresholdGroup.Elements )
            {
                if ( basicPMThreshold != null )
                {
                    min = 1.0023052380779025e-13;
                    max = 1.0;

                    // Example: a MinimumPower.Fail of 0 is below min, so it is replaced with the
                    // fallback below; a value equal to min or max is kept.
                    if ( basicPMThreshold.MinimumPower.Fail < min || basicPMThreshold.MinimumPower.Fail > max )
                    {
                        basicPMThreshold.MinimumPower.Fail = 3.16227766016838e-08;
                    }

                    // Example: a MaximumPower.Fail of 2.0 is above max (1.0), so it becomes the
                    // fallback below.
                    if ( basicPMThreshold.MaximumPower.Fail < min || basicPMThreshold.MaximumPower.Fail > max )
                    {
                        basicPMThreshold.MaximumPower.Fail = 0.03162277660168379;
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// singleton implementation
        /// </summary>
        /// <param name="workContext"></param>
        /// <returns></returns>
        public static TestConfigurationListModel GetInstance(IWorkContext workContext)
        {
            // Lazily creates the shared instance. The workContext argument is used only on the
            // first call after the instance is cleared; later calls return the existing instance.
            if (instance == null)
            {
                instance = new TestConfigurationListModel(workContext);
            }
            return instance;
        }

        /// <summary>
        /// Updates the data in list.
        /// </summary>
        /// <param name="olmAppModel">The olm app model.</param>
        public void UpdateDataInList(OLMAppModel olmAppModel)
        {
            // GetRowForFile fills a row created with NewRow; that row is never added to the table
            // and only supplies values for columns 1 and 2.
            DataRow tmpRow = appConfigurationModel.GetRowForFile(olmAppModel, selectedFile, testConfigurationTable.Value.NewRow());
            int tmpRowIndex = getIndexOfFile();
            // getIndexOfFile returns the row count when the file is not listed, so nothing is
            // updated in that case.
            if (tmpRowIndex >= testConfigurationTable.Value.Rows.Count)
            {
                return;
            }
            testConfigurationTable.Value.Rows[tmpRowIndex][1] = tmpRow[1];
            testConfigurationTable.Value.Rows[tmpRowIndex][2] = tmpRow[2];
            // Assigning the same table back runs the Value setter again after the in-place cell
            // edits.
            testConfigurationTable.Value = testConfigurationTable.Value;
        }

        /// <summary>
        /// Saves the manage data.
        /// </summary>
        /// <returns></returns>
        public bool SaveManageData()
        {
            // Always stores the manage-screen sort state; the setup is re-applied only when the
            // selected file matches the file saved in the settings, otherwise the method reports
            // success without calling saveData.
            bool isSuccess = true;
            appConfigurationModel.ManageSortAscending = manageSortAscending;
            appConfigurationModel.ManageSortColumn = manageSortColumn;
            if ( selectedFile == Properties.Settings.Default.SelectedFile )
            {
                isSuccess = saveData();
            }
            return isSuccess;
        }

        /// <summary>
        /// The overload without a presenter persists nothing and always reports success.
        /// </summary>
        public bool SaveModel()
        {
            return true;
        }

        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            bool isSuccess = false;
            // Selection and sort state are written to the configuration model before saveData,
            // whose final SaveConfigurationSetup call persists them.
            appConfigurationModel.SelectedFile = selectedFile;
            appConfigurationModel.SelectSortColumn = SelectSortColumn;
            appConfigurationModel.SelectSortAscending = selectSortAscending;
            isSuccess = saveData();
            return isSuccess;
        }

        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Adding the same presenter twice is ignored, so one unregister is enough to remove
            // it.
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            registeredMvpPresenters.Remove(mvpPresenter);
            // When the last presenter leaves, the singleton is dropped and the next GetInstance
            // rebuilds it from the stored configuration.
            if (registeredMvpPresenters.Count == 0)
            {
                instance = null;
            }
        }


        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="message">The message.</param>
        /// <returns>Status of the file delete.</returns>
        internal bool DeleteFile(string fileName, out string message)
        {
            bool isSuccess = true;
            message = string.Empty;
            // Example: fileName "Site1" becomes <setup path>\Site1.iolmcfg.
            string fullFileName = string.Format("{0}\\{1}{2}", workContext.Services.GetService<IAppModel>().GetSetupPath(), fileName, ".iolmcfg");
            // A missing file is not an error: isSuccess stays true and the table is still
            // reloaded.
            if (File.Exists(fullFileName))
            {
                try
                {
                    File.Delete(fullFileName);
                }
                catch (IOException er)
                {
                    message = er.Message;
                    isSuccess = false;
                }
                catch (ArgumentNullException er)
                {
                    message = er.Message;
                    isSuccess = false;
                }
                catch (NotSupportedException er)
                {
                    message = er.Message;
                    isSuccess = false;
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denial gets a formatted resource message with the file name and a
                    // line break instead of the exception text.
                    message = string.Format(Properties.Resources.MSG_FOLDER_ACCESS_DENIED, fileName, "\n");
                    isSuccess = false;
                }
                catch (ArgumentException er)
                {
                    message = er.Message;
                    isSuccess = false;
                }
            }

            if(isSuccess)
            {
                // The table is rebuilt by the configuration model and then copied back into this
                // model's element and fields.
                appConfigurationModel.ReloadTestConfigDataTableAfterDelete(fileName);
                setTestConfigListData();
            }
            return isSuccess;
        }

        /// <summary>
        /// Import file method reads the file and saves it.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="message">The message.</param>
        /// <returns>Status of the operation</returns>
        internal bool ImportFile(string fileName, out string message)
        {
            message = string.Empty;
            // Example: "D:\in\Site1.cfg" gives "Site1.iolmcfg", the name used in the setup folder.
            string finalFileName = Path.ChangeExtension(Path.GetFileName(fileName), ".iolmcfg");
            bool isSuccess = false;
            string setupPath = workContext.Services.GetService<IAppModel>().GetSetupPath();
            try
            {
                if (File.Exists(fileName))
                {
                    if (!Directory.Exists(setupPath))
                    {
                        Directory.CreateDirectory(setupPath);
                    }
                    // If the source already is the destination, the copy and reload are skipped;
                    // the comparison is a plain string comparison of the two paths.
                    if (Path.GetFullPath(fileName) != setupPath + "\\" + finalFileName)
                    {

                        // An existing setup with the same name is overwritten.
                        File.Copy(Path.GetFullPath(fileName), setupPath + "\\" + finalFileName, true);
                        appConfigurationModel.ReloadTestConfigDataTableAfterImport(fileName);
                    }
                    
                    // If the imported setup is the one currently selected, it is applied again
                    // right away; the result of saveData is not checked.
                    if (selectedFile == Path.GetFileNameWithoutExtension(finalFileName))
                    {
                        saveData();
                    }
                    // Remembers the folder of the last import in the application settings.
                    Properties.Settings.Default.ImportPath = Path.GetDirectoryName(fileName);
                    isSuccess = true;
                }
            }
            catch ( Exception er )
            {
                isSuccess = false;
                message = er.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// Reloads test configuration data table after duplicate.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        internal void ReloadTestConfigDataAfterDuplicate(string fileName)
        {
            // A duplicated file is reloaded through the same path as an imported one.
            appConfigurationModel.ReloadTestConfigDataTableAfterImport(fileName);
        }
    }

}
