/*
 * Keeps one job in step between a local store and a server reader and writer, and holds the
 * current job in the Job property. The constructor subscribes to the reader and writer events. The
 * private handlers update the local store, change Job and re-raise those events to this class's
 * own subscribers; Dispose removes the same subscriptions. Read tries the local store first. If no
 * valid local job is found, it opens a local save, creates a server wrapper and starts a download,
 * and the download-completed handler later sets Job and closes that save. The save and delete
 * methods write to the server and the local store and report both outcomes in a SynchroResult, and
 * SynchroState ranks several state sources in a fixed order. Many members cast Job to IJobInternal
 * or Job, so Job must already be set by Read, Save or a reader event before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.JobManager.Definitions.EventArguments;
using Ralsanex.Mvvm;

namespace Ralsanex.TestFlow.JobManager.Client
{
  internal class SynchroInternal2 : ISynchroInternal, IDisposable
  {
    #region fields
    /// <summary>
    /// Used only to place downloaded configuration files; when it is empty,
    /// ServerPersistencyReaderJobUpdated skips the download.
    /// </summary>
    private readonly string m_localPersistencyPath = string.Empty;
    private readonly ILocalPersistencyReader m_localPersistencyReader;
    private readonly ILocalPersistencyWriter m_localPersistencyWriter;
    private readonly IServerPersistencyReader m_serverPersistencyReader;
    private readonly IServerPersistencyWriter m_serverPersistencyWriter;
    private readonly IPersistencyLocal m_localPersistency;
    private readonly IPersistencyStream m_streamPersistency;
    private readonly ITFSOperations m_tfsOperations;
    private readonly UserManagement m_userManagement;
    private readonly ITFSCommunicationOptions m_tfsCommunicationOptions;
    private readonly SyncControl syncControl;
    /// <summary>
    /// Serializes single-entity SaveEntityAsync calls, so one call's local save and queued server
    /// copies never interleave with another call's.
    /// </summary>
    private readonly object m_saveEntityLock = new object();
    /// <summary>
    /// Set only by Dispose(true), which makes any later Dispose call do nothing.
    /// </summary>
    private bool m_disposedValue;
    /// <summary>
    /// True from Read's re-publish of a locally found job until the writer raises
    /// JobSyncedToServer; while it is true and syncing is allowed, SynchroState returns Publish.
    /// </summary>
    private bool m_isPerformingInitialSync;
    /// <summary>
    /// Set by the reader exception handler; nothing in this class clears it, so from then on
    /// SynchroState returns Aborted.
    /// </summary>
    private bool _aborted;
    #endregion

    #region events
    /// <summary>
    /// JobUpdated, JobEntityDeleted and JobDeleted are raised with this object as sender; the other
    /// events pass on the sender of the reader or writer event.
    /// </summary>
    public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
    public event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;
    public event EventHandler<EventArgs<bool>> JobReady;
    public event EventHandler<JobDownloadCompletedEventArgs> JobDownloadCompleted;
    public event EventHandler<JobResultFileUploadProgressEventArgs> JobResultFileUploadProgressEvent;
    public event EventHandler<EventArgs<bool>> JobSyncedToServer;
    public event EventHandler<EventArgs<bool>> JobDeleted;
    public event EventHandler<ExceptionEventArgs<Exception>> OnException;
    #endregion

    #region constructor
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="localPersistenctPath">The low level local persistency path.</param>
    /// <param name="localPersistencyReader">Low level local db read process.</param>
    /// <param name="localPersistencyWriter">Low level local db save process.</param>
    /// <param name="persistencyLocal">High level operations on local db.</param>
    /// <param name="serverPersistencyReader">Low level server persistency read process.</param>
    /// <param name="serverPersistencyWriter">Low level server persistency write process.</param>
    /// <param name="persistencyStream">High level persistency stream.</param>
    /// <param name="operations">Low level TFS operations.</param>
    /// <param name="tfsCommunicationOptions">TFS communication options.</param> 
    /// <param name="syncControl">Sync control.</param>
    /// <param name="jobSyncState">The sync state of the job.</param> 
    /// <param name="userManagement">User management singleton object.</param>
    public SynchroInternal2(string localPersistenctPath, ILocalPersistencyReader localPersistencyReader, ILocalPersistencyWriter localPersistencyWriter, IPersistencyLocal persistencyLocal,
      IServerPersistencyReader serverPersistencyReader, IServerPersistencyWriter serverPersistencyWriter, IPersistencyStream persistencyStream, ITFSOperations operations, ITFSCommunicationOptions tfsCommunicationOptions, SyncControl syncControl, IJobSyncState jobSyncState, UserManagement userManagement)
    {
      // Any of the collaborators may be null; each method checks the reader or writer it needs
      // before using it.
      this.m_localPersistencyPath = localPersistenctPath;
      this.m_localPersistencyReader = localPersistencyReader;
      this.m_localPersistencyWriter = localPersistencyWriter;
      this.m_localPersistency = persistencyLocal;
      this.m_serverPersistencyReader = serverPersistencyReader;
      this.m_serverPersistencyWriter = serverPersistencyWriter;
      this.m_streamPersistency = persistencyStream;
      this.m_tfsOperations = operations;
      this.m_tfsCommunicationOptions = tfsCommunicationOptions;
      this.syncControl = syncControl;
      this.JobSyncState = jobSyncState;
      this.m_userManagement = userManagement;

      // Server events are forwarded from the reader and the writer whenever each is present.
      if (m_serverPersistencyReader != null)
      {
        // Every subscription made here is removed in Dispose(true), so the two lists must be kept
        // in step.
        m_serverPersistencyReader.JobUpdated += ServerPersistencyReaderJobUpdated;
        m_serverPersistencyReader.JobReady += ServerPersistencyReaderJobReady;
        m_serverPersistencyReader.JobDownloadCompleted += ServerPersistencyReaderJobDownloadCompleted;
        m_serverPersistencyReader.JobDeleted += ServerPersistencyReaderJobDeleted;
        m_serverPersistencyReader.JobEntityDeleted += ServerPersistencyReaderJobEntityDeleted;
        m_serverPersistencyReader.OnException += ServerPersistencyReader_OnException;
      }

      if (m_serverPersistencyWriter != null)
      {
        m_serverPersistencyWriter.OnException += ServerPersistencyWriter_OnException;
        m_serverPersistencyWriter.JobSyncedToServer += ServerPersistencyWriter_JobSyncedToServer;
        m_serverPersistencyWriter.JobEntitySyncedToServer += ServerPersistencyWriter_JobEntitySyncedToServer;
        m_serverPersistencyWriter.JobResultFileUploadProgressEvent += ServerPersistencyWriter_JobResultFileUploadProgressEvent;
      }
    }
    #endregion
    #region event handlers

    /// <summary>
    /// Passes the writer's upload progress through unchanged, with the writer kept as sender.
    /// </summary>
    private void ServerPersistencyWriter_JobResultFileUploadProgressEvent(object sender, JobResultFileUploadProgressEventArgs e)
    {
      if (JobResultFileUploadProgressEvent != null)
      {
        JobResultFileUploadProgressEvent(sender, e);
      }
    }
    #endregion

    #region public Methods
    /// <summary>
    /// Returns the local job when one is valid. Otherwise Read returns null, or a Job left over
    /// from an earlier call, while the download runs, and the job arrives later through
    /// ServerPersistencyReaderJobDownloadCompleted.
    /// </summary>
    public IJob Read(Guid jobId)
    {
      Log.LogDebug(this, "Reading Job: " + jobId.ToString());
      if (m_localPersistencyReader != null)
      {
        Log.LogDebug(this, "Reading Job: LP Read: " + jobId.ToString());
        Job = m_localPersistencyReader.Read(jobId);
        if (Job != null)
        {
          // An invalid local copy is deleted and treated as missing, so the server branch below
          // downloads a fresh copy.
          if (!((IJobInternal)Job).HasValidJob)
          {
            Log.LogDebug(this, "Not a valid job... Deleting Job: " + jobId.ToString());
            m_localPersistency.DeleteJob(Job.ObjectUniqueIdentifier, false);
            Job = null;
          }
        }
      }

      if (m_serverPersistencyReader != null)
      {
        if (Job == null)
        {
          Log.LogDebug(this, "Reading Job: SP Read: " + jobId.ToString());
          // The wrapper is not assigned to Job; Job is set only when the download-completed or
          // JobReady handler runs.
          IJob job = m_serverPersistencyReader.CreateJobWrapper(jobId);
          if (m_localPersistencyWriter != null)
          {
            // Opens a local save so the download is persisted; it is closed by EndSave in
            // ServerPersistencyReaderJobDownloadCompleted.
            m_localPersistencyWriter.BeginSave(job);
          }

          Log.LogDebug(this, "Reading Job: StartJobDownload: " + jobId.ToString());
          m_serverPersistencyReader.StartJobDownload();

        }
        else
        {
          Log.LogDebug(this, "Reading Job: Subscribe the job for publish" + jobId.ToString());
          // A job found locally is pushed back to the server. Setting m_isPerformingInitialSync
          // before SaveJobAsync makes SynchroState report Publish until
          // ServerPersistencyWriter_JobSyncedToServer clears it.
          m_serverPersistencyWriter.SubscribeJobForUpload(Job);
          m_isPerformingInitialSync = true;
          m_serverPersistencyWriter.SaveJobAsync(Job);
        }
      }

      return Job;
    }

    /// <summary>
    /// Makes the given job current and stamps LastAccessTime before and after the writes. With a
    /// server writer, it saves, subscribes for upload and subscribes the reader for sync, then
    /// saves locally. It returns true whatever the writers report.
    /// </summary>
    public bool Save(IJob job)
    {
      Job = job;
      ((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
      if (m_serverPersistencyWriter != null)
      {
        m_serverPersistencyWriter.Save(job);
        m_serverPersistencyWriter.SubscribeJobForUpload(job);
        Log.LogDebug(this, "SubscribeJobForSync");
        m_serverPersistencyReader.SubscribeJobForSync(job);
      }

      if (m_localPersistencyWriter != null)
      {
        m_localPersistencyWriter.Save(job);
      }
      ((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
      return true;
    }

    public SynchroResult SaveEntity<T>(T entity) where T : ISynchroObject
    {
      // Delegates straight to SaveEntityAsync, so it takes the same lock.
      return SaveEntityAsync(entity);
    }

    public SynchroResult SaveEntityAsync<T>(T entity) where T : ISynchroObject
    {
      // The local save runs first, with history kept. The history entity it returns and a sync
      // copy of the entity are then queued for the server.
      lock (m_saveEntityLock)
      {
        T historyEntity;
        bool svedOnLocal = SaveEntityOnLocal(entity, true, out historyEntity);
        if (m_serverPersistencyWriter != null)
        {
          // historyEntity stays default when there is no local writer, because the private
          // overload assigns it before the short-circuit.
          if (historyEntity != null)
          {
            m_serverPersistencyWriter.SaveEntityAsync(historyEntity);
          }
          // The value returned by CopyForSync is what gets queued, not the caller's entity.
          T dupEntity = entity.CopyForSync();
          m_serverPersistencyWriter.SaveEntityAsync(dupEntity);
        }
        // PublishToServer is always false here, even when copies were queued; SaveOnLocalDisk is
        // false when there is no local writer.
        SynchroResult result = new SynchroResult
        {
          PublishToServer = false,
          SaveOnLocalDisk = svedOnLocal
        };
        return result;
      }
    }

    /// <summary>
    /// Discards the history entity and returns false when there is no local writer.
    /// </summary>
    public bool SaveEntityOnLocal<T>(T entity, bool keepHistory) where T : ISynchroObject
    {
      T historyEntity;
      return m_localPersistencyWriter != null && m_localPersistencyWriter.SaveEntity(entity, keepHistory, out historyEntity);
    }

    /// <summary>
    /// Saves on the server synchronously and stamps LastAccessTime; it returns false without a
    /// server writer.
    /// </summary>
    public bool PublishEntityOnServer<T>(T entity) where T : ISynchroObject
    {
      if (m_serverPersistencyWriter != null)
      {
        bool retVal = m_serverPersistencyWriter.SaveEntity(entity);
        ((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
        return retVal;
      }

      return false;
    }

    /// <summary>
    /// The server is tried first, and its result decides whether the local save keeps history.
    /// </summary>
    public SynchroResult SaveEntity<T>(IEnumerable<T> entities) where T : ISynchroObject
    {
      bool saveOnLocal = true;
      bool publishedToServer = false;
      if (m_serverPersistencyWriter != null)
      {
        publishedToServer = m_serverPersistencyWriter.SaveEntityAsync(entities);
      }

      // If the server accepted the batch, the local save keeps no history. If the server refused
      // it, or there is no writer (publishedToServer stays false), history is kept.
      saveOnLocal = !publishedToServer;

      bool savedOnLocal = SaveEntityOnLocal(entities, saveOnLocal);
      SynchroResult result = new SynchroResult
      {
        PublishToServer = publishedToServer,
        SaveOnLocalDisk = savedOnLocal
      };

      return result;
    }

    public void UpdateSyncState(bool syncState)
    {
      // Has no effect when there is no server writer.
      if (m_serverPersistencyWriter != null)
      {
        m_serverPersistencyWriter.UpdateSyncState(syncState);
      }
    }

    /// <summary>
    /// Returns true when there is no local writer, unlike the single-entity overload, which returns
    /// false.
    /// </summary>
    public bool SaveEntityOnLocal<T>(IEnumerable<T> entities, bool keepHistory) where T : ISynchroObject
    {
      if (m_localPersistencyWriter != null)
      {
        Log.LogInfo(this, "Local Persistency : SaveEntity");
        return m_localPersistencyWriter.SaveEntity(entities, keepHistory);
      }

      return true;
    }

    /// <summary>
    /// Same as the single-entity overload, but for a batch.
    /// </summary>
    public bool PublishEntityOnServer<T>(IEnumerable<T> entities) where T : ISynchroObject
    {
      if (m_serverPersistencyWriter != null)
      {
        Log.LogInfo(this, "Server Persistency: SaveEntity");
        bool retVal = m_serverPersistencyWriter.SaveEntity(entities);
        ((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
        return retVal;
      }

      return false;
    }

    /// <summary>
    /// The server delete runs first. The local delete keeps the entity with a deleted flag only
    /// when the server did not accept the delete.
    /// </summary>
    public SynchroResult DeleteJobEntity<T>(T entity) where T : ISynchroObject
    {
      bool publishedToServer = DeleteJobEntityFromServer(entity);
      bool savedOnLocal = DeleteJobEntityFromLocalDisk(entity, !publishedToServer);

      SynchroResult result = new SynchroResult
      {
        PublishToServer = publishedToServer,
        SaveOnLocalDisk = savedOnLocal
      };
      return result;
    }

    public bool DeleteJobEntityFromServer<T>(T entity) where T : ISynchroObject
    {
      if (m_serverPersistencyWriter != null)
      {
        bool retVal = m_serverPersistencyWriter.DeleteJobEntityAsync(entity);
        ((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
        return retVal;
      }

      return false;
    }

    /// <summary>
    /// The flag is forced to false unless the job is Template2, so only Template2 jobs keep single
    /// deleted entities flagged locally.
    /// </summary>
    public bool DeleteJobEntityFromLocalDisk<T>(T entity, bool keepDeletedEntityWithFlag) where T : ISynchroObject
    {
      if (m_localPersistencyWriter != null)
      {
        if (Job.JobType != JobType.Template2)
        {
          keepDeletedEntityWithFlag = false;
        }

        return m_localPersistencyWriter.DeleteJobEntity(entity, keepDeletedEntityWithFlag);
      }
      return false;
    }

    public SynchroResult DeleteJobEntity<T>(IEnumerable<T> entities) where T : ISynchroObject
    {
      bool publishedToServer = DeleteJobEntityFromServer(entities);
      bool savedOnLocal = DeleteJobEntityFromLocalDisk(entities, !publishedToServer);
      SynchroResult result = new SynchroResult
      {
        PublishToServer = publishedToServer,
        SaveOnLocalDisk = savedOnLocal
      };
      return result;
    }

    public bool DeleteJobEntityFromServer<T>(IEnumerable<T> entities) where T : ISynchroObject
    {
      if (m_serverPersistencyWriter != null)
      {
        bool retVal = m_serverPersistencyWriter.DeleteJobEntity(entities);
        ((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
        return retVal;
      }

      return false;
    }

    /// <summary>
    /// The flag is forced to false only for Template1 jobs; other job types keep the caller's
    /// value. This rule differs from the single-entity overload.
    /// </summary>
    public bool DeleteJobEntityFromLocalDisk<T>(IEnumerable<T> entities, bool keepDeletedEntitiesWithFlag) where T : ISynchroObject
    {
      if (m_localPersistencyWriter != null)
      {
        if (Job.JobType == JobType.Template1)
        {
          keepDeletedEntitiesWithFlag = false;
        }

        return m_localPersistencyWriter.DeleteJobEntity(entities, keepDeletedEntitiesWithFlag);
      }
      return false;
    }

    /// <summary>
    /// Deletes only the local copy and never contacts the server; it returns true in every case.
    /// </summary>
    public bool DeleteJob(Guid jobId)
    {
      if (m_localPersistencyWriter != null)
      {
        m_localPersistencyWriter.DeleteJob(jobId);
      }

      return true;
    }
    #endregion

    #region private Methods
    /// <summary>
    /// Removes entities deleted on the server from the local store without a flag, then re-raises
    /// the event with this object as sender.
    /// </summary>
    private void ServerPersistencyReaderJobEntityDeleted(object sender, EventArgs<List<ISynchroObject>> e)
    {
      if (m_localPersistencyWriter != null)
      {
        m_localPersistencyWriter.DeleteJobEntity(e.Data, false);
      }
      if (JobEntityDeleted != null)
        JobEntityDeleted(this, e);
    }

    /// <summary>
    /// Forwards writer exceptions unchanged; unlike reader exceptions, they do not set _aborted.
    /// </summary>
    private void ServerPersistencyWriter_OnException(object sender, ExceptionEventArgs<Exception> e)
    {
      if (OnException != null)
      {
        OnException(sender, e);
      }
    }

    /// <summary>
    /// Logs the error and drops the in-transit local job on an incompatible version error, or on a
    /// connection error whose reason is not ServerConnectionSyncErrorCode. It then forwards the
    /// exception.
    /// </summary>
    private void ServerPersistencyReader_OnException(object sender, ExceptionEventArgs<Exception> e)
    {
      Log.LogError(this, e.InnerException);
      
      // Handling ServerConnectionSyncException and InCompatibleVersionException
      ServerPersistencyException exception = e.InnerException as ServerPersistencyException;
      if (exception != null)
      {
        if (exception.ErrorCode == ServerPersistencyErrorCode.InCompatibleVersionError 
        || (exception.ErrorCode == ServerPersistencyErrorCode.ServerConnectionError && exception.ErrorReason != ServerPersistencyErrorReason.ServerConnectionSyncErrorCode))
        {
          if (m_localPersistencyWriter != null)
          {
            Log.LogDebug(this, "DeleteInTransitJob");
            m_localPersistencyWriter.DeleteInTransitJob();
          }
        }
      }
      // A second check, on the exception's type, which also drops the in-transit job.
      if (e.InnerException is InCompatibleVersionException)
      {
        if (m_localPersistencyWriter != null)
        {
          Log.LogDebug(this, "DeleteInTransitJob");
          m_localPersistencyWriter.DeleteInTransitJob();
        }
      }

      if (OnException != null)
      {
        OnException(sender, e);
      }

      // Every reader exception ends here, so SynchroState reports Aborted from now on.
      _aborted = true;
    }

    /// <summary>
    /// Deletes the local job under the current Job's identifier, so Job must be set before the
    /// reader raises JobDeleted.
    /// </summary>
    private void ServerPersistencyReaderJobDeleted(object sender, EventArgs<bool> e)
    {
      if (m_localPersistency != null)
      {
        m_localPersistency.DeleteJob(Job.ObjectUniqueIdentifier, false);
      }
      if (JobDeleted != null)
        JobDeleted(this, e);
    }

    /// <summary>
    /// Strips items flagged as deleted from each collection of the in-memory job; does nothing when
    /// no job is loaded. It is called once the writer reports the job synced.
    /// </summary>
    private void RemoveDeleteJobEntitiesFromJob()
    {
      if (Job == null)
        return;
      ((Job)Job).GeneralProperties.RemoveDeletedFlagItems();
      ((Job)Job).ConfigurationFiles.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
      ((Job)Job).Attachments.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
      ((Job)Job).PredefinedComments.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
      ((Job)Job).Comments.RemoveAll(g => ((ISynchroObjectInternal)g).IsDeleted);
      ((Job)Job).TestCategories.RemoveDeletedFlagItems();
      ((Job)Job).MasterTestIdentifiers.RemoveDeletedFlagItems();
      ((Job)Job).Tests.RemoveDeletedFlagItems();                                             
    }

    /// <summary>
    /// Adopts the downloaded job, stamps it and recalculates its summary. It then closes the local
    /// save opened in Read, pushes back dirty master test identifiers, subscribes the job for
    /// upload and forwards the event.
    /// </summary>
    private void ServerPersistencyReaderJobDownloadCompleted(object sender, JobDownloadCompletedEventArgs e)
    {
      Job = m_serverPersistencyReader.Job;
      IJobInternal jobInternal = (IJobInternal)Job;
      jobInternal.LastAccessTime = DateTime.UtcNow;
      jobInternal.CalculateSummary();

      if (m_localPersistencyWriter != null)
      {
        m_localPersistencyWriter.EndSave();
      }

      // Dirty test identifiers left after the download are sent to the server synchronously.
      List<ITestIdentifier> testIdentifiers = ((Job)Job).MasterTestIdentifiers.GetDirtyItems();
      if (testIdentifiers.Any())
      {
        m_serverPersistencyWriter.SaveEntity(testIdentifiers);
      }

      if (m_serverPersistencyWriter != null)
      {
        m_serverPersistencyWriter.SubscribeJobForUpload(Job);
      }
      if (JobDownloadCompleted != null)
        JobDownloadCompleted(sender, e);

      Log.LogInfo(this, "Reading Job Completed:" + Job.ObjectUniqueIdentifier.ToString());
    }

    /// <summary>
    /// After the writer reports the job synced, the local store is told first, and then flagged
    /// deletions are dropped from memory.
    /// </summary>
    private void ServerPersistencyWriter_JobSyncedToServer(object sender, EventArgs<bool> e)
    {
      Log.LogDebug(this, "ServerPersistencyWriter_JobSyncedToServer");
      if (m_localPersistencyWriter != null)
      {
        m_localPersistencyWriter.JobSyncedToServer();
      }

      RemoveDeleteJobEntitiesFromJob();

      // Only Template2 jobs are re-subscribed with the reader here; Save subscribes jobs of every
      // type.
      if (Job.JobType == JobType.Template2)
      {
        Log.LogDebug(this, "ServerPersistencyWriter_JobSyncedToServer: SubscribeJobForSync");
        m_serverPersistencyReader.SubscribeJobForSync(Job);
      }
      // Ends the forced Publish state that Read set for the initial sync.
      m_isPerformingInitialSync = false;
      if (JobSyncedToServer != null)
        JobSyncedToServer(sender, e);
    }

    private void ServerPersistencyWriter_JobEntitySyncedToServer(object sender, JobEntityChangeEventArg<ISynchroObject> e)
    {
      // Entity sync confirmations are ignored while no job is loaded.
      if (Job == null)
        return;
      if (m_localPersistencyWriter != null)
      {
        m_localPersistencyWriter.EntitySyncedToServer(e.ChangeEntity);
      }
    }

    private void ServerPersistencyReaderJobReady(object sender, EventArgs<bool> e)
    {
      // The reader's job is adopted only when none is loaded, so a job already read from the local
      // store stays current.
      if (Job == null)
      {
        Job = m_serverPersistencyReader.Job;
      }
      if (m_serverPersistencyWriter != null)
      {
        m_serverPersistencyWriter.SubscribeJobForUpload(Job);
      }
      if (JobReady != null)
        JobReady(sender, e);
    }

    /// <summary>
    /// Saves server changes locally without history and forwards them. It then pushes back dirty
    /// test identifiers and, for configuration file changes, downloads each file.
    /// </summary>
    private void ServerPersistencyReaderJobUpdated(object sender, JobEntityChangeEventArg<ISynchroObject> e)
    {
      if (m_localPersistencyWriter != null)
      {
        m_localPersistencyWriter.SaveEntity(e.ChangeEntity, false);
      }
      if (JobUpdated != null)
        JobUpdated(this, e);

      // Save the updated entities to the server, i.e. Refresh case
      if (Job != null)
      {
        List<ITestIdentifier> testIdentifiers = ((Job)Job).MasterTestIdentifiers.GetDirtyItems();
        if (testIdentifiers.Any())
        {
          m_serverPersistencyWriter.SaveEntity(testIdentifiers);
        }
      }

      // refresh test configuration file.
      if (m_localPersistencyWriter != null && e.ChangeEntityType == typeof(ConfigurationFile))
      {
        // When ChangeEntityType is ConfigurationFile, each item in ChangeEntity is enumerated as a
        // ConfigurationFile.
        foreach (ConfigurationFile configurationFile in e.ChangeEntity)
        {
          // A file is skipped when there are no TFS operations, no job on the event, or no local
          // path.
          if (m_tfsOperations != null && e.Job != null && !string.IsNullOrEmpty(m_localPersistencyPath))
          {
            CommonUtils.CreateConfigurationFolder(m_localPersistencyPath, e.Job.ObjectUniqueIdentifier.ToString());
            string targetLocalPath = CommonUtils.GetConfigurationFilePath(configurationFile.FileName, m_localPersistencyPath,
              e.Job.ObjectUniqueIdentifier.ToString());

            if (!string.IsNullOrEmpty(targetLocalPath))
            {
              TFSCommunicationInput input = new TFSCommunicationInput
              {
                TestId = Guid.Empty,
                JobId = e.Job.ObjectUniqueIdentifier,
                ServerList = m_tfsCommunicationOptions.ServerList,
                File = configurationFile,
                FilePath = targetLocalPath
              };


              // Download progress is not reported to anyone.
              Action<FileDownloadEventArgs> progressCallback = fileDownloadEventArgs => { };
              // An empty session token is sent when any link of the user management chain is
              // missing.
              var sessionToken = string.Empty;
              if (m_userManagement != null && m_userManagement.UserRoleValidators != null
                 && m_userManagement.UserRoleValidators.UserAuthentication != null)
              {
                sessionToken = m_userManagement.UserRoleValidators.UserAuthentication.ServerSessionToken;
              } 
              
              m_tfsOperations.Download(input, progressCallback, sessionToken);

            }
          }
        }
      }
    }


    #endregion

    #region properties
    /// <summary>
    /// Set by Read, Save, the download-completed handler, or JobReady when no job was loaded.
    /// </summary>
    public IJob Job { get; private set; }
    public SynchroState SynchroState
    {
      get
      {
        // Recomputed on every read; no value is cached.
        return GetConsolidatedSynchroState();
      }
    }

    public IJobSyncState JobSyncState { get; private set; }

    #endregion

    #region IDisposable Support
    /// <summary>
    /// Unsubscribes from the writer and the reader, then disposes the writer, stream, reader, local
    /// persistency and local reader where they are IDisposable. The local writer is not disposed
    /// here. Dispose(false) does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!m_disposedValue)
      {
        if (disposing)
        {
          if (m_serverPersistencyWriter != null)
          {
            m_serverPersistencyWriter.JobSyncedToServer -= ServerPersistencyWriter_JobSyncedToServer;
            m_serverPersistencyWriter.OnException -= ServerPersistencyWriter_OnException;
            m_serverPersistencyWriter.JobEntitySyncedToServer -= ServerPersistencyWriter_JobEntitySyncedToServer;
            m_serverPersistencyWriter.JobResultFileUploadProgressEvent -= ServerPersistencyWriter_JobResultFileUploadProgressEvent;
            IDisposable disposable = m_serverPersistencyWriter as IDisposable;
            if (disposable != null)
            {
              disposable.Dispose();
            }
          }
          IDisposable spd = m_streamPersistency as IDisposable;
          if (spd != null)
          {
            spd.Dispose();
          }
          if (m_serverPersistencyReader != null)
          {
            m_serverPersistencyReader.JobUpdated -= ServerPersistencyReaderJobUpdated;
            m_serverPersistencyReader.JobReady -= ServerPersistencyReaderJobReady;
            m_serverPersistencyReader.JobDownloadCompleted -= ServerPersistencyReaderJobDownloadCompleted;
            m_serverPersistencyReader.JobDeleted -= ServerPersistencyReaderJobDeleted;
            m_serverPersistencyReader.JobEntityDeleted -= ServerPersistencyReaderJobEntityDeleted;
            m_serverPersistencyReader.OnException -= ServerPersistencyReader_OnException;
            IDisposable disposable = m_serverPersistencyReader as IDisposable;
            if (disposable != null)
            {
              disposable.Dispose();
            }
          }
          IDisposable disposable1 = m_localPersistency as IDisposable;
          if (disposable1 != null)
          {
            disposable1.Dispose();
          }
          IDisposable disposable2 = m_localPersistencyReader as IDisposable;
          if (disposable2 != null)
          {
            disposable2.Dispose();
          }
          m_disposedValue = true;
        }
      }
    }

    // This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
      // Calls only Dispose(true); no finalizer is declared here.
      Log.LogDebug(this, "Dispose");
      // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
      Dispose(true);
    }
    #endregion

    #region private methods
    private bool SaveEntityOnLocal<T>(T entity, bool keepHistory, out T historyEntity) where T : ISynchroObject
    {
      // Assigned before the short-circuit so the out parameter has a value when there is no local
      // writer.
      historyEntity = default(T);
      return m_localPersistencyWriter != null && m_localPersistencyWriter.SaveEntity(entity, keepHistory, out historyEntity);
    }

    /// <summary>
    /// Priority order: Aborted, then Stalled. If syncing is allowed, next come the initial-sync
    /// Publish, then TFS Publish or Subscribe, then stream Publish or Subscribe. After those come
    /// local ConfigurationFileChanges, local CacheChanges, and finally None.
    /// </summary>
    private SynchroState GetConsolidatedSynchroState()
    {
      if (_aborted)
        return SynchroState.Aborted;

      if (JobSyncState.Stalled)
      {
        return SynchroState.Stalled;
      }

      SynchroState consolidatedState = SynchroState.None;
      // When syncing is not allowed, the TFS and stream states are never read, and only the local
      // state counts.
      if (syncControl.CanSync)
      {
        if (m_isPerformingInitialSync)
          return SynchroState.Publish;

        // First order tfs
        consolidatedState = m_tfsOperations.SynchroState;
        // The states are flags, so a TFS state of Publish plus Subscribe returns Publish.
        if ((consolidatedState & SynchroState.Publish) == SynchroState.Publish)
        {
          return SynchroState.Publish;
        }

        if ((consolidatedState & SynchroState.Subscribe) == SynchroState.Subscribe)
        {
          return SynchroState.Subscribe;
        }

        // then order stream persistency
        consolidatedState = m_streamPersistency != null ? m_streamPersistency.SynchroState : SynchroState.None;
        {
          if ((consolidatedState & SynchroState.Publish) == SynchroState.Publish)
          {
            return SynchroState.Publish;
          }
          if ((consolidatedState & SynchroState.Subscribe) == SynchroState.Subscribe)
          {
            return SynchroState.Subscribe;
          }
        }
      }

      // finally local persistency
      consolidatedState = m_localPersistency.SynchroState;
      // ConfigurationFileChanges outranks CacheChanges when both flags are set.
      if ((consolidatedState & SynchroState.ConfigurationFileChanges) == SynchroState.ConfigurationFileChanges)
      {
        return SynchroState.ConfigurationFileChanges;
      }
      if ((consolidatedState & SynchroState.CacheChanges) == SynchroState.CacheChanges)
      {
        return SynchroState.CacheChanges;
      }

      return SynchroState.None;
    }

    #endregion
  }
}
