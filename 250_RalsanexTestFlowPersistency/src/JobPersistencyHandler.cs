/*
 * Stores one job and the entities that belong to it in a SQLite file named Job.db, kept in a
 * folder named after the job id inside a per-user folder (or a "Local" folder) under the
 * configured path. The constructors work out that path and create one shared connection adapter.
 * The IJob constructor also builds a table of entity handlers keyed by type name, then creates the
 * Job and Author tables plus each handler's tables. Most save, update and delete methods open the
 * shared adapter under a static lock, do their work inside a transaction, pass entity work to the
 * matching handler and close the adapter in a finally block. ReadJob fills a new job right away
 * for most collections. For test identifiers, tests and test history it only registers delegates,
 * and each of these opens its own connection later. The column checks in HasColumns decide which
 * SQL variants are used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Implements IJobPersistencyHandler over the database of one job. Disposing it closes and
    /// disposes the shared connection adapter, but not the connections that ReadJob's delegates
    /// create for themselves.
    /// </summary>
    internal class JobPersistencyHandler : IJobPersistencyHandler, IDisposable
    {
        /// <summary>
        /// These locks are static, so they serialize work across every instance of this class in
        /// the process, not just within one handler. ReadJob takes m_lockObjRead and then
        /// m_lockObjWrite, in that order, and ReadAuthor takes m_lockObjRead again while it is
        /// already held.
        /// </summary>
        private static object m_lockObjRead = new object();
        /// <summary>
        /// Taken by every method that opens the shared adapter to write. The private
        /// UpdateJobEntity(IJob) takes it a second time while its callers already hold it, which a
        /// C# lock allows because monitors are reentrant.
        /// </summary>
        private static object m_lockObjWrite = new object();
        /// <summary>
        /// Each delay-loading delegate registered by ReadJob takes its own lock and not the write
        /// lock. Loads of tests, test history and test identifiers can therefore overlap with each
        /// other, but two loads of the same kind cannot.
        /// </summary>
        private static object m_lockObjReadDelayLoadingTests = new object();
        private static object m_lockObjReadDelayLoadingTestHistory = new object();
        private static object m_lockObjReadDelayLoadingTestIdentifiers = new object();


        #region Member Variables

        /// <summary>
        /// The job being persisted. It is null when the handler is built from an id alone, until
        /// ReadJob or UpdateJobEntity(IJob) sets it. SaveJob and SaveBasicJob take every column
        /// value from it, and JobSyncedToServerInternal writes nothing while it is null.
        /// </summary>
        private IJob m_job;
        /// <summary>
        /// Entity handlers keyed by entity type name, filled by
        /// InitializeInternalPersistencyHandlers. The generic update, delete and sync methods look
        /// a handler up with the entity's runtime GetType().Name, so an entity whose runtime class
        /// name is not one of these keys is skipped and no error is raised.
        /// </summary>
        private readonly Dictionary<string, IPersistencyHandler> m_persistencyHandlers = new Dictionary<string, IPersistencyHandler>();
        private readonly ILocalPersistencyOptions m_localPersistencyOptions;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        private readonly ISQLiteFactory m_sqliteFactory;
        /// <summary>
        /// Created once by CreateConnectionHandler and reused for the whole lifetime of this
        /// object. It is opened and closed around each operation rather than left open between
        /// calls.
        /// </summary>
        private ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        /// <summary>
        /// Names the job's folder, so the database path is the database folder, then this id, then
        /// Job.db.
        /// </summary>
        private Guid m_jobId;
        private readonly IUser m_currentLoggedInUser;
        /// <summary>
        /// Column-presence flags set by HasColumns. Until it runs they stay false, so the SQL
        /// variants that leave out the Json and source-job columns are chosen.
        /// </summary>
        private bool m_jobJsonColumnExists = false;
        private bool m_authorJsonColumnExists = false;
        private bool m_jobSourceJobGuidColumnExists = false;
        private bool m_readColumnDetails = false;
        #endregion

        #region Construction

        /// <summary>
        /// Only works out the database path and creates the adapter. No tables are created and no
        /// handlers are registered, so the generic update and delete methods find no handler until
        /// ReadJob fills the handler table.
        /// </summary>
        public JobPersistencyHandler(Guid jobId, ILocalPersistencyOptions localPersistencyOptions, IPersistencyJobEntityFactory persistencyJobEntityFactory, ISQLiteFactory sqliteFactory, IUser currentLoggedInUser)
        {
            m_jobId = jobId;
            m_currentLoggedInUser = currentLoggedInUser;
            m_localPersistencyOptions = localPersistencyOptions;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_sqliteFactory = sqliteFactory;
            m_readColumnDetails = false;
            // Must run after m_jobId and m_currentLoggedInUser are assigned, because
            // GetDatabasePath builds the path from both of them.
            CreateConnectionHandler("Job.db");
        }

        /// <summary>
        /// Used for a job being created. The chained id constructor first works out the path and
        /// creates the adapter, then this body registers handlers bound to the job and builds a
        /// fresh database for it.
        /// </summary>
        public JobPersistencyHandler(IJob job, ILocalPersistencyOptions localPersistencyOptions, IPersistencyJobEntityFactory persistencyJobEntityFactory, ISQLiteFactory sqliteFactory, IUser currentLoggedInUser) :
            this(job.ObjectUniqueIdentifier, localPersistencyOptions, persistencyJobEntityFactory, sqliteFactory, currentLoggedInUser)
        {
            m_job = job;
            m_readColumnDetails = false;

            if (m_job != null)
            {
                var jobByJob = (IJobInternal)m_job;
                var isIntransitState = (jobByJob.JobType == JobType.InTransit);
                // Handlers must exist before CreateJobDatabase runs, because that method asks each
                // registered handler to add its own table.
                InitializeInternalPersistencyHandlers(m_job);
                CreateJobDatabase(isIntransitState, "Job.db");       
            }
        }
        #endregion

        /// <summary>
        /// Creates the job folder if it is missing. If the folder already exists, it deletes any
        /// existing Job.db in it first, so the CREATE TABLE statements below run against a file
        /// that has none of these tables. The Job and Author tables and every handler's tables are
        /// created in one transaction, so an exception before Commit leaves none of them committed.
        /// </summary>
        private void CreateJobDatabase(bool isIntransitState, string databaseName)
        {
            var directoryPath = Path.GetDirectoryName(GetDatabasePath(databaseName));

            if (!Directory.Exists(directoryPath) && !string.IsNullOrEmpty(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            else if (directoryPath != null)
            {
                var existingJobPath = Path.Combine(directoryPath, databaseName);

                // If the job is selected in intransition state, then the preview of the job may open
                // this condition will be true, we need to dispose job database, and recreate the job
                // with other dependent entities
                if (File.Exists(existingJobPath))
                {
                    File.Delete(existingJobPath);
                }
            }

            // Takes the same write lock as the save methods, so no other instance can open or
            // write through an adapter while the schema is being built.
            lock (m_lockObjWrite)
            {
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                        {
                            // Creates the two tables this class queries directly. The Job columns
                            // match the INSERT in SaveJob and SaveBasicJob, and the Author columns
                            // match InsertOrUpdateAuthor, so a column change has to be made in all
                            // of these places.
                            cmd.CommandText = "CREATE TABLE Job(ObjectUniqueIdentifier guid, CreatorApp TEXT,Description TEXT,AuthorId guid,CreationDate TEXT,Version text,JobStatus byte,JobType byte,JobCategory byte, SourceJobObjectUniqueIdentifier guid, SourceJobName TEXT,TimeStamp TEXT,State byte, Json TEXT, TestExecutionOrder byte); CREATE TABLE Author(ObjectUniqueIdentifier guid,UserId TEXT,Account TEXT,FirstName TEXT,LastName TEXT,TimeStamp TEXT,State byte,Json TEXT);";
                            cmd.Transaction = transaction;
                            cmd.ExecuteNonQuery();

                            // Every registered handler runs AddTable inside the same transaction,
                            // in the dictionary's enumeration order.
                            foreach (var persistencyHandler in m_persistencyHandlers.Values)
                            {
                                persistencyHandler.AddTable();
                            }
                        }
                        transaction.Commit();
                    }
                }
                finally
                {
                    // Closing in finally returns the adapter to its closed state even when a
                    // CREATE statement throws. The other operations depend on that, because each
                    // of them calls Open first.
                    m_sqliteConnectionAdapter.Close();
                }
            }
        }

        #region Save Methods Implementation

        /// <summary>
        /// Moves the file the adapter points at to the Job.db path this handler works out, but only
        /// when nothing exists at that path yet. It returns true only if the move took place, and
        /// it never opens the adapter.
        /// </summary>
        public bool RenameDatabase()
        {
            lock (m_lockObjWrite)
            {
                var isJobRenamed = false;

                string inTransit = GetDatabasePath("Job.db");
                // Path.Combine does not return null, so the test that decides the outcome is
                // File.Exists. An existing target file makes the call do nothing and return false.
                if (inTransit != null && !File.Exists(inTransit))
                {
                    File.Move(m_sqliteConnectionAdapter.GetDatabasePath(), inTransit);
                    isJobRenamed = true;
                }
                return isJobRenamed;
            }
        }

        /// <summary>
        /// Writes only the State and JobType of the current job back to its Job row, under the
        /// write lock, and always returns true. When m_job is null the connection is opened and
        /// closed without any write.
        /// </summary>
        public bool JobSyncedToServer()
        {
            lock (m_lockObjWrite)
            {
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    JobSyncedToServerInternal();                                      
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Passes a sync notification for a batch to the handler registered under the first
        /// element's runtime type name, inside one transaction. Only the first element's type is
        /// checked. An empty batch returns before any lock or connection work, and a type with no
        /// handler opens and closes the connection without writing anything.
        /// </summary>
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntity) where T : ISynchroObject
        {
            if (!changeEntity.Any()) return;

            lock (m_lockObjWrite)
            {
                try
                {
                    m_sqliteConnectionAdapter.Open();                   
                    var entityType = changeEntity.ElementAt(0).GetType();
                    if (m_persistencyHandlers.ContainsKey(entityType.Name))
                    {
                        var handler = m_persistencyHandlers[entityType.Name];
                        using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                        {

                            handler.EntitySyncedToServer(changeEntity);
                            transaction.Commit();
                        }
                    }            
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
        }

        /// <summary>
        /// Expects the adapter to be open already, because the caller owns the lock and the
        /// Open/Close pair. The single UPDATE runs without a transaction and matches the row by the
        /// job's ObjectUniqueIdentifier.
        /// </summary>
        private bool JobSyncedToServerInternal()
        {
            if (m_job != null)
            {
                using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    cmd.CommandText = @"UPDATE Job SET State=@state, JobType =@jobType where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    cmd.Parameters.AddWithValue("@state", m_job.State);
                    cmd.Parameters.AddWithValue("@jobType", m_job.JobType);
                    cmd.Parameters.AddWithValue("@objectUniqueIdentifier", m_job.ObjectUniqueIdentifier);
                    cmd.ExecuteNonQuery();
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts the Job row, then the author, then every non-null entity collection of m_job,
        /// all within one transaction. After the commit it marks the job valid by the
        /// general-property rule. It returns true, and a failure comes out as an exception after
        /// the finally block has closed the connection.
        /// </summary>
        public bool SaveJob()
        {
            lock (m_lockObjWrite)
            {
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        const string QueryForInsertion = "INSERT INTO Job (ObjectUniqueIdentifier, CreatorApp,Description,AuthorId,CreationDate,Version,JobStatus,JobType,JobCategory,SourceJobObjectUniqueIdentifier,SourceJobName,TimeStamp,State,Json,TestExecutionOrder) VALUES";
                        // Placeholder names do not always match column names: @displayName carries
                        // CreatorApp and @author carries AuthorId.
                        const string QueryValues = "(@objectUniqueIdentifier, @displayName, @description,@author,@creationDate,@version,@jobStatus,@jobType,@jobCategory,@sourceJobId,@sourceJobName,@timeStamp,@state,@json,@testExecutionOrder)";
                        var query = QueryForInsertion + QueryValues;
                        using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand(query))
                        {
                            cmd.Parameters.AddWithValue("@objectUniqueIdentifier", m_job.ObjectUniqueIdentifier);
                            cmd.Parameters.AddWithValue("@displayName", m_job.CreatorApp);
                            cmd.Parameters.AddWithValue("@description", m_job.Description);
                            // A job with no author stores Guid.Empty. ReadJob treats that value as
                            // no author and does not call ReadAuthor.
                            cmd.Parameters.AddWithValue("@author", m_job.Author == null ? Guid.Empty : m_job.Author.ObjectUniqueIdentifier);
                            cmd.Parameters.AddWithValue("@creationDate", Utility.GetSqLiteDateString(m_job.TimeStamp));
                            // Version is stored as text, and ReadJob reads it back with a plain
                            // string cast.
                            cmd.Parameters.AddWithValue("@version", m_job.Version.ToString());
                            cmd.Parameters.AddWithValue("@jobStatus", m_job.JobStatus);
                            cmd.Parameters.AddWithValue("@jobType", m_job.JobType);
                            cmd.Parameters.AddWithValue("@jobCategory", m_job.JobCategory);
                            cmd.Parameters.AddWithValue("@sourceJobId", m_job.SourceJobObjectUniqueIdentifier);
                            cmd.Parameters.AddWithValue("@sourceJobName", m_job.SourceJobName);
                            cmd.Parameters.AddWithValue("@timeStamp", Utility.GetSqLiteDateString(m_job.TimeStamp));
                            cmd.Parameters.AddWithValue("@state", m_job.State);
                            // VersionInCompatibleFields goes into the Json column, which exists
                            // here because CreateJobDatabase created the Job table with it.
                            cmd.Parameters.AddWithValue("@json", m_job.VersionInCompatibleFields);
                            cmd.Parameters.AddWithValue("@testExecutionOrder", m_job.TestExecutionOrder);
                            cmd.Transaction = transaction;

                            cmd.ExecuteNonQuery();

                            // Runs on the same open connection before any entity handler, and
                            // writes nothing when the job has no author.
                            InsertOrUpdateAuthor(m_job);

                            // Each collection goes to its handler by a fixed key. Job-level
                            // collections (general properties, test categories, test identifiers
                            // and tests) pass only the list. Dependent collections also pass the
                            // job id that links their rows to the job. Every call passes false as
                            // its last argument.
                            if (m_job.GeneralProperties != null)
                            {
                                ((IJobEntitiesPersistencyHandler<IGeneralProperty>)m_persistencyHandlers["GeneralProperty"]).SaveJobEntity(m_job.GeneralProperties, false);
                            }
                            if (m_job.Assignees != null)
                            {
                                ((IDependentJobEntityPersistencyHandler<IAssignee>)m_persistencyHandlers["Assignee"]).SaveJobEntity(m_job.Assignees, m_job.ObjectUniqueIdentifier, false);
                            }
                            if (m_job.Attachments != null)
                            {
                                ((IDependentJobEntityPersistencyHandler<IAttachmentFile>)m_persistencyHandlers["AttachmentFile"]).SaveJobEntity(m_job.Attachments, m_job.ObjectUniqueIdentifier, false);
                            }
                            if (m_job.ConfigurationFiles != null)
                            {
                                ((IDependentJobEntityPersistencyHandler<IConfigurationFile>)m_persistencyHandlers["ConfigurationFile"]).SaveJobEntity(m_job.ConfigurationFiles, m_job.ObjectUniqueIdentifier, false);
                            }
                            if (m_job.PredefinedComments != null)
                            {
                                ((IDependentJobEntityPersistencyHandler<IPredefinedComment>)m_persistencyHandlers["PredefinedComment"]).SaveJobEntity(m_job.PredefinedComments, m_job.ObjectUniqueIdentifier, false);
                            }
                            if (m_job.TestCategories != null)
                            {
                                ((IJobEntitiesPersistencyHandler<ITestCategory>)m_persistencyHandlers["TestCategory"]).SaveJobEntity(m_job.TestCategories, false);
                            }
                            if (m_job.Comments != null)
                            {
                                ((IDependentJobEntityPersistencyHandler<IUserComment>)m_persistencyHandlers["UserComment"]).SaveJobEntity(m_job.Comments, m_job.ObjectUniqueIdentifier, false);
                            }
                            if (m_job.TestIdentifiers != null)
                            {
                                ((IJobEntitiesPersistencyHandler<ITestIdentifier>)m_persistencyHandlers["TestIdentifier"]).SaveJobEntity(m_job.TestIdentifiers, false);
                            }
                            if (m_job.Tests != null)
                            {
                                ((IJobEntitiesPersistencyHandler<ITest>)m_persistencyHandlers["Test"]).SaveJobEntity(m_job.Tests, false);
                            }
                            // Commit runs only after every handler has returned, so an exception
                            // from any of them leaves the whole save uncommitted.
                            transaction.Commit();
                        }
                    }
                    // HasValidJob is set only when the save succeeds. For example, a job with two
                    // general properties and a JobType other than InTransit becomes valid, a job
                    // with no general properties stays invalid, and any InTransit job stays
                    // invalid.
                    var generalProperties = m_job.GeneralProperties;
                    ((IJobInternal)m_job).HasValidJob = (generalProperties != null) && (generalProperties.Any() && (m_job.JobType != JobType.InTransit));
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Sends two statements in one command: an INSERT OR IGNORE of the author row, then an
        /// UPDATE of the row with the same ObjectUniqueIdentifier, both bound to one parameter set.
        /// The Json variants are used only when HasColumns has found the Author Json column. The
        /// caller must already have the adapter open.
        /// </summary>
        private void InsertOrUpdateAuthor(IJob job)
        {
            if (job.Author != null)
            {
                string queryInsert = m_authorJsonColumnExists
                    ? "INSERT OR IGNORE INTO Author(ObjectUniqueIdentifier,UserId,Account,FirstName,LastName,TimeStamp,State,Json) VALUES (@objectUniqueIdentifier, @userId, @account,@firstName,@lastName,@timeStamp,@state,@json);"
                    : "INSERT OR IGNORE INTO Author(ObjectUniqueIdentifier,UserId,Account,FirstName,LastName,TimeStamp,State) VALUES (@objectUniqueIdentifier, @userId, @account,@firstName,@lastName,@timeStamp,@state);";

                string queryUpdate = m_authorJsonColumnExists
                                         ? @"UPDATE Author SET UserId = @userId,Account = @account,FirstName= @firstName, LastName=@lastName,TimeStamp =@timeStamp, State=@state, Json=@json where ObjectUniqueIdentifier = @objectUniqueIdentifier"
                                         : @"UPDATE Author SET UserId = @userId,Account = @account,FirstName= @firstName, LastName=@lastName,TimeStamp =@timeStamp, State=@state where ObjectUniqueIdentifier = @objectUniqueIdentifier";

                string query =  queryInsert + queryUpdate;
                using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand(query))
                {
                    cmd.Parameters.AddWithValue("@objectUniqueIdentifier", job.Author.ObjectUniqueIdentifier);
                    cmd.Parameters.AddWithValue("@userId", job.Author.UserId);
                    // Tenant is read without a null check, so an author passed in here must carry
                    // a tenant.
                    cmd.Parameters.AddWithValue("@account", job.Author.Tenant.AccountName);
                    cmd.Parameters.AddWithValue("@firstName", job.Author.FirstName);
                    cmd.Parameters.AddWithValue("@lastName", job.Author.LastName);
                    cmd.Parameters.AddWithValue("@timeStamp", Utility.GetSqLiteDateString(job.Author.TimeStamp));
                    cmd.Parameters.AddWithValue("@state", job.Author.State);
                    // @json is added only for the Json query variant, which keeps the parameters
                    // in step with the placeholders in the command text.
                    if (m_authorJsonColumnExists)
                    {
                        cmd.Parameters.AddWithValue("@json", job.Author.VersionInCompatibleFields);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Unlike SaveJob, this writes only the Job row and the general properties, with no author
        /// and no other entities. As in SaveJob, the connection is closed even when an exception
        /// is thrown.
        /// </summary>
        public bool SaveBasicJob()
        {
            lock (m_lockObjWrite)
            {
                try
                {
                m_sqliteConnectionAdapter.Open();
                using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                {

                        // Same INSERT text and parameter mapping as SaveJob. Any change to the Job
                        // columns has to be made in both methods and in CreateJobDatabase.
                        const string QueryForInsertion = "INSERT INTO Job (ObjectUniqueIdentifier, CreatorApp,Description,AuthorId,CreationDate,Version,JobStatus,JobType,JobCategory,SourceJobObjectUniqueIdentifier,SourceJobName,TimeStamp,State,Json,TestExecutionOrder) VALUES";

                        const string QueryValues = "(@objectUniqueIdentifier, @displayName, @description,@author,@creationDate,@version,@jobStatus,@jobType,@jobCategory,@sourceJobId,@sourceJobName,@timeStamp,@state,@json,@testExecutionOrder)";

                        var query = QueryForInsertion + QueryValues;

                        using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand(query))
                        {
                            cmd.Parameters.AddWithValue("@objectUniqueIdentifier", m_job.ObjectUniqueIdentifier);
                            cmd.Parameters.AddWithValue("@displayName", m_job.CreatorApp);
                            cmd.Parameters.AddWithValue("@description", m_job.Description);
                            cmd.Parameters.AddWithValue("@author", m_job.Author == null ? Guid.Empty : m_job.Author.ObjectUniqueIdentifier);
                            cmd.Parameters.AddWithValue("@creationDate", Utility.GetSqLiteDateString(m_job.TimeStamp));
                            cmd.Parameters.AddWithValue("@version", m_job.Version.ToString());
                            cmd.Parameters.AddWithValue("@jobStatus", m_job.JobStatus);
                            cmd.Parameters.AddWithValue("@jobType", m_job.JobType);
                            cmd.Parameters.AddWithValue("@jobCategory", m_job.JobCategory);
                            cmd.Parameters.AddWithValue("@sourceJobId", m_job.SourceJobObjectUniqueIdentifier);
                            cmd.Parameters.AddWithValue("@sourceJobName", m_job.SourceJobName);
                            cmd.Parameters.AddWithValue("@timeStamp", Utility.GetSqLiteDateString(m_job.TimeStamp));
                            cmd.Parameters.AddWithValue("@state", m_job.State);
                            cmd.Parameters.AddWithValue("@json", m_job.VersionInCompatibleFields);
                            cmd.Parameters.AddWithValue("@testExecutionOrder", m_job.TestExecutionOrder);
                            cmd.Transaction = transaction;

                            cmd.ExecuteNonQuery();

                            if (m_job.GeneralProperties != null)
                            {
                                ((IJobEntitiesPersistencyHandler<IGeneralProperty>)m_persistencyHandlers["GeneralProperty"]).SaveJobEntity(m_job.GeneralProperties, false);
                            }
                        }

                    // The commit covers both the Job row and the general properties.
                    transaction.Commit();
                }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
            // Returns true. Unlike SaveJob, it does not set HasValidJob.
            return true;
        }

        /// <summary>
        /// Deletes the whole job folder, including Job.db and anything else stored beside it. This
        /// happens only when the handler has a current job and the Job.db file is present, and it
        /// runs under the write lock so no save can run at the same moment.
        /// </summary>
        public void DeleteInTransitJob()
        {
            lock (m_lockObjWrite)
            {
                if (m_job != null)
                {
                    var intransitDatabasePath = GetDatabasePath("Job.db");
                    if (File.Exists(intransitDatabasePath))
                    {
                        try
                        {
                            string directoryPath = Path.GetDirectoryName(intransitDatabasePath);
                            if (directoryPath != null)
                            {
                                Directory.Delete(directoryPath, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        #endregion // Save Methods Implementation

        #region Read Methods Implementation

        /// <summary>
        /// Builds a new job from Job.db. It reads the Job table's columns and the author by id,
        /// rebuilds the handler table around the new job, and fills general properties, predefined
        /// comments, configuration files, attachments, comments, test categories and assignees
        /// right away. Test identifiers, tests and, when required, test history are only registered
        /// as delegates, which open their own connections to the same file when they run.
        /// </summary>
        public IJob ReadJob()
        {
            // Both locks are held for the whole read, read before write, so no save or update can
            // use the shared adapter while the job is being read.
            lock (m_lockObjRead)
            lock (m_lockObjWrite)
            {
                m_sqliteConnectionAdapter.Open();
                try
                {

                // The column flags must be known before the row is read, because the source-job
                // columns and the Json column are read only when present.
                if (!m_readColumnDetails)
                   HasColumns();

                using (var commandSelect = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT * FROM Job"))
                {
                    // A fresh job from the factory. Its GeneralProperties and TestCategories
                    // collections must already exist, because Merge is called on them below.
                    var job = (IJobInternal)m_persistencyJobEntityFactory.CreateJob();
                    var jobOuid = Guid.Empty;
                    using (var sqlReader = commandSelect.ExecuteReader())
                    {
                        // Each row overwrites the same job object, so when there are several Job
                        // rows the last one read wins. With no rows the job keeps its factory
                        // defaults and jobOuid stays Guid.Empty, and that value is then passed to
                        // the dependent handlers.
                        while (sqlReader.Read())
                        {
                            jobOuid = (Guid)sqlReader["ObjectUniqueIdentifier"];
                            job.ObjectUniqueIdentifier = jobOuid;
                            // CreatorApp, SourceJobName and Json turn DBNull into an empty string
                            // before the cast.
                            job.CreatorApp = (string)(Equals(sqlReader["CreatorApp"], DBNull.Value) ? string.Empty : sqlReader["CreatorApp"]);
                            job.Description = (string)sqlReader["Description"];
                            var authorOuid = (Guid)sqlReader["AuthorId"];

                            if (authorOuid != Guid.Empty)
                            {
                                // ReadAuthor runs while this reader is still open, on the same
                                // connection.
                                job.Author = ReadAuthor(authorOuid);
                            }

                            job.CreationDate = Utility.GetDateFromSqLiteString(sqlReader["CreationDate"].ToString());
                            job.Version = (string)sqlReader["Version"];
                            // Enum columns are parsed from their text form without regard to case.
                            // Enum.Parse accepts stored numeric text, and a number with no named
                            // member still parses to that value rather than failing.
                            job.JobStatus = (JobStatus)Enum.Parse(typeof(JobStatus), sqlReader["JobStatus"].ToString(), true);
                            job.JobType = (JobType)Enum.Parse(typeof(JobType), sqlReader["JobType"].ToString(), true);
                            job.JobCategory = (JobCategory)Enum.Parse(typeof(JobCategory), sqlReader["JobCategory"].ToString(), true);

                            if (m_jobSourceJobGuidColumnExists)
                            {
                                job.SourceJobObjectUniqueIdentifier = (Guid)sqlReader["SourceJobObjectUniqueIdentifier"];
                                job.SourceJobName = (string)(Equals(sqlReader["SourceJobName"], DBNull.Value) ? string.Empty : sqlReader["SourceJobName"]);
                            }
                            job.TimeStamp = Utility.GetDateFromSqLiteString(sqlReader["TimeStamp"].ToString());
                            // State goes through its text form into a byte, so a stored value
                            // outside 0 to 255 makes byte.Parse throw.
                            job.State = byte.Parse(sqlReader["State"].ToString());
                            if (m_jobJsonColumnExists)
                            {
                                job.VersionInCompatibleFields = (string)(Equals(sqlReader["Json"], DBNull.Value) ? string.Empty : sqlReader["Json"]); 
                            }
                            // Handled by TryParseJobTestExecutionOrder, so a missing or unreadable
                            // column falls back to a default instead of stopping the read.
                            job.TestExecutionOrder = TryParseJobTestExecutionOrder(sqlReader);                                  
                        }
                    }

                    // The job is stored before the handlers are created, because each handler is
                    // built around the job it is given.
                    m_job = job;
                    InitializeInternalPersistencyHandlers(m_job);

                    // General properties and test categories are merged into the collections the
                    // factory created, while the other collections are replaced outright with what
                    // the handlers return.
                    job.GeneralProperties.Merge(((IJobEntitiesPersistencyHandler<IGeneralProperty>)m_persistencyHandlers["GeneralProperty"]).Read());
                    job.PredefinedComments = ((IDependentJobEntityPersistencyHandler<IPredefinedComment>)m_persistencyHandlers["PredefinedComment"]).Read(jobOuid);
                    job.ConfigurationFiles = ((IDependentJobEntityPersistencyHandler<IConfigurationFile>)m_persistencyHandlers["ConfigurationFile"]).Read(jobOuid);
                    job.Attachments = ((IDependentJobEntityPersistencyHandler<IAttachmentFile>)m_persistencyHandlers["AttachmentFile"]).Read(jobOuid);
                    job.Comments = ((IDependentJobEntityPersistencyHandler<IUserComment>)m_persistencyHandlers["UserComment"]).Read(jobOuid);
                    job.TestCategories.Merge(((IJobEntitiesPersistencyHandler<ITestCategory>)m_persistencyHandlers["TestCategory"]).Read());
                    job.Assignees = ((IDependentJobEntityPersistencyHandler<IAssignee>)m_persistencyHandlers["Assignee"]).Read(jobOuid);                    

                    // The delegate captures this instance and reads m_job when it runs, not when
                    // it is registered, so it uses whichever job the handler holds at that moment.
                    job.MasterTestIdentifiers.RegisterDelayLoading(() =>
                    {
                        lock (m_lockObjReadDelayLoadingTestIdentifiers)
                        {
                            // A new connection for each call, disposed in finally, keeps lazy
                            // loads away from the shared adapter that the other methods open and
                            // close.
                            ISQLiteConnectionAdapter pDelegateSqliteConnectionAdapter = m_sqliteFactory.CreateConnection(GetDatabasePath("Job.db"));
                            try
                            {
                                pDelegateSqliteConnectionAdapter.Open();
                                var pHandler = new TestIdentifiersPersistencyHandler(pDelegateSqliteConnectionAdapter, m_persistencyJobEntityFactory, m_job);
                                var pLstTestIdentifiers = pHandler.Read();
                                return pLstTestIdentifiers;
                            }
                            finally
                            {
                                pDelegateSqliteConnectionAdapter.Close();
                                ((IDisposable)pDelegateSqliteConnectionAdapter).Dispose();
                            }
                        }
                    });

                    // Inside GetTestPersistencyHandler, the result-history and test-history
                    // handlers also take this delegate's connection.
                    job.Tests.RegisterDelayLoading(() =>
                    {
                        // Tests are read through handler objects built fresh on this delegate's
                        // connection, not through the registered ones, which are bound to the
                        // shared adapter.
                        lock (m_lockObjReadDelayLoadingTests)
                        {
                            ISQLiteConnectionAdapter pDelegateSqliteConnectionAdapter = m_sqliteFactory.CreateConnection(GetDatabasePath("Job.db"));
                            try
                            {
                            pDelegateSqliteConnectionAdapter.Open();
                            var pTestUserCommentPersistencyHandler = new TestUserCommentPersistencyHandler(pDelegateSqliteConnectionAdapter, m_persistencyJobEntityFactory, m_job);
                            var pTestConfigurationFilePersistencyHandler = new TestConfigurationFilePersistencyHandler(pDelegateSqliteConnectionAdapter, m_persistencyJobEntityFactory, m_job);
                            var pTestAttachmentFilePersistencyHandler = new TestAttachmentFilePersistencyHandler(pDelegateSqliteConnectionAdapter, m_persistencyJobEntityFactory, m_localPersistencyOptions, m_currentLoggedInUser, m_job);

                            var pTestsPersistencyHandler = GetTestPersistencyHandler(pDelegateSqliteConnectionAdapter, pTestUserCommentPersistencyHandler, pTestConfigurationFilePersistencyHandler, pTestAttachmentFilePersistencyHandler, m_job);

                            var pLstTests = pTestsPersistencyHandler.Read();
                            return pLstTests;
                            }
                            finally
                            {
                                pDelegateSqliteConnectionAdapter.Close();
                                ((IDisposable)pDelegateSqliteConnectionAdapter).Dispose();
                            }
                        }
                    });

                    // The history delegate is registered only when the options require history.
                    // Otherwise no history loader is set on the job.
                    if (m_localPersistencyOptions.IsHistoryRequire)
                    {
                        job.RegisterTestHistoryDelayLoading(() =>
                        {
                            lock (m_lockObjReadDelayLoadingTestHistory)
                            {
                                ISQLiteConnectionAdapter pDelegateSqliteConnectionAdapter = m_sqliteFactory.CreateConnection(GetDatabasePath("Job.db"));
                                try
                                {
                                    pDelegateSqliteConnectionAdapter.Open();
                                    var pTestHistoryPersistencyHandler = GetTestHistoryPersistencyHandler(pDelegateSqliteConnectionAdapter, m_job);
                                    var pLstTestHistory = pTestHistoryPersistencyHandler.Read();
                                    return pLstTestHistory;
                                }
                                finally
                                {
                                    pDelegateSqliteConnectionAdapter.Close();
                                    ((IDisposable)pDelegateSqliteConnectionAdapter).Dispose();
                                }
                            }
                        });
                    }

                    // HasValidJob below follows the same rule as in SaveJob: at least one general
                    // property and a JobType other than InTransit.
                    m_sqliteConnectionAdapter.Close();
                    var generalProperties = m_job.GeneralProperties;
                    ((IJobInternal)m_job).HasValidJob = (generalProperties != null) && (generalProperties.Any() && (m_job.JobType != JobType.InTransit));

                    return m_job;
                }
                }
                finally
                {
                    m_sqliteConnectionAdapter.Close();
                }
            }
        }

        

        /// <summary>
        /// Returns the first Author row whose id matches, or null when none does. It expects the
        /// caller to have opened the adapter. The read lock it takes is already held when ReadJob
        /// calls it, so the nested lock simply re-enters.
        /// </summary>
        private IUser ReadAuthor(Guid authorId)
        {
            lock (m_lockObjRead)
            {
                using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    // Uses the :name placeholder style, as the private UpdateJobEntity does, while
                    // the save methods use @name.
                    cmd.CommandText = @"SELECT * FROM Author where ObjectUniqueIdentifier = :objectUniqueIdentifier";
                    cmd.Parameters.AddWithValue("objectUniqueIdentifier", authorId);
                    using (var sqlReader = cmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            var author = (IAssigneeInternal)m_persistencyJobEntityFactory.CreateAssignee();
                            author.ObjectUniqueIdentifier = (Guid)sqlReader["ObjectUniqueIdentifier"];
                            // The Tenant of the assignee made by the factory must already exist,
                            // because its AccountName is set directly.
                            author.Tenant.AccountName = (string)(Equals(sqlReader["Account"], DBNull.Value) ? string.Empty : sqlReader["Account"]);
                            author.FirstName = (string)(Equals(sqlReader["FirstName"], DBNull.Value) ? string.Empty : sqlReader["FirstName"]);
                            author.LastName = (string)(Equals(sqlReader["LastName"], DBNull.Value) ? string.Empty : sqlReader["LastName"]);
                            author.UserId = (string)(Equals(sqlReader["UserId"], DBNull.Value) ? string.Empty : sqlReader["UserId"]);
                            author.TimeStamp = Utility.GetDateFromSqLiteString(sqlReader["TimeStamp"].ToString());
                            author.State = byte.Parse(sqlReader["State"].ToString());
                            if (m_authorJsonColumnExists)
                            {
                                author.VersionInCompatibleFields = (string)(Equals(sqlReader["Json"], DBNull.Value) ? string.Empty : sqlReader["Json"]);
                            }

                            // Returning from inside the loop stops after the first matching row.
                            return author;
                        }
                    }
                }
            }
            return null;
        }

        #endregion // Read Methods Implementation

        /// <summary>
        /// Updates one entity and may pass back, through historyEntity, the entity the handler
        /// reports as not updated. A Job goes to the private UpdateJobEntity(IJob). Any other type
        /// goes to the handler named by its runtime type, inside one transaction. When the job
        /// folder is missing nothing runs and the result stays false.
        /// </summary>
        public bool UpdateJobEntity<T>(T jobEntity, bool keepHistory, out T historyEntity) where T : ISynchroObject
        {
            bool isSuccess = false;
            historyEntity = default(T);
            lock (m_lockObjWrite)
            {
                try
                {
                    // The folder check makes calls after DeleteJob or DeleteInTransitJob return
                    // false without opening a connection.
                    if (Directory.Exists(Path.Combine(GetDatabaseFolder(), m_jobId.ToString())))
                    {
                        m_sqliteConnectionAdapter.Open();

                        if (!m_readColumnDetails)
                            HasColumns();

                        using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                        {
                            var ownJob = jobEntity as IJob;

                            if (ownJob != null)
                            {
                                isSuccess = UpdateJobEntity(ownJob);
                            }
                            else
                            {
                                // For example, a test entity whose TestId is T is updated against
                                // T with keepHistory forced off, while a job-level entity is
                                // updated against m_jobId with keepHistory as given.
                                var jobId = m_jobId;
                                if (jobEntity is ITestEntity)
                                {
                                    jobId = ((ITestEntity)jobEntity).TestId;
                                    keepHistory = false;   // the identifiers will have their own update strategey to Update Only to DB
                                }

                                var jobEntityType = jobEntity.GetType();
                                if (m_persistencyHandlers.ContainsKey(jobEntityType.Name))
                                {
                                    var handler = m_persistencyHandlers[jobEntityType.Name];
                                    ISynchroObject nonUpdatedEntity;
                                    isSuccess = handler.UpdateJobEntity(jobEntity, jobId, keepHistory, out nonUpdatedEntity);

                                    // IHistoryEntity and ISynchroObject doesn't have explicit conversion
                                    // so making type safe casting here.
                                    if (nonUpdatedEntity != null)
                                    {
                                        historyEntity = (T)nonUpdatedEntity;
                                    }
                                }
                            }

                            // Commit also runs when no handler matched, which commits an empty
                            // transaction.
                            transaction.Commit();
                        }
                    }
                }
                finally
                {
                    // Close runs only when the folder exists, the same condition under which Open
                    // ran at the start of the call.
                    if (Directory.Exists(Path.Combine(GetDatabaseFolder(), m_jobId.ToString()))
                        && (m_sqliteConnectionAdapter != null))
                    {
                        m_sqliteConnectionAdapter.Close();
                    }
                }                
            }

            // historyEntity stays default(T) unless a handler passed one back.
            return isSuccess;
        }

        /// <summary>
        /// Updates a batch. Empty input or a missing job folder returns false. If the first
        /// element's type is named Job, only that first job is updated and its result returned.
        /// Otherwise the whole batch goes, in one transaction, to the handler named by the first
        /// element's type, returning true once committed and false when no handler is registered.
        /// </summary>
        public bool UpdateJobEntity<T>(IEnumerable<T> jobEntities, string entityJson, bool keepHistory) where T : ISynchroObject
        {
            if (jobEntities.Any())
            {
                lock (m_lockObjWrite)
                {
                    try
                    {
                        if (Directory.Exists(Path.Combine(GetDatabaseFolder(), m_jobId.ToString())))
                        {
                          
                            m_sqliteConnectionAdapter.Open();

                            if (!m_readColumnDetails)
                                HasColumns();

                            var element = jobEntities.ElementAt(0);
                            var entityType = element.GetType();

                            if (entityType.Name == "Job")
                            {
                                // This path returns before any transaction is begun, so the Job
                                // row update runs without a transaction.
                                var job = jobEntities.First() as IJob;
                                return UpdateJobEntity(job);
                            }

                            var jobId = m_jobId;
                            // Unlike the single-entity overload, keepHistory is passed through
                            // unchanged for test entities.
                            if (element is ITestEntity)
                            {
                                jobId = ((ITestEntity)element).TestId;
                            }

                            if (m_persistencyHandlers.ContainsKey(entityType.Name))
                            {
                                var handler = m_persistencyHandlers[entityType.Name];

                                using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                                {
                                    handler.UpdateJobEntity(jobEntities.Cast<ISynchroObject>(), jobId, keepHistory);
                                    transaction.Commit();
                                }
                                return true;
                            }
                            return false;
                        }
                        return false;
                    }
                    finally
                    {
                        if (Directory.Exists(Path.Combine(GetDatabaseFolder(), m_jobId.ToString()))
                                                && (m_sqliteConnectionAdapter != null))
                        {
                            m_sqliteConnectionAdapter.Close();
                        }                        
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes one entity through the handler for its runtime type name, inside a transaction.
        /// It returns the handler's result, or false when no handler is registered, and passes
        /// keepWithFlag on to the handler unchanged.
        /// </summary>
        public bool DeleteJobEntity<T>(T jobEntity, bool keepWithFlag) where T : ISynchroObject
        {
            lock (m_lockObjWrite)
            {
                bool isSuccess = false;
                try
                {
                    m_sqliteConnectionAdapter.Open();
                    using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                    {
                        var jobEntityType = jobEntity.GetType();
                        if (m_persistencyHandlers.ContainsKey(jobEntityType.Name))
                        {
                            var handler = m_persistencyHandlers[jobEntityType.Name];
                            isSuccess = handler.DeleteJobEntity(jobEntity, keepWithFlag);
                        }
                        transaction.Commit();
                    }
                }
                finally
                {                    
                    m_sqliteConnectionAdapter.Close();
                }
               
                return isSuccess;
            }
        }

        /// <summary>
        /// Deletes a batch. Every element goes to the handler chosen by the first element's type,
        /// and the result is that of the last delete, so an earlier false followed by a final true
        /// reports true. Empty input returns false without taking the lock.
        /// </summary>
        public bool DeleteJobEntity<T>(IEnumerable<T> jobEntities, bool keepWithFlag) where T : ISynchroObject
        {
            if (jobEntities.Any())
            {
                lock (m_lockObjWrite)
                {
                    bool isSuccess = false;
                    try
                    {
                        m_sqliteConnectionAdapter.Open();
                        using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
                        {
                            var element = jobEntities.ElementAt(0);
                            var entityType = element.GetType();

                            if (m_persistencyHandlers.ContainsKey(entityType.Name))
                            {
                                var handler = m_persistencyHandlers[entityType.Name];

                                foreach (T jobEntity in jobEntities)
                                {
                                    isSuccess = handler.DeleteJobEntity(jobEntity, keepWithFlag);
                                }
                            }
                            transaction.Commit();
                        } 
                    }
                    finally
                    {
                        m_sqliteConnectionAdapter.Close();
                    }
                    return isSuccess;
                }
            }

            return false;
        }
        /// <summary>
        /// Removes the job folder with all its contents, and returns true whether or not the folder
        /// existed.
        /// </summary>
        public bool DeleteJob()
        {
            if (Directory.Exists(Path.Combine(GetDatabaseFolder(), m_jobId.ToString())))
            {
                Directory.Delete(Path.Combine(GetDatabaseFolder(), m_jobId.ToString()), true);

            }
            return true;
        }

        /// <summary>
        /// Closes and then disposes the shared adapter. The delegate connections created by ReadJob
        /// are disposed by their own delegates, not here.
        /// </summary>
        public void Dispose()
        {
            if (m_sqliteConnectionAdapter != null)
            {
                m_sqliteConnectionAdapter.Close();
                ((IDisposable)m_sqliteConnectionAdapter).Dispose();
            }
        }

        /// <summary>
        /// Creates the adapter only once. Later calls keep the one that already exists, whatever
        /// database name they pass.
        /// </summary>
        private void CreateConnectionHandler(string databaseName)
        {
            if (m_sqliteConnectionAdapter == null)
            {
                m_sqliteConnectionAdapter = m_sqliteFactory.CreateConnection(GetDatabasePath(databaseName));
            }
        }

        /// <summary>
        /// Updates the Job row matched by id with the given job's fields. When the job has an
        /// author it also writes AuthorId and upserts the author. Any exception becomes a false
        /// result. On success this handler's m_job becomes the given job, so later saves, syncs and
        /// delegates use it. Both callers open the adapter before calling it.
        /// </summary>
        private bool UpdateJobEntity(IJob jobEntity)
        {
            lock (m_lockObjWrite)
            {
                if (Directory.Exists(Path.Combine(GetDatabaseFolder(), m_jobId.ToString())))
                {
                    try
                    {
                        using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                        {
                            if (jobEntity.Author != null)
                            {
                                // Four command texts cover the two choices: with or without an
                                // author, and with or without the Json column.
                                // SourceJobObjectUniqueIdentifier and SourceJobName are not
                                // written by any of them.
                                cmd.CommandText = m_jobJsonColumnExists
                                    ? "update Job set CreatorApp = :creatorApp,Description = :description,CreationDate = :creationDate,Version = :version,JobStatus = :jobStatus,JobType = :jobType,JobCategory = :jobCategory,Json = :json,TimeStamp = :timeStamp,State = :state, TestExecutionOrder = :testExecutionOrder, AuthorId = :authorId where ObjectUniqueIdentifier=:objectUniqueIdentifier"
                                    : "update Job set CreatorApp = :creatorApp,Description = :description,CreationDate = :creationDate,Version = :version,JobStatus = :jobStatus,JobType = :jobType,JobCategory = :jobCategory,TimeStamp = :timeStamp,State = :state, TestExecutionOrder = :testExecutionOrder, AuthorId = :authorId where ObjectUniqueIdentifier=:objectUniqueIdentifier"; 
                                cmd.Parameters.AddWithValue("authorId", jobEntity.Author.ObjectUniqueIdentifier);
                                // The author is written before the Job UPDATE runs, on the same
                                // connection.
                                InsertOrUpdateAuthor(jobEntity);
                            }
                            else
                            {
                                cmd.CommandText = m_jobJsonColumnExists
                                    ? "update Job set CreatorApp = :creatorApp,Description = :description,CreationDate = :creationDate,Version = :version,JobStatus = :jobStatus,JobType = :jobType,JobCategory = :jobCategory,Json = :json,TimeStamp = :timeStamp,State = :state, TestExecutionOrder = :testExecutionOrder where ObjectUniqueIdentifier=:objectUniqueIdentifier"
                                    : "update Job set CreatorApp = :creatorApp,Description = :description,CreationDate = :creationDate,Version = :version,JobStatus = :jobStatus,JobType = :jobType,JobCategory = :jobCategory,TimeStamp = :timeStamp,State = :state, TestExecutionOrder = :testExecutionOrder where ObjectUniqueIdentifier=:objectUniqueIdentifier"; 
                            }

                            cmd.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                            cmd.Parameters.AddWithValue("creatorApp", jobEntity.CreatorApp);
                            cmd.Parameters.AddWithValue("creationDate", Utility.GetSqLiteDateString(jobEntity.CreationDate));
                            cmd.Parameters.AddWithValue("description", jobEntity.Description);
                            cmd.Parameters.AddWithValue("version", jobEntity.Version);
                            cmd.Parameters.AddWithValue("jobStatus", jobEntity.JobStatus);
                            cmd.Parameters.AddWithValue("jobType", jobEntity.JobType);
                            cmd.Parameters.AddWithValue("jobCategory", jobEntity.JobCategory);
                            cmd.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                            cmd.Parameters.AddWithValue("state", jobEntity.State);

                            if (m_jobJsonColumnExists)
                            {
                                // Added only when the chosen command text contains a Json
                                // placeholder.
                                cmd.Parameters.AddWithValue("Json", jobEntity.VersionInCompatibleFields);
                            }
                            cmd.Parameters.AddWithValue("testExecutionOrder", jobEntity.TestExecutionOrder);
                            cmd.ExecuteNonQuery();
                        }
                        m_job = jobEntity;
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// With no logged-in user the databases live under Path/Local. Otherwise they live under
        /// Path/UserId/AccountName, so each pair of user and account gets its own set of job
        /// folders. For example, user u1 with account A and job id G resolves, through
        /// GetDatabasePath, to Path/u1/A/G/Job.db.
        /// </summary>
        private string GetDatabaseFolder()
        {
            if (m_currentLoggedInUser == null)
            {
                return Path.Combine(m_localPersistencyOptions.Path, "Local");
            }
            return Path.Combine(m_localPersistencyOptions.Path, Path.Combine(m_currentLoggedInUser.UserId, m_currentLoggedInUser.Tenant.AccountName));

        }

        private string GetDatabasePath(string databaseName)
        {
            var dbFolder = GetDatabaseFolder();
            var currentPath = Path.Combine(dbFolder, m_jobId.ToString());
            var databasePath = Path.Combine(currentPath, databaseName);
            return databasePath;
        }

        /// <summary>
        /// Builds one handler per entity kind, all sharing the main adapter and bound to the given
        /// job, and registers them under fixed keys. Those keys must equal the entity classes'
        /// runtime type names, because the lookup methods search by GetType().Name.
        /// </summary>
        private void InitializeInternalPersistencyHandlers(IJob job)
        {
            var generalPropertyJobPersistencyHandler = new GeneralPropertyJobPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var configurationFilePersistencyHandler = new ConfigurationFilePersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var attachmentFilePersistencyHandler = new AttachmentFilePersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var predefinedCommentPersistencyHandler = new PredefinedCommentPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var userCommentPersistencyHandler = new UserCommentPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var testCategoryPersistencyHandler = new TestCategoryPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var testIdentifiersPersistencyHandler = new TestIdentifiersPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);

            // This result-history handler feeds only the ResultFile handler registered below. The
            // Test handler gets its own history and result-file handlers from
            // GetTestPersistencyHandler.
            var testResultHistoryPersistencyHandler = new TestResultHistoryPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, m_localPersistencyOptions, m_jobId.ToString(), m_currentLoggedInUser, job);
            var testResultFilePersistencyHandler = new TestResultFilePersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, m_localPersistencyOptions, testResultHistoryPersistencyHandler, m_jobId.ToString(), m_currentLoggedInUser, job);
            var testUserCommentPersistencyHandler = new TestUserCommentPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var testConfigurationFilePersistencyHandler = new TestConfigurationFilePersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            var testAttachmentFilePersistencyHandler = new TestAttachmentFilePersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, m_localPersistencyOptions, m_currentLoggedInUser, job);
            var testsPersistencyHandler = GetTestPersistencyHandler(m_sqliteConnectionAdapter, testUserCommentPersistencyHandler, testConfigurationFilePersistencyHandler, testAttachmentFilePersistencyHandler, job);
            var assigneePersistencyHandler = new JobAssigneePersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory, job);
            
            // Dictionary.Add throws ArgumentException if a key is already present.
            m_persistencyHandlers.Add("GeneralProperty", generalPropertyJobPersistencyHandler);
            m_persistencyHandlers.Add("ConfigurationFile", configurationFilePersistencyHandler);
            m_persistencyHandlers.Add("AttachmentFile", attachmentFilePersistencyHandler);
            m_persistencyHandlers.Add("PredefinedComment", predefinedCommentPersistencyHandler);
            m_persistencyHandlers.Add("UserComment", userCommentPersistencyHandler);
            m_persistencyHandlers.Add("TestCategory", testCategoryPersistencyHandler);
            m_persistencyHandlers.Add("TestIdentifier", testIdentifiersPersistencyHandler);

            m_persistencyHandlers.Add("ResultFile", testResultFilePersistencyHandler);
            m_persistencyHandlers.Add("Test", testsPersistencyHandler);
            m_persistencyHandlers.Add("TestUserComment", testUserCommentPersistencyHandler);
            m_persistencyHandlers.Add("TestConfigurationFile", testConfigurationFilePersistencyHandler);
            m_persistencyHandlers.Add("TestAttachmentFile", testAttachmentFilePersistencyHandler);
            m_persistencyHandlers.Add("Assignee", assigneePersistencyHandler);
        }

        /// <summary>
        /// Builds the handler graph for tests on the given adapter. One result-history handler is
        /// shared by the result-file handler and the test-history handler, and both are passed,
        /// together with the three per-test handlers, into TestsPersistencyHandler.
        /// </summary>
        private TestsPersistencyHandler GetTestPersistencyHandler(ISQLiteConnectionAdapter sqLiteConnectionAdapter, TestUserCommentPersistencyHandler testUserCommentPersistencyHandler, TestConfigurationFilePersistencyHandler testConfigurationFilePersistencyHandler, TestAttachmentFilePersistencyHandler testAttachmentFilePersistencyHandler, IJob job)
        {
            // The history handlers use the adapter that is passed in, like the other handlers.
            var testResultHistoryPersistencyHandler = new TestResultHistoryPersistencyHandler(sqLiteConnectionAdapter, m_persistencyJobEntityFactory, m_localPersistencyOptions, m_jobId.ToString(), m_currentLoggedInUser, job);
            var testResultFilePersistencyHandler = new TestResultFilePersistencyHandler(sqLiteConnectionAdapter, m_persistencyJobEntityFactory, m_localPersistencyOptions, testResultHistoryPersistencyHandler, m_jobId.ToString(), m_currentLoggedInUser, job);
            var testHistoryPersistencyHandler = new TestHistoryPersistencyHandler(sqLiteConnectionAdapter, m_persistencyJobEntityFactory, testResultHistoryPersistencyHandler, job);
            var testsPersistencyHandler = new TestsPersistencyHandler(sqLiteConnectionAdapter, m_persistencyJobEntityFactory, testConfigurationFilePersistencyHandler, testUserCommentPersistencyHandler, testResultFilePersistencyHandler, testHistoryPersistencyHandler, testAttachmentFilePersistencyHandler, job);
            
            return testsPersistencyHandler;
        }

        /// <summary>
        /// A smaller graph for reading history only, with its own result-history handler on the
        /// adapter it is given.
        /// </summary>
        private TestHistoryPersistencyHandler GetTestHistoryPersistencyHandler(ISQLiteConnectionAdapter sqLiteConnectionAdapter, IJob job)
        {
            var testResultHistoryPersistencyHandler = new TestResultHistoryPersistencyHandler(sqLiteConnectionAdapter, m_persistencyJobEntityFactory, m_localPersistencyOptions, m_jobId.ToString(), m_currentLoggedInUser, job);
            var testHistoryPersistencyHandler = new TestHistoryPersistencyHandler(sqLiteConnectionAdapter, m_persistencyJobEntityFactory, testResultHistoryPersistencyHandler, job);

            return testHistoryPersistencyHandler;
        }

        /// <summary>
        /// Reads TestExecutionOrder from the reader's current row, so it has to be called while the
        /// reader is positioned on a row.
        /// </summary>
        private TestExecutionOrder TryParseJobTestExecutionOrder(ISQLiteDataReaderAdapter sqLiteDataReader)
        {
            var jobTestExecutionOrder = TestExecutionOrder.AllTestForSameTestType;
            try
            {
                jobTestExecutionOrder = (TestExecutionOrder)Enum.Parse(typeof(TestExecutionOrder), sqLiteDataReader["TestExecutionOrder"].ToString(), true);
            }
            catch (Exception)
            {
                // Ignore Exception - If something goes wrong while reading the Database value holding the Test Execution Order (In Case, we did not have the DB Column) then
                // Job will be initialized with the Default Test Execution Order - That is, Batchwise. We would not want to break the entire Job Loading process to simply because
                // the test execution order could not be read.
            }
            return jobTestExecutionOrder;
        }

        private void HasColumns()
        {
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                cmd.CommandText = "PRAGMA table_info(Job)";
                using (var sqlReader = cmd.ExecuteReader())
                {
                    // table_info returns one row per column and the column name is in the name
                    // field. The loop stops early once both Job flags are true.
                    var nameIndex = sqlReader.GetOrdinal("Name");
                    while (sqlReader.Read())
                    {
                        if (sqlReader.GetString(nameIndex).Equals("Json"))
                        {
                            m_jobJsonColumnExists = true;
                        }
                        if (sqlReader.GetString(nameIndex).Equals("SourceJobObjectUniqueIdentifier"))
                        {
                            m_jobSourceJobGuidColumnExists = true;
                        }
                        if (m_jobJsonColumnExists && m_jobSourceJobGuidColumnExists)
                        {
                            break;
                        }
                    }
                    // The reader is closed before the same command object is reused for the Author
                    // query.
                    sqlReader.Close();
                }

                cmd.CommandText = "PRAGMA table_info(Author)";
                using (var sqlReader = cmd.ExecuteReader())
                {
                    var nameIndex = sqlReader.GetOrdinal("Name");
                    while (sqlReader.Read())
                    {
                        if (sqlReader.GetString(nameIndex).Equals("Json"))
                        {
                            m_authorJsonColumnExists = true;
                            break;
                        }                        
                    }
                    sqlReader.Close();
                }
                // Set only after both tables have been checked, so an exception in either query
                // leaves the check to run again on the next call.
                m_readColumnDetails = true;
            }
        }
    }
}
