/*
 * Runs the "save as" command for the selected test files or job measurements. SaveAsFileOperation
 * sorts the selection by file kind and by count. Job selections go either to a single measurement
 * export or to the multi-file dialog. Selections with no job file go either to a single test-file
 * save or to the multi-file dialog. Disallowed mixes get a message box instead. A single test-file
 * save shows a configured SaveFileDialog, checks free space in the target folder, has the file
 * save itself in the extension chosen by the dialog filter, then reloads the written files through
 * the file's plug services and refreshes the file window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Classes.Settings;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
namespace Ralsanex.FastReporter.HostApplication.FileSaveAsOperation
{
    /// <summary>
    /// Performs save as operations for test files and measurements
    /// </summary>
    internal sealed class FilesSaveAsOperation
    {
        /// <summary>
        /// Service locator used for the main form, the measurement window, the project handler and
        /// the file window.
        /// </summary>
        readonly FastReporterHaServices fastReporterHaServices;
        readonly ResourceManager commonResourcesManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilesSaveAsOperation"/> class.
        /// </summary>
        internal FilesSaveAsOperation()
        {
            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            commonResourcesManager = FastReporterHaServices.CreateInstance().
                GetService<ResourceManager>();
        }

        /// <summary>
        /// SaveAsFileOperation
        /// </summary>
        /// <param name="testFiles">test files</param>
        /// <param name="isSaveAllOperation">isSaveAllOperation</param>
        internal void SaveAsFileOperation(List<ITestFile> testFiles, bool isSaveAllOperation = false)
        {
            // This branch is taken when every file is a job by type name (compared
            // case-insensitively) or every file is a BaseLocalJobFile. An empty list passes both
            // All checks and lands here too.
            if (testFiles.All(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase)) ||
                testFiles.All(x => x is BaseLocalJobFile))
            {
                // Jobs are handled only when all are local job files or there is exactly one of
                // them. For example, two non-local job files fall through to the multiple-job
                // message.
                if (testFiles.All(x => x is BaseLocalJobFile) ||
                    testFiles.Count == 1)
                {
                    var measurementService = fastReporterHaServices.GetService<IMeasurementWindowServices>();

                    // For save-all, measurements are counted across all files. Otherwise the
                    // measurement window's selection is counted. A total of exactly one means a
                    // direct export, and zero or several open the multi-file dialog. For example,
                    // two files holding 1 and 0 measurements give a total of 1.
                    if ((isSaveAllOperation
                        ? testFiles.SelectMany(testFile => testFile.Measurements).Count()
                        : measurementService.SelectedMeasurements.Count) == 1)
                    {
                        // The single measurement is taken from whichever file holds it for
                        // save-all, or from the current selection otherwise.
                        SingleSaveAsOperation(
                            isSaveAllOperation
                                ? testFiles.SelectMany(testFile => testFile.Measurements)
                                    .First()
                                : measurementService.SelectedMeasurements[0]);
                    }
                    else
                    {
                        MultipleSaveAsOperation(testFiles);
                    }

                    // Telemetry is recorded once the dialog returns, whether or not the user saved
                    // anything.
                    fastReporterHaServices.GetService<ProjectHandler>()
                        .ProjectOperationsTelemetryForSelectedFiles("Save as File", testFiles);
                }
                else
                {
                    MessageBox.Show(fastReporterHaServices.
                        GetService<MainForm>(), Resources.Messag_SaveAs_Operation_Multiple_Job,
                        Application.ProductName,MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Reached when the files are not all jobs. The save goes ahead only if none of
                // them is a job, so a mix of job and non-job files is refused.
                if (!testFiles.Any(x => x.FileType.Equals("JOB",
                    StringComparison.InvariantCultureIgnoreCase) || x is BaseLocalJobFile))
                {
                    if (testFiles.Count == 1)
                    {
                        SingleSaveAsOperation(testFiles[0]);
                    }
                    else
                    {
                        MultipleSaveAsOperation(testFiles);
                    }

                    fastReporterHaServices.GetService<ProjectHandler>()
                       .ProjectOperationsTelemetryForSelectedFiles("Save as File", testFiles);
                }
                else
                {
                    MessageBox.Show(fastReporterHaServices.
                       GetService<MainForm>(), Resources.Message_OperationNotAllowed,
                       Application.ProductName,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

        }

        /// <summary>
        /// Exports one job measurement. Cancelling the dialog or failing the space check returns
        /// before anything is written.
        /// </summary>
        private void SingleSaveAsOperation(IMeasurement measurement)
        {
            SaveFileDialog saveAsFileDialog = FileSaveOperations.GetSaveFileExportDialog(measurement);
            if (saveAsFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string directoryName = Path.GetDirectoryName(saveAsFileDialog.FileName);
            

            if (!IoHelper.ValidateSpaceBeforeSaveAsOperation(fastReporterHaServices.GetService<MainForm>(),
                 directoryName))
            {
                return;
            }
            FileSaveOperations.ExportJobMeasurement(measurement, saveAsFileDialog.FileName);
        }

        /// <summary>
        /// Both "to all" flags are locals that start false, so any answer that applies to all files
        /// lasts only for this one save.
        /// </summary>
        private void SingleSaveAsOperation(ITestFile testFile)
        {
            SaveFileDialog saveAsFileDialog = SetFileSaveAsDialogSettings(testFile);

            bool isOkToAllMessage = false;
            bool isNoToAllMessage = false;

            // The FileOk hook lets the name be checked before the dialog closes, because the
            // dialog's own name validation is turned off.
            saveAsFileDialog.FileOk += saveAsFileDialog_FileOk;

            if (saveAsFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string directoryName = Path.GetDirectoryName(saveAsFileDialog.FileName);

            if (!IoHelper.ValidateSpaceBeforeSaveAsOperation(fastReporterHaServices.GetService<MainForm>(), directoryName))
            {
                return;
            }

            PerformSingleSaveAsOperation(testFile, saveAsFileDialog, ref isOkToAllMessage,
                ref isNoToAllMessage);
        }

        /// <summary>
        /// Saves the file, then reloads the result into the file window on success, or shows an
        /// error box on failure.
        /// </summary>
        private void PerformSingleSaveAsOperation(ITestFile testFile, SaveFileDialog saveAsFileDialog,
            ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            List<string> eventResult = new List<string>();
            string fileName = saveAsFileDialog.FileName;
            string fileExt = string.Empty;
            bool isSuccess = false;
            string exceptionMessage = string.Empty;

            List<string> fileExtensions = testFile.SaveAsSupportedExtensions;

            if (fileExtensions != null && fileExtensions.Count > 0)
            {
                // SaveFileDialog.FilterIndex is 1-based, so one is subtracted to index the
                // extension list; a filter index of 2 picks SaveAsSupportedExtensions[1]. An index
                // out of range leaves fileExt empty.
                int filterIndex = saveAsFileDialog.FilterIndex - 1;
                if (testFile.SaveAsSupportedExtensions.Count > filterIndex && filterIndex >= 0)
                {
                    fileExt = testFile.SaveAsSupportedExtensions[filterIndex];
                }
            }

            try
            {
                isSuccess = testFile.SaveAsFile(fileName, fileExt,
                    out eventResult, ref isOkToAllMessage,
                    ref isNoToAllMessage);
            }
            catch (Exception exception)
            {
                // An exception is turned into a display message here. isSuccess stays false, so
                // the error branch below shows that message.
                IoOperations.HandleIoException(exception, Path.GetFileName(saveAsFileDialog.FileName), out exceptionMessage);
            }

            if (isSuccess)
            {
                List<string> fileNames = new List<string>();
                List<ITestFile> testFiles = new List<ITestFile>();

                // The original file's full name is passed with the reloaded files so the file
                // window can match the entry it updates.
                fileNames.Add(((DockWindowInfo)testFile.FileWindowInfo).FullFileName.Value.ToString());

                ITestFile testFileObject = null;

                // If the save reports no written paths, the chosen file name is reloaded instead.
                // Each plug service gets the same ref slot, so a later service sees or replaces
                // what an earlier one loaded.
                if (0 == eventResult.Count)
                {
                    foreach (IPlugService plugService in testFile.Service)
                    {
                        plugService.FileServices.LoadFile(fileName,testFile.Direction, ref testFileObject);
                    }
                    
                    if(testFileObject != null)
                    { 
                        testFiles.Add(testFileObject); 
                    }
                }
                else
                {
                    // Each reported path is reloaded only if it exists on disk; missing paths are
                    // skipped.
                    foreach (string loadFileName in eventResult)
                    {
                        // The slot is reset for each path so an object loaded for one path is not
                        // carried over to the next.
                        testFileObject = null;

                        if (File.Exists(loadFileName))
                        {
                            foreach (IPlugService plugService in testFile.Service)
                            {
                                plugService.FileServices.LoadFile(loadFileName,testFile.Direction, ref testFileObject);
                            }
                            
                            // The Contains check keeps one object from being added twice when
                            // services return the same instance for several paths.
                            if (!testFiles.Contains(testFileObject))
                            { 
                                testFiles.Add(testFileObject); 
                            }
                        }
                    }
                }

                // If nothing was reloaded, the file window is left unchanged.
                if (0 >= testFiles.Count)
                {
                    return;
                }

                fastReporterHaServices.GetService<IFileWindowServices>().UpdateFileWindowData(fileNames, testFiles, false, false);
            }
            else
            {
                string exceptionMessageToDisplay=string.Empty;

                // The exception handler's message takes priority; otherwise a generic failure text
                // is built with the chosen file name.
                if(string.IsNullOrEmpty(exceptionMessage))
                {
                   
                    exceptionMessageToDisplay = string.Format(CommonResources.Message_FailtoSaveFile,
                    Path.GetFileName(saveAsFileDialog.FileName));
                }
                else
                {
                    exceptionMessageToDisplay = exceptionMessage;
                }
                MessageBox.Show(fastReporterHaServices.
                   GetService<MainForm>(),
                    exceptionMessageToDisplay,
                    Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
        }

        /// <summary>
        /// Builds the dialog. It checks that the folder exists but not the file, and it appends the
        /// extension. The dialog neither validates names nor asks before overwriting.
        /// </summary>
        private static SaveFileDialog SetFileSaveAsDialogSettings(ITestFile testFile)
        {
            SaveFileDialog saveAsFileDialog = new SaveFileDialog();

            saveAsFileDialog.RestoreDirectory = true;
            saveAsFileDialog.CheckFileExists = false;
            saveAsFileDialog.CheckPathExists = true;
            saveAsFileDialog.AddExtension = true;

            // An empty filter string leaves the dialog's Filter unset rather than setting it to an
            // empty value.
            string filterString = FileSaveOperations.GetFilterString(testFile.SaveAsSupportedExtensions);

            saveAsFileDialog.Title = CommonResources.SaveAs;
            if (!string.IsNullOrEmpty(filterString))
            {
                saveAsFileDialog.Filter = filterString;
            }

            // The default extension, the Tag and the start name come from the current file name,
            // so "run.json.gz" opens as "run" with extension ".json.gz".
            saveAsFileDialog.DefaultExt = FilesSaveAsOperation.GetFileExtension(testFile.FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.Tag = GetFileExtension(testFile.FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.FileName = GetFileNameWithoutExtension(testFile.FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.InitialDirectory = testFile.FileWindowInfo.Folder.Value.ToString();
            
            saveAsFileDialog.ValidateNames = false;
            saveAsFileDialog.OverwritePrompt = false;
            return saveAsFileDialog;
        }

        /// <summary>
        /// Treats ".gz" as the two-part ".json.gz": "run.json.gz" gives ".json.gz" and "run.csv"
        /// gives ".csv". The comparison is ordinal, so ".GZ" is returned as it is.
        /// </summary>
        private static string GetFileExtension(string fullFileName)
        {
            var ext = Path.GetExtension(fullFileName);

            if (ext.Equals(".gz")) return ".json.gz";
            
            return ext;
        }

        /// <summary>
        /// Removes the last extension, then one trailing ".json" (case-sensitive). "run.json.gz"
        /// becomes "run.json" and then "run", while "data.json" becomes "data" in the first step.
        /// </summary>
        private static string GetFileNameWithoutExtension(string fullFileName)
        {
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fullFileName);

            if(fileNameWithoutExtension.EndsWith(".json", StringComparison.Ordinal))
            {
                fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileNameWithoutExtension);
            }
            return fileNameWithoutExtension;
        }

        /// <summary>
        /// Passes validation to the shared helper, which can keep the dialog open by cancelling the
        /// event.
        /// </summary>
        private void saveAsFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            CommonMethods.ValidateFileName(sender, e);
        }

        /// <summary>
        /// Opens the multi-file dialog modally with both of its flags set to false.
        /// </summary>
        private static void MultipleSaveAsOperation(List<ITestFile> testFiles)
        {
            MultipleFilesSaveAsDialog.CreateInstance(testFiles, false, false).ShowDialog();
        }

    }
}
