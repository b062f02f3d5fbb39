/*
 * Fetches result summaries and details from a remote automation host over gRPC, groups them into
 * jobs and test points, and copies the files to a folder for each host under My Documents.
 * GetJobInformationAsync builds the job list, and DownloadAllResultsAsync then walks it. Each test
 * point gets a folder named from its test id and result name, with one subfolder named by result
 * id that holds the brief and attachment files. A .localjob file is written for each job that
 * received new results. The replace-notice flag and the list of job file paths are fields reset at
 * the start of each download run, so they are shared by every call on one instance.
 */
using Com.Dorlerex.FlowAutomation.RpcBridge;
using Dorlerex.Automation;
using Google.Protobuf.Collections;
using Grpc.Core;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Instrument.Controllers;
using Ralsanex.FastReporter.Instrument.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Instrument.Classes
{
    internal sealed class ResultOperations : IDisposable
    {
        #region Local fields
        /// <summary>
        /// Built from the host's address and port in the constructor and released in Dispose; every
        /// remote call in this class goes through it.
        /// </summary>
        private readonly ResultClient resultClient;
        /// <summary>
        /// Root of all job folders, for example MyDocuments\&lt;download folder&gt;\&lt;host
        /// name&gt;, so each host's results stay apart.
        /// </summary>
        private readonly string downloadPath;
        private const string LOCAL_JOB_DOWNLOAD_FOLDER = "Contoso Instrument";

        /// <summary>
        /// Lets the replace notice appear at most once per DownloadAllResultsAsync run; the run
        /// resets it to true.
        /// </summary>
        private bool showReplaceMessage = true;
        /// <summary>
        /// Returned as-is to the caller of DownloadAllResultsAsync, so that same list is cleared
        /// when the next run starts.
        /// </summary>
        private readonly List<string> downloadedLocalJobFiles = new List<string>();

        public bool IsOperationCancelled { get; private set; }
        #endregion

        public ResultOperations(AutomationHostWrapper host)
        {
            resultClient = new ResultClient(host.IpV4, host.Port);
            downloadPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), LOCAL_JOB_DOWNLOAD_FOLDER, host.Name);
        }

        #region Automation Related Methods
        private async Task<List<ResultDetailsReply>> GetResultDetailsAsync()
        {
            ResultDetailsListReply reply = await resultClient.GetAllResultDetails();
            // A null reply gives an empty list, so GetJobInformationAsync then finds no details
            // and skips every summary.
            return reply?.ResultDetails.ToList() ?? new List<ResultDetailsReply>();
        }
        private async Task<List<SummaryObject>> GetResultSummariesAsync()
        {
            ResultSummaryListObjectReply reply = await resultClient.GetAllResultSummaries();
            // Both the reply and its Values may be null; either case yields an empty list.
            return reply?.Values?.ToList() ?? new List<SummaryObject>();
        }
        private async Task DownloadResultBriefAsync(string fileName, string resultId)
        {
            // The brief comes from GetResult and the attachment from GetAttachment, both keyed by
            // the same result id.
            Stream stream = await resultClient.GetResult(resultId);
            await WriteFileOnDiskAsync(fileName, stream);
        }
        private async Task DownloadResultBinaryAsync(string fileName, string resultId)
        {
            Stream stream = await resultClient.GetAttachment(resultId);
            await WriteFileOnDiskAsync(fileName, stream);
        }
        #endregion

        #region Local job information Methods
        /// <summary>
        /// Joins each summary to its details by id and groups the matches into jobs by JobId,
        /// merging results that share a test point through AddTestPointDetails.
        /// </summary>
        public async Task<List<LocalJobInformation>> GetJobInformationAsync(bool showTimeDiff, TimeFormat timeFormat)
        {
            List<LocalJobInformation> jobDetails = new List<LocalJobInformation>();

            var summariesTask = GetResultSummariesAsync();
            var detailsTask = GetResultDetailsAsync();
            // Both requests run at once; reading Result afterwards does not block because WhenAll
            // has already completed.
            await Task.WhenAll(summariesTask, detailsTask);

            List<SummaryObject> allSummaries = summariesTask.Result;
            List<ResultDetailsReply> allResultDetails = detailsTask.Result;

            foreach (SummaryObject summaryObject in allSummaries)
            {
                // Summaries with no matching details, or whose details lack either a brief or an
                // attachment, are left out because they could not be downloaded in full.
                ResultDetailsReply resultDetails = allResultDetails.FirstOrDefault(rd => rd.Identifier.Equals(summaryObject.Id));
                if (resultDetails != null && resultDetails.HasAttachment && resultDetails.HasBrief)
                {
                    // Both values fall back to the default name whenever JobId is empty, so a
                    // summary that has a JobName but no JobId still goes into the default job.
                    string jobId = !string.IsNullOrEmpty(summaryObject.JobId) ? summaryObject.JobId : Properties.Resources.DefaultJobName;
                    string jobName = !string.IsNullOrEmpty(summaryObject.JobId) ? summaryObject.JobName : Properties.Resources.DefaultJobName;

                    // Jobs are matched by exact, case-sensitive JobId.
                    LocalJobInformation localJobInformation = jobDetails.FirstOrDefault(jd => jd.JobId.Equals(jobId));
                    if (localJobInformation == null)
                    {
                        localJobInformation = new LocalJobInformation()
                        {
                            JobId = jobId,
                            JobName = jobName,
                            TestPoints = new List<TestPointInformation>(),
                            ResultCount = 0
                        };
                        jobDetails.Add(localJobInformation);
                    }

                    AddTestPointDetails(localJobInformation, summaryObject, resultDetails, showTimeDiff, timeFormat);
                }
            }

            return jobDetails;
        }

        /// <summary>
        /// Keeps one test point per (TestId, result name) pair and lets the newest result win,
        /// while moving the job's modified time forward.
        /// </summary>
        private static void AddTestPointDetails(LocalJobInformation localJobInformation, SummaryObject summaryObject, ResultDetailsReply resultDetails, bool showTimeDiff, TimeFormat timeFormat)
        {
            TestPointInformation testPoint = localJobInformation.TestPoints.FirstOrDefault(tp => tp.TestId.Equals(summaryObject.TestId) &&
                                                                                                 tp.ResultName.Equals(summaryObject.Name));
            if (testPoint == null)
            {
                testPoint = new TestPointInformation()
                {
                    TestId = summaryObject.TestId,
                    ResultId = summaryObject.Id,
                    ResultName = summaryObject.Name,
                    AttachFileName = resultDetails.AttachmentFilename,
                    BriefFileName = resultDetails.BriefFilename,
                    TimeStamp = resultDetails.DateTime.ToDateTime(),
                };
                localJobInformation.TestPoints.Add(testPoint);
                // ResultCount counts distinct test points, not results: two results for the same
                // test id and name count once.
                localJobInformation.ResultCount += 1;

                // Because the comparison is <=, an equal timestamp still refreshes the display
                // string.
                if (localJobInformation.DateModified <= testPoint.TimeStamp)
                {
                    localJobInformation.DateModified = testPoint.TimeStamp;
                    localJobInformation.DateModifiedDisplay = Utilities.GetTime(testPoint.TimeStamp, showTimeDiff, timeFormat);
                }
            }
            else
            {
                // An older result for an existing test point is ignored; one with an equal or
                // later timestamp replaces its id, file names and time.
                if (testPoint.TimeStamp > resultDetails.DateTime.ToDateTime())
                {
                    return;
                }
                testPoint.ResultId = summaryObject.Id;
                testPoint.AttachFileName = resultDetails.AttachmentFilename;
                testPoint.BriefFileName = resultDetails.BriefFilename;
                testPoint.TimeStamp = resultDetails.DateTime.ToDateTime();

                if (localJobInformation.DateModified <= testPoint.TimeStamp)
                {
                    localJobInformation.DateModified = testPoint.TimeStamp;
                    localJobInformation.DateModifiedDisplay = Utilities.GetTime(testPoint.TimeStamp, showTimeDiff, timeFormat);
                }
            }
        }
        #endregion

        #region Result Download Functionality
        /// <summary>
        /// Returns the job file paths and whether any single result failed to download; an
        /// RpcException with status Unknown or a path outside its folder stops the whole run
        /// instead.
        /// </summary>
        public async Task<(List<string>, bool)> DownloadAllResultsAsync(List<LocalJobInformation> localJobInformationList, ActivityBar activityBar, CancellationToken token)
        {
            showReplaceMessage = true;
            downloadedLocalJobFiles.Clear();
            IsOperationCancelled = false;

            CreateDownloadDirectory();
            // One counter spans all jobs and grows by one per test point, so after jobs of 3 and 2
            // test points the bar has shown values 1 to 5.
            int activityBarValue = 1;
            bool anyResultDownloadFailed = false;
            foreach (LocalJobInformation localJobInformation in localJobInformationList)
            {
                (activityBarValue, anyResultDownloadFailed) = await DownloadResultsInJobAsync(localJobInformation, token, 
                                                                                              activityBar, activityBarValue, 
                                                                                              anyResultDownloadFailed);
            }

            return (downloadedLocalJobFiles, anyResultDownloadFailed);
        }

        private async Task<(int, bool)> DownloadResultsInJobAsync(LocalJobInformation localJobInformation, CancellationToken token,
                                                          ActivityBar activityBar, int activityBarValue, bool anyResultDownloadFailed)
        {
            // Throws InvalidDataException if the JobId would resolve outside the download folder.
            string jobPath = GetPathInside(downloadPath, localJobInformation.JobId);
            CreateJobDirectory(jobPath);

            int downloadedResults = 0;
            int currentResult = 1;
            
            foreach (TestPointInformation testPointInformation in localJobInformation.TestPoints)
            {
                if (token.IsCancellationRequested)
                {
                    // Once cancelled, this job and each later one return here before writing a job
                    // file or being added to the list, though their job folders are still created.
                    return (activityBarValue, anyResultDownloadFailed);
                }

                // A result whose folder already exists is skipped, but it still moves the progress
                // bar so the count stays complete.
                if (!CheckIfDownloadIsNeeded(testPointInformation, jobPath, out string resultDirectoryPath))
                {
                    UpdateActivityBar(activityBar, ref activityBarValue, localJobInformation.JobName, currentResult++, localJobInformation.TestPoints.Count);
                    continue;
                }
                
                if (!await DownloadResultAsync(testPointInformation, resultDirectoryPath))
                {
                    anyResultDownloadFailed = true;
                    UpdateActivityBar(activityBar, ref activityBarValue, localJobInformation.JobName, currentResult++, localJobInformation.TestPoints.Count);
                    continue;
                }
                downloadedResults++;
                UpdateActivityBar(activityBar, ref activityBarValue, localJobInformation.JobName, currentResult++, localJobInformation.TestPoints.Count);
            }

            string jobFileName = GetPathInside(jobPath, localJobInformation.JobId + ".localjob");
            // The job file is rewritten only when something new arrived, but its path is returned
            // either way, so jobs that were already fully downloaded are still reported.
            if (downloadedResults > 0)
            {
                await LocalJobManager.WriteLocalJobFileAsync(jobFileName, localJobInformation);
            }
            downloadedLocalJobFiles.Add(jobFileName);

            return (activityBarValue, anyResultDownloadFailed);
        }

        /// <summary>
        /// The counter is passed by ref so its increment carries over to the next test point and
        /// job.
        /// </summary>
        private static void UpdateActivityBar(ActivityBar activityBar, ref int activityBarValue, string jobName, int currentResult, int totalResults)
        {
            activityBar.Value = activityBarValue++;
            activityBar.SetMessage = $"{Properties.Resources.Message_DownloadingResults} {jobName} ({currentResult}/{totalResults})";
            activityBar.Update();
        }

        /// <summary>
        /// Works out the result folder, for example TestId "T1", ResultName "Run", ResultId "42"
        /// gives jobPath\T1-Run\42, and asks for a download only when that folder is missing.
        /// </summary>
        private static bool CheckIfDownloadIsNeeded(TestPointInformation testPointInformation, string jobPath, out string resultDirectoryPath)
        {
            string testPointDirectory = !string.IsNullOrEmpty(testPointInformation.ResultName) ? (testPointInformation.TestId + "-" + testPointInformation.ResultName) : testPointInformation.TestId;
            string testPointPath = GetPathInside(jobPath, testPointDirectory);
            resultDirectoryPath = GetPathInside(testPointPath, testPointInformation.ResultId);
            if (Directory.Exists(resultDirectoryPath))
            {
                return false;
            }

            return true;
        }

        private async Task<bool> DownloadResultAsync(TestPointInformation testPointInformation, string resultDirectoryPath)
        {
            // The parent is the test point folder; clearing it removes results with older ids so
            // only the newest result is kept.
            string testPointPath = Path.GetDirectoryName(resultDirectoryPath);
            DeletePreviouslyDownloadedResults(testPointPath);
            CreateResultDirectory(resultDirectoryPath);

            try
            {
                string resultBriefPath = GetPathInside(resultDirectoryPath, testPointInformation.BriefFileName);
                string resultAttachPath = GetPathInside(resultDirectoryPath, testPointInformation.AttachFileName);
                // Both files download at once; if either fails, the awaited WhenAll throws and the
                // catch blocks below run.
                await Task.WhenAll(DownloadResultBriefAsync(resultBriefPath, testPointInformation.ResultId),
                                   DownloadResultBinaryAsync(resultAttachPath, testPointInformation.ResultId));
                return true;
            }
            catch (RpcException dorlerexException)
            {
                // Removing the whole test point folder means the next run finds no result folder
                // and tries again.
                if (!string.IsNullOrEmpty(testPointPath))
                {
                    Directory.Delete(testPointPath, true);
                }

                // A status of Unknown is rethrown and ends the whole download run; any other
                // status only marks this result as failed.
                if (dorlerexException.StatusCode == StatusCode.Unknown)
                {
                    throw;
                }
                return false;
            }
            catch
            {
                if (!string.IsNullOrEmpty(testPointPath))
                {
                    Directory.Delete(testPointPath, true);
                }
                return false;
            }
        }

        /// <summary>
        /// Empties the test point folder by deleting and recreating it, and shows the replace
        /// notice the first time this happens in a run.
        /// </summary>
        private void DeletePreviouslyDownloadedResults(string testPointPath)
        {
            if (!Directory.Exists(testPointPath))
            {
                return;
            }
            
            if (showReplaceMessage)
            {
                showReplaceMessage = false;
                MessageBox.Show(Properties.Resources.Message_ReplaceJob,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Directory.Delete(testPointPath, true);
            Directory.CreateDirectory(testPointPath);
        }

        /// <summary>
        /// Resolves relativePath against the base and rejects any result outside it or equal to it,
        /// for example "..\x" or an empty name, comparing without regard to case.
        /// </summary>
        private static string GetPathInside(string baseDirectory, string relativePath)
        {
            string basePath = Path.GetFullPath(baseDirectory);
            // The trailing separator stops a sibling such as C:\ab from passing as inside C:\a.
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            // A rooted relativePath replaces the base in Path.Combine, and the prefix check below
            // then catches it.
            string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= prefix.Length)
            {
                throw new InvalidDataException("Path '" + relativePath + "' is outside the folder '" + basePath + "'.");
            }
            return fullPath;
        }

        private static void CreateResultDirectory(string resultDirPath)
        {
            if (!Directory.Exists(resultDirPath))
            {
                Directory.CreateDirectory(resultDirPath);
            }
        }

        private static void CreateJobDirectory(string jobPath)
        {
            if (!Directory.Exists(jobPath))
            {
                Directory.CreateDirectory(jobPath);
            }
        }

        private void CreateDownloadDirectory()
        {
            if (!Directory.Exists(downloadPath))
            {
                Directory.CreateDirectory(downloadPath);
            }
        }

        private static async Task WriteFileOnDiskAsync(string fileName, Stream stream)
        {
            // Rewinds to the first byte before copying; the stream must be seekable, or setting
            // Position throws.
            stream.Position = 0;
            using (FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                await stream.CopyToAsync(fileStream);
                await fileStream.FlushAsync();
            }
        }
        #endregion

        /// <summary>
        /// Disposes the gRPC client; this instance cannot make further calls afterwards.
        /// </summary>
        public void Dispose()
        {
            resultClient?.Dispose();
        }

        #region  Miscellanous Operations - Getting Support Package, downloading Support Package
        /// <summary>
        /// Wraps each package descriptor from the host as an unselected entry holding its file name
        /// and identifier.
        /// </summary>
        public async Task<List<SupportPackage>> GetSupportPacakgesList()
        {
            List<SupportPackageDescriptor> reply = (await resultClient.GetSupportPackageList()).ToList();
            return reply.Select(a => new SupportPackage
            {
                Selected = false,
                Name = a.Filename,
                Identifier = a.Identifier
            }).ToList();
        }

        public async Task DownloadSupportPackage(string idetifier, string saveDirectory)
        {
            // saveDirectory is opened as the target file itself, and FileMode.Create overwrites
            // any existing file; the client writes the package straight into this stream.
            using (FileStream fileStream = new FileStream(saveDirectory, FileMode.Create))
            {
                await resultClient.GetSupportPackage(idetifier, fileStream);
            }
        }
        #endregion
    }
}
