/*
 * Takes the bidirectional loopback files built for each measurement pair and writes them to disk.
 * It can first apply the loopback configuration and refresh the original thresholds they keep, and
 * it then swaps the new files into the files window. UpdateApplication flattens the per-pair lists
 * and calls SaveFiles. It then matches each file that SaveFiles reloaded back to its pair, so the
 * pair's two source files are unlocked and queued for closing unless the option to keep originals
 * is set. SaveFiles asks before overwriting, carries Yes to All and No to All answers across the
 * batch, and reports failures through ShowMessageBox, which lets the user silence further reports
 * of the same kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.iOLM.Winforms.Classes;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.Loopback.Classes;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.ProductManagement.Classes;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.FastReporter.iOLM.Parsing;

namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    
    class BidirLoopbackCreation
    {

        /// <summary>
        /// Calls methods for updating the application with the new bidirectional LB files
        /// </summary>
        public void UpdateApplication( Dictionary<LoopbackMeasurementPair, List<ITestFile>> pairRelatedFiles, PlugData data )
        {
            // Names of source files to close once their bidirectional result is loaded; the
            // Contains checks below keep each name only once, even when two pairs share a source
            // file.
            var filesToClose = new List<string>();

            // All bidirectional files from every pair, flattened into one list so configuration
            // and saving handle them as one batch.
            var bidirMeasurements = new List<ITestFile>();
            foreach (var measPair in pairRelatedFiles)
            {
                bidirMeasurements.AddRange(measPair.Value);
            }

            if (data.ConfigurationFileApplied)
            {
                // Applies the loopback configuration file to the whole batch before the thresholds
                // below are read, so the copies taken there come after this step.
                new ApplyConfiguration().ApplyConfigurationSelectedMeasurement(bidirMeasurements, ServiceRepository.FastReporterHaService, SessionSettings.LoopbackConfigInformation.FullFileName, false, true, ConfigApplyType.FullFile);
                foreach (var meas in bidirMeasurements)
                {
                    // Only iOLM and iOLM BDR files are searched for the reader measurement types
                    // handled here; other file types are left untouched.
                    if (meas.FileType == "iOLM" || meas.FileType == "iOLM BDR")
                    {
                        foreach (var measurment in meas.Measurements)
                        {
                            if (measurment.MeasurementReaderObject is OlmBidirectionalMeasurement || measurment.MeasurementReaderObject is OlmMeasurement)
                            {
                                // A measurement of type OlmMeasurment takes the single-direction
                                // branch; any other measurement whose reader object passed the
                                // check above is treated as bidirectional.
                                if (measurment is OlmMeasurment)
                                {
                                    //This is in the file read by iOLMS
                                    var olmMeasurement = measurment.MeasurementReaderObject as OlmMeasurement;

                                    if (olmMeasurement != null && olmMeasurement.Thresholds != null)
                                    {
                                        var fastReporterMeasurement = measurment as OlmMeasurment;
                                        // The stored original thresholds are replaced with a clone
                                        // of the reader's thresholds only when a value is already
                                        // present; a null value stays null.
                                        if (fastReporterMeasurement.OriginalThresholdsFromFile != null)
                                        { 
                                            fastReporterMeasurement.OriginalThresholdsFromFile = olmMeasurement.Thresholds.Clone() as Thresholds;
                                        }
                                    }
                                }
                                else
                                {
                                    var olmBdrMeasurement = measurment.MeasurementReaderObject as OlmBidirectionalMeasurement;
                                    if (olmBdrMeasurement != null && olmBdrMeasurement.Thresholds != null)
                                    {
                                        var fastReporterMeasurment = measurment as OlmBdrMeasurement;
                                        if (fastReporterMeasurment != null)
                                        {
                                            if(fastReporterMeasurment.OriginalThreshodsFromFile != null) 
                                                fastReporterMeasurment.OriginalThreshodsFromFile = olmBdrMeasurement.Thresholds.Clone() as Thresholds;
                                        }
                                    }
                                }

                            }
                        } 
                    }
                }
            }
            // SaveFiles returns the reloaded files, which can be fewer than the batch when the
            // user skips or cancels, or when a save fails.
            var savedFiles = this.SaveFiles(bidirMeasurements);
            

            foreach (var savedFile in savedFiles)
            {
                foreach (var measPair in pairRelatedFiles)
                {
                    // Pairs with fewer than two files are skipped, which keeps the [0] and [1]
                    // indexing in range.
                    if (measPair.Value.Count > 1)
                    {
                        if (measPair.Value[0].FileName.Equals(savedFile.FileName) || measPair.Value[1].FileName.Equals(savedFile.FileName))
                        {
                            // With the keep-originals option set, this break only ends the pair
                            // search, so no source file is queued for closing.
                            if (OlmProperties.CreateInstance().KeepOriginalFilesInProject)
                                break;
                            if (!filesToClose.Contains(measPair.Key.Measurement1.TestFile.FileName))
                            {
                                // Partially loaded files are unlocked before they are queued for
                                // closing.
                                if (measPair.Key.Measurement1.TestFile is IPartialLoad)
                                {
                                    (measPair.Key.Measurement1.TestFile as IPartialLoad).FileUnlock();
                                }
                                filesToClose.Add(measPair.Key.Measurement1.TestFile.FileName);
                            }
                            if (!filesToClose.Contains(measPair.Key.Measurement2.TestFile.FileName))
                            {
                                if (measPair.Key.Measurement2.TestFile is IPartialLoad)
                                {
                                    (measPair.Key.Measurement2.TestFile as IPartialLoad).FileUnlock();
                                }
                                filesToClose.Add(measPair.Key.Measurement2.TestFile.FileName);
                            }
                            // Each saved file is matched to the first pair that lists it, and then
                            // the search moves on to the next saved file.
                            break;
                        }
                    }
                }
            }

            // With at least one saved file, the files window closes the queued sources and shows
            // the new files; with none, only the view of the selected measurements is refreshed.
            if (savedFiles.Count > 0)
                FilesWindowServices.UpdateFileWindowData(filesToClose, savedFiles, true, false);
            else
            {
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }
        /// <summary>
        /// Writes each file, asking before it overwrites one, and returns the files reloaded after
        /// a successful save; a Cancel answer stops the loop and returns what was saved so far.
        /// </summary>
        private List<ITestFile> SaveFiles(List<ITestFile> filesToCreate)
        {
            var savedFiles = new List<ITestFile>();
            var fileDeletionError = false;
            var filesWritingError = false;
            var filesOpenningError = false;
            var filesCreationFtdIolmError = false;
            var fileCreationError = false;
            // Last answer from the overwrite dialog; it carries over to later files, so Yes to All
            // and No to All apply to the rest of the batch.
            var confirmOverwriteResponse = string.Empty;
            // Set again for each file, so a No skips only that file.
            var doSaveFile = true;

            foreach (var currentOlmFile in filesToCreate)
            {
                var olmData = (OlmData)currentOlmFile.DataReaderObject;
                string fileCreationMessage;
                string fileName = currentOlmFile.FileName;
                // Example: after a No to All answer, an existing file is skipped here without
                // asking, while a file that does not exist yet is still saved.
                doSaveFile = !(confirmOverwriteResponse.Contains(Resources.NoToAll) && File.Exists(fileName));

                // The dialog appears only for an existing file when no earlier to-all answer
                // covers it.
                if ((File.Exists(fileName))
                   && (!confirmOverwriteResponse.Contains(Resources.YesToAll))
                   && (!confirmOverwriteResponse.Contains(Resources.NoToAll)))
                {
                    //Ask user to confirm overwrite when the file already exists
                    var confirmOverwriteMessageDialog = new MessageDialog
                                                            (
                                                            SystemIcons.Question,
                                                            Resources.ConfirmFileReplacement,
                                                            string.Format(Resources.Message_SaveAsFileExist, fileName),
                                                            Resources.Cancel,
                                                            new[]
                                                                {
                                                                    Resources.Yes,
                                                                    Resources.YesToAll,
                                                                    Resources.No,
                                                                    Resources.NoToAll,
                                                                    Resources.Cancel
                                                                }
                                                            );

                    confirmOverwriteMessageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                    confirmOverwriteResponse = confirmOverwriteMessageDialog.SelectedButtonText;
                    // Cancel stops saving. Contains is used, so "No to All" also matches the "No"
                    // test.
                    if (confirmOverwriteResponse.Contains(Resources.Cancel))
                        break;
                    // No and No to All skip this file; No to All also skips later existing files
                    // through the check at the start of the loop.
                    if (confirmOverwriteResponse.Contains(Resources.No) ||
                        confirmOverwriteResponse.Contains(Resources.NoToAll))
                        doSaveFile = false;
                }
                if (doSaveFile)
                {
                    // Runs before SaveAs, so the threshold data it sets is what gets written.
                    AppThresholdHelperClass.CreateInstance().SetThresholdDataToOriginal(currentOlmFile);
                    var saveStatus = OlmFileProcessing.SaveAs(olmData, fileName, out fileCreationMessage);

                    //the file save was a success - update Filewindow
                    if (saveStatus == FileSaveStatus.Successful)
                    {
                        ITestFile outFile = null;
                        // The saved file is reloaded through each service; the last service's
                        // result is kept, and a null result is not added.
                        foreach (var service in currentOlmFile.Service)
                        {
                            service.FileServices.LoadFile(currentOlmFile.FileName, currentOlmFile.Direction, ref outFile);
                        }
                        if (outFile != null)
                            savedFiles.Add(outFile);
                    }
                    else
                    //there are writing problems - the file is opened/readonly/exception appeared
                    {
                        //we need to remove the raw data from the file.....that's a big drawback - at least until saving for olm files is solved
                        ((OlmFile)currentOlmFile).RemoveRawData();
                        // Each kind of save failure has its own flag. Its message shows for every
                        // failure of that kind until the user picks Ok to All, and after that the
                        // kind is silent. Example: three I/O failures answered Ok, then Ok to All,
                        // show two dialogs.
                        if (saveStatus == FileSaveStatus.DirectoryNotFoundException && fileDeletionError == false)
                            fileDeletionError = ShowMessageBox(fileCreationMessage);
                        else if (saveStatus == FileSaveStatus.UnauthorizedAccessException && filesWritingError == false)
                            filesWritingError = ShowMessageBox(fileCreationMessage);
                        else if (saveStatus == FileSaveStatus.IoException && filesOpenningError == false)
                            filesOpenningError = ShowMessageBox(fileCreationMessage);
                        else if (saveStatus == FileSaveStatus.FileNotFoundException && filesCreationFtdIolmError == false)
                            filesCreationFtdIolmError = ShowMessageBox(fileCreationMessage);
                        else if (saveStatus == FileSaveStatus.Exception && fileCreationError == false)
                            fileCreationError = ShowMessageBox(fileCreationMessage);
                    }
                }
            }
            return savedFiles;

        }

        /// <summary>
        /// Ask the user to confirm if he continues after the error list
        /// </summary>
        /// <param name="message">The output message</param>
        private bool ShowMessageBox(string message)
        {
            // Returns true only when Ok to All is chosen; Ok or any other way of closing returns
            // false, so the caller keeps showing that kind of error.
            bool response = false;

            var messageBox = new MessageDialog
                                (
                                    SystemIcons.Question,
                                    Application.ProductName,
                                    message,
                                    Resources.Cancel,
                                    new[] { Resources.Ok, Resources.OkToAll }
                                );
            messageBox.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            if (messageBox.SelectedButtonText == Resources.OkToAll)
                response = true;

            return response;
        }

    }
}
