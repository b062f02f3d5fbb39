/*
 * Keeps a job and its child entities in step with a server over a persistency stream, using a
 * background worker thread. Callers hand over the job through Save, SaveJobAsync or
 * SubscribeJobForUpload, and hand over changed or deleted entities through the SaveEntity and
 * DeleteJobEntity methods, which put them on a shared queue and wake the worker. On each pass the
 * worker uploads a new dirty job first, then drains the queue one type at a time through a handler
 * table, then publishes the dirty parts of the whole job. Each publish sets entity state to the
 * Synced or Dirty byte from its outcome, and result files go through a separate file-upload
 * operation whose callback sets their state and releases a wait handle the worker blocks on. The
 * sync control's Changed event, the syncState pause flag and Dispose decide when the worker runs,
 * idles or stops.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using Mvvm;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Threading;
    using JobManager.Definitions;
    using Utility;
    using Utility.Network;

    /// <summary>
    /// Implements the writer interface for one job id, and is disposable so a blocked result upload
    /// and the worker thread can be released.
    /// </summary>
    internal class ServerPersistencyWriter2 : IServerPersistencyWriter, IDisposable
    {
        /// <summary>
        /// Used as the object name in the ObjectDisposedException that ThrowIfCancelled throws
        /// after disposal.
        /// </summary>
        private static readonly string TAG = typeof(ServerPersistencyWriter2).Name;

        /// <summary>
        /// Display name of the general property whose Value is passed as the job name to result
        /// uploads and their progress events.
        /// </summary>
        private const string JOB_NAME_TITLE = "Job";

        private readonly ClientInformation jobManagerClientInformation;
        /// <summary>
        /// State bytes compared against Job.State and each entity's State: publishes set Synced on
        /// success, and Dirty marks what still has to be sent.
        /// </summary>
        private const byte Synced = 0;
        private const byte Dirty = 1;

        private readonly IPersistencyStream persistencyStream;
        private readonly ITFSOperations createTFSOperations;
        private readonly ILocalPersistencyOptions persistencyLocalOptions;
        private readonly IStreamPersistencyOptions streamPersistencyOptions;
        private readonly ITFSCommunicationOptions tfsCommunicationOptions;
        /// <summary>
        /// Taken from userManagement once in the constructor, so the serializer and the local
        /// result path keep using this user for the writer's lifetime.
        /// </summary>
        private readonly IUser currentLoggedInUser;
        private readonly UserManagement userManagement;
        private readonly Guid jobId;
        private readonly ISyncControl syncControl;
        
        private readonly string jobManagerClientAppName;

        /// <summary>
        /// Pending entities shared between caller threads and the worker; the list itself is the
        /// lock object for adds and removals.
        /// </summary>
        private readonly List<ISynchroObject> entitiesListForSync;

        /// <summary>
        /// Serializes whole-job publishes so two PublishJobModifications runs never interleave.
        /// </summary>
        private readonly object lockPublish = new object();

        /// <summary>
        /// Maps an entity interface to the handler that publishes a group of queued entities of
        /// that kind; filled by InitializePublishHandlers.
        /// </summary>
        private Dictionary<Type, Func<IEnumerable<ISynchroObject>, bool>> publishHandlersDictionary;

        /// <summary>
        /// Set once by Dispose; checked by ThrowIfCancelled and by the upload loops so they stop
        /// early.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// True only while UploadJob runs; PublishJobModifications checks it before raising the
        /// synchronized event.
        /// </summary>
        private bool isNewJobUpload;
        private IJobSerializer jobSerializer;
        /// <summary>
        /// Serializes the file-upload completion callbacks, which set result file states.
        /// </summary>
        private readonly object resultFileLock = new object();
        private readonly object syncRoot = new object();
        /// <summary>
        /// Once the stream has accepted the subscription, later SubscribeJobForUpload calls return
        /// without doing anything.
        /// </summary>
        private bool subscribeJobForPublish;
        /// <summary>
        /// Blocks the worker inside UploadResultFile until the upload callback or Dispose sets it.
        /// </summary>
        private EventWaitHandle resultUploadWaitHandle;

        /// <summary>
        /// Starts no thread; the worker starts on the first SignalWork or when the sync control
        /// reports it can sync. syncState starts true so the worker is not paused, and the handler
        /// table must exist before the queue is drained.
        /// </summary>
        public ServerPersistencyWriter2(IPersistencyStream persistencyStream, IStreamPersistencyOptions streamPersistencyOptions,
            ILocalPersistencyOptions localPersistencyOptions, ITFSOperations operations, ITFSCommunicationOptions tfsCommunicationOptions, 
            UserManagement userManagement, Guid jobId, ISyncControl syncControl, string jobManagerClientAppName, ClientInformation jobManagerClientInformation)
        {
            this.persistencyStream = persistencyStream;
            this.streamPersistencyOptions = streamPersistencyOptions;
            
            persistencyLocalOptions = localPersistencyOptions;
            createTFSOperations = operations;
            this.tfsCommunicationOptions = tfsCommunicationOptions;
            currentLoggedInUser = userManagement.CurrentUser;
            this.userManagement = userManagement;
            this.jobId = jobId;
            this.syncControl = syncControl;
            this.jobManagerClientAppName = jobManagerClientAppName;
            this.jobManagerClientInformation = jobManagerClientInformation;
            
            syncState = true;
            entitiesListForSync = new List<ISynchroObject>();
            this.syncControl.Changed += SyncControl_Changed;

            workSignal = new ManualResetEvent(false);

            InitializePublishHandlers();
        }

        /// <summary>
        /// Reacts to the sync control: on cancel it wakes the worker so its loop sees IsCancelled
        /// and ends; when sync becomes possible it marks a network outage and starts a worker if
        /// none was ever created.
        /// </summary>
        private void SyncControl_Changed()
        {
            if (syncControl.IsCancelled)
            {
                workSignal.Set();
            }
            else if (syncControl.CanSync)
            {
                lock (entitiesListForSync)
                {
                    // networkOutage makes the next pass run SaveInternal again, so the whole job
                    // is republished after connectivity returns even if it had been saved before.
                    networkOutage = true;
                    workSignal.Set();
                }
                
                // WaitOne(0) tests the signal without blocking; it was just set above, so a worker
                // is created here only if none exists yet.
                if (workerThread == null && workSignal.WaitOne(0))
                {
                    StartWorkerThread();
                }
            }
        }

        /// <summary>
        /// Wakes the worker and, when syncing is allowed, makes sure a live worker exists; called
        /// after every queue add and job save.
        /// </summary>
        private void SignalWork()
        {
            workSignal.Set();
            if (syncControl.CanSync)
                StartWorkerThread();
        }

        /// <summary>
        /// Join(0) returns true once the previous thread has finished, for example after it left
        /// its loop on cancellation, so a finished thread is replaced while a live one is left
        /// alone.
        /// </summary>
        private void StartWorkerThread()
        {
            if (workerThread == null || workerThread.Join(0))
            {
                // The name is the first eight characters of the job id's string form followed by
                // "-persistencyW"; as a background thread it does not keep the process alive.
                workerThread = new Thread(SyncThreadProc)
                {
                    Name = jobId.ToString().Substring(0, 8) + "-persistencyW",
                    IsBackground = true
                };
                workerThread.Start();
            }
        }
        private Thread workerThread;
        private ManualResetEvent workSignal;
        /// <summary>
        /// Set on reconnection and cleared after the next SaveInternal, which forces one more full
        /// job publish.
        /// </summary>
        private bool networkOutage;

        /// <summary>
        /// Actual job sefializable mapped entity.
        /// </summary>
        public IJob Job { get; private set; }

        /// <summary>
        /// False pauses syncing: the worker still wakes and resets the signal but does no work
        /// until it is true again.
        /// </summary>
        private bool syncState;

        /// <summary>
        /// Worker loop that runs until the sync control is cancelled, doing one pass of job upload,
        /// queue draining and job save per wake-up.
        /// </summary>
        private void SyncThreadProc()
        {
            // Stays false until a SaveInternal call succeeds, so the full job publish repeats on
            // every pass until then.
            bool isJobUploaded = false;
            while (!syncControl.IsCancelled)
            {
                // Blocks only when nothing is queued; with pending entities the loop runs straight
                // into another pass.
                if (entitiesListForSync.Count == 0)
                {
                    workSignal.WaitOne();
                }
                // Reset after waking so the next pass with an empty queue blocks until a new
                // signal.
                workSignal.Reset();

                // we got waken by something

                if (!syncControl.CanSync)
                {
                    // do nothing
                }
                else if (!syncState)
                {
                    // it has been paused
                    // do nothing
                }
                else
                {
                    try
                    {
                        // A new job still marked Dirty has never reached the server, so it is
                        // uploaded before any of its queued children.
                        if (Job != null && Job.JobType == JobType.New && Job.State == Dirty)
                        {
                            // first initial sync to the server.
                            UploadJob();
                        }

                        if (entitiesListForSync.Count > 0)
                        {
                            // Publish entities to server
                            PublishAsyncQueue();
                        }

                        // If Results are uploaded and network is down in previous iteration update the job mod time.
                        if (!isJobUploaded || networkOutage)
                        {
                            if (Job != null)
                            {
                                // Example: if SaveInternal returns false on the first pass it is
                                // called again on the next pass; once it returns true it runs
                                // again only after SyncControl_Changed sets networkOutage.
                                isJobUploaded = SaveInternal();
                                networkOutage = false;
                            }
                        }
                    }
                    catch (SyncCancelledException)
                    {
                        // we are done
                    }
                    catch (Exception e)
                    {
                        // Errors during cancellation are dropped silently; an
                        // ObjectDisposedException from ThrowIfCancelled after Dispose also ends up
                        // here and is logged.
                        if (!syncControl.IsCancelled)
                        {
                            this.LogException(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces a cancelled source with a fresh one, disposing the old one, and creates one
        /// when the variable is null; the ref parameter updates the caller's variable.
        /// </summary>
        private void EnsureValidSyncCancelToken(ref CancellationTokenSource cancellationTokenSource)
        {
            if (cancellationTokenSource != null && cancellationTokenSource.IsCancellationRequested)
            {
                cancellationTokenSource.Dispose();
                cancellationTokenSource = null;
            }

            if (cancellationTokenSource == null)
            {
                cancellationTokenSource = new CancellationTokenSource();
            }
        }

        #region IServerPersistencyWriter Members

        /// <summary>
        /// Raised by UploadJob when the upload throws; socket failures arrive wrapped as a
        /// ServerPersistencyException.
        /// </summary>
        public event EventHandler<ExceptionEventArgs<Exception>> OnException;

        /// <summary>
        /// Raised after a group of entities or result files has been published, with the job, the
        /// entities and a type.
        /// </summary>
        public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobEntitySyncedToServer;

        /// <summary>
        /// Raised with true after a successful new-job upload or a whole-job publish.
        /// </summary>
        public event EventHandler<EventArgs<bool>> JobSyncedToServer;

        /// <summary>
        /// Raised with the number of files to upload and the number uploaded so far, first with
        /// zero and then from the upload callback.
        /// </summary>
        public event EventHandler<EventArguments.JobResultFileUploadProgressEventArgs> JobResultFileUploadProgressEvent;

        /// <summary>
        /// Same as SaveJobAsync: returns true at once, and the work happens on the worker.
        /// </summary>
        public bool Save(IJob job)
        {
            return SaveJobAsync(job);
        }

        /// <summary>
        /// Publishes on the caller's thread right away; if that fails, the entity is queued for the
        /// worker. The return value is the outcome of the immediate attempt only.
        /// </summary>
        public bool SaveEntity<T>(T entity)
            where T : ISynchroObject
        {
            this.LogDebug("SaveEntity<T>(T entity)");
            var publishedSuccessfully = PublishEntity(new List<T> { entity });

            if (!publishedSuccessfully)
            {
                SaveEntityAsync(entity);
            }
            return publishedSuccessfully;
        }

        /// <summary>
        /// Queues what CopyForSync returns rather than the entity itself, and always returns true.
        /// </summary>
        public bool SaveEntityAsync<T>(T entity) where T : ISynchroObject
        {
            AddInAsyncPublishQueue(new[] { entity.CopyForSync<T>() });

            return true;
        }

        /// <summary>
        /// Returns false without queuing when no job has been set yet.
        /// </summary>
        public bool SaveEntity<T>(IEnumerable<T> syncEntities)
            where T : ISynchroObject
        {
            if (Job == null)
            {
                return false;
            }
            this.LogDebug("SaveEntity<T>(IEnumerable<T> syncEntities)");
            return SaveEntityAsync(syncEntities);
        }

        public bool SaveEntityAsync<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            // Each entity goes through CopyForSync before it is queued, as in the single-entity
            // overload.
            var entitiesList = entities.Select(syncEntity => syncEntity.CopyForSync<T>()).ToList();

            AddInAsyncPublishQueue(entitiesList);

            return true;
        }

        public bool DeleteJobEntity<T>(T entity)
            where T : ISynchroObject
        {
            return DeleteJobEntity(new List<T> { entity });
        }

        /// <summary>
        /// Marks the passed entities themselves as deleted and queues them; PublishEntity later
        /// sends deleted entities through PublishDeletedJobEntity. Returns false without queuing
        /// when no job has been set.
        /// </summary>
        public bool DeleteJobEntity<T>(IEnumerable<T> entities)
            where T : ISynchroObject
        {
            if (Job == null)
            {
                return false;
            }

            foreach (var entity in entities)
            {
                ((ISynchroObjectInternal)entity).IsDeleted = true;
            }

            AddInAsyncPublishQueue(entities);

            return false;
        }

        public bool DeleteJobEntityAsync<T>(T entity)
            where T : ISynchroObject
        {
            return DeleteJobEntityAsync(new[] { entity });
        }

        /// <summary>
        /// Unlike DeleteJobEntity, queues the deletions even when no job is set yet.
        /// </summary>
        public bool DeleteJobEntityAsync<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            foreach (var entity in entities)
            {
                ((ISynchroObjectInternal)entity).IsDeleted = true;
            }

            AddInAsyncPublishQueue(entities);

            return true;
        }

        /// <summary>
        /// Pauses the worker with false and resumes it with true; it takes effect on the worker's
        /// next pass.
        /// </summary>
        public void UpdateSyncState(bool syncState)
        {
            this.syncState = syncState;
        }

        /// <summary>
        /// Keeps the first job it is given; the serializer is built from that job, while the
        /// argument itself is handed to the stream's subscription.
        /// </summary>
        public void SubscribeJobForUpload(IJob job)
        {
            if (Job == null)
                Job = job;

            if (subscribeJobForPublish)
                return;

            this.LogDebug("SubscribeJobForUpload");
            InitializeJobSerializer(Job);
            subscribeJobForPublish = persistencyStream.SubscribeJobForPublish(job);
        }

        /// <summary>
        /// The serializer is created only if none exists, so it stays tied to the first job, while
        /// Job is replaced on every call.
        /// </summary>
        public bool SaveJobAsync(IJob job)
        {
            this.LogDebug("SaveAsync");
            InitializeJobSerializer(job);
            Job = job;

            SignalWork();

            return true;
        }

        #endregion

        #region private methods
        /// <summary>
        /// Sends a new job and all of its dirty parts; returns true when PublishJobModifications
        /// found nothing still dirty.
        /// </summary>
        private bool UploadJob()
        {
            this.LogDebug("UploadJob ");
            bool publish = false;
            try
            {
                isNewJobUpload = true;
                // Order matters: begin the upload on the stream, publish everything without
                // raising the event, and end the upload only when the publish succeeded.
                persistencyStream.BeginJobUpload(Job);
                publish = PublishJobModifications(false);
                if (publish)
                {
                    persistencyStream.EndJobUpload();
                }

                // Result-type jobs keep their state; other jobs become Synced and are switched to
                // the Result type on success, so later passes take the PublishJobModifications
                // path instead of uploading again.
                if (((IJobInternal)Job).JobType != JobType.Result)
                {
                    this.LogDebug("JobId: " + Job.ObjectUniqueIdentifier);
                    this.LogDebug("publishJobModifications: " + publish);
                    this.LogDebug("State: " + Job.State);
                    this.LogDebug("JobType: " + Job.JobType);

                    if (publish)
                    {
                        ((ISynchroObjectInternal)Job).State = Synced;

                        // Not in synchro client anymore.
                        ((IJobInternal)Job).JobType = JobType.Result;
                    }
                    else
                    {
                        ((ISynchroObjectInternal)Job).State = Dirty;
                    }
                }

                if (publish)
                {
                    RaiseSynchronizedEvent(true);
                }
            }
            catch (Exception ex)
            {
                this.LogError(ex);

                if (OnException != null)
                {
                    // GetBaseException returns the innermost exception, so a socket error nested
                    // in other exceptions is still found.
                    var socketError = ex.GetBaseException() as SocketException;
                    if (socketError != null)
                    {
                        this.LogDebug(socketError);
                        var error = new ServerPersistencyException(ex.ToString(), ServerPersistencyErrorCode.ServerConnectionError,
                            ServerPersistencyErrorReason.NoNetworkConnection);
                        ex = error;
                    }
                    // The exception is only reported through the event, never rethrown, and
                    // nothing is reported when no handler is subscribed.
                    OnException(this, new ExceptionEventArgs<Exception>(ex));
                }
            }
            finally
            {
                // Cleared on every exit so later whole-job publishes can raise the synchronized
                // event again.
                isNewJobUpload = false;
            }

            return publish;
        }

        private void RaiseSynchronizedEvent(bool synchronized)
        {
            if (JobSyncedToServer != null)
                JobSyncedToServer(this, new EventArgs<bool>(synchronized));
        }

        /// <summary>
        /// Sends deletions as id lists in fixed batches of 500. Callers pass a non-empty list,
        /// because First throws on an empty one; every entity's state follows the combined result.
        /// </summary>
        private bool PublishDeletedJobEntity<T>(IEnumerable<T> entities)
            where T : ISynchroObject
        {
            var deletedEntities = entities.ToList();

            var entityType = deletedEntities.First().GetType();

            const int batchSize = 500;
            var result = true;
            ThrowIfCancelled();

            // Example: 1201 deleted entities give 1201 / 500 = 2.402, rounded up to 3 batches of
            // 500, 500 and 201 ids.
            double total = (double)deletedEntities.Count / batchSize;
            total = Math.Ceiling(total);

            for (var index = 0; index < total; index++)
            {
                var entityIds = deletedEntities.Skip(index * batchSize).Take(batchSize).Select(i => i.ObjectUniqueIdentifier);
                var message = jobSerializer.SerializeSyncEntityForDelete(entityIds, entityType);

                // &= makes one failed batch turn the result false while the remaining batches are
                // still sent.
                result &= persistencyStream.Publish<T>(new List<string> { message }, entityType);

            }
            foreach (var entity in entities)
            {
                ((ISynchroObjectInternal)entity).State = result ? Synced : Dirty;
            }
            return result;
        }

        /// <summary>
        /// Drains the queue one runtime type at a time until it is empty or a handler leaves the
        /// queue empty; ThrowIfCancelled stops it between groups.
        /// </summary>
        private void PublishAsyncQueue()
        {
            var moreEntities = true;
            while (moreEntities)
            {
                ThrowIfCancelled();
                ISynchroObject syncEntity = null;
                List<ISynchroObject> syncEntities = null;

                // The queue lock is held through the handler call, so callers adding entities on
                // other threads wait until the group has been published.
                lock (entitiesListForSync)
                {
                    moreEntities = entitiesListForSync.Count > 0;
                    if (moreEntities)
                    {
                        syncEntity = entitiesListForSync.FirstOrDefault();

                        // get all items with the same type
                        syncEntities = entitiesListForSync.FindAll(x => x.GetType() == syncEntity.GetType()).ToList();
                    }

                    if (syncEntities != null)
                    {
                        var type = syncEntity.GetType();

                        // For a class, the handler key is an interface the class implements that
                        // its base class does not. Example: a class deriving from a base that
                        // implements only ISynchroObject and itself adding ITest resolves to ITest
                        // and so to PublishTest.
                        Type publishHandlerType = type.IsInterface
                                ? type
                                : publishHandlersDictionary.Keys.FirstOrDefault(t =>
                                    type.BaseType != null && type.GetInterfaces().Except(type.BaseType.GetInterfaces()).Any(i => i == t));

                        // Without a matching handler nothing is published, and the group stays
                        // queued because only Synced items are removed below.
                        if (publishHandlerType != null && publishHandlersDictionary.ContainsKey(publishHandlerType))
                        {
                            publishHandlersDictionary[publishHandlerType].Invoke(syncEntities);
                        }

                        // Drops every Synced item of any type; items whose publish failed stay for
                        // a later pass.
                        entitiesListForSync.RemoveAll(i => i.State == Synced);
                        
                        // Check item handled by publish handler method is added back to async queue while publishing sync entities for faster processing, then check queue is empty.
                        moreEntities = entitiesListForSync.Any();
                    }
                }
            }

        }

        /// <summary>
        /// Publishes every dirty part of the current job in a fixed order and returns true only
        /// when nothing is left Dirty afterwards. Job must be the concrete Job class.
        /// </summary>
        private bool PublishJobModifications(bool raiseEvent)
        {
            lock (lockPublish)
            {
                var isDirty = false;
                var publishedSuccessfully = false;

                // The job record itself is sent only when it is Dirty, as one serialized message.
                if (Job.State == Dirty)
                {
                    var jobJson = jobSerializer.SerializeSyncEntityForUpdate(new List<IJob> { Job }, typeof(IJob));
                    var jobMessages = new List<string> { jobJson };
                    publishedSuccessfully |= persistencyStream.Publish<IJob>(jobMessages, typeof(IJob));
                    this.LogDebug("PublishJobModifications: jobJson: " + jobJson);
                }

                var job = (Job)Job;

                this.LogDebug("PublishJobModifications General Properties:");
                // Each block below works the same way: collect dirty items, publish them, note
                // whether any stayed Dirty, then drop the published ones from the queue.
                var publishedGeneralProperties = job.GeneralProperties.GetDirtyItems();
                publishedSuccessfully |= PublishEntity(publishedGeneralProperties);
                isDirty = publishedGeneralProperties.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications General Properties: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedGeneralProperties);
                

                this.LogDebug("PublishJobModifications Publish Assignees:");
                var publishedAssignees = job.Assignees.Where(x => x.State == Dirty).ToList();
                publishedSuccessfully |= PublishEntity(publishedAssignees);
                isDirty |= publishedAssignees.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Assignees: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedAssignees);

                this.LogDebug("PublishJobModifications Publish Config files:");
                var publishedConfigurations = job.ConfigurationFiles.Where(x => x.State == Dirty).ToList();
                publishedSuccessfully |= PublishEntity(publishedConfigurations);
                isDirty |= publishedConfigurations.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Config files: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedConfigurations);

                this.LogDebug("PublishJobModifications Publish Attachment files:");
                var publishedAttachments = job.Attachments.Where(x => x.State == Dirty).ToList();
                publishedSuccessfully |= PublishEntity(publishedAttachments);
                isDirty |= publishedAttachments.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Attachment files: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedAttachments);

                this.LogDebug("PublishJobModifications Publish Predefined Comments:");
                var publishedPredefinedComments = job.PredefinedComments.Where(x => x.State == Dirty).ToList();
                publishedSuccessfully |= PublishEntity(publishedPredefinedComments);
                isDirty |= publishedPredefinedComments.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Predefined Comments: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedPredefinedComments);

                this.LogDebug("PublishJobModifications Publish Comments:");
                var publishedComments = job.Comments.Where(x => x.State == Dirty).ToList();
                publishedSuccessfully |= PublishEntity(publishedComments);
                isDirty |= publishedComments.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications User Comments: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedComments);

                var publishedTestCases = job.TestCategories.GetDirtyItems();
                this.LogDebug("PublishJobModifications Publish Test Categories: " + publishedTestCases.Count);
                publishedSuccessfully |= PublishEntity(publishedTestCases);
                isDirty |= publishedTestCases.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Test Categories: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedTestCases);

                var publishedTestIdentifiers = job.MasterTestIdentifiers.GetDirtyItems();
                this.LogDebug("PublishJobModifications Publish Test Identifiers: " + publishedTestIdentifiers.Count);
                publishedSuccessfully |= PublishEntity(publishedTestIdentifiers);
                isDirty |= publishedTestIdentifiers.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Test Identifiers: IsDirty: " + isDirty);
                RemovePublishedEntities(publishedTestIdentifiers);

                var publishedTests = job.Tests.GetDirtyItems();
                this.LogDebug("PublishJobModifications Publish Tests: " + publishedTests.Count);
                publishedSuccessfully |= PublishEntity(publishedTests);
                isDirty |= publishedTests.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Tests: IsDirty: " + isDirty);

                // Comments are taken only from tests not already published in this pass.
                var publishedTestComments = job.Tests.Items.Except(publishedTests).Select(t => t.Comment).Where(c => c != null && c.State == Dirty).ToList();
                this.LogDebug("PublishJobModifications Publish Comments: " + publishedTestComments.Count);
                publishedSuccessfully |= PublishEntity(publishedTestComments);
                isDirty |= publishedTestComments.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Comments: IsDirty: " + isDirty);

                // Collects the dirty attachment files of every test that has at least one.
                var publishedTestAttachments = job.Tests.Items.Where(test => test.AttachmentFiles.Any(testAttachment => testAttachment.State == Dirty)).SelectMany(t => t.AttachmentFiles.Where(a => a.State == Dirty)).ToList();
                this.LogDebug("PublishJobModifications Test Attachments: " + publishedTestAttachments.Count);
                publishedSuccessfully |= PublishEntity(publishedTestAttachments);
                isDirty |= publishedTestAttachments.Any(x => x.State == Dirty);
                this.LogDebug("PublishJobModifications Comments: IsDirty: " + isDirty);

                // Tests with at least one dirty result file; the test history entries are appended
                // so their result files are uploaded in the same call.
                var publishedResults =
                    job.Tests.Items.Where(
                        test => test.Results.Any(result => result.State == Dirty))
                        .ToList();

                this.LogDebug("PublishJobModifications Publish Test Results: " + publishedResults.Count);

                var testHistorys = job.TestHistory;

                publishedResults.AddRange(testHistorys);

                // The job name for the upload comes from the general property whose display name
                // is "Job".
                var gp = (GeneralProperty)job.GeneralProperties.FirstOrDefault(p => p.DisplayName == JOB_NAME_TITLE);
                PublishTestResults(publishedResults, gp.Value);
                var hasAnyResultFileDirty = publishedResults.Any(test => test.Results.Any(result => result.State == Dirty));

                // Results count as published only when there were some and none stayed Dirty after
                // the upload.
                publishedSuccessfully |= publishedResults.Any() && !hasAnyResultFileDirty;
                isDirty |= hasAnyResultFileDirty;

                this.LogDebug("PublishJobModifications Test Results: IsDirty: " + isDirty);

                this.LogDebug("ServerPersistencyWriter: PublishJobModifications", "Publish Test History:");
                // Test history is sent after the result files, and only entries with no result
                // files or with at least one Synced result file; this publish does not count
                // toward the return value.
                var publishedTestHistory =
                    testHistorys.Where(test => !test.Results.Any() || test.Results.Any(result => result.State == Synced))
                        .ToList();
                PublishEntity(publishedTestHistory);

                // The return value depends only on isDirty; publishedSuccessfully is only logged.
                var serverInSync = !isDirty;
                if (raiseEvent)
                {
                    // The event carries true whenever it is raised, whatever serverInSync is, and
                    // is skipped during a new-job upload or after disposal.
                    if (!isNewJobUpload && !disposed)
                        RaiseSynchronizedEvent(true);
                }

                RemovePublishedEntities(publishedTests);
                RemovePublishedEntities(publishedResults);
                RemovePublishedEntities(testHistorys);
                RemovePublishedEntities(publishedTestHistory);

                this.LogDebug(string.Format("PublishJobModifications, published:{0}, serverInSync:{1} ", publishedSuccessfully,
                    serverInSync));

                return serverInSync;
            }
        }

        /// <summary>
        /// Removes from the queue the first queued item with the same id as each published entity,
        /// but only when the published entity ended Synced. The lookup runs without the lock and
        /// only the removal takes it.
        /// </summary>
        private void RemovePublishedEntities<T>(IEnumerable<T> publishedEntities)
            where T : ISynchroObject
        {
            ThrowIfCancelled();
            foreach (var publishedEntity in publishedEntities)
            {
                var entity = entitiesListForSync.FirstOrDefault(x => x.ObjectUniqueIdentifier == publishedEntity.ObjectUniqueIdentifier);
                if (entity != null)
                {
                    if (publishedEntity is IEntityHistory && ((IEntityHistory)publishedEntity).HistoryId == ((IEntityHistory)entity).HistoryId && publishedEntity.State == Synced)
                    {
                        lock (entitiesListForSync)
                        {
                            entitiesListForSync.Remove(entity);
                        }
                    }
                    else if (publishedEntity.State == Synced)
                    {
                        lock (entitiesListForSync)
                        {
                            entitiesListForSync.Remove(entity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for queued tests: publishes the dirty ones and then uploads their dirty result
        /// files. Returns false only when no job is set, and true otherwise whatever the publish
        /// outcome.
        /// </summary>
        private bool PublishTest(IEnumerable<ISynchroObject> entity)
        {
            if (Job == null)
            {
                return false;
            }
            // Cast throws InvalidCastException when an item is not an ITest.
            var tests = entity.Cast<ITest>().Where(x => x.State == Dirty).ToList();
            this.LogDebug("PublishTest Publish Tests: " + tests.Count);
            PublishEntity(tests);

            var publishedResults =
                tests.Where(
                    test => test.Results.Any(result => result.State == Dirty))
                    .ToList();

            this.LogDebug("PublishTest Publish Test Results: " + publishedResults.Count);

            var gp = (GeneralProperty)Job.GeneralProperties.First(p => p.DisplayName == JOB_NAME_TITLE);
            PublishTestResults(publishedResults, gp.Value);

            return true;
        }

        /// <summary>
        /// Throws SyncCancelledException when syncing is not allowed, which the worker treats as a
        /// normal stop, and ObjectDisposedException after Dispose.
        /// </summary>
        private void ThrowIfCancelled()
        {
            if (!syncControl.CanSync)
                throw new SyncCancelledException();

            if (disposed)
                throw new ObjectDisposedException(TAG);
        }

        /// <summary>
        /// Uploads dirty result files of the given tests and raises the entity-synced event with
        /// them. Does nothing after disposal, with no tests or while the synchronization service is
        /// offline.
        /// </summary>
        private void PublishTestResults(IEnumerable<ITest> tests, string jobName)
        {

            if (disposed || !tests.Any() || !SynchronizationService.Instance.Online)
            {
                return;
            }

            var dirtyTestWithResults =
                tests.Where(
                    test => test.Results.Any(result => result.State == Dirty))
                    .ToList();

            this.LogDebug("PublishTestResults: dirtyTestWithResults.Count() = " + dirtyTestWithResults.Count());

            // Keyed by test id; a test appearing twice, for example as a test and as a history
            // entry, adds its files to the existing list.
            var resultFileDictionary = new Dictionary<Guid, List<IResultFile>>();
            var syncEntities = new List<IResultFile>();
            foreach (var test in dirtyTestWithResults)
            {
                var dirtyResults = test.Results.Where(result => result.State == Dirty).ToList();
                if (dirtyResults.Any())
                {
                    var tid = test.ObjectUniqueIdentifier;
                    if (!resultFileDictionary.ContainsKey(tid))
                    {
                        resultFileDictionary.Add(tid, dirtyResults);
                    }
                    else
                    {
                        resultFileDictionary[tid].AddRange(dirtyResults);
                    }
                    syncEntities.AddRange(dirtyResults);
                }
            }

            // Blocks until the upload callback or Dispose releases the wait handle.
            UploadResultFile(resultFileDictionary, jobName);

            if (JobEntitySyncedToServer != null)
            {
                this.LogDebug("JobEntitySyncedToServer **** PublishTestResults: dirtyResultFiles.Count() = " + resultFileDictionary.Count());
                // The event reports the dictionary's type as the sync type.
                var syncType =resultFileDictionary.GetType();
                JobEntitySyncedToServer(this,
                   new JobEntityChangeEventArg<ISynchroObject>(Job, syncEntities.Cast<ISynchroObject>().ToList(),syncType));
            }
        }

        /// <summary>
        /// Publishes a group of entities: deletions first through PublishDeletedJobEntity, then the
        /// remaining dirty ones as serialized batches in one Publish call. Returns false for an
        /// empty group or when no job is set.
        /// </summary>
        private bool PublishEntity<T>(IEnumerable<T> entities)
            where T : ISynchroObject
        {
            if (!entities.Any())
            {
                this.LogDebug("PublishEntity: Not dirty");
                return false;
            }

            if (Job == null)
            {
                return false;
            }

            var deletedEntities = entities.Where(e => ((ISynchroObjectInternal)e).IsDeleted).ToList();

            var deletedPublished = false;
            if (deletedEntities.Any())
            {
                deletedPublished = PublishDeletedJobEntity(deletedEntities);
            }

            // The whole group is serialized and published under the runtime type of its first
            // entity.
            var entityType = entities.FirstOrDefault()?.GetType();


            // Deleted entities are excluded here since they were already sent as deletions.
            var dirtyEntities = entities.Where(e => e.State == Dirty && !((ISynchroObjectInternal)e).IsDeleted && !deletedEntities.Contains(e)).ToList();

            var published = true;

            // Example: 1200 dirty entities with no configured batch size give 1200 / 500 = 2.4,
            // rounded up to 3 messages of 500, 500 and 200 entities.
            var actualLength = streamPersistencyOptions.MessageBatchSize ?? 500;
            double total = (double)dirtyEntities.Count() / actualLength;
            total = Math.Ceiling(total);
            var letter = new List<string>();
            for (var i = 0; i < total; i++)
            {
                var batch = dirtyEntities.Skip(i * actualLength).Take(actualLength).ToList();

                var message = jobSerializer.SerializeSyncEntityForUpdate(batch, entityType);
                letter.Add(message);
                this.LogDebug("PublishEntity: message: " + message);
            }

            ThrowIfCancelled();
            // All batch messages go in a single Publish call; when nothing is dirty the list is
            // empty and Publish is still called.
            published = persistencyStream.Publish<T>(letter, entityType);
            this.LogDebug("PublishEntity: Published: " + published);

            // A successful deletion batch alone is enough to mark the dirty entities Synced and
            // raise the event, which lists every entity passed in, not only the dirty ones.
            if (published || deletedPublished)
            {
                foreach (var syncEntity in dirtyEntities)
                {
                    ((ISynchroObjectInternal)syncEntity).State = Synced;
                }

                if (JobEntitySyncedToServer != null)
                {
                    JobEntitySyncedToServer(this,
                        new JobEntityChangeEventArg<ISynchroObject>(Job, entities.Cast<ISynchroObject>().ToList(), entityType));
                }
            }

            // Only the update publish is returned; the deletion outcome is not part of it.
            return published;
        }

        /// <summary>
        /// Builds one upload input per result file found on disk, hands the list to the file-upload
        /// operation and blocks until its callback runs. Returns true once the callback has run,
        /// even if some files failed.
        /// </summary>
        private bool UploadResultFile(Dictionary<Guid, List<IResultFile>> resultFileDictionary, string jobName)
        {
            var isFileUploaded = false;
            if (resultFileDictionary.Count > 0)
            {
                var inputList = new List<ITFSCommunicationInput>();
                resultUploadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

                var authenticationKey = userManagement != null && userManagement.UserRoleValidators != null && userManagement.UserRoleValidators.UserAuthentication != null ? userManagement.UserRoleValidators.UserAuthentication.CurrentLoginUser.IAMToken : string.Empty;

                foreach (var keyValuePair in resultFileDictionary)
                {
                    foreach (var file in keyValuePair.Value)
                    {
                        ThrowIfCancelled();
                        // Files whose local path comes back empty are skipped and keep their
                        // state.
                        var resultFilePath = CommonUtils.GetTestResultFilePath(file.FileName, GetLocalPersistencyPath(),
                            Job.ObjectUniqueIdentifier.ToString());
                        if (!string.IsNullOrEmpty(resultFilePath))
                        {
                            var input = new TFSCommunicationInput
                            {
                                File = file,
                                ServerList = tfsCommunicationOptions.ServerList,
                                FilePath = resultFilePath,
                                JobId = Job.ObjectUniqueIdentifier,
                                TestId = keyValuePair.Key
                            };

                            // A file is sent once per test even when it is listed more than once.
                            var exist = inputList.Any(x => x.TestId == input.TestId && x.File.FileName == input.File.FileName);
                            if (!exist)
                            {
                                inputList.Add(input);
                            }
                        }

                        // After disposal, the remaining files of the current test are skipped.
                        if (disposed)
                            break;
                    }
                }

                // Without an upload operation nothing is sent and false is returned.
                if (createTFSOperations != null)
                {
                    resultUploadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                    // Completion callback: under resultFileLock it reports progress, sets each
                    // result file's state from the reported outcome, then marks the upload done
                    // and releases the waiting worker.
                    Action<List<FileUploadEventArgs>> action = e =>
                    {
                        lock (resultFileLock)
                        {
                            this.LogDebug("ServerPersistencyWriter: UploadResultFile: Files to be uploaded count: ",inputList.Count().ToString() + " Actual files attempted uploaded count: " + e.Count);
                            var uploadedCount = e.Count(file => file.IsFileUploaded);

                            if (e.Any())
                            {
                                if (JobResultFileUploadProgressEvent != null)
                                {
                                    JobResultFileUploadProgressEvent(this,new EventArguments.JobResultFileUploadProgressEventArgs(inputList.Count, uploadedCount,jobName));
                                }

                                foreach (var keyValuePair in resultFileDictionary)
                                {
                                    try
                                    {
                                        SetResultFileState(keyValuePair, e);
                                    }
                                    catch (Exception ex)
                                    {
                                        this.LogDebug("ServerPersistencyWriter: SetResultFileState Exception:", ex.Message);
                                    }

                                    if (disposed)
                                        break;
                                }
                            }
                            // Set even when no files were reported, so the caller returns true as
                            // long as the callback ran.
                            isFileUploaded = true;
                            resultUploadWaitHandle.Set();
                        }
                    };

                    if (JobResultFileUploadProgressEvent != null)
                    {
                        JobResultFileUploadProgressEvent(this,new EventArguments.JobResultFileUploadProgressEventArgs(inputList.Count(), 0, jobName));
                    }

                    // Upload receives the inputs, the callback and the current authentication
                    // object, and the worker then waits on the handle.
                    createTFSOperations.Upload(inputList, action, userManagement.UserRoleValidators.UserAuthentication);
                    this.LogDebug("UploadResultFile:", "Upload WaitOne");
                    resultUploadWaitHandle.WaitOne();
                }
            }

            return isFileUploaded;
        }

        /// <summary>
        /// Sets each result file to Synced or Dirty from the outcome reported for the same file
        /// name, and copies that state to the same-named result on the matching test of the current
        /// job.
        /// </summary>
        private void SetResultFileState(KeyValuePair<Guid, List<IResultFile>> item, List<FileUploadEventArgs> e)
        {
            foreach (var result in item.Value)
            {
                var fileStatusInfo =
                    e.FirstOrDefault(x => x.File.FileName.Equals(result.FileName));
                if (fileStatusInfo != null)
                {
                    var debugMessage = string.Format("CompletedAction - File: {0} IsFileUploaded: {1}",
                        fileStatusInfo.File.FileName, fileStatusInfo.IsFileUploaded);
                    if (!fileStatusInfo.IsFileUploaded && fileStatusInfo.Exception != null)
                    {
                        this.LogDebug("ServerPersistencyWriter: UploadResultFile: Exception",fileStatusInfo.Exception.Message);
                    }

                    this.LogDebug("ServerPersistencyWriter: SetResultFileState:", debugMessage);
                    // The test is looked up by the id carried in the upload report, not by the key
                    // of the dictionary entry.
                    var test = ((Job)Job).Tests.Items.FirstOrDefault(t => t.ObjectUniqueIdentifier == fileStatusInfo.TestId);
                    ((ResultFile)result).State = fileStatusInfo.IsFileUploaded ? Synced : Dirty;
                    if (test != null)
                    {
                        var sameResultFile = test.Results.FirstOrDefault(r => r.FileName == fileStatusInfo.File.FileName);
                        if (sameResultFile!=null)
                        {
                            ((ResultFile)sameResultFile).State = result.State;
                        }
                    }
                }

                // Stops after the current file once the writer is disposed.
                if (disposed)
                    return;
            }
        }

        /// <summary>
        /// Marks the writer disposed, releases a pending result upload, and gives the worker one
        /// second to finish before aborting it. Any exception is logged, and the finally block sets
        /// the upload handle again in every case.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposed) return;
                if (disposing)
                {
                    this.LogDebug("Dispose: disposing" + disposing.ToString());
                    disposed = true;

                    if (resultUploadWaitHandle != null)
                    {
                        resultUploadWaitHandle.Set();
                    }
                    // The work signal is not set here, so a worker waiting for work does not wake
                    // and is ended by Abort after the one-second Join.
                    if (workerThread != null && !workerThread.Join(1000))
                    {
                        workerThread.Abort();
                    }
                }
            }
            catch (Exception e)
            {
                this.LogDebug(e);
            }
            finally
            {
                if (resultUploadWaitHandle != null)
                {
                    resultUploadWaitHandle.Set();
                }
            }
        }

        /// <summary>
        /// Calls Dispose(true) only; there is no finalizer.
        /// </summary>
        public void Dispose()
        {
            this.LogDebug("Dispose");
            Dispose(true);

        }

        /// <summary>
        /// Saves the whole job on the worker: a new dirty job is uploaded, anything else has its
        /// dirty parts published with the synchronized event enabled.
        /// </summary>
        private bool SaveInternal()
        {
            if (!SynchronizationService.Instance.Online)
            {
                this.LogDebug("ServerPersistencyWriter: ", "SaveInternal IsNetworkDown");
                SyncThreadProc();
                return false;
            }
            bool publish;

            // Same test as the worker's first step, so a job whose earlier upload failed stays
            // Dirty and is retried here.
            if (Job.JobType == JobType.New && Job.State == Dirty)
            {
                this.LogDebug("SaveInternal for UploadJob");
                publish = UploadJob();
            }
            else
            {
                this.LogDebug("SaveInternal for PublishJobModifications");
                publish = PublishJobModifications(raiseEvent: true); // Event is raised when Job state is changed from Job Manager UI App.
            }

            return publish;
        }

        /// <summary>
        /// Adds entities to the queue under its lock and then wakes the worker; an empty collection
        /// returns without waking it.
        /// </summary>
        private void AddInAsyncPublishQueue<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            var entitiesList = entities as T[] ?? entities.ToArray();

            if (entities != null && !entitiesList.Any())
            {
                return;
            }

            lock (entitiesListForSync)
            {
                foreach (var entity in entitiesList)
                {
                    var historyEntity = entity as IEntityHistory;
                    if (historyEntity == null)
                    {
                        var containsInEntityHistoryQueue =
                            entitiesListForSync.Any(i => i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier && i.TimeStamp != entity.TimeStamp);

                        var containsInDeleteQueue =
                            entitiesListForSync.Any(i => i.ObjectUniqueIdentifier != entity.ObjectUniqueIdentifier);

                        // A non-history entity is added when the queue is empty, when a queued
                        // item has its id with another timestamp, or when any queued item has a
                        // different id; it is skipped only when every queued item has its id and
                        // timestamp.
                        if (!entitiesListForSync.Any() || containsInEntityHistoryQueue || containsInDeleteQueue)
                        {
                            entitiesListForSync.Add(entity);
                        }
                    }
                    else
                    {
                        // A history entry is never added on its own; it only replaces queued items
                        // with the same id and timestamp.
                        if (historyEntity.IsHistory)
                        {
                            var containsInEntityHistoryQueue =
                                entitiesListForSync.Any(i => i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier && i.TimeStamp == entity.TimeStamp);
                            if (containsInEntityHistoryQueue)
                            {
                                entitiesListForSync.RemoveAll(i => i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier && i.TimeStamp == entity.TimeStamp);
                                entitiesListForSync.Add(entity);
                            }
                        }
                        else
                        {
                            var containsInEntityHistoryQueue =
                            entitiesListForSync.Any(i => i.ObjectUniqueIdentifier == entity.ObjectUniqueIdentifier && i.TimeStamp != entity.TimeStamp);

                            var containsInDeleteQueue =
                                entitiesListForSync.Any(i => i.ObjectUniqueIdentifier != entity.ObjectUniqueIdentifier);

                            if (!entitiesListForSync.Any() || containsInEntityHistoryQueue || containsInDeleteQueue)
                            {
                                entitiesListForSync.Add(entity);
                            }
                        }
                    }
                }
            }

            // Called outside the queue lock, so the worker can be started without waiting on it.
            SignalWork();
        }

        /// <summary>
        /// Builds the serializer once, from the given job and the captured user's account and id;
        /// later calls keep the first serializer.
        /// </summary>
        private void InitializeJobSerializer(IJob job)
        {
            if (jobSerializer == null)
            {
                var lUserSynchroInformation = new UserSynchroInformation
                {
                    Account = currentLoggedInUser.Tenant.AccountName,
                    UserId = currentLoggedInUser.UserId
                };
                jobSerializer = new JobSerializer((Job)job, lUserSynchroInformation, jobManagerClientAppName, jobManagerClientInformation);
            }
        }

        /// <summary>
        /// Each interface is mapped to PublishEntity except ITest, which goes to PublishTest so its
        /// result files are uploaded with it.
        /// </summary>
        private void InitializePublishHandlers()
        {
            publishHandlersDictionary = new Dictionary<Type, Func<IEnumerable<ISynchroObject>, bool>>();
            publishHandlersDictionary.Add(typeof(IJob), PublishEntity);
            publishHandlersDictionary.Add(typeof(ITest), PublishTest);
            publishHandlersDictionary.Add(typeof(ITestCategory), PublishEntity);
            publishHandlersDictionary.Add(typeof(ITestIdentifier), PublishEntity);
            publishHandlersDictionary.Add(typeof(IGeneralProperty), PublishEntity);
            publishHandlersDictionary.Add(typeof(IUserComment), PublishEntity);
            publishHandlersDictionary.Add(typeof(IPredefinedComment), PublishEntity);
            publishHandlersDictionary.Add(typeof(IAttachmentFile), PublishEntity);
            publishHandlersDictionary.Add(typeof(IConfigurationFile), PublishEntity);
            publishHandlersDictionary.Add(typeof(IAssignee), PublishEntity);
            publishHandlersDictionary.Add(typeof(ITestUserComment), PublishEntity);
            publishHandlersDictionary.Add(typeof(ITestAttachmentFile), PublishEntity);
            publishHandlersDictionary.Add(typeof(ITestConfigurationFile), PublishEntity);
        }

        /// <summary>
        /// Folder that result file paths are resolved against, from the captured user and the local
        /// persistency options' path.
        /// </summary>
        private string GetLocalPersistencyPath()
        {
            return Constants.GetUserJobsFolder(currentLoggedInUser, persistencyLocalOptions.Path);
        }

        #endregion
    };
}
