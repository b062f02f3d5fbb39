/*
 * Keeps a per-user SQLite table of job summaries (test counts, comment, attachment, category,
 * type, sync and deletion flags, plus general properties) in step with one bound job, and reports
 * which summaries were added, deleted or updated. A caller first binds a job with BindJob. Save,
 * update and delete calls then write that job's row: each opens the shared connection, works
 * inside a transaction and closes the connection again, and most end with a sync-status write for
 * server jobs. Change reads compare the job folders on disk and the row timestamps against the ids
 * and the last read time that the caller supplies. All database access is serialized on one static
 * lock, and older tables are probed for optional columns, with the attachment column added when it
 * is absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;

using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Class for persisting Job summary information in SQLite database.
    /// </summary>
    internal class JobSummaryPersistencyHandler : IDisposable, IJobSummaryPersistencyHandler, IJobBinder
    {
        #region Private member variable

        /// <summary>
        /// Static, so every instance in the process serializes its connection use on this one lock.
        /// Monitor locks are reentrant, which lets a locked method call other locked methods on the
        /// same thread, as SaveJobSummary does.
        /// </summary>
        private static Object m_lockObj = new Object();
        private readonly ILocalPersistencyOptions m_localPersistencyOptions;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// Built in the constructor over this class's own connection adapter, so its reads and
        /// writes run while this class holds that connection open.
        /// </summary>
        private readonly GeneralPropertySummaryPersistencyHandler m_generalPropertiesPersistencyHandler;
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        /// <summary>
        /// Set only by BindJob and null until then; while it is null, JobSummary is null and
        /// SaveJobSummary returns false.
        /// </summary>
        private IJob m_job;
        private readonly IUser m_currentLoggedInUser;
        /// <summary>
        /// These column-presence flags are filled by HasJobSummaryColumns for tables created before
        /// these columns existed; they only ever go from false to true.
        /// </summary>
        private bool m_summaryIsDeletedColumnExists;
        private bool m_summaryjobTypeColumnExists;
        /// <summary>
        /// Becomes true after the first HasJobSummaryColumns run, so this instance probes for
        /// isDeleted and JobType at most once.
        /// </summary>
        private bool m_readColumnDetails;
        /// <summary>
        /// Unlike the other flags, this one is probed on every read until the column is seen.
        /// CheckForAttachmentColumnExist adds the column when it is missing but leaves this flag
        /// false until a later probe finds the column.
        /// </summary>
        private bool m_summaryIsAttachmentColumnExists;
        #endregion

        #region Constructors

        /// <summary>
        /// Resolves the database path for the given user, where a null user means the shared Local
        /// folder, and creates the connection adapter at once. GetDatabasePath also creates the
        /// directory, but no tables are created here, so CreateJobSummaryDatabase must run before
        /// reads return data.
        /// </summary>
        public JobSummaryPersistencyHandler(ILocalPersistencyOptions localPersistencyOptions,
            IPersistencyJobEntityFactory persistencyJobEntityFactory, ISQLiteFactory sqLiteDataFactory, IUser currentLoggedInUser)
        {
            m_localPersistencyOptions = localPersistencyOptions;
            m_currentLoggedInUser = currentLoggedInUser;
            m_sqliteConnectionAdapter = sqLiteDataFactory.CreateConnection(GetDatabasePath());
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_generalPropertiesPersistencyHandler = new GeneralPropertySummaryPersistencyHandler(m_sqliteConnectionAdapter, persistencyJobEntityFactory);
            m_readColumnDetails = false;
        }

        #endregion

        #region Private property

        /// <summary>
        /// Fetched from the bound job on every access rather than cached, so changes to the job
        /// made before a save are picked up; a bound job must implement IJobInternal for the cast
        /// to succeed.
        /// </summary>
        private IJobSummary JobSummary
        {
            get
            {
                if (m_job != null)
                {
                    return ((IJobInternal)m_job).GetJobSummary();
                }
                return null;
            }
        }

        #endregion

        #region Public method

        /// <summary>
        /// Creates the JobSummary table and then the general property table, but only when the
        /// database file is missing. An existing file is left as it is, and missing optional
        /// columns are handled later by the column probes.
        /// </summary>
        public void CreateJobSummaryDatabase()
        {
            lock (m_lockObj)
            {
                if (!ChkDatabaseExist())
                {
                    try
                    {
                        m_sqliteConnectionAdapter.Open();

                        // Creating JobSummary table
                        String jobSummaryCreateTableQuery = "CREATE TABLE JobSummary" +
                                                            "(JobId guid PRIMARY KEY,CreatorApp TEXT,Pass int,Fail int,Unknown int,Undone int,IsCommentsAvailable bool,IsSynced bool,JobCategory string,JobType byte,isDeleted bool,LastUpdated long,IsAttachmentAvailable bool)";
                                                            
                        using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand(jobSummaryCreateTableQuery))
                        {
                            command.ExecuteNonQuery();
                        }

                        // Creataing GeneralProperty
                        m_generalPropertiesPersistencyHandler.AddTable();
                    }
                    finally
                    {
                        // Closing in finally releases the connection even when table creation
                        // throws, so the next caller can open it again.
                        m_sqliteConnectionAdapter.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns every stored summary, or an empty list when the database or its GeneralProperty
        /// table is missing or any read fails; a caller cannot tell an empty table from a failure.
        /// </summary>
        public IEnumerable<IJobSummary> ReadJobSummary()
        {
            if (!CheckAllTableOfJobSummaryCreated())
                return new List<IJobSummary>();
            try
            {
                string sqlQuery = "SELECT * FROM JobSummary";
                return ReadJobSummary(sqlQuery);
            }
            catch (Exception)
            {
                return new List<IJobSummary>();
            }
        }

        /// <summary>
        /// Builds a change list against what the caller already holds: skipJobs are the ids it
        /// knows, and lastUpdated is the tick value of its last read. For example, with skipJobs
        /// {A, B}, folders {B, C} and row B written after lastUpdated, the result is C as Added if
        /// it has a row, A as Deleted and B as Updated.
        /// </summary>
        public IEnumerable<IJobSummary> ReadJobSummary(IList<Guid> skipJobs, long lastUpdated)
        {

            List<IJobSummary> jobSummary = new List<IJobSummary>();
            if (!CheckAllTableOfJobSummaryCreated())
                return jobSummary;
            try
            {
                // Adding
                List<IJobSummary> jobSummaryAdded = GetAddedJobSummaries(skipJobs);
                jobSummary.AddRange(jobSummaryAdded);

                // Deleting
                List<IJobSummary> jobSummaryDeleted = GetDeletedJobSummaries(skipJobs);
                jobSummary.AddRange(jobSummaryDeleted);

                // Updating
                List<IJobSummary> jobSummaryUpdated = GetUpdatedJobSummaries(lastUpdated);
                // Filtering Updated entries to known ids keeps any id from appearing both as Added
                // and as Updated. The result keeps the order Added, Deleted, Updated.
                jobSummary.AddRange(jobSummaryUpdated.Where(js => skipJobs.Contains(js.JobId)));

                return jobSummary;
            }
            catch (Exception)
            {
                // Any failure in the three steps, such as the per-user folder being missing when
                // Directory.GetDirectories runs, discards partial results and returns an empty
                // list.
                return new List<IJobSummary>();
            }
        }

        /// <summary>
        /// Reads every row with its general properties and keeps only rows whose LastUpdated is
        /// strictly greater than the given ticks, marking each one Updated; a row stamped with
        /// exactly the caller's time is not reported.
        /// </summary>
        private List<IJobSummary> GetUpdatedJobSummaries(long lastUpdated)
        {
            List<IJobSummary> jobSummary = new List<IJobSummary>();
            // A zero lastUpdated is treated as "nothing read yet", so no Updated entries are
            // produced. Any other value selects only rows written after it.
            if (lastUpdated == 0) // If lastUpdated = 0, it means there is no updated job summary
            {
                return jobSummary;
            }
            string sqlQuery = "SELECT * FROM JobSummary";
            // The time filter runs in memory after a full table read, and the Select sets the
            // state on the same summary objects it returns.
            IEnumerable<IJobSummary> jobSummaryUpdated = ReadJobSummarySkipGeneralPropertiesReadAll(sqlQuery).Where(js => js.LastUpdated > lastUpdated).Select(js =>
            {
                IJobSummaryInternal internalJs = (IJobSummaryInternal)js;
                internalJs.JobSummaryState = JobSummaryState.Updated;
                return internalJs;
            });
            return jobSummaryUpdated.ToList();
        }

        /// <summary>
        /// It gives Job Summaries which are deleted.
        /// </summary>
        /// <param name="skipJobs">Job ids whose summaries should be skipped</param>
        /// <returns></returns>
        private List<IJobSummary> GetDeletedJobSummaries(IList<Guid> skipJobs)
        {
            // Ids the caller knows that no longer have a job folder are reported as Deleted. These
            // summaries carry only the id and the state, none of the stored columns.
            List<IJobSummary> jobSummary = new List<IJobSummary>();
            // Subfolders of the per-user folder whose names are not Guids are skipped.
            List<Guid> readAllJobs =
                Directory.GetDirectories(GetDatabaseFolder()).Select(p => Path.GetFileNameWithoutExtension(p))
                    .Where(n => { Guid g; return Guid.TryParse(n, out g); }).Select(n => new Guid(n))
                    .ToList();
            // Except also removes duplicates, so an id listed twice in skipJobs yields one Deleted
            // entry.
            var deletedJobs = skipJobs.Except(readAllJobs);
            foreach (var deletedJob in deletedJobs)
            {
                IJobSummaryInternal jobSummaryObject = (IJobSummaryInternal)m_persistencyJobEntityFactory.CreateJobSummary();
                jobSummaryObject.JobId = deletedJob;
                jobSummaryObject.JobSummaryState = JobSummaryState.Deleted;
                jobSummary.Add(jobSummaryObject);
            }
            return jobSummary;
        }

        /// <summary>
        /// It gives Job Summaries which are added.
        /// </summary>
        /// <param name="skipJobs">Job ids whose summaries should be skipped</param>
        /// <returns></returns>
        private List<IJobSummary> GetAddedJobSummaries(IList<Guid> skipJobs)
        {
            // Every Guid-named folder not in skipJobs is looked up in the table. A folder with no
            // matching row is skipped, so a job folder is not reported until its summary has been
            // saved.
            List<IJobSummary> addedJobSummaries = new List<IJobSummary>();
            List<string> allDirectories = Directory.GetDirectories(GetDatabaseFolder()).ToList();
            List<Guid> readAllJobs = new List<Guid>();
            foreach (string jobDirPath in allDirectories)
            {
                // Folders whose names are not Guids are skipped here, as in the deleted-job scan.
                try
                {
                    // GetFileNameWithoutExtension strips anything after the last dot, so a folder
                    // named as a Guid followed by a dot suffix still parses to that Guid.
                    readAllJobs.Add(new Guid(Path.GetFileNameWithoutExtension(jobDirPath)));
                }
                catch (Exception)
                {
                }
            }

            if (readAllJobs.Count <= 0)
            {
                return addedJobSummaries;
            }

            var addedJobs = readAllJobs.Except(skipJobs);
            foreach (var addedJob in addedJobs)
            {
                // Each added job costs one row query plus one general property read, all under the
                // lock inside ReadJobSummary(Guid).
                IJobSummary persistedJobSummary = ReadJobSummary(addedJob);
                if (persistedJobSummary == null)
                {
                    continue;
                }
                ((IJobSummaryInternal)persistedJobSummary).JobSummaryState = JobSummaryState.Added;
                addedJobSummaries.Add(persistedJobSummary);
            }
            return addedJobSummaries;
        }

        /// <summary>
        /// It give job summary by job id
        /// </summary>
        /// <param name="jobId">Id of job</param>
        /// <returns></returns>
        private IJobSummary ReadJobSummary(Guid jobId)
        {
            // Returns the last row read for the id, or null when there is none. Unlike the list
            // readers it catches no exceptions, so a failure reaches GetAddedJobSummaries and
            // makes the whole change list empty.
            lock (m_lockObj)
            {
                IJobSummary jobSummaryObject = null;
                using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    command.CommandText = "SELECT * FROM JobSummary where JobId = @jobId";
                    command.Parameters.AddWithValue("@jobId", jobId);
                    try
                    {
                        m_sqliteConnectionAdapter.Open();

                        // The column probes run after Open because they query the same connection;
                        // their flags decide whether isDeleted and JobType are read below.
                        if (!m_readColumnDetails)
                            HasJobSummaryColumns();
                        if (!m_summaryIsAttachmentColumnExists)
                            CheckForAttachmentColumnExist();

                        using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                IJobSummaryInternal jobSummary = (IJobSummaryInternal)m_persistencyJobEntityFactory.CreateJobSummary();
                                Guid summaryJobId = (Guid)reader["JobId"];
                                jobSummary.JobId = jobId;
                                // A NULL CreatorApp becomes an empty string.
                                jobSummary.CreatorApp = (object)reader["CreatorApp"] == DBNull.Value ? string.Empty : (string)reader["CreatorApp"];
                                jobSummary.PassTests = (int)reader["Pass"];
                                jobSummary.FailTests = (int)reader["Fail"];
                                jobSummary.UnknownTests = (int)reader["Unknown"];
                                jobSummary.UndoneTests = (int)reader["Undone"];
                                jobSummary.IsCommentsAvailable = (bool)reader["IsCommentsAvailable"];
                                // Rows whose LastUpdated is NULL read as 0, which
                                // GetUpdatedJobSummaries never treats as newer than a positive
                                // time.
                                jobSummary.LastUpdated = reader["LastUpdated"] is DBNull ? 0 : (long)reader["LastUpdated"];
                                if (m_summaryIsDeletedColumnExists)
                                {
                                    jobSummary.IsDeleted = !(reader["isDeleted"] is DBNull) && (bool)reader["isDeleted"];
                                }
                                jobSummary.GeneralProperties = m_generalPropertiesPersistencyHandler.Read(summaryJobId);
                                jobSummary.IsSynced = (bool)reader["IsSynced"];
                                if (m_summaryjobTypeColumnExists)
                                {
                                    // Enum.Parse accepts the stored text either as a member name,
                                    // matched case-insensitively, or as a number, so a column
                                    // holding 1 yields the member whose value is 1.
                                    jobSummary.JobType = (JobType) Enum.Parse(typeof (JobType), reader["JobType"].ToString(), true);
                                }
                                jobSummary.JobCategory = (JobCategory)Enum.Parse(typeof(JobCategory), reader["JobCategory"].ToString(), true);
                                // A NULL here, as in rows that existed before the column was
                                // added, reads as false.
                                jobSummary.IsAttachmentAvailable = !(reader["IsAttachmentAvailable"] is DBNull) && (bool)reader["IsAttachmentAvailable"];
                                jobSummaryObject = jobSummary;
                            }
                            reader.Close();
                        }
                    }
                    finally
                    {
                        m_sqliteConnectionAdapter.Close();
                    }
                    return jobSummaryObject;
                }
            }
        }

        /// <summary>
        /// Writes the bound job's summary row and its general properties in one transaction, then
        /// refreshes the sync status. A job without general properties is not written at all yet
        /// still returns true; only an unbound job returns false.
        /// </summary>
        public Boolean SaveJobSummary()
        {
            if (JobSummary == null)
            {
                return false;
            }
            if (m_job.GeneralProperties != null && m_job.GeneralProperties.Any())
            {
                lock (m_lockObj)
                {
                    ((IJobSummaryInternal)JobSummary).JobType = m_job.JobType;
                    #region Add job summary
                    // The job type is copied onto the summary just above, so the INSERT stores the
                    // job's current type.
                    try
                    {
                        m_sqliteConnectionAdapter.Open();
                        using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
                        {
                            PersistJobSummaryData();
                            // Save General Property
                            m_generalPropertiesPersistencyHandler.SaveJobEntity(JobSummary.GeneralProperties, m_job.ObjectUniqueIdentifier, false);

                            // The commit happens only after both writes succeed; an exception
                            // leaves the transaction uncommitted and the connection is still
                            // closed in finally.
                            transaction.Commit();
                        }
                    }
                    finally
                    {
                        m_sqliteConnectionAdapter.Close();
                    }
                    #endregion
                    // set isSynced to true.
                    UpdateJobSummarySyncStatus(m_job);
                }
            }

            return true;
        }

        /// <summary>
        /// Update job summary sync status.
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public bool UpdateJobSummarySyncStatus(IJob job)
        {
            // Only server jobs get their IsSynced column replaced with the job's own synced flag;
            // any other job type returns false and writes nothing.
            bool isUpdated = false;
            if (job.JobType == JobType.ServerJob)
            {
                // Only master job is persisted as job summary.
                isUpdated = UpdateJobSummarySyncStatus(((IJobInternal)job).IsJobSynced);
            }
            return isUpdated;
        }

        /// <summary>
        /// Update job type of job.
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public bool UpdateJobSummaryJobType(IJob job)
        {
            // The type comes from the given job, but the row is keyed by the bound job's id, so
            // the given job's row is updated only when it is the bound job.
            return UpdateJobSummaryJobType(job.JobType);
        }

        /// <summary>
        /// Update job summary column and also if synced is true
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity)
        {
            // Dispatches on the entity's runtime type. Tests rewrite the whole row; comments,
            // attachments and the job itself update a single column; general properties and
            // assignees update the property store and then refresh LastUpdated and IsSynced.
            // IsSynced is written as true only when the entity's state equals Synced.
            lock (m_lockObj)
            {
                #region Update job summary
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        // Non recursive version
                        if (jobEntity is ITest)
                        {
                            PersistJobSummaryData();
                        }
                        else if (jobEntity is IUserComment)
                        {
                            PersistJobSummaryUserCommentData(jobEntity.State.Equals((byte)SyncObjectState.Synced));
                        }
                        else if (jobEntity is IAttachmentFile)
                        {
                            PersistJobSummaryAttachmentData(jobEntity.State.Equals((byte)SyncObjectState.Synced));
                        }
                        else if (jobEntity is IJob)
                        {
                            PersistJobCategoryData(jobEntity.State.Equals((byte)SyncObjectState.Synced));
                        }
                        else
                        {
                            // Entities of any other type also reach this branch and only refresh
                            // the row's timestamp and sync flag.
                            if (jobEntity is IGeneralProperty)
                            {
                                ISynchroObject dummyDomain;
                                m_generalPropertiesPersistencyHandler.UpdateJobEntity(jobEntity, m_job.ObjectUniqueIdentifier, false, out dummyDomain);
                            }
                            else if (jobEntity is IAssignee)
                            {
                                UpdateGeneralPropertyInSummary(jobEntity);
                            }
                            UpdateJobSummary(m_job.ObjectUniqueIdentifier, jobEntity.State.Equals((byte)SyncObjectState.Synced));
                        }

                        transaction.Commit();
                    }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
                #endregion
            }
            // set isSynced to true.
            UpdateJobSummarySyncStatus(m_job);
            // For server jobs, the call above replaces the IsSynced value just written with the
            // job's own flag, using its own lock and transaction.
            return true;
        }

        /// <summary>
        /// Handles a batch by looking only at the first element's type, so a mixed batch is treated
        /// as that type. An empty batch returns false without touching the database.
        /// </summary>
        public bool UpdateJobEntity<T>(IEnumerable<T> jobEntities) where T : ISynchroObject
        {
            if (jobEntities.Any())
            {
                lock (m_lockObj)
                {
                    #region Update job summary
                    try
                    {
                        m_sqliteConnectionAdapter.Open();
                        using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
                        {
                            if (jobEntities.ElementAt(0) is ITest)
                            {
                                PersistJobSummaryData();
                            }
                            else if (jobEntities.ElementAt(0) is IUserComment)
                            {
                                // Since we're not sure whether these are new comments added or updated comments, so check if few comments are available in batch.
                                var comments = jobEntities.FirstOrDefault();
                                if (comments != null)
                                {
                                    // Only the first comment's state decides IsSynced, while
                                    // comment availability is recomputed from the job's comments.
                                    PersistJobSummaryUserCommentData(comments.State.Equals((byte)SyncObjectState.Synced));
                                }
                            }
                            else if (jobEntities.ElementAt(0) is IAttachmentFile)
                            {
                                // Since we're not sure whether these are new attachment added or updated comments, so check if few attachment is available in batch.
                                var attachments = jobEntities.FirstOrDefault();
                                if (attachments != null)
                                {
                                    PersistJobSummaryAttachmentData(attachments.State.Equals((byte)SyncObjectState.Synced));
                                }
                            }
                            else if (jobEntities.ElementAt(0) is IGeneralProperty)
                            {
                                foreach (T jobEntity in jobEntities)
                                {
                                    ISynchroObject dummyDomain;
                                    m_generalPropertiesPersistencyHandler.UpdateJobEntity(jobEntity, m_job.ObjectUniqueIdentifier, false, out dummyDomain);
                                }
                                // IsSynced is written as true unless some entity is Dirty, so
                                // states other than Dirty count as synced. For example, states
                                // Synced, Synced, Dirty give false.
                                UpdateJobSummary(m_job.ObjectUniqueIdentifier, !jobEntities.Any(jobEntity => jobEntity.State.Equals((byte)SyncObjectState.Dirty)));
                            }
                            else if (jobEntities.ElementAt(0) is IAssignee)
                            {
                                // Assignee batches update only the property store; for non-server
                                // jobs the row's LastUpdated and IsSynced are left unchanged.
                                foreach (T jobEntity in jobEntities)
                                {
                                    UpdateGeneralPropertyInSummary(jobEntity);
                                }
                            }
                            else if (jobEntities.ElementAt(0) is IJob)
                            {
                                var job = jobEntities.FirstOrDefault();
                                // Only the first job's state is used, and the category written is
                                // always the bound job's.
                                PersistJobCategoryData(job.State.Equals((byte)SyncObjectState.Synced));
                            }
                            transaction.Commit();
                        }
                    }
                    finally
                    {
                        m_sqliteConnectionAdapter.Close();
                    }
                    #endregion
                }
                // set isSynced to true.
                UpdateJobSummarySyncStatus(m_job);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update JobSummary table.
        /// </summary>
        /// <param name="jobId">Job Id</param>
        /// <param name="isSynced">Is Synced</param>
        private void UpdateJobSummary(Guid jobId, Boolean isSynced)
        {
            // Stamps the row with the current UTC time in ticks (100-nanosecond units since
            // 0001-01-01), which is the value GetUpdatedJobSummaries compares against. If no row
            // matches, nothing is updated and no error is raised.
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "update JobSummary set LastUpdated = @lastUpdated,IsSynced=@IsSynced where JobId = @jobId";
                command.Parameters.AddWithValue("@jobId", jobId);
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@lastUpdated", DateTime.UtcNow.Ticks);
                int result = command.ExecuteNonQuery();
            }
        }

        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            // Mirrors UpdateJobEntity for removals. Comments and attachments recompute their
            // availability flag from what the bound job still holds, general properties are
            // removed from the property store, and any other type, jobs included, changes nothing
            // inside the transaction. keepWithFlag is passed only to the property store.
            lock (m_lockObj)
            {
                #region Delete job summary
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        // Non recursive version
                        if (jobEntity is ITest)
                        {
                            PersistJobSummaryData();
                        }
                        else if (jobEntity is IUserComment)
                        {
                            DeleteUserCommentSummary(jobEntity.State.Equals((byte)SyncObjectState.Synced));
                        }
                        else if (jobEntity is IAttachmentFile)
                        {
                            DeleteAttachmentSummary(jobEntity.State.Equals((byte)SyncObjectState.Synced));
                        }
                        else if (jobEntity is IGeneralProperty)
                        {
                            m_generalPropertiesPersistencyHandler.DeleteJobEntity(jobEntity, keepWithFlag);
                            UpdateJobSummary(m_job.ObjectUniqueIdentifier, jobEntity.State.Equals((byte)SyncObjectState.Synced));
                        }

                        transaction.Commit();
                    }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
                #endregion
                // set isSynced to true.
                UpdateJobSummarySyncStatus(m_job);
                return true;
            }
        }

        public void DeleteJobEntity<T>(IEnumerable<T> jobEntities, bool keepWithFlag) where T : ISynchroObject
        {
            // Each entity gets its own lock, transaction and sync-status write, so a failure part
            // way through leaves the earlier deletions committed.
            foreach (T jobEntity in jobEntities)
            {
                DeleteJobEntity(jobEntity, keepWithFlag);
            }
        }

        /// <summary>
        /// Delete UserComment update in job summary
        /// </summary>
        /// <param name="isSync">Is Sync</param>
        private void DeleteUserCommentSummary(Boolean isSync)
        {
            // Deletion shares the update path because availability is recomputed from the job's
            // current comments rather than from the removed one.
            PersistJobSummaryUserCommentData(isSync);
        }

        private void PersistJobSummaryUserCommentData(Boolean isSynced)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                bool isCommentsAvailable = false;
                // Only the first comment is inspected; it counts when its Comment text is
                // non-empty or it has a predefined comment. A job with no comments writes false.
                if (m_job != null && m_job.Comments.Any())
                {
                    var comment = m_job.Comments.FirstOrDefault();
                    isCommentsAvailable = (!comment.Comment.Equals(string.Empty)) || (!String.IsNullOrEmpty(comment.PredefinedComment));
                }

                command.CommandText =
                    "update JobSummary set IsCommentsAvailable=@IsCommentsAvailable, LastUpdated = @lastUpdated, IsSynced=@IsSynced where JobId = @jobId";
                command.Parameters.AddWithValue("@IsCommentsAvailable", isCommentsAvailable);
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@lastUpdated", DateTime.UtcNow.Ticks);
                command.Parameters.AddWithValue("@jobId", m_job.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Method to delete job summary.
        /// </summary>
        /// <param name="jobId">Job Id.<see cref="Guid"/></param>
        /// <param name="keepWithFlag">If true - Only flag is updated.</param>
        /// <returns></returns>
        public Boolean DeleteJobSummary(Guid jobId, Boolean keepWithFlag)
        {
            // A hard delete removes the row and the job's general properties together. With
            // keepWithFlag the row is instead marked isDeleted and unsynced, and its properties
            // stay. Neither branch changes LastUpdated, so the change list does not report the
            // change as Updated.
            lock (m_lockObj)
            {
                try
                {
                    // Delete Job summary
                    m_sqliteConnectionAdapter.Open();
                    using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                        {
                            if (!keepWithFlag)
                            {
                                command.CommandText = "delete from JobSummary where JobId = @jobId";
                            }
                            else
                            {
                                command.CommandText =
                                    "update JobSummary set isDeleted = @isDeleted,IsSynced=@isSynced where JobId = @jobId";
                                command.Parameters.AddWithValue("@isDeleted", true);
                                command.Parameters.AddWithValue("@isSynced", false);
                            }
                            command.Parameters.AddWithValue("@jobId", jobId);
                            command.ExecuteNonQuery();
                        }

                        // Delete General properties
                        if (!keepWithFlag)
                        {
                            m_generalPropertiesPersistencyHandler.DeleteJobEntity(jobId);
                        }
                        transaction.Commit();
                    }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
                return true;
            }
        }

        public void BindJob(IJob job)
        {
            // Every later save, update and delete call acts on this job; a new call replaces the
            // earlier binding, and nothing clears it.
            m_job = job;
        }

        public void Dispose()
        {
            // The adapter is disposed only while its connection reports active; otherwise nothing
            // is released here.
            if (m_sqliteConnectionAdapter.IsSQLiteConnectionActive())
            {
                m_sqliteConnectionAdapter.Dispose();
            }
        }
        #endregion

        #region Private method

        private List<IJobSummary> ReadJobSummarySkipGeneralPropertiesReadAll(string sqlQuery)
        {
            // Uses the same row mapping as ReadJobSummary(string) but reads general properties
            // once per row. Read failures return an empty list, but exceptions from Open or the
            // column probes are not caught here.
            lock (m_lockObj)
            {
                List<IJobSummary> jobSummaryList = new List<IJobSummary>();
                m_sqliteConnectionAdapter.Open();
                if (!m_readColumnDetails)
                    HasJobSummaryColumns();

                if (!m_summaryIsAttachmentColumnExists)
                {
                    CheckForAttachmentColumnExist();
                }
                using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand(sqlQuery))
                {
                    try
                    {
                        using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                IJobSummaryInternal jobSummary = (IJobSummaryInternal) m_persistencyJobEntityFactory.CreateJobSummary();
                                Guid summaryJobId = (Guid) reader["JobId"];
                                jobSummary.JobId = summaryJobId;
                                jobSummary.CreatorApp = (object) reader["CreatorApp"] == DBNull.Value ? string.Empty : (string) reader["CreatorApp"];
                                jobSummary.PassTests = (int) reader["Pass"];
                                jobSummary.FailTests = (int) reader["Fail"];
                                jobSummary.UnknownTests = (int) reader["Unknown"];
                                jobSummary.UndoneTests = (int) reader["Undone"];
                                jobSummary.IsCommentsAvailable = (bool) reader["IsCommentsAvailable"];
                                
                                // This is one extra property query per row, in contrast to the
                                // single ReadAll used by the full read.
                                jobSummary.GeneralProperties = m_generalPropertiesPersistencyHandler.Read(summaryJobId);

                                jobSummary.LastUpdated = reader["LastUpdated"] is DBNull ? 0 : (long) reader["LastUpdated"];
                                if (m_summaryIsDeletedColumnExists)
                                {
                                    jobSummary.IsDeleted = !(reader["isDeleted"] is DBNull) && (bool) reader["isDeleted"];
                                }

                                jobSummary.IsSynced = (bool) reader["IsSynced"];
                                if (m_summaryjobTypeColumnExists)
                                {
                                    jobSummary.JobType = (JobType) Enum.Parse(typeof (JobType), reader["JobType"].ToString(), true);
                                }
                                jobSummary.JobCategory = (JobCategory) Enum.Parse(typeof(JobCategory), reader["JobCategory"].ToString(), true);
                                jobSummary.IsAttachmentAvailable = !(reader["IsAttachmentAvailable"] is DBNull) && (bool)reader["IsAttachmentAvailable"];
                                jobSummaryList.Add(jobSummary);
                            }
                            reader.Close();
                        }
                    }
                    catch (Exception)
                    {
                        return new List<IJobSummary>();
                    }
                    finally
                    {
                        m_sqliteConnectionAdapter.Close();
                    }
                }
                return jobSummaryList;
            }
        }

        private List<IJobSummary> ReadJobSummary(string sqlQuery)
        {
            // Loads all general properties in one query and matches them to rows by DependentGuid
            // in memory; for 100 rows that is one property query instead of 100.
            lock (m_lockObj)
            {
                List<IJobSummary> jobSummaryList = new List<IJobSummary>();
                m_sqliteConnectionAdapter.Open();
                if (!m_readColumnDetails)
                    HasJobSummaryColumns();
                if (!m_summaryIsAttachmentColumnExists)
                {
                    CheckForAttachmentColumnExist();
                }

                var readAllGeneralProperty = m_generalPropertiesPersistencyHandler.ReadAll();
                using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand(sqlQuery))
                {
                    try
                    {
                        using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                IJobSummaryInternal jobSummary = (IJobSummaryInternal) m_persistencyJobEntityFactory.CreateJobSummary();
                                Guid summaryJobId = (Guid) reader["JobId"];
                                jobSummary.JobId = summaryJobId;
                                jobSummary.CreatorApp = (object) reader["CreatorApp"] == DBNull.Value ? string.Empty : (string) reader["CreatorApp"];
                                jobSummary.PassTests = (int) reader["Pass"];
                                jobSummary.FailTests = (int) reader["Fail"];
                                jobSummary.UnknownTests = (int) reader["Unknown"];
                                jobSummary.UndoneTests = (int) reader["Undone"];
                                jobSummary.IsCommentsAvailable = (bool) reader["IsCommentsAvailable"];
                                // FindAll scans the whole property list for each row, so the cost
                                // grows with rows times properties.
                                jobSummary.GeneralProperties = readAllGeneralProperty.FindAll(g => g.DependentGuid.Equals(summaryJobId))
                                    .Select(g => g.Entity).ToList();
                                jobSummary.LastUpdated = reader["LastUpdated"] is DBNull ? 0 : (long) reader["LastUpdated"];
                                if (m_summaryIsDeletedColumnExists)
                                {
                                    jobSummary.IsDeleted = !(reader["isDeleted"] is DBNull) && (bool) reader["isDeleted"];
                                }

                                jobSummary.IsSynced = (bool) reader["IsSynced"];
                                if (m_summaryjobTypeColumnExists)
                                {
                                    jobSummary.JobType = (JobType) Enum.Parse(typeof (JobType), reader["JobType"].ToString(), true);
                                }
                                jobSummary.JobCategory = (JobCategory) Enum.Parse(typeof(JobCategory), reader["JobCategory"].ToString(), true);
                                jobSummary.IsAttachmentAvailable = !(reader["IsAttachmentAvailable"] is DBNull) && (bool)reader["IsAttachmentAvailable"];
                                jobSummaryList.Add(jobSummary);
                            }
                            reader.Close();
                        }
                    }
                    catch (Exception)
                    {
                        return new List<IJobSummary>();
                    }
                    finally
                    {
                        m_sqliteConnectionAdapter.Close();
                    }
                }
                return jobSummaryList;
            }
        }

        /// <summary>
        /// Writes the full summary with INSERT OR REPLACE, so a new job gets a row and an existing
        /// row is replaced whole. Unlisted columns such as isDeleted become NULL because the create
        /// statement declares no default, and the readers then map that NULL to false.
        /// </summary>
        private void PersistJobSummaryData()
        {
            if (JobSummary == null)
            {
                return;
            }
            if (!m_readColumnDetails)
                HasJobSummaryColumns();
            var jobSummary = JobSummary;
            // The column list leaves out JobType on tables that lack it, and the VALUES list and
            // parameters follow the same flag so all three stay aligned.
            string insertSql = !m_summaryjobTypeColumnExists ? "INSERT OR REPLACE INTO JobSummary(JobId,CreatorApp,Pass,Fail,Unknown,Undone,IsCommentsAvailable,IsSynced,JobCategory,LastUpdated,IsAttachmentAvailable)"
                : "INSERT OR REPLACE INTO JobSummary(JobId,CreatorApp,Pass,Fail,Unknown,Undone,IsCommentsAvailable,IsSynced,JobCategory,JobType,LastUpdated,IsAttachmentAvailable)";
            insertSql += !m_summaryjobTypeColumnExists ? "VALUES(@jobId,@creatorApp,@pass,@fail,@Unknown,@Undone,@isCommentsAvailable,@isSynced,@jobCategory,@lastUpdated,@IsAttachmentAvailable)"
                : "VALUES(@jobId,@creatorApp,@pass,@fail,@Unknown,@Undone,@isCommentsAvailable,@isSynced,@jobCategory,@jobType,@lastUpdated,@IsAttachmentAvailable)";
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand(insertSql))
            {
                command.Parameters.AddWithValue("@jobId", jobSummary.JobId);
                command.Parameters.AddWithValue("@creatorApp", jobSummary.CreatorApp);
                command.Parameters.AddWithValue("@pass", jobSummary.PassTests);
                command.Parameters.AddWithValue("@fail", jobSummary.FailTests);
                command.Parameters.AddWithValue("@unknown", jobSummary.UnknownTests);
                command.Parameters.AddWithValue("@undone", jobSummary.UndoneTests);
                command.Parameters.AddWithValue("@isCommentsAvailable", jobSummary.IsCommentsAvailable);
                command.Parameters.AddWithValue("@isSynced", jobSummary.IsSynced);
                command.Parameters.AddWithValue("@jobCategory", jobSummary.JobCategory);
                if (m_summaryjobTypeColumnExists)
                {
                    command.Parameters.AddWithValue("@jobType", jobSummary.JobType);
                }
                // LastUpdated is always the current time rather than the summary's stored value,
                // so every save makes the row count as updated.
                command.Parameters.AddWithValue("@lastUpdated", DateTime.UtcNow.Ticks);
                command.Parameters.AddWithValue("@IsAttachmentAvailable", jobSummary.IsAttachmentAvailable);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The per-user folder is options.Path, then UserId, then the tenant's AccountName; with no
        /// user it is options.Path plus Local. The added and deleted scans read the Guid-named
        /// subfolders of this folder.
        /// </summary>
        private string GetDatabaseFolder()
        {
            if (m_currentLoggedInUser == null)
            {
                return Path.Combine(m_localPersistencyOptions.Path, "Local");
            }
            return Path.Combine(m_localPersistencyOptions.Path, Path.Combine(m_currentLoggedInUser.UserId, m_currentLoggedInUser.Tenant.AccountName));
        }

        private String GetDatabasePath()
        {
            string directory = GetDatabaseFolder();
            string databasePath = Path.Combine(directory, "JobSummary.db");
            // Creates the folder when it is missing so the database file can be opened there; an
            // IOException is only written to the console, and the path is still returned.
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }
            catch (IOException io)
            {
                Console.WriteLine(io.Message);
            }
            return databasePath;
        }

        private Boolean ChkDatabaseExist()
        {
            // Checks that the file exists, not what it contains.
            return File.Exists(GetDatabasePath());
        }

        /// <summary>
        /// Check if all the tables related to Job summary are created.
        /// </summary>
        /// <returns></returns>
        private bool CheckAllTableOfJobSummaryCreated()
        {
            // Check is database is created.
            if (!ChkDatabaseExist())
            {
                return false;
            }
            bool isTableExists;
            // The GeneralProperty table serves as the marker because CreateJobSummaryDatabase
            // creates it after JobSummary, so its presence implies the JobSummary statement ran.
            lock (m_lockObj)
            {
                // Check if one of the tables in the database is available
                try
                {
                    m_sqliteConnectionAdapter.Open();

                    using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                    {
                        command.CommandText =
                            "SELECT name FROM sqlite_master WHERE type = 'table' AND name = 'GeneralProperty'";
                        // ExecuteScalar yields null when the query returns no row, which means the
                        // table is absent.
                        isTableExists = command.ExecuteScalar() != null;
                    }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
            return isTableExists;
        }

        /// <summary>
        /// Sets IsSynced and LastUpdated on the bound job's row. Because LastUpdated moves forward
        /// on every call, callers of the change list see the row as Updated even when only the flag
        /// changed.
        /// </summary>
        private bool UpdateJobSummarySyncStatus(bool isSynced)
        {
            lock (m_lockObj)
            {
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        // Open the job summary as well. - Optimization. - One open and close
                        using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                        {
                            command.CommandText =
                                "update JobSummary set LastUpdated = @lastUpdated,IsSynced=@IsSynced where JobId = @jobId";
                            command.Parameters.AddWithValue("@IsSynced", isSynced);
                            command.Parameters.AddWithValue("@lastUpdated", DateTime.UtcNow.Ticks);
                            command.Parameters.AddWithValue("@jobId", m_job.ObjectUniqueIdentifier);
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Changes only JobType and leaves LastUpdated as it was, so a type change alone is not
        /// reported by the change list.
        /// </summary>
        private bool UpdateJobSummaryJobType(JobType jobType)
        {
            lock (m_lockObj)
            {
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        // Open the job summary as well. - Optimization. - One open and close
                        using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                        {
                            command.CommandText =
                                "update JobSummary set JobType=@jobType where JobId = @jobId";
                            command.Parameters.AddWithValue("@jobType", jobType);
                            command.Parameters.AddWithValue("@jobId", m_job.ObjectUniqueIdentifier);
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the table's column list twice, once for each column looked for, and each pass
        /// stops at its match; a column that is not found leaves its flag false.
        /// </summary>
        private void HasJobSummaryColumns()
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(JobSummary)";

                // Find the column which contains the name
                using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                {
                    int nameIndex = reader.GetOrdinal("Name");

                    while (reader.Read())
                    {
                        if (reader.GetString(nameIndex).Equals("isDeleted"))
                        {
                            m_summaryIsDeletedColumnExists = true;
                            break;
                        }
                    }
                    reader.Close();
                }

                command.CommandText = "PRAGMA table_info(JobSummary)";

                // Find the column which contains the name
                using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                {
                    int nameIndex = reader.GetOrdinal("Name");

                    while (reader.Read())
                    {
                        if (reader.GetString(nameIndex).Equals("JobType"))
                        {
                            m_summaryjobTypeColumnExists = true;
                            break;
                        }
                    }
                    reader.Close();
                }
                // Set even when neither column exists, so this instance does not probe such tables
                // again.
                m_readColumnDetails = true;
            }
        }

        /// <summary>
        /// Get a clone object of general property. It is copied so that the object can be updated in summary
        /// </summary>
        /// <param name="generalProperty"></param>
        /// <returns></returns>
        IGeneralProperty GetCopyOfGeneralProperty(IGeneralProperty generalProperty)
        {
            // Uses ICopy when the property supports it and gives the copy the original's
            // ObjectUniqueIdentifier, so the copy addresses the same stored property. Otherwise
            // the original instance is returned, and later edits change the job's own property.
            ICopy<IGeneralProperty> clone = generalProperty as ICopy<IGeneralProperty>;

            if (clone != null)
            {
                var clonedGeneralProperty = clone.Copy();
                ((ISynchroObjectInternal)clonedGeneralProperty).ObjectUniqueIdentifier = generalProperty.ObjectUniqueIdentifier;
                return clonedGeneralProperty;
            }
            return generalProperty;
        }

        /// <summary>
        /// Applies only to assignees whose first and last names are both empty. The job's general
        /// property whose id equals the assignee's Operator gets the assignee's UserId as its value
        /// and is written to the property store; an assignee with a name, or with no matching
        /// property, changes nothing.
        /// </summary>
        private void UpdateGeneralPropertyInSummary(ISynchroObject jobEntity)
        {
            IAssignee assigneeEntity = jobEntity as IAssignee;
            if (assigneeEntity != null && string.IsNullOrEmpty(assigneeEntity.FirstName) && string.IsNullOrEmpty(assigneeEntity.LastName))
            {
                var generalProperty = m_job.GeneralProperties.FirstOrDefault(x => (x.ObjectUniqueIdentifier == assigneeEntity.Operator));

                if (generalProperty != null)
                {
                    IGeneralProperty copyOfGeneralProperty = GetCopyOfGeneralProperty(generalProperty);
                    ((IGeneralPropertyInternal)copyOfGeneralProperty).Value = assigneeEntity.UserId;

                    ISynchroObject dummyDomain;
                    m_generalPropertiesPersistencyHandler.UpdateJobEntity(copyOfGeneralProperty, m_job.ObjectUniqueIdentifier, false, out dummyDomain);
                }
            }
        }

        /// <summary>
        /// Probes for IsAttachmentAvailable and adds it with ALTER TABLE when it is absent;
        /// existing rows then hold NULL there, which the readers map to false.
        /// </summary>
        private void  CheckForAttachmentColumnExist()
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(JobSummary)";

                // Find the column which contains the name
                using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                {
                    int nameIndex = reader.GetOrdinal("Name");

                    while (reader.Read())
                    {
                        if (reader.GetString(nameIndex).Equals("IsAttachmentAvailable"))
                        {
                            m_summaryIsAttachmentColumnExists = true;
                            break;
                        }
                    }
                    reader.Close();
                }
            }
            if (!m_summaryIsAttachmentColumnExists)
            {
                AddAttachmentColumnInJobSummaryTable();
            }
        }

        private void AddAttachmentColumnInJobSummaryTable()
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "ALTER TABLE JobSummary ADD IsAttachmentAvailable bool";
                command.ExecuteNonQuery();
            }          
        }

        /// <summary>
        /// Delete attachment update in job summary
        /// </summary>
        /// <param name="isSync">Is Sync</param>
        private void DeleteAttachmentSummary(Boolean isSync)
        {
            // As with comments, deletion recomputes attachment availability from the job's
            // remaining attachments.
            PersistJobSummaryAttachmentData(isSync);
        }

        private void PersistJobSummaryAttachmentData(Boolean isSynced)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                bool isAttachmentsAvailable = false;
                // Only the first attachment decides: a non-empty FileName means attachments exist,
                // and a job with no attachments writes false.
                if (m_job != null && m_job.Attachments.Any())
                {
                    var attachment = m_job.Attachments.FirstOrDefault();
                    isAttachmentsAvailable = !(attachment.FileName.Equals(string.Empty));
                }

                command.CommandText = "update JobSummary set IsAttachmentAvailable=@IsAttachmentAvailable, LastUpdated = @lastUpdated, IsSynced=@IsSynced where JobId = @jobId";
                command.Parameters.AddWithValue("@IsAttachmentAvailable", isAttachmentsAvailable);
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@lastUpdated", DateTime.UtcNow.Ticks);
                command.Parameters.AddWithValue("@jobId", m_job.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes only the bound job's category, a fresh timestamp and the sync flag; without a
        /// bound job nothing is written.
        /// </summary>
        private void PersistJobCategoryData(Boolean isSynced)
        {
            if (m_job == null)
            {
                return;
            }
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "update JobSummary set JobCategory = @jobCategory, LastUpdated = @lastUpdated, IsSynced=@IsSynced where JobId = @jobId";
                command.Parameters.AddWithValue("@jobCategory", m_job.JobCategory);
                command.Parameters.AddWithValue("@lastUpdated", DateTime.UtcNow.Ticks);
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@jobId", m_job.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
