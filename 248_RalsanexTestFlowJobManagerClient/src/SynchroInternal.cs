/*
 * Keeps a test job in step between a local on-disk store and a server-side stream store, and
 * re-raises the server-side events to its own subscribers. The constructor builds the local and
 * server readers and writers from the configuration and wires the server reader and writer events
 * to private handlers; Dispose removes those handlers again. Read loads a job locally or else
 * starts a server download, and the download-completed handler finishes the local save that Read
 * began. The save and delete methods call the server first and use its result to decide whether
 * the local copy keeps history or deleted-flag records. The Job property is shared state set by
 * Read, Save and the reader events, and most save, publish and delete paths cast it without a null
 * check.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Utility.Network;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Any of the local or server readers and writers may stay null when the matching options or
    /// persistency are absent, so every use of them is guarded.
    /// </summary>
    internal class SynchroInternal : ISynchroInternal, IDisposable
    {
        /// <summary>
        /// Concrete type rather than an interface, so Dispose can call Dispose on it directly.
        /// </summary>
        private readonly LocalPersistencyReader m_localPersistencyReader;
        private readonly ILocalPersistencyWriter m_localPersistencyWriter;
        private readonly IServerPersistencyReader m_serverPersistencyReader;
        private readonly IServerPersistencyWriter m_serverPersistencyWriter;
        private readonly IPersistencyLocal m_localPersistency;
        private readonly IPersistencyStream m_streamPersistency;
        private readonly ITFSOperations m_tfsOperations;
        private readonly ILogger m_logger;
        private readonly UserManagement m_userManagement;
        private readonly ITFSCommunicationOptions m_tfsCommunicationOptions;
        /// <summary>
        /// Set when the server reports the job deleted.
        /// </summary>
        private bool m_isJobDeletedOnServer = false;
        private bool m_disposedValue = false;
        /// <summary>
        /// Set by Read when it queues an asynchronous upload of a locally found job and cleared in
        /// the JobSyncedToServer handler; while set, SynchroState reports SendingDataToServer
        /// before any component state is checked.
        /// </summary>
        private bool m_isSendingDataToServer = false;
        /// <summary>
        /// Stays empty unless both local and stream options are configured; the configuration-file
        /// download in ServerPersistencyReaderJobUpdated is skipped while it is empty.
        /// </summary>
        private readonly String m_localPersistencyPath = String.Empty;
        /// <summary>
        /// Serializes SaveEntityAsync so the local save and the two server queue calls of one
        /// entity are not interleaved with another entity's.
        /// </summary>
        private readonly object m_saveEntityLock = new object();

        /// <summary>
        /// Throws ArgumentNullException only for a null configuration; a null user management is
        /// allowed and selects the anonymous branch for the stream persistency.
        /// </summary>
        public SynchroInternal(ILogger logger, ISynchroConfiguration synchroConfiguration, ITFSOperations operations, ITFSCommunicationOptions tfsCommunicationOptions, UserManagement userManagement)
        {
            m_userManagement = userManagement;

            if (synchroConfiguration == null)
            {
                throw new ArgumentNullException("synchroConfiguration");
            }

            m_logger = logger;
            m_tfsOperations = operations;
            m_tfsCommunicationOptions = tfsCommunicationOptions;

            // Taken once so the local persistency, path and stream persistency are all built for
            // the same user, or for none.
            IUser currentUser = (userManagement != null) ? userManagement.CurrentUser : null;

            // Without local options no local persistency is created, which in turn leaves the
            // local reader and writer null.
            if(synchroConfiguration.LocalPersistencyOptions != null)
                m_localPersistency = synchroConfiguration.PersistencyFactory.CreateLocalPersistency(currentUser, synchroConfiguration.LocalPersistencyOptions);

            if(m_localPersistency != null && synchroConfiguration.LocalPersistencyOptions != null && synchroConfiguration.StreamPersistencyOptions != null)
            {
                var localPersistencyPath = (currentUser != null) ? System.IO.Path.Combine(synchroConfiguration.LocalPersistencyOptions.Path, System.IO.Path.Combine(userManagement.CurrentUser.UserId, userManagement.CurrentUser.Tenant.AccountName)) : System.IO.Path.Combine(synchroConfiguration.LocalPersistencyOptions.Path, "Local");
                // The stream options receive the same path, so the stream persistency and the
                // configuration-file download work under one folder.
                synchroConfiguration.StreamPersistencyOptions.LocalPersistencyPath = localPersistencyPath;
                m_localPersistencyPath = localPersistencyPath;
            }

            // Three cases: the user's own role validators; a user without validators gets default
            // validators built with true; no user management gets default validators built with
            // false and a null user.
            if(userManagement != null && userManagement.UserRoleValidators != null)
                m_streamPersistency = synchroConfiguration.PersistencyFactory.CreateStreamPersistency(userManagement.UserRoleValidators.UploadJobValidator, userManagement.UserRoleValidators.DownloadJobValidator, synchroConfiguration.StreamPersistencyOptions, userManagement.CurrentUser, logger);
            else if(userManagement != null && userManagement.UserRoleValidators == null)
                m_streamPersistency = synchroConfiguration.PersistencyFactory.CreateStreamPersistency(new DefaultUploadJobValidator(true), new DefaultDownloadJobValidator(true), synchroConfiguration.StreamPersistencyOptions, userManagement.CurrentUser, logger);
            else
                m_streamPersistency = synchroConfiguration.PersistencyFactory.CreateStreamPersistency(new DefaultUploadJobValidator(false), new DefaultDownloadJobValidator(false), synchroConfiguration.StreamPersistencyOptions, null, logger);

            // The local reader and writer always exist together, as do the server reader and
            // writer below.
            if (m_localPersistency != null)
            {
                m_localPersistencyReader = new LocalPersistencyReader(m_logger, m_localPersistency);
                m_localPersistencyWriter = new LocalPersistencyWriter(m_logger, m_localPersistency);
            }

            if(m_streamPersistency != null)
            {
                m_serverPersistencyReader = new ServerPersistencyReader(m_logger, m_streamPersistency, new PersistencyJobEntityFactory());
                m_serverPersistencyWriter = new ServerPersistencyWriter(m_logger, m_streamPersistency, synchroConfiguration.StreamPersistencyOptions,
                     synchroConfiguration.LocalPersistencyOptions, m_tfsOperations, m_tfsCommunicationOptions, userManagement, synchroConfiguration.JobManagerClientAppName, synchroConfiguration.JobManagerClientInformation);

                // Each handler added here is removed again in Dispose(bool); a new subscription
                // needs a matching removal there.
                m_serverPersistencyReader.JobUpdated += ServerPersistencyReaderJobUpdated;
                m_serverPersistencyReader.JobReady += ServerPersistencyReaderJobReady;
                m_serverPersistencyReader.JobDownloadCompleted += ServerPersistencyReaderJobDownloadCompleted;
                m_serverPersistencyReader.JobDeleted += ServerPersistencyReaderJobDeleted;
                m_serverPersistencyReader.JobEntityDeleted += ServerPersistencyReaderJobEntityDeleted;
                m_serverPersistencyReader.OnException += ServerPersistencyReader_OnException;
                m_serverPersistencyReader.JobCategoryChanged += OnJobCategoryChanged;

                m_serverPersistencyWriter.OnException += ServerPersistencyWriter_OnException;
                m_serverPersistencyWriter.JobSyncedToServer += ServerPersistencyWriter_JobSyncedToServer;
                m_serverPersistencyWriter.JobEntitySyncedToServer += ServerPersistencyWriter_JobEntitySyncedToServer;
                m_serverPersistencyWriter.JobResultUploadProgressEvent += serverPersistencyWriter_JobResultUploadProgressEvent;
            }
        }

        /// <summary>
        /// Job updated
        /// </summary>
        public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
        /// <summary>
        /// Job Entity Deleted
        /// </summary>
        public event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;
        /// <summary>
        /// Job ready on localPersistency
        /// </summary>
        public event EventHandler<EventArgs<Boolean>> JobReady;
        /// <summary>
        /// Job download completed
        /// </summary>
        public event EventHandler<JobDownloadCompletedEventArgs> JobDownloadCompleted;
        /// <summary>
        /// Job Synchronized to  Server
        /// </summary>
        public event EventHandler<EventArgs<Boolean>> JobSyncedToServer;
        /// <summary>
        /// JobDeleted event
        /// </summary>
        public event EventHandler<EventArgs<Boolean>> JobDeleted;
        /// <summary>
        /// On Exception
        /// </summary>
        public event EventHandler<ExceptionEventArgs<Exception>> OnException;

        /// <summary>
        /// Forwards the writer's upload progress unchanged, with this instance as sender.
        /// </summary>
        private void serverPersistencyWriter_JobResultUploadProgressEvent(object sender, JobResultUploadProgressEventArgs e)
        {
            if (this.JobResultUploadProgress != null)
                this.JobResultUploadProgress(this, e);
        }

        public event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        public event EventHandler<JobResultUploadProgressEventArgs> JobResultUploadProgress;

        /// <summary>
        /// The job currently handled; set by Read, Save and the download-completed and job-ready
        /// handlers.
        /// </summary>
        public IJob Job { get; private set; }

        /// <summary>
        /// Computed on every get from the network state and the component states; see
        /// GetConsolidatedSynchroState for the priority order.
        /// </summary>
        public SynchroState SynchroState
        {
            get
            {
                return GetConsolidatedSynchroState();
            }
        }

        /// <summary>
        /// Read a job
        /// </summary>
        /// <param name="jobId">job Id</param>
        /// <returns>IJob</returns>
        public IJob Read(Guid jobId)
        {
            // Local copy first, then the server: a valid local job is returned at once and queued
            // for upload, otherwise an empty wrapper is returned and filled by the asynchronous
            // download.
            m_logger.Debug(this.GetType().Name, " Reading Job: " + jobId);

            if (m_localPersistencyReader != null)
            {
                m_logger.Debug(this.GetType().Name, "Reading Job: LP Read: " + jobId);

                this.Job = m_localPersistencyReader.Read(jobId);

                // A local job that reports HasValidJob false is deleted from local storage and
                // treated as missing, so the server path below downloads it again.
                if(this.Job != null && ((IJobInternal)this.Job).HasValidJob == false)
                {
                    m_logger.Debug(this.GetType().Name, "Not a valid job... Deleting Job: " + jobId);
                    m_localPersistency.DeleteJob(this.Job.ObjectUniqueIdentifier, false);
                    this.Job = null;
                }   
            }

            if (m_serverPersistencyReader != null)
            {
                if (this.Job == null)
                {
                    m_logger.Debug(this.GetType().Name, "Reading Job: SP Read: " + jobId);
                    // The wrapper is what Read returns in this case; its content arrives later and
                    // the reader's finished job replaces this.Job in
                    // ServerPersistencyReaderJobDownloadCompleted.
                    IJob job = m_serverPersistencyReader.CreateJobWrapper(jobId);
                    if (m_localPersistencyWriter != null)
                    {
                        // Opens a local save that stays open during the download; EndSave is
                        // called in the download-completed handler, so the two must stay paired.
                        m_localPersistencyWriter.BeginSave(job);
                    }
                    m_logger.Debug(this.GetType().Name, "Reading Job: StartJobDownload: " + jobId);
                    m_serverPersistencyReader.StartJobDownload();
                }
                else
                {
                    m_logger.Debug(this.GetType().Name, "Reading Job: Subscribe the job for publish" + jobId);
                    // The writer is non-null here because it is created together with the server
                    // reader.
                    m_serverPersistencyWriter.SubscribeJobForUpload(this.Job);
                    // Set before SaveJobAsync so SynchroState already reports sending while the
                    // upload is queued; the JobSyncedToServer handler clears it.
                    this.m_isSendingDataToServer = true;
                    m_serverPersistencyWriter.SaveJobAsync(this.Job);
                }
            }
            return this.Job;
        }

        /// <summary>
        /// Save job
        /// </summary>
        /// <param name="job">IJob to save</param>
        /// <returns>
        /// True if job saved locally
        /// False if error occured while saving locally
        /// </returns>
        public bool Save(IJob job)
        {
            // Replaces the current job; LastAccessTime is stamped before the server and local
            // writes and again after them.
            this.Job = job;
            ((IJobInternal)this.Job).LastAccessTime = DateTime.UtcNow;

            if (m_serverPersistencyWriter != null)
            {
                // Saves to the server writer, registers the job for later uploads and registers it
                // with the reader for sync from the server, in that order.
                m_serverPersistencyWriter.Save(job);
                m_serverPersistencyWriter.SubscribeJobForUpload(job);
                m_logger.Debug("SynchroInternal:","SubscribeJobForSync");
                m_serverPersistencyReader.SubscribeJobForSync(job);
            }

            if (m_localPersistencyWriter != null)
            {
                m_localPersistencyWriter.Save(job);
            }

            ((IJobInternal)this.Job).LastAccessTime = DateTime.UtcNow;

            // Always true, whatever the writers did.
            return true;
        }

        /// <summary>
        /// SaveEntity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public SynchroResult SaveEntity<T>(T entity) where T : ISynchroObject
        {
            // When offline the entity goes through SaveEntityAsync, which saves locally with
            // history and queues it for the server.
            if (IsNetworkDown())
                return SaveEntityAsync(entity);

            bool keepHistory = true;

            //Save in Server
            bool serverSaveResult = PublishEntityOnServer(entity);
            // Local history is kept only if the server save failed: a successful server save gives
            // keepHistory false.
            keepHistory = !serverSaveResult;

            //Save in Local
            bool localSaveResult = SaveEntityOnLocal(entity, keepHistory);
            return new SynchroResult() { PublishToServer = serverSaveResult, SaveOnLocalDisk = localSaveResult };
        }

        /// <summary>
        /// SaveEntityAsync
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public SynchroResult SaveEntityAsync<T>(T entity)
            where T : ISynchroObject
        {
            T entityLocalHistory;
            T entityStreamHistory;
            bool localSaveResult;

            // The local save and both server queue calls run under one lock.
            lock (m_saveEntityLock)
            { 
                // Saves with history, and the writer returns the resulting history entity through
                // the out parameter, or leaves it at the default.
                localSaveResult = SaveEntityOnLocal(entity, true, out entityLocalHistory);

                if (m_serverPersistencyWriter != null)
                {
                    // The history entity from the local save is queued before the current state,
                    // so the server receives them in that order.
                    if (entityLocalHistory != null)
                        m_serverPersistencyWriter.SaveEntityAsync(entityLocalHistory);

                    // A copy made by CopyForSync is queued, so later changes to the caller's
                    // entity do not reach the queued item.
                    entityStreamHistory = entity.CopyForSync<T>();
                    m_serverPersistencyWriter.SaveEntityAsync(entityStreamHistory);
                }


                // PublishToServer is always false here because nothing is sent to the server
                // synchronously; only the local result is reported.
                return new SynchroResult { PublishToServer = false, SaveOnLocalDisk = localSaveResult };
            }
        }

        /// <summary>
        /// SaveEntityOnLocal
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="keepHistory"></param>
        /// <returns></returns>
        public bool SaveEntityOnLocal<T>(
            T entity,
            bool keepHistory)
            where T : ISynchroObject
        {
            T historyEntity;
            // False when there is no local writer; the history entity is discarded.
            return m_localPersistencyWriter != null && m_localPersistencyWriter.SaveEntity(entity, keepHistory, out historyEntity);
        }

        /// <summary>
        /// PublishEntityOnServer
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool PublishEntityOnServer<T>(T entity)
            where T : ISynchroObject
        {
            // With no server writer the entity counts as not published, which makes the callers
            // keep local history.
            if (m_serverPersistencyWriter != null)
            {
                // this.Job must already be set, since it is cast and stamped right after the save.
                bool saveResult = m_serverPersistencyWriter.SaveEntity(entity);
                ((IJobInternal)this.Job).LastAccessTime = DateTime.UtcNow;
                return saveResult;
            }

            return false;
        }

        /// <summary>
        /// SaveEntity
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public SynchroResult SaveEntity<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            // Same server-first order as the single-entity overload: a failed server save keeps
            // local history.
            bool keepHistory = true;

            //Save in Server
            bool serverSaveResult = PublishEntityOnServer(entities);
            keepHistory = !serverSaveResult;

            //Save in Local
            bool localSaveResult = SaveEntityOnLocal(entities, keepHistory);
            return new SynchroResult { PublishToServer = serverSaveResult, SaveOnLocalDisk = localSaveResult };
        }

        /// <summary>
        /// SaveEntityOnLocal
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="keepHistory"></param>
        /// <returns></returns>
        public bool SaveEntityOnLocal<T>(IEnumerable<T> entities,bool keepHistory)
            where T : ISynchroObject
        {
            // Unlike the single-entity overload, this returns true when there is no local writer.
            if (m_localPersistencyWriter != null)
            {
                m_logger.Write(LogType.Info, GetType().Name, " SynchroInternal: Local Persistency : SaveEntity");
                return m_localPersistencyWriter.SaveEntity(entities, keepHistory);
            }

            return true;
        }

        /// <summary>
        /// PublishEntityOnServer
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public bool PublishEntityOnServer<T>(IEnumerable<T> entities)
            where T : ISynchroObject
        {
            // Same as the single-entity publish, with the same requirement that this.Job is set.
            if (m_serverPersistencyWriter != null)
            {
                m_logger.Write(Definitions.LogType.Info, GetType().Name, " SynchroInternal: Server Persistency: SaveEntity");
                bool saveResult = m_serverPersistencyWriter.SaveEntity(entities);
                ((IJobInternal)this.Job).LastAccessTime = DateTime.UtcNow;
                return saveResult;
            }

            return false;
        }

        /// <summary>
        /// DeleteJobEntity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public SynchroResult DeleteJobEntity<T>(T entity)
            where T : ISynchroObject
        {

            // Server first: if it fails, the local entity is kept with a deleted flag instead of
            // being removed.
            bool serverDeleteResult = this.DeleteJobEntityFromServer(entity);
            bool keepDeletedEntityWithFlag = !serverDeleteResult;

            bool localDeleteResult = this.DeleteJobEntityFromLocalDisk(entity, keepDeletedEntityWithFlag);
            return new SynchroResult { PublishToServer = serverDeleteResult, SaveOnLocalDisk = localDeleteResult };
        }

        /// <summary>
        /// DeleteJobEntityFromServer
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool DeleteJobEntityFromServer<T>(T entity)
            where T : ISynchroObject
        {
            // With no server writer the delete counts as failed; this.Job must be set whenever the
            // writer exists.
            if (this.m_serverPersistencyWriter != null)
            {
                bool deleteResult = this.m_serverPersistencyWriter.DeleteJobEntity(entity);
                ((IJobInternal)this.Job).LastAccessTime = DateTime.UtcNow;
                return deleteResult;
            }

            return false;
        }

        /// <summary>
        /// DeleteJobEntityFromLocalDisk
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="keepDeletedEntityWithFlag"></param>
        /// <returns></returns>
        public bool DeleteJobEntityFromLocalDisk<T>(T entity, bool keepDeletedEntityWithFlag)
            where T : ISynchroObject
        {
            if (m_localPersistencyWriter != null)
            {
                // Only server jobs keep deleted-flag records; for any other job type the entity is
                // removed outright.
                if (Job.JobType != JobType.ServerJob)
                    keepDeletedEntityWithFlag = false;

                return m_localPersistencyWriter.DeleteJobEntity<T>(entity, keepDeletedEntityWithFlag);
            }

            return false;
        }

        /// <summary>
        /// Delete job Entity
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public SynchroResult DeleteJobEntity<T>(IEnumerable<T> entities)
            where T : ISynchroObject
        {
            bool serverDeleteResult = this.DeleteJobEntityFromServer(entities);
            // A failed server delete keeps the local entities with a deleted flag.
            bool keepDeletedEntitiesWithFlag = !serverDeleteResult;

            bool localDeleteResult = this.DeleteJobEntityFromLocalDisk(entities, keepDeletedEntitiesWithFlag);
            return new SynchroResult { PublishToServer = serverDeleteResult, SaveOnLocalDisk = localDeleteResult };

        }

        /// <summary>
        /// DeleteJobEntityFromServer
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public bool DeleteJobEntityFromServer<T>(IEnumerable<T> entities)
            where T : ISynchroObject
        {
            if (this.m_serverPersistencyWriter != null)
            {
                bool deleteResult = this.m_serverPersistencyWriter.DeleteJobEntity(entities);
                ((IJobInternal)this.Job).LastAccessTime = DateTime.UtcNow;
                return deleteResult;
            }

            return false;
        }

        /// <summary>
        /// DeleteJobEntityFromLocalDisk
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="keepDeletedEntitiesWithFlag"></param>
        /// <returns></returns>
        public bool DeleteJobEntityFromLocalDisk<T>(IEnumerable<T> entities, bool keepDeletedEntitiesWithFlag)
            where T : ISynchroObject
        {
            if (m_localPersistencyWriter != null)
            {
                //If it is a local job and nothing in server, actual deletion is needed.
                if (Job.JobType == JobType.LocalJob)
                    keepDeletedEntitiesWithFlag = false;

                return m_localPersistencyWriter.DeleteJobEntity<T>(entities, keepDeletedEntitiesWithFlag);
            }

            return false;
        }

        /// <summary>
        /// Delete job
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public bool DeleteJob(Guid jobId)
        {
            // Deletes locally only; the server is not contacted, and the result is always true.
            if (m_localPersistencyWriter != null)
            {
                m_localPersistencyWriter.DeleteJob(jobId);
            }

            return true;
        }

        /// <summary>
        /// Handles Job Entity Deleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyReaderJobEntityDeleted(object sender, EventArgs<List<ISynchroObject>> e)
        {
            // Deletions coming from the server are applied locally with the flag false, so the
            // entities are removed rather than kept flagged.
            if (this.m_localPersistencyWriter != null)
            {
                this.m_localPersistencyWriter.DeleteJobEntity(e.Data, false);
            }

            if (this.JobEntityDeleted != null)
                this.JobEntityDeleted(this, e);
        }

        /// <summary>
        /// ServerPersistencyWriter_OnException
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyWriter_OnException(object sender, ExceptionEventArgs<Exception> e)
        {
            // Re-raised with the writer as sender, not this instance.
            if (this.OnException != null)
                this.OnException(sender, e);
        }

        /// <summary>
        /// ServerPersistencyReader_OnException
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyReader_OnException(object sender, ExceptionEventArgs<Exception> e)
        {
            // Logs every reader exception before checking whether the in-transit local job must be
            // discarded.
            m_logger.Error("SynchroInternal: OnException", e.InnerException);
            ServerPersistencyException spException = (e.InnerException as ServerPersistencyException);

            if (spException != null)
            {
                // The in-transit job is deleted for an incompatible-version error, or for a file
                // error whose reason is anything other than a failure writing the customer log
                // file.
                if (spException.ErrorCode == ServerPersistencyErrorCode.InCompatibleVersion || ((spException.ErrorCode == ServerPersistencyErrorCode.FileError) && (spException.ErrorReason != ServerPersistencyErrorReason.ErrorWritingToCustomerLogFile)))
                {
                    if (m_localPersistencyWriter != null)
                    {
                        m_logger.Debug("SynchroInternal:", "DeleteInTransitJob");
                        m_localPersistencyWriter.DeleteInTransitJob();
                    }
                }
            }

            // Independent of the check above, so an exception that matches both leads to two
            // DeleteInTransitJob calls.
            if (e.InnerException is InCompatibleVersionException)
            {
                if (m_localPersistencyWriter != null)
                {
                    m_logger.Debug("SynchroInternal:InCompatibleVersion", "DeleteInTransitJob");
                    m_localPersistencyWriter.DeleteInTransitJob();
                }
            }

            if (this.OnException != null)
                this.OnException(sender, e);
        }

        /// <summary>
        /// ServerPersistencyReaderJobDeleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyReaderJobDeleted(object sender, EventArgs<bool> e)
        {
            // Removes the current job's local copy by its identifier and then raises JobDeleted;
            // this.Job must be set when the reader raises this event.
            m_isJobDeletedOnServer = true;

            if (m_localPersistency != null)
            {
                m_localPersistency.DeleteJob(this.Job.ObjectUniqueIdentifier, false);
            }

            if (this.JobDeleted != null)
                this.JobDeleted(this, e);
        }

        /// <summary>
        /// Check whether network is down
        /// </summary>
        /// <returns></returns>
        private bool IsNetworkDown()
        {
            // Reads the shared availability singleton on every call, so the answer can change
            // between two calls.
            if (!NetworkAvailabilityHandler.Instance.IsOnline)
                return true;

            return false;
        }

        /// <summary>
        /// Entities kept with a deleted flag after a failed server delete are pruned from the
        /// in-memory job here, which runs once the writer reports the job synced; deleted-flag
        /// items go from each child collection.
        /// </summary>
        private void RemoveDeleteJobEntitiesFromJob()
        {
            if (this.Job == null)
                return;

            ((Job)this.Job).GeneralProperties.RemoveDeletedFlagItems();
            ((Job)this.Job).ConfigurationFiles.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
            ((Job)this.Job).Attachments.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
            ((Job)this.Job).PredefinedComments.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
            ((Job)this.Job).Comments.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
            ((Job)this.Job).TestCategories.RemoveDeletedFlagItems();
            ((Job)this.Job).MasterTestIdentifiers.RemoveDeletedFlagItems();
            ((Job)this.Job).Tests.RemoveDeletedFlagItems();
        }

        /// <summary>
        /// ServerPersistencyReaderJobDownloadCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyReaderJobDownloadCompleted(object sender, JobDownloadCompletedEventArgs e)
        {
            // The reader's fully loaded job replaces the wrapper that Read returned, and its
            // summary is calculated before anyone is notified.
            this.Job = m_serverPersistencyReader.Job;
            ((IJobInternal)this.Job).LastAccessTime = DateTime.UtcNow;

            ((IJobInternal)this.Job).CalculateSummary();

            if (m_localPersistencyWriter != null)
            {
                // Ends the local save that Read began with BeginSave on the wrapper.
                m_localPersistencyWriter.EndSave();
            }

            var test = (Job)this.Job;
            var sortedIds = ((TestIdentifiers)test.MasterTestIdentifiers).SortedItems;
            // Master test identifiers that are dirty after the download are sent straight back to
            // the server.
            var dirtyItems = test.MasterTestIdentifiers.GetDirtyItems();
            if (dirtyItems.Any())
            {
                this.m_serverPersistencyWriter.SaveEntity(dirtyItems);
            }

            if (this.m_serverPersistencyWriter != null)
            {
                // Registered for upload only after the download is complete, so local edits made
                // from now on are sent.
                this.m_serverPersistencyWriter.SubscribeJobForUpload(this.Job);
            }

            // Subscribers are notified after the local save is closed and the job is registered,
            // and the handler passes on the reader's sender.
            if (this.JobDownloadCompleted != null)
                this.JobDownloadCompleted(sender, e);

            m_logger.Write(LogType.Info, GetType().Name, "Reading Job Completed:" + Job.ObjectUniqueIdentifier);
        }

        /// <summary>
        /// ServerPersistencyWriter_JobSyncedToServer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyWriter_JobSyncedToServer(object sender, EventArgs<bool> e)
        {
            m_logger.Debug("SynchroInternal: ", "ServerPersistencyWriter_JobSyncedToServer");
            if (m_localPersistencyWriter != null)
            {
                // Tells the local writer the job is synced before flagged deletions are pruned
                // from memory.
                m_localPersistencyWriter.JobSyncedToServer();
            }

            RemoveDeleteJobEntitiesFromJob();

            // Only server jobs are registered for further sync from the server.
            if (Job.JobType == JobType.ServerJob)
            {
                m_logger.Debug("SynchroInternal: ", "ServerPersistencyWriter_JobSyncedToServer: SubscribeJobForSync");
                m_serverPersistencyReader.SubscribeJobForSync(Job);
            }

            // Ends the sending state that Read set, so SynchroState falls back to the component
            // states.
            this.m_isSendingDataToServer = false;
            if (this.JobSyncedToServer != null)
                this.JobSyncedToServer(sender, e);
        }

        /// <summary>
        /// ServerPersistencyWriter_JobEntitySyncedToServer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyWriter_JobEntitySyncedToServer(object sender, JobEntityChangeEventArg<ISynchroObject> e)
        {
            // Ignored while no job is loaded; otherwise the local writer records that the changed
            // entities reached the server.
            if (this.Job == null)
                return;

            if (this.m_localPersistencyWriter != null)
            {
                this.m_localPersistencyWriter.EntitySyncedToServer(e.ChangeEntity);
            }
        }

        /// <summary>
        /// ServerPersistencyReaderJobReady
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyReaderJobReady(object sender, EventArgs<Boolean> e)
        {
            // Adopts the reader's job only when none is set, so a job already set by Read or Save
            // is kept.
            if (this.Job == null)
                this.Job = m_serverPersistencyReader.Job;

            if (m_serverPersistencyWriter != null)
            {
                m_serverPersistencyWriter.SubscribeJobForUpload(this.Job);
            }

            if (this.JobReady != null)
                this.JobReady(sender, e);
        }

        /// <summary>
        /// ServerPersistencyReaderJobUpdated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServerPersistencyReaderJobUpdated(object sender, JobEntityChangeEventArg<ISynchroObject> e)
        {
            if (m_localPersistencyWriter != null)
            {
                // Server changes are saved locally with history false.
                m_localPersistencyWriter.SaveEntity(e.ChangeEntity, false);
            }

            if (this.JobUpdated != null)
                this.JobUpdated(this, e);

            if (this.Job != null)
            {
                // Dirty master test identifiers are pushed to the server after each update.
                var dirtyItems = ((Job)this.Job).MasterTestIdentifiers.GetDirtyItems();
                if (dirtyItems.Any())
                {
                    m_serverPersistencyWriter.SaveEntity(dirtyItems);
                }
            }

            // For configuration-file changes the files themselves are also downloaded into the
            // job's configuration folder under the local persistency path.
            if (m_localPersistencyWriter != null && e.ChangeEntityType == typeof(ConfigurationFile))
            {
                // Each changed entity is cast to ConfigurationFile by the foreach.
                foreach (ConfigurationFile file in e.ChangeEntity)
                {
                    // Needs TFS operations, a job on the event and a non-empty local path; if any
                    // is missing, that file is skipped.
                    if (m_tfsOperations != null && e.Job != null && !string.IsNullOrEmpty(m_localPersistencyPath))
                    {
                        CommonUtils.CreateConfigurationFolder(m_localPersistencyPath, e.Job.ObjectUniqueIdentifier.ToString());

                        String configurationFilePath = CommonUtils.GetConfigurationFilePath(file.FileName, m_localPersistencyPath, e.Job.ObjectUniqueIdentifier.ToString());

                        if (!String.IsNullOrEmpty(configurationFilePath))
                        {
                            // TestId is Guid.Empty here; the file is addressed by the job
                            // identifier alone.
                            TFSCommunicationInput tfcInput = new TFSCommunicationInput { TestId = Guid.Empty, JobId = e.Job.ObjectUniqueIdentifier, ServerList = m_tfsCommunicationOptions.ServerList, File = file, FilePath = configurationFilePath };
                            // The completion callback does nothing, so the handler neither waits
                            // for nor reacts to the download result.
                            Action<List<FileDownloadEventArgs>> tfsOperationsCompleted = (fileDownloadEventArgs) => { };

                            // An empty token is passed when no authentication object is available.
                            String sessionToken = String.Empty;
                            if (m_userManagement != null && m_userManagement.UserRoleValidators != null && m_userManagement.UserRoleValidators.UserAuthentication != null)
                                sessionToken = m_userManagement.UserRoleValidators.UserAuthentication.ServerSessionToken;

                            m_tfsOperations.Download(tfcInput, tfsOperationsCompleted, sessionToken);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Runs only once and only when disposing; m_disposedValue is set just in that case.
            if (!m_disposedValue)
            {
                if (disposing)
                {
                    if (m_serverPersistencyWriter != null)
                    {
                        // The writer's handlers are removed before the writer is disposed so it
                        // cannot call back into this instance while shutting down.
                        m_serverPersistencyWriter.JobSyncedToServer -= ServerPersistencyWriter_JobSyncedToServer;
                        m_serverPersistencyWriter.OnException -= ServerPersistencyWriter_OnException;
                        m_serverPersistencyWriter.JobEntitySyncedToServer -= ServerPersistencyWriter_JobEntitySyncedToServer;
                        m_serverPersistencyWriter.JobResultUploadProgressEvent -= serverPersistencyWriter_JobResultUploadProgressEvent;

                        IDisposable serverPersistencyWriter = m_serverPersistencyWriter as IDisposable;
                        if (serverPersistencyWriter != null)
                        {
                            serverPersistencyWriter.Dispose();
                        }
                    }

                    // Disposed after the writer that was built on it, and before the reader that
                    // also uses it.
                    IDisposable streamPersistency = m_streamPersistency as IDisposable;
                    if (streamPersistency != null)
                    {
                        streamPersistency.Dispose();
                    }

                    if (m_serverPersistencyReader != null)
                    {                        
                        m_serverPersistencyReader.JobUpdated -= ServerPersistencyReaderJobUpdated;
                        m_serverPersistencyReader.JobReady -= ServerPersistencyReaderJobReady;
                        m_serverPersistencyReader.JobDownloadCompleted -= ServerPersistencyReaderJobDownloadCompleted;
                        m_serverPersistencyReader.JobDeleted -= ServerPersistencyReaderJobDeleted;
                        m_serverPersistencyReader.JobEntityDeleted -= ServerPersistencyReaderJobEntityDeleted;
                        m_serverPersistencyReader.OnException -= ServerPersistencyReader_OnException;
                        m_serverPersistencyReader.JobCategoryChanged -= OnJobCategoryChanged;
                        IDisposable serverPersistencyReader = m_serverPersistencyReader as IDisposable;
                        if (serverPersistencyReader != null)
                        {
                            serverPersistencyReader.Dispose();
                        }
                    }

                    // The local persistency is disposed before the local reader that wraps it.
                    IDisposable localPersistency = m_localPersistency as IDisposable;
                    if (localPersistency != null)
                    {
                        localPersistency.Dispose();
                    }

                    if (m_localPersistencyReader != null)
                    {
                        m_localPersistencyReader.Dispose();
                    }

                    m_disposedValue = true;
                }
            }
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            // Logs and disposes managed resources; there is no finalizer path.
            m_logger.Debug(this.GetType().Name, " Dispose");
            Dispose(true);
        }

        #region Private Methods

        /// <summary>
        /// SaveEntityOnLocal
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="keepHistory"></param>
        ///<param name="historyEntity"></param>
        /// <returns></returns>
        private bool SaveEntityOnLocal<T>(
            T entity,
            bool keepHistory,
            out T historyEntity)
            where T : ISynchroObject
        {
            // Set to the default first so the out parameter is assigned when there is no local
            // writer and the writer is not called.
            historyEntity = default(T);
            return m_localPersistencyWriter != null && m_localPersistencyWriter.SaveEntity(entity, keepHistory, out historyEntity);
        }

        /// <summary>
        /// Checks in fixed priority: offline, this instance's sending flag, TFS sending then
        /// downloading, stream sending then downloading, local writing then reading; each state is
        /// a flag test, so if TFS reports both sending and downloading the result is
        /// SendingDataToServer. The TFS operations and both persistencies must be non-null here.
        /// </summary>
        private SynchroState GetConsolidatedSynchroState()
        {
            if (IsNetworkDown())
                return SynchroState.OffLine;

            if (m_isSendingDataToServer)
                return SynchroState.SendingDataToServer;

            if ((m_tfsOperations.SynchroState & SynchroState.SendingDataToServer) == SynchroState.SendingDataToServer)
                return SynchroState.SendingDataToServer;

            if ((m_tfsOperations.SynchroState & SynchroState.DownloadingDataFromServer) == SynchroState.DownloadingDataFromServer)
                return SynchroState.DownloadingDataFromServer;

            if ((m_streamPersistency.SynchroState & SynchroState.SendingDataToServer) == SynchroState.SendingDataToServer)
                return SynchroState.SendingDataToServer;

            if ((m_streamPersistency.SynchroState & SynchroState.DownloadingDataFromServer) == SynchroState.DownloadingDataFromServer)
                return SynchroState.DownloadingDataFromServer;

            if ((m_localPersistency.SynchroState & SynchroState.WritingDataToLocalDisk) == SynchroState.WritingDataToLocalDisk)
                return SynchroState.WritingDataToLocalDisk;

            if ((m_localPersistency.SynchroState & SynchroState.ReadingDataFromLocalDisk) == SynchroState.ReadingDataFromLocalDisk)
                return SynchroState.ReadingDataFromLocalDisk;

            // When nothing is active the result is OffLine as well.
            return SynchroState.OffLine;
        }

        #endregion

        /// <summary>
        /// Re-raises the reader's category change with this instance as sender.
        /// </summary>
        private void OnJobCategoryChanged(object sender, JobCategoryChangeEventArgs e)
        {
            if (JobCategoryChanged != null)
                JobCategoryChanged(this, e);
            
        }
    }
}
