/*
 * Exports OLM test results to .sor files, one test file per GenerateSor call. GenerateSor reads
 * the first measure's wavelengths and completion status, then GenerateSorFile predicts the output
 * paths, checks them on disk and among opened files, asks about overwriting, and calls
 * ExportToSor. ExportToSor writes one file for a single-direction measure, or three (AB, BA, Bdr)
 * for a bidirectional one; each goes through GetOtdrData and the converter's Save. The instance
 * keeps prompt state across calls for a batch, so YesToAll, NoToAll and OkToAll choices stick for
 * later files. When ExportToSor returns true, the predicted paths are appended to the caller's
 * filesToOpenForExport list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Converters;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Classes
{
    /// <summary>
    /// Create one instance per export batch and call GenerateSor once per test file. The flags and
    /// remembered button texts below carry the user's "to all" answers from one file to the next.
    /// </summary>
    public sealed class ExportToSorUtilities
    {
        private const string BDR_SOR_FILE_NAME_WITH_WAVELENGTH = "{0}_{1}_{2}.sor";
        /// <summary>
        /// Besides naming a file from a bare base name, this format also adds ".sor" to a base that
        /// already holds wavelength or pulse parts.
        /// </summary>
        private const string SOR_FILE_NAME_WITHOUT_WAVELENGTH = "{0}.sor";
        private const string BDR_SOR_FILE_NAME_WITHOUT_WAVELENGTH = "{0}_{1}.sor";
        private const string SOR_FILE_NAME_WITH_DIRECTION = "{0}_{1}.sor";
        private const string SOR_FILE_NAME_WITH_DIRECTION_WAVELENGTH = "{0}_{1}_{2}.sor";
        /// <summary>
        /// Gives "&lt;base&gt;_&lt;suffix&gt;.sor". The suffix is AB, BA or Bdr for bidirectional
        /// outputs, and the fiber's locations direction for single measures named by a test
        /// identifier.
        /// </summary>
        private const string BDR_SOR_FILE_NAME = "{0}_{1}.sor";
        /// <summary>
        /// Gives "&lt;base&gt;_&lt;wavelength&gt;" with no extension, so that a pulse suffix can
        /// still be appended before ".sor" is added.
        /// </summary>
        private const string SOR_FILE_NAME_WITHOUT_EXTENSION = "{0}_{1}";
        /// <summary>
        /// Gives "&lt;base&gt;_&lt;direction&gt;_&lt;wavelength&gt;" with no extension, for names
        /// that carry a test identifier or a bidirectional direction.
        /// </summary>
        private const string BDR_SOR_FILE_NAME_WITHOUT_EXTENSION = "{0}_{1}_{2}";

        /// <summary>
        /// Shared with the caller by reference. Predicted output paths are appended here after each
        /// export that returns true.
        /// </summary>
        private readonly List<string> filesToOpenForExport;
        /// <summary>
        /// Gates the overwrite prompt in GenerateSorFile and the incomplete-test prompt in
        /// GenerateSor. It is cleared when the user picks Cancel at an overwrite prompt, so later
        /// files with existing outputs are skipped.
        /// </summary>
        private bool acceptAll;
        /// <summary>
        /// Holds the text of the last relevant button chosen. YesToAll and NoToAll are sticky: once
        /// either is set, later prompts leave it unchanged, except that a Cancel in GenerateSor
        /// still replaces it.
        /// </summary>
        public string CanOverwrite;
        /// <summary>
        /// While true, a test with no wavelength data shows an error prompt. Choosing OkToAll
        /// there, or on the incomplete-test prompt, clears it.
        /// </summary>
        private bool isExportDone;
        private bool isFailedExportOkToAll;
        private bool isIncompleteOkToAll;
        /// <summary>
        /// Selects the dialog used when saving fails: an Ok/OkToAll dialog when true, a plain error
        /// box otherwise.
        /// </summary>
        private readonly bool toShowFailedExportOkToAll;
        /// <summary>
        /// mainForm owns the custom MessageDialogs. mainFormService owns the plain MessageBox
        /// calls.
        /// </summary>
        private readonly Form mainForm;
        private readonly Form mainFormService;
        /// <summary>
        /// Used for its count, where one file means a plain message box, and to choose the AXS
        /// message variants when every entry is an AxsTestFile.
        /// </summary>
        private readonly List<ITestFile> selectedFiles;
        private readonly List<ITestFile> openedFiles;
        /// <summary>
        /// Its count decides between a Yes/No/Cancel box (one measurement) and a dialog with the
        /// "to all" buttons.
        /// </summary>
        private readonly List<IMeasurement> selectedMeasurements;
        private string fileNameExported = string.Empty;
        /// <summary>
        /// Last button chosen at the in-memory warning. OkToAll suppresses that warning for the
        /// remaining files.
        /// </summary>
        private string inMemoryMessage = string.Empty;
        /// <summary>
        /// Last button chosen at the export-error dialog in ExportToSor. OkToAll suppresses it for
        /// the remaining files.
        /// </summary>
        private string noOtdrDataMessage = string.Empty;

        public ExportToSorUtilities(ref bool acceptAll,
            ref string canOverwrite,
            ref bool isExportDone,
            ref bool isFailedExportOkToAll,
            ref bool toShowFailedExportOkToAll,
            Form mainForm,
            Form mainFormService,
            List<ITestFile> selectedFiles,
            List<ITestFile> openedFiles,
            List<IMeasurement> selectedMeasurements,
            ref List<string> filesToOpenForExport)
        {
            // The ref arguments are only read here; the fields get their values, and later changes
            // stay in this instance. The list arguments are references, so changes to their items
            // are seen by the caller.
            this.acceptAll = acceptAll;
            CanOverwrite = canOverwrite;
            this.isExportDone = isExportDone;
            this.isFailedExportOkToAll = isFailedExportOkToAll;
            this.toShowFailedExportOkToAll = toShowFailedExportOkToAll;
            this.mainForm = mainForm;
            this.mainFormService = mainFormService;
            this.selectedFiles = selectedFiles;
            this.openedFiles = openedFiles;
            this.selectedMeasurements = selectedMeasurements;
            this.filesToOpenForExport = filesToOpenForExport;
        }

        /// <summary>
        ///     Generates Sor For selected OlmFile .olm
        /// </summary>
        public void GenerateSor(string folderPath, (string FilePath, OlmData Data, string TestIdentifierName) fileData,
            IolmFileExportMode exportSelectMode, ref string defaultSettingsExportFilePath, string canLocalOverwrite = "")
        {
            // A non-empty canLocalOverwrite replaces any earlier choice, including a sticky
            // YesToAll or NoToAll.
            if (!canLocalOverwrite.Equals(string.Empty))
            {
                CanOverwrite = canLocalOverwrite;
            }

            var strFileOriginPath = Path.GetDirectoryName(fileData.FilePath);
            // Backscatter only matters for bidirectional data. For single measures the direction
            // argument is ignored.
            var wavelengths = GetWavelengthsUsed(fileData.Data, MeasurementDirection.Backscatter);
            var completionStatus =
                GetCompletionStatus(
                    fileData.Data); // completion status is same accross all the wavelengths.So considering first measure
            // GetWavelengthsUsed starts from an empty array, so null arises only when the
            // bidirectional measure's WavelengthsResults is null. That case goes to the no-data
            // branch.
            if (wavelengths != null)
            {
                if (completionStatus == CompletionStatus.Completed)
                {
                    GenerateSorFile(fileData.Data, folderPath, fileData.FilePath, exportSelectMode, strFileOriginPath,
                        fileData.TestIdentifierName, ref defaultSettingsExportFilePath);
                }
                else
                {
                    // GetErrorMessage formats its text with this field, so the field is set before
                    // the message is built.
                    fileNameExported = Path.GetFileNameWithoutExtension(fileData.FilePath);
                    var statusMessage = GetErrorMessage(completionStatus);
                    // The incomplete-test prompt appears only while acceptAll is set and OkToAll has
                    // not yet been chosen for it.
                    if (acceptAll && !isIncompleteOkToAll)
                    {
                        var msgDialog = new MessageDialog(SystemIcons.Question, Application.ProductName, statusMessage,
                            Resources.Cancel, new[] { Resources.Ok, Resources.OkToAll });
                        msgDialog.ShowDialog(mainForm);
                        var selectedButton = msgDialog.SelectedButtonText;
                        // The chosen button is stored unless YesToAll or NoToAll is already
                        // sticky, but Cancel is always stored. GenerateSorFile then reads it on
                        // later calls.
                        if (CanOverwrite != Resources.YesToAll && CanOverwrite != Resources.NoToAll ||
                            selectedButton.Contains(Resources.Cancel))
                        {
                            CanOverwrite = selectedButton;
                        }
                        // OkToAll silences this prompt for the rest of the batch, and it also
                        // turns off the no-wavelength error prompt by clearing isExportDone.
                        if (selectedButton.Contains(Resources.OkToAll))
                        {
                            isIncompleteOkToAll = true;
                            isExportDone = false;
                        }
                    }
                }
            }
            else
            {
                // The no-data error is shown at most until the user picks OkToAll. Whatever button
                // is chosen replaces CanOverwrite outright.
                if (isExportDone)
                {
                    var message = string.Format(Resources.Error_Msg1,
                        Path.GetFileNameWithoutExtension(fileData.FilePath));
                    var msgDialog = new MessageDialog(SystemIcons.Question, Application.ProductName, message,
                        Resources.Cancel, new[] { Resources.Ok, Resources.OkToAll });
                    msgDialog.ShowDialog(mainForm);
                    CanOverwrite = msgDialog.SelectedButtonText;
                    if (CanOverwrite.Contains(Resources.OkToAll))
                    {
                        isExportDone = false;
                    }
                }
            }
        }

        /// <summary>
        /// The base message has two placeholders: file name, then reason. fileNameExported supplies
        /// the file name. Statuses not listed
        /// leave the placeholders unformatted.
        /// </summary>
        private string GetErrorMessage(CompletionStatus completionStatus)
        {
            // Enumerable.All returns true on an empty list, so an empty selection also picks the
            // AXS wording.
            var errorMessage = selectedFiles.All(file => file is AxsTestFile)
                ? Resources.Error_Msg_Axs2
                : Resources.Error_Msg2;
            switch (completionStatus)
            {
                case CompletionStatus.Aborted:
                    errorMessage = string.Format(errorMessage, fileNameExported, Resources.StoppedByUser);
                    break;
                case CompletionStatus.HardwareError:
                    errorMessage = string.Format(errorMessage, fileNameExported, Resources.HardwareError);
                    break;
                case CompletionStatus.NoFiberDetected:
                    errorMessage = string.Format(errorMessage, fileNameExported, Resources.LiveFiberNotDetected);
                    break;
                case CompletionStatus.NotDone:
                    errorMessage = string.Format(errorMessage, fileNameExported, Resources.NotCompleted);
                    break;
            }

            return errorMessage;
        }

        private static double[] GetWavelengthsUsed(OlmData olmData, MeasurementDirection direction)
        {
            // An empty result, not null, is returned when no branch assigns the array, for example
            // for a direction value not handled by the switch.
            var wavelengths = new double[] { };
            if (olmData.OlmMeasures.Count > 0)
            {
                var measurement = olmData.OlmMeasures[0];
                // Reporting traces take priority. Single-pulse traces are used only when there are
                // no reporting traces. Wavelengths are copied in trace order and repeats are kept,
                // so three traces at 1310, 1310 and 1550 give {1310, 1310, 1550}.
                var singlePulseTraces = measurement.ReportingTraces.Count > 0
                    ? measurement.ReportingTraces
                    : measurement.SinglePulseTraces;
                wavelengths = new double[singlePulseTraces.Count];
                var index = 0;
                foreach (var trace in singlePulseTraces)
                {
                    wavelengths[index] = trace.Wavelength;
                    index += 1;
                }
            }
            else
            {
                // This branch reads the first bidirectional measure, so it expects at least one to
                // exist whenever OlmMeasures is empty.
                var bidirectionalMeasurement = olmData.OlmBidirectionalMeasures[0];
                switch (direction)
                {
                    case MeasurementDirection.AB:
                        wavelengths = bidirectionalMeasurement.MeasurementAB.WavelengthsResults;
                        break;
                    case MeasurementDirection.BA:
                        wavelengths = bidirectionalMeasurement.MeasurementBA.WavelengthsResults;
                        break;
                    case MeasurementDirection.Backscatter:
                        wavelengths = bidirectionalMeasurement.WavelengthsResults;
                        break;
                }
            }

            return wavelengths;
        }

        /// <summary>
        /// Follows the same rule as GetWavelengthsUsed: the first single measure, or else the first
        /// bidirectional measure's AB status. That status stands for the whole test.
        /// </summary>
        private static CompletionStatus GetCompletionStatus(OlmData data)
        {
            CompletionStatus completionStatus;
            if (data.OlmMeasures.Count > 0)
            {
                completionStatus = data.OlmMeasures[0].CompletionStatus;
            }
            else
            {
                completionStatus = data.OlmBidirectionalMeasures[0].MeasurementAB.CompletionStatus;
            }

            return completionStatus;
        }

        private void GenerateSorFile(OlmData olmData,
            string folderPath,
            string fileName,
            IolmFileExportMode exportSelectMode,
            string strFileOriginPath,
            string testIdentifierName,
            ref string defaultSettingsExportFilePath)
        {
            // With OnOriginFileLocation the .sor files go beside the source .olm. Any other mode
            // uses the chosen folder.
            var exportFilePath = exportSelectMode == IolmFileExportMode.OnOriginFileLocation
                ? strFileOriginPath
                : folderPath;
            // These paths are predicted only to test for existing files and to report what was
            // exported. ExportToSor builds its own names when writing.
            var filesName = GetSorGeneratedFiles(olmData, exportFilePath, fileName, testIdentifierName);
            var isFilePresent = false;
            var isFilePresentInMemory = false;
            var fileNameWithWavelength = string.Empty;
            // If several predicted files exist, the last match is the one named in the prompt. A
            // hit among opened files switches the shown name to the source file path.
            foreach (var file in filesName)
            {
                if (File.Exists(file))
                {
                    isFilePresent = true;
                    fileNameWithWavelength = file;
                }

                if (CheckIfInMemoryFilePresent(exportSelectMode, file))
                {
                    isFilePresentInMemory = true;
                    fileNameWithWavelength = fileName;
                }
            }

            // This warning only informs the user. What follows depends only on isFilePresent and
            // the overwrite choice.
            if (isFilePresentInMemory)
            {
                if (selectedFiles.Count == 1)
                {
                    MessageBox.Show(mainFormService,
                        string.Format(Resources.ExportInMemoryError1_Message, fileNameWithWavelength),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!inMemoryMessage.Equals(Resources.OkToAll))
                {
                    var msgDialog = new MessageDialog(SystemIcons.Question, Resources.ConfirmFileReplacement,
                        string.Format(Resources.ExportInMemoryError1_Message, fileNameWithWavelength),
                        Resources.Cancel, new[] { Resources.Ok, Resources.OkToAll, Resources.Cancel });
                    msgDialog.ShowDialog(mainForm);
                    inMemoryMessage = msgDialog.SelectedButtonText;
                }
            }

            // Nothing on disk means no prompt at all. The paths are recorded only if ExportToSor
            // reports success.
            if (!isFilePresent)
            {
                if (ExportToSor(olmData, fileName, exportFilePath, testIdentifierName, ref defaultSettingsExportFilePath))
                    filesToOpenForExport.AddRange(filesName);
            }
            else
            {
                // When acceptAll is false and an output already exists, the file is skipped
                // silently.
                if (acceptAll)
                {
                    // Exports to the origin location overwrite without asking, and the choice
                    // becomes sticky for the rest of the batch.
                    if (exportSelectMode == IolmFileExportMode.OnOriginFileLocation)
                    {
                        CanOverwrite = Resources.YesToAll;
                    }
                    else if (!CanOverwrite.Equals(Resources.YesToAll) && !CanOverwrite.Equals(Resources.NoToAll))
                    {
                        if (selectedMeasurements.Count == 1)
                        {
                            var x = MessageBox.Show(mainFormService,
                                string.Format(Resources.Message_SorExportFileExist, fileNameWithWavelength),
                                Application.ProductName,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                            // Cancel in this box maps to No, so it skips this file but does not
                            // clear acceptAll the way the Cancel button in the custom dialog does.
                            CanOverwrite = x == DialogResult.Yes ? Resources.Yes : Resources.No;
                        }
                        else
                        {
                            var msgDialog = new MessageDialog(SystemIcons.Question, Resources.ConfirmFileReplacement,
                                string.Format(Resources.Message_SorExportFileExist, fileNameWithWavelength),
                                Resources.Cancel,
                                new[]
                                {
                                    Resources.Yes, Resources.YesToAll, Resources.No, Resources.NoToAll,
                                    Resources.Cancel
                                });
                            msgDialog.ShowDialog(mainForm);
                            CanOverwrite = msgDialog.SelectedButtonText;
                        }
                    }

                    if (CanOverwrite.Equals(Resources.Yes) || CanOverwrite.Equals(Resources.YesToAll))
                    {
                        if (ExportToSor(olmData, fileName, exportFilePath, testIdentifierName,
                            ref defaultSettingsExportFilePath))
                        {
                            filesToOpenForExport.AddRange(filesName);
                        }
                    }
                    else if (CanOverwrite.Contains(Resources.Cancel))
                    {
                        acceptAll = false;
                    }
                }
            }
        }

        private bool ExportToSor(OlmData olmData, string fileName, string exportFilePath, string testIdentifierName,
            ref string defaultSettingsExportFilePath)
        {
            var isExportSuccessful = true;
            try
            {
                // File names here have no wavelength part. The single-measure direction falls back
                // to AToB when FiberInformation is null, but the test-identifier name reads
                // FiberInformation directly.
                if (olmData.OlmMeasures.Count > 0)
                {
                    var fileNameWithoutDirInfo = string.IsNullOrEmpty(testIdentifierName)
                        ? string.Format(SOR_FILE_NAME_WITHOUT_WAVELENGTH, Path.GetFileNameWithoutExtension(fileName))
                        : string.Format(BDR_SOR_FILE_NAME, testIdentifierName,
                            olmData.OlmMeasures[0].FiberInformation.LocationsDirection);
                    ConvertToSorAsPerDirection(olmData, exportFilePath,
                        olmData.OlmMeasures[0].FiberInformation?.LocationsDirection ?? LocationsDirection.AToB,
                        fileNameWithoutDirInfo, ref defaultSettingsExportFilePath);
                }
                else
                {
                    // A bidirectional test gives three files, "<base>_AB.sor", "<base>_BA.sor" and
                    // "<base>_Bdr.sor". The base is the .olm name, or the test identifier when one
                    // is given. The Bdr file uses LocationsDirection.Unspecified.
                    var fileNameWithoutDirInfo = string.IsNullOrEmpty(testIdentifierName)
                        ? string.Format(BDR_SOR_FILE_NAME, Path.GetFileNameWithoutExtension(fileName), "AB")
                        : string.Format(BDR_SOR_FILE_NAME, testIdentifierName, "AB");
                    ConvertToSorAsPerDirection(olmData, exportFilePath, LocationsDirection.AToB,
                        fileNameWithoutDirInfo, ref defaultSettingsExportFilePath);

                    fileNameWithoutDirInfo = string.IsNullOrEmpty(testIdentifierName)
                        ? string.Format(BDR_SOR_FILE_NAME, Path.GetFileNameWithoutExtension(fileName), "BA")
                        : string.Format(BDR_SOR_FILE_NAME, testIdentifierName, "BA");
                    ConvertToSorAsPerDirection(olmData, exportFilePath, LocationsDirection.BToA,
                        fileNameWithoutDirInfo, ref defaultSettingsExportFilePath);

                    fileNameWithoutDirInfo = string.IsNullOrEmpty(testIdentifierName)
                        ? string.Format(BDR_SOR_FILE_NAME, Path.GetFileNameWithoutExtension(fileName), "Bdr")
                        : string.Format(BDR_SOR_FILE_NAME, testIdentifierName, "Bdr");
                    ConvertToSorAsPerDirection(olmData, exportFilePath, LocationsDirection.Unspecified,
                        fileNameWithoutDirInfo, ref defaultSettingsExportFilePath);
                }
            }
            catch (Exception)
            {
                if (!noOtdrDataMessage.Contains(Resources.OkToAll))
                {
                    var msg = selectedFiles.All(file => file is AxsTestFile)
                        ? string.Format(Resources.Error_Msg_Axs1, Path.GetFileNameWithoutExtension(fileName))
                        : string.Format(Resources.Error_Msg1, Path.GetFileNameWithoutExtension(fileName));
                    // With a single selected file a plain error box is shown. With several files
                    // the dialog offers OkToAll, and that choice silences this error for later
                    // files.
                    if (selectedFiles.Count == 1)
                    {
                        MessageBox.Show(mainFormService, msg, Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        var msgDialog = new MessageDialog(SystemIcons.Error,
                            Application.ProductName, msg, Resources.Cancel,
                            new[] { Resources.Ok, Resources.OkToAll });
                        msgDialog.ShowDialog(mainForm);
                        noOtdrDataMessage = msgDialog.SelectedButtonText;
                    }
                }
                isExportSuccessful = false;
            }
            return isExportSuccessful;
        }

        private void ConvertToSorAsPerDirection(OlmData olmData, string exportFilePath,
            LocationsDirection locationDirection,
            string sorFileName,
            ref string defaultSettingsExportFilePath)
        {
            // GetOtdrData runs outside the try in ConvertOtdrToSor, so its exceptions reach
            // ExportToSor's handler.
            var otdrData = GetOtdrData(olmData, locationDirection);
            sorFileName = Path.Combine(exportFilePath, sorFileName);
            ConvertOtdrToSor(otdrData, sorFileName, FileFormat.Bellcore200, ref defaultSettingsExportFilePath);
        }

        private void ConvertOtdrToSor(OtdrData otdrData, string fileName, FileFormat otdrFormatter,
            ref string defaultSettingsExportFilePath)
        {
            // The outer catch covers failures not already caught in SaveOtdrFile, such as creating
            // the converter, and shows the exception text in an unowned message box.
            try
            {
                var fileConverter = new FileConverter();

                SaveOtdrFile(fileName, otdrData, fileConverter, ref defaultSettingsExportFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SaveOtdrFile(string fileName, OtdrData otdrData, FileConverter fileConverter,
            ref string defaultSettingsExportFilePath)
        {
            try
            {
                // The ref path is updated only after a successful save. After a batch it holds the
                // folder of the last file written.
                fileConverter.Save(otdrData, fileName, FileFormat.DorlerexBellcore200, true);
                defaultSettingsExportFilePath = Path.GetDirectoryName(fileName);
            }
            catch (Exception)
            {
                var errorMessage = Resources.Message_FailExportOLMFile;
                // A save failure only shows a message. The caller still treats the export as done
                // and records the predicted paths.
                if (toShowFailedExportOkToAll)
                {
                    if (!isFailedExportOkToAll)
                    {
                        var msgDialog = new MessageDialog(SystemIcons.Error, Application.ProductName, errorMessage,
                            Resources.Ok, new[] { Resources.Ok, Resources.OkToAll });
                        msgDialog.ShowDialog();
                        var selectedButton = msgDialog.SelectedButtonText;
                        // As in GenerateSor, the button text is stored only while no YesToAll or
                        // NoToAll choice is sticky.
                        if (CanOverwrite != Resources.YesToAll && CanOverwrite != Resources.NoToAll)
                        {
                            CanOverwrite = selectedButton;
                        }
                        if (selectedButton.Contains(Resources.OkToAll))
                        {
                            isFailedExportOkToAll = true;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(mainFormService, errorMessage, Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        private OtdrData GetOtdrData(OlmData olmData, LocationsDirection direction)
        {
            if (olmData.OlmMeasures.Count > 0)
            {
                // Single measures ignore the requested direction. Bidirectional data is converted
                // for AB, BA or Unspecified. When both lists are empty the method returns null.
                return olmData.OlmMeasures[0].ConvertToOtdrData(true);
            }

            if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                return olmData.OlmBidirectionalMeasures[0].ConvertToOtdrData(direction);
            }

            return null;
        }

        private bool CheckIfInMemoryFilePresent(IolmFileExportMode exportSelectMode, string finalFileNameWithWavelength)
        {
            var isFilePresentInMemory = false;
            // Opened files are checked only for origin-location exports; other modes always report
            // false. The check is an exact, case-sensitive string match of the opened file's name
            // against the full predicted path.
            if (exportSelectMode == IolmFileExportMode.OnOriginFileLocation)
            {
                foreach (var file in openedFiles)
                {
                    if (file.FileName == finalFileNameWithWavelength)
                    {
                        isFilePresentInMemory = true;
                        break;
                    }
                }
            }

            return isFilePresentInMemory;
        }

        private List<string> GetSorGeneratedFiles(OlmData olmData, string exportFilePath, string fileName,
            string testIdentifierName)
        {
            var filesToExport = new List<string>();
            // HasOlmResult picks single-direction naming. Otherwise names are predicted for AB, BA
            // and Bdr, in that order.
            if (olmData.HasOlmResult)
            {
                GetFileNamesForOlmFiles(olmData, exportFilePath, fileName, testIdentifierName, filesToExport);
            }
            else
            {
                var wavelengths = GetWavelengthsUsed(olmData, MeasurementDirection.AB);
                GetFileNameWithWavelength(olmData,
                    (exportFilePath, testIdentifierName, "AB", fileName, wavelengths), filesToExport);
                wavelengths = GetWavelengthsUsed(olmData, MeasurementDirection.BA);
                GetFileNameWithWavelength(olmData,
                    (exportFilePath, testIdentifierName, "BA", fileName, wavelengths), filesToExport);
                // The Bdr names reuse the AB wavelength list.
                wavelengths = GetWavelengthsUsed(olmData, MeasurementDirection.AB);
                GetFileNameWithWavelength(olmData,
                    (exportFilePath, testIdentifierName, "Bdr", fileName, wavelengths), filesToExport);
            }

            return filesToExport;
        }


        private static void GetFileNamesForOlmFiles(OlmData olmData, string exportFilePath, string fileName,
            string testIdentifierName, List<string> files)
        {
            // For single measures the direction argument is ignored, so this is the first
            // measure's trace wavelengths.
            var wavelengths = GetWavelengthsUsed(olmData, MeasurementDirection.AB);
            var repeatedCount = 0;
            string finalFileName;
            var pulseValue = string.Empty;
            // A custom pulse table counts only when it holds more than one distinct pulse value. A
            // table whose entries all share one pulse adds no pulse suffix.
            var hasCustomSourceTable = olmData?.OlmMeasures[0]?.CustomSorPulseTable
                                                      ?.GroupBy(a => a.Pulse)?.Count() > 1;
            // With more than one wavelength each name gets a wavelength part, and an optional
            // pulse part. With a single wavelength the name is just "<base>.sor" or
            // "<testId>_<direction>.sor".
            if (wavelengths.Length > 1)
            {
                var firstWavelength = wavelengths[0];
                // One entry per wavelength, with repeats kept, so each trace yields its own file
                // name.
                var distinctWavelengths = wavelengths.Select(wavelength =>
                                                            OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength))
                                                        .ToList();
                foreach (var wavelength in distinctWavelengths)
                {
                    finalFileName = string.IsNullOrEmpty(testIdentifierName)
                        ? string.Format(SOR_FILE_NAME_WITHOUT_EXTENSION, Path.GetFileNameWithoutExtension(fileName),
                            wavelength)
                        : string.Format(BDR_SOR_FILE_NAME_WITHOUT_EXTENSION, testIdentifierName,
                            olmData.Measures[0].FiberInformation.LocationsDirection, wavelength);

                    if (hasCustomSourceTable)
                    {
                        // repeatedCount picks the pulse-table row. Once set, pulseValue carries
                        // over into later iterations.
                        pulseValue = GetConvertedPulseValue(olmData.OlmMeasures[0]
                                                              .CustomSorPulseTable[repeatedCount].Pulse);
                    }

                    finalFileName = string.Format(SOR_FILE_NAME_WITHOUT_WAVELENGTH,
                        string.IsNullOrEmpty(pulseValue) ? finalFileName : finalFileName + "_" + pulseValue);
                    finalFileName = Path.Combine(exportFilePath, finalFileName);
                    files.Add(finalFileName);
                    // repeatedCount moves ahead while the next wavelength equals the first one,
                    // and otherwise resets to 0. For {1310, 1310, 1550} the names take pulse rows
                    // 0, 1 and then 0.
                    if (repeatedCount + 1 < wavelengths.Length && firstWavelength == wavelengths[repeatedCount + 1])
                    {
                        repeatedCount++;
                    }
                    else
                    {
                        repeatedCount = 0;
                    }
                }
            }
            else
            {
                finalFileName = string.IsNullOrEmpty(testIdentifierName)
                    ? string.Format(SOR_FILE_NAME_WITHOUT_WAVELENGTH, Path.GetFileNameWithoutExtension(fileName))
                    : string.Format(SOR_FILE_NAME_WITH_DIRECTION, testIdentifierName,
                        olmData.Measures[0].FiberInformation.LocationsDirection);
                finalFileName = Path.Combine(exportFilePath, finalFileName);
                files.Add(finalFileName);
            }
        }

        private static string GetConvertedPulseValue(double pulse)
        {
            // Pulses below 1E-06 are written in nanoseconds and others, including exactly 1E-06,
            // in microseconds. The invariant culture keeps a dot as the decimal mark. A
            // floating-point product may carry extra digits into the text.
            var pulseValue = pulse < 1E-06
                ? (pulse * 1E+09).ToString(System.Globalization.CultureInfo.InvariantCulture) + "ns"
                : (pulse * 1E+06).ToString(System.Globalization.CultureInfo.InvariantCulture) + "µs";

            return pulseValue;
        }

        private void GetFileNameWithWavelength(OlmData olmData, (string exportFilePath, string testIdentifierName, string direction, string fileName, double[] wavelengths) fileData,
            List<string> files)
        {
            if (fileData.wavelengths.Length > 0)
            {
                // Here the rule is simply more than one table row. The table always comes from
                // MeasurementAB, even when names are being built for BA or Bdr.
                var hasCustomSourceTable = olmData?.OlmBidirectionalMeasures[0]
                                                  ?.MeasurementAB?.CustomSorPulseTable?.Count > 1;
                foreach (var wavelength in fileData.wavelengths)
                {
                    if (hasCustomSourceTable)
                    {
                        var pulseList = olmData.OlmBidirectionalMeasures[0]
                                               .MeasurementAB
                                               .CustomSorPulseTable
                                               .Select(customSorPulse => GetConvertedPulseValue(customSorPulse.Pulse))
                                               .ToList();
                        // One name is made for each wavelength and pulse pair, so two wavelengths
                        // and three pulses give six names for this direction.
                        foreach (var pulse in pulseList)
                        {
                            CreateAndAddFileForBidir(wavelength, fileData, files, pulse);
                        }
                    }
                    else
                    {
                        CreateAndAddFileForBidir(wavelength, fileData, files);
                    }
                }
            }
            else
            {
                // With no wavelengths, the name uses the single-measure pattern, "<base>.sor" or
                // "<testId>_<direction>.sor", and the direction passed in fileData is not applied.
                var finalFileName = string.IsNullOrEmpty(fileData.testIdentifierName)
                    ? string.Format(SOR_FILE_NAME_WITHOUT_WAVELENGTH, Path.GetFileNameWithoutExtension(fileData.fileName))
                    : string.Format(SOR_FILE_NAME_WITH_DIRECTION,
                        fileData.testIdentifierName,
                        olmData.Measures[0].FiberInformation.LocationsDirection);

                finalFileName = Path.Combine(fileData.exportFilePath, finalFileName);
                files.Add(finalFileName);
            }
        }

        private void CreateAndAddFileForBidir(double wavelength,
            (string exportFilePath, string testIdentifierName, string direction, string fileName, double[] wavelengths) fileData,
            List<string> files, string pulseValue = "")
        {
            var formattedWavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);
            var bidirFileName = GetBidirFileName(fileData, formattedWavelength, pulseValue);
            files.Add(bidirFileName);
        }

        private static string GetBidirFileName((string exportFilePath, string testIdentifierName, string direction,
                                                    string fileName, double[] wavelengths) fileData,
                                                    string formattedWavelength, string pulse = "")
        {
            string finalFileName;
            // With several wavelengths the name is
            // "<base>_<direction>_<wavelength>[_<pulse>].sor". With one wavelength it is
            // "<base>_<direction>.sor", and both the wavelength and the pulse are dropped. For
            // example, run1.olm with direction AB and one wavelength gives "run1_AB.sor" in the
            // export folder.
            if (fileData.wavelengths.Length > 1)
            {
                finalFileName = string.IsNullOrEmpty(fileData.testIdentifierName)
                    ? string.Format(BDR_SOR_FILE_NAME_WITHOUT_EXTENSION,
                        Path.GetFileNameWithoutExtension(fileData.fileName),
                        fileData.direction, formattedWavelength)
                    : string.Format(BDR_SOR_FILE_NAME_WITHOUT_EXTENSION, fileData.testIdentifierName,
                        fileData.direction, formattedWavelength);
                finalFileName = string.Format(SOR_FILE_NAME_WITHOUT_WAVELENGTH,
                    string.IsNullOrEmpty(pulse) ? finalFileName : finalFileName + "_" + pulse);
            }
            else
            {
                finalFileName = string.IsNullOrEmpty(fileData.testIdentifierName)
                    ? string.Format(BDR_SOR_FILE_NAME, Path.GetFileNameWithoutExtension(fileData.fileName),
                        fileData.direction)
                    : string.Format(BDR_SOR_FILE_NAME, fileData.testIdentifierName, fileData.direction);
            }

            finalFileName = Path.Combine(fileData.exportFilePath, finalFileName);

            return finalFileName;
        }
    }
}
