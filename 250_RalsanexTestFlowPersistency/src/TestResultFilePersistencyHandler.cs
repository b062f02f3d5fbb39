/*
 * Stores result-file records for tests in a SQLite table, TestResultFile. Each row is tied to its
 * parent test by DependentEntityGuid and keyed by its own ObjectUniqueIdentifier. All writes go
 * through one insert-or-replace routine, and reads rebuild result objects from the injected
 * factory. Deleting by test first removes the matching files from a results folder on disk, then
 * removes the rows. After a server sync, history batches are passed to the history handler and
 * settled deletions are removed. Each entity's sync state is then written back inside one
 * transaction and copied into the matching results held by the job.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Persistency handler for result files that belong to a test; most public methods return true
    /// once their statements have run.
    /// </summary>
    internal class TestResultFilePersistencyHandler : IDependentJobEntityPersistencyHandler<IResultFile>
    {
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        private readonly ILocalPersistencyOptions m_localPersistencyOptions;
        /// <summary>
        /// Receives the whole batch in EntitySyncedToServer when its first entity is a history
        /// copy.
        /// </summary>
        private readonly TestResultHistoryPersistencyHandler m_testResultHistoryPersistencyHandler;
        /// <summary>
        /// Subfolder under the database folder whose TestResultFolder child holds the result files
        /// deleted from disk.
        /// </summary>
        private readonly string m_jobRootDirectory;
        /// <summary>
        /// When null, GetDatabaseFolder uses a shared "Local" folder instead of a per-user one.
        /// </summary>
        private readonly IUser m_currentLoggedInUser;
        /// <summary>
        /// May be null: ReadAll then returns an empty list, UpdateSyncStatus writes nothing, and
        /// the in-memory refresh after sync is skipped.
        /// </summary>
        private readonly IJob m_job;

        public TestResultFilePersistencyHandler(
            ISQLiteConnectionAdapter sqliteConnectionAdapter, 
            IPersistencyJobEntityFactory persistencyJobEntityFactory, 
            ILocalPersistencyOptions localPersistencyOptions,
            TestResultHistoryPersistencyHandler testResultHistoryPersistencyHandler,
            string jobRootDirectory,
            IUser currentLoggedInUser,
            IJob job)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_localPersistencyOptions = localPersistencyOptions;
            m_testResultHistoryPersistencyHandler = testResultHistoryPersistencyHandler;
            m_jobRootDirectory = jobRootDirectory;
            m_currentLoggedInUser = currentLoggedInUser;
            m_job = job;
        }
        
        /// <summary>
        /// Creates the table with no existence check, so it must run once on a database that lacks
        /// it; ObjectUniqueIdentifier is the primary key that PersistData's replace relies on.
        /// </summary>
        public bool AddTable()
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText =
                    "CREATE TABLE TestResultFile(" +
                    "DependentEntityGuid guid," +
                    "ObjectUniqueIdentifier guid PRIMARY KEY," +
                    "FileName TEXT," +
                    "TimeStamp TEXT," +
                    "State Byte," +
                    "Json TEXT" +
                    ")";
                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// The entity is cast to IResultFile, so any other ISynchroObject throws
        /// InvalidCastException; historyEntity is always null here.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;

            PersistData((IResultFile) jobEntity, dependentEntityUniqueId);

            return true;
        }

        /// <summary>
        /// Each entity is written with its own statement, so an exception midway leaves the earlier
        /// rows already stored.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var jobEntityItem in jobEntities)
            {
                PersistData((IResultFile) jobEntityItem, dependentEntityUniqueId);
            }

            return true;
        }

        /// <summary>
        /// Returns the result files of one test; any exception is caught and the rows built so far
        /// are returned, so a missing table gives an empty list.
        /// </summary>
        public List<IResultFile> Read(Guid dependentEntityUniqueId)
        {
            List<IResultFile> resultFiles = new List<IResultFile>();

            try
            {
                using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    command.CommandText =
                        "SELECT * FROM TestResultFile where DependentEntityGuid = :dependentEntityGuid";
                    command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                    using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The factory supplies a blank result, and the cast to the internal
                            // interface gives access to the setters filled below.
                            var resultFile = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();

                            resultFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                            resultFile.FileName = (string)reader["FileName"];
                            // TimeStamp is stored as text by Utility.GetSqLiteDateString in
                            // PersistData and parsed back with the matching Utility method.
                            resultFile.TimeStamp = Utility.GetDateFromSqLiteString(((object)reader["TimeStamp"]).ToString());
                            // Parsing the text form accepts whichever integer type the reader
                            // returns for the State column.
                            resultFile.State = byte.Parse(((object)reader["State"]).ToString());
                            // The Json column carries VersionInCompatibleFields unchanged in both
                            // directions.
                            resultFile.VersionInCompatibleFields = (string)reader["Json"];

                            resultFiles.Add(resultFile);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return resultFiles;
        }

        /// <summary>
        /// Reads every row of the table, whatever test it belongs to, but only when a job is held;
        /// unlike Read, any exception is rethrown to the caller.
        /// </summary>
        public List<DependentSyncEntity<IResultFile>> ReadAll()
        {
            List<DependentSyncEntity<IResultFile>> syncEntities = new List<DependentSyncEntity<IResultFile>>();

            if(this.m_job != null)
            {
                try
                {
                    using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                    {
                        command.CommandText = "SELECT * FROM TestResultFile";
                        using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var resultFile = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();

                                resultFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                                resultFile.FileName = (string)reader["FileName"];
                                resultFile.TimeStamp = Utility.GetDateFromSqLiteString(((object)reader["TimeStamp"]).ToString());
                                resultFile.State = byte.Parse(((object)reader["State"]).ToString());
                                resultFile.VersionInCompatibleFields = (string)reader["Json"];

                                // The parent test id is returned beside each result so callers can
                                // reattach it to its test.
                                Guid parentId = (Guid)reader["DependentEntityGuid"];

                                syncEntities.Add(new DependentSyncEntity<IResultFile>(parentId, resultFile));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return syncEntities;
        }

        /// <summary>
        /// Locking on the entity serialises this write with any other code that locks the same
        /// result object.
        /// </summary>
        public bool UpdateJobEntity(IResultFile jobentity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            lock (jobentity)
            {
                PersistData(jobentity, dependentEntityUniqueId);
            }

            return true;
        }

        public bool SaveJobEntity(IEnumerable<IResultFile> jobentity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var jobentityItem in jobentity)
            {
                PersistData(jobentityItem, dependentEntityUniqueId);
            }

            return true;
        }

        /// <summary>
        /// Files are deleted before the rows because the file names are looked up from those rows;
        /// swapping the two calls would leave the files on disk.
        /// </summary>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            DeleteResultFilesFromPhysicalLocation(dependentEntityUniqueId);
            DeleteResultForDependentTest(dependentEntityUniqueId);

            return true;
        }

        /// <summary>
        /// Removes only the database row with this result's id; files on disk are left in place.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobentity, bool keepWithFlag)
        {
            var testResult = (IResultFile) jobentity;

            DeleteTestResult(testResult.ObjectUniqueIdentifier);

            return true;
        }

        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (ISynchroObject resultFileItem in jobEntities)
            {
                DeleteJobEntity(resultFileItem, false);
            }

            return true;
        }

        /// <summary>
        /// Tests whose Results is null are skipped.
        /// </summary>
        public bool JobSyncedToServer(IJob job)
        {
            if (job.Tests != null)
            {
                foreach (var test in job.Tests)
                {
                    if (test.Results != null)
                        EntitySyncedToServer(test.Results);
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing for an empty batch. Otherwise the first element decides the route for the
        /// whole batch, so a batch must not mix history and live entities. Every T must implement
        /// IResultFileInternal and ISynchroObjectInternal, or the casts throw.
        /// </summary>
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            if (changeEntities.Any())
            {
                // Any() has already been checked, so the FirstOrDefault result is null only if the
                // first element itself is null.
                T changeEntity = changeEntities.FirstOrDefault();

                if (changeEntity != null && ((IResultFileInternal)changeEntity).IsHistory)
                {
                    m_testResultHistoryPersistencyHandler.EntitySyncedToServer(changeEntities);
                }
                else
                {
                    // Only entities marked deleted whose State is 0 are removed. For example, a
                    // deleted result with State 1 keeps its row.
                    IEnumerable<T> deletedResultFiles =
                        changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);
                    DeleteJobEntities(deletedResultFiles.Cast<ISynchroObject>(), false);
                }

                // Runs for history and live batches alike, including entities whose rows were just
                // deleted.
                UpdateAllSyncStatus(changeEntities);
            }
        }

        /// <summary>
        /// All sync-state writes for the batch share one transaction, so the commit makes them
        /// visible together.
        /// </summary>
        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // The entity is given a reader that loads a row by id and a writer that sets
                    // its State column; what it does with them is up to the entity.
                    synchroEntity.UpdatePersistencySyncStatus(ReadTestResult, UpdateSyncStatus);
                    // The in-memory copies in every test of m_job that hold a result with this id
                    // are also refreshed from the synced entity. This is skipped when m_job or
                    // its Tests is null.
                    IEnumerable<ITest> tests = m_job == null || m_job.Tests == null ? null : m_job.Tests.Where(x=> x.Results != null && x.Results.Any(r => r != null && r.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier));
                    if(tests != null && tests.Any())
                    {
                        foreach(var test in tests)
                        {
                            var testResult = test.Results.FirstOrDefault(r => r != null && r.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                            if(testResult != null)
                                testResult.UpdateSyncStateFromSyncCopy(synchroEntity);
                        }
                    }
                }

                // Committing only after the loop means an exception in any entity disposes the
                // transaction without committing the earlier updates.
                transaction.Commit();
            }
        }

        private IResultFile ReadTestResult(Guid id)
        {
            IResultFile testResutFile = ReadTestResultFile(id);
            return testResutFile;
        }

        /// <summary>
        /// Writes the State column for one row only when the job's folder exists under the database
        /// folder. With no job the path is null, Directory.Exists returns false, and nothing is
        /// written.
        /// </summary>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            string jobDirectory = m_job == null ? null : Path.Combine(GetDatabaseFolder(), m_job.ObjectUniqueIdentifier.ToString());
            if (Directory.Exists(jobDirectory))
            {
                using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    command.CommandText =
                        "UPDATE TestResultFile SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";

                    command.Parameters.AddWithValue("@IsSynced", isSynced);
                    command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The argument is matched against ObjectUniqueIdentifier, the primary key, so at most one
        /// row is deleted.
        /// </summary>
        private void DeleteTestResult(Guid dependentEntityUniqueId)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText =
                    "delete from TestResultFile where ObjectUniqueIdentifier = @objectUniqueIdentifier";

                command.Parameters.AddWithValue("@objectUniqueIdentifier", dependentEntityUniqueId);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes every row whose parent test matches, however many result files it had.
        /// </summary>
        private void DeleteResultForDependentTest(Guid dependentEntityUniqueId)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText =
                    "delete from TestResultFile where DependentEntityGuid = @objectUniqueIdentifier";

                command.Parameters.AddWithValue("@objectUniqueIdentifier", dependentEntityUniqueId);

                command.ExecuteNonQuery();
            }
        }

        private string ReadFileName(Guid dependentEntityUniqueId)
        {
             var resultFile = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();

             string filename = string.Empty;
             using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
             {
                 command.CommandText =
                     "SELECT * FROM TestResultFile where DependentEntityGuid = :dependentEntityGuid";
                 command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                 using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                 {
                     if (reader.Read())
                     {
                         filename = reader["FileName"] is DBNull ? string.Empty : (string)reader["FileName"];
                     }
                 }
             }

             return filename;
        }

        /// <summary>
        /// For each stored name of the test's results, the extension is stripped and the string
        /// overload deletes the matching files.
        /// </summary>
        private void DeleteResultFilesFromPhysicalLocation(Guid testId)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText =
                    "SELECT FileName FROM TestResultFile where DependentEntityGuid = :dependentEntityGuid";
                command.Parameters.AddWithValue("dependentEntityGuid", testId);
                using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A DBNull name becomes an empty string, which the string overload skips
                        // without touching the disk.
                        string filename = reader["FileName"] is DBNull ? string.Empty : Path.GetFileNameWithoutExtension((string)reader["FileName"]);
                        DeleteResultFilesFromPhysicalLocation(filename);
                    }
                }
            }
        }
        

        /// <summary>
        /// Deletes, from the job's result folder, all files sharing the given base name; a missing
        /// folder or an empty name does nothing, and any IO exception is caught and ignored.
        /// </summary>
        private void DeleteResultFilesFromPhysicalLocation(string testResultFileName)
        {
             try
             {
                 if (!String.IsNullOrEmpty(testResultFileName))
                 {
                     // For example, with no logged-in user this is
                     // Path/Local/jobRoot/TestResultFolder, built from the options path and the
                     // job root directory.
                     var jobRootDirectory = Path.Combine(Path.Combine(GetDatabaseFolder(), m_jobRootDirectory), Ralsanex.TestFlow.JobManager.Definitions.CommonUtils.TestResultFolder);
                     if(Directory.Exists(jobRootDirectory))
                     {
                         // The extension is stripped again, so callers may pass a name with or
                         // without it.
                         string finalFileName = Path.GetFileNameWithoutExtension(testResultFileName);
                         // Every file whose name starts with the base name followed by a character
                         // that is not a letter or digit is deleted. For example, "R1" matches
                         // "R1.xml" and "R1_log.txt", but not "R10.xml".
                         List<string> files = Directory.GetFiles(jobRootDirectory, finalFileName + "*.*").Where(file => { string name = Path.GetFileName(file); return name.Length == finalFileName.Length || !char.IsLetterOrDigit(name[finalFileName.Length]); }).ToList();
                         files.ForEach(file => { File.Delete(file); });
                     }

                 }
             }
             catch (Exception)
             {
             }
        }
        
        private IResultFile ReadResultFile(Guid dependentEntityUniqueId)
        {
            IResultFileInternal resultFile = null;

             using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
             {
                 command.CommandText =
                     "SELECT * FROM TestResultFile where DependentEntityGuid = :dependentEntityGuid";
                 command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                 using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                 {
                     while (reader.Read())
                     {
                         resultFile = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();

                         resultFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                         resultFile.FileName = (string) reader["FileName"];
                         resultFile.TimeStamp = Utility.GetDateFromSqLiteString(((object)reader["TimeStamp"]).ToString());
                         resultFile.State = byte.Parse(((object) reader["State"]).ToString());
                         resultFile.VersionInCompatibleFields = (string) reader["Json"];
                     }
                 }
             }

            return resultFile;
        }

        
        /// <summary>
        /// Loads one result by its own id for the sync callback. The blank factory instance is
        /// returned unfilled when the job folder is missing, no row matches, or any exception
        /// occurs, including a null job.
        /// </summary>
        private IResultFile ReadTestResultFile(Guid testResultId)
        {
            IResultFileInternal resultFile = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();

            try
            {
                // The job folder is the database folder joined with the job id, the same check
                // UpdateSyncStatus makes.
                string jobDirectory = Path.Combine(GetDatabaseFolder(), m_job.ObjectUniqueIdentifier.ToString());
                if (Directory.Exists(jobDirectory))
                {
                    using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                    {
                        command.CommandText =
                            "SELECT * FROM TestResultFile where ObjectUniqueIdentifier = :testResultId";
                        command.Parameters.AddWithValue("testResultId", testResultId);
                        using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                resultFile.ObjectUniqueIdentifier = (Guid) reader["ObjectUniqueIdentifier"];
                                resultFile.FileName = (string) reader["FileName"];
                                resultFile.TimeStamp = Utility.GetDateFromSqLiteString(((object)reader["TimeStamp"]).ToString());
                                resultFile.State = byte.Parse(((object) reader["State"]).ToString());
                                resultFile.VersionInCompatibleFields = (string) reader["Json"];
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }

            return resultFile;
        }

        /// <summary>
        /// Writes one result row under the given parent test. Because ObjectUniqueIdentifier is the
        /// primary key, INSERT OR REPLACE overwrites an existing row with the same id. That
        /// includes its DependentEntityGuid, so saving under another test moves the row.
        /// </summary>
        private void PersistData(IResultFile jobEntity, Guid dependentEntityUniqueId)
        {
            string query = "INSERT OR REPLACE INTO TestResultFile(DependentEntityGuid,ObjectUniqueIdentifier,FileName,TimeStamp,State,Json) ";
            query += "VALUES(@dependentEntityGuid,@objectUniqueIdentifier,@fileName,@timeStamp,@state,@json)";

            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = query;
                command.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("@fileName", jobEntity.FileName);
                // Stored as text so that Read and ReadAll can parse it back with the matching
                // Utility method.
                command.Parameters.AddWithValue("@timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                command.Parameters.AddWithValue("@state", jobEntity.State);
                command.Parameters.AddWithValue("@json", jobEntity.VersionInCompatibleFields);

                command.ExecuteNonQuery();
            }
        }

        private string GetDatabaseFolder()
        {
            if(m_currentLoggedInUser == null)
            {
                return Path.Combine(m_localPersistencyOptions.Path, "Local");
            }
            return Path.Combine(m_localPersistencyOptions.Path, Path.Combine(m_currentLoggedInUser.UserId, m_currentLoggedInUser.Tenant.AccountName));
        }
    }
}
