/*
 * Saves OLM measurement files and job files, runs Save As and export, and releases file locks when
 * files are removed. SaveFile resets threshold data to its original values and writes through
 * OlmStorage, loading raw data first for a single OLM file or writing each embedded iOLM
 * measurement for a job file. For one file, SaveFileAs shows a save dialog whose FileOk handler
 * validates the name and asks before overwriting. SaveNewFile then writes with
 * OlmFileProcessing.SaveAs and may reload the result into the files window, while several files go
 * to MultiFileSaveAsDialog. SaveOlmFile chooses JSON or native storage from the extension and
 * backs SaveJobFileAs.
 */
namespace Ralsanex.FastReporter.OLMPlug.BL
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Olm;
    using Olm.Cidm;
    using static Olm.OlmStorage;
    using static Olm.OlmStorage.Json;
    using Common.UI.Controls.Services;
    using ContractLayer;
    using ContractLayer.Classes;
    using iOLM.Classes;
    using Contracts.Interfaces;
    using OLMPlug.Classes;
    using iOLM.Properties;
    using CommonResources = Common.Properties.Resources;

    internal class SaveFileServices : ISaveFile
    {
        #region Interface Implementations

        public bool SaveFile(ITestFile testFile)
        {

            bool result = false;

            // OLM files are partially loaded, so raw data is brought in before saving and released
            // afterwards.
            if (testFile is OlmFile)
            {
                ((IPartialLoad)testFile).LoadRawData(true);
                OlmData olmData = (OlmData)testFile.DataReaderObject;
                if (testFile.FileType == "iOLM" || testFile.FileType == "iOLM BDR")
                {
                    AppThresholdHelperClass.CreateInstance().SetThresholdDataToOriginal(testFile);
                    OlmStorage.Save(olmData, testFile.FileName, true);
                }
                else if (testFile.FileType == CommonResources.MeasurementTypeIOLM_Config)
                {
                    OlmStorage.Save(olmData, testFile.FileName, true);
                }

                // Reached only when the storage call returns normally, so an exception from
                // OlmStorage.Save leaves IsModified set.
                testFile.IsModified = false;
                result = true;
                ((IPartialLoad)testFile).RemoveRawData();
            }
            else if (testFile is BaseJobFile)
            {
                result = SaveJobFile(testFile);
            }

            return result;
        }

        /// <summary>
        /// Returns true if at least one measurement was written, each to its own
        /// JobFileDetails.FilePath. Only iOLM and iOLM BDR measurements with a loaded
        /// DataReaderObject are visited. For example, a job with two iOLM measurements, one with
        /// null JobFileDetails, writes one file and returns true.
        /// </summary>
        private static bool SaveJobFile(ITestFile testFile)
        {
            bool result = false;

            foreach (IMeasurement measurement in testFile.Measurements
                         .Where(measurement => measurement.MeasurementType.Equals("iOLM") || measurement.MeasurementType.Equals("iOLM BDR"))
                         .Where(measurement => measurement.JobFileDetails?.DataReaderObject != null))
            {
                PartialLoad.LoadRawData(measurement.JobFileDetails);
                if (measurement.JobFileDetails.DataReaderObject is OlmData olmData)
                {
                    AppThresholdHelperClass.CreateInstance().SetThresholdDataToOriginal(measurement);
                    OlmStorage.Save(olmData, measurement.JobFileDetails.FilePath, true);
                    result = true;
                }
                PartialLoad.LoadRawData(measurement.JobFileDetails);
            }

            return result;
        }

        public bool SaveFileAs(List<ITestFile> testFiles)

        {
            bool result = false;
            // An empty list also takes the multi-file branch, which returns false whatever the
            // dialog does.
            if (testFiles.Count == 1)
            {
                result = SaveSingleOlmFileAs(testFiles);
            }
            else
            {
                var m = MultiFileSaveAsDialog.CreateInstance(testFiles);
                m.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }

            return result;
        }

        public void PerformOnFileRemove(ITestFile testFile)
        {
        }

        private bool SaveSingleOlmFileAs(List<ITestFile> testFiles)
        {
            using SaveFileDialog saveAsFileDialog = new();
            SetOlmFileSaveAsDialogSettings(saveAsFileDialog, testFiles);
            // The handler can set e.Cancel to keep the dialog open, so the name check and the
            // overwrite question happen before ShowDialog returns. Tag tells the handler which
            // extension to append when it checks for an existing file.
            saveAsFileDialog.FileOk += SaveAsFileDialog_FileOk;
            saveAsFileDialog.Tag = ".iolm";

            if (saveAsFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) !=
                DialogResult.OK)
                return false;

            var fullFileName = saveAsFileDialog.FileName;

            // The extension is appended again here because the handler's change stays in its local
            // variable. EndsWith is ordinal and case-sensitive, so "a.IOLM" becomes "a.IOLM.iolm",
            // and types other than iOLM get ".iolmbdr".
            switch (testFiles[0].FileType)
            {
                case "iOLM":
                    if (!fullFileName.EndsWith(".iolm", StringComparison.Ordinal))
                    {
                        fullFileName += ".iolm";
                    }

                    break;
                case "iOLM BDR":
                    if (!fullFileName.EndsWith(".iolmbdr", StringComparison.Ordinal))
                    {
                        fullFileName += ".iolmbdr";
                    }

                    break;
                default:
                    if (!fullFileName.EndsWith(".iolmbdr", StringComparison.Ordinal))
                    {
                        fullFileName += ".iolmbdr";
                    }

                    break;
            }

           // The saved file is reloaded only when the path contains ".json" anywhere in it.
           return SaveNewFile(testFiles, fullFileName, fullFileName.Contains(".json"));
        }

        /// <summary>
        /// Threshold data on the first file is reset to original before writing. On a failed save,
        /// a non-empty error message is shown as a warning, and an empty one returns false with no
        /// message.
        /// </summary>
        private static bool SaveNewFile(List<ITestFile> testFiles,
            string fileFullName, bool loadNewFiles)
        {
            bool saveFileResult = false;
            OlmData olmData = (OlmData)testFiles[0].DataReaderObject;
            AppThresholdHelperClass.CreateInstance().SetThresholdDataToOriginal(testFiles[0]);

            if (OlmFileProcessing.SaveAs(olmData, fileFullName, out var errorMessage) == FileSaveStatus.Successful)
            {
                saveFileResult = true;
                if (loadNewFiles)
                {
                    ITestFile newTestFile = null;
                    List<ITestFile> loadedTestFiles = new();

                    List<string> loadedTestFilesName = new List<string>(){testFiles[0].FileWindowInfo.FullFileName.Value.ToString()};
                    // Every plug service of the file gets the same ref variable, so after the loop
                    // it holds whatever the last service left there. If no service sets it, the
                    // method returns true without touching the files window.
                    foreach (IPlugService plugService in testFiles[0].Service)
                    {
                        plugService.FileServices.LoadFile(fileFullName, testFiles[0].Direction, ref newTestFile);
                    }

                    if (newTestFile == null)
                    {
                        return true;
                    }

                    loadedTestFiles.Add(newTestFile);
                    ServiceRepository.FilesWindowServices.UpdateFileWindowData(
                        loadedTestFilesName, loadedTestFiles, false, false);
                }
            }
            else if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(ServiceRepository.MainformService,
                              errorMessage,
                              Application.ProductName,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
            }
            return saveFileResult;
        }

        private static void SetOlmFileSaveAsDialogSettings(SaveFileDialog saveAsFileDialog, List<ITestFile> testFiles)
        {
            saveAsFileDialog.RestoreDirectory = true;
            saveAsFileDialog.CheckFileExists = false;
            saveAsFileDialog.CheckPathExists = true;
            saveAsFileDialog.AddExtension = true;
            // For types other than iOLM and iOLM BDR the dialog keeps its current filter.
            saveAsFileDialog.Filter = testFiles[0].FileType switch
            {
                "iOLM" => "iOLM File(*.iolm)|*.iolm",
                "iOLM BDR" => "iOLM File(*.iolmbdr)|*.iolmbdr",
                _ => saveAsFileDialog.Filter
            };

            // The default extension and the suggested name come from the current file, so
            // "trace.iolm" suggests "trace" with ".iolm" as the default.
            saveAsFileDialog.DefaultExt =
                Path.GetExtension(testFiles[0].FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.FileName =
                Path.GetFileNameWithoutExtension(testFiles[0].FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.InitialDirectory = testFiles[0].FileWindowInfo.Folder.Value.ToString();
            // The dialog's own name validation is off, and IsFileNameValid in the FileOk handler
            // checks the name instead.
            saveAsFileDialog.ValidateNames = false;
            saveAsFileDialog.OverwritePrompt = false; //we will handle it
            saveAsFileDialog.Title = CommonResources.SaveAs;
        }

        /// <summary>
        /// Runs when the user confirms the dialog, and setting e.Cancel to true keeps it open for
        /// another choice. An existing target is overwritten only after Yes and only when it is not
        /// read-only. Any exception is reported as an invalid name.
        /// </summary>
        private void SaveAsFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            SaveFileDialog saveFileDialog = (SaveFileDialog)sender;
            try
            {
                string fullFilename = saveFileDialog.FileName;
                string fileExt = saveFileDialog.Tag.ToString();
                if (IsFileNameValid(Path.GetFileName(fullFilename)))
                {
                    if (!fullFilename.EndsWith(fileExt, StringComparison.Ordinal))
                    {
                        fullFilename += fileExt; //add ext if not there.
                    }
                    if (File.Exists(fullFilename))
                    {
                        DialogResult dr =
                        MessageBox.Show(ServiceRepository.MainformService,
                            string.Format(Resources.Message_SaveAsFileExist, Path.GetFileName(saveFileDialog.FileName)),
                                          Application.ProductName,
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question);
                        switch (dr)
                        {
                            case DialogResult.Yes:
                                FileInfo fInfo = new FileInfo(fullFilename);
                                if ((fInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                {
                                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                                    Resources.Message_readonlyFile, Application.ProductName,
                                    MessageBoxButtons.OK);
                                    e.Cancel = true;
                                }
                                else
                                {
                                    e.Cancel = false;
                                }
                                break;
                            case DialogResult.No:
                                e.Cancel = true;
                                break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(ServiceRepository.MainformService,
                      Resources.Message_FileNameIsNotValid,
                      Application.ProductName);
                    e.Cancel = true;
                }
            }
            catch
            {
                MessageBox.Show(ServiceRepository.MainformService,
                                Resources.Message_FileNameIsNotValid,
                                Application.ProductName);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns false when the name contains any of \ / : * ? " &lt; &gt; |, with
        /// Convert.ToChar(34) supplying the double quote inside the pattern. For example,
        /// "a?b.iolm" is invalid and "ab.iolm" is valid.
        /// </summary>
        private bool IsFileNameValid(string inputFileName)
        {
            Match match = Regex.Match(inputFileName, @"[\\\/\:\*\?\" + Convert.ToChar(34) + @"\<\>\|]");
            return !match.Success;
        }

        public void PerformOnFileRemove(List<ITestFile> testFiles)
        {
            //Unlock all test file before removing from application memory list
            foreach (ITestFile testFile in testFiles)
            {
                // Partially loaded files are unlocked, and the shared LoadedRawDataCount is
                // lowered only when that file had raw data loaded.
                if (testFile is IPartialLoad partialLoadFile)
                {
                    partialLoadFile.FileUnlock();
                    if (partialLoadFile.IsRawDataAvailable)
                    {
                        OlmPartialLoadSetting.LoadedRawDataCount--;
                    }
                }
                else
                {
                    if (testFile is BaseJobFile)
                    {
                        // For job files only iOLM measurements are unlocked, because this filter
                        // does not match iOLM BDR measurements.
                        foreach (IMeasurement measurement in testFile.Measurements
                               .Where(measurement => measurement.MeasurementType.Equals("iOLM") && measurement.JobFileDetails != null))
                        {
                            PartialLoad.FileUnlock(measurement.JobFileDetails);
                        }
                    }
                }
            }
        }

        public bool ExportFileAs(List<ITestFile> testFiles)
        {
            Classes.UI.ExportFile exportFile = new Classes.UI.ExportFile();
            return exportFile.ExportMultipleOlmFile(testFiles);
        }

        public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
        {
            return false;
        }

        /// <summary>
        /// A null or empty name returns false with an empty message. A ".json" extension, compared
        /// case-sensitively, converts the data to an OpticalMeasurement and writes it with
        /// JsonStorage, creating or overwriting the file, and any other extension goes to
        /// OlmStorage. Exceptions are turned into a message by IoOperations.HandleIoException and
        /// return false.
        /// </summary>
        private bool SaveOlmFile(string fileName, OlmData olmData, out string message)
        {
            message = string.Empty;
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            try
            {
                if (Path.GetExtension(fileName) == ".json")
                {
                    JsonStorage jsonStorage = new();
                    OpticalMeasurement opticalMeasurement = Converter.ToOpticalMeasurement(olmData);

                    using (FileStream jsonFileStream = File.Create(fileName))
                    {
                        jsonStorage.Save(jsonFileStream, opticalMeasurement);
                    }
                }
                else
                {
                    OlmStorage.Save(olmData, fileName, true);
                }

                return true;
            }
            catch (Exception e)
            {
                IoOperations.HandleIoException(e, fileName, out message);
            }

            return false;
        }

        /// <summary>
        /// Returns false without saving when the measurement, its job details or an OlmData reader
        /// is missing. The error message from SaveOlmFile is discarded.
        /// </summary>
        public bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName)
        {
            if (measurement == null || measurement.JobFileDetails == null)
            {
                return false;
            }

            if (measurement.JobFileDetails.DataReaderObject is not OlmData data)
            {
                return false;
            }

            return SaveOlmFile(fileName, data, out _);
        }

        public void PerformOnSave()
        {
        }

        #endregion

    }
}
