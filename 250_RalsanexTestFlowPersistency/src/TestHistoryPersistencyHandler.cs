/*
 * Stores snapshot copies of test entities in the SQLite table TestHistory and rebuilds them from
 * it. Each save inserts a new row under a fresh HistoryId and hands the test's results to
 * TestResultHistoryPersistencyHandler under that same id. Reads then reattach those results by
 * grouping result rows on that id. Before any read or write, the handler checks the table schema:
 * once per instance for ExecutedBy, and for IsPartial/IsPostProcessing, which it adds if they are
 * missing. When the server reports entities as synced, their rows are either deleted or have their
 * sync state updated inside a transaction, and the matching live test in the job is updated too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Holds schema-probe flags as instance state, so every public read or write path first runs
    /// the probes through the same two guarded checks.
    /// </summary>
    class TestHistoryPersistencyHandler : IJobEntitiesPersistencyHandler<ITest>
    {
        readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        readonly TestResultHistoryPersistencyHandler m_testResultHistoryPersistencyHandler;
        /// <summary>
        /// Set only by HasExecutedByColumn. It decides whether ExecutedBy is read in
        /// Read/ReadTestHistory and which INSERT shape PersistData builds.
        /// </summary>
        bool m_testHistoryExecutedByColumnsExists;
        /// <summary>
        /// Becomes true after the first ExecutedBy probe even when the column is absent, so the
        /// probe never repeats. This class never adds ExecutedBy itself.
        /// </summary>
        bool m_readColumnDetails;
        /// <summary>
        /// These stay false after CheckForColumnsExist adds a missing column. If both were missing,
        /// the next call probes again and then finds both. If only one was missing, the other flag
        /// is already true, so no further probe happens.
        /// </summary>
        bool isPartialColumnExists, isPostProcessingColumnExists;

        /// <summary>
        /// Used only by UpdateAllSyncStatus, to find the live test that mirrors a synced history
        /// copy.
        /// </summary>
        IJob m_job;

        public TestHistoryPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory, TestResultHistoryPersistencyHandler testResultHistoryPersistencyHandler, IJob job ) 
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_testResultHistoryPersistencyHandler = testResultHistoryPersistencyHandler;
            m_readColumnDetails = false;
            m_job = job;
        }

        /// <summary>
        /// Uses a plain CREATE TABLE, so the table must not exist yet. The table already has all
        /// three optional columns, so later probes find them and alter nothing.
        /// </summary>
        public bool AddTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = @"CREATE TABLE TestHistory(ObjectUniqueIdentifier guid,HistoryId guid,TestCategory guid,TestIdentifier guid,TestVerdict byte,AcquisitionTime TEXT,TimeStamp TEXT,State Byte,Json TEXT,ExecutedBy TEXT, IsPartial BOOLEAN NOT NULL DEFAULT 0, IsPostProcessing BOOLEAN NOT NULL DEFAULT 0)";
                command.ExecuteNonQuery();
            }
            m_testResultHistoryPersistencyHandler.AddTable();
            return true;
        }

        /// <summary>
        /// dependentEntityUniqueId is not used. The new HistoryId is written back into the entity
        /// itself (see PersistData), while historyEntity is always null.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            return PersistData((ITest)jobEntity, keepHistory);
        }
        /// <summary>
        /// Every element is saved with keepHistory false whatever the argument is, and the method
        /// returns true whatever the individual saves return.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var job in jobEntity)
            {
                PersistData((ITest)job, false);
            }
            return true;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an entity that is not an ITest.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            return DeleteJobEntity((ITest)jobEntity, keepWithFlag);
        }

        public bool JobSyncedToServer(IJob job)
        {
            return true;
        }

        /// <summary>
        /// Returns only rows with State 1. Every other row is deleted from TestHistory once reading
        /// has finished, so calling Read changes the table.
        /// </summary>
        public List<ITest> Read()
        {
            if (!m_readColumnDetails)
            {
                HasExecutedByColumn();
            }

            if(!isPartialColumnExists && !isPostProcessingColumnExists)
            {
                CheckForColumnsExist();
            }

            var tests = new List<ITest>();
            var testInvalidState = new List<ITest>();
            try
            {

                // All result history rows are loaded once and grouped by the HistoryId they were
                // saved under. A missing key in a lookup yields an empty sequence, so a test
                // without results gets an empty list rather than null.
                var resultGroups = m_testResultHistoryPersistencyHandler.ReadAll().ToLookup(c => c.DependentGuid, c => c.Entity);

                using (var sqlCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT * FROM TestHistory"))
                {
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The ITestInternal cast gives access to the setters for the persisted
                            // fields. It throws if the factory returns another type.
                            var test = (ITestInternal)m_persistencyJobEntityFactory.CreateTest();
                            test.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                            test.TestCategory = (Guid)reader["TestCategory"];
                            test.TestIdentifier = (Guid)reader["TestIdentifier"];
                            test.AcquisitionTime = Utility.GetDateFromSqLiteString(reader["AcquisitionTime"].ToString());
                            test.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                            test.State = Byte.Parse(reader["State"].ToString());

                            var result = (ITest)test;
                            var historyID = (Guid)reader["HistoryId"];
                            test.HistoryId = historyID;
                            test.Results = resultGroups[historyID].ToList();

                            // Enum.Parse accepts both a member name and a numeric string, ignoring
                            // case, so either form stored by the insert can be read back.
                            test.Verdict = (TestVerdict)Enum.Parse(typeof(TestVerdict), reader["TestVerdict"].ToString(), true);

                            if (m_testHistoryExecutedByColumnsExists)
                            {
                                // NULL maps to an empty string. This matches PersistData, which
                                // writes an empty string for a null ExecutedBy.
                                test.ExecutedBy = (string)(reader["ExecutedBy"] == DBNull.Value ? String.Empty : reader["ExecutedBy"]);
                            }

                            test.IsHistory = true;
                            // Read without a guard, because CheckForColumnsExist above has ensured
                            // that both columns exist.
                            test.IsPartial = (bool)reader["IsPartial"];
                            test.IsPostProcessing = (bool)reader["IsPostProcessing"];

                            // Example: three rows with State 1, 0 and 2 give one returned test and
                            // two rows queued for deletion.
                            if (result.State == 1)
                            {
                                tests.Add(test);
                            }
                            else
                            {
                                testInvalidState.Add(test);
                            }
                        }
                    }
                }

                // Deletion happens only after the reader is disposed, so no command runs while
                // rows are still being read. It deletes by HistoryId, so only that snapshot row is
                // removed, not its result rows.
                foreach (var test in testInvalidState)
                {
                    DeleteJobEntity(test, false);
                }
            }
            catch (Exception)
            {
                throw;

            }

            return tests;
        }

        /// <summary>
        /// Returns the last matching row the reader yields, or null if there is none. Errors
        /// are passed on to the caller. Unlike Read, it ignores State and does not delete anything.
        /// </summary>
        public ITest ReadTestHistory(Guid testGuid)
        {
            if (!m_readColumnDetails)
            {
                HasExecutedByColumn();
            }

            if (!isPartialColumnExists && !isPostProcessingColumnExists)
            {
                CheckForColumnsExist();
            }

            ITest test = null;
            try
            {

                // All result rows are loaded even though only one test is wanted, because the
                // grouping is the same as in Read.
                var resultGroups = m_testResultHistoryPersistencyHandler.ReadAll().ToLookup(c => c.DependentGuid, c => c.Entity);

                using (var sqlCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT * FROM TestHistory where ObjectUniqueIdentifier = @objectUniqueIdentifier"))
                {
                    sqlCommand.Parameters.AddWithValue("@objectUniqueIdentifier", testGuid);
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        // Each matching row replaces test, so with several snapshots of one object
                        // the last row read is returned.
                        while (reader.Read())
                        {
                            var jobCategory = (ITestInternal)m_persistencyJobEntityFactory.CreateTest();
                            jobCategory.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                            jobCategory.TestCategory = (Guid)reader["TestCategory"];
                            jobCategory.TestIdentifier = (Guid)reader["TestIdentifier"];
                            jobCategory.AcquisitionTime = Utility.GetDateFromSqLiteString(reader["AcquisitionTime"].ToString());
                            jobCategory.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                            jobCategory.State = Byte.Parse(reader["State"].ToString());
                            var jobCategoryInterface = (ITest)jobCategory;
                            var historyID = (Guid)reader["HistoryId"];
                            jobCategory.HistoryId = historyID;
                            jobCategory.Results = resultGroups[historyID].ToList();
                            jobCategory.Verdict = (TestVerdict)Enum.Parse(typeof(TestVerdict), reader["TestVerdict"].ToString(), true);

                            if (m_testHistoryExecutedByColumnsExists)
                            {
                                jobCategory.ExecutedBy = (string)(reader["ExecutedBy"] == DBNull.Value ? String.Empty : reader["ExecutedBy"]);
                            }

                            jobCategory.IsHistory = true;
                            jobCategory.IsPartial = (bool)reader["IsPartial"];
                            jobCategory.IsPostProcessing = (bool)reader["IsPostProcessing"];
                            test = jobCategory;

                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;

            }

            return test;
        }

        public bool UpdateJobEntity(ITest jobentity, bool keepHistory)
        {
            return PersistData(jobentity, keepHistory);
        }

        /// <summary>
        /// Same behaviour as the ISynchroObject batch overload: keepHistory is replaced by false
        /// for every element.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<ITest> jobentity, bool keepHistory)
        {
            foreach (var job in jobentity)
            {
                PersistData(job, false);
            }
            return true;
        }

        /// <summary>
        /// keepWithFlag is not used. The delete matches on HistoryId, which PersistData makes new
        /// for every insert, so it normally removes one snapshot row. The cast throws for an entity
        /// that is not an ITestInternal.
        /// </summary>
        public bool DeleteJobEntity(ITest jobEntity, bool keepWithFlag)
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "delete from TestHistory where HistoryId = @historyId";
                command.Parameters.AddWithValue("@historyId", ((ITestInternal)jobEntity).HistoryId);
                command.ExecuteNonQuery();
            }


            return true;
        }
        /// <summary>
        /// Always inserts a new row and never updates an existing one, so saving the same test
        /// twice leaves two snapshots with different HistoryIds.
        /// </summary>
        bool PersistData(ITest jobentity, bool keepHistory)
        {
            if (!m_readColumnDetails)
            {
                HasExecutedByColumn();
            }

            if (!isPartialColumnExists && !isPostProcessingColumnExists)
            {
                CheckForColumnsExist();
            }

            // The column list and the value list must agree: the ExecutedBy column and @executedBy
            // are both present only when the probe found the column, or both absent.
            var query = m_testHistoryExecutedByColumnsExists ?
                "INSERT INTO TestHistory(ObjectUniqueIdentifier,HistoryId,TestCategory,TestIdentifier,TestVerdict,AcquisitionTime,TimeStamp,State,Json,ExecutedBy,IsPartial,IsPostProcessing) VALUES" :
                "INSERT INTO TestHistory(ObjectUniqueIdentifier,HistoryId,TestCategory,TestIdentifier,TestVerdict,AcquisitionTime,TimeStamp,State,Json,IsPartial,IsPostProcessing) VALUES";


            query += m_testHistoryExecutedByColumnsExists ?
     "(@objectUniqueIdentifier,@historyId,@testCategory,@testIdentifier,@testVerdict,@acquisitionTime,@timeStamp,@state,@json,@executedBy,@isPartial,@isPostProcessing)" :
     "(@objectUniqueIdentifier,@historyId,@testCategory,@testIdentifier,@testVerdict,@acquisitionTime,@timeStamp,@state,@json,@isPartial,@isPostProcessing)";


            // Each call gets its own id. It links this row to the result rows saved below and
            // becomes the entity's HistoryId.
            var histId = Guid.NewGuid();

            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = query;
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobentity.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("historyId", histId);
                command.Parameters.AddWithValue("testCategory", jobentity.TestCategory);
                command.Parameters.AddWithValue("testIdentifier", jobentity.TestIdentifier);
                command.Parameters.AddWithValue("testVerdict", jobentity.Verdict);
                command.Parameters.AddWithValue("acquisitionTime", Utility.GetSqLiteDateString(jobentity.AcquisitionTime));
                command.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobentity.TimeStamp));
                command.Parameters.AddWithValue("state", jobentity.State);
                // The Json column is filled from VersionInCompatibleFields.
                command.Parameters.AddWithValue("json", jobentity.VersionInCompatibleFields);

                if (m_testHistoryExecutedByColumnsExists)
                {
                    var executedBy = string.Empty;

                    if (jobentity.ExecutedBy != null)
                    {
                        executedBy = jobentity.ExecutedBy;
                    }
                    command.Parameters.AddWithValue("executedBy", executedBy);
                }

                command.Parameters.AddWithValue("IsPartial", jobentity.IsPartial);
                command.Parameters.AddWithValue("IsPostProcessing", jobentity.IsPostProcessing);

                // The id is written into the entity before the insert runs. If ExecuteNonQuery
                // throws, the entity already carries a HistoryId that has no row.
                var historyEntity = jobentity as IEntityHistory;

                if (historyEntity != null)
                {
                    historyEntity.HistoryId = histId;
                    historyEntity.IsHistory = true;
                }

                command.ExecuteNonQuery();

                // Results are saved after the test row and under the same histId. This is the key
                // Read later uses to regroup them. Both writes sit outside any transaction here.
                m_testResultHistoryPersistencyHandler.SaveJobEntity(jobentity.Results, histId, keepHistory);
            }

            return true;
        }

        /// <summary>
        /// Only entities with State 0 are handled. A synced copy with no stored results has its row
        /// deleted, and one with results has its sync state updated.
        /// </summary>
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            foreach (var changeEntity in changeEntities)
            {
                if (changeEntity.State == 0)
                {
                    // Result rows are found by HistoryId, which is the key PersistData used to
                    // save them.
                    var loadedResults = m_testResultHistoryPersistencyHandler.Read(((ITestInternal)changeEntity).HistoryId);
                    if (!loadedResults.Any())
                    {
                        DeleteJobEntity(changeEntity, false);
                    }
                    else
                    {
                        UpdateAllSyncStatus(changeEntity);
                    }
                }
            }
        }

        /// <summary>
        /// The transaction covers both the persisted sync-state change and the copy into the live
        /// test, and commits only if neither step throws.
        /// </summary>
        void UpdateAllSyncStatus<T>(T synchroEntity) where T : Ralsanex.TestFlow.JobManager.Definitions.ISynchroObject
        {
            using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                // ReadTestHistory and UpdateSyncStatus are passed as delegates for the entity to
                // call.
                synchroEntity.UpdatePersistencySyncStatus(ReadTestHistory, UpdateSyncStatus);

                // Matches by ObjectUniqueIdentifier and skips null entries. If no live test
                // matches, only the stored rows change.
                var completeTest = m_job.Tests.FirstOrDefault(x=>x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                if(completeTest != null)
                {
                    completeTest.UpdateSyncStateFromSyncCopy(synchroEntity);
                }

                transaction.Commit();
            }
        }


        /// <summary>
        /// Matches on ObjectUniqueIdentifier rather than HistoryId, so every stored snapshot of
        /// that object gets the same State.
        /// </summary>
        void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {

                command.CommandText = "UPDATE TestHistory SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        void HasExecutedByColumn()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(TestHistory)";

                using (var reader = command.ExecuteReader())
                {
                    var nameIndex = reader.GetOrdinal("Name");
                    while (reader.Read())
                    {
                        if (reader.GetString(nameIndex).Equals("ExecutedBy"))
                        {
                            m_testHistoryExecutedByColumnsExists = true;
                            break;
                        }
                    }

                    reader.Close();
                }
            }

            m_readColumnDetails = true;
        }

        /// <summary>
        /// Probes for both columns in one pass and stops early once both are found. It then adds
        /// whichever is missing.
        /// </summary>
        void CheckForColumnsExist()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(TestHistory)";

                using (var reader = command.ExecuteReader())
                {
                    var nameIndex = reader.GetOrdinal("Name");
                    while (reader.Read())
                    {
                        if (reader.GetString(nameIndex).Equals("IsPartial"))
                        {
                            isPartialColumnExists = true;
                        }

                        if (reader.GetString(nameIndex).Equals("IsPostProcessing"))
                        {
                            isPostProcessingColumnExists = true;
                        }

                        if (isPartialColumnExists && isPostProcessingColumnExists)
                        {
                            break;
                        }
                    }

                    reader.Close();
                }
            }

            // New columns default to 0, so rows that existed before the column was added read back
            // as false in Read and ReadTestHistory.
            if (!isPartialColumnExists)
            {
                AddIsPartialColumnInTestHistoryTable();
            }

            if(!isPostProcessingColumnExists)
            {
                AddIsPostProcessingColumnInTestHistoryTable();
            }
        }

        void AddIsPartialColumnInTestHistoryTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "ALTER TABLE TestHistory ADD IsPartial BOOLEAN NOT NULL DEFAULT 0";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same pattern for IsPostProcessing: it runs only when the scan did not find the column,
        /// and existing rows get 0.
        /// </summary>
        void AddIsPostProcessingColumnInTestHistoryTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "ALTER TABLE TestHistory ADD IsPostProcessing BOOLEAN NOT NULL DEFAULT 0";
                command.ExecuteNonQuery();
            }
        }
    }
}
