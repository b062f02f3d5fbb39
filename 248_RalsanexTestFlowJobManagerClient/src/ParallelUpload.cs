/*
 * Uploads a list of inputs in batches, running each batch on parallel workers, and reports the
 * per-file results gathered so far after each batch. Upload cuts the input into batches no larger
 * than ThreadConstants.UploadThreadCount and passes each one to StartUploadThreads, which starts
 * one worker per input and then blocks on an auto-reset event. Each UploadFile worker picks the
 * ITFSCommunication registered for the file's type, records the outcome in the shared status list
 * under a lock, and decrements a shared counter. The worker that brings the counter to zero
 * signals the event. Dispose sets a flag and signals the same event, so a blocked batch returns
 * and the loops stop.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.TFSCommunication;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DefinitionsUploadResult = Ralsanex.TestFlow.JobManager.Definitions.FileUploadEventArgs;
using TFSCommunicationUploadResult = Ralsanex.TestFlow.TFSCommunication.IUploadResult;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class ParallelUpload : IDisposable
    {
        /// <summary>
        /// Only Dispose sets this; the batch loops and the worker-start loop read it after each
        /// step and stop once it is true.
        /// </summary>
        private bool m_disposedValue;
        private readonly ILogger m_logger;
        /// <summary>
        /// Auto-reset, so each WaitOne in StartUploadThreads consumes one Set, which comes either
        /// from the last worker to finish or from Dispose.
        /// </summary>
        private readonly EventWaitHandle m_uploadFinishedEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Keyed by the interface type that UploadFile matches against each file's type. The
        /// constructor replaces this empty initial dictionary with the caller's instance, so the
        /// caller and this class share one dictionary.
        /// </summary>
        private readonly Dictionary<Type, ITFSCommunication> m_tfsCommunications = new Dictionary<Type, ITFSCommunication>();
        /// <summary>
        /// Holds one entry per file name with its latest outcome. It is never cleared, so each
        /// callback snapshot also includes files from earlier batches and earlier Upload calls.
        /// </summary>
        private List<DefinitionsUploadResult> m_fileStatusInfo;
        /// <summary>
        /// Guards the updates to m_fileStatusInfo that worker threads make.
        /// </summary>
        private readonly Object m_resultLock = new object();

        public ParallelUpload(Dictionary<Type, ITFSCommunication> tfsCommunications, ILogger logger)
        {
            m_fileStatusInfo = new List<DefinitionsUploadResult>();
            m_tfsCommunications = tfsCommunications;
            m_logger = logger;
        }

        /// <summary>
        /// Runs the batches in order with one fixed session token, recomputing the batch size from
        /// the remaining count after each batch. For example, with a limit of 10 and 25 inputs,
        /// batches start at indexes 0, 10 and 20 with sizes 10, 10 and 5. An empty list gives a
        /// step of 0, so the loop never runs. Exceptions are logged and not rethrown.
        /// </summary>
        public void Upload(List<ITFSCommunicationInput> inputList, Action<List<DefinitionsUploadResult>> fileUploadCompletedAction, String serverSessionToken)
        {
            try
            {
                int stepUpalodThreadCount = inputList.Count() > ThreadConstants.UploadThreadCount ? ThreadConstants.UploadThreadCount : inputList.Count();
                int uploadThreadCount = stepUpalodThreadCount;

                int totalInputCount = inputList.Count();
                m_logger.Debug("TFSOperations: ", "Upload:Before upload thread loop : " + totalInputCount);
                for (int index = 0; index < inputList.Count(); index += stepUpalodThreadCount)
                {
                    var uploadInputs = inputList.GetRange(index, uploadThreadCount);
                    m_logger.Debug("TFSOperations: ", "Parallel Upload Index-" + index + " element count-" + totalInputCount);
                    StartUploadThreads(uploadInputs, serverSessionToken);
                    totalInputCount = totalInputCount - uploadThreadCount;
                    uploadThreadCount = totalInputCount > ThreadConstants.UploadThreadCount ? ThreadConstants.UploadThreadCount : totalInputCount;
                    // This is checked after the batch returns, because Dispose releases the wait
                    // early; when it is set, no callback is made for that batch.
                    if (m_disposedValue)
                    {
                        m_logger.Debug("TFSOperations: ", "Upload: IsNetworkDown or dispose");
                        break;
                    }
                    // The callback gets a copy, so later batches adding results do not change the
                    // list it holds.
                    var fileUploadStatus = new List<DefinitionsUploadResult>(m_fileStatusInfo);

                    if (fileUploadCompletedAction != null)
                    {
                        fileUploadCompletedAction.Invoke(fileUploadStatus);
                    }
                }
            }
            catch (Exception exception)
            {
                m_logger.Error("TFSOperations: Upload: Exception:", exception);
            }
        }

        /// <summary>
        /// Uses the same batching as the token overload, but reads the token from the current login
        /// user before every batch, so a token that changes between batches is picked up. A null
        /// userAuthentication sends String.Empty. A non-null one with no current user ends the loop
        /// before that batch starts.
        /// </summary>
        public void Upload(List<ITFSCommunicationInput> inputList, Action<List<DefinitionsUploadResult>> fileUploadCompletedAction, IUserAuthentication userAuthentication)
        {
            try
            {
                int stepUploadThreadCount = inputList.Count() > ThreadConstants.UploadThreadCount ? ThreadConstants.UploadThreadCount : inputList.Count();
                int uploadThreadCount = stepUploadThreadCount;

                int totalInputCount = inputList.Count();
                m_logger.Debug("TFSOperations: ", "Upload:Before upload thread loop : " + totalInputCount);
                for (int index = 0; index < inputList.Count(); index += stepUploadThreadCount)
                {
                    string serverSessionToken = String.Empty;
                    if (userAuthentication != null)
                    {
                        if (userAuthentication.CurrentLoginUser == null)
                        {
                            m_logger.Debug("TFSOperations: ", "CurrentLoginUser == null");
                            break;
                        }
                        serverSessionToken = userAuthentication.CurrentLoginUser.IAMToken;
                    }
                    var uploadInputs = inputList.GetRange(index, uploadThreadCount);
                    m_logger.Debug("TFSOperations: ", "Parallel Upload Index-" + index + " element count-" + uploadThreadCount);
                    StartUploadThreads(uploadInputs, serverSessionToken);
                    totalInputCount = totalInputCount - uploadThreadCount;
                    uploadThreadCount = totalInputCount > ThreadConstants.UploadThreadCount ? ThreadConstants.UploadThreadCount : totalInputCount;
                    if (m_disposedValue)
                    {
                        m_logger.Debug("TFSOperations: ", "Upload: IsNetworkDown or dispose");
                        break;
                    }
                    var fileUploadStatus = new List<DefinitionsUploadResult>(m_fileStatusInfo);

                    if (fileUploadCompletedAction != null)
                    {
                        fileUploadCompletedAction.Invoke(fileUploadStatus);
                    }
            }
            }
            catch (Exception exception)
            {
                m_logger.Error("TFSOperations: Upload: Exception:", exception);
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Workers already running are not stopped; Dispose only releases the current wait and
        /// keeps the loops from starting new batches or workers.
        /// </summary>
        public void Dispose()
        {
            m_disposedValue = true;

            //Release a pending wait for the upload threads.
            if (m_uploadFinishedEvent != null)
            {
                m_uploadFinishedEvent.Set();
            }
        }
        #endregion

        /// <summary>
        /// Starts one worker per input, each given the result of Copy() rather than the list
        /// element, then blocks until the last worker or Dispose signals. The lambdas capture
        /// interlockedThreadCount, so every worker decrements the same variable even though it is
        /// passed by ref.
        /// </summary>
        private void StartUploadThreads(List<ITFSCommunicationInput> inputList, String serverSessionToken)
        {
            m_logger.Debug("TFSOperations: ", "Upload: StartUploadThreads");
            int interlockedThreadCount = inputList.Count;
            //Get Start time
            Stopwatch stopWatch = Stopwatch.StartNew();
            foreach (var inputEntity in inputList.ToList())
            {
                var uploadInput = inputEntity.Copy();
                // Both branches run the same UploadFile call; this only chooses between pool work
                // items and dedicated threads.
                if (ThreadConstants.UseThreadPoolToUploadDownloadResultFiles())
                {
                    ThreadPool.QueueUserWorkItem(x => UploadFile(serverSessionToken, uploadInput, ref interlockedThreadCount));
                }
                else
                {
                    Thread sendThread = new Thread(() => UploadFile(serverSessionToken, uploadInput, ref interlockedThreadCount));
                    sendThread.Start();
                }
                // Starts are spaced 100 ms apart, so launching a batch of 10 takes about a second.
                Thread.Sleep(100);
                // When disposed here, the remaining inputs get no worker, and the wait below still
                // returns because Dispose has already set the event.
                if (m_disposedValue)
                {
                    m_logger.Debug("TFSOperations: ", "Upload: StartUploadThreads : NetworkDown");
                    break;
                }
            }
            //Wait here until all uploads are complete or the instance is disposed.
            m_uploadFinishedEvent.WaitOne();
            stopWatch.Stop();
            //Get total elapsed time, in milliseconds.
            var longTotalElapsedTime = stopWatch.ElapsedMilliseconds;
            m_logger.Debug("TFSOperations: ", "StartUploadThreads:Time required to attempt upload in msec: " + longTotalElapsedTime + " Files: " + inputList.Count);
        }

        /// <summary>
        /// A down network or an exception becomes an UploadResult that carries the exception. The
        /// finally block decrements the counter on every path, so the batch wait can end.
        /// </summary>
        private void UploadFile(String serverSessionToken, ITFSCommunicationInput uploadInput, ref int interlockedThreadCount)
        {
            TFSCommunicationUploadResult result = null;
            try
            {
                if (!TFSCommonUtils.IsNetworkDown())
                {
                    var entityType = uploadInput.File.GetType();

                    // An interface type is used as the key directly. For a class, the key must be
                    // an interface the class implements that its base class does not, so
                    // interfaces inherited from the base are ignored. A type with no base class,
                    // or with no matching key, leaves type null.
                    var type = entityType.IsInterface ? entityType : m_tfsCommunications.Keys.FirstOrDefault(t => entityType.BaseType != null &&
                      entityType.GetInterfaces().Except(entityType.BaseType.GetInterfaces()).Any(i => i == t));

                    // With no matching registration nothing is uploaded and result stays null. No
                    // status entry is written for this file, but the counter is still decremented.
                    if (type != null)
                    {
                        result = m_tfsCommunications[type].FileUploadOperation.Upload(uploadInput, serverSessionToken);
                    }
                }
                else
                {
                    m_logger.Debug("TFSOperations: ", "UploadFile: Unable to connect to the remote server");
                    result = new UploadResult()
                    {
                        Exception = new Exception("Unable to connect to the remote server"),
                    };
                }
            }
            catch (Exception exception)
            {
                m_logger.Debug("TFSOperations: ", "UploadFile: Exception: " + exception.Message);

                result = new UploadResult()
                {
                    Exception = exception,
                };
            }
            finally
            {
                if (result != null)
                {
                    lock (m_resultLock)
                    {
                        m_logger.Debug("TFSOperations: ", "UploadFile: FileName - " + uploadInput.File.FileName + " Is Uploaded: " + result.IsFileUploaded.ToString());
                        // Entries are keyed by FileName: a file seen again, in a later batch or a
                        // later call, replaces its old entry instead of adding a second one.
                        var file = m_fileStatusInfo.FirstOrDefault(x => x.File.FileName == uploadInput.File.FileName);
                        if (file != null)
                            m_fileStatusInfo.Remove(file);
                        m_fileStatusInfo.Add(new DefinitionsUploadResult(uploadInput.File, result.IsFileUploaded)
                        {
                            TestId = uploadInput.TestId,
                            Exception = result.Exception,
                        });
                    }
                }
                //Interlocked.Decrement is an atomic operation, avoiding any race conditions on the counter
                if (Interlocked.Decrement(ref interlockedThreadCount) == 0)
                {
                    m_logger.Debug("TFSOperations: ", "UploadFile: Completed");
                    //Only the thread which has 0 gets here, hence avoiding the 2nd thread to signalling the wait function.

                    //Signal that the upload has been completed
                    if (m_uploadFinishedEvent != null)
                    {
                        m_uploadFinishedEvent.Set();
                    }
                }
            }
        }
    }
}
