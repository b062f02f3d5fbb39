/*
 * Keeps one job at a time on local disk. Each job lives in its own folder holding a Job.db, and a
 * shared JobSummary.db indexes all jobs. Read and Save build a JobPersistencyHandler for the
 * current job, and a JobSummaryPersistencyHandler mirrors every entity write, delete and sync into
 * the summary. The staged path is SaveBegin, then any SaveEntity or delete calls, then SaveEnd.
 * During that window the summary handler is null and the summary is rebuilt only in SaveEnd. Read
 * takes a named job semaphore that is held until Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    public class PersistencyLocal : IPersistencyLocal, IJobListing
    {
        private readonly ILocalPersistencyOptions m_localPersistencyOptions;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        private readonly ISQLiteFactory m_sqLiteDataFactory;
        private readonly IUser m_currentLoggedInUser;
        private readonly string m_localPersistencyFolder;
        /// <summary>
        /// Milliseconds Read waits for the job semaphore before it throws JobAlreadyInUseException.
        /// </summary>
        private readonly uint m_jobMutexTimeout = 1000;
        /// <summary>
        /// Lives for the whole instance except between SaveBegin and SaveEnd, when it is null. Each
        /// use below checks for null for that reason.
        /// </summary>
        private JobSummaryPersistencyHandler m_jobSummaryPersistencyHandler;
        /// <summary>
        /// Rebuilt by every Read, Save and SaveBegin, so it always targets the job last passed
        /// through one of them. It stays null until the first of these calls.
        /// </summary>
        private IJobPersistencyHandler m_jobPersistencyHandler;

        public PersistencyLocal(ILocalPersistencyOptions localPersistencyOptions,
            IPersistencyJobEntityFactory persistencyJobEntityFactory, ISQLiteFactory dataFactory, IUser currentLoggedInUser)
        {
            m_localPersistencyOptions = localPersistencyOptions;
            m_currentLoggedInUser = currentLoggedInUser;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            Name = m_localPersistencyOptions.Name;
            m_sqLiteDataFactory = dataFactory;
            var accountName = string.Empty;
            if (m_currentLoggedInUser != null && m_currentLoggedInUser.Tenant != null)
            {
                accountName = m_currentLoggedInUser.Tenant.AccountName == null ? string.Empty : m_currentLoggedInUser.Tenant.AccountName;
            }
            m_localPersistencyFolder = m_currentLoggedInUser != null ? Path.Combine(m_localPersistencyOptions.Path,
                Path.Combine(m_currentLoggedInUser.UserId, accountName)) : Path.Combine(m_localPersistencyOptions.Path, "Local");
            m_jobSummaryPersistencyHandler = new JobSummaryPersistencyHandler(localPersistencyOptions, persistencyJobEntityFactory, dataFactory, m_currentLoggedInUser);
        }

        public string Name { get; private set; }

        public SynchroState SynchroState { get; private set; }

        public IJob Job { get; private set; }

        public IJob Read(Guid jobId)
        {
            // The semaphore is taken before any disk access. If another holder keeps it past the
            // timeout, the call throws and nothing is read.
            CreateJobMutex(jobId.ToString());
            m_jobPersistencyHandler = new JobPersistencyHandler(jobId, m_localPersistencyOptions,
                m_persistencyJobEntityFactory, m_sqLiteDataFactory, m_currentLoggedInUser);

            SynchroState |= SynchroState.ReadingDataFromLocalDisk;
            try
            {
                var jobFolder = Path.Combine(m_localPersistencyFolder, jobId.ToString());
                var jobDb = Path.Combine(jobFolder, "Job.db");
                // When the folder or Job.db is missing, Job is left as it was. The method then
                // returns that earlier value, which is null on a fresh instance.
                if (Directory.Exists(jobFolder) && File.Exists(jobDb))
                {
                    Job = m_jobPersistencyHandler.ReadJob();
                    m_jobSummaryPersistencyHandler.BindJob(Job);
                }
            }
            finally
            {
                // Runs even when ReadJob throws. XOR toggles the flag set at the top of the method
                // back off.
                SynchroState ^= SynchroState.ReadingDataFromLocalDisk;
            }
            return Job;
        }

        /// <summary>
        /// Writes the full job database first, then creates the summary database and writes this
        /// job's summary row. Exceptions from either handler propagate, and the flag is still
        /// cleared.
        /// </summary>
        public bool Save(IJob job)
        {
            Job = job;
            m_jobPersistencyHandler = new JobPersistencyHandler(Job, m_localPersistencyOptions,
                m_persistencyJobEntityFactory, m_sqLiteDataFactory, m_currentLoggedInUser);

            SynchroState |= SynchroState.WritingDataToLocalDisk;
            try
            {
                m_jobPersistencyHandler.SaveJob();
                m_jobSummaryPersistencyHandler.CreateJobSummaryDatabase();
                m_jobSummaryPersistencyHandler.BindJob(Job);
                m_jobSummaryPersistencyHandler.SaveJobSummary();
            }
            finally
            {
                SynchroState ^= SynchroState.WritingDataToLocalDisk;
            }
            return true;
        }

        public bool SaveBegin(IJob job)
        {
            SynchroState |= SynchroState.WritingDataToLocalDisk;
            try
            {
                Job = job;
                // The cast throws if the job does not implement IJobInternal. In that case JobType
                // and the properties are left untouched.
                var jobInternal = (IJobInternal)Job;
                jobInternal.JobType = JobType.InTransit;

                // The list is copied before deleting so the same items can be merged back. This
                // way SaveBasicJob writes the job without its general properties.
                var generalPropertyList = jobInternal.GeneralProperties.Items.ToList();
                jobInternal.GeneralProperties.Delete(generalPropertyList);
                try
                {
                    m_jobPersistencyHandler = new JobPersistencyHandler(Job,
                        m_localPersistencyOptions, m_persistencyJobEntityFactory, m_sqLiteDataFactory, m_currentLoggedInUser);
                    // Cleared so SaveEntity calls between SaveBegin and SaveEnd skip the summary;
                    // SaveEnd creates a new summary handler. Delete and sync methods called in this
                    // window skip the summary as well.
                    if (m_jobSummaryPersistencyHandler != null)
                    {
                        m_jobSummaryPersistencyHandler.Dispose();
                    }
                    m_jobSummaryPersistencyHandler = null;
                    m_jobPersistencyHandler.SaveBasicJob();
                }
                finally
                {
                    // Restores the general properties to the in-memory job even when SaveBasicJob
                    // throws. Only the stored copy lacks them.
                    jobInternal.GeneralProperties.Merge(generalPropertyList);
                }
            }
            finally
            {
                SynchroState ^= SynchroState.WritingDataToLocalDisk;
            }
            return true;
        }

        public void DeleteInTransitJob(IJob job)
        {
            // Works on the handler from the last Read, Save or SaveBegin. Without one, the call
            // does nothing.
            if (m_jobPersistencyHandler != null)
            {
                m_jobPersistencyHandler.DeleteInTransitJob();
            }
        }

        /// <summary>
        /// Requires Job and m_jobPersistencyHandler to be set, normally by SaveBegin. It switches
        /// an InTransit job to ServerJob, rebuilds the summary handler and summary row, and then
        /// rewrites the job entity without history.
        /// </summary>
        public bool SaveEnd()
        {
            if (Job.JobType == JobType.InTransit)
            {
                var jobInternal = (IJobInternal)Job;
                jobInternal.JobType = JobType.ServerJob;
            }

            if (m_jobSummaryPersistencyHandler != null)
            {
                m_jobSummaryPersistencyHandler.Dispose();
            }
            m_jobSummaryPersistencyHandler = new JobSummaryPersistencyHandler(m_localPersistencyOptions,
                m_persistencyJobEntityFactory, m_sqLiteDataFactory, m_currentLoggedInUser);
            m_jobSummaryPersistencyHandler.CreateJobSummaryDatabase();
            m_jobSummaryPersistencyHandler.BindJob(Job);
            m_jobSummaryPersistencyHandler.SaveJobSummary();
            IJob historyEntity;
            // The job is written again after its type change so the stored job matches the
            // in-memory ServerJob type. The history output is discarded.
            m_jobPersistencyHandler.UpdateJobEntity(Job, false, out historyEntity);
            return true;
        }

        public bool SaveEntity<T>(T jobEntity, bool keepHistory, out T historyEntity) where T : ISynchroObject
        {
            // History is kept only when both the caller and the options ask for it. For example,
            // keepHistory true with IsHistoryRequire false writes no history.
            var shouldKeepHistory = keepHistory && m_localPersistencyOptions.IsHistoryRequire;
            m_jobPersistencyHandler.UpdateJobEntity(jobEntity, shouldKeepHistory, out historyEntity);
            if (m_jobSummaryPersistencyHandler != null)
            {
                m_jobSummaryPersistencyHandler.UpdateJobEntity(jobEntity);
            }

            return true;
        }

        public bool SaveEntity<T>(IEnumerable<T> jobEntities, bool keepHistory) where T : ISynchroObject
        {
            // Materialized once so the emptiness check and both handlers see the same items. An
            // empty input writes nothing and returns false.
            var entities = jobEntities.ToList();
            if (entities.Any())
            {
                try
                {
                    SynchroState |= SynchroState.WritingDataToLocalDisk;
                    var shouldKeepHistory = keepHistory && m_localPersistencyOptions.IsHistoryRequire;
                    m_jobPersistencyHandler.UpdateJobEntity(entities, string.Empty, shouldKeepHistory);
                    if (m_jobSummaryPersistencyHandler != null)
                    {
                        m_jobSummaryPersistencyHandler.UpdateJobEntity(entities);
                    }
                }
                finally
                {
                    SynchroState ^= SynchroState.WritingDataToLocalDisk;
                }
                return true;
            }
            return false;
        }

        public bool DeleteJobEntity<T>(T jobEntity, bool keepWithFlag) where T : ISynchroObject
        {
            var persistencyHandler = m_jobPersistencyHandler;

            if (persistencyHandler != null)
            {
                m_jobPersistencyHandler.DeleteJobEntity(jobEntity, keepWithFlag);
                // The summary handler is null after SaveBegin and before SaveEnd, so the summary
                // is skipped in that window.
                if (m_jobSummaryPersistencyHandler != null)
                {
                    m_jobSummaryPersistencyHandler.DeleteJobEntity(jobEntity, keepWithFlag);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the single-entity overload, this one does not check m_jobPersistencyHandler. Both
        /// handlers receive the same materialized list.
        /// </summary>
        public bool DeleteJobEntity<T>(IEnumerable<T> jobEntities, bool keepWithFlag) where T : ISynchroObject
        {
            var jobEntityList = jobEntities.ToList();
            m_jobPersistencyHandler.DeleteJobEntity(jobEntityList, keepWithFlag);
            if (m_jobSummaryPersistencyHandler != null)
            {
                m_jobSummaryPersistencyHandler.DeleteJobEntity(jobEntityList, keepWithFlag);
            }
            return true;
        }

        public bool JobSyncedToServer()
        {
            if (m_jobPersistencyHandler != null)
            {
                m_jobPersistencyHandler.JobSyncedToServer();
                if (m_jobSummaryPersistencyHandler != null)
                {
                    // After the job store marks the job synced, the summary row refreshes both its
                    // sync status and its job type from the current Job.
                    m_jobSummaryPersistencyHandler.UpdateJobSummarySyncStatus(Job);
                    m_jobSummaryPersistencyHandler.UpdateJobSummaryJobType(Job);
                }
                return true;
            }
            return false;
        }

        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntity) where T : ISynchroObject
        {
            if (m_jobPersistencyHandler != null)
            {
                m_jobPersistencyHandler.EntitySyncedToServer(changeEntity);
                if (m_jobSummaryPersistencyHandler != null)
                {
                    m_jobSummaryPersistencyHandler.UpdateJobSummarySyncStatus(Job);
                }
            }
        }

        public IEnumerable<IJobSummary> GetJobSummaryList()
        {
            // With no summary database yet, an empty list is returned without creating a handler.
            if (!File.Exists(Path.Combine(m_localPersistencyFolder, "JobSummary.db")))
            {
                return new List<IJobSummary>();
            }

            var jobSummaryPersistencyHandler = new JobSummaryPersistencyHandler(m_localPersistencyOptions,
                m_persistencyJobEntityFactory, m_sqLiteDataFactory, m_currentLoggedInUser);
            try
            {
                // ToList forces every row to be read before the finally disposes the temporary
                // handler. A lazy sequence returned here would be read after disposal.
                var jobSummaryList = jobSummaryPersistencyHandler.ReadJobSummary().ToList();
                return jobSummaryList;
            }
            finally
            {
                jobSummaryPersistencyHandler.Dispose();
            }
        }

        public IEnumerable<IJobSummary> GetJobSummaryList(IList<Guid> skipThisJobList, long lastUpdate)
        {
            // No file check here, unlike the parameterless overload. The handler is given the job
            // ids to skip and the lastUpdate value.
            var jobSummaryPersistencyHandler = new JobSummaryPersistencyHandler(m_localPersistencyOptions,
                m_persistencyJobEntityFactory, m_sqLiteDataFactory, m_currentLoggedInUser);
            try
            {
                var jobSummaryList = jobSummaryPersistencyHandler.ReadJobSummary(skipThisJobList, lastUpdate).ToList();
                return jobSummaryList;
            }
            finally
            {
                jobSummaryPersistencyHandler.Dispose();
            }
        }

        public bool DeleteJob(Guid jobId, bool keepWithFlag)
        {
            var result = false;
            var tryCount = 0;
            // Tries up to five times with a 500 ms pause after every attempt, including a
            // successful one. One success costs 0.5 s, five failures cost 2.5 s. The method
            // returns true whatever the outcome.
            while (!result && tryCount < 5)
            {
                tryCount++;
                result = DeleteJobDirectory(jobId, keepWithFlag);
                System.Threading.Thread.Sleep(500);
            }
            return true;
        }

        public void ServerJobDownloadCompleted()
        {
        }

        public void Dispose()
        {
            if (m_jobPersistencyHandler is IDisposable)
            {
                (m_jobPersistencyHandler as IDisposable).Dispose();
                m_jobPersistencyHandler = null;
            }
            if (m_jobSummaryPersistencyHandler != null)
            {
                m_jobSummaryPersistencyHandler.Dispose();
                m_jobSummaryPersistencyHandler = null;
            }
            Job = null;
            // The job semaphore is a single static slot. This releases whichever job semaphore the
            // process currently holds.
            SemaphoreOperations.ReleaseJobSemaphore();
        }

        private void CreateJobMutex(string key)
        {
            if (!SemaphoreOperations.AcquireJobSemaphore(key, m_jobMutexTimeout))
            {
                throw new JobAlreadyInUseException("Job is already in use by another application");
            }
        }

        /// <summary>
        /// The directory is deleted recursively, then the job's summary row is removed. Any
        /// exception from either step becomes false, which lets DeleteJob retry.
        /// </summary>
        private bool DeleteJobDirectory(Guid jobId, bool keepWithFlag)
        {
            try
            {
                if (Directory.Exists(Path.Combine(m_localPersistencyFolder, jobId.ToString())))
                {
                    Directory.Delete(Path.Combine(m_localPersistencyFolder, jobId.ToString()), true);
                }
                if (File.Exists(Path.Combine(m_localPersistencyFolder, "JobSummary.db")))
                {
                    m_jobSummaryPersistencyHandler.DeleteJobSummary(jobId, keepWithFlag);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
