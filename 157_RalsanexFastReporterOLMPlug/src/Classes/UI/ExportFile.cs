/*
 * Exports OLM test files chosen by the user, either as ASCII files named after each measurement's
 * custom ID or as SOR files through ExportToSorUtilities, and can load the results back into the
 * files window. ExportMultipleOlmFile drives the run. It shows the multi-file dialog, checks the
 * target folder, builds one ExportToSorUtilities that shares this object's flags and the
 * filesToOpenForExport list, then sends each file to SaveInAsciiFormat or
 * ExportForEachFileInMultiple. Both routes load raw measurement data only for the export and
 * release it in a finally block. After the loop, recorded output files are opened, and in
 * save-and-open mode they are flagged as in memory and deleted from disk.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{

    /// <summary>
    /// Class for Export functionality
    /// </summary>
    internal class ExportFile
    {
        /// <summary>
        /// Paths of exported files gathered during one ExportMultipleOlmFile call. The list is
        /// cleared at the start of that call and then decides what gets opened, flagged, deleted
        /// and reported to telemetry.
        /// </summary>
        private List<string> filesToOpenForExport = new List<string>();

        /// <summary>
        /// These flags are handed by reference to the ExportToSorUtilities constructor on each run.
        /// Only isFailedExportOkToAll and toShowFailedExportOkToAll are reset here, so acceptAll,
        /// canOverwrite and isExportDone keep their values from one run to the next.
        /// </summary>
        private bool acceptAll = true;
        private bool isFailedExportOkToAll;
        private bool isSaveSuccessful;
        private bool toShowFailedExportOkToAll;
        private string canOverwrite = string.Empty;
        private bool isExportDone = true;
        /// <summary>
        /// Created anew in each ExportMultipleOlmFile run, just before the file loop.
        /// ExportForEachFileInMultiple depends on it, so it is null until a run passes the folder
        /// check.
        /// </summary>
        private ExportToSorUtilities exportToSor;

        /// <summary>
        /// Handles the FileOk event of the save dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAsFileDialog_FileOk(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Prepares a single-file save dialog for SOR export. testFiles must hold at least one
        /// file, because the default name and extension come from testFiles[0].
        /// </summary>
        public void SetOlmExportFileDialogSettings(SaveFileDialog saveAsFileDialog, List<ITestFile> testFiles)
        {
            saveAsFileDialog.RestoreDirectory = true;
            saveAsFileDialog.Title = Ralsanex.FastReporter.iOLM.Properties.Resources.Export;

            // file must exist when the dialog is invoked.  
            saveAsFileDialog.CheckFileExists = true;
            saveAsFileDialog.CheckPathExists = true;
            saveAsFileDialog.AddExtension = true;

            // The current file name filter string, set the default filter as sor file
            saveAsFileDialog.Filter = Ralsanex.FastReporter.iOLM.Properties.Resources.OtdrBellcore2 + "|*.sor";
            // DefaultExt is taken from the first file's own extension, while the filter lists only
            // *.sor.
            saveAsFileDialog.DefaultExt = Path.GetExtension(testFiles[0].FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.FileName = Path.GetFileNameWithoutExtension(testFiles[0].FileWindowInfo.FileName.Value.ToString());
            // Starts in the export folder saved in settings, or in the user's Personal folder when
            // that setting is null or empty.
            saveAsFileDialog.InitialDirectory = string.IsNullOrEmpty(Settings.Default.ExportFilePath) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : Settings.Default.ExportFilePath;
            saveAsFileDialog.ValidateNames = false;
            // With ValidateNames and OverwritePrompt both off, the dialog neither checks the typed
            // name nor asks before replacing an existing file.
            saveAsFileDialog.OverwritePrompt = false;

            // Event raised when File Name box is being check
            saveAsFileDialog.FileOk += saveAsFileDialog_FileOk;
        }

        /// <summary>
        /// Runs a multi-file export and returns the isSaveSuccessful field. If the dialog is
        /// cancelled, no export runs, and no telemetry is sent because the list was just cleared.
        /// </summary>
        public bool ExportMultipleOlmFile(List<ITestFile> testFiles)
        {
            filesToOpenForExport.Clear();
            MultiFileSaveAsDialog multiSaveAsDialog = new MultiFileSaveAsDialog(testFiles, true);
            if (multiSaveAsDialog.ShowDialog(OLMPlug.ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
            {
                string folderPath = multiSaveAsDialog.FolderPath;

                // exportSelectMode decides what happens after writing (save only or save and
                // open), and exportMode picks ASCII or SOR output.
                IolmFileExportMode exportSelectMode = multiSaveAsDialog.GetExportOperationMode();

                // In the check below, save-and-open mode goes ahead even when the folder fails the
                // write-permission test. Any other mode shows the access error instead.
                ExportMode exportMode = multiSaveAsDialog.GetExportMode();

                //check write permission for the path folder
                if (Ralsanex.FastReporter.Common.UI.Controls.IoHelper.HasWritePermissionOnDir(Path.GetFullPath(folderPath)) || (exportSelectMode == IolmFileExportMode.SaveAndOpen))
                {
                    //reset back to null for new session
                    filesToOpenForExport.Clear();
                    isFailedExportOkToAll = false;
                    // The "OK to all" choice on a failed export is only offered when more than one
                    // file is exported; a single file clears the flag.
                    if (testFiles.Count > 1)
                    {
                        toShowFailedExportOkToAll = true;
                    }
                    else
                    {
                        toShowFailedExportOkToAll = false;
                    }

                    // Shared by every file in the loop. Once the user picks "OK to all" on an
                    // empty custom ID message, later files without a custom ID are skipped without
                    // asking again.
                    string dialogResult = string.Empty;

                    // Initialize the export to SOR utilities, with the appropriate parameters.
                    exportToSor = new ExportToSorUtilities(ref acceptAll, ref canOverwrite, ref isExportDone, ref isFailedExportOkToAll, ref toShowFailedExportOkToAll, OLMPlug.ServiceRepository.HaViewControllerService.MainForm, OLMPlug.ServiceRepository.MainformService, OLMPlug.ServiceRepository.FilesWindowServices.SelectedFiles, OLMPlug.ServiceRepository.FilesWindowServices.OpenedFileList, OLMPlug.ServiceRepository.MeasurementWindowServices.SelectedMeasurements, ref filesToOpenForExport);

                    // Each file is sent by exportMode: ASCII goes to SaveInAsciiFormat, and
                    // anything else goes to SOR through the exportToSor object built above. That
                    // object was given this same filesToOpenForExport list, so any entries it adds
                    // are what the steps below read.
                    foreach (ITestFile testFile in testFiles)
                    {
                        //the export files formats are ASCII and SOR
                        if (exportMode == ExportMode.Ascii)
                        {
                            SaveInAsciiFormat(testFile, folderPath, ref dialogResult);
                        }
                        else
                        {
                            ExportForEachFileInMultiple(folderPath, testFile, exportSelectMode);
                        }
                    }

                    // In save-only and save-and-open modes, recorded outputs are loaded into the
                    // files window. Each path is kept only if it exists on disk and passes the
                    // same write-permission helper, and LoadFiles is skipped when none remain.
                    if (exportSelectMode == IolmFileExportMode.SaveOnly || exportSelectMode == IolmFileExportMode.SaveAndOpen)
                    {
                        if (filesToOpenForExport.Count > 0)
                        {
                            // To make sure the converted files exists before loadfile
                            List<string> filesToOpen = new List<string>();
                            foreach (string filename in filesToOpenForExport)
                            {
                                if (Ralsanex.FastReporter.Common.UI.Controls.IoHelper.HasWritePermissionOnDir(Path.GetFullPath(filename)) && File.Exists(filename))
                                {
                                    filesToOpen.Add(filename);
                                }
                            }
                            if (filesToOpen.Count > 0)
                            {
                                OLMPlug.ServiceRepository.FilesWindowServices.LoadFiles(filesToOpen.ToArray(), MeasurementDirection.None);
                            }
                        }
                    }
                    // In save-and-open mode, each opened file whose FileName matches a recorded
                    // path is marked as held in memory, and then the files are removed from disk.
                    // For example, if outputs A.sor and B.sor were loaded above, both opened
                    // entries get IsFileInMemory set and both files are deleted.
                    if (exportSelectMode == IolmFileExportMode.SaveAndOpen)
                    {
                        foreach (ITestFile testFile in OLMPlug.ServiceRepository.FilesWindowServices.OpenedFileList)
                        {
                            foreach (string fileName in filesToOpenForExport)
                            {
                                if (testFile.FileName == fileName)
                                {
                                    testFile.IsFileInMemory = true;
                                    // Stops at the first matching path for this opened file.
                                    break;
                                }
                            }
                        }
                        //Now delete the files
                        foreach (string fileName in filesToOpenForExport)
                        {
                            // Paths that were never written or are already gone are skipped by the
                            // existence check.
                            if (File.Exists(fileName))
                            {
                                File.Delete(fileName);
                            }
                        }
                    }
                }
                else
                {
                    // Show an error message box.
                    MessageBox.Show(string.Format(Ralsanex.FastReporter.Common.Properties.Resources.Message_FailToAccessPath, folderPath), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The list is emptied at the start of each call, so it only holds entries from
            // this export.
            if (filesToOpenForExport.Count > 0)
            {
                // Counts come from every file passed in, not only the ones that produced output.
                ExportTelemetryOperation(testFiles);
            }

            return isSaveSuccessful;
        }

        /// <summary>
        /// Sends an "Export to SOR" event with the file and measurement count dictionaries computed
        /// from listTestFiles, whichever export format was used.
        /// </summary>
        private static void ExportTelemetryOperation(List<ITestFile> listTestFiles)
        {
            Common.Utilities.GetFileAndMeasurementCounts(listTestFiles, out Dictionary<string, double> totalFiles, out Dictionary<string, double> totalMeasurements);

            OLMPlug.ServiceRepository.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement("Export to SOR", totalFiles, totalMeasurements);
        }

        /// <summary>
        /// Save in ascii format only,Multiple files can be selected
        /// </summary>
        /// <param name="olmFile"></param>
        /// <param name="folderPath"></param>
        /// <param name="dialogResult"></param>
        private static void SaveInAsciiFormat(ITestFile olmFile, string folderPath, ref string dialogResult)
        {
            // The name shown in the empty custom ID message is the file name without its folder.
            string originalFileName = Path.GetFileName(olmFile.FileWindowInfo.FullFileName.Value.ToString());
            // Job files are exported per measurement: only measurements that are selected in the
            // measurement window and are OLM or BDR measurements are written, each to its own
            // custom-ID file.
            if (olmFile is BaseJobFile)
            {
                foreach (IMeasurement measure in olmFile.Measurements)
                {
                    //check whether the measurement is selected or not
                    if (OLMPlug.ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(measure))
                    {
                        if (measure is OlmMeasurment || measure is OlmBdrMeasurement)
                        {
                            JobFileData jobFileData = measure.JobFileDetails;

                            try
                            {
                                // Raw data is loaded just for this export and removed in the
                                // finally block, even if saving throws.
                                Classes.PartialLoad.LoadRawData(jobFileData);
                                OlmData olmData = jobFileData.DataReaderObject as OlmData;

                                // A measurement whose reader object is not OlmData is skipped
                                // without a message.
                                if (olmData != null)
                                {
                                    ExportToAscii(folderPath, ref dialogResult, olmData, originalFileName);
                                }
                            }
                            finally
                            {
                                Classes.PartialLoad.RemoveRawData(jobFileData);
                            }
                        }
                    }
                }
            }
            else
            {
                // Other files load their own raw data if they implement IPartialLoad; otherwise
                // their reader object is used as it is.
                IPartialLoad partialLoad = olmFile as IPartialLoad;

                try
                {
                    if (partialLoad != null)
                    {
                        partialLoad.LoadRawData(false); //ignore interpretation to avoid mismatching data error
                    }

                    OlmData olmData = olmFile.DataReaderObject as OlmData;
                    // olmData may be null here. ExportToAscii then finds no custom ID and shows
                    // the empty custom ID message instead of saving.
                    ExportToAscii(folderPath, ref dialogResult, olmData, originalFileName);
                }
                finally
                {
                    if (partialLoad != null)
                    {
                        partialLoad.RemoveRawData();
                    }
                }
            }
        }

        /// <summary>
        /// Writes one ASCII file named after the first custom ID of the first OLM measure, or
        /// reports that there is none.
        /// </summary>
        private static void ExportToAscii(string folderPath, ref string dialogResult, OlmData olmData, string originalFileName)
        {
            string customId = olmData?.OlmMeasures.FirstOrDefault()?.CustomIDList?.FirstOrDefault()?.Value;
            // With no custom ID, the user sees a message offering Ok or OkToAll. The chosen button
            // text is passed back through dialogResult, and once it equals OkToAll, later calls
            // return at once.
            if (string.IsNullOrEmpty(customId))
            {
                if (dialogResult == Ralsanex.FastReporter.Common.Properties.Resources.OkToAll)
                {
                    return;
                }
                MessageDialog messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    string.Format(Ralsanex.FastReporter.iOLM.Properties.Resources.EmptyCustomIdMessage, originalFileName), Ralsanex.FastReporter.Common.Properties.Resources.Ok,
                        new[] { Ralsanex.FastReporter.Common.Properties.Resources.Ok, Ralsanex.FastReporter.Common.Properties.Resources.OkToAll });
                messageDialog.ShowDialog(OLMPlug.ServiceRepository.MainformService);
                dialogResult = messageDialog.SelectedButtonText;
                return;
            }
            string pathToSave = Path.Combine(folderPath, customId + ".asc");
            // A custom ID that leads outside folderPath is dropped without saving and without a
            // message. For example, folder C:\Out with ID ..\x resolves to C:\x.asc, which is
            // skipped.
            if (!IsInsideFolder(folderPath, pathToSave))
            {
                return;
            }
            AsciiStorage.Save(olmData, pathToSave);
        }

        /// <summary>
        /// Tells whether filePath lies inside folderPath once both are made absolute. A separator
        /// is appended to the folder first, so C:\Out does not match C:\Output\a.asc. The
        /// comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string filePath)
        {
            string baseFull = Path.GetFullPath(folderPath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string fileFull = Path.GetFullPath(filePath);
            return fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Method is to export sor file
        /// </summary>
        private void ExportForEachFileInMultiple(string folderPath, ITestFile testFile, IolmFileExportMode exportSelectMode)
        {
            // path starts as the saved export folder and is passed by reference to each
            // GenerateSor call. Its final value is written back to settings at the end of the
            // method.
            string path = Settings.Default.ExportFilePath;
            // For job files, each selected OLM or BDR measurement produces SOR output from a tuple
            // of the job data's file path, its OlmData and its test identifier name.
            if (testFile is BaseJobFile)
            {
                foreach (IMeasurement measure in testFile.Measurements)
                {
                    //check whether the measurement is selected or not
                    if (OLMPlug.ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(measure))
                    {
                        //export supported only for OLM and BDR 
                        if (measure is OlmMeasurment || measure is OlmBdrMeasurement)
                        {
                            JobFileData jobFileData = null;
                            try
                            {
                                jobFileData = measure.JobFileDetails;
                                Classes.PartialLoad.LoadRawData(jobFileData);
                                exportToSor.GenerateSor(folderPath, (jobFileData.FilePath, jobFileData.DataReaderObject as OlmData, jobFileData.TestIdentifierName), exportSelectMode, ref path);
                            }
                            finally
                            {
                                // Raw data is removed only when loading produced OlmData.
                                // jobFileData stays null if reading JobFileDetails throws.
                                if (jobFileData != null && jobFileData.DataReaderObject is OlmData)
                                {
                                    Classes.PartialLoad.RemoveRawData(jobFileData);
                                }
                            }
                        }
                    }
                }
            }
            //base data files
            else
            {
                try
                {
                    // Other files pass their own file name and an empty test identifier.
                    IPartialLoad partialLoad = testFile as IPartialLoad;

                    if (partialLoad != null)
                    {
                        partialLoad.LoadRawData(false); //ignore interpretation to avoid mismatching data error
                    }
                    OlmData olmData = testFile.DataReaderObject as OlmData;
                    // Without OlmData nothing is exported, and the method returns before the path
                    // is saved back. The finally block still releases the raw data.
                    if (olmData == null)
                    {
                        return;
                    }

                    exportToSor.GenerateSor(folderPath, (testFile.FileName, olmData, string.Empty), exportSelectMode, ref path);
                }
                finally
                {
                    IPartialLoad partialLoad = testFile as IPartialLoad;
                    if (partialLoad != null)
                    {
                        partialLoad.RemoveRawData();
                    }
                }
            }
            OlmPlug.Properties.Settings.Default.ExportFilePath = path;
        }
    }
}
