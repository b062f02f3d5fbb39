/*
 * Publishes a job and its child entities to a server through a persistency stream, and uploads
 * their dirty result files through a TFS operations object. When online, Save publishes at once:
 * it takes the first-upload path for a dirty local job and otherwise publishes only the parts
 * still marked Dirty. When offline, it arms a one-shot 200 ms timer instead. A single timer field
 * runs the job-sync callback until a job publish succeeds. After that, a new timer replaces it and
 * drains a retry queue of entities, grouped by runtime type and sent through a table of handlers.
 * Each entity's Synced or Dirty state byte records what still has to be sent. The queue, the
 * timer, publishing and result uploads are each guarded by their own lock, and Dispose stops the
 * timer and releases any waiting upload.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.PersistencyStream;
using Ralsanex.TestFlow.Utility.Network;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Public methods run on the caller's thread, while the timer callbacks run on thread-pool
    /// threads. For that reason the retry queue, the timer field and the result-upload wait handle
    /// are each guarded by a lock object declared at the end of the class.
    /// </summary>
    internal class ServerPersistencyWriter : IServerPersistencyWriter, IDisposable
    {
        #region Constructor

        /// <summary>
        /// Stores the dependencies, builds the handler table and creates the timer. The job
        /// serializer is not built here: it is created the first time Save, SaveJobAsync or
        /// SubscribeJobForUpload runs, using the job passed at that time.
        /// </summary>
        public ServerPersistencyWriter(
            ILogger logger,
            IPersistencyStream persistencyStream,
            IStreamPersistencyOptions streamPersistencyOptions,
            ILocalPersistencyOptions localPersistencyOptions,
            ITFSOperations operations,
            ITFSCommunicationOptions tfsCommunicationOptions,
            UserManagement userManagement,
            string jobManagerClientAppName,
            ClientInformation jobManagerClientInformation)
        {
            this.persistencyStream = persistencyStream;
            this.streamPersistencyOptions = streamPersistencyOptions;
            this.createTFSOperations = operations;
            this.persistencyLocalOptions = localPersistencyOptions;
            this.tfsCommunicationOptions = tfsCommunicationOptions;
            this.logger = logger;
            // The user is read once here, so the local path keeps using this user even if the
            // logged-in user changes later. The serializer uses it too, or the current user if
            // none was logged in here.
            this.currentLoggedInUser = userManagement.CurrentUser;
            this.userManagement = userManagement;
            this.timerDisposed = new ManualResetEvent(false);
            this.jobManagerClientAppName = jobManagerClientAppName;
            this.jobManagerClientInformation = jobManagerClientInformation;
            // The retry queue starts empty. It is readonly and is only changed in place while
            // syncEntityQueueLock is held.
            entitiesListForSync = new List<ISynchroObject>();
            // The handler table has to exist before any timer can fire into
            // SaveEntityAsyncCallback, because that callback looks up handlers without checking
            // whether the table is null.
            this.InitializePublishHandlers();
            // Both the due time and the period are Timeout.Infinite, so the timer starts disarmed.
            // EnableAutoSync later arms it for a single shot 200 ms ahead, and its first callback
            // is JobSyncCallBack.
            syncTimer = new Timer(JobSyncCallBack, null, Timeout.Infinite, Timeout.Infinite);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised from UploadJob failures and forwarded by OnSynchroException. Socket errors found
        /// at the base of a failure are first wrapped in a ServerPersistencyException with the
        /// NetworkException code.
        /// </summary>
        public event EventHandler<Definitions.ExceptionEventArgs<Exception>> OnException;

        /// <summary>
        /// Raised by PublishEntity after an update or delete publish succeeds. It is also raised by
        /// each result-upload completion for the result files that have newly become Synced.
        /// </summary>
        public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobEntitySyncedToServer;

        /// <summary>
        /// Only ever raised with true. It comes either from a successful first upload or from a
        /// timer-driven PublishJobModifications run that leaves nothing Dirty.
        /// </summary>
        public event EventHandler<Definitions.EventArgs<bool>> JobSyncedToServer;

        /// <summary>
        /// Raised once with an uploaded count of 0 before a result upload starts. After that it is
        /// raised for each completion callback that reports at least one uploaded file.
        /// </summary>
        public event EventHandler<JobResultUploadProgressEventArgs> JobResultUploadProgressEvent;

        #endregion

        #region Properties

        /// <summary>
        /// Stays null until Save, SaveJobAsync or SubscribeJobForUpload assigns it. While it is
        /// null, the list overload of SaveEntity and DeleteJobEntity return false, and
        /// PublishEntity publishes nothing.
        /// </summary>
        public IJob Job { get; private set; }

        #endregion

        #region ISynchro Members
        /// <summary>
        /// Saving job sync to Server
        /// </summary>
        /// <param name="job"></param>
        public bool Save(IJob job)
        {
            // While offline, the job is handed to SaveJobAsync, which only arms the timer, so Save
            // returns true even though nothing was sent. This differs from the online path, which
            // returns the real publish result.
            if (this.IsNetworkDown())
            {
                return this.SaveJobAsync(job);
            }
            else
            {
                // The serializer is built only if none exists yet. A later Save with a different
                // job therefore keeps the serializer created for the first job.
                this.InitializeJobSerializer(job);
                this.Job = job;
                bool published = this.SaveInternal();
                // When publishing fails, the job-sync timer is re-armed to retry in 200 ms. When
                // it succeeds, the timer is swapped for the one that drains the retry queue.
                this.ManageTimerCallback(published);
                return published;
            }
        }

        /// <summary>
        /// Publish SyncEntity, or queue it for async publish if publish failed.
        /// </summary>
        /// <param name="entity">SyncEntity to publish</param>
        public bool SaveEntity<T>(T entity) where T : ISynchroObject
        {
            this.logger.Debug("ServerPersistencyWriter: ", "SaveEntity<T>(T entity)");
            // This overload does not check Job or the network itself. PublishEntity returns false
            // in those cases, so the entity falls through to the retry queue below.
            bool published = PublishEntity(new List<T>() { entity });

            if (!published)
            {
                // The queue receives the result of CopyForSync rather than the caller's instance.
                // Later edits to the caller's object therefore do not touch the queued item.
                T entityCopy = entity.CopyForSync<T>();
                this.SaveEntityAsync(entityCopy);
            }

            return published;
        }

        /// <summary>
        /// Queue SyncEntity for async publish
        /// </summary>
        /// <param name="entity">SyncEntity to publish</param>
        /// <returns>always true</returns>
        public bool SaveEntityAsync<T>(T entity) where T : ISynchroObject
        {
            // Unlike SaveEntity, this queues the given instance itself. AddInAsyncPublishQueue
            // then decides whether the instance is added and arms the timer.
            AddInAsyncPublishQueue(new List<T>() { entity });
            return true;
        }

        /// <summary>
        /// Publish SyncEntities, or queue them for async publish in case of network down
        /// or if publish failed.
        /// </summary>
        /// <param name="syncEntities">SyncEntities to publish</param>
        /// <returns>status - failed or success</returns>
        public bool SaveEntity<T>(IEnumerable<T> syncEntities) where T : ISynchroObject
        {
            if (this.Job == null)
            {
                return false;
            }

            this.logger.Debug("ServerPersistencyWriter: ", "SaveEntity<T>(IEnumerable<T> syncEntities)");
            if (this.IsNetworkDown())
            {
                // While offline, copies are queued and the method reports true. DeleteJobEntity
                // reports false in the same situation.
                List<T> entities = syncEntities.Select(syncEntity => syncEntity.CopyForSync<T>()).ToList();
                this.AddInAsyncPublishQueue(entities);
                return true;
            }
            else
            {
                // If publishing fails, copies of the whole input are queued, not only the entities
                // that stayed Dirty. Entities already Synced get removed later by the queue drain.
                bool published = this.PublishEntity<T>(syncEntities);
                if (!published)
                {
                    List<T> entities = syncEntities.Select(syncEntity => syncEntity.CopyForSync<T>()).ToList();
                    this.AddInAsyncPublishQueue(entities);
                }

                return published;
            }
        }

        /// <summary>
        /// Delete Entity from Repository
        /// </summary>
        /// <param name="entity"></param>
        public bool DeleteJobEntity<T>(T entity) where T : ISynchroObject
        {
            // Wraps the single entity in a list so that it follows the same Job check, network
            // check and retry rules as the list overload.
            return this.DeleteJobEntity(new List<T>() { entity });
        }

        /// <summary>
        /// Delete Entities from Repository
        /// </summary>
        /// <param name="entities"></param>
        public bool DeleteJobEntity<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            // When no job is set, the method returns before any entity is marked as deleted, so
            // the inputs are left untouched.
            if (this.Job == null)
            {
                return false;
            }

            // Marking happens before queuing. As a result, the instances queued while offline
            // reach PublishEntity with IsDeleted set, and the retry sends them down the delete
            // path.
            foreach (T entity in entities)
            {
                ((ISynchroObjectInternal)entity).IsDeleted = true;
            }

            if (this.IsNetworkDown())
            {
                // While offline, the original instances are queued rather than copies, and the
                // call reports false even though a retry is pending.
                this.AddInAsyncPublishQueue(entities);
                return false;
            }

            // Only the identifiers are sent, in pages. Every entity then becomes Synced if all
            // pages succeeded, and Dirty otherwise.
            bool published = this.PublishDeletedJobEntity(entities);
            if (!published)
            {
                List<T> entitiesCopy = entities.Select(syncEntity => syncEntity.CopyForSync<T>()).ToList();
                this.AddInAsyncPublishQueue(entitiesCopy);
            }

            return published;
        }

        /// <summary>
        /// Subscribe Job for publish
        /// </summary>
        /// <param name="job"></param>
        public void SubscribeJobForUpload(IJob job)
        {
            // An existing job is kept. The serializer is built from this.Job, while the
            // subscription call below receives the job passed in.
            if (this.Job == null)
            {
                this.Job = job;
            }

            // The flag holds whatever the stream returned. If that was false, the next call
            // attempts the subscription again.
            if (!this.subscribeJobForPublish)
            {
                this.logger.Debug("ServerPersistencyWriter: ", "SubscribeJobForUpload");
                this.InitializeJobSerializer(this.Job);
                this.subscribeJobForPublish = this.persistencyStream.SubscribeJobForPublish(job);
            }
        }

        /// <summary>
        /// Save Job in to Repository in Async way
        /// </summary>
        /// <param name="job"></param>
        public bool SaveJobAsync(IJob job)
        {
            // Nothing is published now. Which callback runs 200 ms later depends on the current
            // timer: JobSyncCallBack until a successful job publish has swapped it for
            // SaveEntityAsyncCallback. EnableAutoSync also skips arming while a callback is
            // running.
            this.logger.Debug("ServerPersistencyWriter: ", "SaveAsync");
            this.InitializeJobSerializer(job);
            this.Job = job;
            this.EnableAutoSync();
            return true;
        }

        #endregion

        #region Publish Methods

        /// <summary>
        /// First upload of a local job. It brackets PublishJobModifications between BeginJobUpload
        /// and EndJobUpload, then updates the job's state and type from the result. It returns
        /// false when offline or when any part stays Dirty.
        /// </summary>
        private bool UploadJob()
        {
            this.logger.Debug("ServerPersistencyWriter: ", "UploadJob ");
            bool publishJobModifications = false;
            try
            {
                if (this.IsNetworkDown())
                {
                    return false;
                }

                // Must be set before PublishJobModifications runs. That method then neither marks
                // the job Synced itself nor raises JobSyncedToServer, leaving both to the code
                // below.
                this.isNewJobUpload = true;
                this.persistencyStream.BeginJobUpload(this.Job);
                publishJobModifications = this.PublishJobModifications(null);
                if (publishJobModifications)
                {
                    // EndJobUpload is called only when every part was published. After a partial
                    // failure, the job's state is set to Dirty below, and the next SaveInternal
                    // takes this path again.
                    this.persistencyStream.EndJobUpload();
                }

                // Don't set State to Downloaded for Temp Job
                if (this.Job.JobType != JobType.ServerJob)
                {
                    this.logger.Debug("ServerPersistencyWriter: ", "JobId: " + this.Job.ObjectUniqueIdentifier + "publishJobModifications: " + publishJobModifications);
                    this.logger.Debug("ServerPersistencyWriter: ", "State: " + this.Job.State + "JobType: " + this.Job.JobType);
                    // On success the job becomes Synced and is promoted to ServerJob, so
                    // SaveInternal afterwards chooses PublishJobModifications. On failure it stays
                    // Dirty, so a LocalJob with Dirty state comes back to UploadJob.
                    if (publishJobModifications)
                    {
                        ((ISynchroObjectInternal)this.Job).State = Synced;
                        ((IJobInternal)this.Job).JobType = JobType.ServerJob;
                    }
                    else
                    {
                        ((ISynchroObjectInternal)this.Job).State = Dirty;
                    }
                }

                // Raised only after a full success, and only here for first uploads, because
                // PublishJobModifications skips the event while isNewJobUpload is set.
                if (this.JobSyncedToServer != null && publishJobModifications)
                {
                    this.JobSyncedToServer.Invoke(this, new EventArgs<bool>(true));
                }
            }
            catch (Exception exception)
            {
                this.logger.Error(" ServerPersistencyWriter: UploadJob ", exception);
                if (this.OnException != null)
                {
                    // GetBaseException returns the innermost exception. Only a socket error at
                    // that level is rewrapped, and the method still returns false after reporting
                    // the error.
                    SocketException socketException = exception.GetBaseException() as SocketException;
                    if (socketException != null)
                    {
                        this.logger.Debug("ServerPersistencyWriter:", "UploadJob: SocketException Occurred: " + socketException);
                        ServerPersistencyErrorReason serverPersistencyErrorReason = ServerPersistencyErrorReason.NetworkException;
                        exception = new ServerPersistencyException(exception.ToString(), ServerPersistencyErrorCode.NetworkException, serverPersistencyErrorReason);
                    }

                    this.OnException.Invoke(this, new Definitions.ExceptionEventArgs<Exception>(exception));
                }
            }
            finally
            {
                // Reset even after an exception, so a failed first upload does not suppress the
                // Synced marking or the event in later PublishJobModifications runs.
                this.isNewJobUpload = false;
            }

            return publishJobModifications;
        }

        /// <summary>
        /// Sends delete messages made only of identifiers, in pages of 500, and marks every entity
        /// Synced only if all pages succeeded.
        /// </summary>
        private bool PublishDeletedJobEntity<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            List<T> copyOfEntities = entities.ToList();
            // The entity type is taken from the first element, so all entities in one call are
            // treated as that type. An empty sequence returns before First() is reached.
            if (!copyOfEntities.Any())
            {
                return true;
            }

            Type entityType = copyOfEntities.First().GetType();

            // Example: 1201 entities give 1201 / 500 = 2.402, which rounds up to 3 pages of 500,
            // 500 and 201 identifiers, each published as its own message.
            int pageSize = 500;
            bool published = true;
            double clientsEventCount = copyOfEntities.Count;
            clientsEventCount = clientsEventCount / pageSize;
            clientsEventCount = Math.Ceiling(clientsEventCount);
            for (int i = 0; i < clientsEventCount; i++)
            {
                IEnumerable<Guid> guids = copyOfEntities.Skip(i * pageSize).Take(pageSize).Select(e => e.ObjectUniqueIdentifier);
                string sJsonSynchroEntity = this.jobSerializer.SerializeSyncEntityForDelete(guids, entityType);
                // The &= operator does not short-circuit, so after one page fails the later pages
                // are still published, yet the overall result stays false.
                published &= this.persistencyStream.Publish<T>(new List<string>() { sJsonSynchroEntity }, entityType);
            }

            // All entities get the same state. A single failed page leaves even the entities on
            // successful pages Dirty, so they are sent again on retry.
            foreach (T entity in entities)
            {
                ((ISynchroObjectInternal)entity).State = (byte)(published ? Synced : Dirty);
            }

            return published;
        }

        /// <summary>
        /// Drains the retry queue one entity type at a time until it is empty, a pass removes
        /// nothing, or the writer is disposed; entities left queued re-arm the timer. While
        /// offline with an empty queue, it keeps looping with a 200 ms pause instead of returning.
        /// </summary>
        private void SaveEntityAsyncCallback(object state)
        {
            try
            {
                bool entityPending = true;
                // While this flag is true, EnableAutoSync does not re-arm the timer. New items
                // queued during the drain are picked up by this loop, or by the re-arm in finally.
                this.syncingTimerExecuting = true;
                do
                {
                    // While offline with items queued, the handlers below return without
                    // publishing. Nothing becomes Synced, the queue does not shrink, and the loop
                    // ends so that the timer can try again later.
                    if (this.IsNetworkDown())
                    {
                        this.logger.Debug("ServerPersistencyWriter:", "SaveEntityAsyncCallback: this.IsNetworkDown()");
                        Thread.Sleep(200);
                    }

                    ISynchroObject syncEntity;
                    lock (this.syncEntityQueueLock)
                    {
                        if (!this.entitiesListForSync.Any() && !this.IsNetworkDown())
                        {
                            break;
                        }

                        syncEntity = this.entitiesListForSync.FirstOrDefault();
                    }

                    if (syncEntity != null)
                    {
                        List<ISynchroObject> syncEntityList;
                        int queuedCount;
                        lock (this.syncEntityQueueLock)
                        {
                            // Takes a snapshot of every queued item whose runtime type is exactly
                            // that of the head item. Items of other types wait for later passes.
                            // The count is kept to detect whether this pass removed anything.
                            syncEntityList = this.entitiesListForSync.FindAll((x) => x.GetType().Equals(syncEntity.GetType())).ToList();
                            queuedCount = this.entitiesListForSync.Count;
                        }

                        Type entityType = syncEntity.GetType();
                        // For a class, the key is the first handler key found among the interfaces
                        // the class declares beyond those of its base class. For example, a class
                        // that adds ITest maps to ITest, but one that inherits ITest from its base
                        // class matches no key.
                        Type key = entityType.IsInterface
                                       ? entityType
                                       : this.publishHandlersDictionary.Keys.FirstOrDefault(
                                           t =>
                                           entityType.BaseType != null
                                           && entityType.GetInterfaces().Except(entityType.BaseType.GetInterfaces()).Any(i => i == t));

                        // With no matching handler, nothing is sent and nothing is removed. The
                        // items stay queued and the timer retries them.
                        if (key != null && this.publishHandlersDictionary.ContainsKey(key))
                        {
                            // The handler's return value is ignored. Success is judged only by
                            // items turning Synced and being removed below.
                            this.publishHandlersDictionary[key].Invoke(syncEntityList);
                        }

                        bool queueShrank;
                        lock (this.syncEntityQueueLock)
                        {
                            // Synced tests are kept in the queue while any of them still has a
                            // Dirty result, so their results are retried with them. Only queued
                            // items that are ITest are considered here.
                            if (syncEntity is ITest)
                            {
                                List<ITest> dirtyTestWithResults = this.entitiesListForSync
                                    .OfType<ITest>()
                                    .Where(x => x.State == Synced).ToList();

                                if (dirtyTestWithResults.Any())
                                {
                                    bool anyTestResultProcessing = dirtyTestWithResults
                                        .Where<ITest>(
                                        test => test.Results.Any(result => result.State == Dirty))
                                        .ToList()
                                        .Any();

                                    if (!anyTestResultProcessing)
                                    {
                                        // This removes every Synced item in the queue, whatever
                                        // its type, not only tests.
                                        this.entitiesListForSync.RemoveAll(i => i.State == Synced);
                                    }
                                }
                            }
                            else
                            {
                                this.entitiesListForSync.RemoveAll(i => i.State == Synced);
                            }

                            // If no handler matched, or publishing failed, nothing is removed, and
                            // the loop ends so that the timer retries it later.
                            entityPending = this.entitiesListForSync.Any();
                            // The comparison uses the count taken before the handler ran. Items
                            // added by other threads in between can offset removals: for example,
                            // 3 queued, 1 removed and 1 added still gives 3, so the loop ends.
                            queueShrank = this.entitiesListForSync.Count < queuedCount;
                            this.logger.Debug(
                                "ServerPersistencyWriter:",
                                "SaveEntityAsyncCallback: EntityListCount: " + this.entitiesListForSync.Count
                                + "SyncListCount:" + syncEntityList.Count);
                        }

                        // Disposal also ends the drain, even when items are still pending.
                        if (this.disposedValue || !queueShrank)
                        {
                            break;
                        }
                    }
                }
                while (entityPending);
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown. The finally block still resets the flag
                // and re-arms the timer if items remain.
                this.logger.Error("ServerPersistencyWriter: SaveEntityAsyncCallback: ", exception);
            }
            finally
            {
                this.logger.Debug("ServerPersistencyWriter:", "SaveEntityAsyncCallback: Finally");
                // The flag has to be cleared before EnableAutoSync, which skips arming while it is
                // true.
                this.syncingTimerExecuting = false;
                bool entitiesQueued;
                lock (this.syncEntityQueueLock)
                {
                    entitiesQueued = this.entitiesListForSync.Any();
                }

                if (entitiesQueued && !this.disposedValue)
                {
                    this.EnableAutoSync();
                }
            }
        }

        /// <summary>
        /// Timer callback that retries the job sync. It sets the executing flag so that
        /// PublishJobModifications may raise JobSyncedToServer and EnableAutoSync does not re-arm
        /// mid-run. It then hands the result to ManageTimerCallback.
        /// </summary>
        private void JobSyncCallBack(object state)
        {
            this.syncingTimerExecuting = true;
            bool isJobPublished = false;
            try
            {
                this.logger.Write(LogType.Debug, "ServerPersistencyWriter: ", "JobSyncCallBack");
                // If SaveInternal throws, isJobPublished stays false, so the finally block re-arms
                // job sync instead of switching to the queue drain.
                isJobPublished = this.SaveInternal();
            }
            catch (Exception exception)
            {
                this.logger.Error("ServerPersistencyWriter: JobSyncCallBack: ", exception);
            }
            finally
            {
                // Signalled at the end of every run, whether it succeeded or failed.
                this.timerDisposed.Set();
                this.syncingTimerExecuting = false;
                this.ManageTimerCallback(isJobPublished);
            }
        }

        /// <summary>
        /// Decides what the timer does next. On failure, the current timer is re-armed for 200 ms,
        /// so job sync keeps retrying while it fails. On success, the timer becomes the queue
        /// drain.
        /// </summary>
        private void ManageTimerCallback(bool isJobPublished)
        {
            if (!isJobPublished)
            {
                this.EnableAutoSync();
                return;
            }

            this.logger.Write(LogType.Debug, "ServerPersistencyWriter: ", "SaveEntityAsyncCallback");
            // The timer is replaced by one that drains the entity queue. The previous Timer
            // instance is disposed here, and no timer is created after disposal.
            lock (this.timerLock)
            {
                if (this.disposedValue)
                {
                    return;
                }

                if (this.syncTimer != null)
                {
                    this.syncTimer.Dispose();
                }

                this.syncTimer = new Timer(this.SaveEntityAsyncCallback, null, Timeout.Infinite, Timeout.Infinite);
            }

            // Arms the new drain timer. If the queue is empty and the network is up, that callback
            // exits on its first pass.
            this.EnableAutoSync();
        }

        /// <summary>
        /// Publishes the job record when it is Dirty, then each child group in a fixed order, and
        /// returns true only when nothing is left Dirty. The state argument is not used.
        /// </summary>
        private bool PublishJobModifications(object state)
        {
            // Disarms any pending tick so that a timer callback does not start while this publish
            // runs. Callers re-arm the timer afterwards through EnableAutoSync or
            // ManageTimerCallback.
            lock (this.timerLock)
            {
                if (this.syncTimer != null)
                {
                    this.logger.Debug("ServerPersistencyWriter:", "PublishJobModifications timer Infinite");
                    syncTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }

            // Serializes publishes coming from Save and from the timer, so the same dirty items
            // are not collected and sent twice at the same time.
            lock (this.lockPublish)
            {
                bool isDirty = false;
                // The job must be a concrete Job instance, or this cast throws
                // InvalidCastException.
                Job job = (Job)this.Job;

                // Publish Job: This part is TempJob creation case
                if (this.Job.State == Dirty)
                {
                    string sJsonSynchroObject = this.jobSerializer.SerializeSyncEntityForUpdate(
                        new List<IJob> { this.Job },
                        typeof(IJob));
                    IEnumerable<string> messagesForMQ = new List<string>() { sJsonSynchroObject };

                    // A failed publish of the job record itself sets isDirty. Outside a first
                    // upload, which sets the State itself, success marks the job Synced.
                    bool jobPublished = this.persistencyStream.Publish<IJob>(messagesForMQ, typeof(IJob));
                    isDirty = !jobPublished;
                    if (jobPublished && !this.isNewJobUpload)
                    {
                        ((ISynchroObjectInternal)this.Job).State = Synced;
                    }
                    this.logger.Debug("ServerPersistencyWriter:", " PublishJobModifications: jobJson: " + sJsonSynchroObject);
                }

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "General Properties:");
                // Each group follows the same four steps: collect its Dirty items, publish them,
                // record whether any stayed Dirty, and remove from the retry queue any queued
                // copies that are now Synced.
                IEnumerable<IGeneralProperty> dirtyGeneralProperties = job.GeneralProperties.GetDirtyItems();
                this.PublishEntity(dirtyGeneralProperties);
                // An empty group publishes nothing, and Any returns false for it, so empty groups
                // never make the result dirty.
                isDirty = isDirty || dirtyGeneralProperties.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "General Properties: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyGeneralProperties);

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Assignees:");
                List<IAssignee> dirtyAssignees = job.Assignees.Where(x => x.State == Dirty).ToList();

                this.PublishEntity(dirtyAssignees);
                isDirty = isDirty || dirtyAssignees.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Assignees: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyAssignees);

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Config files:");
                List<IConfigurationFile> dirtyConfigFiles = job.ConfigurationFiles.Where(x => x.State == Dirty).ToList();
                this.PublishEntity(dirtyConfigFiles);
                isDirty = isDirty || dirtyConfigFiles.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Config files: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyConfigFiles);

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Attachment files:");
                List<IAttachmentFile> dirtyAttachmentFiles = job.Attachments.Where(x => x.State == Dirty).ToList();
                this.PublishEntity(dirtyAttachmentFiles);
                isDirty = isDirty || dirtyAttachmentFiles.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Attachment files: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyAttachmentFiles);

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Predefined Comments:");
                List<IPredefinedComment> dirtyPredefinedComments = job.PredefinedComments.Where(x => x.State == Dirty).ToList();
                this.PublishEntity(dirtyPredefinedComments);
                isDirty = isDirty || dirtyPredefinedComments.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Predefined Comments: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyPredefinedComments);

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Comments:");
                List<IUserComment> dirtyComments = job.Comments.Where(x => x.State == Dirty).ToList();
                this.PublishEntity(dirtyComments);
                isDirty = isDirty || dirtyComments.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "User Comments: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyComments);

                List<ITestCategory> dirtyTestCategories = job.TestCategories.GetDirtyItems();
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Test Categories: " + dirtyTestCategories.Count);
                this.PublishEntity(dirtyTestCategories);
                isDirty = isDirty || dirtyTestCategories.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Test Categories: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyTestCategories);

                List<ITestIdentifier> dirtyMasterTestIdentifiers = job.MasterTestIdentifiers.GetDirtyItems();
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Test Identifiers: " + dirtyMasterTestIdentifiers.Count);
                this.PublishEntity(dirtyMasterTestIdentifiers);
                isDirty = isDirty || dirtyMasterTestIdentifiers.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Test Identifiers: IsDirty: " + isDirty);
                this.RemovePublishedEntities(dirtyMasterTestIdentifiers);

                List<ITest> dirtyTests = job.Tests.GetDirtyItems();
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Tests: " + dirtyTests.Count);

                this.PublishEntity(dirtyTests);
                isDirty = isDirty || dirtyTests.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Tests: IsDirty: " + isDirty);

                // Comments of tests already in dirtyTests are skipped here. Only Dirty comments
                // attached to the remaining tests are published as separate entities.
                List<ITestUserComment> dirtyTestComments =
                    job.Tests.Items.Except(dirtyTests).Select(t => t.Comment).Where(c => c != null && c.State == Dirty)
                        .ToList();

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Comments: " + dirtyTestComments.Count);
                this.PublishEntity(dirtyTestComments);
                isDirty = isDirty || dirtyTestComments.Any(x => x.State == Dirty);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Comments: IsDirty: " + isDirty);

                // Selects tests with any Dirty result, whatever the test's own state. All history
                // tests are appended without filtering, and PublishTestResults filters again, so
                // history tests without Dirty results add nothing to the upload.
                List<ITest> dirtyUntouchedTestWithResults = job.Tests.Items
                    .Where(test => test.Results.Any(result => result.State == Dirty)).ToList();

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Test Results: " + dirtyUntouchedTestWithResults.Count);
                List<ITest> dirtyHistoryTests = job.TestHistory;
                dirtyUntouchedTestWithResults.AddRange(dirtyHistoryTests);
                this.PublishTestResults(dirtyUntouchedTestWithResults);

                // Checked after the upload has returned, because PublishTestResults waits for the
                // completion callback to set each result's state.
                bool isTestUploadAfterHistory =
                    dirtyUntouchedTestWithResults.Any(test => test.Results.Any(result => result.State == Dirty));
                isDirty |= isTestUploadAfterHistory;
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Test Results: IsDirty: " + isDirty);

                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "Publish Test History:");
                // History tests are published as entities only when they have no results or at
                // least one Synced result, that is, after their files were uploaded above. This
                // publish does not affect the returned value.
                IEnumerable<ITest> dirtyHistoryTestsToPublish = dirtyHistoryTests.Where(
                    test => !test.Results.Any() || test.Results.Any(result => result.State == Synced));

                this.PublishEntity(dirtyHistoryTestsToPublish);

                // Example: if only one configuration file failed to publish, isDirty is true and
                // false is returned, so Save re-arms job sync to try again in 200 ms.
                bool dataPublishedToServer = !isDirty;
                if (this.JobSyncedToServer != null)
                {
                    // The event is raised here only for timer-driven syncs that are not part of a
                    // first upload (which raises its own) and only while the writer is not
                    // disposed. It fires only when nothing is left Dirty.
                    if (this.syncingTimerExecuting && !this.isNewJobUpload && !this.disposedValue && dataPublishedToServer)
                    {
                        this.JobSyncedToServer.Invoke(this, new EventArgs<bool>(true));
                    }
                }

                // Queue cleanup runs after the event, and each call removes only the entities that
                // became Synced.
                this.RemovePublishedEntities(dirtyTests);
                this.RemovePublishedEntities(dirtyUntouchedTestWithResults);
                this.RemovePublishedEntities(dirtyHistoryTests);
                this.RemovePublishedEntities(dirtyHistoryTestsToPublish);
                this.logger.Debug("ServerPersistencyWriter: PublishJobModifications", "dataPublishedToServer: " + dataPublishedToServer);

                return dataPublishedToServer;
            }
        }

        /// <summary>
        /// Removes queue items that match a published entity by identifier and TimeStamp, but only
        /// once that entity is Synced. The lookup and the removal each take the queue lock.
        /// </summary>
        private void RemovePublishedEntities<T>(IEnumerable<T> publishedEntities) where T : ISynchroObject
        {
            // After disposal, queued items are left in place.
            if (this.disposedValue)
            {
                this.logger.Debug("ServerPersistencyWriter: ", "RemovePublishedEntities: Disposed");
                return;
            }

            foreach (T publishedEntity in publishedEntities)
            {
                ISynchroObject foundItem;
                lock (this.syncEntityQueueLock)
                {
                    foundItem = this.entitiesListForSync.FirstOrDefault(x => x.ObjectUniqueIdentifier == publishedEntity.ObjectUniqueIdentifier && x.TimeStamp == publishedEntity.TimeStamp);
                }

                if (foundItem != null)
                {
                    // When a history entity with the same HistoryId is Synced, its queue copies
                    // are removed. If the HistoryId differs, the general Synced check below still
                    // applies.
                    if (publishedEntity is IEntityHistory
                        && ((IEntityHistory)publishedEntity).HistoryId == ((IEntityHistory)foundItem).HistoryId
                        && publishedEntity.State == Synced)
                    {
                        lock (this.syncEntityQueueLock)
                        {
                            this.entitiesListForSync.RemoveAll(
                                x => x.ObjectUniqueIdentifier == publishedEntity.ObjectUniqueIdentifier && x.TimeStamp == publishedEntity.TimeStamp);
                        }

                        continue;
                    }

                    if (publishedEntity.State == Synced)
                    {
                        lock (this.syncEntityQueueLock)
                        {
                            this.entitiesListForSync.RemoveAll(
                                x => x.ObjectUniqueIdentifier == publishedEntity.ObjectUniqueIdentifier && x.TimeStamp == publishedEntity.TimeStamp);
                        }
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the global availability flag on every call, so the answer can change between two
        /// checks in the same method.
        /// </summary>
        private bool IsNetworkDown()
        {
            if (!NetworkAvailabilityHandler.Instance.IsOnline)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Queue handler for tests: it publishes the Dirty tests, then uploads their Dirty result
        /// files. It returns true whenever a job is set and the network is up, whatever the publish
        /// outcome. Every item must be an ITest, or Cast throws.
        /// </summary>
        private bool PublishTest(IEnumerable<ISynchroObject> entity)
        {
            if (this.Job == null
                || this.IsNetworkDown())
            {
                this.logger.Debug("ServerPersistencyWriter: ", "PublishTest1: IsNetworkDown: " + this.IsNetworkDown());
                return false;
            }

            List<ITest> dirtyTests = entity
                .Cast<ITest>().Where(x => x.State == Dirty).ToList();
            this.PublishEntity(dirtyTests);

            List<ITest> dirtyTestWithResults = entity
                .Cast<ITest>().Where(test => test.Results.Any(result => result.State == Dirty)).ToList();
            this.logger.Debug("ServerPersistencyWriter: PublishTest1", "Publish Test Results: " + dirtyTestWithResults.Count);
            this.PublishTestResults(dirtyTestWithResults);

            return true;
        }

        private void PublishTestResults(IEnumerable<ITest> tests)
        {
            // Result uploads from this overload report an empty category in their progress events.
            this.PublishTestResults(tests, string.Empty);
        }

        private void PublishTestResults(IEnumerable<ITest> tests, string category)
        {
            // Returns before any upload when disposed, when there are no tests or when offline. In
            // that case the result files keep their Dirty state.
            if (this.disposedValue
                || !tests.Any()
                || this.IsNetworkDown())
            {
                this.logger.Debug("ServerPersistencyWriter: ", "PublishTestResults: Disposed:");
                return;
            }

            List<ITest> dirtyTestWithResults = tests.Where(test => test.Results.Any(result => result.State == Dirty)).ToList();
            this.logger.Debug("ServerPersistencyWriter: ", "PublishTestResults: dirtyTestWithResults.Count() = " + dirtyTestWithResults.Count());

            Dictionary<Guid, List<IResultFile>> resultFileDictionary = new Dictionary<Guid, List<IResultFile>>();

            // Groups Dirty result files by test identifier and merges entries of a test that
            // appears more than once. Example: the same test listed twice with 2 Dirty results
            // gives one key with 4 entries, which UploadResultFile deduplicates to 2 inputs.
            foreach (ITest test in dirtyTestWithResults)
            {
                List<IResultFile> dirtyResults = new List<IResultFile>(test.Results.Where(result => result.State == Dirty).ToList());
                if (!resultFileDictionary.ContainsKey(test.ObjectUniqueIdentifier))
                {
                    resultFileDictionary.Add(test.ObjectUniqueIdentifier, dirtyResults);
                }
                else
                {
                    resultFileDictionary[test.ObjectUniqueIdentifier].AddRange(dirtyResults);
                }
            }

            this.UploadResultFile(resultFileDictionary, category);
        }

        private bool PublishEntity<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            if (this.disposedValue)
            {
                this.logger.Debug("ServerPersistencyWriter: ", "PublishEntity: Disposed");
                return false;
            }

            if (!entities.Any())
            {
                this.logger.Debug("ServerPersistencyWriter: ", "PublishEntity: Not dirty");
                return false;
            }

            if (this.Job == null
                || this.IsNetworkDown())
            {
                this.logger.Debug("ServerPersistencyWriter: ", "PublishEntity: IsNetworkDown: " + this.IsNetworkDown());
                return false;
            }

            List<T> deletedEntities = new List<T>(entities.Where(e => ((ISynchroObjectInternal)e).IsDeleted));
            bool isDeletedEntitiesPublished = false;
            if (deletedEntities.Any())
            {
                isDeletedEntitiesPublished = this.PublishDeletedJobEntity(deletedEntities);
            }

            T firstEntity = entities.FirstOrDefault();
            Type entityType = null;
            if (firstEntity != null)
            {
                entityType = firstEntity.GetType();
            }

            List<T> dirtyEntities = new List<T>(entities.Where(e => e.State == Dirty && ((ISynchroObjectInternal)e).IsDeleted == false && deletedEntities.Contains(e) == false));
            bool published = true;
            int pageSize = this.streamPersistencyOptions.MessageBatchSize.HasValue ? this.streamPersistencyOptions.MessageBatchSize.Value : 500;
            double clientsEventCount = dirtyEntities.Count();
            clientsEventCount = clientsEventCount / pageSize;
            clientsEventCount = Math.Ceiling(clientsEventCount);

            List<string> messagesForMQ = new List<string>();
            for (int i = 0; i < clientsEventCount; i++)
            {
                List<T> dirtyPage = dirtyEntities.Skip(i * pageSize).Take(pageSize).ToList();

                string sJsonSynchroEntity = this.jobSerializer.SerializeSyncEntityForUpdate(dirtyPage, entityType);
                messagesForMQ.Add(sJsonSynchroEntity);
                this.logger.Debug("ServerPersistencyWriter :", "PublishEntity: message: " + sJsonSynchroEntity);
            }

            published = this.persistencyStream.Publish<T>(messagesForMQ, entityType);

            this.logger.Debug("ServerPersistencyWriter: ", "PublishEntity: Published: " + published);
            // A successful delete alone also raises the synced event, but the dirty entities are
            // marked Synced only when the update publish succeeded.
            if (published || isDeletedEntitiesPublished)
            {
                foreach (T entity in dirtyEntities)
                {
                    ((ISynchroObjectInternal)entity).State = (byte)(published ? Synced : Dirty);
                }

                if (this.JobEntitySyncedToServer != null)
                {
                    this.JobEntitySyncedToServer.Invoke(this, new JobEntityChangeEventArg<ISynchroObject>(this.Job, entities.Cast<ISynchroObject>().ToList(), entityType));
                    this.logger.Debug("ServerPersistencyWriter :", "JobEntitySyncedToServer completed");
                }
            }

            return published;
        }

        private void OnSynchroException(object sender, Definitions.ExceptionEventArgs<Exception> e)
        {
            if (this.OnException != null)
            {
                this.logger.Error("ServerPersistencyWriter: OnSynchroException", e.InnerException);
                this.OnException.Invoke(this, e);
            }
        }

        /// <summary>
        /// Builds one upload input per Dirty result file whose local path resolves, starts the
        /// upload and blocks until a completion callback reports as many entries as there are
        /// inputs, or until Dispose signals the handle.
        /// </summary>
        private void UploadResultFile(Dictionary<Guid, List<IResultFile>> resultFileDictionary, string category)
        {
            if (resultFileDictionary.Count > 0)
            {
                List<ITFSCommunicationInput> inputList = new List<ITFSCommunicationInput>();
                EventWaitHandle uploadWaitHandle = new AutoResetEvent(false);
                // Kept in a field so that Dispose can signal it and release the thread blocked in
                // WaitOne below.
                this.resultUploadWaitHandle = uploadWaitHandle;
                bool uploadWaitFinished = false;
                string laaaSToken = string.Empty;
                if (this.userManagement != null && this.userManagement.UserRoleValidators != null && this.userManagement.UserRoleValidators.UserAuthentication != null)
                {
                    laaaSToken = this.userManagement.UserRoleValidators.UserAuthentication.CurrentLoginUser.IAMToken;
                }

                this.logger.Debug("ServerPersistencyWriter:", "UploadResultFile start");
                // Paths are built under the directory of the user captured at construction, with
                // the job identifier. A result whose path comes back empty is skipped and never
                // uploaded.
                string basePath = this.GetLocalPersistencyPath();
                foreach (KeyValuePair<Guid, List<IResultFile>> item in resultFileDictionary)
                {
                    foreach (IResultFile result in item.Value)
                    {
                        string filePath = CommonUtils.GetTestResultFilePath(result.FileName, basePath, this.Job.ObjectUniqueIdentifier.ToString());
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            ITFSCommunicationInput input = new TFSCommunicationInput();
                            input.File = result;
                            input.ServerList = this.tfsCommunicationOptions.ServerList;
                            input.FilePath = filePath;
                            // Set only when a .json file with the same name exists next to the
                            // result file. Otherwise it is null.
                            input.JsonFilePath = GetJsonFilePath(filePath);
                            input.JobId = this.Job.ObjectUniqueIdentifier;
                            input.TestId = item.Key;
                            // Deduplicates by test identifier and file name, so a result listed
                            // twice for the same test is uploaded once.
                            if (!inputList.Any(x => x.TestId == input.TestId && x.File.FileName == input.File.FileName))
                            {
                                inputList.Add(input);
                            }
                        }
                    }

                    // Disposal stops collecting inputs for further tests. Inputs already collected
                    // are still uploaded.
                    if (this.disposedValue)
                    {
                        break;
                    }
                }

                int resultFileCnt = 0;
                List<IResultFile> totalUploadedFiles = new List<IResultFile>();
                // May run more than once. resultFileCnt is overwritten with the size of the latest
                // list, not summed. Example: with 4 inputs, a callback carrying 4 entries releases
                // the wait, while one carrying 3 does not.
                Action<List<FileUploadEventArgs>> CompletedAction = e =>
                {
                    lock (this.resultFileLock)
                    {
                        try
                        {
                            this.logger.Debug(
                                "ServerPersistencyWriter: UploadResultFile: Files to be uploaded count: ", inputList.Count().ToString() + " Actual files attempted uploaded count: " + e.Count);

                            if (e.Any())
                            {
                                resultFileCnt = e.Count();

                                // Counts uploads in this callback's list only. That count drives
                                // the progress event below.
                                int uploadedFileCnt = e.FindAll(x => x.IsFileUploaded).Count;
                                List<IResultFile> uploadedResultFiles = new List<IResultFile>();
                                foreach (KeyValuePair<Guid, List<IResultFile>> item in resultFileDictionary)
                                {
                                    try
                                    {
                                        // Updates each result's state from the upload list. An
                                        // exception for one test is logged and the remaining tests
                                        // are still processed.
                                        this.SetResultFileState(item, e);
                                    }
                                    catch (Exception exception)
                                    {
                                        this.logger.Error("ServerPersistencyWriter: SetResultFileState Exception:", exception);
                                    }

                                    if (this.disposedValue)
                                    {
                                        break;
                                    }

                                    uploadedResultFiles.AddRange(item.Value.FindAll(x => x.State == Synced));
                                }

                                if (this.JobEntitySyncedToServer != null)
                                {
                                    Type entityType = uploadedResultFiles.Any() ? uploadedResultFiles[0].GetType() : typeof(IResultFile);
                                    // totalUploadedFiles holds the files already reported by
                                    // earlier callbacks, so each event carries only the files that
                                    // newly became Synced.
                                    List<IResultFile> progressUploadedResultFiles = uploadedResultFiles.Except(totalUploadedFiles).ToList();
                                    if (progressUploadedResultFiles.Any())
                                    {
                                        this.JobEntitySyncedToServer.Invoke(this, new JobEntityChangeEventArg<ISynchroObject>(this.Job, progressUploadedResultFiles.Cast<ISynchroObject>().ToList(), entityType));
                                    }

                                    this.logger.Debug("ServerPersistencyWriter: UploadResultFile", "ResultFiles Synced to server : " + progressUploadedResultFiles.Count());
                                }

                                if (this.JobResultUploadProgressEvent != null)
                                {
                                    // The progress event reports the total number of inputs and
                                    // the uploaded count of this callback. It is skipped when that
                                    // count is 0.
                                    if (uploadedFileCnt != 0)
                                    {
                                        this.JobResultUploadProgressEvent.Invoke(this, new JobResultUploadProgressEventArgs(inputList.Count, uploadedFileCnt, category));
                                        this.logger.Debug("ServerPersistencyWriter: JobResultUploadProgressEvent", "Uploaded File count : " + uploadedFileCnt);
                                    }
                                }

                                totalUploadedFiles.AddRange(uploadedResultFiles);
                            }
                        }
                        catch (Exception exception)
                        {
                            this.logger.Error("ServerPersistencyWriter: UploadResultFile Exception:", exception);
                        }
                        finally
                        {
                            // Once the waiting thread has finished and disposed the handle,
                            // uploadWaitFinished stops late callbacks from signalling it. Both
                            // flags are read and written under resultFileLock.
                            if (resultFileCnt == inputList.Count && !uploadWaitFinished)
                            {
                                uploadWaitHandle.Set();
                            }
                        }
                    }
                };

                // Without user management or inputs, no upload starts and nothing waits. The
                // handle is still disposed below.
                if (this.userManagement != null)
                {
                    if (inputList.Count > 0)
                    {
                        if (this.JobResultUploadProgressEvent != null)
                        {
                            this.JobResultUploadProgressEvent.Invoke(this, new JobResultUploadProgressEventArgs(inputList.Count, 0, category));
                        }

                        this.createTFSOperations.Upload(inputList, CompletedAction, this.userManagement.UserRoleValidators.UserAuthentication);
                        // Blocks the calling thread, which may be the timer thread or a Save
                        // caller. When reached from PublishJobModifications, it blocks while
                        // lockPublish is held.
                        uploadWaitHandle.WaitOne();
                    }
                }

                lock (this.resultFileLock)
                {
                    uploadWaitFinished = true;
                    // Clears the field only if it still refers to this upload's handle, so a newer
                    // upload's handle is not cleared.
                    if (this.resultUploadWaitHandle == uploadWaitHandle)
                    {
                        this.resultUploadWaitHandle = null;
                    }

                    uploadWaitHandle.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets each result Synced or Dirty from the first upload entry whose file name equals the
        /// result's file name. The comparison uses string.Equals and is case-sensitive. Results
        /// with no matching entry keep their state.
        /// </summary>
        private void SetResultFileState(KeyValuePair<Guid, List<IResultFile>> item, List<FileUploadEventArgs> e)
        {
            foreach (IResultFile result in item.Value)
            {
                FileUploadEventArgs file = e.FirstOrDefault(x => x.File.FileName.Equals(result.FileName));
                if (file != null)
                {
                    string logMsg = string.Format("CompletedAction - File: {0} IsFileUploaded: {1}", file.File.FileName, file.IsFileUploaded);
                    if (!file.IsFileUploaded && file.Exception != null)
                    {
                        this.logger.Debug(
                            "ServerPersistencyWriter: UploadResultFile: Exception",
                            file.Exception.Message);
                    }

                    this.logger.Debug("ServerPersistencyWriter: SetResultFileState:", logMsg);
                    ((ResultFile)result).State = (byte)(file.IsFileUploaded ? Synced : Dirty);
                }

                if (this.disposedValue)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Arms the current timer for one shot 200 ms ahead, with no period. Nothing happens when
        /// the timer is null after Dispose, or while a callback runs with the executing flag set.
        /// </summary>
        private void EnableAutoSync()
        {
            this.logger.Debug("ServerPersistencyWriter: ", "EnableAutoSync");
            lock (this.timerLock)
            {
                if (this.syncTimer != null)
                {
                    try
                    {
                        this.logger.Debug("ServerPersistencyWriter: ", "ManageTimer");

                        if (this.syncingTimerExecuting == false)
                        {
                            // With a period of Timeout.Infinite, the timer fires once, and each
                            // callback decides whether to arm it again.
                            this.syncTimer.Change(200, Timeout.Infinite);
                        }
                    }
                    catch (Exception exception)
                    {
                        this.logger.Error("ServerPersistencyWriter - ManageTimer", exception);
                    }
                }
            }
        }

        /// <summary>
        /// While offline, it arms the timer and returns false. Online, a LocalJob in Dirty state
        /// goes through the first-upload path, and every other job publishes only its Dirty parts.
        /// </summary>
        private bool SaveInternal()
        {
            if (this.IsNetworkDown())
            {
                this.logger.Debug("ServerPersistencyWriter: ", "SaveInternal IsNetworkDown");
                this.EnableAutoSync();
                return false;
            }
            else
            {
                bool isJobPublish;
                // Example: a new local job that is Dirty goes to UploadJob. Once that succeeds,
                // the job is a ServerJob, so later calls use PublishJobModifications.
                if (this.Job.JobType == JobType.LocalJob && this.Job.State == Dirty)
                {
                    this.logger.Debug("ServerPersistencyWriter: ", "SaveInternal for UploadJob");
                    isJobPublish = this.UploadJob();
                }
                else
                {
                    this.logger.Debug("ServerPersistencyWriter: ", "SaveInternal for PublishJobModifications");
                    isJobPublish = this.PublishJobModifications(null);
                }

                return isJobPublish;
            }
        }

        /// <summary>
        /// Adds entities to the retry queue under its lock, skipping duplicates by identifier and
        /// TimeStamp, then arms the timer. An empty sequence returns without arming.
        /// </summary>
        private void AddInAsyncPublishQueue<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            if (entities != null
                && !entities.Any())
            {
                return;
            }

            lock (this.syncEntityQueueLock)
            {
                foreach (T entity in entities)
                {
                    if (entity is IEntityHistory)
                    {
                        // A history entity is only swapped in for an item with the same identifier
                        // and TimeStamp. If no such item is queued, it is not added at all.
                        if (((IEntityHistory)entity).IsHistory == true)
                        {
                            if (this.entitiesListForSync.Any(i => i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier
                                                                  && i.TimeStamp == entity.TimeStamp))
                            {
                                this.entitiesListForSync.RemoveAll(i => (i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier) && (i.TimeStamp == entity.TimeStamp));
                                this.entitiesListForSync.Add(entity);
                            }
                        }
                        else
                        {
                            bool historyVersionExist = this.entitiesListForSync.Any(i => (i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier) && (i.TimeStamp != entity.TimeStamp)); // any sync entity.OUID == any sync OUID and not current version
                            // True when no queued item has this entity's identifier.
                            bool notAlreadyPresentEntity = !this.entitiesListForSync.Any(i => (i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier));

                            // Adds the entity when the queue is empty, when no queued item has its
                            // identifier, or when an item with its identifier has a different
                            // TimeStamp. Example: with X@t1 queued, X@t1 is not added again, but
                            // X@t2 is.
                            if (!this.entitiesListForSync.Any() || historyVersionExist || notAlreadyPresentEntity)
                            {
                                this.entitiesListForSync.Add(entity);
                            }
                        }
                    }
                    else
                    {
                        bool historyVersionExist = this.entitiesListForSync.Any(i => (i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier) && (i.TimeStamp != entity.TimeStamp)); // any sync entity.OUID == any sync OUID and not current version
                        bool notAlreadyPresentEntity = !this.entitiesListForSync.Any(i => (i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier));

                        if (!this.entitiesListForSync.Any() || historyVersionExist || notAlreadyPresentEntity)
                        {
                            this.entitiesListForSync.Add(entity);
                        }
                    }
                }
            }

            // Arming happens outside the queue lock. If the drain is running, this call is
            // skipped, and the drain loop or its finally block handles the new items.
            this.EnableAutoSync();
        }

        /// <summary>
        /// Creates the serializer only once. It uses the user captured at construction, or the
        /// current user if none was captured, and that user must not be null because Tenant is read
        /// from it.
        /// </summary>
        private void InitializeJobSerializer(IJob job)
        {
            if (this.jobSerializer == null)
            {
                IUser user = this.currentLoggedInUser ?? this.userManagement.CurrentUser;
                UserSynchroInformation userSynchroInformation = new UserSynchroInformation
                {
                    Account = user.Tenant.AccountName,
                    UserId = user.UserId
                };

                // The job must be a concrete Job instance, or this cast throws
                // InvalidCastException.
                this.jobSerializer = new JobSerializer((Job)job, userSynchroInformation, this.jobManagerClientAppName, this.jobManagerClientInformation);
            }
        }

        /// <summary>
        /// Maps interface types to queue handlers. ITest goes to PublishTest so that result files
        /// are uploaded too, and every other type goes to PublishEntity. Queued entities of types
        /// not listed stay in the queue.
        /// </summary>
        private void InitializePublishHandlers()
        {
            this.publishHandlersDictionary = new Dictionary<Type, Func<IEnumerable<ISynchroObject>, bool>>();
            // The PublishEntity method group binds here with T as ISynchroObject. The entity type
            // used for serialization therefore comes from the runtime type of the first item.
            this.publishHandlersDictionary.Add(typeof(IJob), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(ITest), this.PublishTest);
            this.publishHandlersDictionary.Add(typeof(ITestCategory), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(ITestIdentifier), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(IGeneralProperty), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(IUserComment), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(IPredefinedComment), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(IAttachmentFile), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(IConfigurationFile), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(IAssignee), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(ITestUserComment), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(ITestAttachmentFile), this.PublishEntity);
            this.publishHandlersDictionary.Add(typeof(ITestConfigurationFile), this.PublishEntity);
        }

        private string GetLocalPersistencyPath()
        {
            // User Can be null during initialization
            if (this.currentLoggedInUser == null)
            {
                // Example: with an options path of "base" and a captured user "u1" under account
                // "a1", the path is base/u1/a1. With no user captured, it is base/Local.
                return Path.Combine(this.persistencyLocalOptions.Path, @"Local");
            }
            else
            {
                return Path.Combine(this.persistencyLocalOptions.Path, Path.Combine(this.currentLoggedInUser.UserId, this.currentLoggedInUser.Tenant.AccountName));
            }
        }

        /// <summary>
        /// Returns the path of a .json file next to the result file, or null when that file does
        /// not exist.
        /// </summary>
        private static string GetJsonFilePath(string resultFilePath)
        {
            // ChangeExtension replaces only the last extension. Example: results/run1.dat becomes
            // results/run1.json.
            resultFilePath = Path.ChangeExtension(resultFilePath, "json");
            if (File.Exists(resultFilePath))
            {
                return resultFilePath;
            }

            return null;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Sets disposedValue first so that running loops and callbacks see it and stop. Then it
        /// disposes and clears the timer, unsubscribes from the stream, disposes the TFS operations
        /// when they are disposable, and releases any waiting upload.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.logger.Debug("ServerPersistencyWriter:", "Dispose: disposing" + disposing);

            try
            {
                if (!this.disposedValue)
                {
                    if (disposing)
                    {
                        // Set before anything else is disposed. Callbacks already running check
                        // this flag and stop publishing, removing or re-arming.
                        this.disposedValue = true;

                        lock (this.timerLock)
                        {
                            if (this.syncTimer != null)
                            {
                                this.syncTimer.Dispose();
                                // Setting the field to null turns EnableAutoSync into a no-op, and
                                // ManageTimerCallback checks disposedValue under the same lock
                                // before creating a new timer.
                                this.syncTimer = null;
                            }
                        }

                        this.persistencyStream.OnException -= this.OnSynchroException;
                        var disposable = this.createTFSOperations as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }

                        if (this.resultUploadWaitHandle != null)
                        {
                            // Releases a thread blocked in UploadResultFile, so disposal does not
                            // leave it waiting for a completion that may never come.
                            this.resultUploadWaitHandle.Set();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.logger.Debug("ServerPersistencyWriter:", exception.Message);
            }
            finally
            {
                // Signals again while holding resultFileLock. This also runs after an exception
                // above and on repeated Dispose calls, which skip the main block.
                lock (this.resultFileLock)
                {
                    if (this.resultUploadWaitHandle != null)
                    {
                        this.resultUploadWaitHandle.Set();
                    }
                }
            }

            this.logger.Debug("ServerPersistencyWriter:", "Dispose Completed");
        }

        #endregion

        /// <summary>
        /// Public entry point that calls Dispose(true), which is where the timer, the stream
        /// subscription and any waiting upload are handled.
        /// </summary>
        public void Dispose()
        {
            this.logger.Debug("ServerPersistencyWriter: ", "Dispose");
            this.Dispose(true);
        }

        #region Fields

        /// <summary>
        /// Value of an entity's State byte once it has been sent. It is cast to byte when assigned.
        /// </summary>
        private const int Synced = 0;

        /// <summary>
        /// Value of an entity's State byte while it still has to be sent. Results of publish and
        /// upload calls set either this value or Synced.
        /// </summary>
        private const int Dirty = 1;

        /// <summary>
        /// Serializes PublishJobModifications between callers and timer threads.
        /// </summary>
        private readonly object lockPublish = new object();

        /// <summary>
        /// Guards the upload completion callback, the disposal of the upload's wait handle and the
        /// signal sent from Dispose.
        /// </summary>
        private readonly object resultFileLock = new object();

        /// <summary>
        /// Guards every read and write of entitiesListForSync.
        /// </summary>
        private readonly object syncEntityQueueLock = new object();

        /// <summary>
        /// Guards replacing, arming, disarming and disposing syncTimer.
        /// </summary>
        private readonly object timerLock = new object();

        /// <summary>
        /// Uploads result files and is disposed with this writer when it implements IDisposable.
        /// </summary>
        private readonly ITFSOperations createTFSOperations;

        /// <summary>
        /// User captured at construction. It may be null, in which case local paths use the Local
        /// folder.
        /// </summary>
        private readonly IUser currentLoggedInUser;

        /// <summary>
        /// Retry queue of entities waiting to be published, drained by SaveEntityAsyncCallback one
        /// runtime type at a time.
        /// </summary>
        private readonly List<ISynchroObject> entitiesListForSync;

        private readonly string jobManagerClientAppName;

        private readonly ClientInformation jobManagerClientInformation;

        private readonly ILogger logger;

        private readonly ILocalPersistencyOptions persistencyLocalOptions;

        private readonly IPersistencyStream persistencyStream;

        private readonly IStreamPersistencyOptions streamPersistencyOptions;

        private readonly ITFSCommunicationOptions tfsCommunicationOptions;

        /// <summary>
        /// Set at the end of every JobSyncCallBack run.
        /// </summary>
        private readonly ManualResetEvent timerDisposed;

        private readonly UserManagement userManagement;

        /// <summary>
        /// Set once, as the first step of Dispose(true). Loops, callbacks and publish methods check
        /// it to stop early.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// True only while UploadJob runs. PublishJobModifications reads it to leave the job state
        /// and the synced event to UploadJob.
        /// </summary>
        private bool isNewJobUpload;

        /// <summary>
        /// Created on first use by InitializeJobSerializer and never replaced afterwards.
        /// </summary>
        private IJobSerializer jobSerializer;

        /// <summary>
        /// Maps an entity interface type to the handler that publishes a queued group of that type.
        /// </summary>
        private Dictionary<Type, Func<IEnumerable<ISynchroObject>, bool>> publishHandlersDictionary;

        /// <summary>
        /// Wait handle of the result upload in progress, or null when no upload is waiting.
        /// </summary>
        private EventWaitHandle resultUploadWaitHandle;

        /// <summary>
        /// Result of the last SubscribeJobForPublish call. Once it is true, further subscription
        /// calls are skipped.
        /// </summary>
        private bool subscribeJobForPublish;

        /// <summary>
        /// True while a timer callback runs. EnableAutoSync checks it to avoid re-arming, and
        /// PublishJobModifications checks it before raising JobSyncedToServer.
        /// </summary>
        private bool syncingTimerExecuting;

        /// <summary>
        /// The current one-shot timer. Its callback is JobSyncCallBack at first and
        /// SaveEntityAsyncCallback after the first successful job publish, and it is null after
        /// Dispose.
        /// </summary>
        private Timer syncTimer;
        #endregion
    }
}
