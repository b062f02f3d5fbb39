/*
 * Exports test files to JSON from a toolbar command. After a trial check, a single file goes
 * through a standard save dialog and is written as JSON text, while several files are filtered by
 * their JSON support flag and passed to a multiple-file save dialog. Files that cannot be exported
 * are reported either in a message box or in a dialog listing their names. The static IsExport
 * flag is set when an export starts, cleared on the unsupported-file paths and after telemetry,
 * and read at the end to decide whether a telemetry event is sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.FileSaveAsOperation;
using Ralsanex.FastReporter.HostApplication.TestFlowJobControl;
using static Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ProductManagement;
using MainForm = Ralsanex.FastReporter.MainForm;
namespace Ralsanex.FastReporter.HostApplication.DorlerexExchange.Classes
{

    sealed class Export
    {
        /// <summary>
        /// Static, so every Export instance shares it; ExportToJson sets it, and the error paths
        /// and the telemetry step clear it.
        /// </summary>
        public static bool IsExport;
        /// <summary>
        /// This method is the code behind Export To Json button in the toolbar. Usually it deals with the local current file
        /// </summary>
        internal void ExportToJson(List<ITestFile> testFiles)
        {
            var featureController = fastReporterHaServices.GetService<FeatureController>();
            // An expired trial shows the activation dialog and exports nothing, leaving IsExport
            // untouched.
            if(featureController.Mode == FeatureController.TrialMode.Expired)
            {
                new ActivateFeaturesMessageDialog(featureController.IstrialExpired).ShowMessage();
                return;
            }
            IsExport = true;
            // For one file this stays the input list and is what telemetry receives; for several
            // files the out argument replaces it with the supported files given to the multiple
            // save dialog.
            var listOfUnsupportedFiles = testFiles;
            if (testFiles.Count == 1)
            {
                ExportSingleFile(testFiles);
            }
            else
            {
                var exportMutipleFiles = ExportMultipleFile(testFiles, out listOfUnsupportedFiles);
                // A cancelled multiple save dialog returns here without telemetry, and IsExport
                // stays true.
                if (!exportMutipleFiles)
                    return;
            }
            // Telemetry is skipped only when IsExport was cleared and either there was one file or
            // no valid files remain. For example, three files with one unsupported: the error
            // dialog clears IsExport, but two valid files remain, so the event is still sent for
            // those two.
            if (!IsExport && (testFiles.Count == 1 || listOfUnsupportedFiles.Count <= 0)) return;
            ExportToJsonTelemetryOperation(listOfUnsupportedFiles);
            IsExport = false;
        }

        /// <summary>
        /// Returns false only when the user cancels the save dialog; when no file is supported it
        /// shows the error and returns true with an empty validTestFiles.
        /// </summary>
        private static bool ExportMultipleFile(List<ITestFile> testFiles, out List<ITestFile> validTestFiles)
        {
            var listOfUnsupportedFiles = new List<string>();
            var isSupportedFileAvailable = false;
            validTestFiles = new List<ITestFile>();
            foreach (var testFile in testFiles)
            {
                if (!testFile.IsExportToJsonSupported)
                    listOfUnsupportedFiles.Add(Path.GetFileName(testFile.FileName));
                else
                    isSupportedFileAvailable = true;
            }
            if (isSupportedFileAvailable)
            {
                bool isCancelOperation;
                MultipleSaveAsOperation(testFiles, listOfUnsupportedFiles, out isCancelOperation, out validTestFiles);
                if (isCancelOperation)
                    return false;
                // Supported files are exported first, and the unsupported names are listed only
                // after the save dialog closes without cancel.
                if (listOfUnsupportedFiles.Count > 0)
                {
                    DisplayJsonNotSupportedError(listOfUnsupportedFiles);
                }
            }
            else
            {
                //show dialog as none of file is eligible by default to continue
                DisplayJsonNotSupportedError(listOfUnsupportedFiles);
            }
            return true;
        }

        private void ExportSingleFile(List<ITestFile> testFiles)
        {
            bool isMeasurementUsed;
            // Requires the first file to have at least one measurement, or indexing throws.
            testFiles[0].Measurements[0].CustomProperties.TryGet("Use Measurement", out isMeasurementUsed);
            if (isMeasurementUsed)
            {
                // Exactly one selected measurement uses the plain save dialog; any other count
                // goes to the multiple-file dialog.
                if (fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count == 1)
                {
                    SingleSaveAsOperation(testFiles[0]);
                }
                else
                {
                    bool isCancelOperation;
                    List<ITestFile> validTestFiles;
                    // With an empty unsupported list, GetValidTestFiles returns the input list
                    // unfiltered, so the JSON support flag is not checked on this path; the cancel
                    // result and the selected files are discarded.
                    MultipleSaveAsOperation(testFiles, new List<string>(), out isCancelOperation, out validTestFiles);
                }
            }
            else if (testFiles[0].IsExportToJsonSupported)
            {
                SingleSaveAsOperation(testFiles[0]);
            }
            else
            {
                //show dialog as file is not eligible to continue
                MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), Resources.ExportJsonNotSupported, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                IsExport = false;
            }
        }

        private static void MultipleSaveAsOperation(List<ITestFile> testFiles, List<string> listOfUnsupportedFiles, out bool isCancelOperation, out List<ITestFile> validTestFiles)
        {
            // The same list is both passed to the dialog and returned to the caller.
            validTestFiles = GetValidTestFiles(testFiles, listOfUnsupportedFiles);
            var f = (Form)MultipleFilesSaveAsDialog.CreateInstance(validTestFiles, true, false);
            f.ShowDialog();
            // Any result other than Cancel counts as continuing.
            if (f.DialogResult == DialogResult.Cancel)
            {
                isCancelOperation = true;
                return;
            }
            isCancelOperation = false;
        }

        private static void DisplayJsonNotSupportedError(List<string> listOfUnsupportedFiles)
        {
            var fm = new TestFlowJobControl.RetryJob(Resources.JsonExportNotSupportedTitle, listOfUnsupportedFiles.ToArray(),
                false, Resources.NotSupportedDialogColumnHeader);
            fm.ShowDialog();
            // Clearing the flag here is what lets ExportToJson skip telemetry when no supported
            // files remain.
            IsExport = false;
        }

        /// <summary>
        /// When no names were reported as unsupported, the input list instance itself is returned,
        /// not a copy.
        /// </summary>
        private static List<ITestFile> GetValidTestFiles(List<ITestFile> testFiles, List<string> listOfUnsupportedFiles)
        {
            var validTestFiles = new List<ITestFile>();
            if (listOfUnsupportedFiles.Count > 0)
            {
                // Unsupported files are dropped by their own JSON support flag, so files sharing a
                // name in different folders are told apart.
                validTestFiles.AddRange(testFiles.ToArray().Where((testFile) => testFile.IsExportToJsonSupported));
            }
            else
                validTestFiles = testFiles;
            return validTestFiles;
        }

        private void SingleSaveAsOperation(ITestFile testFile)
        {
            //setup SaveFileDialog object.
            SaveFileDialog saveAsFileDialog = SetFileSaveAsDialogSettings(testFile);
            // The FileOk handler can cancel the dialog's close when the name fails validation,
            // since dialog name checks are turned off below.
            saveAsFileDialog.FileOk += saveAsFileDialog_FileOk;

            // Cancelling writes nothing and shows no message.
            if (saveAsFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string folder = Path.GetDirectoryName(saveAsFileDialog.FileName);
            // check if given directory has enough space
            if (IoHelper.ValidateSpaceBeforeSaveAsOperation(fastReporterHaServices.GetService<MainForm>(), folder))
            {
                // The user pressed the "Save" button in the saveasFileDialog. The selected file name is written below.
                PerformSingleSaveAsOperation(testFile, saveAsFileDialog);
            }
        }

        private void saveAsFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonMethods.ValidateFileName(sender, e);
        }


        private void PerformSingleSaveAsOperation(ITestFile testFile, SaveFileDialog saveAsFileDialog)
        {
            var newTestFilePath = saveAsFileDialog.FileName;
            try
            {
                var briefJsonStrings = testFile.GetBriefJsonData();
                bool isValidNotification = true;
                // The JSON texts are the dictionary's keys. Each non-empty key is written to the
                // same path with File.WriteAllText, which replaces the file every time, so with
                // several keys the last one written remains.
                foreach (var jsonString in briefJsonStrings.Keys)
                {
                    if (!string.IsNullOrEmpty(jsonString))
                    {
                        SaveJsonBrief(newTestFilePath, jsonString);
                    }
                    else
                        isValidNotification = false;
                }
                // One message is shown after the loop, however many empty keys were found;
                // non-empty keys are still written.
                if (!isValidNotification)
                    MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), Resources.ExportJsonNotSupported, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception1)
            {
                // Any failure in building or writing the JSON is handed to the shared IO handler
                // with just the file name.
                IoOperations.HandleIoException(exception1, Path.GetFileName(saveAsFileDialog.FileName), out _);
            }
        }

        private static void SaveJsonBrief(string strNewFilePath, string jsonString)
        {
            SaveJsonFile(jsonString, strNewFilePath);
        }

        private static void SaveJsonFile(string jsonData, string fileName)
        {
            // Creates the file or overwrites it, writing the whole text at once.
            File.WriteAllText(fileName, jsonData);
        }

        /// <summary>
        /// Sets the SaveAsFileDialog settings. This must be done after TestFile is recognized.
        /// </summary>
        /// <returns></returns>
        private static SaveFileDialog SetFileSaveAsDialogSettings(ITestFile testFile)
        {
            // CheckFileExists is off because the target is normally a new file; RestoreDirectory
            // puts the process's current directory back after the dialog closes.
            var saveAsFileDialog = new SaveFileDialog
            {
                RestoreDirectory = true,
                CheckFileExists = false,
                CheckPathExists = true,
                AddExtension = true
            };
            var strFilter = Resources.JsonFilter;
            saveAsFileDialog.Title = Ralsanex.FastReporter.Common.Properties.Resources.ExportToJson;
            // An empty filter resource leaves the dialog's default filter in place.
            if (!string.IsNullOrEmpty(strFilter))
            {
                saveAsFileDialog.Filter = strFilter;
            }
            // With AddExtension on, a name typed without an extension gets ".json" appended.
            saveAsFileDialog.DefaultExt = ".json";
            saveAsFileDialog.Tag = ".json";

            // strip out folder if present in testFile.FileName
            saveAsFileDialog.FileName = Path.GetFileNameWithoutExtension(testFile.FileWindowInfo.FileName.Value.ToString());
            // The dialog opens in the test file's own folder.
            saveAsFileDialog.InitialDirectory = testFile.FileWindowInfo.Folder.Value.ToString();
            saveAsFileDialog.ValidateNames = false;
            // With no overwrite prompt and File.WriteAllText replacing content, an existing file
            // at the chosen path is overwritten without asking.
            saveAsFileDialog.OverwritePrompt = false;
            return saveAsFileDialog;
        }

        private static void ExportToJsonTelemetryOperation(List<ITestFile> listTestFiles)
        {
            Dictionary<string, double> fileCounts;
            Dictionary<string, double> measurementCounts;
            GetFileAndMeasurementCounts(listTestFiles, out fileCounts, out measurementCounts);

            // Being static, this method cannot use the instance field and asks CreateInstance for
            // the services object itself.
            var telemetryClient = FastReporterHaServices.CreateInstance().GetService<ITelemetryClient>();
            telemetryClient.TrackEventByFileAndMeasurement("Export to JSON", fileCounts, measurementCounts, null, null);
        }
        /// <summary>
        /// Used by the instance methods to fetch the feature controller, the measurement window,
        /// the main form and the telemetry client.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();
    }
}
