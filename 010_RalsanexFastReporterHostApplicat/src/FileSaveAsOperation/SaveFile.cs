/*
 * Saves a batch of open test files under a chosen folder and extension, then reopens the results
 * in the file window. PerformSaveAs walks the files in order. For each file it builds the target
 * path, lets GetFileName and ValidateFileFullName pick and check the name and ask about
 * overwriting, and hands the file to CreateNewFile, which calls SaveAs and, on success, LoadFile.
 * In export mode SaveAs writes JSON through ExportResultsToJson and nothing is reloaded. User
 * answers travel between files through ref strings and flags, and the remembered answers of the
 * error dialogs live in fields that are cleared at the start of each run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.Contracts.Instrument;
using Ralsanex.FastReporter.Contracts.UserDialogs.Enums;
using Ralsanex.FastReporter.Contracts.UserDialogs.FileOperation;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.FileSaveAsOperation
{
    /// <summary>
    /// Keeps the answers of its error dialogs in instance fields, so they persist across the files
    /// of one PerformSaveAs run and are reset when the next run starts.
    /// </summary>
    internal sealed class SaveFile
    {
        #region Variables

        /// <summary>
        /// Path length budget used by ValidateFileName: the room left for name plus extension is
        /// this value minus the folder length minus NUMBER_OF_CHARS_IN_PATH.
        /// </summary>
        private const int MAX_FILENAME_LENGTH = 259;
        /// <summary>
        /// Counts the separator that Path.Combine inserts between the folder and the name.
        /// </summary>
        private const int NUMBER_OF_CHARS_IN_PATH = 1;
        /// <summary>
        /// Upper cap on the name-plus-extension budget, applied when the folder is short enough
        /// that the subtraction would leave more than this.
        /// </summary>
        private const int WINDOWS_MAX_FILENAME_LENGTH_TO_USE = 247;

        /// <summary>
        /// Remembered button text of the read-only dialog. Empty means it has not been shown in
        /// this run, and Resources.OK lets it show again. Any other answer, such as OK to all,
        /// silences later read-only errors until SetSaveErrorMessagesToDefault runs.
        /// </summary>
        private string fileReadOnlyResultDuringSave = string.Empty;
        private string failToAccessPathMessageDuringSave = string.Empty;
        /// <summary>
        /// Shared by the file-not-found and directory-not-found dialogs, so answering OK to all on
        /// either one silences both.
        /// </summary>
        private string directoryOrFileNotExistResultDuringSave = string.Empty;
        private string diskFullResultDuringSave = string.Empty;
        private string nonspecificProblemResultDuringSave = string.Empty;
        private string filePermissionsProblemResultDuringSave = string.Empty;
        /// <summary>
        /// Characters stripped from a name when Path.Combine throws in ValidateFileName.
        /// </summary>
        private readonly char[] invalidCharsForFileName = Path.GetInvalidPathChars();
        /// <summary>
        /// Owner window for every message dialog shown here and the window passed to
        /// FileSaveOperation; it is resolved once, when the instance is created.
        /// </summary>
        private readonly MainForm mainForm = FastReporterHaServices.CreateInstance().GetService<MainForm>();
        private readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();

        #endregion

        #region Methods

        #region Internal

        /// <summary>
        /// activityBar is always finished and closed in the finally block, including after a break,
        /// an early return or an exception. Returns without touching the file window when no file
        /// produced a reloaded result.
        /// </summary>
        internal void PerformSaveAs(SaveOptions saveOptions, List<ITestFile> testFiles, ActivityBar activityBar)
        {
            // Clears the remembered dialog answers so that an OK to all from a previous run does
            // not silence this run's errors.
            SetSaveErrorMessagesToDefault();
            List<string> filesToSave = new List<string>();
            List<ITestFile> filesToSelect = new List<ITestFile>();
            string fileToSelect = string.Empty;
            string filesToSaveOrNot = string.Empty;
            // doAlways and doNotAlways carry the save layer's to-all answers from one file to the
            // next through CreateNewFile and SaveAs.
            bool doAlways = false;
            bool doNotAlways = false;
            // Answer of the invalid-name dialog, shared across files; once it equals
            // Resources.Cancel the loop stops.
            string inValidFileNameDialogResult = string.Empty;
            // Originals to delete after the new files are registered; an entry is added only when
            // that file's save reloaded at least one file.
            List<string> originalFilesList = new List<string>();
            try
            {

                foreach (var testFile in testFiles)
                {
                    // Pumps the message queue so the activity bar repaints and the window stays
                    // responsive during a long batch.
                    Application.DoEvents();
                    activityBar.Refresh();
                    string extension = saveOptions.FileExtension;
                    
                    // An empty extension in the options keeps each file's own extension, e.g. a
                    // file saved from run1.xml keeps .xml.
                    if (String.IsNullOrEmpty(extension))
                    {
                        extension = Path.GetExtension(testFile.FileWindowInfo.FullFileName.Value.ToString());
                    }                   

                    var fileName = Path.GetFileNameWithoutExtension(testFile.FileWindowInfo.FullFileName.Value.ToString());
                    // Strips a second .json stem, so an original named run1.json.xml yields run1
                    // rather than run1.json.
                    if (fileName.EndsWith(".json", StringComparison.Ordinal))
                    {
                        fileName = Path.GetFileNameWithoutExtension(fileName);
                    }

                    var fileFullName = Path.Combine(saveOptions.FilePath, fileName + extension);
                    bool isDeleteOriginalFile;
                    // Returns the name to save under. With documentation naming on, it may return
                    // a generated name or an empty one, and it may flag the original for deletion.
                    var newFileName = GetFileName(saveOptions, testFile, fileFullName, 
                                                        out var isValidFileName, out isDeleteOriginalFile, 
                                                        ref inValidFileNameDialogResult);

                    // A Cancel on the invalid-name dialog ends the whole batch, not just this
                    // file; files already saved stay saved and are still registered below.
                    if (inValidFileNameDialogResult.Equals(Resources.Cancel)) //Cancel
                    {
                        break;
                    }

                    // A true result means the user cancelled at the overwrite prompt, which also
                    // ends the batch.
                    if (ValidateFileFullName(saveOptions, newFileName, extension, isValidFileName,
                                                                  ref fileFullName, out var fileCanSave, ref filesToSaveOrNot))
                    {
                        break;
                    }

                    // Names that fail the length check and declined overwrites skip only this
                    // file.
                    if (!fileCanSave)
                    {
                        continue;
                    }

                    var newFiles = CreateNewFile(testFile, fileFullName, ref doAlways, fileToSelect, ref doNotAlways,
                        saveOptions, ref inValidFileNameDialogResult, ref filesToSaveOrNot);

                    // Only saves that reloaded at least one file count here. Saves to an extension
                    // the services don't import, export runs and failures all leave the list
                    // empty, so the original is neither registered nor deleted.
                    if (newFiles != null && newFiles.Count > 0)
                    {
	                    // Avoids queuing the same test file twice.
	                    foreach (var newTestFile in newFiles.Where(newTestFile => !filesToSelect.Contains(newTestFile)))
	                    {
		                    filesToSelect.Add(newTestFile);
	                    }
	                    filesToSave.Add(testFile.FileWindowInfo.FullFileName.Value.ToString());

                        if (isDeleteOriginalFile)
                        {
                            originalFilesList.Add(testFile.FileWindowInfo.FullFileName.Value.ToString());
                        }
                    }

                    // Progress is the zero-based index of the file just handled; IndexOf returns
                    // the first equal entry.
                    activityBar.Value = testFiles.IndexOf(testFile);
                    activityBar.Update();
                }

                if (filesToSave.Count <= 0 || filesToSelect.Count <= 0)
                {
                    return;
                }

                var services = fastReporterHaServices.GetService<IFileWindowServices>();
                // Deletion of originals follows this update and is skipped entirely when the
                // method returned early above.
                services.UpdateFileWindowData(filesToSave, filesToSelect, false, false);

                if (originalFilesList.Count > 0)
                {
                    DeleteOriginalFiles(originalFilesList);
                }
            }

            finally
            {
                // The loop dereferences activityBar, so this null check only changes the outcome
                // when testFiles is empty.
                if (activityBar != null)
                {
                    activityBar.ForceFinish();
                    activityBar.Close();
                }
            }

        }
        
        /// <summary>
        /// Returns true only when the user cancelled at the overwrite prompt, telling callers to
        /// stop the whole batch; fileCanSave reports whether this one file may be written. A name
        /// that fails the length check, or that GetFileName flagged as invalid, returns false with
        /// fileCanSave false, so the caller skips it without any overwrite prompt.
        /// </summary>
        private bool ValidateFileFullName(SaveOptions saveOptions, string fileName, string extension, bool isValidFileName,
                                                                  ref string fileFullName, out bool fileCanSave, ref string filesToSaveOrNot)
        {
            var isFileNameValid = ValidateFileName(ref fileFullName, fileName, extension, saveOptions.FilePath);
            fileCanSave = false;

            if (!isFileNameValid || !isValidFileName)
            {
                return false;
            }

            // Rebuilds the target from the folder, the chosen name and the extension before the
            // existence check.
            fileFullName = Path.Combine(saveOptions.FilePath, fileName + extension);
            // The existence check may prompt about overwriting; its answer is kept in
            // filesToSaveOrNot so later files see it.
            fileCanSave = FileSaveOperation.ValidateFileExists(mainForm, fileFullName, ref filesToSaveOrNot);

            if (filesToSaveOrNot.Equals(Resources.Cancel))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Picks the name to save under. Without documentation naming it returns the original name
        /// minus its extension and any .json stem. With documentation naming the name comes from
        /// FileSaveOperation.GetFileName for the first measurement, so the file must hold at least
        /// one measurement.
        /// </summary>
        private static string GetFileName(SaveOptions saveOptions, ITestFile objFile, string fileFullName, out bool isValidFileName,
                                                               out bool isDeleteOriginalFile, ref string inValidFileNameDialogResult)
        {
            isValidFileName = true;
            isDeleteOriginalFile = false;
            string fileName;

            if (!saveOptions.UseDocumentation)
            {
                var name = Path.GetFileNameWithoutExtension(objFile.FileWindowInfo.FullFileName.Value.ToString());
                if (name.EndsWith(".json", StringComparison.Ordinal))
                {
                    name = Path.GetFileNameWithoutExtension(name);
                }

                return name;
            }

            // Get the file name
            fileName = FileSaveOperation.GetFileName(objFile.Measurements[0], saveOptions, 
                                                     objFile.Measurements, 
                                                     FastReporterHaServices.CreateInstance().GetService<MainForm>(), 
                                                     out isValidFileName, 
                                                     ref inValidFileNameDialogResult,
                                                     false);
            // A generated name is returned at once and never marks the original for deletion.
            if (!string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            //Validate file
            if (!Path.GetFileName(objFile.FileWindowInfo.FullFileName.Value.ToString()).ToLower()
                    .Equals(Path.GetFileName(fileFullName).ToLower()))
            {
                // The compare lowercases both the original directory and saveOptions.FilePath, so
                // the original is marked for deletion when the target path matches it in any case.
                if (Path.GetDirectoryName(objFile.FileWindowInfo.FullFileName.Value.ToString())?.ToLower() ==
                    saveOptions.FilePath?.ToLower())
                {
                    // Reached only when no name was generated and the original's file name differs
                    // from the target's, ignoring case. For example, C:\Data\a.xml saved as
                    // C:\Data\a.csv is marked, while a target of C:\Data\A.XML is not.
                    isDeleteOriginalFile = true;
                }
            }

            // Here fileName holds whatever FileSaveOperation.GetFileName returned, empty or null.
            return fileName;
        }

        /// <summary>
        /// Resets every remembered dialog answer to empty, which the Display methods read as not
        /// yet asked.
        /// </summary>
        private void SetSaveErrorMessagesToDefault()
        {
            fileReadOnlyResultDuringSave = string.Empty;
            failToAccessPathMessageDuringSave = string.Empty;
            // One chained assignment clears two fields.
            directoryOrFileNotExistResultDuringSave = 
                diskFullResultDuringSave = string.Empty;
            nonspecificProblemResultDuringSave = string.Empty;
            filePermissionsProblemResultDuringSave = string.Empty;
        }

        /// <summary>
        /// Deletion failures are caught per file, so the remaining files are still tried. Each
        /// failure shows a dialog until the user picks OK to all; after that, later failures pass
        /// without a message.
        /// </summary>
        private void DeleteOriginalFiles(List<string> filesToDelete)
        {
            bool isOkToAll = false;
            foreach (var file in filesToDelete)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception)
                {
                    if (!isOkToAll)
                    {
                        MessageDialog msgDialog = new MessageDialog(SystemIcons.Information,
                            Application.ProductName,
                            string.Format(Resources.Message_FileCannotDeleted, file),
                            Resources.OK,
                            Resources.OK,
                            Resources.OKtoAll);
                        msgDialog.ShowDialog(mainForm);
                        if (msgDialog.SelectedButtonText == Resources.OKtoAll)
                        {
                            isOkToAll = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// check if filename length is valid, it's valid if name + path < 259, we subtract '\' too
        /// </summary>
        /// <param name="fileFullName">file full name in case filename contains invalid characters</param>
        /// <param name="fileName">filename</param>
        /// <param name="extension">extension</param>
        /// <param name="path">path</param>
        /// <returns>true if filename is valid length or false if it is too long</returns>
        private bool ValidateFileName(ref string fileFullName, string fileName, string extension, string path)
        {

            bool fileNameIsValid = true;
            // path is read before anything else, so it must not be null.
            int pathLength = path.Length;

            // remove 1 from calculation, because we use Path.Combine
            int maxFilenameLength = (MAX_FILENAME_LENGTH - pathLength) - NUMBER_OF_CHARS_IN_PATH;

            // rest define by Windows
            if (maxFilenameLength > WINDOWS_MAX_FILENAME_LENGTH_TO_USE)
            {
                maxFilenameLength = WINDOWS_MAX_FILENAME_LENGTH_TO_USE;
            }

            // With no extension the method returns before any length check and leaves fileFullName
            // unchanged.
            if (string.IsNullOrEmpty(extension))
            {
                //If file doesn't have extension, the file name is not validated here
                return true;
            }
            
            // The budget covers name plus extension. For example, the folder C:\Reports (10 chars)
            // gives 259 - 10 - 1 = 248, which is capped to 247; minus .xml (4) that leaves 243, so
            // a 244-character name fails. A 100-character folder gives 158, and minus .json (5)
            // that leaves 153.
            maxFilenameLength -= extension.Length;

            if (fileName.Length > maxFilenameLength)
            {
                fileNameIsValid = false;
            }

            var newFileName = fileName + extension;

            if (!fileNameIsValid)
            {
                return false;
            }


            // If combining throws, characters from Path.GetInvalidPathChars are removed and the
            // combine is retried; a second failure propagates to the caller.
            try
            {
                fileFullName = Path.Combine(path, newFileName);
            }
            catch (Exception ex)
            {
                // replace invalid/reserved chars with nothing
                newFileName = invalidCharsForFileName.Aggregate(newFileName, (current, c) => current.Replace(c.ToString(), ""));

                fileFullName = Path.Combine(path, newFileName);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Determine if messages must be displayed before doing save
        /// Create new instance of test file using NewFile method & initialize the measurements
        /// Get the new instance into the collection
        /// </summary>
        /// <param name="newFile"> original file to save</param>
        /// <param name="fileFullName">Path of the new file</param>
        /// <param name="isOkToAllMessage">boolean value to indicate wether we must display messages or not</param>
        /// <param name="strFilterSelected">extention to which the file must be saved</param>
        /// <param name="isNoToAllMessage">boolean value to indicate wether we must display messages or not</param>
        /// <param name="saveOptions">Save options set by the user in save as dialog</param>
        /// <param name="inValidFileNameDialogResult">user answer on invalid file name dialog</param>
        /// <param name="filesToSaveOrNot">user answer on file save dialog</param>
        private List<ITestFile> CreateNewFile(ITestFile newFile, string fileFullName, ref bool isOkToAllMessage, string strFilterSelected,
                                                ref bool isNoToAllMessage, SaveOptions saveOptions,
                                                ref string inValidFileNameDialogResult, ref string filesToSaveOrNot)
        {
            var fileList = new List<ITestFile>();
            List<string> filesGeneratedFromPlug;
            var saveStatus = SaveAs(newFile, fileFullName, out filesGeneratedFromPlug, ref isOkToAllMessage, strFilterSelected, ref isNoToAllMessage, saveOptions, ref inValidFileNameDialogResult, ref filesToSaveOrNot);
            // Only Successful reloads files. SaveSuccessfulForUnsupportedExtension returns an
            // empty list with no message, and every other status shows an error dialog and also
            // returns an empty list.
            switch (saveStatus)
            {
                case FileSaveStatus.Successful:
                    LoadFile(newFile, fileFullName, filesGeneratedFromPlug, fileList);
                    break;
                case FileSaveStatus.SaveSuccessfulForUnsupportedExtension:
                    break;

                default:
                    DisplayErrorMessage(fileFullName, saveStatus);
                    break;
            }
            return fileList;
        }

        /// <summary>
        /// Opens saved files through every service of the source file, passing the same tes by
        /// reference, and adds the result to testFileList unless it is already there. With no
        /// plug-in output the target path itself is loaded, and only if it exists on disk.
        /// </summary>
        private static void LoadFile(ITestFile newFile, string fileFullName, IReadOnlyCollection<string> filesGeneratedFromPlug, List<ITestFile> testFileList)
        {
            ITestFile tes = null;

            if (filesGeneratedFromPlug.Count == 0)
            {
                if (File.Exists(fileFullName))
                {
                    // Load new files
                    foreach (var service in newFile.Service)
                    {
                        service.FileServices.LoadFile(fileFullName, newFile.Direction, ref tes);
                    }

                    if (!testFileList.Contains(tes))
                    {
                        testFileList.Add(tes);
                    }
                }

                return;
            }

            // Only generated files present on disk are loaded; missing ones are dropped without a
            // message.
            var filesFromResult = filesGeneratedFromPlug.Where(File.Exists).ToList();
            foreach (var resultFile in filesFromResult)
            {
                foreach (var service in newFile.Service)
                {
                    service.FileServices.LoadFile(resultFile, newFile.Direction, ref tes);
                }

                if (!testFileList.Contains(tes))
                {
                    testFileList.Add(tes);
                }
            }
        }

        /// <summary>
        /// Maps a failed save status to its dialog; statuses not listed here show nothing.
        /// </summary>
        private void DisplayErrorMessage(string fileFullName, FileSaveStatus saveStatus)
        {
            switch (saveStatus)
            {
                case FileSaveStatus.DirectoryNotFoundException:
                    DisplayDirectoryNotFoundDuringSave(fileFullName);
                    break;
                case FileSaveStatus.FileNotFoundException:
                    DisplayFileNotFoundDuringSave(fileFullName);
                    break;
                case FileSaveStatus.Exception:
                    DisplayNonSpecificMessageDuringSave(fileFullName);
                    break;
                case FileSaveStatus.IoException:
                    // An IoException is reported as a full disk for the target folder.
                    string directoryPath = Path.GetDirectoryName(fileFullName);
                    DisplayDiskFullMessageDuringSave(directoryPath);
                    break;
                case FileSaveStatus.UnauthorizedAccessException:
                    // Access denied is split three ways by the file's state: an existing read-only
                    // file, an existing writable file, or a missing file, which is reported as an
                    // inaccessible folder.
                    if (File.Exists(fileFullName))
                    {
                        FileAttributes attributes =
                            File.GetAttributes(fileFullName);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            DisplayReadOnlyMessageDuringSave(fileFullName);
                        }
                        else
                        {
                            DisplayNoRightsToFileMessageDuringSave(fileFullName);
                        }
                    }
                    else
                    {
                        DisplayFailToAccessPathMessageDuringSave(fileFullName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows only while the remembered answer is empty or OK. Picking OK to all stores that
        /// text and suppresses this message for the rest of the run.
        /// </summary>
        private void DisplayReadOnlyMessageDuringSave(string filename)
        {
            if (!string.IsNullOrEmpty(fileReadOnlyResultDuringSave) &&
                fileReadOnlyResultDuringSave != Resources.OK)
            {
                return;
            }
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning,
                Application.ProductName,
                string.Format(FastReporter.Common.Properties.Resources.Message_ReadOnlyFileWithName, filename),
                Resources.OK,
                Resources.OK,
                Resources.OKtoAll);
            msgDialog.ShowDialog(mainForm);
            fileReadOnlyResultDuringSave = msgDialog.SelectedButtonText;
        }

        /// <summary>
        /// Same gating as the read-only dialog, with its own remembered answer; the message names
        /// the folder, not the file.
        /// </summary>
        private void DisplayFailToAccessPathMessageDuringSave(string filename)
        {
            if (!string.IsNullOrEmpty(failToAccessPathMessageDuringSave) &&
               failToAccessPathMessageDuringSave != Resources.OK)
            {
                return;
            }
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning,
                Application.ProductName,
                string.Format(FastReporter.Common.Properties.Resources.Message_FailToAccessPath, Path.GetDirectoryName(filename)),
                Resources.OK,
                Resources.OK,
                Resources.OKtoAll);
            msgDialog.ShowDialog(mainForm);
            failToAccessPathMessageDuringSave = msgDialog.SelectedButtonText;
        }

        /// <summary>
        /// Same gating; the text is formatted before the check, so it is built even when the dialog
        /// is suppressed.
        /// </summary>
        private void DisplayNonSpecificMessageDuringSave(string filename)
        {
            string msgResult = string.Format(FastReporter.Common.Properties.Resources.Message_FailtoSaveFile, filename);

            if (!string.IsNullOrEmpty(nonspecificProblemResultDuringSave) &&
                nonspecificProblemResultDuringSave != Resources.OK)
            {
                return;
            }
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning,
               Application.ProductName,
               msgResult,
               Resources.OK,
               Resources.OK,
               Resources.OKtoAll);
            msgDialog.ShowDialog(mainForm);
            nonspecificProblemResultDuringSave = msgDialog.SelectedButtonText;
        }

        /// <summary>
        /// Same gating; the message joins the generic save-failure text with the access-rights
        /// line.
        /// </summary>
        private void DisplayNoRightsToFileMessageDuringSave(string filename)
        {
            string accessProblemResult = Resources.Message_FailToAccessFile;
            string messageResult = string.Format(FastReporter.Common.Properties.Resources.Message_FailtoSaveFile, filename) + Environment.NewLine + accessProblemResult;

            if (!string.IsNullOrEmpty(filePermissionsProblemResultDuringSave) &&
                filePermissionsProblemResultDuringSave != Resources.OK)
            {
                return;
            }

            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning,
                Application.ProductName,
                messageResult,
                Resources.OK,
                Resources.OK,
                Resources.OKtoAll);
            msgDialog.ShowDialog(mainForm);

            filePermissionsProblemResultDuringSave = msgDialog.SelectedButtonText;

        }

        /// <summary>
        /// Same gating; it receives the folder path, not the file path.
        /// </summary>
        private void DisplayDiskFullMessageDuringSave(string directoryPath)
        {
            if (!string.IsNullOrEmpty(diskFullResultDuringSave) && diskFullResultDuringSave != Resources.OK)
            {
                return;
            }
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning,
                   Application.ProductName,
                   string.Format(FastReporter.Common.Properties.Resources.Message_DiskFull, directoryPath),
                   Resources.OK,
                   Resources.OK,
                   Resources.OKtoAll);
            msgDialog.ShowDialog(mainForm);
            diskFullResultDuringSave = msgDialog.SelectedButtonText;
        }

        /// <summary>
        /// Shares its remembered answer with the directory-not-found dialog.
        /// </summary>
        private void DisplayFileNotFoundDuringSave(string value)
        {
            string msgResult = string.Format(FastReporter.Common.Properties.Resources.Message_NoFoundFile, value);

            if (!string.IsNullOrEmpty(directoryOrFileNotExistResultDuringSave) &&
                directoryOrFileNotExistResultDuringSave != Resources.OK)
            {
                return;
            }
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning,
               Application.ProductName,
               msgResult,
               Resources.OK,
               Resources.OK,
               Resources.OKtoAll);
            msgDialog.ShowDialog(mainForm);
            directoryOrFileNotExistResultDuringSave = msgDialog.SelectedButtonText;
        }

        /// <summary>
        /// Uses the same remembered answer as the file-not-found dialog.
        /// </summary>
        private void DisplayDirectoryNotFoundDuringSave(string value)
        {
            string msgResult = string.Format(FastReporter.Common.Properties.Resources.Message_NoFoundDirectoryOrRemovableDisk, value);

            if (!string.IsNullOrEmpty(directoryOrFileNotExistResultDuringSave) &&
                directoryOrFileNotExistResultDuringSave != Resources.OK)
            {
                return;
            }
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning,
               Application.ProductName,
               msgResult,
               Resources.OK,
               Resources.OK,
               Resources.OKtoAll);
            msgDialog.ShowDialog(mainForm);
            directoryOrFileNotExistResultDuringSave = msgDialog.SelectedButtonText;
        }

        /// <param name="newFile">Document to be used as base for Save As operation</param>
        /// <param name="fileFullName">Path & Filename</param>
        /// <param name="filesGeneratedFromPlug">Filename</param>
        /// <param name="isOkToAllMessage">Check for rights access to the file</param>
        /// <param name="strFilterSelected">Extension of the file</param>
        /// <param name="saveOptions">Save options set by the user in save as dialog</param>
        /// <param name="inValidFileNameDialogResult">user answer on invalid file name dialog</param>
        /// <param name="filesToSaveOrNot">user answer on file save dialog</param>
        private FileSaveStatus SaveAs(ITestFile newFile, string fileFullName, out List<string> filesGeneratedFromPlug, ref bool isOkToAllMessage,
            string strFilterSelected, ref bool isNoToAllMessage, SaveOptions saveOptions,
            ref string inValidFileNameDialogResult, ref string filesToSaveOrNot)
        {
            // An empty target yields an empty plug-in list and a status that neither reloads
            // anything nor reports an error.
            if (fileFullName.Equals(""))
            {
                filesGeneratedFromPlug = new List<string>();
                return FileSaveStatus.SaveSuccessfulForUnsupportedExtension;
            }

            FileSaveStatus saveStatus;
            string saveDirectory;

            filesGeneratedFromPlug = new List<string>();
            try
            {
                // A missing target folder returns the status IsDirectoryExists set, which
                // DisplayErrorMessage then reports.
                if (!IoOperations.IsDirectoryExists(fileFullName, out saveDirectory, out saveStatus))
                {
                    return saveStatus;
                }

                // In export mode the test file is not saved in its own format; its results go to
                // JSON, and the returned status keeps the caller from reloading anything.
                if (HostApplication.DorlerexExchange.Classes.Export.IsExport)
                {
                    ExportResultsToJson(newFile, saveOptions, ref inValidFileNameDialogResult, ref filesToSaveOrNot, fileFullName);
                    return FileSaveStatus.SaveSuccessfulForUnsupportedExtension;
                }

                var saveResult = newFile.SaveAsFile(fileFullName, strFilterSelected, out filesGeneratedFromPlug,
                                                             ref isOkToAllMessage, ref isNoToAllMessage);
                var extension = Path.GetExtension(fileFullName);
                // Collects every extension each service lists as supported, lowercased, and checks
                // the target's extension against them ignoring case; e.g. a target ending .XML
                // matches a listed .xml.
                var extensionSupportedUsedForImport = newFile.Service.SelectMany(service => service.SupportedMeasurementInfo.SelectMany(info => info.SupportedExtensions.Select(ext => ext.ToLower()))).Contains(extension.ToLower());

                // A false save result maps to the generic failure status.
                if (!saveResult)
                {
                    return FileSaveStatus.Exception;
                }

                // Only extensions the services can import count as Successful, since only those
                // are loaded back.
                if (extensionSupportedUsedForImport)
                {
                    return FileSaveStatus.Successful;
                }

                return FileSaveStatus.SaveSuccessfulForUnsupportedExtension;
            }
            catch (Exception ex)
            {
                // Exceptions thrown by the folder check or the save are turned into a
                // FileSaveStatus here.
                return IoOperations.HandleIoException(ex, fileFullName, out saveDirectory);
            }
        }

        /// <summary>
        /// Writes the JSON result strings of a test file. A single result goes straight to the save
        /// target path, with no naming or overwrite prompt. Several results each get a name from
        /// the matching selected measurement and pass the same length and overwrite checks as
        /// normal saves.
        /// </summary>
        private void ExportResultsToJson(ITestFile newFile, SaveOptions saveOptions, ref string inValidFileNameDialogResult, ref string filesToSaveOrNot, string originalFileFullName)
        {
            var fileList = new Dictionary<string, int>();
            Dictionary<string, List<DorlerexExchangeComplementsInfo>> resultList = newFile.GetBriefJsonData();
            var jsonCount = 0;

            // Only measurements selected in the measurement window count, in file order. Result
            // number i is named from selected measurement i, so there must be at least as many
            // selected measurements as non-empty results reached.
            var measurements = newFile.Measurements
                .Where(measure => FastReporterHaServices.CreateInstance().GetService<IMeasurementWindowServices>()
                    .SelectedMeasurements.Contains(measure)).ToList();

            if (resultList.Count == 1)
            {
                SaveJsonFile(resultList.Keys.First(), originalFileFullName);
                return;
            }

            // Empty result strings are filtered out before the loop and do not consume a
            // measurement index.
            foreach (var jsonString in resultList.Keys.Where(jsonString => jsonString != string.Empty))
            {
                // Get the file name
                var fileName = FileSaveOperation.GetFileName(measurements[jsonCount], saveOptions,
                                                             newFile.Measurements,
                                                             mainForm,
                                                             out var isValidFileName,
                                                             ref inValidFileNameDialogResult,
                                                             false);

                if (inValidFileNameDialogResult.Equals(Resources.Cancel)) //Cancel
                {
                    return;
                }

                // An empty name with OK to all on the invalid-name dialog skips this result but
                // still advances the index.
                if (string.IsNullOrEmpty(fileName) && inValidFileNameDialogResult.Equals(Resources.OKtoAll))
                {
                    jsonCount++;
                    continue;
                }

                var fileFullName = Path.Combine(saveOptions.FilePath, fileName + ".json");

                // Repeated names get a counter suffix: the first A stays A.json, the second
                // becomes A(1).json and the third A(2).json.
                if (fileList.ContainsKey(fileName))
                {
                    fileList[fileName] = fileList[fileName] + 1;
                    fileName = string.Format("{0}({1})", fileName, fileList[fileName]);
                    fileFullName = Path.Combine(saveOptions.FilePath, fileName + ".json");
                }
                else
                {
                    fileList.Add(fileName, 0);
                }

                // true means the user cancelled at the overwrite prompt, which stops the export;
                // results already written stay on disk.
                if (ValidateFileFullName(saveOptions, fileName, ".json", isValidFileName,
                                                               ref fileFullName, out var fileCanSave, ref filesToSaveOrNot))
                {
                    return;
                }

                if (!fileCanSave)
                {
                    // A declined overwrite skips this result and advances jsonCount, so later
                    // results keep their own measurement.
                    jsonCount++;
                    continue;
                }

                SaveJsonFile(jsonString, fileFullName);
                jsonCount++;
            }
        }

        /// <summary>
        /// File.WriteAllText creates the file or overwrites an existing one.
        /// </summary>
        private static void SaveJsonFile(string jsonData, string fileName)
        {
             File.WriteAllText(fileName, jsonData);
        }
        #endregion
    }
}
