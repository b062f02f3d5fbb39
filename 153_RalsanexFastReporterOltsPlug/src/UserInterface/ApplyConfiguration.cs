/*
 * Lists the OLTS configuration files (*.oltscfg) in a "Configuration Files\OLTS" folder, shows
 * each with a summary description in a grid, and applies the chosen file to the measurements of
 * the selected test files. The constructor fills configurationFilesList from the folder, imports
 * each file to build its description row, binds the table to the grid, then restores column
 * widths, sort, size and location from plugin settings. Browse copies user-picked files into the
 * folder and adds rows; Delete removes the selected file and its row; Apply and OK import the
 * selected file and push its test configurations into each eligible measurement. Closing the form
 * writes the layout back to settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface
{
    internal partial class ApplyConfiguration : BaseForm
    {
        /// <summary>
        /// File names only, not paths, found in the configuration folder; rebuilt by
        /// FillConfigurationFilesList, which keeps each name at most once.
        /// </summary>
        private readonly List<string> configurationFilesList;
        /// <summary>
        /// Names copied into the configuration folder during one Browse action; cleared at the
        /// start of each browse and turned into grid rows by UpdateConfigurationListTable.
        /// </summary>
        private readonly List<string> importConfigFilesList;

        /// <summary>
        /// Folder used to rebuild full paths for apply, delete and newly imported rows. It is
        /// assigned at the end of the constructor, after InitConfigurationDialog has already run,
        /// so only the later event handlers read its final value.
        /// </summary>
        private readonly string configurationFilePath;

        internal ApplyConfiguration(IFastReporterServicesProvider fastReporterServiceProvider)
        {
            // Must run first because every later step touches the grid and buttons it creates.
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            // The lists are created before InitConfigurationDialog, which fills
            // configurationFilesList.
            configurationFilesList = new List<string>();
            importConfigFilesList = new List<string>();
            InitConfigurationDialog();

            c1FlexGrid1.SelChange += c1FlexGrid1_SelChange;
            LoadSizeAndLocation();

            // Example: a template path of C:\Data\Templates gives C:\Data, so the folder becomes
            // C:\Data\Configuration Files\OLTS; if GetDirectoryName returns null, the empty string
            // leaves a relative "Configuration Files\OLTS".
            var paths = fastReporterServiceProvider.GetService<IApplicationSetting>().DefaultProjectTemplatePath;
            var parenNewPath = Path.GetDirectoryName(paths) ?? string.Empty;
            configurationFilePath = Path.Combine(parenNewPath, @"Configuration Files\OLTS");
        }

        /// <summary>
        /// Any change of selection re-enables Apply and Delete, which an empty list, a delete of
        /// the last row or a previous Apply may have disabled.
        /// </summary>
        private void c1FlexGrid1_SelChange(object sender, EventArgs e)
        {
            if (!ApplyButton.Enabled)
            {
                ApplyButton.Enabled = true;
            }

            if (!btnDelete.Enabled)
            {
                btnDelete.Enabled = true;
            }
        }

        #region MANAGE FILES BUTTON
        /// <summary>
        /// The order matters: styling sets AutoGenerateColumns so binding creates the grid columns,
        /// the columns exist in the table before rows are added, and RefreshGrid and ApplySort need
        /// the bound columns.
        /// </summary>
        private void InitConfigurationDialog()
        {
            SetGridStyle();

            var configurationFileData = new ResultDataTable("Data");
            BuildConfigurationDataTableColumn(configurationFileData);

            FillConfigurationFilesTable();
            FillFileInfoData(configurationFileData);

            c1FlexGrid1.DataSource = configurationFileData;
            // Counts data rows only, so the grid's header row does not keep the buttons enabled.
            if (configurationFileData.Rows.Count == 0)
            {
                ApplyButton.Enabled = false;
                btnDelete.Enabled = false;
            }
            RefreshGrid();
            ApplySort();
        }

        /// <summary>
        /// Adds one row per listed file that exists and yields a non-empty description. showOnce
        /// limits the invalid-file message to one per load, even when several rows fail to be
        /// added.
        /// </summary>
        private void FillFileInfoData(ResultDataTable configurationFileData)
        {
            var showOnce = true;
            // Same folder that FillConfigurationFilesTable scanned, taken from the parent of the
            // predefined thresholds path.
            var parentNewPath = Directory.GetParent(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath).FullName;
            var orginalFilePath = Path.Combine(parentNewPath, @"Configuration Files\OLTS");

            foreach (var file in configurationFilesList)
            {
                var filePath = configurationFilePath + "\\" + file;
                var description = string.Empty;
                var finalPath = orginalFilePath + filePath;
                if (File.Exists(finalPath))
                {
                    // FillOltsDescription deletes a file that fails to import and hands back the
                    // empty string, so such a file never gets a row.
                    description = FillOltsDescription(description, finalPath);

                    if (description != string.Empty)
                    {
                        var newRow = configurationFileData.NewRow();
                        try
                        {
                            newRow[Resource.CONFIG_DIALOG_FILE_NAME] = file;
                            newRow[Resource.CONFIG_DIALOG_DESCRIPTION] = description;
                            configurationFileData.Rows.Add(newRow);
                        }
                        catch
                        {
                            if (showOnce)
                            {
                                MessageBox.Show(this,
                                                string.Format(
                                                              Resource.Message_NotValidConfigFile,
                                                              Environment.NewLine),
                                                Application.ProductName,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                                showOnce = false;
                            }

                            // Deletes using finalPath, which is built from the stored
                            // configuration folder and the file name.
                            DeleteCorruptedFile(finalPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports the file and returns the summary of its test configurations. On a failed import
        /// (null model) the file is deleted and the incoming description is returned unchanged.
        /// Each configuration overwrites description in turn, so with several configurations only
        /// the last one's summary survives. The error code from the import is not used.
        /// </summary>
        private static string FillOltsDescription(string description, string finalPath)
        {
            TestConfigModel? model;
            FileErrorCode code;
            model = OltsTestConfigurationFactory.Import(finalPath, out code);
            if (model == null)
            {
                DeleteCorruptedFile(finalPath);
            }
            else
            {
                var wLs = new Wavelength[1];
                foreach (var config in model.TestConfigurations)
                {
                    description = config.GetGlobalSummary(wLs, true, true, true);
                }
            }

            return description;
        }

        /// <summary>
        /// Any exception from File.Delete is swallowed, so one undeletable file does not stop
        /// listing or importing the others.
        /// </summary>
        private static void DeleteCorruptedFile(string filenamePath)
        {
            try
            {
                File.Delete(filenamePath);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Applies the saved column widths. Both checks guard against an unbound grid and against a
        /// column that was not generated under the resource name.
        /// </summary>
        private void RefreshGrid()
        {
            if (c1FlexGrid1.Cols != null && c1FlexGrid1.Cols.Count != 0)
            {
                if (c1FlexGrid1.Cols.Contains(Resource.CONFIG_DIALOG_FILE_NAME))
                {
                    c1FlexGrid1.Cols[Resource.CONFIG_DIALOG_FILE_NAME].Width =
                        OLTSPlugSettings.Default.ApplyConfigDialogNameColWidth;
                }

                if (c1FlexGrid1.Cols.Contains(Resource.CONFIG_DIALOG_DESCRIPTION))
                {
                    c1FlexGrid1.Cols[Resource.CONFIG_DIALOG_DESCRIPTION].Width =
                        OLTSPlugSettings.Default.ApplyConfigDialogDescriptionColWidth;
                }
            }
        }

        /// <summary>
        /// An empty saved sort type means no sort was stored, so the grid falls back to ascending
        /// on column index 1. Any other stored text than the name of SortFlags.Ascending sorts
        /// descending; for example "Descending" and "None" both give SortFlags.Descending.
        /// </summary>
        private void ApplySort()
        {
            if (OLTSPlugSettings.Default.ApplyConfigDialogSortType != "")
            {
                var sortOrder = OLTSPlugSettings.Default.ApplyConfigDialogSortType ==
                                SortFlags.Ascending.ToString()
                                    ? SortFlags.Ascending
                                    : SortFlags.Descending;
                c1FlexGrid1.Sort(sortOrder,
                                 OLTSPlugSettings.Default.ApplyConfigDialogSortColumIndex);
            }
            else
            {
                c1FlexGrid1.Sort(SortFlags.Ascending, 1);
            }
        }

        /// <summary>
        /// If the predefined thresholds folder does not exist, nothing is scanned and
        /// configurationFilesList keeps its previous contents, empty on first load.
        /// </summary>
        private void FillConfigurationFilesTable()
        {
            if (Directory.Exists(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath))
            {
                var parentNewPath = Directory.GetParent(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath).FullName;
                var orginalFilePath = Path.Combine(parentNewPath, @"Configuration Files\OLTS");
                FillConfigurationFilesList(orginalFilePath);
            }
        }

        /// <summary>
        /// Clears the list first so a rescan never doubles entries; the filter becomes "*.oltscfg".
        /// </summary>
        private void FillConfigurationFilesList(string path)
        {
            configurationFilesList.Clear();
            var filter = string.Format("*{0}", ".oltscfg");
            if (Directory.Exists(path))
            {
                var di = new DirectoryInfo(path);
                foreach (var thresholdFile in di.GetFiles(filter))
                {
                    var filename = Path.GetFileName(thresholdFile.FullName);
                    if (!configurationFilesList.Contains(filename))
                    {
                        configurationFilesList.Add(filename);
                    }
                }
            }
        }

        /// <summary>
        /// The two column names come from resources and are the same keys used to read and write
        /// table rows and to look up grid columns in RefreshGrid and SaveDialogSizeAndLocation.
        /// </summary>
        private void BuildConfigurationDataTableColumn(ResultDataTable configurationFileData)
        {
            configurationFileData.Columns.Add(Resource.CONFIG_DIALOG_FILE_NAME);
            configurationFileData.Columns.Add(Resource.CONFIG_DIALOG_DESCRIPTION);
        }

        /// <summary>
        /// Row 0 is the grid header, hence the bold centred text. AutoGenerateColumns is set to
        /// true here so that binding the data table creates the columns.
        /// </summary>
        private void SetGridStyle()
        {
            c1FlexGrid1.FocusRect = FocusRectEnum.None;
            c1FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            c1FlexGrid1.AllowDragging = AllowDraggingEnum.None;
            c1FlexGrid1.AllowResizing = AllowResizingEnum.Columns;
            c1FlexGrid1.AllowSorting = AllowSortingEnum.SingleColumn;
            c1FlexGrid1.SelectionMode = SelectionModeEnum.Row;
            c1FlexGrid1.AllowEditing = false;
            c1FlexGrid1.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
            c1FlexGrid1.Rows[0].StyleDisplay.Font = new Font(c1FlexGrid1.Rows[0].StyleDisplay.Font,
                                                             FontStyle.Bold);
            c1FlexGrid1.Styles[CellStyleEnum.Subtotal0].BackColor = Color.Blue;
            c1FlexGrid1.AutoSizeRows();
            c1FlexGrid1.ExtendLastCol = true;
            c1FlexGrid1.AutoGenerateColumns = true;
            c1FlexGrid1.ShowSort = true;
        }

        /// <summary>
        /// Paired with SaveDialogSizeAndLocation, which stores these values when the form closes.
        /// </summary>
        private void LoadSizeAndLocation()
        {
            Location = OLTSPlugSettings.Default.ApplyConfigurationDialogLocation;
            Size = OLTSPlugSettings.Default.ApplyConfigurationDialogSize;
        }
        #endregion

        #region APPLY ON SELECTED FILE
        /// <summary>
        /// Apply is disabled before running so a repeated click cannot apply the same file again;
        /// the next selection change re-enables it, and OK only applies while it is enabled.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            ApplyButton.Enabled = false;
            ApplySelectedConfiguration();
        }

        /// <summary>
        /// Imports the selected file from configurationFilePath and applies each of its test
        /// configurations to every measurement of the selected OLTS Bidir or OLTS Duplex files, and
        /// to their linked measurements. Failures per measurement are reported but do not stop the
        /// loop. Certification information is updated for all opened measurements whether or not
        /// the import worked.
        /// </summary>
        private void ApplySelectedConfiguration()
        {
            // RowSel is a grid row index, where 0 is the header row.
            var rowindex = c1FlexGrid1.RowSel;

            var selectedRow = c1FlexGrid1.Rows[rowindex];
            var file = string.Empty;
            if (c1FlexGrid1.Rows.Count > 0)
            {
                file = selectedRow[Resource.CONFIG_DIALOG_FILE_NAME].ToString();
            }

            TestConfigModel? model;
            FileErrorCode code;
            model = OltsTestConfigurationFactory.Import(configurationFilePath + "\\" + file, out code);

            if (model != null)
            {
                var thresholdOperationService = new OltsThresholdOperations();
                var userResponse = string.Empty;

                // Only files whose type is "OLTS Bidir" or "OLTS Duplex" are updated; each file of
                // any other type produces its own not-applied message.
                foreach (ITestFile fileInfo in ServiceRepository.FilesWindowServices.SelectedFiles)
                {
                    if (fileInfo.FileType.Equals("OLTS Bidir") || fileInfo.FileType.Equals("OLTS Duplex"))
                    {
                        foreach (IMeasurement measurementInfo in fileInfo.Measurements)
                        {
                            try
                            {
                                UpdateConfig(model, measurementInfo);

                                // For these measurements the linked measurement is updated too,
                                // unless it is null or already among the selected measurements.
                                var olgMeasurement = measurementInfo as OltsxMeasurement;
                                if (olgMeasurement != null)
                                {
                                    var linkedMeasurement =
                                        thresholdOperationService.GetLinkedMeasurement(olgMeasurement);

                                    if (!ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(
                                            linkedMeasurement) &&
                                        linkedMeasurement != null)
                                    {
                                        UpdateConfig(model, linkedMeasurement);
                                    }
                                }
                            }
                            catch
                            {
                                // With more than one selected measurement the dialog offers OK and
                                // OK to all; once OK to all is chosen, userResponse suppresses the
                                // dialog for the rest of this apply. With one or no selected
                                // measurement a plain OK dialog is shown for every failure.
                                if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
                                {
                                    if (userResponse != Resource.OKtoAll)
                                    {
                                        MessageDialog notapplyDialog =
                                            new MessageDialog(SystemIcons.Information,
                                                              Application.ProductName,
                                                              Resource.Message_ConfigNotapplied,
                                                              Resource.OK,
                                                              Resource.OK, Resource.OKtoAll);
                                        notapplyDialog.ShowDialog(this);
                                        userResponse = notapplyDialog.SelectedButtonText;
                                        notapplyDialog.Dispose();
                                    }
                                }

                                else
                                {
                                    MessageDialog notapplyDialog = new MessageDialog(SystemIcons.Information,
                                                                                     Application
                                                                                         .ProductName,
                                                                                     Resource
                                                                                         .Message_ConfigNotapplied, Resource.OK,
                                                                                     Resource.OK);
                                    notapplyDialog.ShowDialog(this);
                                    notapplyDialog.Dispose();
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resource.Message_ConfigNotapplied,
                                        Application.ProductName, MessageBoxButtons.OK,
                                        MessageBoxIcon
                                            .Exclamation);
                    }
                }

                // The view refresh and window update run only when the import produced a model.
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowService
                                                                                   .SelectedMeasurements);
                OltsFileProcessing.UpdateFilesAndMeasurementsWindow();
            }
            else
            {
                MessageDialog notapplyDialog = new MessageDialog(SystemIcons.Information,
                                                                 Application.ProductName,
                                                                 Resource.Message_ConfigNotapplied,
                                                                 Resource.OK,
                                                                 Resource.OK);
                notapplyDialog.ShowDialog(this);
                notapplyDialog.Dispose();
            }

            // Runs after both branches, so opened measurements are re-certified even when nothing
            // was applied.
            OltsFileProcessing.UpdateCertificationInformation(
                                                              ServiceRepository.MeasurementWindowService.OpenedMeasurements,
                                                              true);
        }

        /// <summary>
        /// For each test configuration, applies it to the underlying reader object and then copies
        /// it onto the wrapper: an OltsxMeasurement gets a clone whose FiberTypes are taken from
        /// the reader's configuration after the apply, and a ManualMeasurement gets the
        /// configuration itself with its loss limits converted. UpdateMeasurements is called once,
        /// after all configurations, with the APPLYCONFIG field. Any exception, such as a reader
        /// object that is not a Measure, propagates to the catch in ApplySelectedConfiguration.
        /// </summary>
        private static void UpdateConfig(TestConfigModel testConfigModel, IMeasurement measurement)
        {
            var field= new Field("APPLYCONFIG","APPLYCONFIG");
            foreach (var config in testConfigModel.TestConfigurations)
            {
                var measure = measurement.MeasurementReaderObject as Measure;
                measure.ApplyTestConfiguration(config);

                if (measurement is OltsxMeasurement olgMeasurement)
                {
                    olgMeasurement.TestConfiguration = config.CloneForMeasure();
                    olgMeasurement.TestConfiguration.FiberTypes = ((OltsMeasurement)measure).TestConfiguration.FiberTypes;
                }
                else if (measure is ManualMeasurement manualMeasurement)
                {
                    manualMeasurement.TestConfiguration = config;
                    OltsMeasurment.ConvertManualLossLimits(manualMeasurement, true);
                }
            }
            measurement.UpdateMeasurements(field);
        }

        /// <summary>
        /// Starts in the last import folder, or the user's Documents folder when none is saved. A
        /// name is added to importConfigFilesList only once and only when ImportFileToTheLocation
        /// reports a fresh copy. The saved import path comes from FileName, which with several
        /// selected files is the first one.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            var initialDirectory = string.IsNullOrEmpty(OLTSPlugSettings.Default.ApplyConfigurationImportPath)
                                       ? Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                       : OLTSPlugSettings.Default.ApplyConfigurationImportPath;
            var userSelectionDialog = new OpenFileDialog
            {
                Filter = Resource.oltsConfigurationFile + "(*.oltscfg)|*.oltscfg",
                InitialDirectory = initialDirectory,
                Multiselect = true
            };

            importConfigFilesList.Clear();

            // The open dialog is owned by the main application form, not by this dialog.
            if (userSelectionDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
            {
                foreach (var fileFullName in userSelectionDialog.FileNames)
                {
                    var filename = Path.GetFileName(fileFullName);
                    if (!importConfigFilesList.Contains(filename) && ImportFileToTheLocation(fileFullName))
                    {
                        importConfigFilesList.Add(filename);
                    }
                }
                UpdateConfigurationListTable();
                OLTSPlugSettings.Default.ApplyConfigurationImportPath =
                    Path.GetDirectoryName(userSelectionDialog.FileName);
            }

            userSelectionDialog.Dispose();
        }

        /// <summary>
        /// Copies one file into the folder beside the predefined thresholds path, creating the
        /// folder if needed. Returns true only for a new copy. When the name already exists and the
        /// user agrees to overwrite, the copy replaces it and the existing row's description is
        /// refreshed, but false is returned so no second row is added. Example: re-importing
        /// a.oltscfg, answering Yes, gives one updated row and false.
        /// </summary>
        private bool ImportFileToTheLocation(string fullFilename)
        {
            var importSucceeded = false;
            var filename = Path.GetFileName(fullFilename);

            var parentNewPath = Directory.GetParent(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath).FullName;
            var thresholdFilePath = Path.Combine(parentNewPath, @"Configuration Files\OLTS");
            if (!Directory.Exists(thresholdFilePath))
            {
                Directory.CreateDirectory(thresholdFilePath);
            }

            var filenamePath = thresholdFilePath + "\\" + filename;

            if (!File.Exists(filenamePath))
            {
                try
                {
                    File.Copy(Path.GetFullPath(fullFilename), thresholdFilePath + "\\" + filename);
                    importSucceeded = true;
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(Resource.Message_Cannotfound, filename),
                                    Application.ProductName, MessageBoxButtons.OK,
                                    MessageBoxIcon
                                        .Asterisk);
                }
            }
            else
            {
                if (MessageBox.Show(string.Format(Resource.Message_SaveAsFileExist, filename),
                                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) ==
                    DialogResult.Yes)
                {
                    try
                    {
                        File.Copy(Path.GetFullPath(fullFilename), thresholdFilePath + "\\" + filename, true);
                        UpdateConfigListAfterOverwrite(fullFilename);
                    }
                    catch
                    {
                        MessageBox.Show(this,
                                        string.Format(Resource.Message_Cannotfound,
                                                      Path.GetFileName(fullFilename),
                                                      Environment.NewLine),
                                        Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon
                                            .Asterisk);
                    }
                }
            }

            return importSucceeded;
        }

        /// <summary>
        /// Recomputes the description of every row whose file name matches the name of the given
        /// path; FillOltsDescription receives that path as passed in, here the full path chosen in
        /// the open dialog.
        /// </summary>
        private void UpdateConfigListAfterOverwrite(string fileName)
        {
            if (c1FlexGrid1.DataSource is DataTable dataTable)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    if (row[Resource.CONFIG_DIALOG_FILE_NAME].ToString() ==
                        Path.GetFileName(fileName))
                    {
                        var description = string.Empty;
                        description = FillOltsDescription(description, fileName);
                        row[Resource.CONFIG_DIALOG_FILE_NAME] = Path.GetFileName(fileName);
                        row[Resource.CONFIG_DIALOG_DESCRIPTION] = description;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row per newly imported name, reading the copy under configurationFilePath. A
        /// failed import leaves model null, so reading its configurations throws; that case and any
        /// other failure show the invalid-file message and delete the copied file.
        /// </summary>
        private void UpdateConfigurationListTable()
        {
            if (c1FlexGrid1.DataSource is DataTable dataTable)
            {
                foreach (string file in importConfigFilesList)
                {
                    string filePath = configurationFilePath + "\\" + file;
                    var newRow = dataTable.NewRow();
                    try
                    {
                        var description = string.Empty;

                        TestConfigModel? model;
                        FileErrorCode code;

                        model = OltsTestConfigurationFactory.Import(filePath, out code);
                        var wLs = new Wavelength[2];
                        foreach (var config in model.TestConfigurations)
                        {
                            description = config.GetGlobalSummary(wLs, true, true, true);
                        }

                        newRow[Resource.CONFIG_DIALOG_FILE_NAME] = file;
                        newRow[Resource.CONFIG_DIALOG_DESCRIPTION] = description;
                        dataTable.Rows.Add(newRow);
                    }
                    catch
                    {
                        MessageBox.Show(this,
                                        string.Format(
                                                      Resource.Message_NotValidConfigFile, file,
                                                      Environment.NewLine),
                                        Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon
                                            .Asterisk);
                        DeleteCorruptedFile(filePath);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the full path of the file in the given row, or an empty string for row 0 (the
        /// header) or a negative index meaning no selection; callers treat the empty string as
        /// nothing to act on.
        /// </summary>
        private string GetSelectedFilePath(int selectedRowIndex)
        {
            string didFileExist = string.Empty;
            if (selectedRowIndex > 0 && c1FlexGrid1.Rows.Count > 0)
            {
                var configurationFile = c1FlexGrid1.Rows[selectedRowIndex][Resource.CONFIG_DIALOG_FILE_NAME].ToString();
                didFileExist = configurationFilePath + "\\" + configurationFile;
            }

            return didFileExist;
        }

        private void CancelApplyConfigButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Applies only while Apply is still enabled, meaning a row was selected and not applied
        /// since; the form closes either way.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (ApplyButton.Enabled)
            {
                ApplySelectedConfiguration();
            }

            Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteFileFromGrid();
        }

        /// <summary>
        /// Asks for confirmation, deletes the file, then removes the row, so a failed delete such
        /// as a read-only file leaves the row in place and shows the read-only message. A grid with
        /// only its header row left (Rows.Count of 1) disables Apply and Delete.
        /// </summary>
        private void DeleteFileFromGrid()
        {
            string filePath = string.Empty;
            var selected = c1FlexGrid1.RowSel;
            try
            {
                filePath = GetSelectedFilePath(selected);
                if (!string.IsNullOrEmpty(filePath) && MessageBox.Show(Resource.Message_DeleteConfirmation,
                                                                      Application
                                                                          .ProductName, MessageBoxButtons.YesNo,
                                                                      MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    File.Delete(filePath);
                    DeleteRowsFromGrid(selected);
                }
            }
            catch
            {
                MessageBox.Show(this,
                                string.Format(
                                              Properties.Resource.Message_ReadonlyConfigFile,
                                              Path.GetFileName(filePath),
                                              Environment.NewLine),
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon
                                    .Asterisk);
            }

            if (c1FlexGrid1.Rows.Count == 1)
            {
                ApplyButton.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        private void DeleteRowsFromGrid(int selectedRowIndex)
        {
            c1FlexGrid1.Rows.Remove(selectedRowIndex);
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form before the grid: Escape
        /// cancels and closes, Delete removes the selected file.
        /// </summary>
        private void ApplyConfiguration_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            if (e.KeyCode == Keys.Delete)
            {
                DeleteFileFromGrid();
            }
        }

        /// <summary>
        /// Every close path, including Escape and Cancel, saves the dialog layout.
        /// </summary>
        private void ApplyConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveDialogSizeAndLocation();
        }

        /// <summary>
        /// Stores location, size, both column widths and the current sort column and direction,
        /// read back by LoadSizeAndLocation, RefreshGrid and ApplySort; Save persists them.
        /// </summary>
        private void SaveDialogSizeAndLocation()
        {
            OLTSPlugSettings.Default.ApplyConfigurationDialogLocation = Location;
            OLTSPlugSettings.Default.ApplyConfigurationDialogSize = Size;
            OLTSPlugSettings.Default.ApplyConfigDialogNameColWidth =
                Convert.ToInt32(c1FlexGrid1.Cols[Resource.CONFIG_DIALOG_FILE_NAME].Width);
            OLTSPlugSettings.Default.ApplyConfigDialogDescriptionColWidth =
                Convert.ToInt32(c1FlexGrid1.Cols[Resource.CONFIG_DIALOG_DESCRIPTION].Width);
            OLTSPlugSettings.Default.ApplyConfigDialogSortColumIndex = c1FlexGrid1.SortColumn.Index;
            OLTSPlugSettings.Default.ApplyConfigDialogSortType = c1FlexGrid1.SortColumn.Sort.ToString();

            OLTSPlugSettings.Default.Save();
        }
    }
}
