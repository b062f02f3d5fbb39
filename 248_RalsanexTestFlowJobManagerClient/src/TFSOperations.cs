/*
 * Moves files between the client and the file server in two ways: single files are put in a queue
 * per file interface and drained on a thread-pool timer callback, while lists are handed to
 * ParallelDownload or ParallelUpload objects. The constructor maps each of the four file
 * interfaces to a TFSCommunication that holds its download and upload operation, and both paths
 * look operations up in that same map. Queued work reports each file through its own completion
 * callback as a one-element list, both on success and on failure. SynchroState carries one flag
 * per direction while a drain is running.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using Definitions;
    using TFSCommunication;
    using TFSCommunication = Ralsanex.TestFlow.TFSCommunication;

    /// <summary>
    /// Class responsible for maintaining the integration of TestFlow with S3 in order to be able to make batches of downloads and uploads
    /// as well as give an timeout for an operation.
    /// </summary>
    public sealed class TFSOperations : ITFSOperations
    {
        private const Int32 UploadDownloadThreadCount = 10;
        /// <summary>
        /// Pending single-file downloads, with one FIFO queue per file interface type; the queue
        /// for a type is created on its first enqueue and kept after it empties.
        /// </summary>
        private readonly Dictionary<Type, Queue<ITFSCommunicationInputInternal>> m_downloadList = new Dictionary<Type, Queue<ITFSCommunicationInputInternal>>();
        private readonly Dictionary<Type, Queue<ITFSCommunicationInputInternal>> m_uploadList = new Dictionary<Type, Queue<ITFSCommunicationInputInternal>>();
        /// <summary>
        /// Both timers start dormant, with due time and period set to Infinite, and they run only
        /// when Change(0, Infinite) schedules one immediate callback.
        /// </summary>
        private readonly Timer m_s3UploadTimer;
        private readonly Timer m_s3DownloadTimer;
        /// <summary>
        /// Guards enqueueing into m_downloadList only; the download drain takes
        /// m_lockS3DownloadObject instead.
        /// </summary>
        private readonly object m_downloadLock = new object();
        /// <summary>
        /// Upload takes this lock to enqueue and UploadToS3 takes it with TryEnter. While a drain
        /// is running, Upload waits until that drain ends, and a callback that fires while a caller
        /// is enqueueing returns without draining.
        /// </summary>
        private readonly object m_lockS3UploadObject = new object();
        /// <summary>
        /// Held for the whole download drain; a timer callback that cannot take it returns at once,
        /// so at most one download drain runs at a time.
        /// </summary>
        private readonly object m_lockS3DownloadObject = new object();
        /// <summary>
        /// Keyed by IAttachmentFile, IConfigurationFile, IResultFile and ITestAttachmentFile, the
        /// same keys that index the upload and download queues.
        /// </summary>
        private readonly Dictionary<Type, ITFSCommunication> m_tfsCommunications = new Dictionary<Type, ITFSCommunication>();
        private readonly ILogger m_logger;
        /// <summary>
        /// Each field holds the helper from the most recent list call in its direction; every list
        /// Download or Upload replaces it, and Dispose and CancelDownloadResultFiles act only on
        /// whatever is held.
        /// </summary>
        private ParallelDownload m_parallelDownload;
        private ParallelUpload m_parallelUpload;

        /// <summary>
        /// Initializes a new instance of the <see cref="TFSOperations" /> class.
        /// </summary>
        /// <param name="is3Options">The is3 options.</param>
        /// <param name="logger">The logger</param>
        public TFSOperations(ITFSOptions is3Options, ILogger logger)
        {
            // The logger has to be assigned before the map is built, because the result-file
            // upload operation receives it.
            this.m_logger = logger;
            this.m_s3UploadTimer = new Timer(UploadToS3, null, Timeout.Infinite, Timeout.Infinite);
            this.m_s3DownloadTimer = new Timer(DownloadFromS3, null, Timeout.Infinite, Timeout.Infinite);
            // Each pair of download and upload operations is bound to exactly one interface type;
            // the result-file upload is the only operation that receives the logger.
            this.m_tfsCommunications.Add(typeof(IAttachmentFile), new TFSCommunication.TFSCommunication(new AttachmentFileDownloadOperation(), new AttachmentFileUploadOperation()));
            this.m_tfsCommunications.Add(typeof(IConfigurationFile), new TFSCommunication.TFSCommunication(new ConfigurationFileDownloadOperation(), new ConfigurationFileUploadOperation()));
            this.m_tfsCommunications.Add(typeof(IResultFile), new TFSCommunication.TFSCommunication(new TMResultFileDownloadOperationOptimize(), new TMResultFileUploadOperation(this.m_logger)));
            this.m_tfsCommunications.Add(typeof(ITestAttachmentFile), new TFSCommunication.TFSCommunication(new TestAttachmentFileDownloadOperation(), new TestAttachmentFileUploadOperation()));
        }

        /// <summary>
        /// Gets the synchronization state of this instance.
        /// </summary>
        /// <value>
        /// The synchronization state.
        /// </value>
        public SynchroState SynchroState { get; private set; }

        /// <summary>
        /// Downloads the specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="filedownloadCompletedAction">The filedownload completed action.</param>
        /// <param name="serverSessionToken">Session token.</param>
        public void Download(ITFSCommunicationInput file, Action<List<FileDownloadEventArgs>> filedownloadCompletedAction, string serverSessionToken)
        {
            // The checks run in order result, configuration, test attachment, attachment, and the
            // first match wins, so a file implementing several interfaces goes into the earliest
            // queue. A file matching none is not queued and its callback is never called.
            lock (this.m_downloadLock)
            {
                if (file.File is IResultFile)
                {
                    EnqueueForDownload(typeof(IResultFile), file, filedownloadCompletedAction, serverSessionToken);
                }
                else if (file.File is IConfigurationFile)
                {
                    EnqueueForDownload(typeof(IConfigurationFile), file, filedownloadCompletedAction, serverSessionToken);
                }
                else if (file.File is ITestAttachmentFile)
                {
                    EnqueueForDownload(typeof(ITestAttachmentFile), file, filedownloadCompletedAction, serverSessionToken);
                }
                else if (file.File is IAttachmentFile)
                {
                    EnqueueForDownload(typeof(IAttachmentFile), file, filedownloadCompletedAction, serverSessionToken);
                }
            }

            // Schedules one immediate drain after the lock is released; if a drain is already
            // running, the new callback finds m_lockS3DownloadObject taken and returns.
            this.m_s3DownloadTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Downloads the specified file.
        /// </summary>
        /// <typeparam name="T">Type of file to download</typeparam>
        /// <param name="file">The file.</param>
        /// <param name="serverSessionToken">Session token.</param>
        /// <returns>whether the file was downloaded.</returns>
        public bool Download<T>(ITFSCommunicationInput file, string serverSessionToken) where T : IFile
        {
            // Runs synchronously on the caller's thread and skips the queues. The indexer throws
            // KeyNotFoundException for a T outside the four registered interfaces, so the null
            // test covers only a null value stored in the map.
            ITFSCommunication tfsCommunication = this.m_tfsCommunications[typeof(T)];
            return tfsCommunication != null && tfsCommunication.FileDownloadOperation.Download(file, serverSessionToken).IsFileDownloaded;
        }

        /// <summary>
        /// Uploads the specified input list.
        /// </summary>
        /// <param name="inputList">The input list.</param>
        /// <param name="fileUploadCompletedAction">The file upload completed action.</param>
        /// <param name="serverSessionToken">Session token.</param>
        public void Upload(List<ITFSCommunicationInput> inputList, Action<List<FileUploadEventArgs>> fileUploadCompletedAction, string serverSessionToken)
        {
            // A new ParallelUpload is built over the shared operation map on every call and
            // replaces any earlier one, which Dispose will then not reach.
            this.m_parallelUpload = new ParallelUpload(this.m_tfsCommunications, this.m_logger);
            this.m_parallelUpload.Upload(inputList, fileUploadCompletedAction, serverSessionToken);
        }

        /// <summary>
        /// Uploads the specified input list.
        /// </summary>
        /// <param name="inputList">The input list.</param>
        /// <param name="fileUploadCompletedAction">The file upload completed action.</param>
        /// <param name="userAuthentication">Authentication.</param>
        public void Upload(List<ITFSCommunicationInput> inputList, Action<List<FileUploadEventArgs>> fileUploadCompletedAction, IUserAuthentication userAuthentication)
        {
            // Same as the session-token overload, except that the helper authenticates with the
            // IUserAuthentication value.
            this.m_parallelUpload = new ParallelUpload(this.m_tfsCommunications, this.m_logger);
            this.m_parallelUpload.Upload(inputList, fileUploadCompletedAction, userAuthentication);
        }

        /// <summary>
        /// Uploads the specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="fileUploadCompletedAction">The file upload completed action.</param>
        /// <param name="serverSessionToken">Session token.</param>
        public void Upload(ITFSCommunicationInput file, Action<List<FileUploadEventArgs>> fileUploadCompletedAction, string serverSessionToken)
        {
            // Same dispatch order as the single-file Download; a file matching none of the four
            // interfaces is not queued and gets no callback.
            lock (this.m_lockS3UploadObject)
            {
                if (file.File is IResultFile)
                {
                    EnqueueForUpload(typeof(IResultFile), file, fileUploadCompletedAction, serverSessionToken);
                }
                else if (file.File is IConfigurationFile)
                {
                    EnqueueForUpload(typeof(IConfigurationFile), file, fileUploadCompletedAction, serverSessionToken);
                }
                else if (file.File is ITestAttachmentFile)
                {
                    EnqueueForUpload(typeof(ITestAttachmentFile), file, fileUploadCompletedAction, serverSessionToken);
                }
                else if (file.File is IAttachmentFile)
                {
                    EnqueueForUpload(typeof(IAttachmentFile), file, fileUploadCompletedAction, serverSessionToken);
                }
            }

            // Schedules one immediate drain outside the lock, so the callback can take
            // m_lockS3UploadObject.
            this.m_s3UploadTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Uploads the specified name.
        /// </summary>
        /// <typeparam name="T">Type of file to upload</typeparam>
        /// <param name="name">The name.</param>
        /// <param name="serverSessionToken">Session token.</param>
        /// <returns>whether the file was uploaded.</returns>
        public bool Upload<T>(ITFSCommunicationInput name, string serverSessionToken) where T : IFile
        {
            // Synchronous and outside the queues; a T that is not a registered interface makes the
            // indexer throw KeyNotFoundException.
            ITFSCommunication tfsCommunication = this.m_tfsCommunications[typeof(T)];
            return tfsCommunication != null && tfsCommunication.FileUploadOperation.Upload(name, serverSessionToken).IsFileUploaded;
        }

        /// <summary>
        /// Downloads the specified file list.
        /// </summary>
        /// <param name="fileList">The file list.</param>
        /// <param name="fileDownloadCompletedAction">The file download completed callback.</param>
        /// <param name="serverSessionToken">Session token.</param>
        public void Download(List<ITFSCommunicationInput> fileList, Action<List<FileDownloadEventArgs>> fileDownloadCompletedAction, string serverSessionToken)
        {
            // A new ParallelDownload replaces any earlier one, and CancelDownloadResultFiles then
            // reaches only this new instance.
            this.m_parallelDownload = new ParallelDownload(this.m_tfsCommunications, this.m_logger);
            this.m_parallelDownload.Download(fileList, fileDownloadCompletedAction, serverSessionToken);
        }

        /// <summary>
        /// Downloads the specified file list.
        /// </summary>
        /// <param name="fileList">The file list.</param>
        /// <param name="fileDownloadCompletedAction">The file download completed action.</param>
        /// <param name="userAuthentication">Authentication.</param>
        public void Download(List<ITFSCommunicationInput> fileList, Action<List<FileDownloadEventArgs>> fileDownloadCompletedAction, IUserAuthentication userAuthentication)
        {
            // Same as the session-token overload, except that the helper authenticates with the
            // IUserAuthentication value.
            this.m_parallelDownload = new ParallelDownload(this.m_tfsCommunications, this.m_logger);
            this.m_parallelDownload.Download(fileList, fileDownloadCompletedAction, userAuthentication);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // A helper is null when no list call in that direction has been made.
            if (this.m_parallelDownload != null)
            {
                this.m_parallelDownload.Dispose();
            }

            if (this.m_parallelUpload != null)
            {
                this.m_parallelUpload.Dispose();
            }
        }

        /// <summary>
        /// Timer callback, with state always null. It drains the download queues in fixed order:
        /// configuration, result, attachment, test attachment, each until empty.
        /// </summary>
        private void DownloadFromS3(object state)
        {
            if (Monitor.TryEnter(this.m_lockS3DownloadObject))
            {
                // Sets the bit before work starts; the XOR in finally clears it again because this
                // same bit was just set.
                SynchroState |= SynchroState.DownloadingDataFromServer;
                try
                {
                    DequeueAndDownloadFromS3(typeof(IConfigurationFile));

                    DequeueAndDownloadFromS3(typeof(IResultFile));

                    DequeueAndDownloadFromS3(typeof(IAttachmentFile));

                    DequeueAndDownloadFromS3(typeof(ITestAttachmentFile));
                }
                finally
                {
                    SynchroState ^= SynchroState.DownloadingDataFromServer;
                }

                // Released only after the flag is cleared, so a later timer callback can start the
                // next drain.
                Monitor.Exit(this.m_lockS3DownloadObject);
            }
        }

        /// <summary>
        /// Upload counterpart of DownloadFromS3, with the same type order; it uses TryEnter on the
        /// same lock that Upload holds while enqueueing.
        /// </summary>
        private void UploadToS3(object state)
        {
            if (Monitor.TryEnter(this.m_lockS3UploadObject))
            {
                SynchroState |= SynchroState.SendingDataToServer;
                try
                {
                    DequeueAndUploadToS3(typeof(IConfigurationFile));

                    DequeueAndUploadToS3(typeof(IResultFile));

                    DequeueAndUploadToS3(typeof(IAttachmentFile));

                    DequeueAndUploadToS3(typeof(ITestAttachmentFile));

                }
                finally
                {
                    SynchroState ^= SynchroState.SendingDataToServer;
                }
                Monitor.Exit(this.m_lockS3UploadObject);
            }
        }

        /// <summary>
        /// Drains one type's queue until it is empty. Each dequeued item is uploaded synchronously
        /// with its own session token and reported exactly once through its callback in finally,
        /// whether the upload returned or threw.
        /// </summary>
        private void DequeueAndUploadToS3(Type type)
        {
            ITFSCommunicationInputInternal fileToUpload = null;
            IUploadResult uploadResult = null;
            FileUploadEventArgs fileUploadEventArgs = null;
            string messageCode = string.Empty;
            string message = string.Empty;

            // ContainsKey is needed because a type has no queue until its first enqueue.
            while (this.m_uploadList.ContainsKey(type) && this.m_uploadList[type].Count > 0)
            {
                try
                {
                    fileToUpload = this.m_uploadList[type].Dequeue();
                    fileUploadEventArgs = new FileUploadEventArgs(fileToUpload.TFSCommunicationInput.File, false);
                    uploadResult = this.m_tfsCommunications[type].FileUploadOperation.Upload(fileToUpload.TFSCommunicationInput, fileToUpload.ServerSessionToken);
                    // Result may be null or empty. Only when it has entries does the first entry
                    // give the logical name written back onto the file and the code and message
                    // copied into the event.
                    if (uploadResult.Result != null && uploadResult.Result.Any())
                    {
                        ((IAttachmentFileInternal)fileToUpload.TFSCommunicationInput.File).FileLogicalName = uploadResult.Result.First().LogicalName;
                        messageCode = uploadResult.Result.FirstOrDefault().Code;
                        message = uploadResult.Result.FirstOrDefault().Message;
                    }
                    fileUploadEventArgs = new FileUploadEventArgs(fileToUpload.TFSCommunicationInput.File, uploadResult.IsFileUploaded)
                    {
                        MessageCode = messageCode,
                        Message = message
                    };
                }
                catch (Exception e)
                {
                    // fileToUpload is null only if nothing was dequeued. Otherwise the event
                    // carries the exception, and it is marked uploaded only if an uploadResult
                    // reported IsFileUploaded.
                    if (fileToUpload != null)
                    {
                        fileUploadEventArgs = new FileUploadEventArgs(fileToUpload.TFSCommunicationInput.File, uploadResult != null && uploadResult.IsFileUploaded)
                        {
                            Exception = e
                        };
                    }
                }
                finally
                {
                    if (fileToUpload != null)
                    {
                        // A null callback means the item's outcome is not reported; otherwise the
                        // single event is wrapped in a one-element list.
                        if (fileToUpload.FileUploadCompletedAction != null)
                        {
                            List<FileUploadEventArgs> fileUploadEventArgses = new List<FileUploadEventArgs>()
                            {
                                fileUploadEventArgs
                            };
                            fileToUpload.FileUploadCompletedAction(fileUploadEventArgses);
                        }
                    } 
                }
            }
        }

        /// <summary>
        /// Download counterpart of DequeueAndUploadToS3: it drains one type's queue item by item
        /// and calls each item's callback in finally.
        /// </summary>
        private void DequeueAndDownloadFromS3(Type type)
        {
            ITFSCommunicationInputInternal fileToDownload = null;
            IDownloadResult downloadResult = null;
            FileDownloadEventArgs fileDownloadEventArgs = null;
            while (this.m_downloadList.ContainsKey(type) && this.m_downloadList[type].Count > 0)
            {
                try
                {
                    fileToDownload = this.m_downloadList[type].Dequeue();
                    fileDownloadEventArgs = new FileDownloadEventArgs(fileToDownload.TFSCommunicationInput.File, false);
                    downloadResult = this.m_tfsCommunications[type].FileDownloadOperation.Download(fileToDownload.TFSCommunicationInput, fileToDownload.ServerSessionToken);
                    fileDownloadEventArgs = new FileDownloadEventArgs(fileToDownload.TFSCommunicationInput.File, downloadResult.IsFileDownloaded);
                }
                catch (Exception e)
                {
                    // Only a WebException whose Response is an HttpWebResponse has a status code
                    // to inspect; every other exception is passed to the callback unchanged.
                    WebException webException = e as WebException;
                    HttpWebResponse httpWebResponse = webException != null ? webException.Response as HttpWebResponse : null;
                    if (fileToDownload != null)
                    {
                        if (httpWebResponse != null)
                        {
                            // For example, a response with status 422 or BadGateway (502) is
                            // reported as a FileNotFoundOnServerException carrying e.Message and e
                            // as inner exception, while a 404 or 500 is reported as e itself.
                            if (httpWebResponse.StatusCode == (HttpStatusCode)422 || httpWebResponse.StatusCode == HttpStatusCode.BadGateway)
                            {
                                fileDownloadEventArgs = new FileDownloadEventArgs(fileToDownload.TFSCommunicationInput.File, downloadResult != null && downloadResult.IsFileDownloaded)
                                {
                                    Exception = new FileNotFoundOnServerException(e.Message, e)
                                };
                            }
                            else
                            {
                                fileDownloadEventArgs = new FileDownloadEventArgs(fileToDownload.TFSCommunicationInput.File, downloadResult != null && downloadResult.IsFileDownloaded)
                                {
                                    Exception = e
                                };
                            }
                        }
                        else
                        {
                            fileDownloadEventArgs = new FileDownloadEventArgs(fileToDownload.TFSCommunicationInput.File, downloadResult != null && downloadResult.IsFileDownloaded)
                            {
                                Exception = e
                            };
                        }
                    }
                }
                finally
                {
                    if (fileToDownload != null)
                    {
                        if (fileToDownload.FileDownloadCompletedAction != null)
                        {
                            List<FileDownloadEventArgs> fileDownloadEventArgses = new List<FileDownloadEventArgs>() { fileDownloadEventArgs };
                            fileToDownload.FileDownloadCompletedAction(fileDownloadEventArgses);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the input with its token and callback and appends it to the type's queue, creating
        /// the queue on first use. The caller must hold m_lockS3UploadObject, as Upload does, since
        /// the dictionary and queues are not synchronized.
        /// </summary>
        private void EnqueueForUpload(Type type, ITFSCommunicationInput file, Action<List<FileUploadEventArgs>> fileUploadCompletedAction, string serverSessionToken)
        {
            TFSCommunicationInputInternal input = new TFSCommunicationInputInternal(file, serverSessionToken)
            {
                FileUploadCompletedAction = fileUploadCompletedAction
            };
            if (this.m_uploadList.ContainsKey(type))
            {
                this.m_uploadList[type].Enqueue(input);
            }
            else
            {
                Queue<ITFSCommunicationInputInternal> value = new Queue<ITFSCommunicationInputInternal>();
                value.Enqueue(input);
                this.m_uploadList.Add(type, value);
            }
        }

        /// <summary>
        /// Same as EnqueueForUpload for the download side; the caller must hold m_downloadLock, as
        /// Download does.
        /// </summary>
        private void EnqueueForDownload(Type type, ITFSCommunicationInput file, Action<List<FileDownloadEventArgs>> filedownloadCompletedAction, string serverSessionToken)
        {
            TFSCommunicationInputInternal input = new TFSCommunicationInputInternal(file, serverSessionToken)
            {
                FileDownloadCompletedAction = filedownloadCompletedAction
            };
            if (this.m_downloadList.ContainsKey(type))
            {
                this.m_downloadList[type].Enqueue(input);
            }
            else
            {
                Queue<ITFSCommunicationInputInternal> value = new Queue<ITFSCommunicationInputInternal>();
                value.Enqueue(input);
                this.m_downloadList.Add(type, value);
            }
        }

        /// <summary>
        /// Used to signal the downloader that the download should stop.
        /// </summary>
        /// <param name="isDownloadCancelled">Whether the download is cancelled</param>
        public void CancelDownloadResultFiles(bool isDownloadCancelled)
        {
            // m_parallelDownload stays null until a list Download has been made, so calling this
            // earlier throws NullReferenceException; only the most recent ParallelDownload is
            // signalled.
            m_parallelDownload.CancelDownloadResultFiles(isDownloadCancelled);
        }

    }
}
