/*
 * Loads probe test files from disk or job data into test file objects and saves them back, for two
 * data formats: older optical data read through FileOperations, and FIP500 measurements read
 * through FipFileOperations. The public LoadFile overloads pick a reader by extension or job type
 * and build a ProbeFile, ProbeJobFile, Fip500TestFile or Fip500LocalJobFile. They then register
 * PlugService on the result both as a service and as its primary service. Loads return a
 * LoadFileResult and hand the built file back through the ref parameter. Save methods dispatch on
 * the test file's type or on the measurement type, and report failure through a returned flag or a
 * user message.
 */
namespace Ralsanex.FastReporter.ProbePlug.BL
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using Com.Dorlerex.Models.Core;
    using Com.Dorlerex.Models.Fip;
    using Common.UI.Controls;
    using Common.UI.Controls.Services;
    using ContractLayer;
    using ContractLayer.Classes;
    using ContractLayer.Enums;
    using Contracts.Interfaces;
    using Kernos.Optical;
    using Probe;
    using Probe.FIP500;
    using ProbePlug.Classes;
    using ProbePlug.Classes.FIP500;
    using Application = System.Windows.Forms.Application;

    internal sealed class FileServices : IFileServices, ISaveFile
    {
        public IPlugService PlugService { get; }

        public FileServices(IPlugService plugService)
        {
            this.PlugService = plugService;
        }

        #region IFileServices Implementation

        #region LoadFile

        /// <summary>
        /// Load File
        /// </summary>
        /// <param name="filePath">File path of the file to be loaded</param>
        /// <param name="fileDirection">file direction of the file same as side defined in the settings</param>
        /// <param name="testFile">test file</param>
        /// <returns>Load File Result</returns>
        public LoadFileResult LoadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            LoadFileResult loadResult;

            // FIP500 extensions try the FIP500 reader first and fall back to the older reader;
            // every other extension goes the other way round. The comparison is case-sensitive, so
            // ".JSON" takes the older-reader branch first.
            if (Path.GetExtension(filePath).Equals(".json") || Path.GetExtension(filePath).Equals(".gz") || Path.GetExtension(filePath).Equals(".fip"))   // For FIP500 with json or .fip
            {
                loadResult = this.LoadFip500File(filePath, ref testFile);
                if (loadResult == LoadFileResult.UnrecognizedFile || loadResult == LoadFileResult.UnrecognizedFile)
                {
                    loadResult = this.LoadOldFile(filePath, fileDirection, ref testFile);
                }

                return loadResult;
            }

            // For FIP100
            loadResult = this.LoadOldFile(filePath, fileDirection, ref testFile);
            if (loadResult == LoadFileResult.UnrecognizedFile || loadResult == LoadFileResult.UnrecognizedFile)
            {
                loadResult = this.LoadFip500File(filePath, ref testFile);
            }

            return loadResult;
        }

        public LoadFileResult ReloadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            return LoadFileResult.UnrecognizedFile;
        }

        /// <summary>
        /// With no test file given, the optical data is read from filePath. With an existing test
        /// file, its DataReaderObject is reused instead, and nothing is read from disk.
        /// </summary>
        private LoadFileResult LoadOldFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            OpticalData opticalData = null;
            if (testFile == null)
            {
                if (filePath != null)
                {
                    try
                    {
                        opticalData = FileOperations.ReadFromFile(filePath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        return LoadFileResult.InSufficientRightsToOpen;
                    }
                    catch (OutOfMemoryException)
                    {
                        return LoadFileResult.UnrecognizedFile;
                    }
                    catch (Exception)
                    {
                        return LoadFileResult.UnrecognizedFile;
                    }
                }
            }
            else
            {
                opticalData = testFile.DataReaderObject as OpticalData;
            }

            bool pms = false;
            bool otdrs = false;
            if (opticalData == null)
            {
                return LoadFileResult.UnrecognizedFile;
            }

            // The scan stops at the first PMMeasure classified as either a PM or a loss
            // measurement; non-PM measures are skipped.
            foreach (Measure measure in opticalData.Measures)
            {
                PMMeasure pmMeasure = measure as PMMeasure;
                if (pmMeasure == null)
                {
                    continue;
                }

                if (ProbeFileProcessing.IsPmMeasurement(pmMeasure))
                {
                    pms = true;
                    break;
                }

                if (ProbeFileProcessing.IsLossMeasurement(pmMeasure))
                {
                    otdrs = true;
                    break;
                }
            }

            try
            {
                // The PM and loss flags only count when a new file is built. When building on an
                // existing test file, the result can never be PartiallyLoaded.
                pms = pms && testFile == null;
                otdrs = otdrs && testFile == null;
                // An existing test file is wrapped into a new ProbeFile, so the ref parameter is
                // replaced in both cases.
                testFile = testFile != null ? new ProbeFile(testFile, ServiceRepository.FastReporterHaService) : new ProbeFile(opticalData, filePath, fileDirection, ServiceRepository.FastReporterHaService);

                // A file that yields no measurements is not kept: the ref is cleared so the caller
                // does not receive an empty test file.
                if (testFile.Measurements.Count == 0)
                {
                    testFile = null;
                    return LoadFileResult.UnrecognizedFile;
                }

                testFile.Service.Add(this.PlugService);
                testFile.PrimaryPlugService = this.PlugService;

                // For example, new data holding a PMMeasure that IsPmMeasurement accepts returns
                // PartiallyLoaded rather than LoadedSuccessfully.
                if (pms || otdrs)
                {
                    return LoadFileResult.PartiallyLoaded;
                }

                return LoadFileResult.LoadedSuccessfully;
            }
            catch (IOException)
            {
                return LoadFileResult.UnrecognizedFile;
            }
            catch
            {
                return LoadFileResult.UnrecognizedFile;
            }
        }

        /// <summary>
        /// The ref test file is overwritten only when FIP data was read. On failure the caller's
        /// value is left as it was.
        /// </summary>
        private LoadFileResult LoadFip500File(string filePath, ref ITestFile testFile)
        {
            var opticalData = GetFipData(filePath);

            if (opticalData == null)
            {
                return LoadFileResult.UnrecognizedFile;
            }

            testFile = new Fip500TestFile(opticalData, filePath);

            return GetLoadFileResult(ref testFile);
        }

        private static OpticalMeasurement GetFipData(string filePath)
        {
            // Tries the gzip reader, then the plain JSON reader. The .fip reader is tried only for
            // a .fip extension.
            var measurement = FipFileOperations.ReadGzData(filePath) ?? FipFileOperations.ReadJsonData(filePath);

            if (measurement == null && Path.GetExtension(filePath).Equals(".fip"))
            {
                measurement = FipFileOperations.ReadFipData(filePath);
            }
            
            // Data whose measurement type is not "FIP", or that is missing at any level, is
            // rejected as null, so only FIP measurements reach the test file constructors.
            return (measurement?.Measurement?.Type ?? string.Empty).Equals("FIP") ? measurement : null;
        }

        /// <summary>
        /// Shared finishing step for FIP500 loads: rejects null or empty files, clearing the ref in
        /// the empty case, and otherwise attaches PlugService.
        /// </summary>
        private LoadFileResult GetLoadFileResult(ref ITestFile testFile)
        {
            if (testFile == null)
            {
                return LoadFileResult.UnrecognizedFile;
            }

            if (testFile.Measurements.Count == 0)
            {
                testFile = null;
                return LoadFileResult.UnrecognizedFile;
            }

            testFile.Service.Add(this.PlugService);
            testFile.PrimaryPlugService = this.PlugService;
            return LoadFileResult.LoadedSuccessfully;
        }

        /// <summary>
        /// Loads local file job
        /// </summary>
        /// <param name="filePath">Path of file to be loaded</param>
        /// <param name="fileToAdd">File to be added</param>
        /// <param name="fileDirection">File direction same as side defined in the settings</param>
        /// <param name="testFile">test file</param>
        /// <returns>Load File Result</returns>
        public LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath, KeyValuePair<Guid, JobFileData> fileToAdd, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            // The result stays UnrecognizedFile unless data is read. A path that is not .tfjob
            // leaves opticalData null and returns that value below.
            LoadFileResult loadFileResult = LoadFileResult.UnrecognizedFile;
            OpticalData opticalData = null;
            try
            {
                // The job path's extension decides whether to read. The data itself comes from the
                // job entry's own FilePath, not from the job path.
                if (Path.GetExtension(filePath.Value).Equals(".tfjob", StringComparison.InvariantCultureIgnoreCase))
                {
                    opticalData = FileOperations.ReadFromFile(fileToAdd.Value.FilePath);
                }
                else
                {
                    loadFileResult = LoadFileResult.UnrecognizedFile;
                }
            }
            catch (UnauthorizedAccessException)
            {
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (OutOfMemoryException)
            {
                return LoadFileResult.UnrecognizedFile;
            }
            catch (Exception)
            {
                return LoadFileResult.UnrecognizedFile;
            }

            bool pms = false;
            bool otdrs = false;
            if (opticalData == null)
            {
                return loadFileResult;
            }

            foreach (Measure measure in opticalData.Measures)
            {
                PMMeasure pmMeasure = measure as PMMeasure;
                if (pmMeasure == null)
                {
                    continue;
                }

                if (ProbeFileProcessing.IsPmMeasurement(pmMeasure))
                {
                    pms = true;
                    break;
                }

                if (ProbeFileProcessing.IsLossMeasurement(pmMeasure))
                {
                    otdrs = true;
                    break;
                }
            }

            try
            {
                pms = pms && testFile == null;
                otdrs = otdrs && testFile == null;
                string jobFileExtension = Path.GetExtension(fileToAdd.Value.FilePath);
                // With an existing test file, the job file is built from it plus this job entry.
                // Otherwise a new job file is created from the job path.
                if (testFile != null)
                {
                    testFile = new ProbeJobFile(testFile, filePath.Key, fileToAdd, opticalData, ServiceRepository.FastReporterHaService, jobFileExtension);
                }
                else
                {
                    testFile = new ProbeJobFile(opticalData, filePath.Key, fileToAdd, filePath.Value, ServiceRepository.FastReporterHaService, jobFileExtension);
                }

                if (testFile == null || testFile.Measurements.Count == 0)
                {
                    testFile = null;
                    return LoadFileResult.UnrecognizedFile;
                }

                testFile.Service.Add(this.PlugService);
                testFile.PrimaryPlugService = this.PlugService;

                if (pms || otdrs)
                {
                    return LoadFileResult.PartiallyLoaded;
                }

                return LoadFileResult.LoadedSuccessfully;
            }
            catch (Exception)
            {
                return LoadFileResult.UnrecognizedFile;
            }
        }

        /// <summary>
        /// Loads local FIP file.
        /// </summary>
        /// <param name="jobPath">Job file local path.</param>
        /// <param name="jobId">Job id.</param>
        /// <param name="jobName">Job name.</param>
        /// <param name="testPointInformation">Test point information.</param>
        /// <param name="testFile">Test file.</param>
        /// <returns>File load result.</returns>
        public LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile)
        {
            return this.LoadFip500LocalJobFile(jobPath, jobId, jobName, testPointInformation, ref testFile);
        }

        /// <summary>
        /// Builds the test point's file path from the job location, reads it as FIP data, and wraps
        /// it in a local job file.
        /// </summary>
        private LoadFileResult LoadFip500LocalJobFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile)
        {
            var filePath = GetTestFilePath(jobPath, testPointInformation);

            if (!File.Exists(filePath))
            {
                return LoadFileResult.UnrecognizedFile;
            }

            var opticalData = GetFipData(filePath);

            if (opticalData == null)
            {
                return LoadFileResult.UnrecognizedFile;
            }

            testFile = CreateLocalJobTestFile(jobPath, jobId, jobName, testPointInformation, testFile, opticalData, filePath);

            return GetLoadFileResult(ref testFile);
        }

        /// <summary>
        /// Example: jobPath "C:\Jobs\a.job", TestId "T1", ResultName "R", ResultId "5",
        /// BriefFileName "f.json" gives "C:\Jobs\T1-R\5\f.json". With an empty ResultName the
        /// folder is just "T1".
        /// </summary>
        private static string GetTestFilePath(string jobPath, TestPointInformation testPointInformation)
        {
            var jobDirectory = Path.GetDirectoryName(jobPath);

            // GetDirectoryName returns null for a root or null path; an empty directory then makes
            // the combined path relative.
            if (jobDirectory == null)
            {
                jobDirectory = string.Empty;
            }

            var testName = !string.IsNullOrEmpty(testPointInformation.ResultName) ? $"{testPointInformation.TestId}-{testPointInformation.ResultName}" : testPointInformation.TestId;

            return Path.Combine(jobDirectory, testName, testPointInformation.ResultId, testPointInformation.BriefFileName);
        }

        /// <summary>
        /// An existing test file is passed in so the new local job file is built on it. Otherwise a
        /// fresh one is created from the job path and application settings.
        /// </summary>
        private static Fip500LocalJobFile CreateLocalJobTestFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ITestFile testFile, OpticalMeasurement fipData, string filePath)
        {
            if (testFile != null)
            {
                return new Fip500LocalJobFile(fipData, jobId, jobName, testFile, testPointInformation, filePath);
            }

            return new Fip500LocalJobFile(fipData, jobPath, jobId, jobName, ServiceRepository.ApplicationSetting, testPointInformation, filePath);
        }
        #endregion

        #region SaveFile
        public bool SaveFile(ITestFile testFile)
        {
            bool success;
            // The "JOB" file type is checked before the type tests, so a job file is saved per
            // measurement even if it is also a ProbeFile.
            if (testFile.FileType.Equals("JOB"))
            {
                success = SaveJobFile(testFile);
            }
            else if (testFile is ProbeFile)
            {
                success = SaveProbeFile(testFile);
            }
            else if (testFile is Fip500TestFile )
            {
                // Only the first measurement of a FIP500 file is written, to the test file's own
                // FileName.
                success = FipFileOperations.SaveFip500File(testFile.Measurements[0], testFile.FileName, false);
            }
            else
            {
                // Test files of any other type report success without writing anything.
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Only FIP measurements whose job details hold OpticalData are written, each to its own
        /// job file path. With nothing to save, the result is true.
        /// </summary>
        private static bool SaveJobFile(ITestFile testFile)
        {
            bool success = true;
            foreach (IMeasurement measurement in testFile.Measurements)
            {
                if (measurement.MeasurementType.Equals("FIP"))
                {
                    if (measurement.JobFileDetails != null)
                    {
                        OpticalData opticalData = measurement.JobFileDetails.DataReaderObject as OpticalData;
                        if (opticalData != null)
                        {
                            // Every measurement is saved; once one save fails the result stays
                            // false.
                            success = FileOperations.SaveProbeFile(opticalData, ServiceRepository.FastReporterHaService, measurement.JobFileDetails.FilePath) && success;
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// When the save reports that the file was renamed, each ProbeMeasurement rebuilds its test
        /// file name so it matches the new name. Other measurement types are skipped.
        /// </summary>
        private static bool SaveProbeFile(ITestFile testFile)
        {
            var success = FileOperations.SaveProbeFile(testFile, ServiceRepository.FastReporterHaService, out var renamed);

            if (!renamed)
            {
                return success;
            }

            foreach (var measurement in testFile.Measurements)
            {
                var probeMeasurement = measurement as ProbeMeasurement;

                probeMeasurement?.BuildTestFileName();
            }

            return success;
        }

        /// <summary>
        /// Returns false with an empty message for a missing file name. Any exception is turned
        /// into a user message by HandleIoException and returns false. The message stays empty on
        /// success.
        /// </summary>
        private static bool SaveProbeFile(string fileName, OpticalData opticalData, out string message)
        {
            message = string.Empty;
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            try
            {
                return FileOperations.SaveProbeFile(opticalData, ServiceRepository.FastReporterHaService, fileName);
            }
            catch (Exception ex)
            {
                IoOperations.HandleIoException(ex, fileName, out message);
            }

            return false;
        }

        /// <summary>
        /// Save file with multiple measurements.
        /// </summary>
        /// <param name="testFiles">list of test file to be saved.</param>
        /// <returns>File saved or not.</returns>
        public bool SaveFileAs(List<ITestFile> testFiles)
        {
            return FileOperations.SaveAsProbeFile(testFiles, ServiceRepository.FastReporterHaService);
        }

        public void PerformOnFileRemove(ITestFile testFile)
        {
        }

        /// <summary>
        /// Export file.
        /// </summary>
        /// <param name="testFiles">list of test file to be saved.</param>
        /// <returns>File exported or not.</returns>
        public bool ExportFileAs(List<ITestFile> testFiles)
        {
            return false;
        }

        public void MergeMeasurements(List<IMeasurement> measurements)
        {
        }

        /// <summary>
        /// Image cleanup runs only when at least one removed file contains a FIP500 measurement.
        /// </summary>
        public void PerformOnFileRemove(List<ITestFile> testFiles)
        {
            if (testFiles.SelectMany(f => f.Measurements).Any(m => m is Fip500Measurement))
            {
                FipImageManagement.ClearImages();
            }
        }

        public void PerformOnSave()
        {
        }

        /// <summary>
        /// Saves each FIP job measurement that has job details and is currently selected in the
        /// measurement window. A Cancel choice stops the loop for all remaining measurements.
        /// </summary>
        public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
        {
            var errorMessages = string.Empty;
            foreach (IMeasurement measurement in testFile.Measurements)
            {
                if (measurement != null && measurement.MeasurementType == "FIP" && measurement.JobFileDetails != null && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(measurement))
                {
                    var fileExtension = GetFileExtension(saveOptions, measurement);
                    var fileName = FileSaveOperation.GetFileNameBasedOnSaveOptions(saveOptions, measurement, fileExtension, new List<IMeasurement> { measurement }, ServiceRepository.MainFormService, out var continueSave, ref errorMessages);

                    // Either cancel signal, from the file name prompt or from the confirmation,
                    // ends the loop. Measurements already saved stay saved.
                    if (errorMessages.Equals(Common.Properties.Resources.Cancel))
                    {
                        break;
                    }

                    if (saveOptions.MessageConfirmationText.Equals(Common.Properties.Resources.Cancel))
                    {
                        break;
                    }

                    // When continueSave is false, only this measurement is skipped.
                    if (continueSave)
                    {
                        var measureData = measurement.JobFileDetails.DataReaderObject;
                        var message = string.Empty;
                        // Local job files are written in FIP500 format. Other job files are
                        // written as probe files when their reader object is OpticalData.
                        if (measurement.TestFile is BaseLocalJobFile)
                        {
                            try
                            {
                                // The file is marked unmodified only when the save succeeds.
                                if (FipFileOperations.SaveFip500File(measurement, fileName, true))
                                {
                                    testFile.IsModified = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                IoOperations.HandleIoException(ex, fileName, out message);
                            }
                        }
                        else
                        {
                            if (measureData is OpticalData opticalData)
                            {
                                SaveProbeFile(fileName, opticalData, out message);
                            }
                        }

                        // After the user picks OkToAll, the choice is stored in saveOptions, so
                        // later errors that share these options are not shown.
                        if (!string.IsNullOrEmpty(message) && saveOptions.ErrorMessageText != Common.Properties.Resources.OkToAll)
                        {
                            using (var messageDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, message, Common.Properties.Resources.Ok, new[] { Common.Properties.Resources.Ok, Common.Properties.Resources.OkToAll }))
                            {
                                messageDialog.ShowDialog(ServiceRepository.MainFormService);
                                saveOptions.ErrorMessageText = messageDialog.SelectedButtonText;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Get file extension.
        /// </summary>
        /// <param name="saveOptions">Save option.</param>
        /// <param name="measurement">Measurement detail.</param>
        /// <returns>File extension.</returns>
        private static string GetFileExtension(SaveOptions saveOptions, IMeasurement measurement)
        {
            var fileExtension = saveOptions.FileExtension;
            if (string.IsNullOrEmpty(fileExtension))
            {
                fileExtension = Path.GetExtension(measurement.JobFileDetails.FilePath);
            }

            if (fileExtension.Equals(".gz"))
            {
                fileExtension = ".json.gz";
            }

            return fileExtension;
        }

        public bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName)
        {
            if (measurement == null || measurement.JobFileDetails == null)
            {
                return false;
            }

            // Local job files are saved in FIP500 format and marked unmodified only on success.
            // Other files need OpticalData and are saved as probe files; their error message is
            // discarded.
            if (measurement.TestFile is BaseLocalJobFile)
            {
                var success = FipFileOperations.SaveFip500File(measurement, fileName, true);

                if (success)
                {
                    measurement.TestFile.IsModified = false;
                }

                return success;
            }

            if (!(measurement.JobFileDetails.DataReaderObject is OpticalData opticalData))
            {
                return false;
            }

            return SaveProbeFile(fileName, opticalData, out var _);
        }
        #endregion

        #endregion
    }
}
