using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.TFSCommunication;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Downloads files in batches, waiting for each batch to finish before starting the next and
    /// reporting the accumulated status after every batch.
    /// </summary>
    internal sealed class ParallelDownload : IDisposable
    {
        #region Fields

        /// <summary>
        /// The synchronization event that waits for all file downloads to complete.
        /// </summary>
        private readonly EventWaitHandle m_downloadFinishedEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// The object to lock while updating the associated files collection.
        /// </summary>
        private readonly object m_resultLock = new object();
        /// <summary>
        /// The logger object being used to log the exception and debug messages.
        /// </summary>
        private readonly ILogger m_logger;
        /// <summary>
        /// The collection of file information for all the downloads.
        /// </summary>
        private List<FileDownloadEventArgs> m_fileStatusInfo;
        /// <summary>
        /// The dictionary of tfs implementations.
        /// </summary>
        private Dictionary<Type, ITFSCommunication> m_tfsCommunications;
        /// <summary>
        /// The flag indicating that the object is disposed.
        /// </summary>
        private bool m_disposedValue;
        /// <summary>
        /// The flag to cancel ParallelDownload
        /// </summary>
        private bool isParallelDownloadCancelled;
        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParallelDownload"/> class.
        /// </summary>
        /// <param name="tfsCommunications">The dictionary of tfs implementations.</param>
        /// <param name="logger">The logger object.</param>
        public ParallelDownload(Dictionary<Type, ITFSCommunication> tfsCommunications, ILogger logger)
        {
            m_tfsCommunications = tfsCommunications;
            m_fileStatusInfo = new List<FileDownloadEventArgs>();
            m_logger = logger;
        }

        #endregion // Constructor

        #region Method

        /// <summary>
        /// Downloads the specified files in parallel.
        /// </summary>
        /// <param name="fileList">The list of files.</param>
        /// <param name="fileDownloadCompletedAction">The action to be performed once the files are downloaded.</param>
        /// <param name="serverSessionToken">The server session token.</param>
        public void Download(List<ITFSCommunicationInput> fileList, Action<List<FileDownloadEventArgs>> fileDownloadCompletedAction,
                                string serverSessionToken)
        {
            // Batches hold at most 10 files; for 25 files the batches are 10, 10 and 5. An empty
            // list skips the loop, so the callback is never called.
            int numberOfThreads = fileList.Count > 10 ? 10 : fileList.Count;
            int remainingCounter = numberOfThreads;
            int totalFilesToDownload = fileList.Count;

            for (int i = 0; i < fileList.Count; i += numberOfThreads)
            {
                // remainingCounter is the current batch size, so the last GetRange takes only the
                // files that are left.
                List<ITFSCommunicationInput> inputRangeList = fileList.GetRange(i, remainingCounter);

                StartDownloadThreads(inputRangeList, serverSessionToken);
                totalFilesToDownload -= remainingCounter;
                // Sizes the next batch: after two batches of 25 files, 5 remain and the next range
                // is 5 long.
                remainingCounter = totalFilesToDownload > 10 ? 10 : totalFilesToDownload;

                // Dispose during a batch ends the download without calling the callback for that
                // batch.
                if (m_disposedValue)
                {
                    m_logger.Debug("TFSOperations: ", "Download: IsNetworkDown or dispose");
                    return;
                }

                // The callback gets a copy, so it sees a snapshot of all statuses so far,
                // including earlier batches.
                List<FileDownloadEventArgs> fileDownloadStatusList = 
                    new List<FileDownloadEventArgs>(m_fileStatusInfo);

                if (fileDownloadCompletedAction != null)
                {
                    fileDownloadCompletedAction(fileDownloadStatusList);
                }
            }
        }

        /// <summary>
        /// Download the specified files in parallel.
        /// </summary>
        /// <param name="fileList">The list of files.</param>
        /// <param name="fileDownloadCompletedAction">The action to be performed once the files are downloaded.</param>
        /// <param name="userAuthentication">The user authentication.</param>
        public void Download(List<ITFSCommunicationInput> fileList, Action<List<FileDownloadEventArgs>> fileDownloadCompletedAction,
                                IUserAuthentication userAuthentication)
        {

            // This overload uses batches of at most 3 files and also stops between batches when
            // cancelled.
            int numberOfThreads = fileList.Count > 3 ? 3 : fileList.Count;
            int remainingCounter = numberOfThreads;
            int totalFilesToDownload = fileList.Count;

            for (int i = 0; i < fileList.Count; i += numberOfThreads)
            {
                List<ITFSCommunicationInput> inputRangeList = fileList.GetRange(i, remainingCounter);

                string serverSessionToken = string.Empty;

                if (userAuthentication != null)
                {
                    // The token is read before each batch, so a refreshed login token is used for
                    // later batches.
                    serverSessionToken = userAuthentication.CurrentLoginUser.IAMToken;
                }

                StartDownloadThreads(inputRangeList, serverSessionToken);
                totalFilesToDownload -= remainingCounter;
                remainingCounter = totalFilesToDownload > 3 ? 3 : totalFilesToDownload;

                if (m_disposedValue)
                {
                    m_logger.Debug("TFSOperations: ", "Download: IsNetworkDown or dispose");

                    return;
                }

                List<FileDownloadEventArgs> fileDownloadStatusList = new List<FileDownloadEventArgs>(m_fileStatusInfo);

                if (fileDownloadCompletedAction != null)
                {
                    fileDownloadCompletedAction(fileDownloadStatusList);
                }

                // Cancellation is checked only after a batch and its callback, so the running
                // batch always completes.
                if (isParallelDownloadCancelled)
                {
                    return;
                }

            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Setting the event releases StartDownloadThreads from its wait even if downloads are
            // still running.
            m_disposedValue = true;

            if (m_downloadFinishedEvent != null)
            {
                // Exit from this function which was waiting on the event m_downloadFinishedEvent
                m_downloadFinishedEvent.Set();
            }
        }

        /// <summary>
        /// Starts the download threads.
        /// </summary>
        /// <param name="inputList">The list of files to download.</param>
        /// <param name="serverSessionToken">The server session token.</param>
        private void StartDownloadThreads(List<ITFSCommunicationInput> inputList, string serverSessionToken)
        {
            // Counts the downloads still running; each one decrements it and the last one signals
            // the finished event.
            int interlockedThreadCount = inputList.Count;
            Stopwatch stopWatch = Stopwatch.StartNew();
            foreach (ITFSCommunicationInput input in inputList)
            {
                if (ThreadConstants.UseThreadPoolToUploadDownloadResultFiles())
                {
                    // queue the work item
                    ThreadPool.QueueUserWorkItem(
                        (object x) =>
                        {
                            DownloadFile(serverSessionToken, input, ref interlockedThreadCount);
                        }
                        );
                }
                else
                {
                    Thread t = new Thread(() => DownloadFile(serverSessionToken, input, ref interlockedThreadCount));
                    t.Start();
                }

                // The 500 ms gap between starts keeps the server's temporary file names distinct,
                // so a batch of 10 takes at least 5 seconds to start.
                System.Threading.Thread.Sleep(500);		// make sure we don't collide with the server's temp file names

                // Breaking here leaves unstarted files uncounted, but the wait below still returns
                // because Dispose has set the event.
                if (m_disposedValue)
                {
                    m_logger.Debug("TFSOperations: ", "Download: StartDownloadThreads : NetworkDown");
                    break;
                }
            }

            // Wait untill all the files have been downloaded
            m_downloadFinishedEvent.WaitOne();

            stopWatch.Stop();
            long totalTime = stopWatch.ElapsedMilliseconds;
            m_logger.Debug("TFSOperations: ", "StartDownloadThreads:Time required to attempt download in msec: " + totalTime + " Files: " + inputList.Count);
        }

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="serverSessionToken">The server session token.</param>
        /// <param name="downloadInput">The download input.</param>
        /// <param name="interlockedThreadCount">The thread counter.</param>
        private void DownloadFile(string serverSessionToken, ITFSCommunicationInput downloadInput, ref int interlockedThreadCount)
        {
            // A null result means no status is recorded for this file, although the counter is
            // still decremented.
            IDownloadResult result = null;
            try
            {
                if (!TFSCommonUtils.IsNetworkDown())
                {
                    Type entity = downloadInput.File.GetType();
                    // Chooses the communication implementation by the same interface rule used for
                    // the serializers.
                    Type entityType = entity.IsInterface
                        ? entity
                        : m_tfsCommunications.Keys.FirstOrDefault(t => entity.BaseType != null
                            && entity.GetInterfaces().Except(entity.BaseType.GetInterfaces())
                                .Any(i => i == t));

                    // A file type without a matching implementation leaves result null, so it is
                    // absent from the status list.
                    if (entityType != null)
                    {
                        result = m_tfsCommunications[entityType].FileDownloadOperation.Download(downloadInput, serverSessionToken);
                    }
                }
                else
                {
                    m_logger.Debug("TFSOperations: ", "DownloadFile: Unable to connect to the remote server");
                    result = new DownloadResult(false);
                }
            }
            catch (Exception ex)
            {
                m_logger.Debug("TFSOperations: ", "Download File: Exception: " + ex.Message);
                result = new DownloadResult(false);
            }
            finally
            {
                if (result != null)
                {
                    // Several downloads finish at the same time, so the shared status list is only
                    // changed under the lock.
                    lock (m_resultLock)
                    {
                        m_logger.Debug("TFSOperations: ",
                            "Download: FileName - " + downloadInput.File.FileName +
                            " Is Downloaded: " + result.IsFileDownloaded.ToString());

                        // Entries are keyed by file name: a later attempt for the same name
                        // replaces the earlier status.
                        FileDownloadEventArgs existingFileInfo = m_fileStatusInfo.FirstOrDefault(x => x.File.FileName == downloadInput.File.FileName);

                        if (existingFileInfo != null)
                        {
                            m_fileStatusInfo.Remove(existingFileInfo);
                        }

                        m_fileStatusInfo.Add(new FileDownloadEventArgs(downloadInput.File, result.IsFileDownloaded) { TestId = downloadInput.TestId });
                    }
                }

                // Runs in finally so every started download decrements the counter, even after an
                // exception.
                if (Interlocked.Decrement(ref interlockedThreadCount) == 0)
                {
                    m_logger.Debug("TFSOperations: ", "Download File: Completed");
                    if (m_downloadFinishedEvent != null)
                    {
                        // Download threads for each file have completed
                        m_downloadFinishedEvent.Set();
                    }
                }
            }
        }
        /// <summary>
        /// Sets a flag that only the token-from-authentication Download overload checks between
        /// batches.
        /// </summary>
        public void CancelDownloadResultFiles(bool isDownloadCancelled)
        {
            isParallelDownloadCancelled = isDownloadCancelled;
        }
        #endregion // Method
    }
}
