/*
 * A dialog that writes the selected OTDR test files to disk in a format picked from a combo box
 * and then updates the application's file window. Bidirectional (BDR) files are split into
 * separate AB and BA unidirectional files, single OTDR files are saved in the chosen format, and
 * AXS measurements go through ExportToSorUtilities. The constructor fills the format list and the
 * target folder from the selection and saved settings. btnOk_Click then walks each file and
 * measurement, and LoadFile decides what to open, select or remove. Overwrite answers
 * (canOverwrite) and "OK to All" choices (isOkToAll, ifAnyErrorDuringSave) live in fields, so one
 * answer carries over to every later file in the same run.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Common;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal sealed class CreateOtdrUniDirFiles : BaseForm
    {
        /// <summary>
        /// The files handed in by the caller; the first one's name supplies the default folder.
        /// </summary>
        private readonly List<ITestFile> selectedFiles;
        /// <summary>
        /// Set when the user picks OK to All in a save-error or access dialog; it suppresses
        /// further such dialogs and makes LoadFile skip all file-window updates.
        /// </summary>
        private bool isOkToAll;
        /// <summary>
        /// Set by CheckIfFileCanSaveProper on No to All or Cancel; from then on btnOk_Click only
        /// adds the remaining files to focusFiles instead of exporting them.
        /// </summary>
        private bool ifAnyErrorDuringSave;
        /// <summary>
        /// True only when more than one file is selected; SaveSorFileException shows its dialog
        /// only while this is true.
        /// </summary>
        private bool toShowFailedExportOkToAll;
        private bool isFailedExportOkToAll;
        private bool isSaveSuccessful;
        /// <summary>
        /// Created by InitializeExportToSorForAxsTestFiles only when some file lacks a
        /// bidirectional measurement; otherwise it stays null, hence the null-conditional reads
        /// below.
        /// </summary>
        private ExportToSorUtilities exportToSor;
        private IContainer components;
        private CheckBox chkboxKeepOriginal;
        private Button btnOk;
        private Button btnCancel;
        private CheckBox chkAutoload;
        private FolderBrowserDialog folderBrowserDialog;
        private Button btnOpenFolder;
        private Label lblSaveIn;
        private TextBox txtPath;
        private Label lblSaveAsType;
        private ComboBox cmbFileFormat;

        /// <summary>
        /// Updated only when a folder is picked through the browse button.
        /// </summary>
        public string FolderPath { get; set; }

        public int FilterIndex
        {
            // Out-of-range indexes are ignored, so with two items a value of 2 or -1 leaves the
            // selection as it was.
            set
            {
                if (value < cmbFileFormat.Items.Count && value >= 0)
                {
                    cmbFileFormat.SelectedIndex = value;
                }
            }
        }

        /// <summary>
        /// Full name of the first selected file; it seeds the folder box and is passed by ref to
        /// GenerateSor.
        /// </summary>
        private string defaultPath = string.Empty;
        /// <summary>
        /// Passed by ref to ExportToSorUtilities; GetSorFileListForAxs later filters it into the
        /// list of files to open.
        /// </summary>
        private List<string> filesToOpenForExport = new List<string>();
        private bool acceptAll = true;
        /// <summary>
        /// Text of the last button chosen in an overwrite prompt; empty means no answer yet, and
        /// Yes to All or No to All keep later files from prompting again.
        /// </summary>
        private string canOverwrite = string.Empty;
        private bool isExportDone = true;

        internal CreateOtdrUniDirFiles(List<ITestFile> selectedTestFiles)
        {
            InitializeComponent();
            // Must be assigned before AddItemsToFileFormatCombobox, which reads selectedFiles.
            selectedFiles = selectedTestFiles;
            AddItemsToFileFormatCombobox();
            // With an empty selection defaultPath stays empty and the folder box stays blank.
            if (selectedFiles.Count > 0)
            {
                defaultPath = selectedFiles[0].FileName;
            }
            if (!string.IsNullOrEmpty(defaultPath))
            {
                txtPath.Text = Path.GetDirectoryName(defaultPath);
            }
            chkboxKeepOriginal.Checked = OtdrPlugSettings.Default.KeepOriginalBdr;
            chkAutoload.Checked = OtdrPlugSettings.Default.LoadAutomaticallyinApplication;
            // Without any BDR file the dialog acts as a SOR export. It hides and clears
            // keep-original, changes the title, and takes the folder from the last SOR export, or
            // the Personal folder when none is stored.
            if (!selectedTestFiles.Any(testFile => testFile.FileType.Equals("BDR")))
            {
                chkboxKeepOriginal.Visible = false;
                chkboxKeepOriginal.Checked = false;
                this.Text = Ralsanex.FastReporter.Common.Properties.Resources.ExportToSORDialougeTitle;
                if (!string.IsNullOrEmpty(defaultPath))
                {
                    txtPath.Text = string.IsNullOrEmpty(OtdrPlugSettings.Default.ExportToSORSaveInPath)
                        ? Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                        : OtdrPlugSettings.Default.ExportToSORSaveInPath;
                }
            }
            SetDpi(this);
        }

        private void AddItemsToFileFormatCombobox()
        {
            // True if any file is not BDR, or, when all are BDR, if any is in a Bellcore 1.00
            // format; the casts in the second test run only in that all-BDR case.
            bool hasNonBdrOrBellcore100Files = selectedFiles.Any(s => !s.FileType.Equals("BDR"))
                || selectedFiles.Any(testFile => ((OtdrFile)testFile).FileFormat.ToString().Contains(FileFormat.Bellcore100.ToString())
                    || ((OtdrFile)testFile).FileFormat.ToString().Contains(FileFormat.DorlerexBellcore100.ToString()));
            cmbFileFormat.Items.Clear();
            // Only OemId 0 and 1 add items; any other value leaves the list empty with no
            // selection.
            switch (ServiceRepository.FeatureController.OemId)
            {
                case 0:
                    // The TRC item is offered only when every file is BDR and none is Bellcore
                    // 1.00; index 0 then makes it the default, otherwise Bellcore 2 is the
                    // default.
                    if (!hasNonBdrOrBellcore100Files)
                    {
                        cmbFileFormat.Items.Add(Resource.OtdrDorlerexTrc);
                    }
                    cmbFileFormat.Items.Add(Resource.OtdrBellcore2);
                    // Bellcore 1 is offered only when no file is an AXS file and some file is
                    // non-BDR or Bellcore 1.00.
                    if (!selectedFiles.Any(testFile => testFile is AxsTestFile) & hasNonBdrOrBellcore100Files)
                    {
                        cmbFileFormat.Items.Add(Resource.OtdrBellcore1);
                    }
                    cmbFileFormat.SelectedIndex = 0;
                    return;
                case 1:
                    cmbFileFormat.Items.Add(Resource.OtdrNorrazoTrc);
                    cmbFileFormat.Items.Add(Resource.OtdrBellcore1Norrazo);
                    cmbFileFormat.Items.Add(Resource.OtdrBellcore2Norrazo);
                    cmbFileFormat.SelectedIndex = 0;
                    return;
            }
        }

        /// <summary>
        /// Maps the selected item text to a FileFormat, falling back to Dorlerex for any text not
        /// matching the four compared resources, and cuts the extension out of the same text.
        /// </summary>
        private FileFormat GetSaveFileFormat(out string extension)
        {
            extension = ".trc";
            string selectedFormat = cmbFileFormat.SelectedItem.ToString();
            FileFormat fileFormat;
            if (selectedFormat == Resource.OtdrDorlerexTrc)
            {
                fileFormat = FileFormat.Dorlerex;
            }
            else if (selectedFormat == Resource.OtdrToolbox6)
            {
                fileFormat = FileFormat.Dorlerex;
            }
            else if (selectedFormat == Resource.OtdrBellcore1)
            {
                fileFormat = FileFormat.DorlerexBellcore100;
            }
            else if (selectedFormat == Resource.OtdrBellcore2)
            {
                fileFormat = FileFormat.DorlerexBellcore200;
            }
            else
            {
                fileFormat = FileFormat.Dorlerex;
            }
            if (selectedFormat != string.Empty)
            {
                // Takes the text after '*' minus its last character. For an item such as "Name
                // (*.sor)", length 12 and '*' at 6 give Substring(7, 4) = ".sor". Without a '*'
                // the index is -1 and only the last character is dropped.
                int starIndex = selectedFormat.IndexOf('*');
                int length = selectedFormat.Length - starIndex - 2;
                extension = selectedFormat.Substring(starIndex + 1, length);
            }
            return fileFormat;
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // Opens the browser at the current folder; the folder box is read-only, so this is the
            // only way to change it.
            folderBrowserDialog.SelectedPath = txtPath.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = folderBrowserDialog.SelectedPath;
                FolderPath = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CreateOTDRUniDirFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the dialog as a cancel without saving settings.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A missing folder only warns and returns, leaving the dialog open.
            if (!Directory.Exists(txtPath.Text))
            {
                string message = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.Message_NoFoundDirectoryOrRemovableDisk, txtPath.Text);
                MessageDialog messageDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, message, Resource.OK, new string[] { Resource.OK, Resource.OkToAll });
                messageDialog.ShowDialog(this);
                return;
            }
            List<string> newFilesAb = new List<string>();
            List<string> newFilesBa = new List<string>();
            ITestFile newTestFileAb = null;
            ITestFile newTestFileBa = null;
            List<ITestFile> generatedFiles = new List<ITestFile>();
            List<ITestFile> filesToSelect = new List<ITestFile>();
            List<string> filesToRemove = new List<string>();
            List<string> focusFiles = new List<string>();
            string extension;
            FileFormat saveFormat = GetSaveFileFormat(out extension);
            List<ITestFile> fileList = new List<ITestFile>();
            int bellcore100FilesCount = 0;
            string bellcoreDialogResult = string.Empty;
            // Permission is checked once on the full folder path; without it nothing is exported,
            // but the dialog still ends with OK below.
            if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(txtPath.Text)))
            {
                // fileList receives every selected file while the Bellcore 1.00 files are counted
                // for the data-loss warning.
                foreach (ITestFile selectedFile in selectedFiles)
                {
                    bellcore100FilesCount = FillFileListAndGetBellcoreFilesCount(fileList, selectedFile, bellcore100FilesCount);
                }
                if (selectedFiles.Count > 1)
                {
                    toShowFailedExportOkToAll = true;
                }
                // Must run before the loop, since the AXS branch calls exportToSor.
                InitializeExportToSorForAxsTestFiles(fileList);
                List<string> finalExportList = new List<string>();
                foreach (ITestFile testFile in fileList)
                {
                    string fullFileName = ((DockWindowInfo)testFile.FileWindowInfo).FullFileName.Value.ToString();
                    // Every processed file's name is kept so LoadFile can drop the originals from
                    // the file window unless keep-original is chosen.
                    filesToRemove.Add(fullFileName);
                    if (ifAnyErrorDuringSave)
                    {
                        focusFiles.Add(((DockWindowInfo)testFile.FileWindowInfo).FullFileName.Value.ToString());
                    }
                    else
                    {
                        FileFormat fileFormat = FileFormat.Dorlerex;
                        OtdrFile otdrFile = testFile as OtdrFile;
                        if (otdrFile != null)
                        {
                            fileFormat = otdrFile.FileFormat;
                        }
                        if (fileFormat.ToString().Contains(FileFormat.Bellcore100.ToString()) || fileFormat.ToString().Contains(FileFormat.DorlerexBellcore100.ToString()))
                        {
                            // The first Bellcore 1.00 file prompts. An OK to All answer is kept in
                            // bellcoreDialogResult, so later files skip the prompt, and Cancel
                            // ends the loop while LoadFile still runs.
                            bellcoreDialogResult = Bellcore100MessageDisplayDialog(bellcoreDialogResult, bellcore100FilesCount);
                            if (bellcoreDialogResult.Equals(Resource.Cancel))
                            {
                                break;
                            }
                        }
                        string exactFileName = Path.GetFileNameWithoutExtension(((DockWindowInfo)testFile.FileWindowInfo).FullFileName.Value.ToString());
                        // Target path is folder, base name and chosen extension, e.g. "Fiber1"
                        // with ".sor" becomes "<folder>\Fiber1.sor".
                        string saveAsFileName = txtPath.Text + "\\" + exactFileName + extension;
                        // With Yes to All already given, the save-as names are focused up front
                        // since no prompt will do it.
                        if (canOverwrite.Equals(Resource.YesToAll))
                        {
                            List<string> saveAsFileNames = OtdrFileProcessing.GetSaveAsFileFullNamesOnSaveAs(saveAsFileName, saveFormat, testFile);
                            focusFiles.AddRange(saveAsFileNames);
                        }
                        bool sorExportAttempted = false;
                        bool sorExported = false;
                        // Only "OTDR" and "BDR" measurement types are handled; others are skipped.
                        foreach (IMeasurement measurement in testFile.Measurements)
                        {
                            switch (measurement.MeasurementType)
                            {
                                case "OTDR":
                                    if (measurement is AxsMeasurement)
                                    {
                                        // AXS measurements are written by the SOR exporter, which
                                        // also opens them when auto-load is checked.
                                        exportToSor.GenerateSor(
                                            txtPath.Text,
                                            (testFile.FileName, testFile.DataReaderObject as OlmData, string.Empty),
                                            chkAutoload.Checked ? IolmFileExportMode.SaveAndOpen : IolmFileExportMode.SaveOnly,
                                            ref defaultPath,
                                            canOverwrite);
                                        break;
                                    }
                                    // A file that also holds a bidirectional measurement is
                                    // written by the BDR case, so its OTDR measurements are
                                    // skipped here.
                                    if (testFile.Measurements.Any(item => item is BidirectionalMeasurement))
                                    {
                                        break;
                                    }
                                    // Takes over an overwrite answer given inside the SOR exporter
                                    // so the next prompt here honors it.
                                    if (exportToSor?.CanOverwrite != string.Empty)
                                    {
                                        canOverwrite = exportToSor?.CanOverwrite;
                                    }
                                    SinglePulseTrace trace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                                    // A file with several measurements gets a name per wavelength,
                                    // e.g. "Fiber1_<wavelength>.sor"; a single one gets
                                    // "Fiber1.sor".
                                    string sorFileName = Path.Combine(txtPath.Text, testFile.Measurements.Count > 1
                                        ? exactFileName + "_" + OtdrFormatter.CurrentFormatter.FormatWavelength(trace.Wavelength) + ".sor"
                                        : exactFileName + ".sor");
                                    // The whole file is saved once, on its first OTDR measurement,
                                    // and later measurements reuse that outcome.
                                    if (!sorExportAttempted)
                                    {
                                        sorExported = ExportToSorForOtdr(testFile, exactFileName, extension, focusFiles, saveFormat, sorFileName);
                                        sorExportAttempted = true;
                                    }
                                    // Only names that exist on disk afterwards are queued for
                                    // auto-loading.
                                    if (sorExported && File.Exists(sorFileName))
                                    {
                                        finalExportList.Add(sorFileName);
                                    }
                                    break;
                                case "BDR":
                                    CreateUnidirFilesFromBidir(measurement, exactFileName, extension, testFile, focusFiles, saveFormat, newFilesAb, newFilesBa, newTestFileAb, newTestFileBa, generatedFiles);
                                    break;
                            }
                        }
                    }
                }
                // Files written by the SOR exporter are appended so auto-load opens them too.
                finalExportList.AddRange(GetSorFileListForAxs(fileList));
                LoadFile(filesToSelect, generatedFiles, filesToRemove, finalExportList, fileList);
            }
            else
            {
                MessageBox.Show(string.Format(Ralsanex.FastReporter.Common.Properties.Resources.Message_FailToAccessPath, txtPath.Text), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Whatever was written, the result is OK, and the settings and telemetry below are
            // recorded.
            DialogResult = DialogResult.OK;
            OtdrPlugSettings.Default.KeepOriginalBdr = chkboxKeepOriginal.Checked;
            OtdrPlugSettings.Default.LoadAutomaticallyinApplication = chkAutoload.Checked;
            // The folder is remembered for SOR exports only, that is when keep-original was hidden
            // by the constructor.
            if (!chkboxKeepOriginal.Visible)
            {
                OtdrPlugSettings.Default.ExportToSORSaveInPath = txtPath.Text;
            }
            ExportTelemetryOperation(fileList);
        }

        private void LoadFile(List<ITestFile> filesToSelect, List<ITestFile> generatedFiles, List<string> filesToRemove, List<string> finalExportList, List<ITestFile> fileList)
        {
            // After OK to All in an error dialog the file window is left untouched.
            if (!isOkToAll)
            {
                // Branch order matters: both boxes, then keep-original alone, then auto-load, then
                // neither.
                if (chkAutoload.Checked && chkboxKeepOriginal.Checked)
                {
                    LoadOtdrDataForAutoLoadAndKeepOrignalCheckbox(filesToSelect, generatedFiles, filesToRemove);
                    return;
                }
                if (chkboxKeepOriginal.Checked)
                {
                    LoadOtdrDataForKeepOriginal(filesToRemove, filesToSelect);
                    return;
                }
                if (chkAutoload.Checked)
                {
                    // SOR results take priority over generated unidirectional files when
                    // auto-loading.
                    if (finalExportList.Count > 0)
                    {
                        ServiceRepository.FilesWindowServices.LoadFiles(finalExportList.ToArray(), MeasurementDirection.None);
                        return;
                    }
                    if (fileList.Any(testFile => testFile.FileType.Equals("BDR")))
                    {
                        LoadOtdrDataForAutoLoad(filesToSelect, generatedFiles, filesToRemove);
                        return;
                    }
                }
                else if (finalExportList.Count == 0)
                {
                    // With neither box checked, originals of BDR files are removed; filesToSelect
                    // is still empty here, so nothing is selected.
                    if (fileList.Any(testFile => testFile.FileType.Equals("BDR")))
                    {
                        ServiceRepository.FilesWindowServices.UpdateFileWindowData(filesToRemove, filesToSelect, false, false);
                    }
                }
            }
        }

        private bool ExportToSorForOtdr(ITestFile otdrFile, string exactFileName, string extension, List<string> focusFiles, FileFormat format, string formattedFileName)
        {
            // The save uses the name built from the chosen extension, while the overwrite check
            // uses the .sor name the caller passes.
            string fileName = GetFileName(exactFileName, extension, "");
            bool canSave = CheckIfFileCanSaveProper(formattedFileName, otdrFile, focusFiles);
            if (canSave)
            {
                if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(txtPath.Text)))
                {
                    try
                    {
                        new FileConverter().Save(otdrFile.DataReaderObject as OtdrData, fileName, format, true);
                    }
                    catch
                    {
                        SaveSorFileException();
                    }
                }
                else
                {
                    NoWritePermissionsDialogBox();
                }
            }
            // Returns the overwrite decision only, not whether Save succeeded; the caller checks
            // File.Exists for that.
            return canSave;
        }

        private void CreateUnidirFilesFromBidir(IMeasurement measurement, string exactFileName, string extension, ITestFile otdrFile, List<string> focusFiles, FileFormat format, List<string> newFilesAb, List<string> newFilesBa, ITestFile newTestFileAb, ITestFile newTestFileBa, List<ITestFile> generatedFiles)
        {
            // Each direction gets its own Clone() of the trace and thresholds before
            // SetTraceInformation modifies them, giving files "<name> AB<ext>" and "<name>
            // BA<ext>".
            BidirectionalTrace bidirectionalTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
            OtdrData otdrDataAb = SetTraceInformation((SinglePulseTrace)((Measure)bidirectionalTrace.TraceAB).Clone(), ((OtdrThreshold)bidirectionalTrace.Thresholds).Clone() as BasicThreshold, LocationsDirection.AToB);
            string fileFullNameAb = GetFileName(exactFileName, extension, "AB");
            OtdrData otdrDataBa = SetTraceInformation((SinglePulseTrace)((Measure)bidirectionalTrace.TraceBA).Clone(), ((OtdrThreshold)bidirectionalTrace.Thresholds).Clone() as BasicThreshold, LocationsDirection.BToA);
            string fileFullNameBa = GetFileName(exactFileName, extension, "BA");
            FileConverter fileConverter = new FileConverter();
            // The AB check may prompt and store an answer in canOverwrite, while the BA check's
            // result decides whether both files are written.
            CheckIfFileCanSaveProper(fileFullNameAb, otdrFile, focusFiles);
            if (CheckIfFileCanSaveProper(fileFullNameBa, otdrFile, focusFiles))
            {
                if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(txtPath.Text)))
                {
                    try
                    {
                        fileConverter.Save(otdrDataAb, fileFullNameAb, format, true);
                        fileConverter.Save(otdrDataBa, fileFullNameBa, format, true);
                    }
                    catch (Exception)
                    {
                        SaveSorFileException();
                    }
                    // The names are recorded once the permission check passes, even if Save threw.
                    newFilesAb.Add(fileFullNameAb);
                    newFilesBa.Add(fileFullNameBa);
                }
                else
                {
                    NoWritePermissionsDialogBox();
                }
                // Runs whenever the BA check allowed saving, including when write permission was
                // missing.
                SetGeneratedFiles(newFilesAb, otdrFile, fileFullNameAb, newTestFileAb, newFilesBa, fileFullNameBa, newTestFileBa, generatedFiles);
            }
        }

        private void SetGeneratedFiles(List<string> newFilesAb, ITestFile otdrFile, string fileFullName1, ITestFile newTestFileAb, List<string> newFilesBa, string fileFullName2, ITestFile newTestFileBa, List<ITestFile> generatedFiles)
        {
            // Generated files are loaded only when one of the boxes is checked, each through the
            // first service of the source file.
            if (chkAutoload.Checked || chkboxKeepOriginal.Checked)
            {
                if (newFilesAb.Count > 0)
                {
                    otdrFile.Service[0].FileServices.LoadFile(fileFullName1, MeasurementDirection.AB, ref newTestFileAb);
                }
                if (newFilesBa.Count > 0)
                {
                    otdrFile.Service[0].FileServices.LoadFile(fileFullName2, MeasurementDirection.BA, ref newTestFileBa);
                }
                // Avoids adding the same loaded file twice across calls.
                if (!generatedFiles.Contains(newTestFileAb))
                {
                    generatedFiles.Add(newTestFileAb);
                }
                if (!generatedFiles.Contains(newTestFileBa))
                {
                    generatedFiles.Add(newTestFileBa);
                }
            }
        }

        private void SaveSorFileException()
        {
            string message = string.Format(ServiceRepository.ResourceManager.GetString("Message_NoFoundDirectoryOrRemovableDisk"), txtPath.Text);
            // Shown only for multi-file runs and only until the user picks OK to All.
            if (toShowFailedExportOkToAll && !isOkToAll)
            {
                MessageDialog messageDialog = new MessageDialog(SystemIcons.Error, Application.ProductName, message, Resource.OK, new string[] { Resource.OK, Resource.OkToAll });
                messageDialog.ShowDialog(this);
                if (messageDialog.SelectedButtonText.Contains(Resource.OkToAll))
                {
                    isOkToAll = true;
                }
            }
        }

        private void NoWritePermissionsDialogBox()
        {
            // Once OK to All is chosen, further access errors pass silently.
            if (!isOkToAll)
            {
                MessageDialog messageDialog = new MessageDialog(SystemIcons.Error, Application.ProductName, string.Format(ServiceRepository.ResourceManager.GetString("Message_FailToAccessPath"), txtPath.Text), Resource.OK, new string[] { Resource.OK, Resource.OkToAll });
                messageDialog.ShowDialog(this);
                if (messageDialog.SelectedButtonText == Resource.OkToAll)
                {
                    isOkToAll = true;
                }
            }
        }

        private static OtdrData SetTraceInformation(SinglePulseTrace trace, BasicThreshold basicThreshold, LocationsDirection locationsDirection)
        {
            // The threshold is replaced only when the trace already carries one.
            if (trace.Thresholds != null)
            {
                trace.Thresholds = basicThreshold;
            }
            ((Measure)trace).FiberInformation.LocationsDirection = locationsDirection;
            // Each unidirectional result is a new OtdrData holding just this one trace.
            OtdrData otdrData = new OtdrData();
            otdrData.SinglePulseTraces.Add(trace);
            return otdrData;
        }

        private string GetFileName(string exactFileName, string extension, string direction = "")
        {
            // E.g. "Fiber1", ".trc" and "AB" give "<folder>\Fiber1 AB.trc"; with no direction,
            // "<folder>\Fiber1.trc".
            if (direction == string.Empty)
            {
                return txtPath.Text + "\\" + exactFileName + extension;
            }
            return txtPath.Text + "\\" + exactFileName + " " + direction + extension;
        }

        private static void ExportTelemetryOperation(List<ITestFile> listTestFiles)
        {
            Dictionary<string, double> fileCounts;
            Dictionary<string, double> measurementCounts;
            Utilities.GetFileAndMeasurementCounts(listTestFiles, out fileCounts, out measurementCounts);
            ServiceRepository.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement(
                listTestFiles.TrueForAll(testFile => testFile is AxsTestFile) ? "Export to SOR" : "Create OTDR unidir files",
                fileCounts,
                measurementCounts,
                null,
                null);
        }

        private static int FillFileListAndGetBellcoreFilesCount(List<ITestFile> fileList, ITestFile testFile, int bellcore100FilesCount)
        {
            fileList.Add(testFile);
            // Files that are not OtdrFile count as Dorlerex and are never counted as Bellcore
            // 1.00.
            FileFormat fileFormat = FileFormat.Dorlerex;
            OtdrFile otdrFile = testFile as OtdrFile;
            if (otdrFile != null)
            {
                fileFormat = otdrFile.FileFormat;
            }
            // "DorlerexBellcore100" contains "Bellcore100", so the first test alone already
            // matches both formats.
            if (fileFormat.ToString().Contains(FileFormat.Bellcore100.ToString()) || fileFormat.ToString().Contains(FileFormat.DorlerexBellcore100.ToString()))
            {
                bellcore100FilesCount++;
            }
            return bellcore100FilesCount;
        }

        private void InitializeExportToSorForAxsTestFiles(List<ITestFile> fileList)
        {
            // Skipped when every file has a bidirectional measurement, including an empty list,
            // for which TrueForAll is true.
            if (!fileList.TrueForAll(testFile => testFile.Measurements.Any(measurement => measurement is BidirectionalMeasurement)))
            {
                exportToSor = new ExportToSorUtilities(
                    ref acceptAll,
                    ref canOverwrite,
                    ref isExportDone,
                    ref isFailedExportOkToAll,
                    ref toShowFailedExportOkToAll,
                    ServiceRepository.HaViewControllerService.MainForm,
                    ServiceRepository.MainFormService,
                    ((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles,
                    ((IFilesSelectionService)ServiceRepository.FilesWindowServices).OpenedFileList,
                    ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements,
                    ref filesToOpenForExport);
            }
        }

        private List<string> GetSorFileListForAxs(List<ITestFile> fileList)
        {
            List<string> sorFiles = new List<string>();
            // Only when a non-BDR file was selected; each queued path must pass the
            // write-permission and existence checks.
            if (selectedFiles.Any(s => !s.FileType.Equals("BDR")))
            {
                sorFiles.AddRange(filesToOpenForExport.Where(strFile => IoHelper.HasWritePermissionOnDir(Path.GetFullPath(strFile)) && File.Exists(strFile)));
            }
            return sorFiles;
        }

        private void LoadOtdrDataForAutoLoad(List<ITestFile> filesToSelect, List<ITestFile> generatedFiles, List<string> filesToRemove)
        {
            // Generated files become the selection; the originals are removed unless keep-original
            // is checked.
            filesToSelect.AddRange(generatedFiles);
            if (chkboxKeepOriginal.Checked)
            {
                filesToRemove.Clear();
            }
            ServiceRepository.FilesWindowServices.UpdateFileWindowData(filesToRemove, filesToSelect, true, false);
        }

        private static void LoadOtdrDataForKeepOriginal(List<string> filesToRemove, List<ITestFile> filesToSelect)
        {
            // Both lists are cleared so the window update neither removes originals nor selects
            // anything.
            filesToRemove.Clear();
            filesToSelect.Clear();
            ServiceRepository.FilesWindowServices.UpdateFileWindowData(filesToRemove, filesToSelect, false, false);
        }

        private void LoadOtdrDataForAutoLoadAndKeepOrignalCheckbox(List<ITestFile> filesToSelect, List<ITestFile> generatedFiles, List<string> filesToRemove)
        {
            // Generated files are selected and originals kept; the window is updated only while
            // keep-original is checked.
            filesToSelect.AddRange(generatedFiles);
            if (chkboxKeepOriginal.Checked)
            {
                filesToRemove.Clear();
                ServiceRepository.FilesWindowServices.UpdateFileWindowData(filesToRemove, filesToSelect, false, false);
            }
        }

        /// <summary>
        /// For an existing file with no stored to-all answer, the user is prompted and the button
        /// text goes into canOverwrite. A new file may be saved unless No to All is stored. The
        /// stored answer then decides the result.
        /// </summary>
        private bool CheckIfFileCanSaveProper(string fileFullName1, ITestFile otdrFile, List<string> focusFiles)
        {
            bool canSave = false;
            if (File.Exists(fileFullName1))
            {
                if (!canOverwrite.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.YesToAll) && !canOverwrite.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.NoToAll))
                {
                    MessageDialog messageDialog = new MessageDialog(
                        SystemIcons.Question,
                        Resource.ConfirmFileReplacement,
                        string.Format(Resource.Message_SaveAsFileExist, Path.GetFileName(fileFullName1)),
                        Resource.Cancel,
                        new string[] { Resource.Yes, Resource.YesToAll, Resource.No, Resource.NoToAll, Resource.Cancel });
                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    canOverwrite = messageDialog.SelectedButtonText;
                }
            }
            else
            {
                canSave = true;
                if (canOverwrite.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.NoToAll))
                {
                    canSave = false;
                }
                else if (canOverwrite.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.YesToAll))
                {
                    canSave = true;
                }
            }
            // No refuses only this file and leaves later files free to be saved.
            if (canOverwrite.Equals(Resource.No))
            {
                return false;
            }
            if (canOverwrite.Equals(Resource.NoToAll))
            {
                // No to All refuses this file and, through ifAnyErrorDuringSave, stops exporting
                // the remaining files.
                ifAnyErrorDuringSave = true;
                canSave = false;
            }
            else if (canOverwrite.Equals(Resource.Yes))
            {
                canSave = true;
            }
            else if (canOverwrite.Equals(Resource.YesToAll))
            {
                canSave = true;
            }
            else if (canOverwrite.Equals(Resource.Cancel))
            {
                // Cancel refocuses the source file and stops the remaining files the same way.
                focusFiles.Add(((DockWindowInfo)otdrFile.FileWindowInfo).FullFileName.Value.ToString());
                ifAnyErrorDuringSave = true;
                canSave = false;
            }
            return canSave;
        }

        private static string Bellcore100MessageDisplayDialog(string result, int filesCount)
        {
            // A previous OK to All is returned unchanged without prompting.
            if (result != Resource.OkToAll)
            {
                MessageDialog messageDialog;
                // OK to All is offered only when more than one Bellcore 1.00 file is involved.
                if (filesCount > 1)
                {
                    messageDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, Resource.Message_DataLostBySavingInDiffFormat, Resource.OK, new string[] { Resource.OK, Resource.OkToAll, Resource.Cancel });
                }
                else
                {
                    messageDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, Resource.Message_DataLostBySavingInDiffFormat, Resource.OK, new string[] { Resource.OK, Resource.Cancel });
                }
                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                result = messageDialog.SelectedButtonText;
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The folder box is read-only, and Cancel carries
        /// DialogResult.Cancel, so it closes the dialog even without its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateOtdrUniDirFiles));
            this.chkboxKeepOriginal = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkAutoload = new System.Windows.Forms.CheckBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.lblSaveIn = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblSaveAsType = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.cmbFileFormat = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // chkboxKeepOriginal
            // 
            this.chkboxKeepOriginal.AccessibleDescription = null;
            this.chkboxKeepOriginal.AccessibleName = null;
            resources.ApplyResources(this.chkboxKeepOriginal, "chkboxKeepOriginal");
            this.chkboxKeepOriginal.BackgroundImage = null;
            this.chkboxKeepOriginal.Name = "chkboxKeepOriginal";
            this.chkboxKeepOriginal.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkAutoload
            // 
            this.chkAutoload.AccessibleDescription = null;
            this.chkAutoload.AccessibleName = null;
            resources.ApplyResources(this.chkAutoload, "chkAutoload");
            this.chkAutoload.BackgroundImage = null;
            this.chkAutoload.Font = null;
            this.chkAutoload.Name = "chkAutoload";
            this.chkAutoload.UseVisualStyleBackColor = true;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.AccessibleDescription = null;
            this.btnOpenFolder.AccessibleName = null;
            resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
            this.btnOpenFolder.BackgroundImage = null;
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // lblSaveIn
            // 
            this.lblSaveIn.AccessibleDescription = null;
            this.lblSaveIn.AccessibleName = null;
            resources.ApplyResources(this.lblSaveIn, "lblSaveIn");
            this.lblSaveIn.Font = null;
            this.lblSaveIn.Name = "lblSaveIn";
            // 
            // txtPath
            // 
            this.txtPath.AccessibleDescription = null;
            this.txtPath.AccessibleName = null;
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtPath.BackgroundImage = null;
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            // 
            // lblSaveAsType
            // 
            this.lblSaveAsType.AccessibleDescription = null;
            this.lblSaveAsType.AccessibleName = null;
            resources.ApplyResources(this.lblSaveAsType, "lblSaveAsType");
            this.lblSaveAsType.Name = "lblSaveAsType";
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // cmbFileFormat
            // 
            this.cmbFileFormat.AccessibleDescription = null;
            this.cmbFileFormat.AccessibleName = null;
            resources.ApplyResources(this.cmbFileFormat, "cmbFileFormat");
            this.cmbFileFormat.BackgroundImage = null;
            this.cmbFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileFormat.FormattingEnabled = true;
            this.cmbFileFormat.Name = "cmbFileFormat";
            // 
            // CreateOtdrUniDirFiles
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.lblSaveIn);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblSaveAsType);
            this.Controls.Add(this.cmbFileFormat);
            this.Controls.Add(this.chkAutoload);
            this.Controls.Add(this.chkboxKeepOriginal);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Icon = null;
            this.Name = "CreateOtdrUniDirFiles";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CreateOTDRUniDirFiles_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
