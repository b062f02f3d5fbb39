using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// This class manages the persistency of the Tests table of job in the persistency layer.
    /// </summary>
    internal class TestsPersistencyHandler : IJobEntitiesPersistencyHandler<ITest>, IPersistencyHandler
    {
        #region Global variables

        /// <summary>
        /// Represents the sqlite connection.
        /// </summary>
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;

        /// <summary>
        /// Represents the persistency job entity factory.
        /// </summary>
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;

        /// <summary>
        /// Represents the test configuration file persistency handler.
        /// </summary>
        private readonly TestConfigurationFilePersistencyHandler m_configurationFilePersistencyHandler;

        /// <summary>
        /// Represents the test user comment persistency handler.
        /// </summary>
        private readonly TestUserCommentPersistencyHandler m_userCommentPersistencyHandler;

        /// <summary>
        /// Represents the test result file persistency handler.
        /// </summary>
        private readonly TestResultFilePersistencyHandler m_testResultFilePersistencyHandler;

        /// <summary>
        /// Represents the test history handler.
        /// </summary>
        private readonly TestHistoryPersistencyHandler m_testHistoryPersistencyHandler;

        /// <summary>
        /// Represents the test attachment file persistency handler.
        /// </summary>
        private readonly TestAttachmentFilePersistencyHandler testAttachmentFilePersistenceHandler;

        /// <summary>
        /// Indicates whether any read test is dirty.
        /// </summary>
        private bool m_isAnyTestDirty;

        /// <summary>
        /// Indicates whether database has ExecutedBy column  
        /// </summary>
        private bool m_testExecutedByColumnExists;

        /// <summary>
        /// Indicates whether column details are being read
        /// </summary>
        private bool m_readColumnDetails;

        /// <summary>
        /// Represents the job entity
        /// </summary>
        private IJob m_job;

        /// <summary>
        /// Defines whether IsPartial column exists or not
        /// </summary>
        private bool isPartialColumnExists;

        /// <summary>
        /// Defines whether IsPostProcessing column exists or not
        /// </summary>
        private bool isPostProcessingColumnExists;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TestsPersistencyHandler"/> class.
        /// </summary>
        /// <param name="sqliteConnectionAdapter">Represents the sqlite connection adapter.</param>
        /// <param name="persistencyJobEntityFactory">Represents the persistency job entity factory.</param>
        /// <param name="configurationFilePersistencyHandler">Represents the test configuration file persistency handler.</param>
        /// <param name="userCommentPersistencyHandler">Represents the test user comment persistency handler.</param>
        /// <param name="testResultFilePersistencyHandler">Represents the test result file persistency handler.</param>
        /// <param name="testHistoryPersistencyHandler">Represents the test history persistency handler.</param>
        /// <param name="testAttachmentFilePersistencyHandler">Represents the test attachment file persistency handler.</param>
        public TestsPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter,
                                       IPersistencyJobEntityFactory persistencyJobEntityFactory,
                                        TestConfigurationFilePersistencyHandler configurationFilePersistencyHandler,
                                        TestUserCommentPersistencyHandler userCommentPersistencyHandler,
                                        TestResultFilePersistencyHandler testResultFilePersistencyHandler,
                                        TestHistoryPersistencyHandler testHistoryPersistencyHandler,
                                        TestAttachmentFilePersistencyHandler testAttachmentFilePersistencyHandler,
                                        IJob job)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_configurationFilePersistencyHandler = configurationFilePersistencyHandler;
            m_userCommentPersistencyHandler = userCommentPersistencyHandler;
            m_testResultFilePersistencyHandler = testResultFilePersistencyHandler;
            m_testHistoryPersistencyHandler = testHistoryPersistencyHandler;
            this.testAttachmentFilePersistenceHandler = testAttachmentFilePersistencyHandler;
            this.m_readColumnDetails = false;
            this.m_job = job;
        }

        #endregion

        #region Read Function

        /// <summary>
        /// Adds the table to the database.
        /// </summary>
        /// <returns>Represents the success/failure.</returns>
        public bool AddTable()
        {
            using (ISQLiteCommandAdapter sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // New databases get IsPartial and IsPostProcessing directly; older ones receive
                // them through CheckForColumnsExist.
                sqliteCommandAdapter.CommandText = "CREATE TABLE Test" +
                    "(ObjectUniqueIdentifier guid PRIMARY KEY," +
                    "TestCategory guid," +
                    "TestIdentifier guid," +
                    "TestVerdict byte," +
                    "AcquisitionTime TEXT," +
                    "TimeStamp TEXT," +
                    "State Byte," +
                    "Json string," +
                    "ExecutedBy TEXT," +
                    "IsDeleted BOOLEAN NOT NULL DEFAULT 0," +
                    "IsPartial BOOLEAN NOT NULL DEFAULT 0," +
                    "IsPostProcessing BOOLEAN NOT NULL DEFAULT 0)";

                sqliteCommandAdapter.ExecuteNonQuery();
            }

            // The history table is created together with the Test table.
            m_testHistoryPersistencyHandler.AddTable();
            return true;
        }

        /// <summary>
        /// Updates the job entity.
        /// </summary>
        /// <param name="jobentity">The jobentity.</param>
        /// <param name="dependentEntityUniqueId">Represents the dependent entity unique identifier.</param>
        /// <param name="keepHistory">Represents whether to maintain history.</param>
        /// <param name="historyEntity">History after updating</param>
        /// <returns>
        /// Represents the success/failure.
        /// </returns>
        public bool UpdateJobEntity(ISynchroObject jobentity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            return PersistData((ITest)jobentity, keepHistory, out historyEntity);
        }

        /// <summary>
        /// Updates the job entity.
        /// </summary>
        /// <param name="jobEntities">List of synchro objects.</param>
        /// <param name="dependentEntityUniqueId">The dependent entity unique id.</param>
        /// <param name="keepHistory">Represents whether to maintain history.</param>
        /// <returns>Represents the success/failure.</returns>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (ISynchroObject testEntity in jobEntities)
            {
                ISynchroObject testHistoryEntity;
                PersistData((ITest)testEntity, keepHistory, out testHistoryEntity);
            }

            return true;
        }

        /// <summary>
        /// Updates the job entity.
        /// </summary>
        /// <param name="jobentity">The jobentity.</param>
        /// <param name="keepHistory">Represents whether to maintain history.</param>
        /// <returns>
        /// Represents the success/failure.
        /// </returns>
        public bool UpdateJobEntity(ITest jobentity, bool keepHistory)
        {
            ISynchroObject historyEntity;
            return PersistData(jobentity, keepHistory, out historyEntity);
        }

        /// <summary>
        /// Deletes the job entity.
        /// </summary>
        /// <param name="jobentity">The jobentity.</param>
        /// <param name="keepWithFlag">if set to <c>true</c> [keep with flag].</param>
        /// <returns>
        /// Represents the success/failure.
        /// </returns>
        public bool DeleteJobEntity(ISynchroObject jobentity, bool keepWithFlag)
        {
            return DeleteJobEntity((ITest)jobentity, keepWithFlag);
        }

        /// <summary>
        /// Deletes the job entities.
        /// </summary>
        /// <param name="jobEntities">The job entities.</param>
        /// <param name="keepWithFlag">if set to <c>true</c> [keep with flag].</param>
        /// <returns>
        /// Represents the success/failure.
        /// </returns>
        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (ISynchroObject job in jobEntities)
            {
                // Every entity here is deleted outright, never just flagged.
                DeleteJobEntity(job, false);
            }

            return true;
        }

        /// <summary>
        /// Notifies the JobWatcher class that the job has been safely synced to the server.
        /// </summary>
        /// <param name="job">Represents the job whose status needs to be updated.</param>
        /// <returns>True if status set successfully. False, otherwise.</returns>
        public bool JobSyncedToServer(IJob job)
        {
            // A job with no tests, or a null test list, is reported as successful without any
            // database work.
            if (job.Tests != null && job.Tests.Any())
            {
                EntitySyncedToServer(job.Tests);
            }

            return true;
        }

        /// <summary>
        /// Notifies the session that the entity has been safely synced to the server.
        /// </summary>
        /// <typeparam name="T">Represents the type of entity.</typeparam>
        /// <param name="changeEntities">Represents the list of entinties that have been synced.</param>
        /// <remarks>This method only sets job entities that have been cached.</remarks>
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities)
            where T : ISynchroObject
        {
            if (changeEntities.Any())
            {
                // History entries go to the history handler; only current tests update the Test
                // table and the in-memory job.
                List<T> historyEntities = changeEntities.Where(i => ((ITestInternal)i).IsHistory).ToList();
                if (historyEntities.Any())
                {
                    m_testHistoryPersistencyHandler.EntitySyncedToServer(historyEntities);
                }

                List<T> testEntities = changeEntities.Where(i => !((ITestInternal)i).IsHistory).ToList();
                if (testEntities.Any())
                {
                    UpdateAllSyncStatus(testEntities);

                    // Tests that are flagged as deleted and now report Synced are removed from the
                    // table for good, together with their child files.
                    IEnumerable<T> markedDeletedTestsSynced = testEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == (byte)SyncObjectState.Synced);
                    DeleteJobEntities(markedDeletedTestsSynced.Cast<ISynchroObject>(), false);
                }
            }
        }

        /// <summary>
        /// Updates all sync status.
        /// </summary>
        /// <typeparam name="T">Represents the type of entity.</typeparam>
        /// <param name="synchroEntities">The synchro entities.</param>
        /// <remarks>This call is made for Synced, TransferInProgress and Failed state. These states are returned by the server for test entities.</remarks>
        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities)
            where T : ISynchroObject
        {
            // All state updates for the batch are committed together in one transaction.
            using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (T synchroEntity in synchroEntities)
                {
                    synchroEntity.UpdatePersistencySyncStatus(ReadTestTable, UpdateSyncStatus);

                    // The copy held by the job receives the new sync state so that memory matches
                    // the stored State.
                    var test = m_job.Tests.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (test != null)
                    {
                        test.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Updates the state of the sync object in database.
        /// </summary>
        /// <param name="objectUniqueIdentifier">The object unique identifier.</param>
        /// <param name="isSynced">The is synced.</param>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "UPDATE Test SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads all the job entities.
        /// </summary>
        /// <returns>Returns the list of job entities in the persistency.</returns>
        public List<ITest> Read()
        {
            var testEntities = new List<ITest>();

            try
            {
                ILookup<Guid, ITestConfigurationFile> configFiles = m_configurationFilePersistencyHandler.ReadAll().ToLookup(c => c.DependentGuid, c => c.Entity);

                ILookup<Guid, IResultFile> resultFiles = m_testResultFilePersistencyHandler.ReadAll().ToLookup(c => c.DependentGuid, c => c.Entity);

                ILookup<Guid, ITestUserComment> userComments = m_userCommentPersistencyHandler.ReadAll().ToLookup(c => c.DependentGuid, c => c.Entity);

                // The ExecutedBy lookup runs once per handler instance, since HasExecutedByColumn
                // sets m_readColumnDetails after the first schema query.
                if (!m_readColumnDetails)
                {
                    HasExecutedByColumn();
                }

                // The check runs only while both flags are false; once either column is known to
                // exist it never runs again, and CheckForColumnsExist adds whichever column is
                // missing.
                if (!isPartialColumnExists && !isPostProcessingColumnExists)
                {
                    CheckForColumnsExist();
                }

                using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT * FROM Test"))
                {
                    using (ISQLiteDataReaderAdapter dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ITestInternal jobEntity = (ITestInternal)m_persistencyJobEntityFactory.CreateTest();

                            Guid guid = (Guid)dataReader["ObjectUniqueIdentifier"];
                            jobEntity.ObjectUniqueIdentifier = guid;
                            jobEntity.TestCategory = (Guid)dataReader["TestCategory"];
                            jobEntity.TestIdentifier = (Guid)dataReader["TestIdentifier"];
                            jobEntity.AcquisitionTime = Utility.GetDateFromSqLiteString(dataReader["AcquisitionTime"].ToString());
                            jobEntity.TimeStamp = Utility.GetDateFromSqLiteString(dataReader["TimeStamp"].ToString());
                            jobEntity.State = byte.Parse(dataReader["State"].ToString());
                            jobEntity.IsDeleted = (bool)dataReader["IsDeleted"];

                            ITest test = jobEntity;

                            // m_isAnyTestDirty is only ever set to true, never reset, by a read.
                            if (test.State == (byte)SyncObjectState.Dirty)
                            {
                                m_isAnyTestDirty = true;
                            }

                            // The lookups return an empty sequence for a test with no children, so
                            // a test without files or comment still gets empty lists.
                            List<ITestConfigurationFile> testConfigs = configFiles[test.ObjectUniqueIdentifier].ToList();
                            foreach (ITestConfigurationFile file in testConfigs)
                            {
                                ((ITestConfigurationFileInternal)file).TestId = guid;
                            }

                            jobEntity.ConfigurationFiles = testConfigs;
                            jobEntity.Results = resultFiles[test.ObjectUniqueIdentifier].ToList();

                            // Only the first stored comment per test is attached; any others are
                            // ignored.
                            var comment = userComments[test.ObjectUniqueIdentifier].ToList().FirstOrDefault();

                            if (comment != null)
                            {
                                ((ITestUserCommentInternal)comment).TestId = guid;
                                jobEntity.Comment = comment;
                            }

                            // The verdict is stored by its enum name or number and parsed
                            // case-insensitively back into TestVerdict.
                            jobEntity.Verdict = (TestVerdict)Enum.Parse(typeof(TestVerdict), dataReader["TestVerdict"].ToString(), true);
                            jobEntity.VersionInCompatibleFields = (string)dataReader["Json"];

                            if (m_testExecutedByColumnExists)
                            {
                                // A null ExecutedBy value is read back as an empty string,
                                // matching the save path, which never writes null.
                                jobEntity.ExecutedBy = dataReader["ExecutedBy"] == DBNull.Value ? string.Empty : (string)(dataReader["ExecutedBy"]);
                            }

                            jobEntity.AttachmentFiles = this.testAttachmentFilePersistenceHandler.Read(guid);
                            jobEntity.IsPartial = (bool)dataReader["IsPartial"];
                            jobEntity.IsPostProcessing = (bool)dataReader["IsPostProcessing"];

                            testEntities.Add(test);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return testEntities;
        }

        /// <summary>
        /// Read test table entity with respect to GUID
        /// </summary>
        /// <param name="testGuid">Entity GUID</param>
        /// <returns>Returns ITest entity</returns>
        private ITest ReadTestTable(Guid testGuid)
        {
            ITest test = null;

            try
            {
                if (!m_readColumnDetails)
                {
                    HasExecutedByColumn();
                }

                if (!isPartialColumnExists && !isPostProcessingColumnExists)
                {
                    CheckForColumnsExist();
                }

                // All result files are loaded and grouped here, even though only one test is read.
                ILookup<Guid, IResultFile> resultFiles = m_testResultFilePersistencyHandler.ReadAll().ToLookup(c => c.DependentGuid, c => c.Entity);

                using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT * FROM Test where ObjectUniqueIdentifier = @objectUniqueIdentifier"))
                {
                    command.Parameters.AddWithValue("@objectUniqueIdentifier", testGuid);

                    using (ISQLiteDataReaderAdapter dataReader = command.ExecuteReader())
                    {
                        // ObjectUniqueIdentifier is the primary key, so at most one row is
                        // returned; null is returned when there is no match or the read fails.
                        while (dataReader.Read())
                        {
                            ITestInternal jobEntity = (ITestInternal)m_persistencyJobEntityFactory.CreateTest();

                            jobEntity.ObjectUniqueIdentifier = (Guid)dataReader["ObjectUniqueIdentifier"];
                            jobEntity.TestCategory = (Guid)dataReader["TestCategory"];
                            jobEntity.TestIdentifier = (Guid)dataReader["TestIdentifier"];
                            test = jobEntity;
                            jobEntity.AcquisitionTime = Utility.GetDateFromSqLiteString(dataReader["AcquisitionTime"].ToString());
                            jobEntity.TimeStamp = Utility.GetDateFromSqLiteString(dataReader["TimeStamp"].ToString());
                            jobEntity.State = byte.Parse(dataReader["State"].ToString());
                            jobEntity.IsDeleted = (bool)dataReader["IsDeleted"];
                            jobEntity.Results = resultFiles[test.ObjectUniqueIdentifier].ToList();
                            jobEntity.Verdict = (TestVerdict)Enum.Parse(typeof(TestVerdict), dataReader["TestVerdict"].ToString(), true);
                            jobEntity.VersionInCompatibleFields = (string)dataReader["Json"];

                            if (m_testExecutedByColumnExists)
                            {
                                jobEntity.ExecutedBy = dataReader["ExecutedBy"] == DBNull.Value ? string.Empty : (string)(dataReader["ExecutedBy"]);
                            }

                            jobEntity.AttachmentFiles = this.testAttachmentFilePersistenceHandler.Read(testGuid);
                            jobEntity.IsPartial = (bool)dataReader["IsPartial"];
                            jobEntity.IsPostProcessing = (bool)dataReader["IsPostProcessing"];

                            test = jobEntity;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return test;
        }

        #endregion

        #region Save Functions

        /// <summary>
        /// Saves the job entity.
        /// </summary>
        /// <param name="jobentity">The job entity.</param>
        /// <param name="keepHistory">Represents whether to maintain history.</param>
        /// <returns>
        /// Represents the success/failure.
        /// </returns>
        public bool SaveJobEntity(IEnumerable<ITest> jobentity, bool keepHistory)
        {
            foreach (ITest testEntity in jobentity)
            {
                ISynchroObject history;
                PersistData(testEntity, keepHistory, out history);
            }

            return true;
        }

        /// <summary>
        /// Deletes the job entity.
        /// </summary>
        /// <param name="jobEntity">The job entity.</param>
        /// <param name="keepWithFlag">if set to <c>true</c> [keep with flag].</param>
        /// <returns>
        /// Represents the success/failure.
        /// </returns>
        public bool DeleteJobEntity(ITest jobEntity, bool keepWithFlag)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // With the flag set the row is kept, marked deleted and set dirty so the deletion
                // can still be synced; otherwise the row is removed. In both cases the child
                // configuration, result, comment and attachment rows are deleted.
                if (keepWithFlag)
                {
                    command.CommandText = "Update Test set IsDeleted = @isDeleted, State=@isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    command.CommandText = "delete from Test where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }

                command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();

                m_configurationFilePersistencyHandler.DeleteJobEntity(jobEntity.ObjectUniqueIdentifier);
                m_testResultFilePersistencyHandler.DeleteJobEntity(jobEntity.ObjectUniqueIdentifier);
                m_userCommentPersistencyHandler.DeleteJobEntity(jobEntity.ObjectUniqueIdentifier);
                this.testAttachmentFilePersistenceHandler.DeleteJobEntity(jobEntity.ObjectUniqueIdentifier);
            }

            return true;
        }

        /// <summary>
        /// Saves the job entity.
        /// </summary>
        /// <param name="jobEntity">The jobentity.</param>
        /// <param name="keepHistory">Represents whether to maintain history.</param>
        /// <param name="history">The History.</param>
        /// <returns>
        /// Represents the success/failure.
        /// </returns>
        private bool PersistData(ITest jobEntity, bool keepHistory, out ISynchroObject history)
        {
            // Saves of the same test object are serialized here, so the history check and the
            // following insert or replace for one test do not interleave.
            lock (jobEntity)
            {
                // Missing IsPartial and IsPostProcessing columns must be added before the insert
                // below, which always names both columns.
                if (!isPartialColumnExists && !isPostProcessingColumnExists)
                {
                    CheckForColumnsExist();
                }

                history = null;

                // Don't maintain history for the session tests.
                if (keepHistory)
                {
                    // Get the test from the persistency layer
                    ITest existingTest = ReadTestTable(jobEntity.ObjectUniqueIdentifier);

                    // History is saved only when a stored copy exists, its acquisition time
                    // differs from the incoming one and it is still Dirty; a test that was never
                    // saved, was re-saved with the same acquisition time, or is already synced
                    // produces no history.
                    if (m_testHistoryPersistencyHandler != null)
                        if (existingTest != null && jobEntity.AcquisitionTime != existingTest.AcquisitionTime && existingTest.State == (byte)SyncObjectState.Dirty)
                        {
                            // If the test is an iOLM/Partial test then save test and test configuration file history
                            if (existingTest.IsPartial)
                            {
                                SaveTestHistory(out history, existingTest);
                            }
                            else
                            {
                                // If the test ran for rest of the test verdicts then save the test and test configuration file history
                                if (existingTest.Verdict != TestVerdict.NotDone)
                                {
                                    SaveTestHistory(out history, existingTest);
                                }
                            }

                        }
                }

                if (!m_readColumnDetails)
                {
                    HasExecutedByColumn();
                }

                using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    // The ExecutedBy column is written only when the schema check found it, so
                    // older databases without the column still accept the insert. INSERT OR
                    // REPLACE keys on ObjectUniqueIdentifier, so saving an existing test
                    // overwrites its whole row and resets IsDeleted to its default of 0.
                    command.CommandText = m_testExecutedByColumnExists ?
                                      "INSERT OR REPLACE INTO Test(ObjectUniqueIdentifier,TestCategory,TestIdentifier,TestVerdict,AcquisitionTime,TimeStamp,State,Json,ExecutedBy,IsPartial,IsPostProcessing) VALUES(:objectUniqueIdentifier,:testCategory,:testIdentifier,:testVerdict,:acquisitionTime,:timeStamp,:state,:json,:executedBy,:IsPartial,:IsPostProcessing)" :
                                      "INSERT OR REPLACE INTO Test(ObjectUniqueIdentifier,TestCategory,TestIdentifier,TestVerdict,AcquisitionTime,TimeStamp,State,Json,IsPartial,IsPostProcessing) VALUES(:objectUniqueIdentifier,:testCategory,:testIdentifier,:testVerdict,:acquisitionTime,:timeStamp,:state,:json,:IsPartial,:IsPostProcessing)";

                    command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                    command.Parameters.AddWithValue("testCategory", jobEntity.TestCategory);
                    command.Parameters.AddWithValue("testIdentifier", jobEntity.TestIdentifier);
                    command.Parameters.AddWithValue("testVerdict", jobEntity.Verdict);
                    command.Parameters.AddWithValue("acquisitionTime", Utility.GetSqLiteDateString(jobEntity.AcquisitionTime));
                    command.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                    command.Parameters.AddWithValue("state", jobEntity.State);
                    command.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);

                    if (m_testExecutedByColumnExists)
                    {
                        string executedBy = string.Empty;
                        if (jobEntity.ExecutedBy != null)
                        {
                            executedBy = jobEntity.ExecutedBy;
                        }

                        command.Parameters.AddWithValue("ExecutedBy", executedBy);
                    }

                    command.Parameters.AddWithValue("IsPartial", jobEntity.IsPartial);
                    command.Parameters.AddWithValue("IsPostProcessing", jobEntity.IsPostProcessing);
                    command.ExecuteNonQuery();
                }

                // Save the configuration files
                IEnumerable<ITestConfigurationFile> persistedConfigFiles = m_configurationFilePersistencyHandler.Read(jobEntity.ObjectUniqueIdentifier);

                // Persisted configuration files absent from the entity are removed before the
                // remaining ones are written, so the stored set ends up matching the entity's
                // list.
                IEnumerable<ITestConfigurationFile> configFilesToBeDeleted = persistedConfigFiles.Except(jobEntity.ConfigurationFiles);
                foreach (ITestConfigurationFile configFile in configFilesToBeDeleted)
                {
                    m_configurationFilePersistencyHandler.DeleteJobEntity(configFile, false);
                }

                // Except compares the entities with their default equality, so a configuration
                // file counts as changed whenever it does not match any persisted entry.
                IEnumerable<ITestConfigurationFile> configFilesToBeUpdated = jobEntity.ConfigurationFiles.Except(persistedConfigFiles);
                foreach (ITestConfigurationFile configFile in configFilesToBeUpdated)
                {
                    m_configurationFilePersistencyHandler.UpdateJobEntity(configFile, jobEntity.ObjectUniqueIdentifier, keepHistory);
                }

                // Save the result files
                List<IResultFile> persistedResults = m_testResultFilePersistencyHandler.Read(jobEntity.ObjectUniqueIdentifier);

                // Delete all the result files which are not in the new test entity
                var persistedResultIds = persistedResults.Select(r => r.ObjectUniqueIdentifier);
                var testResultIds = jobEntity.Results.Select(r => r.ObjectUniqueIdentifier);
                IEnumerable<Guid> extraResultIds = persistedResultIds.Except(testResultIds);
                IEnumerable<IResultFile> resultFiles = persistedResults.Where(x => extraResultIds.Contains(x.ObjectUniqueIdentifier));
                foreach (IResultFile result in resultFiles)
                {
                    m_testResultFilePersistencyHandler.DeleteJobEntity(result, false);
                }

                // Update
                foreach (IResultFile result in jobEntity.Results)
                {
                    m_testResultFilePersistencyHandler.UpdateJobEntity(result, jobEntity.ObjectUniqueIdentifier, keepHistory);
                }


                // The comment is passed as it stands, including null when the test has none.
                m_userCommentPersistencyHandler.UpdateJobEntity(jobEntity.Comment, jobEntity.ObjectUniqueIdentifier, keepHistory);

                foreach (var attachmentFile in jobEntity.AttachmentFiles)
                {
                    this.testAttachmentFilePersistenceHandler.UpdateJobEntity(attachmentFile, jobEntity.ObjectUniqueIdentifier, keepHistory);
                }
            }

            return true;
        }

        /// <summary>
        /// This function saves the test and test configuration files along with updated state as History
        /// </summary>
        /// <param name="history">Out: History entity of ISynchroObject</param>
        /// <param name="test">The test.</param>
        private void SaveTestHistory(out ISynchroObject history, ITest test)
        {
            // The stored copy is saved to the history table as it was before the new save, and is
            // also handed back to the caller as the history entity.
            m_testHistoryPersistencyHandler.SaveJobEntity(new[] { test }, true);
            history = test;
        }

        /// <summary>
        /// Defines whether the database contains ExecutedBy column or not ?
        /// </summary>
        private void HasExecutedByColumn()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(Test)";

                using (var reader = command.ExecuteReader())
                {
                    int nameIndex = reader.GetOrdinal("Name");
                    while (reader.Read())
                    {
                        if (reader.GetString(nameIndex).Equals("ExecutedBy"))
                        {
                            m_testExecutedByColumnExists = true;
                            break;
                        }
                    }

                    reader.Close();
                }

                m_readColumnDetails = true;
            }
        }

        /// <summary>
        /// Checks for new test table columns : IsPartial & IsPostProcessing
        /// </summary>
        private void CheckForColumnsExist()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(Test)";

                using (var reader = command.ExecuteReader())
                {
                    int nameIndex = reader.GetOrdinal("Name");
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
                        // The scan stops early once both columns have been found.
                        if (isPartialColumnExists && isPostProcessingColumnExists)
                        {
                            break;
                        }
                    }

                    reader.Close();
                }
            }

            // Each missing column is added with NOT NULL DEFAULT 0, so existing rows read as
            // false.
            if (!isPartialColumnExists)
            {
                this.AddIsPartialColumnInTestTable();
            }

            if (!isPostProcessingColumnExists)
            {
                this.AddIsPostProcessingColumnInTestTable();
            }
        }

        /// <summary>
        /// Updates the Test table with new column IsPartial
        /// </summary>
        private void AddIsPartialColumnInTestTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "ALTER TABLE Test ADD IsPartial BOOLEAN NOT NULL DEFAULT 0";

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates the Test table with new column IsPostProcessing
        /// </summary>
        private void AddIsPostProcessingColumnInTestTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "ALTER TABLE Test ADD IsPostProcessing BOOLEAN NOT NULL DEFAULT 0";

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Check is IsPartial boolean for iOLM test
        /// </summary>
        /// <param name="job"> Current job</param>
        /// <param name="testCategory">Test Category</param>
        /// <param name="testVerdict">Test Verdict</param>
        /// <returns>Return value is true/false</returns>
        public static bool CheckIsPartialForIolmTest(IJob job, Guid testCategory, TestVerdict testVerdict)
        {
            bool isPartial = false;
            // Only the first category with a matching id is checked; an unknown category gives
            // false.
            var testdetails = job.TestCategories.Where(a => a.ObjectUniqueIdentifier.Equals(testCategory)).Select(a => new { a.Type }).ToList();


            // A test counts as partial only when its category type is iOLM and it has not been
            // started yet.
            if (testdetails.Any() && (testdetails.FirstOrDefault().Type == "iOLM") && (testVerdict.Equals(TestVerdict.NotDone)))
            {
                isPartial = true;
            }

            return isPartial;
        }
        #endregion
    }
}
