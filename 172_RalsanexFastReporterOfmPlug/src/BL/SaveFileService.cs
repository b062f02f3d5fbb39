/*
 * Saves OFM test files and job files for the plug. SaveFile delegates to the OfmTestFile itself,
 * while the SaveJobFileAs overloads write each OlmMeasurement as JSON or OLX, depending on the
 * target extension, and then clear the test file's modified flag. The bulk overload walks the
 * linked measurements, skips unselected or non-OFM ones, asks FileSaveOperation for a target path,
 * and stops on Cancel. IO errors become a message dialog whose choice is stored back in the save
 * options, so later files can skip it. The remove, save and export-as hooks do nothing or return
 * fixed values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.OfmPlug.BL
{
    internal sealed class SaveFileService : ISaveFile
    {
        #region Public Methods
        public bool ExportFileAs(List<ITestFile> testFiles) => false;

        public void PerformOnFileRemove(ITestFile testFile)
        {
            /* Nothing to do for OFM plug */
        }

        public void PerformOnFileRemove(List<ITestFile> testFiles)
        {
            /* Nothing to do for OFM plug */
        }

        public void PerformOnSave()
        {
            /* Nothing to do for OFM plug */
        }

        /// <summary>
        /// Returns false for any file that is not an OfmTestFile; otherwise the file saves itself.
        /// </summary>
        public bool SaveFile(ITestFile testFile) => (testFile is OfmTestFile ofmTestFile) && ofmTestFile.SaveFile(testFile);

        public bool SaveFileAs(List<ITestFile> testFiles) => true;

        /// <summary>
        /// Save a job file as 
        /// This is a bulk save file operation
        /// </summary>
        /// <param name="testFile">Test File</param>
        /// <param name="saveOptions">Options for saving a job file as</param>
        /// <returns>Always true</returns>
        public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
        {
            // Kept across loop iterations and passed by reference, so a Cancel chosen for one file
            // ends the whole batch.
            string saveFileAs = string.Empty;

            foreach (var measurements in testFile.LinkedMeasurements)
            {
                // Only the first measurement of each linked group decides whether the group is
                // saved; the whole list is still passed to the file name helper.
                var measurement = measurements.Value[0];

                if (!ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(measurement)
                    || measurement.MeasurementType != "OFM"
                    || !(measurement.MeasurementReaderObject is OlmMeasurement olmMeasurement))
                {
                    continue;
                }

                var fileExtension = saveOptions.FileExtension;
                // With no extension in the options, the extension of the measurement's own job
                // file is kept.
                if (string.IsNullOrEmpty(fileExtension))
                {
                    fileExtension = Path.GetExtension(measurement.JobFileDetails.FilePath);
                }

                var targetPath = FileSaveOperation.GetFileNameBasedOnSaveOptions(saveOptions, measurement, fileExtension, measurements.Value, ServiceRepository.MainFormService, out bool overWrite, ref saveFileAs);

                if (saveFileAs.Equals(Resources.Cancel))
                {
                    break;
                }

                if (saveOptions.MessageConfirmationText.Equals(Resources.Cancel))
                {
                    break;
                }

                // Nothing is written for this measurement when the helper returns overWrite as
                // false.
                if (overWrite)
                {
                    string errorMessageText = string.Empty;


                    try
                    {
                        // Save Json // OR // Save Olx 
                        if (Path.GetExtension(targetPath).Equals(".json"))
                        {
                            OfmFileOperations.SaveJson(measurement.MeasurementReaderObject as OlmMeasurement, targetPath);
                        }
                        else
                        {
                            OfmFileOperations.SaveOlx(measurement.MeasurementReaderObject as OlmMeasurement, targetPath);
                        }
                        measurement.TestFile.IsModified = false;
                    }
                    catch (System.Exception ex)
                    {
                        IoOperations.HandleIoException(ex, targetPath, out errorMessageText);
                    }

                    if (!string.IsNullOrEmpty(errorMessageText))
                    {
                        // If user had selected ok to all then just save a copy disregard the exception 
                        // message, show the message to user in case of individual save

                        if (!(saveOptions.ErrorMessageText == Resources.OkToAll))
                        {
                            MessageDialog messageDialog = new(SystemIcons.Warning, Application.ProductName, errorMessageText, Resources.Ok, new string[] { Resources.Ok, Resources.OkToAll });
                            messageDialog.ShowDialog(ServiceRepository.MainFormService);
                            saveOptions.ErrorMessageText = messageDialog.SelectedButtonText;
                        }
                    }
                }
            }
            return true;
        }

        public bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName)
        {
            // Save Json // OR // Save Olx 
            if (Path.GetExtension(fileName).Equals(".json"))
            {
                OfmFileOperations.SaveJson(measurement.MeasurementReaderObject as OlmMeasurement, fileName);
            }
            else
            {
                OfmFileOperations.SaveOlx(measurement.MeasurementReaderObject as OlmMeasurement, fileName);
            }
            measurement.TestFile.IsModified = false;
            return true;
        }

        #endregion Public Methods
    }
}
