/*
 * Saves, re-saves, exports and loads OTDR trace files and job files, and clears shared selection
 * state when files are closed. Saving goes through FileConverter in a format derived from the
 * file's current FileFormat flags, with an optional CIDM JSON copy for job measurements.
 * Single-file Save As drives a SaveFileDialog in a retry loop, maps the chosen filter index to a
 * format and extension, writes the file, then reloads the new files and swaps them into the files
 * window. Loading goes through ReadFile, which maps converter failures to LoadFileResult values;
 * CheckFileType builds the OtdrFile per OEM, and GetLoadFileResult attaches this plug service to
 * it. After every trace write, the measurement threshold information is rebuilt from the saved
 * traces.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Cidm;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using SaveOptions = Ralsanex.FastReporter.ContractLayer.SaveOptions;
using ITestFile = Ralsanex.FastReporter.ContractLayer.ITestFile;
using IMeasurement = Ralsanex.FastReporter.ContractLayer.IMeasurement;
using IPlugService = Ralsanex.FastReporter.ContractLayer.IPlugService;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.Otdr.BL.Model;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.ContractLayer.Components;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.Cidm.Models;
using Ralsanex.FastReporter.ContractLayer.Interfaces.Services;

namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    internal sealed class SaveFileServices : ISaveFile
    {

        #region Private Objects

        /// <summary>
        /// Shared singleton holding the main measurement; file removal and marker restoration
        /// before save both go through it.
        /// </summary>
        private static readonly MeasurementManagementModel MeasurementManagementModel = MeasurementManagementModel.CreateInstance();
        /// <summary>
        /// Recreated by InitSaveAsFileDialog on every single-file Save As and then read by
        /// SetSaveAsDialogSettings, SetFileExtensionFormat and CreateNewFile, so those calls only
        /// work after InitSaveAsFileDialog has run.
        /// </summary>
        private SaveFileDialog saveAsFileDialog;
        /// <summary>
        /// User settings that decide whether zoom and markers are saved into the file and whether
        /// events and thresholds are kept on save.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        #endregion Private Objects

        #region Constructor
        
        /// <summary>
        /// The plug service is stored so that files loaded through this class can be bound to it in
        /// GetLoadFileResult.
        /// </summary>
        public SaveFileServices(IPlugService plugService)
        {
            this.PlugService = plugService;
        }

        #endregion Constructor

        #region Property

        public IPlugService PlugService { get; }

        #endregion Property

        #region Public methods

        /// <summary>
        /// Both outcomes return false. The export dialog only opens when the measurement window
        /// shows an OTDR type and the app runs in Complete mode. Otherwise a feature-activation
        /// message is shown instead.
        /// </summary>
        public bool ExportFileAs(List<ITestFile> testFiles)
        {
            if (!ServiceRepository.MeasurementWindowServices.SelectedType.Contains("OTDR"))
            {
                return false;
            }

            if (ServiceRepository.FeatureController.Mode == FastReporter.ContractLayer.Enums.AppMode.Complete)
            {
                // The dialog gets the whole list of files and runs modally over the main form.
                var exportPopUp = new CreateOtdrUniDirFiles(testFiles);
                exportPopUp.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }
            else
            {
                // The trial-expired flag lets the message dialog tell an expired trial apart from
                // a plain feature restriction.
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
            }
            return false;
        }

        public void MergeMeasurements(List<IMeasurement> measurements)
        {
        }

        /// <summary>
        /// Clears the shared OTDR graph first so that no trace of the closing file stays drawn,
        /// then drops the file's measurements from the selection lists.
        /// </summary>
        public void PerformOnFileRemove(ITestFile testFile)
        {
            OtdrGraphFactory.GetInstance().GetGraph(false).Clear();
            performOnFileRemove(testFile);
        }

        /// <summary>
        /// Bulk version: besides the per-file cleanup, it empties the source list of bidirectional
        /// measurement creation and resets the main measurement with direction None. Null entries
        /// in the list are skipped.
        /// </summary>
        public void PerformOnFileRemove(List<ITestFile> testFiles)
        {
            OtdrGraphFactory.GetInstance().GetGraph(false).Clear();
            foreach (var testFile in testFiles)
            {
                if (testFile != null)
                {
                    performOnFileRemove(testFile);
                }
            }
            // Runs once after the loop, so pending bidirectional sources are discarded even when
            // the list held only null entries.
            CreateBidirectionalMeasurements.SourceMeasurements.Clear();
            MeasurementManagementModel?.SetMainMeasurement(null, FastReporter.ContractLayer.Enums.MeasurementDirection.None, false, false);
        }

        /// <summary>
        /// When the selected result tab is the threshold page, it is refreshed with the current
        /// measurement selection so the shown thresholds match what is written. The selected tab
        /// page must be an ITabPage, or the cast throws.
        /// </summary>
        public void PerformOnSave()
        {
            if (((ITabPage)ServiceRepository.ResultWindowServices.SelectedTabPage).TabPageId.Equals("Otdr ThresholdTabPage"))
            {
                var thresholdPage = (OtdrThresholdTabPage)ServiceRepository.ResultWindowServices.GetTabPage("Otdr ThresholdTabPage");
                thresholdPage?.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// Returns true on every path. AXS files go to their own writer and skip all OTDR logic.
        /// Other files are written only when they are modified, or when optional save fields
        /// changed while zoom and marker saving is enabled.
        /// </summary>
        public bool SaveFile(ITestFile testFile)
        {
            if (testFile is AxsTestFile file)
            {
                AxsFileOperations.SaveAxsFile(testFile);
                return true;
            }

            // With zoom and marker saving enabled, the current view is written into the file and
            // the software context is updated. Otherwise, if the file was edited and its optional
            // fields changed, the markers are put back to their original positions so that
            // view-only changes are not saved.
            if (otdrProperties.SaveZoomedAreaAndMarkersPositionValue)
            {
                OtdrSingleDirectionGraph.CreateInstance().SaveZoomAndMarkers(testFile);
                OtdrSingleDirectionGraph.CreateInstance().UpdateSoftwareContextForMarkerPosition(testFile);
            }
            else if (testFile.IsOptionalSaveFieldsModified && testFile.IsModified)
            {
                MeasurementManagementModel.SetOriginalMarkerPositionBeforeSave(testFile);
            }

            if (testFile.IsModified || (otdrProperties.SaveZoomedAreaAndMarkersPositionValue && testFile.IsOptionalSaveFieldsModified))
            {
                // Job files save each linked measurement file separately; any other file is
                // written as one trace file.
                if (testFile.FileType.Equals("JOB"))
                {
                    SaveJobFile(testFile);
                }
                else
                {
                    SaveOtdrFile(testFile);
                }


                return true;
            };

            return true;
        }

        /// <summary>
        /// For one file, the interactive Save As flow decides the result. For several files, a
        /// separate dialog handles them and the method returns false.
        /// </summary>
        public bool SaveFileAs(List<ITestFile> testFiles)
        {
            bool isValid = false;

            if (testFiles.Count == 1)
            {
                isValid = SaveAsForSingleFile(testFiles);
            }
            else
            {
                var multipleFileSaveAsDialog = MultipleFilesSaveAsDialog.CreateInstance(testFiles);
                // The multi-file dialog uses the same format mapping shifted down by one: for
                // example, Bellcore100 maps to 3, so the dialog gets 2. A null first entry falls
                // back to 0. The first file must be an OtdrFile for the cast.
                multipleFileSaveAsDialog.FilterIndex = testFiles[0] != null ? GetSaveAsFileDialogFilterIndex(((OtdrFile)testFiles[0]).FileFormat) - 1 : 0;

                multipleFileSaveAsDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }
            return isValid;
        }

        /// <summary>
        /// Saves the first measurement of each linked group under names built from saveOptions.
        /// Errors are collected per file instead of aborting, and at the end the thresholds are
        /// rebuilt and true is returned.
        /// </summary>
        public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
        {
            if (!otdrProperties.SaveEventAndThresholdsInFile)
            {
                // When events and thresholds must not be kept, the initial threshold values are
                // written back onto the traces before anything is saved.
                UnSaveMeasurementThresholds(testFile);
            }

            // Passed by ref to the naming helper so it can build up names across groups. The
            // helper sets it to the Cancel text when the user cancels, which ends the loop.
            var allFileNames = string.Empty;
            foreach (var eachMeasurement in testFile.LinkedMeasurements)
            {
                var firstMeasurementFromGroup = eachMeasurement.Value[0];
                // Groups are skipped when their first measurement is not selected, is not OTDR, or
                // has no loaded data to write.
                if (!ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(firstMeasurementFromGroup)
                    || firstMeasurementFromGroup.MeasurementType != "OTDR"
                    || firstMeasurementFromGroup.JobFileDetails.DataReaderObject == null)
                {
                    continue;
                }

                // An empty extension in the options keeps the measurement's original extension;
                // for example, a source path ending in .sor stays .sor.
                var extensionToBeUsed = saveOptions.FileExtension;
                if (string.IsNullOrEmpty(extensionToBeUsed))
                {
                    extensionToBeUsed = Path.GetExtension(firstMeasurementFromGroup.JobFileDetails.FilePath);
                }
                var updatedFileNameWithPathAfterSaveOption = FileSaveOperation.GetFileNameBasedOnSaveOptions(saveOptions, firstMeasurementFromGroup, extensionToBeUsed, new List<IMeasurement>() { firstMeasurementFromGroup }, ServiceRepository.MainFormService, out bool doesFileNeedToBeSaved, ref allFileNames);

                if (allFileNames.Equals(Resources.Cancel))
                {
                    break;
                }
                // A Cancel answer stored in the options by an earlier confirmation also stops all
                // remaining groups.
                if (saveOptions.MessageConfirmationText.Equals(Resources.Cancel))
                {
                    break;
                }

                if (doesFileNeedToBeSaved)
                {
                    var errorMessageToShow = string.Empty;
                    try
                    {
                        SaveOtdrFile(firstMeasurementFromGroup, updatedFileNameWithPathAfterSaveOption);
                    }
                    catch (Exception ex)
                    {
                        IoOperations.HandleIoException(ex, updatedFileNameWithPathAfterSaveOption, out errorMessageToShow);
                    }
                    // Once the user picks OkToAll, the choice is stored in
                    // saveOptions.ErrorMessageText, so later errors in this run no longer show a
                    // dialog.
                    if (!string.IsNullOrEmpty(errorMessageToShow) &&
                        saveOptions.ErrorMessageText != Resources.OkToAll)
                    {
                        var error = new MessageDialog(SystemIcons.Warning, Application.ProductName, errorMessageToShow, Resources.Ok, new[] { Resources.Ok, Resources.OkToAll });
                        error.ShowDialog(ServiceRepository.MainFormService);
                        saveOptions.ErrorMessageText = error.SelectedButtonText;
                    }
                }
            }
            UpdateThresholdsInformation(testFile);
            return true;
        }

        /// <summary>
        /// Writes one measurement into targetPath under a unique name built from fileName, so an
        /// existing file is never overwritten. Always returns false.
        /// </summary>
        public bool SaveJobFileAs(IMeasurement measurement, string targetPath,
            string fileName)
        {
            var uniqueCurrentFileNameWithPath = HelperMethods.GetUniqueFullFileName(targetPath, fileName, string.Empty);
            SaveOtdrFile(measurement, uniqueCurrentFileNameWithPath);
            return false;
        }

        /// <summary>
        /// Loads a file through ReadFile, refreshes the matching rule when the plug service is a
        /// PlugServices, then binds the new file to this plug service if the load succeeded.
        /// </summary>
        internal LoadFileResult LoadOtdrFile(string fileName, MeasurementDirection fileDirection, ref ITestFile testFile, bool isReload = false)
        {

            var loadFileResult = LoadFileResult.None;
            ReadFile(fileName, ref testFile, ref loadFileResult, fileDirection, false, isReload);
            (PlugService as PlugServices)?.SetMatchingRule();
            return GetLoadFileResult(testFile, loadFileResult);

        }

        /// <summary>
        /// Reads and classifies a file, reporting the outcome through loadFileResult; testFile
        /// stays null unless CheckFileType builds it. With isJobValidator set, Bellcore100 and
        /// Bellcore200 files are rejected, and the cursor checks are skipped.
        /// </summary>
        internal void ReadFile(string filePath, ref ITestFile testFile, ref LoadFileResult loadFileResult, MeasurementDirection fileDirection, bool isJobValidator = false, bool isReload = false)
        {
            try
            {
                var otdrData = new FileConverter().Load(filePath, out var fileFormat);
                // Only the exact Bellcore100 and Bellcore200 values match here; combined flag
                // values such as DorlerexBellcore200 pass through.
                if (isJobValidator && fileFormat is FileFormat.Bellcore100 or FileFormat.Bellcore200)
                {
                    loadFileResult = LoadFileResult.UnrecognizedFile;
                    return;
                }
                // On reload the cursors are repaired before the OtdrFile is built, so the new file
                // object holds the fixed trace.
                if (isReload)
                {
                    FixSorCursor(otdrData);
                }

                loadFileResult = CheckFileType(out testFile, otdrData, fileDirection, filePath, fileFormat);
                if (!isReload && !isJobValidator)
                {
                    // FileFormat is used as a bit set: the file counts as bidirectional SOR only
                    // when every bit of SorBidirectional is present.
                    var isBiDirectional = ((uint)fileFormat & (uint)FileFormat.SorBidirectional) == (uint)FileFormat.SorBidirectional;

                    if (isBiDirectional && otdrData.SinglePulseTraces?.Count > 0)
                    {
                        var bdEventAnalyzer = new EventAnalysis(otdrData.SinglePulseTraces[0]);
                        // SorFixCursorNeeded replaces whatever CheckFileType returned, so the
                        // caller can offer the cursor repair.
                        if (bdEventAnalyzer.IsFixCursorsNeeded)
                            loadFileResult = LoadFileResult.SorFixCursorNeeded;
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                loadFileResult = LoadFileResult.InSufficientRightsToOpen;
            }
            catch (COMException)
            {
                loadFileResult = LoadFileResult.UnrecognizedFile;
            }
            catch (Exception)
            {
                if (loadFileResult != LoadFileResult.InSufficientRightsToOpen)
                {
                    loadFileResult = LoadFileResult.UnrecognizedFile;
                }
            }
        }

        #endregion Public methods

        #region Private Methods
        /// <summary>
        /// Only OTDR and BDR measurements are handled. Each is removed from every shared selection
        /// that still refers to it, so no page or grid keeps showing a measurement from a closed
        /// file.
        /// </summary>
        private static void performOnFileRemove(ITestFile testFile)
        {
            foreach (var measurement in testFile.Measurements)
            {
                if (measurement.MeasurementType == "OTDR" || measurement.MeasurementType == "BDR")
                {
                    if (FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements != null && FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements.Contains(measurement))
                    {
                        FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements.Remove(measurement);
                    }
                    if (EventGrid.CreateInstance().ListOfMeasurements.Contains(measurement))
                    {
                        EventGrid.CreateInstance().ListOfMeasurements.Remove(measurement);
                    }
                    // The main measurement is reset only when its trace is the one being removed;
                    // here the reset uses the Bidir direction.
                    if (MeasurementManagementModel.CreateInstance().MainMeasurement != null && MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement == measurement)
                    {
                        MeasurementManagementModel.CreateInstance().SetMainMeasurement(null, FastReporter.ContractLayer.Enums.MeasurementDirection.Bidir, false, false);
                    }
                    if (OtdrSummaryTabPage.SelectedMeasurements.Contains(measurement))
                    {
                        OtdrSummaryTabPage.SelectedMeasurements.Remove(measurement);
                    }
                    // The markers page holds one measurement, not a list, so it is cleared by
                    // reference comparison.
                    if (OtdrMarkersTabPage.SelectedMeasurements != null && OtdrMarkersTabPage.SelectedMeasurements == measurement)
                    {
                        OtdrMarkersTabPage.SelectedMeasurements = null;
                    }
                }
            }
        }

        /// <summary>
        /// Only the first single-pulse trace is analysed and repaired. Files without single-pulse
        /// traces, or whose cursors need no repair, are left as they are.
        /// </summary>
        private static void FixSorCursor(OtdrData otdrData)
        {
            var singlePulseTraces = otdrData.SinglePulseTraces;
            if (singlePulseTraces is not { Count: > 0 })
                return;

            var eventAnalyzer = new EventAnalysis(otdrData.SinglePulseTraces[0]);
            if (!eventAnalyzer.IsFixCursorsNeeded)
                return;

            eventAnalyzer.FixCursors();
        }

        /// <summary>
        /// For a success or a fix-needed result with a built file, the plug service is added to the
        /// file's services and made primary, so later actions on the file reach this plug. Every
        /// other result is passed through unchanged.
        /// </summary>
        private LoadFileResult GetLoadFileResult(ITestFile testFile, LoadFileResult loadFileResult)
        {
            switch (loadFileResult)
            {
                case LoadFileResult.LoadedSuccessfully:
                case LoadFileResult.SorFixCursorNeeded:
                    if (testFile == null) return loadFileResult;
                    testFile.Service.Add(PlugService);
                    testFile.PrimaryPlugService = PlugService;
                    return loadFileResult;

                default:
                    return loadFileResult;
            }
        }

        /// <summary>
        /// Builds the OtdrFile according to the OEM id. A file with zero measurements is rejected
        /// and testFile reset to null. An unknown OEM id yields None with no file.
        /// </summary>
        private static LoadFileResult CheckFileType(out ITestFile testFile, OtdrData otdrData, MeasurementDirection fileDirection, string filePath, FileFormat fileFormat)
        {
            testFile = null;
            switch (ServiceRepository.FeatureController.OemId)
            {
                case (int)OemTypes.StandardOtdr:
                    testFile = new OtdrFile(otdrData, fileDirection, filePath, false, fileFormat);
                    if (testFile.Measurements.Count != 0)
                    {
                        return LoadFileResult.LoadedSuccessfully;
                    }
                    testFile = null;
                    return LoadFileResult.UnrecognizedFile;

                case (int)OemTypes.NorrazoOtdr:
                    // The Norrazo OEM refuses this output format even though the converter could
                    // read it.
                    if (fileFormat == (FileFormat.Bellcore200 | FileFormat.Competitor))
                    {
                        testFile = null;
                        return LoadFileResult.UnrecognizedFile;
                    }
                    testFile = new OtdrFile(otdrData, fileDirection, filePath, false, fileFormat);
                    if (testFile.Measurements.Count != 0)
                    {
                        return LoadFileResult.LoadedSuccessfully;
                    }
                    testFile = null;
                    return LoadFileResult.UnrecognizedFile;
                default:
                    return LoadFileResult.None;
            }
        }
        /// <summary>
        /// Gives the 1-based save dialog filter index for a format; unmatched formats give 0.
        /// Dorlerex and DorlerexBellcore200 both map to 1.
        /// </summary>
        private int GetSaveAsFileDialogFilterIndex(FileFormat type)
        {
            int fileFilterIndex;
            switch (type)
            {
                case FileFormat.Dorlerex:
                    fileFilterIndex = 1;
                    break;

                case FileFormat.Bellcore100:
                    fileFilterIndex = 3;
                    break;

                case FileFormat.Bellcore200 | FileFormat.Competitor:
                    fileFilterIndex = 5;
                    break;
                
                case FileFormat.DorlerexBellcore100:
                    fileFilterIndex = 2;
                    break;
                
                case FileFormat.DorlerexBellcore200:
                    fileFilterIndex = 1;
                    break;

                default:
                    fileFilterIndex = 0;
                    break;
            }
            return fileFilterIndex;
        }

        /// <summary>
        /// Shows the Save As dialog until the user cancels, or until a valid name has been entered
        /// and handled. Invalid names or exceptions clear the name and show the dialog again. The
        /// return value is true only when CreateNewFile succeeds.
        /// </summary>
        private bool SaveAsForSingleFile(List<ITestFile> testFiles)
        {
            bool isValid = false;

            InitSaveAsFileDialog(testFiles); // This method will initialize the code of save as dialog

            SetSaveAsDialogSettings(testFiles);

            string fileExtension = saveAsFileDialog.DefaultExt;

            FileFormat format = ((OtdrFile)testFiles[0]).FileFormat;
            bool showSaveAsFileDialog;
            do
            {
                if (saveAsFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
                {
                    // For files whose format name contains Bellcore100 or Bellcore200, the user is
                    // warned about data loss from saving in another format. Cancel stops the whole
                    // Save As with false.
                    if (((OtdrFile)testFiles[0]).FileFormat.ToString().Contains(FileFormat.Bellcore100.ToString()) || ((OtdrFile)testFiles[0]).FileFormat.ToString().Contains(FileFormat.Bellcore200.ToString()))
                    {
                        var warningDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName,
                            Resource.Message_DataLostBySavingInDiffFormat, Resource.OK, new[] { Resource.OK, Resource.Cancel });
                        warningDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                        if (warningDialog.SelectedButtonText.Equals(Resource.Cancel))
                        {
                            return false;
                        }
                    }

                    bool isSaveSuccessful = true;

                    List<string> newFiles;
                    try
                    {
                        string fileName;
                        // The directory part is stripped to get the bare name. A root directory
                        // such as C:\ already ends in a backslash, so only that is removed; for
                        // C:\a\b.sor the directory is C:\a, so C:\a\ is removed, leaving b.sor.
                        if (Path.GetDirectoryName(saveAsFileDialog.FileName).EndsWith(@"\", StringComparison.Ordinal))
                            fileName = saveAsFileDialog.FileName.Replace(Path.GetDirectoryName(saveAsFileDialog.FileName), "");
                        else
                            fileName = saveAsFileDialog.FileName.Replace(Path.GetDirectoryName(saveAsFileDialog.FileName) + @"\", "");

                        if (IsFileNameValid(fileName))
                        {
                            var indexOfExtensionSeparator = fileName.LastIndexOf('.');
                            if (indexOfExtensionSeparator != -1)
                            {
                                // The extension after the last dot is compared in lower case, so
                                // FTB100 and ftb100 match alike.
                                var fileExtensionInUpperCase = fileName.Substring(indexOfExtensionSeparator + 1).ToLower();
                                if (fileExtensionInUpperCase == "ftb100")
                                {
                                    saveAsFileDialog.FilterIndex = 5;
                                }
                                else if (fileExtensionInUpperCase == "ftb300")
                                {
                                    saveAsFileDialog.FilterIndex = 6;
                                }
                            }
                            // The format and extension chosen through the filter index replace the
                            // defaults taken from the dialog's DefaultExt and the file's current
                            // format.
                            SetFileExtensionFormat(ref fileExtension, ref format);
                            var fileExtensionsToBeConsidered = new[] { "sor", "trc" };
                            // Trailing .sor and .trc parts are stripped so the extension from the
                            // chosen format is not appended twice; for example, trace.sor becomes
                            // trace before .sor is added back.
                            fileName = RemoveFileExtension(fileName, fileExtensionsToBeConsidered);
                            saveAsFileDialog.FileName = Path.GetDirectoryName(saveAsFileDialog.FileName) + @"\" + fileName;
                            // The helper may return more than one path for a single Save As; every
                            // path is checked for overwrite and reloaded later.
                            newFiles = OtdrFileProcessing.GetSaveAsFileFullNamesOnSaveAs(saveAsFileDialog.FileName + fileExtension, format, testFiles[0]);
                        }
                        else
                        {
                            MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_FileNameIsNotValid, Application.ProductName);
                            showSaveAsFileDialog = true;
                            saveAsFileDialog.FileName = string.Empty;
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_FileNameIsNotValid, Application.ProductName);
                        showSaveAsFileDialog = true;
                        saveAsFileDialog.FileName = string.Empty;
                        continue;
                    }

                    showSaveAsFileDialog = false;
                    // Overwrite checking happens here because the dialog's own prompt is switched
                    // off.
                    isSaveSuccessful = CheckFileAlreadyExitsBeforeSave(isSaveSuccessful, newFiles);

                    if (isSaveSuccessful && newFiles.Count > 0)
                    {
                        isValid = CreateNewFile(testFiles, fileExtension, format, newFiles);
                    }
                }
                else
                {
                    showSaveAsFileDialog = false;
                }
            } while (showSaveAsFileDialog == true);

            return isValid;
        }

        /// <summary>
        /// Rejects names containing backslash, slash, colon, asterisk, question mark, double quote
        /// (character 34), angle brackets or pipe. The dialog's own name validation is off, so this
        /// is the only name check.
        /// </summary>
        private bool IsFileNameValid(string inputFileName)
        {
            return !Regex.Match(inputFileName, @"[\\\/\:\*\?\" + Convert.ToChar(34) + @"\<\>\|]").Success;
        }

        /// <summary>
        /// Must run after InitSaveAsFileDialog. The defaults come from the first file's window
        /// info. Name validation and the overwrite prompt are left to IsFileNameValid and
        /// CheckFileAlreadyExitsBeforeSave.
        /// </summary>
        private void SetSaveAsDialogSettings(List<ITestFile> testFiles)
        {
            // Initialize Dialog setting like filter, filter index, file name, default extension, inital directory.

            // Defaul extension set for file based on current poped document TestFile extension.
            saveAsFileDialog.DefaultExt = Path.GetExtension(((DockWindowInfo)testFiles[0].FileWindowInfo).FullFileName.Value.ToString());

            // Default file name set for file based on current poped document TestFile name.
            saveAsFileDialog.FileName = Path.GetFileNameWithoutExtension(testFiles[0].FileWindowInfo.FileName.Value.ToString());

            // Default directory path set for file based on current poped document TestFile Folder.
            saveAsFileDialog.InitialDirectory = testFiles[0].FileWindowInfo.Folder.Value.ToString();

            // Default Filter Display For SaveAs Dialog.
            saveAsFileDialog.FilterIndex = GetSaveAsFileDialogFilterIndex(((OtdrFile)testFiles[0]).FileFormat);

            // Will Not check format of file in Save as Dialog
            saveAsFileDialog.ValidateNames = false;

            // Will Det for Disable overwrite promt message in Save As Dialog
            saveAsFileDialog.OverwritePrompt = false;
        }

        /// <summary>
        /// The index cases match the filter order set in InitSaveAsFileDialog: the two-entry SOR
        /// list puts Bellcore2 first, and the three-entry list puts TRC, Bellcore2, Bellcore1. An
        /// index with no case leaves both ref values unchanged.
        /// </summary>
        private void SetFileExtensionFormat(ref string fileExtension, ref FileFormat format)
        {
            // Based on different file format, save file extension get for Sor V3, Sor V2 and Trc file
            // and only affect in SaveAs extenstion.
            if (format == FileFormat.Bellcore100 || format == FileFormat.Bellcore200 ||
                format == FileFormat.DorlerexBellcore100 || format == FileFormat.DorlerexBellcore200)
            {
                switch (saveAsFileDialog.FilterIndex)
                {
                    case 1:
                        format = FileFormat.DorlerexBellcore200;
                        fileExtension = ".sor";
                        break;

                    case 2:
                        format = FileFormat.DorlerexBellcore100;
                        fileExtension = ".sor";
                        break;
                }
            }
            else
            {
                switch (saveAsFileDialog.FilterIndex)
                {
                    case 1:
                        format = FileFormat.Dorlerex;
                        fileExtension = ".trc";
                        break;

                    case 3:
                        format = FileFormat.DorlerexBellcore100;
                        fileExtension = ".sor";
                        break;

                    case 2:
                        format = FileFormat.DorlerexBellcore200;
                        fileExtension = ".sor";
                        break;
                }
            }
        }

        /// <summary>
        /// The filter list depends on the OEM and, for the standard OEM, on whether the file is
        /// already SOR; then the TRC entry is left out. Other OEM ids get no filter.
        /// </summary>
        private void InitSaveAsFileDialog(List<ITestFile> testFiles)
        {
            // Save As Dialog Box Initialized based on different type of OEM

            saveAsFileDialog = new SaveFileDialog();
            saveAsFileDialog.RestoreDirectory = true;
            saveAsFileDialog.CheckFileExists = false;
            saveAsFileDialog.CheckPathExists = true;
            saveAsFileDialog.AddExtension = true;
            saveAsFileDialog.Title = Common.Properties.Resources.SaveAs;
            var isDorlerexSor = ((OtdrFile)testFiles[0]).FileFormat.ToString().Contains(FileFormat.Bellcore100.ToString()) || ((OtdrFile)testFiles[0]).FileFormat.ToString().Contains(FileFormat.Bellcore200.ToString());


            switch (ServiceRepository.FeatureController.OemId)
            {
                case (int)OemTypes.StandardOtdr:
                    var filter = isDorlerexSor
                                 ? $"{Resource.OtdrBellcore2}|*.sor|{Resource.OtdrBellcore1}|*.sor"
                                 : $"{Resource.OtdrDorlerexTrc}|*.trc|{Resource.OtdrBellcore2}|*.sor|{Resource.OtdrBellcore1}|*.sor";

                    saveAsFileDialog.Filter = filter;
                    break;

                case (int)OemTypes.NorrazoOtdr:
                    saveAsFileDialog.Filter = $"{Resource.OtdrNorrazoTrc}|*.trc|{Resource.OtdrBellcore1Norrazo}|*.sor|{Resource.OtdrBellcore2Norrazo}|*.sor";
                    break;
            }
        }

        /// <summary>
        /// Strips known extensions from the end one at a time, case-insensitively, until the last
        /// dot-part is not in the list or no dot remains. For example, a.sor.TRC becomes a, while
        /// a.txt.sor becomes a.txt.
        /// </summary>
        private string RemoveFileExtension(string fileName, string[] fileExtensions)
        {
            var outputFileName = fileName;
            while (outputFileName.Contains("."))
            {
                var fileExtensionSeparatorIndex = outputFileName.LastIndexOf(".", StringComparison.Ordinal);
                var foundFileExtension = outputFileName.Substring(fileExtensionSeparatorIndex + 1);
                var index = 0;
                foreach (var fileExtension in fileExtensions)
                {
                    if (fileExtension.ToLower().Equals(foundFileExtension.ToLower()))
                    {
                        outputFileName = outputFileName.Substring(0, fileExtensionSeparatorIndex);
                        break;
                    }
                    else
                    {
                        index++;
                    }
                }

                // index reaches the array length only when no listed extension matched, which ends
                // the loop.
                if (index == fileExtensions.Length)
                    break;
            }

            return outputFileName;
        }

        /// <summary>
        /// Writes the first file under the dialog's name plus the chosen extension. Only after a
        /// successful write is its FileFormat changed. Each new path is then reloaded, given the
        /// original file's services, and swapped into the files window in place of the old full
        /// name.
        /// </summary>
        private bool CreateNewFile(List<ITestFile> testFiles, string fileExtension, FileFormat format, List<string> newFiles)
        {
            bool isValid = true;
            var oldFileName = ((DockWindowInfo)testFiles[0].FileWindowInfo).FullFileName.Value.ToString();
            var newFileName = saveAsFileDialog.FileName + fileExtension;
            var newTestFiles = new List<ITestFile>();
            var oldFilesFullName = new List<string>() { ((DockWindowInfo)testFiles[0].FileWindowInfo).FullFileName.Value.ToString() };
            try
            {
                OtdrFileProcessing.SaveAs(testFiles[0], newFileName, format);
                ((OtdrFile)testFiles[0]).FileFormat = format;
            }
            catch
            {
                // A failed write shows a warning naming the source file and skips the reload and
                // window update.
                MessageBox.Show(ServiceRepository.MainFormService, String.Format(Resource.Message_FailToAccessPath, oldFileName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                isValid = false;
            }
            if (isValid)
            {
                if (newFiles.Count > 0)
                {
                    foreach (var newFile in newFiles)
                    {
                        ITestFile testFile = null;
                        LoadFileAfterSavesAs(newFile, testFiles[0].Direction, ref testFile);

                        testFile.Service = testFiles[0].Service;
                        newTestFiles.Add(testFile);
                    }
                }
                ServiceRepository.FilesWindowServices.UpdateFileWindowData(oldFilesFullName, newTestFiles, false, false);
            }
            return isValid;
        }

        /// <summary>
        /// Reloads a written file through the normal load path, so the same classification and plug
        /// binding apply.
        /// </summary>
        private void LoadFileAfterSavesAs(string fileName, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            LoadOtdrFile(fileName, fileDirection, ref testFile);
        }

        /// <summary>
        /// Asks about every existing target file, even after a No. Any No makes the result false;
        /// if no target exists, the incoming value is returned unchanged.
        /// </summary>
        private static bool CheckFileAlreadyExitsBeforeSave(bool isSaveSuccessful, List<string> newFiles)
        {
            if (newFiles.Count > 0)
            {
                foreach (var newFile in newFiles)
                {
                    if (File.Exists(newFile) && MessageBox.Show(ServiceRepository.MainFormService, String.Format(Resource.Message_SaveAsFileExist, Path.GetFileName(newFile)), Application.ProductName, MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question) == DialogResult.No)
                    {
                        isSaveSuccessful = false;
                    }
                }
            }
            return isSaveSuccessful;
        }

        /// <summary>
        /// Writes the file's data back to its own path, in the format from GetSaveFormat, then
        /// rebuilds the threshold information from the saved traces.
        /// </summary>
        private void SaveOtdrFile(ITestFile testFile)
        {
            var otdrData = (OtdrData)testFile.DataReaderObject;
            FileFormat format = GetSaveFormat(((OtdrFile)testFile).FileFormat);

            if (!otdrProperties.SaveEventAndThresholdsInFile)
            {
                UnSaveMeasurementThresholds(testFile);
            }

            var converter = new FileConverter();
            converter.Save(otdrData, testFile.FileName, format, true);
            UpdateThresholdsInformation(testFile);
        }

        /// <summary>
        /// A .json target is written as CIDM optical measurement JSON. Any other extension
        /// containing .sor is written as DorlerexBellcore200, and all else as Dorlerex; for
        /// example, x.sor gives DorlerexBellcore200 and x.trc gives Dorlerex.
        /// </summary>
        private void SaveOtdrFile(IMeasurement measurement, string fileName)
        {
            var otdrData = (OtdrData)measurement.JobFileDetails.DataReaderObject;

            var extension = Path.GetExtension(fileName);
            if (extension == ".json")
            {
                var converter = new Converter();
                using var fs = File.Create(fileName);
                converter.SaveOpticalMeasurementJson(fs, otdrData);
            }
            else
            {
                var format = FileFormat.Dorlerex;
                if (extension != null && extension.Contains(".sor"))
                {
                    format = FileFormat.DorlerexBellcore200;
                }
                var converter = new FileConverter();
                converter.Save(otdrData, fileName, format, true);
            }
        }

        /// <summary>
        /// After a save, each OTDR or bidirectional measurement rebuilds its factory test settings
        /// and its initial and current threshold information from its trace object. Other
        /// measurement types are skipped.
        /// </summary>
        private static void UpdateThresholdsInformation(ITestFile testFile)
        {
            foreach (var measurement in testFile.Measurements)
            {
                if (measurement is OtdrMeasurement om)
                {
                    var t = (Trace) om.MeasurementReaderObject;
                    om.FactoryTestSettingInformationFromFile = new FactoryTestSettingInformation(t);
                    om.BuildInitialThresholdInformation(t);
                    om.BuildThresholdInformation(t, true);
                }
                else if (measurement is BidirectionalMeasurement bm)
                {
                    var t = (BidirectionalTrace) bm.MeasurementReaderObject;
                    bm.FactoryTestSettingInformationFromFile = new FactoryTestSettingInformation(t);
                    bm.BuildInitialThresholdInformation(t);
                    bm.BuildThresholdInformation(t, true);
                }
            }
        }

        /// <summary>
        /// For OTDR and bidirectional measurements whose InitialBasicThreshold is null, the
        /// threshold and the span-start and span-end inclusion flags are written back onto the
        /// underlying trace. Measurements with an InitialBasicThreshold are skipped.
        /// </summary>
        private static void UnSaveMeasurementThresholds(ITestFile testFile)
        {
            foreach (var measurement in testFile.Measurements)
            {
                if (measurement is OtdrMeasurement otdrMeasurement)
                {
                    if (otdrMeasurement.InitialBasicThreshold != null)
                        continue;
                    ((SinglePulseTrace)otdrMeasurement.MeasurementReaderObject).Thresholds = otdrMeasurement.InitialBasicThreshold;
                    ((SinglePulseTrace)otdrMeasurement.MeasurementReaderObject).IncludeSpanStart = otdrMeasurement.InitialIncludeSpanStart;
                    ((SinglePulseTrace)otdrMeasurement.MeasurementReaderObject).IncludeSpanEnd = otdrMeasurement.InitialIncludeSpanEnd;
                }
                if (measurement is BidirectionalMeasurement bidirectionalMeasurement)
                {
                    if (bidirectionalMeasurement.InitialBasicThreshold != null)
                        continue;
                    ((BidirectionalTrace)bidirectionalMeasurement.MeasurementReaderObject).Thresholds = bidirectionalMeasurement.InitialBasicThreshold;
                    ((BidirectionalTrace)bidirectionalMeasurement.MeasurementReaderObject).IncludeSpanStart = bidirectionalMeasurement.InitialIncludeSpanStart;
                    ((BidirectionalTrace)bidirectionalMeasurement.MeasurementReaderObject).IncludeSpanEnd = bidirectionalMeasurement.InitialIncludeSpanEnd;
                }
            }
        }

        /// <summary>
        /// Adds flag bits to the three listed formats; for example, Bellcore100 becomes Bellcore100
        /// | DorlerexBellcore100. Any other format is returned as it is.
        /// </summary>
        private static FileFormat GetSaveFormat(FileFormat saveFormat)
        {
            switch (saveFormat)
            {
                case FileFormat.Bellcore100:
                    saveFormat |= FileFormat.DorlerexBellcore100;
                    break;

                case FileFormat.Bellcore200:
                    saveFormat |= FileFormat.DorlerexBellcore200;
                    break;

                case FileFormat.Bellcore200 | FileFormat.Competitor:
                    saveFormat |= FileFormat.Dorlerex;
                    break;
            }

            return saveFormat;
        }

        /// <summary>
        /// Writes each OTDR measurement of a job file whose data is loaded, and each job file path
        /// only once. Next to every written trace, a JSON copy with the same base name is created;
        /// for example, C:\j\m1.sor also produces C:\j\m1.json.
        /// </summary>
        private void SaveJobFile(ITestFile testFile)
        {
            if (!otdrProperties.SaveEventAndThresholdsInFile)
            {
                UnSaveMeasurementThresholds(testFile);
            }
            var allFileNames = new List<string>();
            foreach (var measurement in testFile.Measurements)
            {
                if (!measurement.MeasurementType.Equals("OTDR"))
                {
                    continue;
                }
                var jobFileDetails = measurement.JobFileDetails;

                if (jobFileDetails?.DataReaderObject == null)
                {
                    continue;
                }

                // allFileNames keeps a path that several measurements share from being written
                // more than once. Measurements whose TestFile is not an OtdrJobFile are skipped.
                if (measurement.TestFile is not OtdrJobFile || allFileNames.Contains(jobFileDetails.FilePath))
                {
                    continue;
                }
                var otdrData = (OtdrData)jobFileDetails.DataReaderObject;
                var format = GetSaveFormat(((OtdrJobFile)testFile).FileFormat);

                new FileConverter().Save(otdrData, jobFileDetails.FilePath, format,
                    true);

                var converterCidm = new Converter();
                using (var fs = File.Create(Path.Combine(Path.GetDirectoryName(jobFileDetails.FilePath), Path.GetFileNameWithoutExtension(jobFileDetails.FilePath) + ".json")))
                {
                    converterCidm.SaveOpticalMeasurementJson(fs, otdrData);

                    // The file is marked unmodified after each successful write. If a later write
                    // throws, earlier files stay saved.
                    testFile.IsModified = false;
                }
                allFileNames.Add(jobFileDetails.FilePath);
            }
            UpdateThresholdsInformation(testFile);
        }

        #endregion Private Methods

    }
}
