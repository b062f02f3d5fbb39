/*
 * Stores test configuration file entities as rows of the SQLite table ConfigurationFile, where
 * each row is keyed by the object's unique identifier and grouped under a dependent entity guid
 * (the owning test), and can copy older versions into ConfigurationFileHistory. Every save and
 * update path ends in PersistData, which can first snapshot the stored row to history and then
 * writes with INSERT OR REPLACE. Read, ReadAll and ReadTestConfigurationFile rebuild entities from
 * rows through the factory. After a server sync, EntitySyncedToServer sets sync states inside one
 * transaction through two callbacks, mirrors them onto the matching test of the constructor's job,
 * and then hard-deletes soft-deleted rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    internal class TestConfigurationFilePersistencyHandler : IDependentJobEntityPersistencyHandler<ITestConfigurationFile>
    {
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// Job whose Tests are searched in UpdateAllSyncStatus. This is always the constructor's
        /// job, even when JobSyncedToServer is called with another one.
        /// </summary>
        private readonly IJob m_job;

        public TestConfigurationFilePersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory, IJob job)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_job = job;
        }

        public bool AddTable()
        {
            return true;
        }

        /// <summary>
        /// Never produces a history entity: the out value is always null, even when keepHistory
        /// causes a history row to be written.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            return UpdateJobEntity((ITestConfigurationFile)jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Persists each entity in order and always returns true. If an element is not an
        /// ITestConfigurationFile, the cast throws part way through, and the earlier elements stay
        /// written.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntities)
            {
                PersistData((ITestConfigurationFile)entity, dependentEntityUniqueId, keepHistory);
            }

            return true;
        }

        /// <summary>
        /// With keepWithFlag the row is kept but marked IsDeleted, and State is set to a nonzero
        /// value so the row counts as changed until a sync resets it. Without the flag the row is
        /// removed at once. Either way the command matches on ObjectUniqueIdentifier alone, so rows
        /// in ConfigurationFileHistory are not touched.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            var entity = (IConfigurationFile)jobEntity;
            using (var sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                if (keepWithFlag)
                {
                    sqliteCommand.CommandText = "Update ConfigurationFile set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    sqliteCommand.Parameters.AddWithValue("isDeleted", true);
                    sqliteCommand.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    sqliteCommand.CommandText = "delete from ConfigurationFile where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                sqliteCommand.Parameters.AddWithValue("objectUniqueIdentifier", entity.ObjectUniqueIdentifier);
                sqliteCommand.ExecuteNonQuery();
            }

            return true;
        }

        public bool JobSyncedToServer(IJob job)
        {
            // A null or empty collection skips the sync handling entirely, and the method still
            // reports true.
            if (job.ConfigurationFiles != null && job.ConfigurationFiles.Any())
            {
                this.EntitySyncedToServer(job.ConfigurationFiles);
            }

            return true;
        }

        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            UpdateAllSyncStatus(changeEntities);
            // The query is deferred, so it is only evaluated when DeleteJobEntities enumerates it.
            // At that point it sees each entity's IsDeleted and State as they stand after
            // UpdateAllSyncStatus has run.
            var deletedEntities = from entity in changeEntities
                                  where ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0
                                  select entity;

            // The false flag means a physical delete: only entities that were soft-deleted and now
            // have State 0 are purged here.
            DeleteJobEntities(deletedEntities.Cast<ISynchroObject>(), false);
        }

        /// <summary>
        /// Returns every stored file of one dependent entity. The result is an empty list, never
        /// null, when none exist.
        /// </summary>
        public List<ITestConfigurationFile> Read(Guid dependentEntityUniqueId)
        {
            var testConfigFiles = new List<ITestConfigurationFile>();

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand(
                    "SELECT* FROM ConfigurationFile where DependentEntityGuid = :dependentEntityGuid"))
            {
                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var testConfigFile = (ITestConfigurationFileInternal)m_persistencyJobEntityFactory.CreateTestConfigurationFile();
                        testConfigFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        // A NULL FileLogicalName column becomes an empty string rather than null.
                        testConfigFile.FileLogicalName = (string)(reader["FileLogicalName"] is DBNull ? String.Empty : reader["FileLogicalName"]);
                        testConfigFile.FileName = (string)reader["FileName"];
                        testConfigFile.FileSize = (long)reader["FileSize"];
                        testConfigFile.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        // State goes through ToString and Byte.Parse, so any stored numeric type
                        // is accepted. A value outside 0 to 255 throws OverflowException.
                        testConfigFile.State = Byte.Parse(reader["State"].ToString());
                        testConfigFile.IsDeleted = (bool)reader["IsDeleted"];
                        ((ISynchroObject)testConfigFile).VersionInCompatibleFields = (string)reader["Json"];
                        // TestId comes from the argument rather than the row, since the WHERE
                        // clause guarantees that both are equal.
                        testConfigFile.TestId = dependentEntityUniqueId;
                        testConfigFiles.Add(testConfigFile);
                    }
                }
            }

            return testConfigFiles;
        }

        public bool UpdateJobEntity(ITestConfigurationFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData(jobEntity, dependentEntityUniqueId, keepHistory);
        }

        public bool SaveJobEntity(IEnumerable<ITestConfigurationFile> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var testConfigFile in jobEntity)
            {
                SaveJobEntity(testConfigFile, dependentEntityUniqueId, keepHistory);
            }

            return true;
        }

        /// <summary>
        /// Removes every row belonging to the dependent entity in one command. History rows are not
        /// touched, and the method returns true even when nothing matched.
        /// </summary>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            var deleteCmd = "delete from ConfigurationFile where DependentEntityGuid = :dependentEntityGuid";

            using (var sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand(deleteCmd))
            {
                sqliteCommand.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                sqliteCommand.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Parameterless read is not backed by a query and returns null, not an empty list; ReadAll
        /// is the method that loads all rows.
        /// </summary>
        public List<ITestConfigurationFile> Read()
        {
            return null;
        }

        public bool UpdateJobEntity(ITestConfigurationFile jobEntity, bool keepHistory)
        {
            return UpdateJobEntity(jobEntity, jobEntity.TestId, false);
        }

        /// <summary>
        /// Unlike the overload above, this one takes the dependent guid from each file's own
        /// TestId. A file whose TestId is unset is therefore stored under that default guid.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<ITestConfigurationFile> jobEntity, bool keepHistory)
        {
            foreach (var file in jobEntity)
            {
                PersistData(file, file.TestId, keepHistory);
            }

            return true;
        }

        public bool DeleteJobEntity(ITestConfigurationFile jobEntity, bool keepWithFlag)
        {
            DeleteJobEntity((ISynchroObject)jobEntity, keepWithFlag);
            return true;
        }

        /// <summary>
        /// Uses the same row mapping as Read, but leaves TestId unset. The owner guid travels in
        /// the DependentSyncEntity wrapper instead, so callers must take it from there.
        /// </summary>
        public List<DependentSyncEntity<ITestConfigurationFile>> ReadAll()
        {
            var testFilesEntities = new List<DependentSyncEntity<ITestConfigurationFile>>();

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM ConfigurationFile"))
            {
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var testConfigFile = (ITestConfigurationFileInternal)m_persistencyJobEntityFactory.CreateTestConfigurationFile();
                        testConfigFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        testConfigFile.FileLogicalName = (string)(reader["FileLogicalName"] is DBNull ? String.Empty : reader["FileLogicalName"]);
                        testConfigFile.FileName = (string)reader["FileName"];
                        testConfigFile.FileSize = (long)reader["FileSize"];
                        testConfigFile.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        testConfigFile.State = Byte.Parse(reader["State"].ToString());
                        testConfigFile.IsDeleted = (bool)reader["IsDeleted"];
                        var dependentEntityUniqueId = (Guid)reader["DependentEntityGuid"];
                        ((ISynchroObject)testConfigFile).VersionInCompatibleFields = (string)reader["Json"];
                        testFilesEntities.Add(new DependentSyncEntity<ITestConfigurationFile>(dependentEntityUniqueId, testConfigFile));
                    }
                }
            }

            return testFilesEntities;
        }

        /// <summary>
        /// Each call inserts a new row with a fresh HistoryId, so repeated snapshots of one object
        /// build up instead of replacing each other. IsDeleted is not among the copied columns.
        /// </summary>
        public void UpdateHistoryTable(ITestConfigurationFile jobEntity, Guid dependentEntityUniqueId)
        {
            var sqlCommandHistory = "INSERT INTO " + "ConfigurationFileHistory (DependentEntityGuid,HistoryId,ObjectUniqueIdentifier,FileLogicalName,FileName,FileSize,TimeStamp,State,Json) VALUES";
            sqlCommandHistory += "(@dependentEntityGuid, @historyId, @objectUniqueIdentifier,@fileLogicalName,@fileName,@fileSize,@timeStamp,@state,@json)";
            using (var sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommand.CommandText = sqlCommandHistory;
                sqliteCommand.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                sqliteCommand.Parameters.AddWithValue("historyId", Guid.NewGuid());
                sqliteCommand.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                sqliteCommand.Parameters.AddWithValue("fileLogicalName", jobEntity.FileLogicalName);
                sqliteCommand.Parameters.AddWithValue("fileName", jobEntity.FileName);
                sqliteCommand.Parameters.AddWithValue("fileSize", jobEntity.FileSize);
                sqliteCommand.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                sqliteCommand.Parameters.AddWithValue("state", jobEntity.State);
                sqliteCommand.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);
                sqliteCommand.ExecuteNonQuery();
            }
        }

        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var file in jobEntities)
            {
                DeleteJobEntity(file, keepWithFlag);
            }

            return true;
        }

        #region helper methods

        /// <summary>
        /// All entities are processed inside one transaction that is only committed after the loop.
        /// An exception leaves the transaction uncommitted when it is disposed.
        /// </summary>
        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // Hands the entity a reader callback and a writer callback, so it can compare
                    // itself with the stored copy and write back its own State.
                    synchroEntity.UpdatePersistencySyncStatus(ReadTestConfigurationFile, UpdateSyncStatus);
                    // Finds the first test in the constructor's job that holds a file with the
                    // same identifier and copies the sync state onto it. Null entries in a test's
                    // ConfigurationFiles are skipped. When no test matches, only the database row
                    // is updated.
                    var test = (from x in m_job.Tests where x.ConfigurationFiles.Any(c => c != null && c.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier) select x).FirstOrDefault();
                    if (test != null)
                    {
                        test.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Needs two queries because Read works per dependent entity. The first query finds the
        /// owner guid for the id, then all of that owner's files are loaded and the one with the id
        /// is picked. Returns null when no row has this id.
        /// </summary>
        private ITestConfigurationFile ReadTestConfigurationFile(Guid id)
        {
            Guid? dependentEntityUniqueId = null;
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT DependentEntityGuid FROM ConfigurationFile where ObjectUniqueIdentifier = :objectUniqueIdentifier"))
            {
                cmd.Parameters.AddWithValue("objectUniqueIdentifier", id);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        dependentEntityUniqueId = (Guid)reader["DependentEntityGuid"];
                    }
                }
            }

            if (dependentEntityUniqueId == null)
            {
                return null;
            }

            var entities = Read(dependentEntityUniqueId.Value);
            return entities.Find(x => x.ObjectUniqueIdentifier == id);
        }

        /// <summary>
        /// Writer callback for UpdatePersistencySyncStatus. It sets State on the single row with
        /// this identifier and changes nothing else.
        /// </summary>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommand.CommandText = "UPDATE ConfigurationFile SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                sqliteCommand.Parameters.AddWithValue("@IsSynced", isSynced);
                sqliteCommand.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                sqliteCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The same factory object is overwritten for each row, so with several files under one
        /// dependent the last row read wins. With no rows, the new object is returned with its
        /// default values. TestId is never set.
        /// </summary>
        private ITestConfigurationFile ReadConfigFile(Guid dependentEntityUniqueId)
        {
            var testConfigFile = (ITestConfigurationFileInternal)m_persistencyJobEntityFactory.CreateTestConfigurationFile();

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM ConfigurationFile where DependentEntityGuid = :dependentEntityGuid"))
            {
                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        testConfigFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        testConfigFile.FileLogicalName = (string)(reader["FileLogicalName"] is DBNull ? String.Empty : reader["FileLogicalName"]);
                        testConfigFile.FileName = (string)reader["FileName"];
                        testConfigFile.FileSize = (long)reader["FileSize"];
                        testConfigFile.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        testConfigFile.IsDeleted = (bool)reader["IsDeleted"];
                        testConfigFile.State = Byte.Parse(reader["State"].ToString());
                        ((ISynchroObject)testConfigFile).VersionInCompatibleFields = (string)reader["Json"];
                    }
                }
            }

            return testConfigFile;
        }

        private bool SaveJobEntity(ITestConfigurationFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData(jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Locking on the entity instance serializes concurrent persists of the same object, so a
        /// history snapshot and the overwrite that follows it cannot interleave with another write
        /// of that object.
        /// </summary>
        private bool PersistData(ITestConfigurationFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            lock (jobEntity)
            {
                // The history snapshot reads the stored version before it is replaced. For a first
                // save nothing is found and no history row is written.
                if (keepHistory)
                {
                    var prevVersionEntity = Read(dependentEntityUniqueId).Find(x => x.ObjectUniqueIdentifier == jobEntity.ObjectUniqueIdentifier);
                    if (prevVersionEntity != null)
                    {
                        UpdateHistoryTable(prevVersionEntity, dependentEntityUniqueId);
                    }
                }

                using (var sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    // INSERT OR REPLACE adds the row, or replaces one that clashes on a unique
                    // key. Because IsDeleted is not in the column list, a replaced row gets that
                    // column's default instead of keeping its old flag.
                    sqliteCommand.CommandText = "INSERT OR REPLACE INTO ConfigurationFile(DependentEntityGuid,ObjectUniqueIdentifier,FileLogicalName,FileName,FileSize,TimeStamp,State,Json) VALUES(:dependentEntityGuid,:objectUniqueIdentifier,:fileLogicalName,:fileName,:fileSize,:timeStamp,:state,:json)";
                    sqliteCommand.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                    sqliteCommand.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                    sqliteCommand.Parameters.AddWithValue("fileLogicalName", jobEntity.FileLogicalName);
                    sqliteCommand.Parameters.AddWithValue("fileName", jobEntity.FileName);
                    sqliteCommand.Parameters.AddWithValue("fileSize", jobEntity.FileSize);
                    // The timestamp is stored as a string from Utility.GetSqLiteDateString, and
                    // the read paths convert it back with GetDateFromSqLiteString.
                    sqliteCommand.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                    sqliteCommand.Parameters.AddWithValue("state", jobEntity.State);
                    sqliteCommand.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);
                    sqliteCommand.ExecuteNonQuery();
                }
            }

            // Always returns true, because failures surface as exceptions rather than as a false
            // result.
            return true;
        }

        #endregion
    }
}
