/*
 * Writes the files made by bidirectional loopback creation and hands them to the files window.
 * UpdateApplication flattens every pair's file list and passes it to SaveFiles. It then gathers
 * the names of the pairs' source files to pass along with the new files, unless original files are
 * to be kept. SaveFiles asks before overwriting an existing file, saves each file and reloads it
 * through its services. It reports save errors in dialogs that can be silenced per error kind. If
 * nothing was saved, the graph is refreshed for the current selection instead.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Ralsanex.FastReporter.OtdrPlug.Classes;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    class BidirLoopbackCreation
    {
        /// <summary>
        /// pairRelatedFiles maps each measurement pair to the files made from it; this method reads
        /// it but does not change it.
        /// </summary>
        public void UpdateApplication(Dictionary<LoopbackMeasurementPair, List<ITestFile>> pairRelatedFiles)
        {
            List<string> prevFileNames = new List<string>();

            List<ITestFile> bidirFiles = new List<ITestFile>();

            foreach (KeyValuePair<LoopbackMeasurementPair, List<ITestFile>> output in pairRelatedFiles)
            {
                bidirFiles.AddRange(output.Value);
            }
            // Only successfully saved files come back, in save order, so skipped, cancelled or
            // failed files play no part below.
            List<ITestFile> testFile = SaveFiles(bidirFiles);

            //it may be a job file -> remove parent also from collection and then pass
            foreach (ITestFile file in testFile)
            {
                foreach (KeyValuePair<LoopbackMeasurementPair, List<ITestFile>> output in pairRelatedFiles)
                {
                    // Pairs with fewer than two files are skipped, since the check below reads the
                    // first two entries.
                    if (output.Value.Count > 1)
                    {
                        if (output.Value[0].FileName.Equals(file.FileName) ||
                            output.Value[1].FileName.Equals(file.FileName))
                        {
                            // When original files are kept, no old names are gathered and
                            // prevFileNames stays empty.
                            if (OtdrProperties.CreateInstance().KeepOriginalFilesInProject == true)
                                break;

                            // Both source names of the first matching pair are added once each.
                            // For example, two new files from the same pair still add that pair's
                            // two names only once.
                            if (!prevFileNames.Contains(output.Key.Measurement1.TestFile.FileName))
                                prevFileNames.Add(output.Key.Measurement1.TestFile.FileName);

                            if (prevFileNames.Contains(output.Key.Measurement2.TestFile.FileName))
                                break;

                            prevFileNames.Add(output.Key.Measurement2.TestFile.FileName);
                            break;
                        }
                    }
                }
            }

            if (testFile.Count > 0)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                // The old names and the new files are passed together; when originals are kept,
                // the first list is empty.
                ServiceRepository.FilesWindowServices.UpdateFileWindowData(prevFileNames, testFile, true, false);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            else
            {
                // With nothing saved, for example after Cancel or when every file was skipped,
                // only a refresh of the current selection runs.
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// This method saves the loopback files
        /// </summary>
        private List<ITestFile> SaveFiles(List<ITestFile> filesToCreate)
        {
            // Collects the reloaded file objects for successful saves only; this list is the
            // method's result.
            List<ITestFile> updatedFiles = new List<ITestFile>();

            // Each of these five flags silences one kind of save error once the user picks OK to
            // all for it; yesToAll stands for the unauthorized access kind.
            bool invalidName = false;
            bool cannotCreateFile = false;
            bool failedToSaveFile = false;
            bool warningDuringMerge = false;
            bool yesToAll = false;
            // Holds the last overwrite answer; a to-all answer stops further overwrite prompts for
            // the rest of the loop.
            string messageBoxInput = string.Empty;
            bool showMessageBox = true;

            foreach (ITestFile file in filesToCreate)
            {
                var data = (OtdrData)file.DataReaderObject;
                string saveErrMessage;
                string filePath = file.FileName;
                // A file that already exists is skipped without asking once an earlier answer was
                // no-to-all; files that do not exist yet are still saved.
                showMessageBox = !(messageBoxInput.Contains(Resource.NoToAll) && File.Exists(filePath));

                // The prompt appears only for an existing target when no to-all answer has been
                // given yet.
                if ((File.Exists(filePath)) && !(messageBoxInput.Contains(Resource.YesToAll)) && !(messageBoxInput.Contains(Resource.NoToAll)))
                {
                    MessageDialog msgBox = new MessageDialog(SystemIcons.Question, Resource.ConfirmFileReplacement,string.Format(Resource.Message_SaveAsFileExist, filePath), Resource.Cancel, new string[] { Resource.Yes, Resource.YesToAll, Resource.No, Resource.NoToAll, Resource.Cancel });
                    msgBox.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    messageBoxInput = msgBox.SelectedButtonText;
                    // The text check uses Contains, so "No to all" also matches "No". The flag is
                    // set again for each file, so only this file is skipped; Cancel stops saving.
                    if (messageBoxInput.Contains(Resource.Cancel))
                        break;
                    if (messageBoxInput.Contains(Resource.No) || (messageBoxInput.Contains(Resource.NoToAll)))
                        showMessageBox = false; //setting for canceling from file overwrite scenario
                }

                if (showMessageBox)
                {
                    FileSaveStatus saveStatus = OtdrFileProcessing.SaveAs(data, filePath, out saveErrMessage);

                    if (saveStatus == FileSaveStatus.Successful)
                    {
                        ITestFile fileObj = null;

                        //first file which matched with pair file has one linked file due to this new file contain 2 linked since it also contain file which currently processing
                        //so selecting the files with match file name
                        foreach (var pflugin in file.Service)
                        {
                            // fileObj is passed by reference to each service's LoadFile, so
                            // whatever the last service leaves there is added; with no services,
                            // null is added.
                            pflugin.FileServices.LoadFile(file.FileName, file.Direction, ref fileObj);
                        }

                        updatedFiles.Add(fileObj);
                    }
                    else if (saveStatus == FileSaveStatus.FileNotFoundException && invalidName == false)
                    {
                        // The error branches are tried in order. Each shows its message only while
                        // its flag is false, and the flag turns true when OK to all is picked.
                        invalidName = ShowMessageBox(saveErrMessage);
                    }
                    else if (saveStatus == FileSaveStatus.DirectoryNotFoundException && cannotCreateFile == false)
                    {
                        cannotCreateFile = ShowMessageBox(saveErrMessage);
                    }
                    else if (saveStatus == FileSaveStatus.IoException && failedToSaveFile == false)
                    {
                        failedToSaveFile = ShowMessageBox(saveErrMessage);
                    }
                    else if (saveStatus == FileSaveStatus.Exception && warningDuringMerge == false)
                    {
                        warningDuringMerge = ShowMessageBox(saveErrMessage);
                    }
                    else if (saveStatus == FileSaveStatus.UnauthorizedAccessException && yesToAll == false)
                    {
                        yesToAll = ShowMessageBox(saveErrMessage);
                    }
                }
            }
            return updatedFiles;
        }

        /// <summary>
        /// Returns true only when the OK to all button was chosen, and disposes the dialog before
        /// returning.
        /// </summary>
        private bool ShowMessageBox(string message)
        {
            bool result = false;
            MessageDialog msgBox = new MessageDialog(SystemIcons.Question, Application.ProductName, message, Resource.Cancel, new string[] { Resource.OK, Resource.OkToAll });
            msgBox.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            if (msgBox.SelectedButtonText == Resource.OkToAll)
                result = true;
            msgBox.Dispose();
            return result;
        }
    }
}
