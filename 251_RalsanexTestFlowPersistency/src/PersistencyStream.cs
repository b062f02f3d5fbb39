namespace Ralsanex.TestFlow.Persistency
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// The server side of a job: downloads a job's synchronisation messages from the server's job queue and
    /// publishes the local changes to it (ServerCommunicationConstants gives the routes).
    /// </summary>
    public class PersistencyStream : IPersistencyStream
    {
        private readonly IStreamPersistencyOptions m_options;
        private readonly IUploadJobValidator m_uploadJobValidator;
        private readonly IDownloadJobValidator m_downloadJobValidator;
        private readonly IUser m_currentLoggedInUser;
        private readonly ILogger m_logger;
        private IJob m_job;

        public PersistencyStream(IStreamPersistencyOptions streamPersistencyOptions, IUploadJobValidator uploadJobValidator,
            IDownloadJobValidator downloadJobValidator, IUser currentLoggedInUser, ILogger logger)
        {
            m_options = streamPersistencyOptions;
            m_uploadJobValidator = uploadJobValidator;
            m_downloadJobValidator = downloadJobValidator;
            m_currentLoggedInUser = currentLoggedInUser;
            m_logger = logger;
            Name = streamPersistencyOptions.Name;
            SynchroState = SynchroState.Idle;
        }

        public event EventHandler<JobEntityReceivedEventArg> SyncObjectReceived;
        public event EventHandler<JobDownloadCompletedEventArgs> JobDownloadCompleted;
        public event EventHandler<EventArgs<bool>> JobReady;
        public event EventHandler<ExceptionEventArgs<Exception>> OnException;
        public event EventHandler<EventArgs<bool>> JobDeleted;
        public event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        public string Name { get; private set; }

        public SynchroState SynchroState { get; private set; }

        private string ServerSessionToken
        {
            get { return m_currentLoggedInUser != null ? m_currentLoggedInUser.ServerSessionToken : null; }
        }

        /// <summary>
        /// Reads the job's messages page by page (startIndex), hands each one on as received from a download,
        /// then tells whether the job was found.
        /// </summary>
        public void StartJobDownload(Guid jobId)
        {
            if (!m_downloadJobValidator.IsAllowedOperation())
            {
                return;
            }

            SynchroState |= SynchroState.DownloadingDataFromServer;
            try
            {
                var id = jobId.ToString();
                Post(ServerCommunicationConstants.DownloadJobInitUrl(m_options.ServerAddress, id), string.Empty);
                var received = 0;
                while (true)
                {
                    var parameters = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(MessageBodyConstants.StartIndex, received.ToString()) };
                    var response = new WebRequestHandler(ServerCommunicationConstants.DownloadJobDataUrl(m_options.ServerAddress, id, parameters), "GET", m_logger, ServerSessionToken).GetResponse();
                    var entities = JObject.Parse(response)[MessageBodyConstants.Data]?[MessageBodyConstants.Result]?[MessageBodyConstants.Entities]?.ToObject<Entity[]>();
                    if (entities == null || entities.Length == 0)
                    {
                        break;
                    }

                    foreach (var entity in entities)
                    {
                        SyncObjectReceived?.Invoke(this, new JobEntityReceivedEventArg(JObject.Parse(entity.Message), ReceivedObjectType.JobDownload));
                    }

                    received += entities.Length;
                }

                Post(ServerCommunicationConstants.DownloadJobCompleteUrl(m_options.ServerAddress, id), string.Empty);
                JobDownloadCompleted?.Invoke(this, new JobDownloadCompletedEventArgs(received > 0));
                JobReady?.Invoke(this, new EventArgs<bool>(received > 0));
            }
            catch (Exception ex)
            {
                m_logger.Error("PersistencyStream: StartJobDownload: ", ex);
                OnException?.Invoke(this, new ExceptionEventArgs<Exception>(ex));
            }
            finally
            {
                SynchroState &= ~SynchroState.DownloadingDataFromServer;
            }
        }

        public bool SubscribeJobForSync(IJob job)
        {
            m_job = job;
            return job != null;
        }

        public bool SubscribeJobForPublish(IJob job)
        {
            m_job = job;
            return job != null && m_uploadJobValidator.IsAllowedOperation();
        }

        public void BeginJobUpload(IJob job)
        {
            m_job = job;
            Post(ServerCommunicationConstants.UploadNewJobInitUrl(m_options.ServerAddress, job.ObjectUniqueIdentifier.ToString()), string.Empty);
        }

        public void EndJobUpload()
        {
            Post(ServerCommunicationConstants.UploadNewJobCompleteUrl(m_options.ServerAddress, m_job.ObjectUniqueIdentifier.ToString()), string.Empty);
        }

        /// <summary>
        /// Sends the messages of one entity type in one body; test messages go to the test queue, the others to
        /// the job queue. False when the user may not upload, nothing is subscribed or the server fails.
        /// </summary>
        public bool Publish<T>(IEnumerable<string> syncJSonObjects, Type entity)
        {
            if (m_job == null || !m_uploadJobValidator.IsAllowedOperation())
            {
                return false;
            }

            var id = m_job.ObjectUniqueIdentifier.ToString();
            var url = typeof(ITest).IsAssignableFrom(entity)
                ? ServerCommunicationConstants.PublishTestUrl(m_options.ServerAddress, id)
                : ServerCommunicationConstants.PublishJobUrl(m_options.ServerAddress, id);
            var body = new EntitiesList { Entities = syncJSonObjects.Select(json => new Entity { Message = json }).ToArray() };
            SynchroState |= SynchroState.SendingDataToServer;
            try
            {
                Post(url, JsonConvert.SerializeObject(body));
                return true;
            }
            catch (Exception ex)
            {
                m_logger.Error("PersistencyStream: Publish: ", ex);
                OnException?.Invoke(this, new ExceptionEventArgs<Exception>(ex));
                return false;
            }
            finally
            {
                SynchroState &= ~SynchroState.SendingDataToServer;
            }
        }

        public bool DeleteJob(Guid jobId, IEnumerable<string> deleteJobEntityMessage)
        {
            var body = new EntitiesList { Entities = deleteJobEntityMessage.Select(json => new Entity { Message = json }).ToArray() };
            try
            {
                Post(ServerCommunicationConstants.PublishJobUrl(m_options.ServerAddress, jobId.ToString()), JsonConvert.SerializeObject(body));
                JobDeleted?.Invoke(this, new EventArgs<bool>(true));
                return true;
            }
            catch (Exception ex)
            {
                m_logger.Error("PersistencyStream: DeleteJob: ", ex);
                OnException?.Invoke(this, new ExceptionEventArgs<Exception>(ex));
                return false;
            }
        }

        private void Post(string url, string body)
        {
            new WebRequestHandler(url, "POST", body, m_logger, ServerSessionToken).GetResponse();
        }
    }
}
