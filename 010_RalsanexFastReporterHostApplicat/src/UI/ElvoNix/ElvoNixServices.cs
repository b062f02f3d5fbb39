using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.HostApplication.UI.ElvoNix
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.ElvoNix.Services;
    using Ralsanex.FastReporter.HostApplication.DockContent;
    using Ralsanex.FastReporter.ElvoNix.Classes;
    using Contracts.Interfaces;
    using ContractLayer;
    using BL.Repository;
    using Ralsanex.FastReporter.HostApplication.FastReporterServices;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using global::FastReporter.BL.Repository;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.HostApplication.Properties;

    /// <summary>
    /// This class provides all the necessary services for the Dorlerex connect parts
    /// </summary>
    internal sealed class ElvoNixServices : IElvoNixServices
    {
        #region private fields
        /// <summary>
        /// To store general project properties
        /// </summary>
        private readonly IGeneralProjectProperties generalProjectProperties = FastReporterHaServices.CreateInstance().GetService<IGeneralProjectProperties>();
        #endregion private fields

        #region Public Methods (2)

        #region Logout

        /// <summary>
        /// Logout
        /// </summary>
        /// <param name="displayMessage">to display Message</param>
        /// <returns>true or false </returns>
        public bool LogOut(bool displayMessage)
        {

            // Builds a new list from the window service's opened files, so later changes to that
            // service's list do not alter what the check-in and discard steps below iterate.
            var selectedFiles = new List<ITestFile>(FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().OpenedFileList);
            // Check-in runs with saving enabled. It returns true when no file is checked out, when
            // every sent file was checked in, or when no login could be made. It returns false
            // when none of the checked-out files qualify or when the server accepts fewer than
            // were sent.
            var filesCheckedIn = CheckInFiles(true, selectedFiles);
            if (!filesCheckedIn)
            {
                // Reached only after check-in returned false. Discard runs over the same snapshot
                // with no browser selection, so the names to discard come from the checked-out
                // files themselves.
                filesCheckedIn = DiscardCheckOut(selectedFiles, null);
            }

            // When neither check-in nor discard succeeded, logout is refused and the session stays
            // active.
            if (!filesCheckedIn)
            {
                return false;
            }

            var authentication = new AuthenticationService();
            // A false result from the service's Logout still makes this method return true, but no
            // confirmation message is shown.
            if (!authentication.Logout())
            {
                return true;
            }
            if (displayMessage)
            {
                // Passing the main form as owner makes the box modal to that form.
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Resources.Message_LogOut, Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
            return true;
            

        }
        #endregion Login

        #region CheckIn
        /// <summary>
        /// Check in the test file to DORLEREX Connect Server.
        /// </summary>
        /// <param name="supportSaveBeforeCheckin">to save current file prior to check-in file or not</param>
        /// <returns>Returns true if the check in operation is successfully done, otherwise returns false</returns>
        public bool CheckInToECBrowser(bool supportSaveBeforeCheckin)
        {
            // Selection comes from the browser window when it is the active form, otherwise from
            // the file window; see GetTestFiles.
            var testFiles = GetTestFiles();
            // The || short-circuits, so DiscardCheckOutFiles runs only when check-in returned
            // false. It rebuilds its own selection rather than reusing testFiles.
            return CheckInFiles(supportSaveBeforeCheckin, testFiles) || DiscardCheckOutFiles();
        }
		/// <summary>
		/// Check In All Files 
		/// </summary>
		/// <returns></returns>
		public bool CheckInAllFilesToECBrowser()
		{
			// Takes every opened file, not only the selected ones, and passes false so no save
			// happens before check-in.
			var testFiles = FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().OpenedFileList;
			bool fileCheckedIn = CheckInFiles(false, testFiles);
			if (!fileCheckedIn)
			{
				// The fallback discards check-outs across all opened files, matching the scope of
				// the check-in attempt.
				fileCheckedIn = DiscardCheckOutAllFiles();
			}

			return fileCheckedIn;
		}

		
        #region private methods
        /// <summary>
        /// to CheckIn the Files
        /// </summary>
        /// <param name="supportSaveBeforeCheckIn">to save current file prior to check-in file or not</param>
        /// <param name="testFiles">Defines the selected test files to check in.</param>
        /// <returns>whether check in files or not</returns>
        private bool CheckInFiles(bool supportSaveBeforeCheckIn, List<ITestFile> testFiles)
        {
            // Starts false and becomes true only on three paths: no checked-out file at all, a
            // check-in the server accepted in full, or a missing login.
            bool checkInSuccess = false;
            var fileListCheckIn = new List<ITestFile>();
            foreach (ITestFile testFile in testFiles)
            {
                // Only files in Checkout state go any further. Files in other states are ignored
                // and do not affect the result.
                if (testFile.EcState == ServerState.Checkout)
                {
                    fileListCheckIn.Add(testFile);
                }
            }

            if (fileListCheckIn.Count > 0)
            {
                if (supportSaveBeforeCheckIn)
                {
                    // The save runs over the checked-out files before they are split below, so
                    // IsModified in the next loop reflects the state after saving.
                    FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().SaveSelectedFileForCheckIn(fileListCheckIn);
                }
                // checkinFiles is what gets sent to the server, keyed by FileName with the
                // instance id as value. selectedFiles receives the files held back.
                var checkinFiles = new Dictionary<string, string>();
                var selectedFiles = new Dictionary<string, string>();
                foreach (ITestFile testFile in fileListCheckIn)
                {
                    // A file is held back when it is not flagged ModifiedForCheckIn or still has
                    // unsaved changes, unless its name is listed in
                    // Settings.Default.CheckOutFiles, which sends it anyway. Example:
                    // ModifiedForCheckIn true with IsModified false is sent. ModifiedForCheckIn
                    // false with the name absent from the settings list is held back.
                    if (!testFile.ModifiedForCheckIn || testFile.IsModified)
                    {
                        if (!Settings.Default.CheckOutFiles.Contains(testFile.FileName))
                        {
                            selectedFiles.Add(testFile.FileName, testFile.InstanceId);
                            continue;
                        }
                    }
                    // Dictionary.Add throws ArgumentException if two checked-out files share the
                    // same FileName.
                    checkinFiles.Add(testFile.FileName, testFile.InstanceId);
                }

                // When every checked-out file is held back, no server call happens and the method
                // returns false, so callers go on to discard.
                if (checkinFiles.Count > 0)
                {
                    var authentication = new AuthenticationService();
                    // The status is compared with the literal "Logged In"; any other string counts
                    // as not logged in.
                    string status = authentication.GetLoginStatus();
                    ECInformation ec_info = ECInformation.GetInstance();
                    //if not login, check Automatic login
                    //If user selected remember credentials then instead of dialog login to EC
                    if (!status.Equals("Logged In") && ec_info.LoginAutomatically && ec_info.RememberCredentials)
                    {
                        // Login is tried once with the stored user name, password and web URL, and
                        // the status is read again to see whether it worked.
                        authentication.Login(ec_info.UserName, ec_info.Password, true, ec_info.WebUrl);
                        status = authentication.GetLoginStatus();
                    }

                    if (status.Equals("Logged In"))
                    {
                        // The server check-in returns the names it accepted. DeleteFilesOnTheDisk
                        // removes those local copies and maps the names back to opened files in
                        // DataPool.OpenedFileList, so an accepted name that is not open there
                        // drops out of the count used below.
                        var checkinSuccessFiles =
                            DeleteFilesOnTheDisk(
                                CheckInCheckOutOperations.GetInstance().CheckIn(checkinFiles, FastReporterHaServices.CreateInstance().GetService<MainForm>(), false));
                        foreach (var file in checkinSuccessFiles)
                        {
                            // Files that were checked in no longer need their forced entry, so
                            // their names are removed from the persisted list, which is saved once
                            // after the loop.
                            Settings.Default.CheckOutFiles.Remove(file.FileName);
                        }
                        Settings.Default.Save();


						if (checkinSuccessFiles.Count > 0)
						{
							// Refreshes the browser only when at least one file was checked in.
							FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().RefreshEcBrowerW();
                            // Full success needs every sent file back. Sending 3 and mapping back
                            // 2 leaves checkInSuccess false, so callers fall back to discard.
                            if (checkinSuccessFiles.Count == checkinFiles.Count)
                            {
                                checkInSuccess = true;
                            }

							// Removal from the file manager happens only when the save step ran,
							// that is, for callers that passed true.
							if (supportSaveBeforeCheckIn)
							{
								FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().
								RemoveSelectedFilesAfterCheckIn(
									checkinSuccessFiles);
							}

                            // If files remain open but none is selected after the removal, the
                            // first opened file is selected.
                            if (FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().OpenedFileList.Count > 0 &&
                                FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().SelectedFiles.Count == 0)
                            {
                                var list = new List<ITestFile>
                                {
                                    FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().OpenedFileList[0]
                                };
                                FastReporterHaServices.CreateInstance().GetService<FilesWindow>().SetSelectedFiles(list);
                            }
                        }
                    }
                    else
                    {
                        // A missing login is reported as true, so callers do not go on to a
                        // discard that would need the same login.
                        checkInSuccess = true;
                        authentication.Logout();
                        MessageBox.Show(Resources.Message_CanNotCheckin,
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                checkInSuccess = true;
            }
            return checkInSuccess;
        }

        #endregion
        #endregion
        #endregion Public Methods

        #region DisActive 
        /// <summary>
        /// To get all test files.
        /// </summary>
        /// <returns>returns the test files</returns>
        private static List<ITestFile> GetTestFiles()
        {
            // Stays empty when the browser is active but none of its selected names match an
            // opened file.
            var selectedFilesForCheckIn = new List<ITestFile>();
            //if EcBrower is Active 
            bool isEcBrowserActive = FastReporterHaServices.CreateInstance().GetService<MainForm>().GetActiveForm() is EcBrowserWindow;
            if (isEcBrowserActive)
            {
                // Browser selection keys are names relative to the directory returned by
                // SetDirectory. Combining the two gives the full path used as the DataPool key.
                string testPath = CheckInCheckOutOperations.GetInstance().SetDirectory();
                foreach (KeyValuePair<string, string> fileDetails in FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectedFiles)
                {
                    string fileName = Path.Combine(testPath, fileDetails.Key);
                    if (DataPool.OpenedFileList.ContainsKey(fileName))
                    {
                        selectedFilesForCheckIn.Add(DataPool.OpenedFileList[fileName]);
                    }
                }
            }
            else
            {
                // Outside the browser, the file window's own selection list is returned.
                selectedFilesForCheckIn = FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().SelectedFiles;
            }
            return selectedFilesForCheckIn;
        }

        /// <summary>
        /// Gets Test Files for perticular file
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <returns>Test Files</returns>
        private static List<ITestFile> GetTestFiles(string fileName)
        {
            var selectedFilesForCheckIn = new List<ITestFile>();
            // Same directory join as above. A name that is not open yields an empty list, which
            // CheckInFiles reports as success with nothing done.
            string testPath = CheckInCheckOutOperations.GetInstance().SetDirectory();
            string path = Path.Combine(testPath, fileName);
            if (DataPool.OpenedFileList.ContainsKey(path))
            {
                selectedFilesForCheckIn.Add(DataPool.OpenedFileList[path]);
            }
            return selectedFilesForCheckIn;
        }

        /// <summary>
        /// To get files.
        /// </summary>
        /// <returns>returns the  files</returns>
        private static Dictionary<string, string> GetFiles()
        {
            // Returns null rather than an empty dictionary when the browser is not active.
            // DiscardCheckOut reads null as "use the checked-out opened files".
            Dictionary<string, string> selectedFilesForCheckIn = null;
            //if EcBrower is Active 
            bool isEcBrowserActive = FastReporterHaServices.CreateInstance().GetService<MainForm>().GetActiveForm() is EcBrowserWindow;
            if (isEcBrowserActive)
            {
                selectedFilesForCheckIn = FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectedFiles;
            }
            return selectedFilesForCheckIn;
        }
        #endregion
        #region Discard Checkout
        /// <summary>
        /// Discard Check Out Files functionality
        /// </summary>
        public bool DiscardCheckOutFiles()
        {
            var selectedFilesForCheckIn = GetTestFiles();
            var files = GetFiles();
            // RetainActiveTab is set only while the discard runs and is reset to false afterwards.
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().RetainActiveTab = true;
            var retVal = DiscardCheckOut(selectedFilesForCheckIn, files);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().RetainActiveTab = false;
            return retVal;
        }
        /// <summary>
        /// Discard Check out All files for Select all functionality
        /// </summary>
        /// <returns>true or false</returns>
        private bool DiscardCheckOutAllFiles()
        {
            // Every opened file is passed along; DiscardCheckOut keeps only those in Checkout
            // state.
            var selectedFilesForCheckIn = FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().OpenedFileList;
            return DiscardCheckOut(selectedFilesForCheckIn, null);
        }


        /// <summary>
        /// to discard the check out files
        /// </summary>
        /// <param name="testFiles">Defines the selected test files to discard check out.</param>
        /// <param name="files">files</param>
        /// <returns>returns true or false</returns>
        private bool DiscardCheckOut(List<ITestFile> testFiles, Dictionary<string, string> files)
        {
            var fileListDiscardCheckOut = new List<ITestFile>();
            foreach (ITestFile testFile in testFiles)
            {
                // Same Checkout-state filter as check-in, so files in any other state are never
                // discarded through this list.
                if (testFile.EcState == ServerState.Checkout)
                {
                    fileListDiscardCheckOut.Add(testFile);
                }
            }

            var fileListModified = new Dictionary<string, string>();
            var selectedFiles = new Dictionary<string, string>();
            // Every checked-out file is listed for discard. Those flagged ModifiedForCheckIn are
            // also added to fileListModified, which is used only to test whether it is non-empty.
            foreach (ITestFile file in fileListDiscardCheckOut)
            {
                selectedFiles.Add(file.FileName, file.InstanceId);
                if (file.ModifiedForCheckIn)
                {
                    fileListModified.Add(file.FileName, file.InstanceId);
                }
            }

            // A browser selection replaces the list built above, but the modified flag still comes
            // from the checked-out opened files. Example: 2 selected browser names with no
            // checked-out opened file gives a discard of those 2 names with isFileModified false.
            if (files != null)
            {
                selectedFiles = files;
            }
            // An empty list returns false without contacting the server.
            return selectedFiles.Count > 0 && DiscardCheckOut(selectedFiles, fileListModified.Count > 0);
        }

        /// <summary>
        /// Sends the discard to the server and, when it succeeds, deletes local copies and drops
        /// them from the file manager. Returns true when the server discarded every requested name
        /// or when no login was available; otherwise returns false.
        /// </summary>
        private bool DiscardCheckOut(Dictionary<string, string> discardCheckOutFiles, bool isFileModified)
        {
            bool discardSuccess = false;
            var authentication = new AuthenticationService();
            string status = authentication.GetLoginStatus();
            ECInformation ec_info = ECInformation.GetInstance();
            //if not login, check Automatic login
            //If user selected remember credentials then instead of dialog login to EC
            if (!status.Equals("Logged In") && ec_info.LoginAutomatically && ec_info.RememberCredentials)
            {
                authentication.Login(ec_info.UserName, ec_info.Password, true, ec_info.WebUrl);
                status = authentication.GetLoginStatus();
            }

            if (status.Equals("Logged In"))
            {
                // The server returns the names it discarded; isFileModified is passed through
                // unchanged.
                List<string> checkInFilesList = CheckInCheckOutOperations.GetInstance().DiscardCheckout(discardCheckOutFiles,
                                                                 FastReporterHaServices.CreateInstance().GetService<MainForm>(), isFileModified);
                // An empty result leaves discardSuccess false and touches no local file.
                if (checkInFilesList.Count > 0)
                {
                    // Local copies are deleted, and the matching opened files are collected,
                    // before the browser is refreshed.
                    var checkInFilesOnTheDisk = DeleteFilesOnTheDisk(checkInFilesList);
					if (checkInFilesList.Count > 0)
					{
						FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().RefreshEcBrowerW();
						
					}
                    // Compares the server's count with the requested count. For example, 4
                    // requested and 3 discarded returns false.
                    if (checkInFilesList.Count == discardCheckOutFiles.Count)
                    {
                        discardSuccess = true;
                    }
					// Unlike check-in, removal from the file manager does not depend on a save
					// flag.
					FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().
							RemoveSelectedFilesAfterCheckIn(
								checkInFilesOnTheDisk);

                    // Same reselection as after check-in: if files remain open but none is
                    // selected, the first one is selected.
                    if (FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().OpenedFileList.Count > 0 &&
                            FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().SelectedFiles.Count == 0)
                    {
                        var list = new List<ITestFile> { FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().OpenedFileList[0] };
                        FastReporterHaServices.CreateInstance().GetService<FilesWindow>().SetSelectedFiles(list);
                    }
                }
            }
            else
            {
                // As with check-in, a missing login returns true after logging out and showing the
                // message.
                discardSuccess = true;
                authentication.Logout();
                MessageBox.Show(Resources.Message_CanNotDiscard,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            return discardSuccess;
        }

        /// <summary>
        /// to delete Files On the disk
        /// </summary>
        private static List<ITestFile> DeleteFilesOnTheDisk(List<string> checkInFiles)
        {
            // Holds the opened files that match the names, looked up before deleting. A name
            // counts even if no file was on disk or the delete failed. A name missing from
            // DataPool may still be deleted from disk but is not returned.
            var deletedFiles = new List<ITestFile>();
            foreach (var fileName in checkInFiles)
            {
                if (DataPool.OpenedFileList.ContainsKey(fileName))
                {
                    deletedFiles.Add(DataPool.OpenedFileList[fileName]);
                }
                if (File.Exists(fileName))
                {
                    // Any exception from File.Delete is swallowed, so one locked or protected file
                    // does not stop the remaining names.
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch
                    {
                        //ignore delete exception
                    }
                }
            }

            return deletedFiles;
        }
        #endregion
        #region Check Out
        /// <summary>
        /// Checks out the current selection, then disables the single check-out and download
        /// commands whatever the outcome.
        /// </summary>
        public void CheckOutFiles()
        {
            Dictionary<string, string> selectedItems;
            if (FastReporterHaServices.CreateInstance().GetService<MainForm>().GetActiveForm() is EcBrowserWindow)
            {
                // While the browser is active, its selection dictionary is passed to the worker
                // directly.
                selectedItems = FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectedFiles;
            }
            else
            {
                selectedItems = new Dictionary<string, string>();
                foreach (ITestFile testFile in FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().SelectedFiles)
                {
                    // File-window files are keyed by bare file name. Two selected files with the
                    // same name in different folders make Add throw.
                    selectedItems.Add(Path.GetFileName(testFile.FileName), testFile.InstanceId);
                }
            }
            CheckOutFiles(selectedItems);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckOutSingle, false);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.Download, false);
        }

        private static void CheckOutFiles(Dictionary<string, string> fileList)
        {
            var authentication = new AuthenticationService();
            // An empty list returns before any login attempt.
            if (fileList.Count <= 0)
            {
                return;
            }
            string status = authentication.GetLoginStatus();
            ECInformation ec_info = ECInformation.GetInstance();
            //if not login, check Automatic login
            //If user selected remember credentials then instead of dialog login to EC
            if (!status.Equals("Logged In") && ec_info.LoginAutomatically && ec_info.RememberCredentials)
            {
                authentication.Login(ec_info.UserName, ec_info.Password, true, ec_info.WebUrl);
                status = authentication.GetLoginStatus();
            }

            if (status.Equals("Logged In"))
            {
                // A copy of the request is kept for instance-id lookups after the server call.
                var inputFile = new Dictionary<string, string>(fileList);
                List<string> listFiles =
                    CheckInCheckOutOperations.GetInstance().CheckOut(fileList,
                                                                     FastReporterHaServices.CreateInstance().GetService<MainForm>());
                if (listFiles.Count > 0)
                {
                    FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().RefreshEcBrowerW();
                }
                // GetFileLists turns the returned names into the entries compared with DataPool
                // keys. A null result skips the update loop and leaves filesToCreate empty.
                string[] selectedFiles = CheckInCheckOutOperations.GetInstance().GetFileLists(listFiles);
                var filesToCreate = new List<string>();

                
                if (selectedFiles != null)
                {
                    foreach (string file in selectedFiles)
                    {
                        // Files already open are updated in place: made writable, given an
                        // instance id and marked Checkout.
                        if (DataPool.OpenedFileList.ContainsKey(file))
                        {
                            string instanceId = string.Empty;
                            // The id is looked up by full path first, then by bare name, and stays
                            // empty if neither key is in the request. Example: a path ending in
                            // a.xml matches a request key a.xml on the second lookup.
                            if (inputFile.ContainsKey(file))
                            {
                                instanceId = inputFile[file];
                            }
                            else
                            {
                                string justFileName = Path.GetFileName(file);
                                if (inputFile.ContainsKey(justFileName))
                                {
                                    instanceId = inputFile[justFileName];
                                }
                            }
                            DataPool.OpenedFileList[file].IsReadOnly = false;
                            DataPool.OpenedFileList[file].InstanceId = instanceId;
                            DataPool.OpenedFileList[file].EcState = ServerState.Checkout;
                        }
                        else
                        {
                            // Files not yet open are gathered so they can be opened in one call.
                            filesToCreate.Add(file);
                        }
                    }
                }

                if (filesToCreate.Count > 0)
                {
                    FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().HandleFileOpen(filesToCreate.ToArray(), MeasurementDirection.Unknown);
                    // After opening, every entry in DataPool.OpenedFileList, not only the new
                    // ones, gets its instance id reassigned.
                    foreach (var item in DataPool.OpenedFileList)
                    {
                        var fileName = Path.GetFileName(item.Key);
                        var instanceId = string.Empty;
                        if (inputFile.ContainsKey(fileName))
                        {
                            instanceId = inputFile[fileName];
                        }
                        // A null or empty id from the request, as sent by the single-file calls,
                        // is fetched from the server by bare file name.
                        if (string.IsNullOrEmpty(instanceId))
                        {
                            instanceId = CheckInCheckOutOperations.GetInstance().GetInstanceId(fileName);
                        }
                        item.Value.InstanceId = instanceId;
                        // The files just checked out are marked so, for Check In and Discard Check Out to take them.
                        if (filesToCreate.Contains(item.Key))
                        {
                            item.Value.EcState = ServerState.Checkout;
                        }
                    }
                }
                else
                {
                // When nothing new was opened, the file window refreshes the information for its
                // selected files instead.
                FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().UpdateFileWindowInfo(FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().SelectedFiles);
                }
            }
            else
            {
                // Without a login nothing is checked out; the session is closed and the check-out
                // error message is shown.
                authentication.Logout();
                MessageBox.Show(Resources.ECCheckedOutError_Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        #endregion
        #region Downloads

        /// <summary>
        /// to download
        /// </summary>
        public void DownloadFiles()
        {
            // Downloads the browser selection, then disables the Download and CheckOutSingle
            // commands.
            DownLoadFiles(FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectedFiles);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.Download, false);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckOutSingle, false);
        }

        /// <summary>
        /// Fetches read-only copies through ViewReadOnly, opens them, and sets instance ids on the
        /// opened files whose bare name was requested. An empty list does nothing, not even a login
        /// check.
        /// </summary>
        private static void DownLoadFiles(Dictionary<string, string> fileList)
        {
            var authentication = new AuthenticationService();
            if (fileList.Count > 0)
            {
                string status = authentication.GetLoginStatus();
                ECInformation ec_info = ECInformation.GetInstance();
                //if not login, check Automatic login
                //If user selected remember credentials then instead of dialog login to EC
                if (!status.Equals("Logged In") && ec_info.LoginAutomatically && ec_info.RememberCredentials)
                {
                    authentication.Login(ec_info.UserName, ec_info.Password, true, ec_info.WebUrl);
                    status = authentication.GetLoginStatus();
                }

                if (status.Equals("Logged In"))
                {
                    var inputFile = new Dictionary<string, string>(fileList);
                    List<string> listFiles =
                        CheckInCheckOutOperations.GetInstance().ViewReadOnly(fileList,
                                                                             FastReporterHaServices.CreateInstance().GetService<MainForm>());
                    if (listFiles.Count > 0)
                    {
                        FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().RefreshEcBrowerW();
                    }
                    string[] selectedFiles = CheckInCheckOutOperations.GetInstance().GetFileLists(listFiles);
                    // No returned entries ends the method without opening anything.
                    if (selectedFiles == null || selectedFiles.Length <= 0)
                    {
                        return;
                    }
                    // All returned entries are opened in one call before the id pass below.
                    FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().HandleFileOpen(selectedFiles, MeasurementDirection.Unknown);

                    foreach (var item in DataPool.OpenedFileList)
                    {
                        // Entries are matched by bare file name against the request keys.
                        var fileName = Path.GetFileName(item.Key);
                        var instanceId = string.Empty;
                        // Opened files that were not part of this download keep their ids.
                        if (inputFile.ContainsKey(fileName))
                        {
                            instanceId = inputFile[fileName];
                        }
                        else
                        {
                            string justFileName = Path.GetFileName(fileName);
                            if (!inputFile.ContainsKey(justFileName))
                            {
                                continue;
                            }
                            instanceId = inputFile[justFileName];
                        }
                        // Ids copied here are the values the caller passed, which are null for
                        // DownloadSingleFile.
                        item.Value.InstanceId = instanceId;
                    }

                }
                else
                {
                    authentication.Logout();
                    MessageBox.Show(Resources.ECDownloadError_Message,
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
            }

        }
        #endregion
        #region Export Files
        /// <summary>
        /// Export files
        /// </summary>
        public void ExportFiles()
        {
            // Exports the browser window's current selection.
            ExportFiles(FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectedFiles);
        }

        private static void ExportFiles(Dictionary<string, string> fileList)
        {
            var authentication = new AuthenticationService();
            if (fileList.Count <= 0)
            {
                return;
            }
            string status = authentication.GetLoginStatus();
            ECInformation ec_info = ECInformation.GetInstance();
            //if not login, check Automatic login
            //If user selected remember credentials then instead of dialog login to EC
            if (!status.Equals("Logged In") && ec_info.LoginAutomatically && ec_info.RememberCredentials)
            {
                authentication.Login(ec_info.UserName, ec_info.Password, true, ec_info.WebUrl);
                status = authentication.GetLoginStatus();
            }

            if (status.Equals("Logged In"))
            {
                return;
            }
            // Without a login the session is closed and the same message used for a failed
            // download is shown.
            authentication.Logout();
            MessageBox.Show(Resources.ECDownloadError_Message,
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }
        #endregion
        #region upload File

        /// <summary>
        /// Uploads files to Server
        /// </summary>
        public void UploadFiles()
        {
            // Upload works only on the file window's selection and saves it before anything is
            // sent.
            var selectedFilesForCheckIn = FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>().SelectedFiles;
            FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().SaveSelectedFileForCheckIn(
                selectedFilesForCheckIn);
            //get fileList which are to be checked in
            var fileListCheckInAsked = new Dictionary<string, string>();
            // Only files without unsaved changes after the save are sent, once per FileName.
            // Keys.Contains here is the LINQ extension from System.Linq.
            foreach (ITestFile testFile in selectedFilesForCheckIn)
            {
                if (!fileListCheckInAsked.Keys.Contains(testFile.FileName) && !testFile.IsModified)
                {
                    fileListCheckInAsked.Add(testFile.FileName,
                                             testFile.InstanceId);
                }
            }

            var authentication = new AuthenticationService();
            string status = authentication.GetLoginStatus();
            ECInformation ec_info = ECInformation.GetInstance();
            //if not login, check Automatic login
            //If user selected remember credentials then instead of dialog login to EC
            if (!status.Equals("Logged In") && ec_info.LoginAutomatically && ec_info.RememberCredentials)
            {
                // Same single automatic-login attempt as in the other operations.
                authentication.Login(ec_info.UserName, ec_info.Password, true, ec_info.WebUrl);
                status = authentication.GetLoginStatus();
            }

            if (status.Equals("Logged In"))
            {
                List<string> checkInSuccessList;
                // UploadFile returns entries to open afterwards and, through the out parameter,
                // the names that were uploaded successfully.
                List<string> listFiles =
                    CheckInCheckOutOperations.GetInstance().UploadFile(fileListCheckInAsked,
                                                                       FastReporterHaServices.CreateInstance().GetService<MainForm>(), out checkInSuccessList);
                var filesForDeletion = new List<ITestFile>();
                // Each selected file whose name was uploaded is collected once. The Contains check
                // stops the same object from being added twice.
                foreach (ITestFile testFile in selectedFilesForCheckIn)
                {
                    if (checkInSuccessList.Contains(testFile.FileName))
                    {
                        if (!filesForDeletion.Contains(testFile))
                        {
                            filesForDeletion.Add(testFile);
                        }
                    }
                }
                //check and delete whether all file uploaded is successdull or not
                if (checkInSuccessList.Count > 0 && filesForDeletion.Count > 0)
                {
					// Uploaded files are removed from the file manager only when at least one
					// upload succeeded and matched a selected file.
					FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().
                      RemoveSelectedFilesAfterCheckIn(filesForDeletion);
                }
                // A null or empty return list skips reopening.
                if (listFiles != null && listFiles.Count > 0)
                {
                    FastReporterHaServices.CreateInstance().GetService<FileOperations.FileManager>().HandleFileOpen(listFiles.ToArray(), MeasurementDirection.Unknown);
                }
            }
            else
            {
                // Without a login nothing is uploaded; the session is closed and the upload error
                // message is shown.
                authentication.Logout();
                MessageBox.Show(Resources.ECUploadError_Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }
        #endregion
        #region ECAdvanced Operation
        /// <summary>
        /// eC the advanced operation.
        /// </summary>
        /// <param name="value">The value.</param>
        public void ECAdvancedOperation(ECOperationsFormat value)
        {
            // Each enum value maps to exactly one browser-window call. The checks are independent
            // ifs, so a value not listed here does nothing.
            if (value == ECOperationsFormat.LoadFirstPage)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().GoToStartPage();
            }
            if (value == ECOperationsFormat.LoadLastPage)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().GoToEndPage();
            }
            if (value == ECOperationsFormat.LoadNextPage)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().GoToNextPage();
            }
            if (value == ECOperationsFormat.LoadPreviousPage)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().GoToPreviousPage();
            }
            if (value == ECOperationsFormat.RefreshData)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().RefreshEcBrowserPage();
            }
            if (value == ECOperationsFormat.SelectAll)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectAll();
            }
            if (value == ECOperationsFormat.SelectNone)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectNone();
            }
            if (value == ECOperationsFormat.InvertSelection)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().InvertSelection();
            }
            if (value == ECOperationsFormat.Select)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().SelectRow();
            }
            if (value == ECOperationsFormat.CheckInSingle)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().CheckInSingleFile();
            }
            if (value == ECOperationsFormat.CheckOutSingle)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().CheckOutSingleFile();
            }
            if (value == ECOperationsFormat.DownloadSingle)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().DownloadSingleFile();
            }
            if (value == ECOperationsFormat.DiscardCheckOutSingle)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().DiscardCheckOutSingleFile();
            }
            if (value == ECOperationsFormat.ExportSingle)
            {
                FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().ExportSingleFile();
            }
        }

        #endregion
        
        #region Single File Operations

        /// <summary>
        /// Checks in one opened file, named relative to the check-out directory, with saving
        /// enabled. It falls back to discarding that file's check-out when check-in returns false.
        /// A name that is not open yields an empty list, which counts as success.
        /// </summary>
        public bool CheckInSingleFile(string fileName)
        {
            var selectedFilesForCheckIn = GetTestFiles(fileName);
            var fileCheckedIn = CheckInFiles(true, selectedFilesForCheckIn);
            if (!fileCheckedIn)
            {
                fileCheckedIn = DiscardCheckOutSingleFile(fileName);
            }

            return fileCheckedIn;
        }
        /// <summary>
        /// Returns false when the named file is not open or not checked out, because the list
        /// reaching DiscardCheckOut is then empty.
        /// </summary>
        public bool DiscardCheckOutSingleFile(string fileName)
        {
            var selectedFilesForCheckIn = GetTestFiles(fileName);
            return DiscardCheckOut(selectedFilesForCheckIn, null);
        }
        public void CheckOutSingleFile(string fileName)
        {
            // The id is sent as null. On the path that opens new files, an empty id is then
            // fetched from the server by name.
            CheckOutFiles(new Dictionary<string, string> { { fileName, null } });
        }
        public void DownloadSingleFile(string fileName)
        {
            // Same null-id request for a download. The value is copied onto the matching opened
            // file after the download.
            DownLoadFiles(new Dictionary<string, string> { { fileName, null } });
        }
        public void ExportSingleFile(string fileName)
        {
            // Export of one name, with the same null instance id.
            ExportFiles(new Dictionary<string, string> { { fileName, null } });
        }

        #endregion

        #region GeneralInfo Operatios
        /// <summary>
        /// To Get ReadOnly CheckOut List
        /// </summary>
        public void GetReadOnlyCheckOutList()
        {
            // Copies the browser's read-only and checked-out lists into the shared project
            // properties, from which DownLoadECProjectFiles and CheckOutECProjectFiles read them.
            var readOnlyFileList = FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().GetReadOnlyFilesList;
            generalProjectProperties.ReadOnlyFilesList = readOnlyFileList;
            var checkOutFileList = FastReporterHaServices.CreateInstance().GetService<EcBrowserWindow>().GetCheckOutFilesList;
            generalProjectProperties.CheckOutFilesList = checkOutFileList;
        }

        /// <summary>
        /// To Download EC Project Files
        /// </summary>
        public void DownLoadECProjectFiles()
        {
            // Uses whatever list the project properties hold, as last set by
            // GetReadOnlyCheckOutList or any other writer, rather than the current browser
            // selection.
            DownLoadFiles(generalProjectProperties.ReadOnlyFilesList);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.Download, false);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckOutSingle, false);
        }

        /// <summary>
        /// To CheckOut EC Project Files
        /// </summary>
        public void CheckOutECProjectFiles()
        {
            // Checks out the list held in the project properties. An empty list returns early
            // inside the worker, but both commands are still disabled.
            CheckOutFiles(generalProjectProperties.CheckOutFilesList);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckOutSingle, false);
            FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.Download, false);
        }

        #endregion
    }
}
