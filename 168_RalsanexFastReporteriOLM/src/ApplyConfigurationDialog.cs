/*
 * Lists the configuration files kept in a folder beside the default project template, shows their
 * details in a sortable grid and applies the selected one to the measurement files currently
 * selected. The constructor builds a table with a fixed column order, fills it from the folder and
 * binds it to the grid; Browse copies further files into the folder and adds them as rows. The
 * Apply button's enabled state records whether the current selection still has to be applied, so
 * OK applies only when Apply was not already used. Window size, location, column widths and sort
 * are read from user settings when the dialog opens and written back on closing.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Winforms.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.iOLM
{
    public partial class ApplyConfigurationDialog : BaseForm
    {
        /// <summary>
        /// Created and placed on the form by InitializeComponent; all code here assumes it exists,
        /// so InitializeComponent must run before any method touches it.
        /// </summary>
        private C1FlexGrid configurationFilesGrid;
        /// <summary>
        /// File names, with extension, found in the configuration folder on the last scan;
        /// duplicates are never added.
        /// </summary>
        private List<string> configurationFilesList;
        /// <summary>
        /// Names of the files copied into the folder by the latest Browse; cleared at the start of
        /// each Browse.
        /// </summary>
        private readonly List<string> importConfigFilesList;
        /// <summary>
        /// Data source bound to the grid; each row describes one readable configuration file.
        /// </summary>
        private ResultDataTable configurationFileData;
        /// <summary>
        /// Example: a template path of C:\Data\Default.tpl gives C:\Data\Configuration Files.
        /// </summary>
        private readonly string configurationFilePath;
        private readonly IFastReporterServicesProvider fastReporterServiceProvider;
        private readonly ApplyConfiguration objApplyConfiguration;
        /// <summary>
        /// When false, Apply stays disabled and OK only returns the selected path without applying
        /// anything.
        /// </summary>
        private readonly bool applyConfigOnDialogClose;
        public string SelectedFilePath { get; set; }
        public ApplyConfigurationDialog(IFastReporterServicesProvider fastReporterServiceProvider, bool applyConfigOnDialogClose)
        {
            // Controls do not exist until InitializeComponent has run, so the Apply button is set
            // up after it.
            this.fastReporterServiceProvider = fastReporterServiceProvider;
            this.applyConfigOnDialogClose = applyConfigOnDialogClose;
            this.objApplyConfiguration = new ApplyConfiguration(); 
            this.configurationFilePath = Path.GetDirectoryName(fastReporterServiceProvider.GetService<IApplicationSetting>().DefaultProjectTemplatePath) + "\\Configuration Files";
            InitializeComponent();
            if (applyConfigOnDialogClose)
            {
                ApplyButton.Enabled = true;
            }
            else
            {
                ApplyButton.Enabled = false;
            }
            this.StartPosition = FormStartPosition.CenterParent;
            this.importConfigFilesList = new List<string>();
            // Loading the table may disable Apply again when the folder holds no readable file.
            InitConfigurationDialog();
            this.configurationFilesGrid.SelChange += configurationFilesGrid_SelChange;
            this.configurationFilesGrid.OwnerDrawCell += configurationFilesGrid_OwnerDrawCell;
            // Saved size and location are applied last, after the controls are laid out.
            LoadSizeAndLocation();
        }

        /// <summary>
        /// Replaces the text of the "Config Name" column, which holds the certification flag, with
        /// an image for rows whose flag is set and an empty cell for the rest; row 0 is the header
        /// and is drawn normally.
        /// </summary>
        private void configurationFilesGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Text != null)
            {
                if (configurationFilesGrid.Cols[e.Col].Name == "Config Name" && e.Row > 0)
                {
                    // The flag comes from a bool stored in a text column, so a set flag reads
                    // "True". Example: a 40x18 cell and a 16x16 image put the image 12 pixels in
                    // and 1 pixel down.
                    if (e.Text == "True")
                    {
                        // The background is drawn first and the border last, so the image sits
                        // inside the border.
                        e.DrawCell(DrawCellFlags.Background);
                        Image image = Winforms.Properties.Resources.VisualClue;
                        e.Graphics.DrawImage(image, new Point((e.Bounds.Left + (e.Bounds.Width / 2)) - (image.Width / 2), (e.Bounds.Top + (e.Bounds.Height / 2)) - (image.Height / 2)));
                        e.DrawCell(DrawCellFlags.Border);
                    }
                    else
                    {
                        e.DrawCell(DrawCellFlags.Background);
                        e.DrawCell(DrawCellFlags.Border);
                    }
                }
            }
        }

        private void LoadSizeAndLocation()
        {
            this.Location = Properties.Settings.Default.ApplyConfigurationDialogLocation; 
            this.Size = Properties.Settings.Default.ApplyConfigurationDialogSize;
        }

        /// <summary>
        /// Re-enables Apply after a new row is chosen so the new selection can be applied, but only
        /// when this dialog applies configurations.
        /// </summary>
        void configurationFilesGrid_SelChange(object sender, System.EventArgs e)
        {
            if (ApplyButton.Enabled == false)
            {
                if (applyConfigOnDialogClose)
                {
                    ApplyButton.Enabled = true;
                }
                else
                {
                    ApplyButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Column order is set before rows are added, and the grid gets its data source only after
        /// the table is filled.
        /// </summary>
        private void InitConfigurationDialog()
        {
            SetGridStyle();
            configurationFileData = new ResultDataTable("ConfigFileDataTable");
            BuildConfigurationDataTableColumn(configurationFileData);
            FillConfigurationFilesTable(configurationFileData);
            FillFileInfoData(configurationFileData);
            configurationFilesGrid.DataSource = configurationFileData;
            // The flag column's header is set to a single space so no caption text shows above the
            // images.
            configurationFilesGrid.Cols["Config Name"].Caption = " ";

            if (configurationFileData.Rows.Count == 0)
            {
                ApplyButton.Enabled = false;
            }
            // Column widths and sort are restored only after binding, since the columns are
            // generated from the table.
            RefreshGrid();
            ApplySort();
        }

        private void AssignVisualClueForCertificationConfig()
        {
            Image image = Winforms.Properties.Resources.VisualClue;
            
            int colIndex = configurationFileData.Columns["VisualClue"].Ordinal;
            for (int rowIndex = 0; rowIndex < configurationFileData.Rows.Count; rowIndex++)
            {
                if (configurationFileData.Rows[rowIndex]["Config Name"].ToString() == "true")
                {
                    configurationFilesGrid.SetCellImage(rowIndex + 1, colIndex, image);
                }
            }
        }

        /// <summary>
        /// Restores the sort saved by SaveDialogSizeAndLocation. With no saved sort type, column
        /// index 1 is sorted ascending; any saved type other than Ascending is treated as
        /// Descending.
        /// </summary>
        private void ApplySort()
        {
            if (Properties.Settings.Default.ApplyConfigDialogSortType != "")
            {
                if (Properties.Settings.Default.ApplyConfigDialogSortType == SortFlags.Ascending.ToString())
                {
                    configurationFilesGrid.Sort(SortFlags.Ascending, Properties.Settings.Default.ApplyConfigDialogSortColumIndex);
                }
                else
                {
                    configurationFilesGrid.Sort(SortFlags.Descending, Properties.Settings.Default.ApplyConfigDialogSortColumIndex);
                }
            }
            else
            {
                configurationFilesGrid.Sort(SortFlags.Ascending, 1);
            }
        }

        /// <summary>
        /// Puts the saved width on each known column the grid contains; columns that are absent are
        /// skipped.
        /// </summary>
        void RefreshGrid()
        {
            if (configurationFilesGrid.Cols != null && configurationFilesGrid.Cols.Count != 0)
            {
                if (configurationFilesGrid.Cols.Contains("Config Name"))
                {
                    configurationFilesGrid.Cols["Config Name"].Width = Properties.Settings.Default.ApplyConfigDialogVisualClueColWidth;
                }
                if (configurationFilesGrid.Cols.Contains(Resources.CONFIG_DIALOG_FILE_NAME))
                {
                    configurationFilesGrid.Cols[Resources.CONFIG_DIALOG_FILE_NAME].Width = Properties.Settings.Default.ApplyConfigDialogNameColWidth;  
                }

                if (configurationFilesGrid.Cols.Contains(Resources.PORT))
                {
                    configurationFilesGrid.Cols[Resources.PORT].Width = Properties.Settings.Default.ApplyConfigDialogPortColWidth;  
                }

                if (configurationFilesGrid.Cols.Contains(Resources.Identifier_Captions))
                {
                    configurationFilesGrid.Cols[Resources.Identifier_Captions].Width = Properties.Settings.Default.ApplyConfigDialogIdentifiersColWidth;
                }

                if (configurationFilesGrid.Cols.Contains(Resources.SPLITTER_RATIO))
                {
                    configurationFilesGrid.Cols[Resources.SPLITTER_RATIO].Width = Properties.Settings.Default.ApplyConfigDialogSplitterRatioColWidth;
                }
            }
        }

        /// <summary>
        /// Adds one row per file that can be read. A null result skips the file and keeps it; an
        /// exception deletes it from the folder and leaves it out of the table.
        /// </summary>
        private void FillFileInfoData(ResultDataTable configurationFileData)
        {
            DataRow newRow = null;

            // Makes sure the warning appears only once per load, even when several files fail.
            bool errorInFile = true;
            foreach (string item in configurationFilesList)
            {
                newRow = configurationFileData.NewRow();

                string fileName = this.configurationFilePath + "\\" + item;               
                try
                {
                    ConfigFileInfo information = objApplyConfiguration.GetInformation(fileName);
                    if (information != null)
                    {
                        FileIdentifiersandLinkdef(information, newRow);
                        configurationFileData.Rows.Add(newRow);
                    }
                }
                catch
                {
                    if (errorInFile)
                    {
                        MessageBox.Show(this, string.Format(Properties.Resources.Message_WrongFileDelete, Environment.NewLine), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        errorInFile = false;
                    }

                    DeleteCorruptedFile(fileName);
                }
            }
        }

        /// <summary>
        /// Copies the file details into a row, either a new row or one already in the table. Column
        /// names must match those added by BuildConfigurationDataTableColumn.
        /// </summary>
        private void FileIdentifiersandLinkdef(ConfigFileInfo info, DataRow newRow)
        {
            newRow[Resources.CONFIG_DIALOG_FILE_NAME] = info.FileName;
            newRow[Resources.Identifier_Captions] = info.IdentifierList;
            newRow[Resources.SPLITTER_RATIO] = info.SplitterRatio;
            newRow[Resources.PORT] =info.Port;
            newRow["Config Name"] = info.IsICert;
        }

        /// <summary>
        /// The folder is created when missing, so the scan that follows finds an empty list rather
        /// than failing.
        /// </summary>
        private void FillConfigurationFilesTable(ResultDataTable configurationFileData)
        {
            configurationFilesList = new List<string>();
            if (!Directory.Exists(configurationFilePath))
            {
                Directory.CreateDirectory(configurationFilePath);
            }

            FillConfigurationFilesList(this.configurationFilePath);
        }
        /// <summary>
        /// Only names are stored; callers join them with configurationFilePath again when they read
        /// a file.
        /// </summary>
        private void FillConfigurationFilesList(string path)
        {
            configurationFilesList.Clear();

            DirectoryInfo directoryinfo = new DirectoryInfo(path);
            // Pattern is "*.iolmcfg", so only files with that extension are listed.
            string extension = string.Format("*{0}", ".iolmcfg");
            FileInfo[] fileInfo = directoryinfo.GetFiles(extension);

            foreach (FileInfo item in fileInfo)
            {
                string filenameWithExtension = Path.GetFileName(item.FullName);
                if (!configurationFilesList.Contains(filenameWithExtension))
                {
                    configurationFilesList.Add(filenameWithExtension);
                }
            }
        }

        /// <summary>
        /// Grid columns are generated from this table, so the order here is the on-screen order and
        /// the index the saved sort refers to.
        /// </summary>
        private static void BuildConfigurationDataTableColumn(ResultDataTable configurationFileData)
        {
            configurationFileData.Columns.Add("Config Name");
            configurationFileData.Columns.Add(Resources.CONFIG_DIALOG_FILE_NAME);
            configurationFileData.Columns.Add(Resources.PORT);
            configurationFileData.Columns.Add(Resources.Identifier_Captions);
            configurationFileData.Columns.Add(Resources.SPLITTER_RATIO);
        }

        /// <summary>
        /// Runs before the data source is set. It turns column generation on, overriding the
        /// designer value, so columns come from the table; row 0 is the bold, centered header.
        /// </summary>
        private void SetGridStyle()
        {
            configurationFilesGrid.FocusRect = FocusRectEnum.None;
            configurationFilesGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            configurationFilesGrid.AllowDragging = AllowDraggingEnum.None;
            configurationFilesGrid.AllowResizing = AllowResizingEnum.Columns; 
            configurationFilesGrid.AllowSorting = AllowSortingEnum.SingleColumn;
            configurationFilesGrid.SelectionMode = SelectionModeEnum.Row;
            configurationFilesGrid.AllowEditing = false;
            configurationFilesGrid.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
            configurationFilesGrid.Rows[0].StyleDisplay.Font = new Font(configurationFilesGrid.Rows[0].StyleDisplay.Font, FontStyle.Bold);
            configurationFilesGrid.Styles[CellStyleEnum.SelectedRowHeader].BackColor = Color.Blue;
            configurationFilesGrid.AutoSizeRows();
            configurationFilesGrid.ExtendLastCol = true;
            configurationFilesGrid.AutoGenerateColumns = true;
            configurationFilesGrid.ShowSort = true;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user pick several files and copies each into the configuration folder. Only
        /// files copied fresh get new rows; files that overwrite an existing one update their rows
        /// in ImportFileToOtherLocation.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Properties.Resources.OLMConfigurationFile + "(*.iolmcfg)"+"|*.iolmcfg";

            if (string.IsNullOrEmpty(Properties.Settings.Default.ApplyConfigurationImportPath))
            {
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                dialog.InitialDirectory = Properties.Settings.Default.ApplyConfigurationImportPath;
            }

            dialog.Multiselect = true;
            // The list holds only this Browse's files, so UpdateConfigurationListTable never adds
            // a row twice for an earlier import.
            importConfigFilesList.Clear();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string filenameWithPath  in dialog.FileNames)
                {
                    string filenameWithExtension = Path.GetFileName(filenameWithPath);

                    // Two picked files with the same name from different folders: only the first
                    // is imported.
                    if (!(importConfigFilesList.Contains(filenameWithExtension)))
                    {
                        if (ImportFileToOtherLocation(filenameWithPath))
                        {
                            importConfigFilesList.Add(filenameWithExtension);
                        }
                    }
                }

                UpdateConfigurationListTable();
                // FileName is the first picked file, so its folder becomes the starting folder
                // next time; it is written to disk when the dialog saves its settings on closing.
                Properties.Settings.Default.ApplyConfigurationImportPath = Path.GetDirectoryName(dialog.FileName);

            }
        }

        /// <summary>
        /// Returns true only when the file did not exist in the folder and the copy worked. A
        /// failed copy or a No answer gives false with nothing changed; an accepted overwrite also
        /// gives false, because its rows are updated here rather than added by the caller.
        /// </summary>
        private bool ImportFileToOtherLocation(string fullFilename)
        {
            bool isFileImported = false;
            string filenameWithExtension = Path.GetFileName(fullFilename);

            if (!Directory.Exists(configurationFilePath))
            {
                Directory.CreateDirectory(configurationFilePath);
            }

            if (!File.Exists(configurationFilePath + "\\" + filenameWithExtension))
            {
                try
                {
                    // A copy error is ignored and the file counts as not imported.
                    File.Copy(Path.GetFullPath(fullFilename), configurationFilePath + "\\" + filenameWithExtension);
                    isFileImported = true;
                }
                catch
                {
                }
            }
            else if (MessageBox.Show(String.Format(Properties.Resources.Message_SaveAsFileExist, filenameWithExtension), Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    // Overwrite is true here because the user agreed to replace the file of the
                    // same name.
                    File.Copy(Path.GetFullPath(fullFilename), configurationFilePath + "\\" + filenameWithExtension, true);
                    try
                    {
                        UpdateConfigListAfterOverwrite(fullFilename);
                    }
                    catch
                    {
                        // An invalid overwritten file is reported, deleted and its rows removed.
                        MessageBox.Show(this, string.Format(Properties.Resources.Message_NotValidConfigFile, filenameWithExtension, Environment.NewLine), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DeleteCorruptedFile(configurationFilePath + "\\" + filenameWithExtension);
                        // Runs backwards so removing a row does not shift the rows still to be
                        // checked.
                        for (int rowIndex = configurationFileData.Rows.Count - 1; rowIndex >= 0; rowIndex--)
                        {
                            if (configurationFileData.Rows[rowIndex][Resources.CONFIG_DIALOG_FILE_NAME].ToString() == filenameWithExtension)
                            {
                                configurationFileData.Rows.RemoveAt(rowIndex);
                            }
                        }
                    }
                    isFileImported = false;
                }
                catch
                {
                }
            }

            return isFileImported;
        }

        /// <summary>
        /// Refreshes in place each row whose file name matches, reading the details from the path
        /// passed in. Values change but no row is added or removed, so the foreach stays valid; an
        /// exception from the reader reaches the caller, which deletes the file.
        /// </summary>
        private void UpdateConfigListAfterOverwrite(string fileName)
        {
            foreach (DataRow dataRow in configurationFileData.Rows)
            {
                if (dataRow[Resources.CONFIG_DIALOG_FILE_NAME].ToString() == Path.GetFileName(fileName))
                {
                    ConfigFileInfo information = objApplyConfiguration.GetInformation(fileName);
                    if (information != null)
                    {
                        FileIdentifiersandLinkdef(information, dataRow);
                    }
                }
            }
        }

        /// <summary>
        /// A file that cannot be read is reported and deleted from the folder so it is not listed
        /// on the next scan.
        /// </summary>
        private void UpdateConfigurationListTable()
        {
            foreach (string item in importConfigFilesList)
            {
                DataRow newRow = configurationFileData.NewRow();
                string fileName = this.configurationFilePath + "\\" + item;
                try
                {
                    ConfigFileInfo information = objApplyConfiguration.GetInformation(fileName);
                    if (information != null)
                    {
                        FileIdentifiersandLinkdef(information, newRow);
                        configurationFileData.Rows.Add(newRow);
                    }
                }
                catch
                {
                    MessageBox.Show(this, string.Format(Properties.Resources.Message_NotValidConfigFile, item,Environment.NewLine), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DeleteCorruptedFile(fileName);
                }
            }
        }

        /// <summary>
        /// Any delete error is ignored, so a file that cannot be removed stays in the folder and is
        /// found by the next scan.
        /// </summary>
        private static void DeleteCorruptedFile(string filenamePath)
        {
            try
            {
                File.Delete(filenamePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Apply enabled means the current selection has not been applied yet; after Apply was
        /// clicked, OK only returns the path.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (ApplyButton.Enabled)
            {
                ApplySelectedConfiguration();
            }

            // SelectedFilePath is empty when no data row is selected.
            SelectedFilePath = GetSelectedFilePath();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Does nothing unless the dialog was created to apply configurations. The full file is
        /// applied to the files currently selected in the file window.
        /// </summary>
        private void ApplySelectedConfiguration()
        {
            if (applyConfigOnDialogClose)
            {
                string fileWithPath = GetSelectedFilePath();
                objApplyConfiguration.ApplyConfigurationSelectedMeasurement(fastReporterServiceProvider.GetService<IFileWindowServices>().SelectedFiles, fastReporterServiceProvider,fileWithPath,true,true, ConfigApplyType.FullFile);
            }
        }

        /// <summary>
        /// Row 0 is the header, so only a selected data row gives a path; otherwise an empty string
        /// is returned. The name is read from the grid row, so it follows the on-screen sort order.
        /// </summary>
        private string GetSelectedFilePath()
        {
            string fileWithPath = string.Empty;
            int selectedRow = configurationFilesGrid.RowSel;
            if (selectedRow > 0 && configurationFilesGrid.Rows.Count > 0)
            {
                string filenameWithExtention = configurationFilesGrid.Rows[selectedRow][Resources.CONFIG_DIALOG_FILE_NAME].ToString();
                fileWithPath = this.configurationFilePath + "\\" + filenameWithExtention;
               
            }

            return fileWithPath;
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // Disabled before applying so OK will not apply the same selection a second time;
            // choosing another row enables it again.
            this.ApplyButton.Enabled = false;
            ApplySelectedConfiguration();
        }

        private void ApplyConfigurationDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveDialogSizeAndLocation();
        }

        /// <summary>
        /// Stores window size, location, every column width and the sort column and direction, then
        /// saves, so the next dialog opens as this one closes. SortColumn gives the index and
        /// direction that ApplySort reads back.
        /// </summary>
        private void SaveDialogSizeAndLocation()
        {
            try
            {
                Properties.Settings.Default.ApplyConfigurationDialogSize = this.Size;
                Properties.Settings.Default.ApplyConfigurationDialogLocation = this.Location;
                Properties.Settings.Default.ApplyConfigDialogVisualClueColWidth = Convert.ToInt32(configurationFilesGrid.Cols["Config Name"].Width);
                Properties.Settings.Default.ApplyConfigDialogNameColWidth = Convert.ToInt32(configurationFilesGrid.Cols[Resources.CONFIG_DIALOG_FILE_NAME].Width);
                Properties.Settings.Default.ApplyConfigDialogPortColWidth = Convert.ToInt32(configurationFilesGrid.Cols[Resources.PORT].Width);
                Properties.Settings.Default.ApplyConfigDialogIdentifiersColWidth = Convert.ToInt32(configurationFilesGrid.Cols[Resources.Identifier_Captions].Width);
                Properties.Settings.Default.ApplyConfigDialogSplitterRatioColWidth = Convert.ToInt32(configurationFilesGrid.Cols[Resources.SPLITTER_RATIO].Width);
                Properties.Settings.Default.ApplyConfigDialogSortColumIndex = configurationFilesGrid.SortColumn.Index;
                Properties.Settings.Default.ApplyConfigDialogSortType = configurationFilesGrid.SortColumn.Sort.ToString();
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form receives Escape before the focused control and closes with
        /// Cancel.
        /// </summary>
        private void ApplyConfigurationDialog_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        break;
                    }
            }
        }
    }
}
