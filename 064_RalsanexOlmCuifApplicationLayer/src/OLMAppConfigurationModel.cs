/*
 * Builds a DataTable that lists the setup files (*.iolmcfg) found in the setup folder, one row per
 * file with its name, custom identifiers, three splitter ratios and a predefined flag, followed by
 * a row for the built-in default setup. It also reads and saves the selected file and the sort
 * preferences through application settings. The constructor fills the table first, and adding rows
 * sets selectedFileFound; only then does loadTestConfigurationData read that flag to fall back to
 * "DefaultSetup", so the two calls must stay in that order. Files that fail to load are deleted:
 * if the failing file is the selected one, the setting is reset and the user is told at once,
 * otherwise one combined message is shown after the scan. Later changes arrive through the delete
 * and import reload methods, and SaveConfigurationSetup writes the fields back to settings.
 */
using System;
using System.Data;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Olm.Cuif.Windows.Controls;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using PropertiesResources = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class OLMAppConfigurationModel : IConfigurationModel
    {
        #region Declarations

        /// <summary>
        /// Only the first entry of OlmMeasures in each loaded file is read for its identifier list
        /// and expected link elements.
        /// </summary>
        private const int MEASUREMENT_INDEX = 0;
        /// <summary>
        /// Prefix for a known ratio, so a converted value of 32 is shown as "1:32".
        /// </summary>
        private const string RATIO_STRING = "1:";
        /// <summary>
        /// Joined with ";" to give the "; " separator between entries in the identifier and ratio
        /// texts.
        /// </summary>
        private const string SPACE = " ";

        /// <summary>
        /// Name of the selected setup without its extension. It starts from settings, becomes
        /// "DefaultSetup" when no scanned file matches it, and SaveConfigurationSetup writes it
        /// back.
        /// </summary>
        private string selectedFile;

        private bool selectSortAscending;
        private bool manageSortAscending;
        private string selectSortColumn;
        private string manageSortColumn;

        private IWorkContext workContext;
        TestConfigValidations validations;
        /// <summary>
        /// A single model instance is reused for every file parsed, so after the scan it holds the
        /// data of the last file processed.
        /// </summary>
        OLMAppModel olmAppModel;

        private DataTable testConfigDataTable;
        /// <summary>
        /// Set by addFileToTable when a row whose name equals selectedFile is added or refreshed;
        /// loadTestConfigurationData reads it and then clears it.
        /// </summary>
        private bool selectedFileFound;
        /// <summary>
        /// Set when a file other than the selected one fails to load, so that a single message can
        /// cover all such files after the scan.
        /// </summary>
        private bool fileCorrupted;

        #endregion Declarations

        #region Constructor

        public OLMAppConfigurationModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            this.validations = new TestConfigValidations(this.workContext);
            this.olmAppModel = new OLMAppModel(this.workContext);

            loadTestConfigurationDataTable();
            loadTestConfigurationData();
        }
        #endregion Constructor

        #region Properties

        public DataTable TestConfigDataTable
        {
            get
            {
                return testConfigDataTable;
            }
            set
            {
                testConfigDataTable = value;
            }
        }

        public string SelectedFile
        {
            get
            {
                return selectedFile;
            }
            set
            {
                selectedFile = value;
            }
        }

        public bool SelectSortAscending
        {
            get
            {
                return selectSortAscending;
            }
            set
            {
                selectSortAscending = value;
            }
        }

        public bool ManageSortAscending
        {
            get
            {
                return manageSortAscending;
            }
            set
            {
                manageSortAscending = value;
            }
        }

        public string SelectSortColumn
        {
            get
            {
                return selectSortColumn;
            }
            set
            {
                selectSortColumn = value;
            }
        }

        public string ManageSortColumn
        {
            get
            {
                return manageSortColumn;
            }
            set
            {
                manageSortColumn = value;
            }
        }

        #endregion Properties

        #region Methods

        #region Configuration Setups Methods

        /// <summary>
        /// Loads all configuration setups files from the default location and 
        /// populates and table containing the required data for each of the
        /// configuration setups.
        /// </summary>
        private void loadTestConfigurationDataTable()
        {
            // Reset before the scan so that a message is shown only for failures found in this
            // pass.
            this.fileCorrupted = false;

            this.testConfigDataTable = new DataTable();
            this.addColumns();

            // The folder comes from the IAppModel service, not from this class's
            // GetConfigurationSetupPath.
            string setupPath = this.workContext.Services.GetService<IAppModel>().GetSetupPath();
            // Read before the scan so that addFileToTable can compare each file name against it.
            // If a corrupted selected file resets the setting during the scan, this field still
            // keeps the old name.
            this.selectedFile = Properties.Settings.Default.SelectedFile;

            if (Directory.Exists(setupPath)) // setup path exists
            {
                // Any exception thrown during the scan or the message is swallowed; the rows added
                // up to that point stay, and the default row is still appended afterwards.
                try
                {
                    // Only files in the folder itself are listed, not files in subfolders.
                    string[] setups = Directory.GetFiles(setupPath, "*.iolmcfg");

                    if (setups != null)
                    {
                        foreach (string setup in setups)
                        {
                            populateTestConfigurationDataTable(setup);
                        }
                    }

                    // The setting is read after the scan, so a reset to "DefaultSetup" caused by a
                    // corrupted selected file shows up on the status strip.
                    this.workContext.Services.GetService<IStatusStripMessageService>().MessageText = Properties.Settings.Default.SelectedFile;

                    if (this.fileCorrupted)
                    {
                        MessageBox.ShowWithKeypadNavigation(
                            string.Format(PropertiesResources.MSG_FILE_IS_CORRUPTED, '\n'),
                            PropertiesResources.APPLICATION_TITLE,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                }
                catch
                {
                    // No files. Do nothing.
                }
            }
            else // create setup path
            {
                // A missing folder is created and no files are read, so the table holds only the
                // default row.
                Directory.CreateDirectory(setupPath);
            }

            // Appended after all file rows, so the default setup always sits last in the table.
            this.addDefaultTestConfigurationFileToTable();
        }

        private void loadTestConfigurationData()
        {
            // Example: the settings hold "Lab" but no Lab.iolmcfg was added to the table, so the
            // selection becomes "DefaultSetup".
            if (!this.selectedFileFound)
            {
                this.selectedFile = "DefaultSetup";
            }

            this.selectedFileFound = false;

            this.selectSortAscending = Properties.Settings.Default.SelectSortAscending;
            this.manageSortAscending = Properties.Settings.Default.ManageSortAscending;

            // A null or empty stored sort column falls back to sorting by name; the same rule
            // applies to the manage sort column below.
            if (string.IsNullOrEmpty(Properties.Settings.Default.SelectSortColumn))
            {
                this.selectSortColumn = "ColName";
            }
            else
            {
                this.selectSortColumn = Properties.Settings.Default.SelectSortColumn;
            }

            if (string.IsNullOrEmpty(Properties.Settings.Default.ManageSortColumn))
            {
                this.manageSortColumn = "ColName";
            }
            else
            {
                this.manageSortColumn = Properties.Settings.Default.ManageSortColumn;
            }
        }

        /// <summary>
        /// Adds the required columns to the TestConfigDataTable.
        /// </summary>
        private void addColumns()
        {
            this.testConfigDataTable.Columns.Clear();
            this.addColumn("ColName", Properties.Resources.SC_NAME_COL);
            this.addColumn("ColIdentifiers", Properties.Resources.SC_IDENTIFIERS_COL);
            this.addColumn("ColSplitterRatio", Properties.Resources.SC_SPLITTER_RATIO_COL);
            // A bool column flagged as hidden through its column mapping; its caption is simply
            // its own name.
            this.addColumn("ColPredefined", "ColPredefined", typeof(bool), false);
        }

        private void addColumn(string columnName, string captionText)
        {
            DataColumn newDataColumn = new DataColumn(columnName, typeof(string));

            newDataColumn.Caption = captionText;

            this.testConfigDataTable.Columns.Add(newDataColumn);
        }

        private void addColumn(string columnName, string captionText, Type dataType, bool isVisible)
        {
            DataColumn newDataColumn = new DataColumn(columnName, dataType);

            newDataColumn.Caption = captionText;

            if (!isVisible)
            {
                newDataColumn.ColumnMapping = MappingType.Hidden;
            }

            this.testConfigDataTable.Columns.Add(newDataColumn);
        }

        /// <summary>
        /// Adds the read-only default configuration setup to the TestConfigDataTable.
        /// This will always reflect the current default values for the framework.
        /// </summary>
        private void addDefaultTestConfigurationFileToTable()
        {
            IAppModel appModel = this.workContext.Services.GetService<IAppModel>();
            // NewRow gives a detached row with the table's schema; the row only joins the table at
            // Rows.Add.
            DataRow defaultFileRow = this.testConfigDataTable.NewRow();

            defaultFileRow.BeginEdit();

            defaultFileRow["ColName"] = "DefaultSetup";

            string strIdentifiers = string.Empty;

            // Collects every default identifier except the preference default. The comparison here
            // is case-sensitive, whereas GetRowForFile compares upper-cased names.
            foreach (CustomIdentifier customIdentifier in appModel.DefaultCustomIdentfiers)
            {
                if (customIdentifier.IdentifierName != Constants.PREFERENCE_IDENTIFIER_DEFAULT)
                {
                    strIdentifiers += customIdentifier.IdentifierName + ";" + SPACE;
                }
            }

            strIdentifiers = strIdentifiers.Trim();
            // Worked example: "A; B; " trims to "A; B;", and Remove drops the final ';' to give
            // "A; B".
            if (strIdentifiers.Length != 0) strIdentifiers = strIdentifiers.Remove(strIdentifiers.Length - 1);
            defaultFileRow["ColIdentifiers"] = strIdentifiers;

            strIdentifiers = string.Empty;

            if (appModel != null)
            {
                // Each call returns text ending in "; ", so three known stages give "1:2; 1:4;
                // 1:8; ", which the two steps below reduce to "1:2; 1:4; 1:8".
                strIdentifiers += getSplitterRatio(appModel.DefaultStage1SplitterRatio);
                strIdentifiers += getSplitterRatio(appModel.DefaultStage2SplitterRatio);
                strIdentifiers += getSplitterRatio(appModel.DefaultStage3SplitterRatio);

                strIdentifiers = strIdentifiers.Trim();

                if (strIdentifiers.Length != 0)
                {
                    strIdentifiers = strIdentifiers.Remove(strIdentifiers.Length - 1);
                }

                defaultFileRow["ColSplitterRatio"] = strIdentifiers;

                // The default row is always marked predefined, whatever the file attributes say.
                defaultFileRow["ColPredefined"] = true;

                this.testConfigDataTable.Rows.Add(defaultFileRow);

                defaultFileRow.EndEdit();
            }
        }

        private void populateTestConfigurationDataTable(string filePath)
        {
            string fileName = string.Empty;

            // The name without its extension is used both as the row key and for the comparison
            // with the stored selection.
            fileName = getFileName(filePath);

            if (File.Exists(filePath))
            {
                try
                {
                    // An exception from the load or from any of the steps that follow, such as
                    // OlmMeasures having no entry at index 0, leads to the catch block, and no row
                    // is added for this file.
                    this.olmAppModel.OlmData = OlmStorage.Load(filePath);
                    
                    this.olmAppModel.CustomIdentifiers = this.validations.SetCustomIdentifiers(this.olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].CustomIDConfigurationList);

                    OLMAppModel.SplitterRatio[] ratios = new OLMAppModel.SplitterRatio[3];
                    // The result is indexed 0 to 2 for stages 1 to 3, so it must hold at least
                    // three entries.
                    ratios = TestConfigValidations.SetSplitterRatios(this.olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].ExpectedLinkElements);

                    this.olmAppModel.Stage1SplitterRatio = ratios[0];
                    this.olmAppModel.Stage2SplitterRatio = ratios[1];
                    this.olmAppModel.Stage3SplitterRatio = ratios[2];

                    this.addFileToTable(this.olmAppModel, fileName);
                }
                catch (Exception)
                {
                    // A corrupted selected file resets the model to the default data, is deleted,
                    // has the setting reset, and is reported by name immediately.
                    if (fileName == Properties.Settings.Default.SelectedFile)
                    {
                        this.olmAppModel.OlmData = this.olmAppModel.DefaultOlmData;

                        deleteCorruptedFile(filePath);

                        Properties.Settings.Default.SelectedFile = "DefaultSetup";

                        MessageBox.ShowWithKeypadNavigation(
                            string.Format(PropertiesResources.MSG_SELECTED_FILE_IS_CORRUPTED, fileName, '\n'),
                            PropertiesResources.APPLICATION_TITLE,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Other corrupted files are deleted without a message of their own; the
                        // flag triggers one combined message after the scan.
                        deleteCorruptedFile(filePath);
                        this.fileCorrupted = true;
                    }
                }
            }
            else // setup file doesn't exist
            {
                // Reached when the path does not name an existing file, for example an import name
                // that does not resolve; the model and the setting fall back to the default setup.
                this.olmAppModel.OlmData = this.olmAppModel.DefaultOlmData;
                Properties.Settings.Default.SelectedFile = "DefaultSetup";
            }
        }

        /// <summary>
        /// Deletes data file
        /// </summary>
        /// <param name="filePath"></param>
        private static void deleteCorruptedFile(string filePath)
        {
            // A failed delete is ignored, so the file may still be there and go through the same
            // handling on the next load.
            try
            {
                File.Delete(filePath);
            }
            catch (Exception)
            {
                // Don't care... could not delete the data file
            }
        }

        private static string getFileName(string filePath)
        {
            // Example: "C:\Setups\Lab.iolmcfg" becomes "Lab".
            return Path.GetFileNameWithoutExtension(filePath);
        }

        private void addFileToTable(OLMAppModel olmAppModel, string file)
        {
            DataRow row = null;

            //Check the file doesn't already exist before adding it to the table
            this.testConfigDataTable.PrimaryKey = new DataColumn[] { testConfigDataTable.Columns["ColName"] };
            // Rows.Find needs a primary key, so ColName is made the key just for this lookup.
            row = testConfigDataTable.Rows.Find(file);

            // The key is removed again so that the table carries no unique constraint outside this
            // check.
            this.testConfigDataTable.PrimaryKey = null;
            // A new name gets a fresh row; an existing name, for instance a re-imported file, has
            // its row refreshed in place.
            if (row == null)
            {
                row = this.testConfigDataTable.NewRow();
                row = this.GetRowForFile(olmAppModel, file, row);
                this.testConfigDataTable.Rows.Add(row);
            }
            else
            {
                row = this.GetRowForFile(olmAppModel, file, row);
            }

            // Compared against the field, not the setting, so it matches the selection that
            // loadTestConfigurationData will check.
            if (this.selectedFile == file)
            {
                this.selectedFileFound = true;
            }
        }

        /// <summary>
        /// Fills either a new detached row or a row already in the table, and returns the same row
        /// instance. The caller must add a new row to the table itself.
        /// </summary>
        public DataRow GetRowForFile(OLMAppModel olmAppModel, string file, DataRow newRow)
        {
            newRow.BeginEdit();

            newRow["ColName"] = file;

            string strIdentifiers = string.Empty;

            foreach (CustomIdentifier customIdentifier in olmAppModel.CustomIdentifiers)
            {
                // Upper-casing both sides makes the exclusion of the preference default identifier
                // case-insensitive.
                if (customIdentifier.IdentifierName.ToUpper() != Constants.PREFERENCE_IDENTIFIER_DEFAULT.ToUpper())
                {
                    strIdentifiers += customIdentifier.IdentifierName + ";" + SPACE;
                }
            }

            strIdentifiers = strIdentifiers.Trim();
            // Removes the trailing ';' left after Trim, as in the default row.
            if (strIdentifiers.Length != 0)
                strIdentifiers = strIdentifiers.Remove(strIdentifiers.Length - 1);

            newRow["ColIdentifiers"] = strIdentifiers;

            strIdentifiers = string.Empty;
            strIdentifiers += getSplitterRatio(olmAppModel.Stage1SplitterRatio);
            strIdentifiers += getSplitterRatio(olmAppModel.Stage2SplitterRatio);
            strIdentifiers += getSplitterRatio(olmAppModel.Stage3SplitterRatio);

            strIdentifiers = strIdentifiers.Trim();

            if (strIdentifiers.Length != 0)
                strIdentifiers = strIdentifiers.Remove(strIdentifiers.Length - 1);

            newRow["ColSplitterRatio"] = strIdentifiers;

            // Decided from the file's attributes on disk, not from anything inside the file.
            newRow["ColPredefined"] = getPredefinedStatus(file);

            newRow.EndEdit();

            return newRow;
        }

        private bool getPredefinedStatus(string file)
        {
            bool fileIsPredefined = false;

            try
            {
                // The path is rebuilt from the setup folder, a backslash, the name and the
                // extension.
                string filePath = this.workContext.Services.GetService<IAppModel>().GetSetupPath() + @"\" + file + ".iolmcfg";

                FileAttributes fileAttributes = File.GetAttributes(filePath);

                // Only exactly ReadOnly or ReadOnly|Archive counts as predefined; any other
                // combination, such as ReadOnly|Hidden, gives false.
                if (fileAttributes == (FileAttributes.Archive | FileAttributes.ReadOnly))
                {
                    fileIsPredefined = true;
                }
                else if (fileAttributes == (FileAttributes.ReadOnly))
                {
                    fileIsPredefined = true;
                }

            }
            catch (Exception)
            {
                // Any failure to read the attributes, such as a missing file, counts as not
                // predefined.
                fileIsPredefined = false;
            }

            return fileIsPredefined;
        }
        #endregion Configuration Setups Methods

        #region Common Methods

        private static string getSplitterRatio(OLMAppModel.SplitterRatio splitterRatio)
        {
            int? ratio;
            ratio = null;
            string strRatio = string.Empty;

            // ConvertRatio yields an int?: null gives the none text, 0 gives the unknown text, and
            // any other value n gives "1:n".
            ratio = TestConfigValidations.ConvertRatio(splitterRatio);

            if (ratio == null) // None
            {
                strRatio = PropertiesResources.CMB_ITEM_NONE;
            }
            else
            {
                if ((ratio == 0) && (ratio.HasValue)) // Unknown
                {
                    strRatio = PropertiesResources.CMB_ITEM_SR_UNKNOWN;
                }
                else // Standard Ratio x
                {
                    strRatio = RATIO_STRING + ratio;
                }
            }

            // Every result ends in "; ", so callers can concatenate the stages and strip the final
            // separator.
            strRatio += ";" + SPACE;

            return strRatio;
        }

        #endregion Common Methods

        #region IConfigurationModel Members

        public string GetConfigurationSetupPath()
        {
            // Built under the user's local application data folder. The table loading in this
            // class uses IAppModel.GetSetupPath instead.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"DORLEREX\OLM\");
        }

        /// <summary>
        /// Returns false if any assignment or Save throws. Values assigned before the failure
        /// remain changed in the in-memory settings.
        /// </summary>
        public bool SaveConfigurationSetup()
        {
            bool successfulSave = false;

            try
            {
                Properties.Settings.Default.SelectedFile = this.selectedFile;

                Properties.Settings.Default.SelectSortAscending = this.selectSortAscending;
                Properties.Settings.Default.ManageSortAscending = this.manageSortAscending;

                Properties.Settings.Default.SelectSortColumn = this.selectSortColumn;
                Properties.Settings.Default.ManageSortColumn = this.manageSortColumn;

                Properties.Settings.Default.Save();

                successfulSave = true;
            }
            catch (Exception)
            {
                // Don't Care
            }

            return successfulSave;
        }

        public void ReloadTestConfigDataTableAfterDelete(string fileName)
        {
            // Suspends notifications, index maintenance and constraints while the row is removed;
            // EndLoadData below restores them.
            testConfigDataTable.BeginLoadData();

            foreach (DataRow dRow in testConfigDataTable.Rows)
            {
                if (dRow["ColName"].ToString() == fileName)
                {
                    // Picks the row before the deleted one as the new selection when there is one,
                    // otherwise the row after it. The default setup is always in the table, so one
                    // of them exists.
                    if ((testConfigDataTable.Rows.IndexOf(dRow) - 1) >= 0)
                    {
                        // Example: with rows [A, B, DefaultSetup], deleting A at index 0 selects
                        // B, and deleting B selects A.
                        this.selectedFile = testConfigDataTable.Rows[testConfigDataTable.Rows.IndexOf(dRow) - 1]["ColName"].ToString();
                    }
                    else if ((testConfigDataTable.Rows.IndexOf(dRow) + 1) < testConfigDataTable.Rows.Count)
                    {
                        this.selectedFile = testConfigDataTable.Rows[testConfigDataTable.Rows.IndexOf(dRow) + 1]["ColName"].ToString();
                    }

                    // Delete followed by AcceptChanges removes the row from Rows at once instead
                    // of leaving it in the Deleted state.
                    dRow.Delete();
                    dRow.AcceptChanges();

                    // Needed because the collection was just changed; continuing the foreach would
                    // throw on the next iteration.
                    break;
                }
            }

            testConfigDataTable.EndLoadData();
        }

        public void ReloadTestConfigDataTableAfterImport(string importFileName)
        {
            // The argument is treated as a file path: its folder and extension are stripped to
            // form the row name, and a missing file resets the selection to the default setup.
            this.populateTestConfigurationDataTable(importFileName);
        }

        #endregion IConfigurationModel Members

        #endregion Methods
    }
}
