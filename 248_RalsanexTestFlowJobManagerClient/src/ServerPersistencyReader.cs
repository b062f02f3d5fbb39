/*
 * Relays a job's server-side sync stream to subscribers. Stream events are re-raised directly,
 * except received sync objects, which go to a JobDeserializer that merges them into Job and raises
 * its own events, which are forwarded in turn. The constructor subscribes to the stream at once,
 * but the deserializer exists only after CreateJobWrapper or SubscribeJobForSync has built it
 * around Job. One of those two must therefore run before any sync object arrives. Dispose detaches
 * the stream handlers again.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class ServerPersistencyReader : IServerPersistencyReader, IDisposable
    {
        private readonly IPersistencyStream m_persistencyStream;
        private readonly ILogger m_logger;
        /// <summary>
        /// True from StartJobDownload until the stream reports that the download is complete.
        /// </summary>
        private bool m_jobIsDownloading;
        private bool m_disposedValue = false;
        public IJob Job { get; private set; }
        private IJobDeserializer m_jobDeserializer;
        /// <summary>
        /// Holds the stream's subscription result, so a failed subscription allows a later call to
        /// try again, while a successful one makes further calls do nothing.
        /// </summary>
        private bool m_isSubscribedForSync = false;
        public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
        public event EventHandler<EventArgs<bool>> JobReady;
        public event EventHandler<JobDownloadCompletedEventArgs> JobDownloadCompleted;
        public event EventHandler<EventArgs<bool>> JobDeleted;
        public event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;
        public event EventHandler<ExceptionEventArgs<Exception>> OnException;
        public event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        public ServerPersistencyReader(ILogger logger, IPersistencyStream persistencyStream, IPersistencyJobEntityFactory persistencyJobEntityFactory)
        {
            m_persistencyStream = persistencyStream;
            m_logger = logger;
            AddPersistencyHandler();
        }

        public IJob CreateJobWrapper(Guid jobId)
        {
            // The job is only a placeholder built from the id and a fixed name; its content is
            // filled in as the deserializer merges incoming sync objects.
            IJobInternal job = new Job(jobId, "WrapperForServerJob");
            Job = job;
            // The cast needs Job to be the concrete Job class, which holds because the job was
            // just created above.
            m_jobDeserializer = new JobDeserializer((Job)Job);
            return job;
        }

        public void StartJobDownload()
        {
            m_jobIsDownloading = true;
            // Requires CreateJobWrapper first: Job must be set and implement ISynchroObject, whose
            // identifier tells the stream which job to download.
            m_persistencyStream.StartJobDownload(((ISynchroObject)Job).ObjectUniqueIdentifier);
            // Each call adds another set of forwarding handlers to the current deserializer, so
            // two calls on the same deserializer raise every forwarded event twice.
            RegisterSerializerEvents();
        }

        public void SubscribeJobForSync(IJob job)
        {
            if (!m_isSubscribedForSync)
            {
                m_logger.Debug("PersistencyStream:", "ServerPersistencyReader: SubscribeJobForSync");
                Job = job;
                // A new deserializer replaces any earlier one, and the cast requires the given job
                // to be the concrete Job class.
                m_jobDeserializer = new JobDeserializer((Job) Job);
                RegisterSerializerEvents();
                m_isSubscribedForSync = m_persistencyStream.SubscribeJobForSync(job);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposedValue)
            {
                if (disposing)
                {
                    if (m_persistencyStream != null)
                    {
                        m_persistencyStream.SyncObjectReceived -= ReceivedSyncObjectFromStream;
                        m_persistencyStream.JobDownloadCompleted -= OnJobDownloadCompleted;
                        m_persistencyStream.JobReady -= OnJobReady;
                        m_persistencyStream.JobDeleted -= OnJobDeleted;
                        m_persistencyStream.OnException -= OnSynchroException;
                        m_persistencyStream.JobCategoryChanged -= OnJobCategoryChanged;
                    }

                }
            }
            // The flag is set outside the check, so a repeated call finds it set and skips the
            // unhooking. Handlers attached to the deserializer stay in place.
            m_disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #region private methods
        /// <summary>
        /// Runs from the constructor, so stream events reach this instance from construction until
        /// Dispose.
        /// </summary>
        private void AddPersistencyHandler()
        {
            m_persistencyStream.SyncObjectReceived += ReceivedSyncObjectFromStream;
            m_persistencyStream.JobDownloadCompleted += OnJobDownloadCompleted;
            m_persistencyStream.JobReady += OnJobReady;
            m_persistencyStream.JobDeleted += OnJobDeleted;
            m_persistencyStream.OnException += OnSynchroException;
            m_persistencyStream.JobCategoryChanged += OnJobCategoryChanged;
        }

        private void OnSynchroException(object sender, ExceptionEventArgs<Exception> e)
        {
            m_logger.Error("ServerPersistencyReader:OnSynchroException", e.InnerException);
            if (OnException != null)
            {
                OnException(this, e);
            }
        }

        private void OnJobDownloadCompleted(object sender, JobDownloadCompletedEventArgs eventArgs)
        {
            m_jobIsDownloading = false;
            if (JobDownloadCompleted != null)
            {
                JobDownloadCompleted(this, eventArgs);
            }
        }

        private void RegisterSerializerEvents()
        {
            // Events forwarded from the deserializer keep its sender s instead of this reader,
            // unlike the handlers for stream events, which pass this.
            m_jobDeserializer.JobUpdated += (s, e) =>
            {
                if (JobUpdated != null)
                {
                    JobUpdated(s, e);
                }
            };

            m_jobDeserializer.JobEntityDeleted += (s, e) =>
            {
                if (JobEntityDeleted != null)
                {
                    JobEntityDeleted(s, e);
                }
            };

            m_jobDeserializer.JobDeleted += (s, e) =>
            {
                if (JobDeleted != null)
                {
                    JobDeleted(s, e);
                }
            };

            m_jobDeserializer.OnException += (s, e) =>
            {
                // An incompatible version stops further sync objects from reaching the
                // deserializer by detaching the stream handler. Other exceptions leave syncing
                // running, and every exception is still forwarded.
                if (e.InnerException is InCompatibleVersionException)
                { 
                    m_persistencyStream.SyncObjectReceived -= ReceivedSyncObjectFromStream;
                }

                if (OnException != null)
                {
                    OnException(s, e);
                }
            };

            m_jobDeserializer.JobCategoryChanged += (s, e) =>
            {
                if (JobCategoryChanged != null)
                {
                    JobCategoryChanged(s, e);
                }
            };
        }

        private void OnJobReady(object sender, EventArgs<bool> e)
        {
            if (JobReady != null)
            {
                // Subscribers always receive true, whatever value the stream reported in e.
                JobReady(this, new EventArgs<bool>(true));
            }
        }

        /// <summary>
        /// JobDeleted can fire from both this stream handler and the deserializer lambda, so
        /// subscribers may see it from two senders.
        /// </summary>
        private void OnJobDeleted(object sender, EventArgs<bool> e)
        {
            if (JobDeleted != null)
            {
                JobDeleted(this, e);
            }
        }

        private void ReceivedSyncObjectFromStream(object sender, JobEntityReceivedEventArg jobEntityReceivedEventArg)
        {
            // The log entry contains the complete received entity text.
            m_logger.Debug("ServerPersistencyReader:", " ReceivedSyncObjectFromStream: SyncObject: " + jobEntityReceivedEventArg.SyncJSonJobEntity);
            // The merge targets the job the deserializer was built around, which is Job as it was
            // at the last CreateJobWrapper or SubscribeJobForSync call.
            m_jobDeserializer.DeserializeAndMerge(jobEntityReceivedEventArg.SyncJSonJobEntity, jobEntityReceivedEventArg.ReceivedObjectType);
        }

        /// <summary>
        /// The casts need Job to be set and implement IJobInternal, so this handler relies on
        /// CreateJobWrapper or SubscribeJobForSync having run before the event arrives.
        /// </summary>
        private void OnJobCategoryChanged(object sender, JobCategoryChangeEventArgs e)
        {
            // The category is changed only when it differs, so
            // repeated equal values raise no event.
            if (((IJobInternal)Job).JobCategory != e.JobCategory)
            {
                ((IJobInternal)Job).JobCategory = e.JobCategory;
                // For example, with Job in category A, an event carrying B stores B and is
                // re-raised with this reader as sender.
                if (JobCategoryChanged != null)
                {
                    JobCategoryChanged(this, e);
                }
            }
        }
        #endregion
    }
}
