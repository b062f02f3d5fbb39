/*
 * Downloads a TestFlow job's executed test results into local files and uploads edited results and
 * general properties back to the job, each behind a modal JobFileLoading progress dialog. On both
 * paths the dialog's Shown handler connects a job manager for the job id and blocks until the job
 * is loaded, DoWork does the transfer, and RunWorkerCompleted closes the dialog and records
 * success. Job-manager events and the per-batch transfer callbacks write shared fields that the
 * worker reads once the transfer call returns. Wait handles connect the worker to those events and
 * to a retry dialog that runs on the UI thread. Outcomes go into loadTestFlowFileResult,
 * DownloadSucceeded and UploadSucceeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using FastReporter.BL.Enums;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ComputeFramework.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.TestFlow.JobManager.Client;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using EventArgs = System.EventArgs;
using Ralsanex.FastReporter.HostApplication.Classes;

namespace Ralsanex.FastReporter.HostApplication.TestFlowJobControl
{
    internal sealed class TestFlowJobHandler
    {
        /// <summary>
        /// Set by the job manager's complete, exception and job-deleted events; ConnectJm blocks on
        /// it while the job is not yet loaded. AutoReset releases one waiter per Set.
        /// </summary>
        private readonly EventWaitHandle mEventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Set from the form-closed handler when the dialog closes during a download.
        /// </summary>
        private readonly EventWaitHandle mDownloadEventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Set from the form-closed handler when the dialog closes during an upload.
        /// </summary>
        private readonly EventWaitHandle mUploadEventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Blocks the upload worker until DisplayFailedTest, run on the UI thread, has recorded the
        /// user's retry choice in failRetry.
        /// </summary>
        private readonly EventWaitHandle mTestFailWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Runs every 60 seconds during a download to check internet connectivity; the first
        /// download callback stops it, and a later DoWork restarts it.
        /// </summary>
        private System.Timers.Timer downloadTimer;
        private readonly FastReporterHaServices fastReporterHaServices;
        private IJobManager mJobManager;
        private readonly string user = Settings.Default.TFUI;
        private TestFlowJob testFlowJob;
        private JobFileLoading tFsJobFileLoading;
        private JobFileLoading tfDownloadProgress;
        private JobFileLoading tfUploadProgress;
        private IEnumerable<ITest> tests;
        private string fileName = string.Empty;

        /// <summary>
        /// Downloaded result files keyed by result-file id; filled by DownloadTests and returned,
        /// sorted, by OpenJobs.
        /// </summary>
        private Dictionary<Guid, JobFileData> fileToAdds;

        private readonly List<TestFlowGeneralProperty> generalProperties;
        /// <summary>
        /// Null until DownloadTests finds a failure or a missing callback entry; cleared to null at
        /// the start of each DownloadTests call.
        /// </summary>
        private List<ITest> failedToDownloadTests;
        /// <summary>
        /// Reset to null at the start of each UploadTests call and filled with tests that got no
        /// callback entry or reported IsFileUploaded false.
        /// </summary>
        private List<ITestInfo> failedToUploadTestInfoList;
        /// <summary>
        /// Holds only the latest bulk download callback's list, since each callback replaces it
        /// rather than appending.
        /// </summary>
        private List<FileDownloadEventArgs> jobFileDownloadEventArgs;
        private List<FileUploadEventArgs> jobFileUploadEventArgs;
        private Guid testJobFileGuidForUpload;
        private Guid jobUniqueId;
        private string testResultsPath;
        private string jobFilePath;
        private readonly string defaultPath;
        /// <summary>
        /// Decides which wait handle the form-closed handler sets and whether job-deleted and
        /// exception events act on the upload path.
        /// </summary>
        private bool isUploadProcess;
        private bool isOkToAll;
        private bool multipleSelection;
        private bool isDeleted;
        private int totalFiles;
        /// <summary>
        /// Holds the user's retry answer; true repeats the upload of failed tests, false stops it.
        /// </summary>
        private bool failRetry = true;
        private LoadJobFileResult loadTestFlowFileResult;
        private bool shouldRemoveAndReload;
        /// <summary>
        /// Failure info from an earlier call; when set, only its failed tests are downloaded and
        /// its already-downloaded files are merged back in.
        /// </summary>
        private DownloadFailedJobInfo retryDownloadTests;

        private bool DownloadSucceeded { get; set; }

        private bool UploadSucceeded { get; set; }

        public TestFlowJobHandler()
        {
            isOkToAll = false;
            fileToAdds = new Dictionary<Guid, JobFileData>();
            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            generalProperties = new List<TestFlowGeneralProperty>();
            defaultPath = TestFlowUtility.GetJobDownloadPath();
            isUploadProcess = false;
        }

        internal (Dictionary<Guid, JobFileData>, LoadJobFileResult, DownloadFailedJobInfo) OpenJobs(string jobFile, out Guid jobId, out bool downloadSuccess, out List<TestFlowGeneralProperty> testFlowGeneralProperties, bool isMultipleSelection, bool shouldRemoveAndReload, DownloadFailedJobInfo retryTests)
        {
            // Created per call and disposed in the finally block; its Elapsed handler runs on a
            // thread-pool thread, so it marshals to the dialog with BeginInvoke.
            downloadTimer = new System.Timers.Timer(60000);
            downloadTimer.Elapsed += DownloadTimer_Elapsed;
            downloadTimer.Start();

            mJobManager = null;
            TestFlowUtility.JobManagerInProgress = true;
            TestFlowUtility.JobMangerDownloadingFile = Path.GetFileName(jobFile);
            jobFilePath = jobFile;
            DownloadFailedJobInfo result = null;
            try
            {
                fileName = Path.GetFileName(jobFile);
                this.shouldRemoveAndReload = shouldRemoveAndReload;
                retryDownloadTests = retryTests;
                tFsJobFileLoading = new JobFileLoading(Resources.TestFlow_Downloading_Text, string.Format(Resources.Message_TestFlowCancelDownload, fileName), isMultipleSelection, ProgressBarStyle.Continuous);
                tFsJobFileLoading.DoWork += TFSJobFileDownLoading_DoWork;
                tFsJobFileLoading.RunWorkerCompleted += TFSJobFileDownLoading_RunWorkerCompleted;
                tFsJobFileLoading.ShownEvent += TFSJobFileLoading_ShownEvent;
                tFsJobFileLoading.FormClosedEvent += TFSJobFileLoading_FormClosedEvent;
                // ShowDialog blocks until the dialog closes; in between, the Shown event validates
                // the file and connects, and the dialog's worker runs
                // TFSJobFileDownLoading_DoWork.
                tFsJobFileLoading.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                // Null when nothing failed; otherwise the caller can pass it back as retryTests to
                // download only the failures.
                result = GetDownloadFailedJobInfo();
            }

            catch
            {
                loadTestFlowFileResult = LoadJobFileResult.ErrorOpeningJob;
            }
            finally
            {
                downloadTimer.Stop();
                downloadTimer.Dispose();
                // jobUniqueId stays empty when the connection never produced a job, so only a
                // loaded job is released by id; the general Release follows in every case.
                if (!jobUniqueId.Equals(Guid.Empty))
                {
                    Ralsanex.TestFlow.JobManager.Client.JobManager.Release(jobUniqueId);
                }

                Ralsanex.TestFlow.JobManager.Client.JobManager.Release();
                // Cancelling all jobs overrides whatever result the worker recorded.
                if (tFsJobFileLoading.CancelAll)
                {
                    loadTestFlowFileResult = LoadJobFileResult.CancelDownloadingAllJobs;
                }
            }

            jobId = jobUniqueId;
            testFlowGeneralProperties = new List<TestFlowGeneralProperty>(generalProperties);
            // A partial failure returns the files that did download, unsorted, together with the
            // failure info, so a retry can merge them.
            if (loadTestFlowFileResult == LoadJobFileResult.FailedToDownloadSomeTests)
            {
                downloadSuccess = false;
                return (fileToAdds, loadTestFlowFileResult, result);
            }
            // When the dialog reports DontOpenFile, the downloaded entries are dropped and no
            // failure info is returned.
            if (tFsJobFileLoading.DontOpenFile)
            {
                downloadSuccess = false;
                fileToAdds.Clear();
                return (fileToAdds, loadTestFlowFileResult, null);
            }
            downloadSuccess = DownloadSucceeded;
            if (fileToAdds != null)
            {
                // Rebuilds the dictionary after ordering entries by TestIdentifierName with
                // TestIdentifierComparer, so callers enumerate files in that order.
                fileToAdds = fileToAdds.OrderBy(x => x.Value.TestIdentifierName, new TestIdentifierComparer()).ToDictionary(x => x.Key, x => x.Value);
            }
            return (fileToAdds, loadTestFlowFileResult, null);
        }

        private DownloadFailedJobInfo GetDownloadFailedJobInfo()
        {
            if (failedToDownloadTests == null)
            {
                return null;
            }
            // Each failed test is paired with its aggregated identifier, or an empty string if the
            // job has no matching identifier.
            var failedTests = failedToDownloadTests.Select((test) =>
            {
                return new FailedTestInfo() { Identifier = GetIdentifierForTest(test), Test = test };
            }).ToList();
            return new DownloadFailedJobInfo()
            {
                DownloadedFileData = fileToAdds,
                FailedTests = failedTests
            };
        }

        /// <summary>
        /// The same handler serves both dialogs; isUploadProcess picks which wait handle to signal.
        /// </summary>
        private void TFSJobFileLoading_FormClosedEvent(object sender, FormClosedEventArgs e)
        {
            if (isUploadProcess)
            {
                mUploadEventWaitHandle?.Set();
            }
            else
            {
                mDownloadEventWaitHandle?.Set();
            }
        }

        /// <summary>
        /// Validation and connection run here on the UI thread before the worker starts; abort is
        /// enabled only after they return without an exception.
        /// </summary>
        private void TFSJobFileLoading_ShownEvent(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                (sender as JobFileLoading)?.Refresh();
                ReadAndValidateJobFile();
                tFsJobFileLoading.EnableAbort(true);
            }
            catch
            {
                loadTestFlowFileResult = LoadJobFileResult.ErrorOpeningJob;
                tFsJobFileLoading.Close();
                Ralsanex.TestFlow.JobManager.Client.JobManager.Release();
            }
        }

        /// <summary>
        /// Returns the first opened file that is a BaseJobFile with the same JobId, or null when
        /// none matches or nothing is open.
        /// </summary>
        private ITestFile VerifyJobIsOpen(Guid jobId)
        {
            var openTf2SFilesList = fastReporterHaServices.GetService<FilesWindow>().OpenedFileList;

            if (openTf2SFilesList.Count > 0)
            {
                return openTf2SFilesList.FirstOrDefault(testFile =>
                {
                    if (testFile is BaseJobFile baseJobFile)
                    {
                        return baseJobFile.JobId.Equals(jobId);
                    }

                    return false;
                });
            }

            return null;
        }

        /// <summary>
        /// Checks run in order: parse the JSON, match the account to the last used account, check
        /// for an already open copy, then connect. Each failure sets a result and DoOperation to
        /// false so the worker does no download.
        /// </summary>
        private void ReadAndValidateJobFile()
        {
            if (string.IsNullOrWhiteSpace(jobFilePath))
            {
                loadTestFlowFileResult = LoadJobFileResult.JobCorrupted;
            }

            string fileContent = File.ReadAllText(jobFilePath);
            fileName = Path.GetFileName(jobFilePath);

            try
            {
                // A body that parses to null, such as the literal null, is handled by the next
                // check instead of the catch.
                testFlowJob = JsonConvert.DeserializeObject<TestFlowJob>(fileContent);
            }
            catch
            {
                loadTestFlowFileResult = LoadJobFileResult.JobCorrupted;
                tFsJobFileLoading.DoOperation = false;
                return;
            }

            if (testFlowJob == null)
            {
                loadTestFlowFileResult = LoadJobFileResult.JobCorrupted;
                tFsJobFileLoading.DoOperation = false;
                return;
            }

            if (!testFlowJob.AccountName.Equals(Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.TestFlow_LastAccountUsed))
            {
                loadTestFlowFileResult = LoadJobFileResult.TestFlowAccountAccessDenied;
                tFsJobFileLoading.DoOperation = false;
                return;
            }

            // new Guid throws FormatException for a malformed JobId; this call is outside the try
            // below, so that exception reaches the Shown handler's catch as ErrorOpeningJob.
            ITestFile testJobFile = VerifyJobIsOpen(new Guid(testFlowJob.JobId));
            // An already open job is rejected unless the caller asked to remove and reload it, in
            // which case the open copy is removed first.
            if (!shouldRemoveAndReload && testJobFile != null)
            {
                loadTestFlowFileResult = LoadJobFileResult.JobAlreadyOpen;
                tFsJobFileLoading.DoOperation = false;
                return;
            }
            else if (testJobFile != null)
            {
                RemoveExistingJobFile(testJobFile);
            }

            try
            {
                // May block until the job manager raises complete, exception or deleted; only a
                // loaded Job supplies jobUniqueId.
                ConnectJm(new Guid(testFlowJob.JobId));
                if (mJobManager.Job != null)
                {
                    jobUniqueId = mJobManager.Job.ObjectUniqueIdentifier;
                }
            }
            catch (FormatException)
            {
                loadTestFlowFileResult = LoadJobFileResult.JobCorrupted;
                tFsJobFileLoading.DoOperation = false;
            }
            catch (JobMangerInUseException)
            {
                loadTestFlowFileResult = LoadJobFileResult.DownloadAlreadyInProgress;
                tFsJobFileLoading.DoOperation = false;
            }
            catch (SQLiteException)
            {
                loadTestFlowFileResult = LoadJobFileResult.TestFlowAccountAccessDenied;
                tFsJobFileLoading.DoOperation = false;
            }
            catch (NullReferenceException)
            {
                if (TestFlowUtility.ServerDownFlag)
                {
                    loadTestFlowFileResult = LoadJobFileResult.TestFlowServerDown;
                    tFsJobFileLoading.DoOperation = false;
                    tFsJobFileLoading.Close();
                    return;
                }

                if (TestFlowConnectionUtility.CheckIfTestFlowServerIsAvailable(true, Settings.Default.TestFlow_IsLogIn))
                {
                    loadTestFlowFileResult = LoadJobFileResult.TestFlowAccountAccessDenied;
                }
                tFsJobFileLoading.DoOperation = false;
                Ralsanex.TestFlow.JobManager.Client.JobManager.Release(new System.Guid(testFlowJob.JobId));
            }
            catch
            {
                loadTestFlowFileResult = LoadJobFileResult.ErrorOpeningJob;
                tFsJobFileLoading.DoOperation = false;
            }
        }

        /// <summary>
        /// The modified flag is cleared and the selection is replaced with only this file, then the
        /// file manager removes the selected files.
        /// </summary>
        private void RemoveExistingJobFile(ITestFile testJobFile)
        {
            testJobFile.IsModified = false;
            var selectedFiles = new List<ITestFile> { testJobFile };

            fastReporterHaServices.GetService<FilesWindow>().SelectedFiles.Clear();
            fastReporterHaServices.GetService<FilesWindow>().SelectedFiles = selectedFiles;

            FileManager fileManager = fastReporterHaServices.GetService<FileManager>();
            fileManager.RemoveSelectedFilesFromRepository(false);
        }

        /// <summary>
        /// During an upload, a deleted job stops the operation, lets the Shown handler show the
        /// deleted-job error, and releases a ConnectJm wait.
        /// </summary>
        private void JobManager_JobDeleted(object sender, EventArgs<bool> e)
        {
            if (isUploadProcess)
            {
                tFsJobFileLoading.DoOperation = false;
                isDeleted = true;
                mEventWaitHandle.Set();
            }
        }

        /// <summary>
        /// Nothing is shown once the user picked OK to all. With several files selected a dialog
        /// with OK and OK to all is offered and the choice is kept in isOkToAll; a single file gets
        /// a plain message box.
        /// </summary>
        private void ShowError()
        {
            if (!isOkToAll)
            {
                string message = string.Format(Resources.Message_ErrorUploadDeletedJob, tFsJobFileLoading.TestFile.FileName);

                if (multipleSelection)
                {
                    if (!isOkToAll)
                    {
                        var messageBox = new MessageDialog(SystemIcons.Information, Application.ProductName, message,
                            Resources.OK, Resources.OK, Resources.OKtoAll);
                        messageBox.ShowDialog(fastReporterHaServices.GetService<MainForm>());
                        isOkToAll = messageBox.SelectedButtonText.Equals(Resources.OKtoAll);
                    }
                }
                else
                {
                    MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm,
                        message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void JobManager_JobEntityDeleted(object sender, EventArgs<List<ISynchroObject>> e)
        {
        }

        /// <summary>
        /// A cancelled download deletes the job's TestResults folder and reports failure; otherwise
        /// the download counts as succeeded, even when some tests failed.
        /// </summary>
        private void TFSJobFileDownLoading_RunWorkerCompleted(JobFileLoading sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                sender.Close();
                DownloadSucceeded = true;
            }
            else
            {
                sender.Close();
                CleanJobs(testResultsPath);
                DownloadSucceeded = false;
            }
        }

        /// <summary>
        /// Deletes the folder and everything under it; a path that does not exist, including a null
        /// one, is skipped.
        /// </summary>
        private void CleanJobs(string path)
        {
            if (Directory.Exists(path))
            {
                var directoryInfo = new DirectoryInfo(path);
                directoryInfo.Delete(true);
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke while the upload worker waits on
        /// mTestFailWaitHandle; Retry refreshes the access token when CommonMethods.RefreshToken
        /// returns true, then the handle is set.
        /// </summary>
        private void DisplayFailedTest(string title, string[] failedTestNames)
        {
            Form failedTestsWindow = new RetryJob(title, failedTestNames);
            failedTestsWindow.TopMost = true;
            if (failedTestsWindow.ShowDialog() == DialogResult.Retry)
            {
                failRetry = true;
                if (CommonMethods.RefreshToken())
                {
                    mJobManager.RefreshAccessToken(Settings.Default.TestFlow_SessionId, Settings.Default.TestFlow_AccessToken);
                }
            }
            else
            {
                failRetry = false;
            }
            mTestFailWaitHandle.Set();
        }

        /// <summary>
        /// Runs on the dialog's worker after the Shown handler connected; a missing job ends it
        /// without downloading. Any exception becomes ErrorOpeningJob.
        /// </summary>
        private void TFSJobFileDownLoading_DoWork(JobFileLoading sender, DoWorkEventArgs e)
        {
            try
            {
                if (!downloadTimer.Enabled)
                {
                    downloadTimer.Start();
                }

                if (mJobManager?.Job == null)
                {
                    return;
                }

                // With no identifiers in the job file every executed test is taken; otherwise only
                // tests whose identifier is listed. In both cases a test needs results, a verdict
                // other than NotDone and a non-empty aggregated identifier.
                if (testFlowJob.TestIdentifiers == null || testFlowJob.TestIdentifiers.Count == 0)
                {
                    tests = mJobManager.Job.Tests.Where(x => !x.Verdict.Equals(TestVerdict.NotDone) && x.Results.Any() && !string.IsNullOrEmpty(GetIdentifierForTest(x)));
                    fastReporterHaServices.GetService<MainForm>().IsAllTestDownloaded = true;
                }
                else
                {
                    tests = mJobManager.Job.Tests.Where(x => testFlowJob.TestIdentifiers.Contains(x.TestIdentifier) && x.Results.Any() && !x.Verdict.Equals(TestVerdict.NotDone) && !string.IsNullOrEmpty(GetIdentifierForTest(x)));
                    fastReporterHaServices.GetService<MainForm>().IsAllTestDownloaded = false;
                }

                var testsForDownload = tests.ToList();
                if (testsForDownload.Any())
                {
                    try
                    {
                        tfDownloadProgress = sender;
                        // A retry downloads only the earlier failed tests; the earlier successful
                        // files are then copied in, replacing entries with the same key.
                        var testsToDownload = retryDownloadTests != null ? retryDownloadTests.FailedTests.Select(ft => ft.Test).ToList() : new List<ITest>(testsForDownload.ToList());
                        DownloadTests(testsToDownload);
                        if (retryDownloadTests != null)
                        {
                            foreach (var key in retryDownloadTests.DownloadedFileData.Keys)
                            {
                                fileToAdds[key] = retryDownloadTests.DownloadedFileData[key];
                            }
                        }
                    }
                    catch (ObjectDisposedException disposedException)
                    {
                        // The disposed exception is handed to the completion handler and the local
                        // job file folder is removed.
                        e.Result = disposedException;
                        CommonMethods.RemoveJobFile(Path.Combine(defaultPath, user, Settings.Default.TestFlow_LastAccountUsed, testFlowJob.JobId));
                    }
                }
                else
                {
                    // When no test qualifies nothing is downloaded and fileToAdds stays empty, so
                    // the properties block below is skipped.
                    loadTestFlowFileResult = LoadJobFileResult.JobContainsNoExecutedTests;
                }
                if (fastReporterHaServices.GetService<MainForm>().IsAllTestDownloaded)
                {
                    // The flag is cleared only when the failure list exists but is empty; a null
                    // list or one with entries leaves it set.
                    if (failedToDownloadTests != null && failedToDownloadTests.Count == 0)
                    {
                        fastReporterHaServices.GetService<MainForm>().IsAllTestDownloaded = false;
                    }
                }

                // Author and general properties are recorded only when at least one file
                // downloaded.
                if (fileToAdds.Count > 0)
                {
                    if (mJobManager.Job != null)
                    {
                        fastReporterHaServices.GetService<MainForm>().AddJobAuthorDetail(new System.Guid(testFlowJob.JobId),
                            mJobManager.Job.Author.UserId);
                    }

                    if (mJobManager.Job?.GeneralProperties != null)
                    {
                        foreach (var generalProperty in mJobManager.Job.GeneralProperties.OrderBy(p => p.Order))
                        {
                            string operatorName = string.Empty;

                            // For the "Operator A" property an empty value is replaced by the name
                            // of the assignee whose Operator matches the property's id; otherwise
                            // the stored value is used as is.
                            if (generalProperty.DisplayName == "Operator A")
                            {
                                var assignee = mJobManager.Job.Assignees.FirstOrDefault(a => a.Operator == generalProperty.ObjectUniqueIdentifier);
                                if (assignee != null)
                                {
                                    operatorName = assignee.GetOperatorName();
                                }
                            }

                            generalProperties.Add(new TestFlowGeneralProperty
                            {
                                DisplayName = generalProperty.DisplayName,
                                UniqueIdentifier = generalProperty.ObjectUniqueIdentifier,
                                DisplayValue = generalProperty.DisplayName == "Operator A" ? string.IsNullOrEmpty(generalProperty.Value) ? operatorName : generalProperty.Value : generalProperty.Value,
                                IsModified = false,
                                IsCustom = generalProperty.Category == GeneralPropertyCategory.Custom,
                                IsVisible = generalProperty.Visible
                            });
                        }
                    }
                }
            }
            catch
            {
                loadTestFlowFileResult = LoadJobFileResult.ErrorOpeningJob;
            }
        }

        /// <summary>
        /// Method to determine Internet Connectivity through downloadTimer.
        /// </summary>
        private void DownloadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Utilities.IsInternetConnectionAvailable())
            {
                return;
            }

            var displayMessageForInternetConnectivity = new DisplayInternetConnectivityMessage(DisplayMessageForInternetConnectivity);
            tFsJobFileLoading.BeginInvoke(displayMessageForInternetConnectivity);
            tFsJobFileLoading.DoOperation = false;
        }

        /// <summary>
        /// Starts a bulk download and then reads the last callback's list of per-test results.
        /// Successful files become JobFileData entries under TestResults; failures, and tests that
        /// had no callback entry, go to failedToDownloadTests.
        /// </summary>
        private void DownloadTests(List<ITest> listOfTests)
        {
            if (mJobManager.JobOperations == null)
            {
                return;
            }

            // totalFiles also drives the progress percentage in the callback.
            totalFiles = listOfTests.Count;
            failedToDownloadTests = null;
            testResultsPath = Path.Combine(defaultPath, user, Settings.Default.TestFlow_LastAccountUsed, testFlowJob.JobId, "TestResults");
            jobFileDownloadEventArgs = null;
            tfDownloadProgress.SetProgressBarValue(0, $"0/{totalFiles}");
            mJobManager.JobOperations.DownloadTests(listOfTests, TestOperations_OnResultFileDownloadComplete);

            if (jobFileDownloadEventArgs != null && jobFileDownloadEventArgs.Count > 0)
            {
                foreach (var fileDownloadEventArgs in jobFileDownloadEventArgs)
                {
                    // May be null when the callback reports a test id not in the list; a failed
                    // entry then adds null, and a successful one keeps its ids but no test
                    // details.
                    var test = listOfTests.FirstOrDefault(x => x.ObjectUniqueIdentifier.Equals(fileDownloadEventArgs.TestId));

                    if (!fileDownloadEventArgs.IsFileDownloaded)
                    {
                        if (failedToDownloadTests == null)
                        {
                            failedToDownloadTests = new List<ITest>();
                        }

                        failedToDownloadTests.Add(test);
                    }
                    else
                    {
                        var jobFileData = new JobFileData
                        {
                            JobId = jobUniqueId,
                            TestId = fileDownloadEventArgs.TestId,
                            ResultId = fileDownloadEventArgs.File.ObjectUniqueIdentifier,
                            FilePath = Path.Combine(testResultsPath, fileDownloadEventArgs.File.FileName)
                        };

                        if (test != null)
                        {
                            jobFileData.TestIdentifierId = test.TestIdentifier;
                            jobFileData.Verdict = GetVerdict(test.Verdict);
                            jobFileData.TestComments = test.Comment?.Comment ?? string.Empty;
                            jobFileData.PredefinedTestComments = test.Comment?.PredefinedComment ?? string.Empty;
                            // The aggregated identifier is passed through ValidateFileName and
                            // later used to sort the returned files.
                            jobFileData.TestIdentifierName = GetIdentifierForTest(test).ValidateFileName();
                        }

                        // The first job comment, if any, is copied onto every file entry.
                        jobFileData.JobComment = mJobManager.Job.Comments.FirstOrDefault()?.Comment ?? string.Empty;
                        jobFileData.PredefinedJobComment = mJobManager.Job.Comments.FirstOrDefault()?.PredefinedComment ?? string.Empty;

                        // Add throws on a repeated result-file id; the worker's catch would then
                        // report ErrorOpeningJob.
                        fileToAdds.Add(fileDownloadEventArgs.File.ObjectUniqueIdentifier, jobFileData);
                    }
                }
            }

            // Example: 5 tests with callbacks for 3 leaves 2 tests with no entry, and both are
            // added as failed.
            if (jobFileDownloadEventArgs == null || jobFileDownloadEventArgs.Count != totalFiles)
            {
                if (failedToDownloadTests == null)
                {
                    failedToDownloadTests = new List<ITest>();
                }

                // When no callback arrived at all, jobFileDownloadEventArgs stays null and every
                // test is recorded as failed.
                failedToDownloadTests.AddRange(listOfTests.Where(test => jobFileDownloadEventArgs?.Exists(x => x.TestId.Equals(test.ObjectUniqueIdentifier)) != true));
            }

            // Any failure, including a missing callback entry, marks the load as
            // FailedToDownloadSomeTests, which makes OpenJobs return failure info.
            if (failedToDownloadTests?.Count > 0)
            {
                loadTestFlowFileResult = LoadJobFileResult.FailedToDownloadSomeTests;
            }
        }

        /// <summary>
        /// Finds the test by its own id, then its identifier by the test's TestIdentifier; returns
        /// an empty string when either is missing, the job is not loaded, or a lookup throws.
        /// </summary>
        private string GetIdentifierForTestByTestId(Guid testId)
        {
            string identifierForTest = string.Empty;
            try
            {
                if (mJobManager.Job != null)
                {
                    var test = mJobManager.Job.Tests.FirstOrDefault(x => x.ObjectUniqueIdentifier.Equals(testId));
                    if (test != null)
                    {
                        var testIdentifier = mJobManager.Job.TestIdentifiers.FirstOrDefault(x => x.ObjectUniqueIdentifier.Equals(test.TestIdentifier));
                        if (testIdentifier != null)
                        {
                            identifierForTest = testIdentifier.AggregatedIdentifier;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return identifierForTest;
        }

        /// <summary>
        /// Same lookup as GetIdentifierForTestByTestId but starting from the test object; a null
        /// test gives an empty string.
        /// </summary>
        private string GetIdentifierForTest(ITest test)
        {
            string identifierForTest = string.Empty;

            try
            {
                if (test != null)
                {
                    Guid testIdentifierId = test.TestIdentifier;

                    if (mJobManager.Job != null)
                    {
                        var testIdentifier =
                            mJobManager.Job.TestIdentifiers.FirstOrDefault(
                                x => x.ObjectUniqueIdentifier.Equals(testIdentifierId));
                        if (testIdentifier != null)
                        {
                            identifierForTest = testIdentifier.AggregatedIdentifier;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return identifierForTest;
        }

        /// <summary>
        /// Runs on the dialog's thread; turning off the closing message closes the dialog without
        /// the usual closing prompt, and the result becomes InternetNotAvailable.
        /// </summary>
        private void DisplayMessageForInternetConnectivity()
        {
            loadTestFlowFileResult = LoadJobFileResult.InternetNotAvailable;
            TestFlowUtility.JobManagerInProgress = false;
            downloadTimer.Stop();
            tfDownloadProgress.ShowClosingMessage = false;
            tfDownloadProgress.Close();
        }

        /// <summary>
        /// A Kafka-down error sets ServerDownFlag for the connect error handling. On upload only a
        /// persistency error other than a network one releases the waiter; on download every
        /// exception does.
        /// </summary>
        private void JobManager_OnException(object sender, ExceptionEventArgs<Exception> e)
        {
            if ((e.InnerException as ServerPersistencyException)?.ErrorCode == ServerPersistencyErrorCode.KafkaDown)
            {
                TestFlowUtility.ServerDownFlag = true;
            }

            if (isUploadProcess)
            {
                if (e.InnerException is ServerPersistencyException persistencyException)
                {
                    if (!persistencyException.ErrorCode.Equals(ServerPersistencyErrorCode.NetworkException))
                    {
                        mEventWaitHandle.Set();
                    }
                }
            }
            else
            {
                mEventWaitHandle.Set();
            }
        }

        private void JobManager_OnJobComplete(object sender, JobDownloadCompletedEventArgs e)
        {
            mEventWaitHandle.Set();
        }

        #region Static Methods

        /// <summary>
        /// Pass and Fail map across; every other verdict, such as NotDone, becomes Unknown.
        /// </summary>
        private static Verdict GetVerdict(TestVerdict verdict)
        {
            switch (verdict)
            {
                case TestVerdict.Fail:
                    return Verdict.Fail;

                case TestVerdict.Pass:
                    return Verdict.Pass;

                default:
                    return Verdict.Unknown;
            }
        }

        /// <summary>
        /// Inverse of GetVerdict for upload; Unknown and any other value become NotDone, so a
        /// NotDone test round-trips through Unknown back to NotDone.
        /// </summary>
        private static TestVerdict SetVerdict(Verdict verdict)
        {
            switch (verdict)
            {
                case Verdict.Pass:
                    return TestVerdict.Pass;

                case Verdict.Fail:
                    return TestVerdict.Fail;
            }

            return TestVerdict.NotDone;
        }

        #endregion Static Methods

        #region Event Handlers

        /// <summary>
        /// Each bulk callback replaces the stored list and sets progress from its count; with 8
        /// files and 3 entries the bar shows 3*100/8 = 37 (integer division) and "3/8". Exceptions
        /// here are swallowed so a bad callback cannot fault the download.
        /// </summary>
        private void TestOperations_OnResultFileDownloadComplete(BulkResultFileDownloadEventArgs e)
        {
            try
            {
                // The first callback stops the connectivity timer, since data is arriving.
                if (downloadTimer.Enabled)
                {
                    downloadTimer.Stop();
                }

                if (tfDownloadProgress != null)
                {
                    int percentage = e.FileDownloadEventArgs.Count * 100 / totalFiles;
                    tfDownloadProgress.SetProgressBarValue(percentage, $"{e.FileDownloadEventArgs.Count}/{totalFiles}");
                }

                jobFileDownloadEventArgs = new List<FileDownloadEventArgs>(e.FileDownloadEventArgs);
            }
            catch (Exception)
            {
                //ignored
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Uploads one job file if the internet is available, TestFlow is not under maintenance,
        /// and the user is an admin or the job's author. okToAll carries the OK-to-all choice
        /// across calls for several files, and the job manager for the job is released after the
        /// dialog closes.
        /// </summary>
        internal void UploadJobs(BaseJobFile testFile, bool multipleFileSelectedForUpload, ref bool okToAll)
        {
            if (Utilities.IsInternetConnectionAvailable())
            {
                if (Ralsanex.FastReporter.Common.UI.Controls.Services.TestFlowNotificationService.DisplayTestFlowUnderMaintenanceMessage())
                {
                    MessageBox.Show(Resources.Message_OffLineMode_Work, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    try
                    {
                        if (testFile != null)
                        {
                            testJobFileGuidForUpload = testFile.JobId;
                            isOkToAll = okToAll;

                            multipleSelection = multipleFileSelectedForUpload;

                            // Users who are neither admin nor author get a permission message,
                            // skipped after OK to all when several files are selected.
                            if (Settings.Default.TestFlow_IsAdmin || IsUserIsAuthor(testFile.JobId))
                            {
                                isUploadProcess = true;
                                tFsJobFileLoading = new JobFileLoading(Resources.TestFlow_Uploading_Text, Resources.Message_TestFlowCancelUpload, ProgressBarStyle.Continuous);
                                tFsJobFileLoading.EnableAbort(false);
                                tFsJobFileLoading.TestFile = testFile;
                                tFsJobFileLoading.DoWork += TFSJobFileUpLoading_DoWork;
                                tFsJobFileLoading.RunWorkerCompleted += TFSJobFileUpLoading_RunWorkerCompleted;
                                tFsJobFileLoading.ShownEvent += TFSJobFileUpLoading_ShownEvent;
                                tFsJobFileLoading.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                            }
                            else
                            {
                                if (multipleFileSelectedForUpload)
                                {
                                    if (!isOkToAll)
                                    {
                                        var messageBox = new MessageDialog(SystemIcons.Information, Application.ProductName,
                                            Resources.Message_UploadPermissionDenied, Resources.OK, Resources.OK, Resources.OKtoAll);
                                        messageBox.ShowDialog(fastReporterHaServices.GetService<MainForm>());
                                        isOkToAll = messageBox.SelectedButtonText.Equals(Resources.OKtoAll);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm,
                                        Resources.Message_UploadPermissionDenied, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }

                            okToAll = isOkToAll;

                            Ralsanex.TestFlow.JobManager.Client.JobManager.Release(testJobFileGuidForUpload);
                        }
                    }
                    catch (Exception exception)
                    {
                        string exceptionMessage = exception.Message;
                        if (!Utilities.IsInternetConnectionAvailable())
                        {
                            exceptionMessage = Resources.NoInternetMessage;
                        }

                        MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm,
                            exceptionMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show(Resources.NoInternetMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The file stays marked as modified unless the upload finished without cancellation
            // or failures. UploadSucceeded is not reset at the start, so a value left from an
            // earlier call on this instance can carry over.
            if (testFile != null)
            {
                testFile.IsModified = !UploadSucceeded;
            }
        }

        /// <summary>
        /// False when no author is recorded for the job; otherwise compares the stored author name
        /// to the last logged-in user name.
        /// </summary>
        private bool IsUserIsAuthor(Guid jobId)
        {
            var authorName = fastReporterHaServices.GetService<MainForm>().GetAuthorDetails(jobId);
            return !string.IsNullOrEmpty(authorName) && authorName.Equals(Settings.Default.TestFlow_LastLoggedInUserName);
        }

        /// <summary>
        /// Connects on the UI thread before the worker runs; a job deleted during connection shows
        /// the error and leaves abort disabled.
        /// </summary>
        private void TFSJobFileUpLoading_ShownEvent(object sender, EventArgs e)
        {
            Application.DoEvents();
            (sender as JobFileLoading)?.Refresh();
            ConnectJm(testJobFileGuidForUpload);

            if (isDeleted)
            {
                ShowError();
            }
            else
            {
                tFsJobFileLoading.EnableAbort(true);
            }
        }

        /// <summary>
        /// Resets ServerDownFlag, gets the job manager and subscribes its events before checking
        /// Job, so a completion raised during the wait is not missed. Blocks the calling thread
        /// until the job loads, fails or is deleted.
        /// </summary>
        private void ConnectJm(Guid jobId)
        {
            TestFlowUtility.ServerDownFlag = false;
            mJobManager = TestFlowUtility.GetJobManager(jobId);
            mJobManager.OnException += JobManager_OnException;
            mJobManager.OnJobComplete += JobManager_OnJobComplete;
            mJobManager.JobEntityDeleted += JobManager_JobEntityDeleted;
            mJobManager.JobDeleted += JobManager_JobDeleted;
            if (mJobManager.Job == null)
            {
                mEventWaitHandle.WaitOne();
            }
        }

        /// <summary>
        /// A cancelled upload never counts as succeeded, whatever DoWork recorded.
        /// </summary>
        private void TFSJobFileUpLoading_RunWorkerCompleted(JobFileLoading sender, RunWorkerCompletedEventArgs e)
        {
            UploadSucceeded = UploadSucceeded && !e.Cancelled;
            sender.Close();
        }

        /// <summary>
        /// Runs on the dialog's worker; success starts false and is set only after files and
        /// properties are sent. A file that is not a BaseJobFile leaves it false.
        /// </summary>
        private void TFSJobFileUpLoading_DoWork(JobFileLoading sender, DoWorkEventArgs e)
        {
            tfUploadProgress = sender;
            UploadSucceeded = false;
            if (!(tfUploadProgress.TestFile is BaseJobFile baseJobFile))
            {
                return;
            }

            // Only modified properties and measurements are sent; when no measurement changed,
            // only the property changes are uploaded.
            var updateGeneralIdentification = baseJobFile.GeneralProperties.Where(x => x.IsModified).ToList();
            var jobFileData = baseJobFile.Measurements.Where(x => x.JobFileDetails != null && x.JobFileDetails.IsModified).Select(y => y.JobFileDetails).ToList();

            // With no modified measurements only properties are sent, and success means every
            // property update was accepted.
            if (jobFileData.Count <= 0)
            {
                UpdateJobProperties(updateGeneralIdentification);
                UploadSucceeded = !updateGeneralIdentification.Any(x => x.IsModified);
                return;
            }

            // Returns with UploadSucceeded still false when the job manager has no operations
            // object.
            if (mJobManager.JobOperations == null)
            {
                return;
            }

            List<ITestInfo> testInfos = new List<ITestInfo>();

            foreach (var jobFileDatum in jobFileData)
            {
                // Measurements whose result file no longer exists on disk are skipped without
                // counting as failures.
                if (File.Exists(jobFileDatum.FilePath))
                {
                    // Each result file is renamed to a new GUID name before upload, so the
                    // uploaded file name differs from the original local name; the stored path follows the rename.
                    jobFileDatum.FilePath = GetNewPhysicalPath(jobFileDatum.FilePath);
                    IResultFile resultFile = Ralsanex.TestFlow.JobManager.Client.JobManager.Factory.CreateResultFile(jobFileDatum.FilePath);

                    ITestInfo testInfo = Ralsanex.TestFlow.JobManager.Client.JobManager.Factory.CreateTestInfo(jobFileDatum.TestId, new List<IResultFile> { resultFile });
                    testInfo.Verdict = SetVerdict(jobFileDatum.Verdict);
                    // Each test info is sent with the verdict mapped by SetVerdict and
                    // post-processing turned on.
                    testInfo.IsPostProcessing = true;
                    testInfos.Add(testInfo);
                }
            }

            // A copy of the list is passed; UploadTests may block here while the user decides on
            // retries.
            UploadTests(new List<ITestInfo>(testInfos));

            UpdateJobProperties(updateGeneralIdentification);
            // Success needs no remaining upload failure and no property still flagged as modified.
            UploadSucceeded = !(failedToUploadTestInfoList?.Count > 0) && !updateGeneralIdentification.Any(x => x.IsModified);
        }

        /// <summary>
        /// Properties are sent one by one; each stays flagged as modified only when the server
        /// update returns false, so a later upload resends it.
        /// </summary>
        private void UpdateJobProperties(List<TestFlowGeneralProperty> updateGeneralIdentification)
        {
            if ((updateGeneralIdentification.Count <= 0) || (mJobManager.JobOperations == null))
            {
                return;
            }

            foreach (var generalProperty in updateGeneralIdentification)
            {
                bool status = mJobManager.JobOperations.UpdateGeneralPropertyValue(generalProperty.UniqueIdentifier, generalProperty.DisplayValue);
                generalProperty.IsModified = !status;
            }
        }

        /// <summary>
        /// Uploads the given tests, works out failures from the last callback's list, and asks the
        /// user whether to retry; a retry calls this method again with only the failed tests,
        /// repeating until nothing fails or the user declines.
        /// </summary>
        private void UploadTests(List<ITestInfo> testInfos)
        {
            if (mJobManager.JobOperations == null)
            {
                return;
            }

            totalFiles = testInfos.Count;
            jobFileUploadEventArgs = null;
            failedToUploadTestInfoList = null;
            tfUploadProgress.SetProgressBarValue(0, $"0/{totalFiles}");
            mJobManager.JobOperations.UploadTests(testInfos, TestOperations_OnFileUploadComplete);

            // With no callback list at all, or an empty one, no failures are recorded and no retry
            // is offered.
            if (jobFileUploadEventArgs != null && jobFileUploadEventArgs.Count > 0)
            {
                if (jobFileUploadEventArgs.Count != totalFiles)
                {
                    // Tests with no entry in the callback list are counted as failed when the
                    // counts differ, for example 4 sent and 3 reported.
                    var nonUploadedTests = testInfos.Where(x => !jobFileUploadEventArgs.Exists(y => x.TestId.Equals(y.TestId)));
                    failedToUploadTestInfoList = new List<ITestInfo>(nonUploadedTests);
                }

                var nonUploadedFileEventArgs = jobFileUploadEventArgs.Where(x => !x.IsFileUploaded).ToList();
                if (nonUploadedFileEventArgs.Any())
                {
                    foreach (var fileUploadEventArgs in nonUploadedFileEventArgs)
                    {
                        var testInfo = testInfos.FirstOrDefault(x => x.TestId.Equals(fileUploadEventArgs.TestId));
                        if (testInfo != null)
                        {
                            if (failedToUploadTestInfoList == null)
                            {
                                failedToUploadTestInfoList = new List<ITestInfo>();
                            }

                            failedToUploadTestInfoList.Add(testInfo);
                        }
                    }
                }
            }

            if (failedToUploadTestInfoList?.Count > 0)
            {
                // Names are gathered before the dialog is shown so the UI thread does not touch
                // the job manager lookup; the progress is paused while the user decides.
                var failedTestNames = failedToUploadTestInfoList.Select(x => GetIdentifierForTestByTestId(x.TestId)).ToArray();
                tfUploadProgress.PauseProcess = true;
                tfUploadProgress.BeginInvoke((MethodInvoker)delegate
                {
                    DisplayFailedTest(Resources.Upload, failedTestNames);
                });
                // Blocks the worker until DisplayFailedTest sets the handle from the UI thread.
                mTestFailWaitHandle.WaitOne();
                if (failRetry)
                {
                    tfUploadProgress.PauseProcess = false;
                    // A copy is needed because the nested call resets failedToUploadTestInfoList
                    // to null before it uploads.
                    UploadTests(new List<ITestInfo>(failedToUploadTestInfoList));
                }
            }
        }

        /// <summary>
        /// Replaces the stored list on every callback and sets progress the same way as the
        /// download callback, for example 2 of 5 giving 40.
        /// </summary>
        private void TestOperations_OnFileUploadComplete(BulkResultFileUploadEventArgs e)
        {
            if (tfUploadProgress != null)
            {
                int percentage = e.FileUploadEventArgs.Count * 100 / totalFiles;
                tfUploadProgress.SetProgressBarValue(percentage, $"{e.FileUploadEventArgs.Count}/{totalFiles}");
            }

            jobFileUploadEventArgs = new List<FileUploadEventArgs>(e.FileUploadEventArgs);
        }

        #region Static Methods

        /// <summary>
        /// Renames the file to a new GUID with its original extension in the same folder, and
        /// renames a sibling .json with the same base name to the same GUID; "a.dat" and "a.json"
        /// become "&lt;guid&gt;.dat" and "&lt;guid&gt;.json". A null or missing path is returned
        /// unchanged.
        /// </summary>
        private static string GetNewPhysicalPath(string physicalPath)
        {
            var guid = Guid.NewGuid();
            string newPhysicalPath = $"{guid}{Path.GetExtension(physicalPath)}";
            string NewJsonPath = $"{guid}.json";

            if (physicalPath != null && File.Exists(physicalPath))
            {
                string newJsonPath = Path.Combine(Path.GetDirectoryName(physicalPath), Path.GetFileNameWithoutExtension(physicalPath) + ".json");

                var fileInfo = new FileInfo(physicalPath);
                fileInfo.MoveTo(fileInfo.DirectoryName + "\\" + newPhysicalPath);
                // After MoveTo the FileInfo points at the new location, so the renamed path is
                // returned.
                physicalPath = fileInfo.FullName;

                if (File.Exists(newJsonPath))
                {
                    var fileInfoJson = new FileInfo(newJsonPath);
                    fileInfoJson.MoveTo(fileInfo.DirectoryName + "\\" + NewJsonPath);
                }
            }

            return physicalPath;
        }

        #endregion Static Methods

        /// <summary>
        /// Lets the timer thread run DisplayMessageForInternetConnectivity on the dialog's thread
        /// through BeginInvoke.
        /// </summary>
        private delegate void DisplayInternetConnectivityMessage();
    }
}
