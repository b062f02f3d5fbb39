/*
 * Stores test categories in a SQLite table named TestCategory and keeps their sync state in step
 * with the server. Writes go through PersistData as INSERT OR REPLACE keyed on
 * ObjectUniqueIdentifier, and Read rebuilds an entity from every row through the entity factory.
 * Deleting either flags a row (IsDeleted set, State marked) or removes it. After a server sync,
 * EntitySyncedToServer writes each entity's State in one transaction, copies it to the matching
 * category of the job given at construction, then removes rows that are flagged deleted and have
 * State 0. AddTable must have run before any other call touches the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    internal class TestCategoryPersistencyHandler : IJobEntitiesPersistencyHandler<ITestCategory>, IPersistencyHandler
    {
        public TestCategoryPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter,
            IPersistencyJobEntityFactory persistencyJobEntityFactory, IJob job)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_job = job;
        }

        /// <summary>
        /// The statement has no IF NOT EXISTS, so it is meant to run once per database; against an
        /// existing table SQLite rejects it and ExecuteNonQuery fails instead of returning true.
        /// </summary>
        public bool AddTable()
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText =
                    "CREATE TABLE TestCategory(ObjectUniqueIdentifier guid PRIMARY KEY,DisplayName TEXT,Type TEXT,SubType TEXT,PreviousObjectUniqueIdentifier guid,NextObjectUniqueIdentifier guid,TimeStamp TEXT,State Byte,Json TEXT,IsDeleted BOOLEAN NOT NULL DEFAULT 0)";
                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Bridges the untyped interface: the dependent id is not used, no history entity is
        /// produced, and the cast throws InvalidCastException for anything that is not an
        /// ITestCategory.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobentity, Guid dependentEntityUniqueId,
            bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            return UpdateJobEntity((ITestCategory) jobentity, keepHistory);
        }

        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (ISynchroObject entity in jobEntities)
            {
                PersistData((ITestCategory) entity, keepHistory);
            }
            return true;
        }

        public bool DeleteJobEntity(ISynchroObject jobentity, bool keepWithFlag)
        {
            // The cast makes overload resolution pick the ITestCategory overload below rather than
            // calling this method again.
            return DeleteJobEntity((ITestCategory) jobentity, keepWithFlag);
        }

        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var jobEntity in jobEntities)
            {
                // Each entity is flagged or removed from the table according to keepWithFlag.
                DeleteJobEntity(jobEntity, keepWithFlag);
            }
            return true;
        }

        public bool JobSyncedToServer(IJob job)
        {
            // Works on the job passed in, not m_job; a null or empty category list skips the whole
            // sync update.
            if (job.TestCategories != null && job.TestCategories.Any())
            {
                EntitySyncedToServer(job.TestCategories);
            }

            return true;
        }

        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            UpdateAllSyncStatus(changeEntities);
            // Where is evaluated lazily, when DeleteJobEntities enumerates it, so the filter sees
            // IsDeleted and State as they stand after UpdateAllSyncStatus.
            var deletedEntities = changeEntities.Where(entity => ((ISynchroObjectInternal) entity).IsDeleted && entity.State == 0);
            // Hard removal runs outside the transaction of UpdateAllSyncStatus, one DELETE per
            // entity.
            DeleteJobEntities(deletedEntities.Cast<ISynchroObject>(), keepWithFlag: false);
        }

        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            using (ISQLiteTransactionAdapter transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (T synchroEntity in synchroEntities)
                {
                    // The entity drives its own sync-status update, given ReadTestCategory to
                    // fetch its stored copy and UpdateSyncStatus to write State; both run while
                    // the transaction is open.
                    synchroEntity.UpdatePersistencySyncStatus(ReadTestCategory, UpdateSyncStatus);

                    // Copies the result to the live category in m_job with the same id, skipping
                    // null slots; an entity with no match there changes only in the database.
                    var jobEntity =
                        m_job.TestCategories.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (jobEntity != null)
                    {
                        jobEntity.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }
                // Commit comes once, after the whole loop, so all State writes of one sync land
                // together.
                transaction.Commit();
            }
        }

        private ITestCategory ReadTestCategory(Guid id)
        {
            // Each lookup re-reads the full table, so n synced entities cost n full reads; Find
            // returns null when no row has the id.
            var entities = Read();
            return entities.Find(x => x.ObjectUniqueIdentifier == id);
        }

        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // Overwrites only State; an id with no row changes nothing.
                command.CommandText = "UPDATE TestCategory SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        public List<ITestCategory> Read()
        {
            var entities = new List<ITestCategory>();

            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM TestCategory"))
            {
                using (ISQLiteDataReaderAdapter reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The factory result is cast to the internal interface to reach the
                        // setters.
                        var entity = (ITestCategoryInternal) m_persistencyJobEntityFactory.CreateTestCategory();
                        entity.ObjectUniqueIdentifier = (Guid) reader["ObjectUniqueIdentifier"];
                        // Only DisplayName accepts NULL, which becomes an empty string; Type,
                        // SubType and Json are cast straight to string, so those columns must hold
                        // text.
                        entity.DisplayName = reader["DisplayName"] is DBNull ? string.Empty : (string) reader["DisplayName"];
                        entity.Type = (string) reader["Type"];
                        entity.SubType = (string) reader["SubType"];
                        entity.PreviousObjectUniqueIdentifier = (Guid) reader["PreviousObjectUniqueIdentifier"];
                        entity.NextObjectUniqueIdentifier = (Guid) reader["NextObjectUniqueIdentifier"];
                        entity.TimeStamp = Utility.GetDateFromSqLiteString((reader["TimeStamp"]).ToString());
                        // State goes through its string form whatever numeric type the reader
                        // returns: a stored 1 becomes "1" and then byte 1, and a value above 255
                        // makes byte.Parse throw.
                        entity.State = byte.Parse(reader["State"].ToString());
                        entity.IsDeleted = (bool) reader["IsDeleted"];
                        entity.VersionInCompatibleFields = (string) reader["Json"];
                        entities.Add(entity);
                    }
                }
            }

            return entities;
        }

        public bool UpdateJobEntity(ITestCategory jobentity, bool keepHistory)
        {
            return PersistData(jobentity, keepHistory);
        }

        /// <summary>
        /// Persists each category in turn and returns true; an exception from one category stops
        /// the rest.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<ITestCategory> jobentity, bool keepHistory)
        {
            foreach (ITestCategory category in jobentity)
            {
                SaveJobEntity(category, keepHistory);
            }
            return true;
        }

        private bool SaveJobEntity(ITestCategory jobentity, bool keepHistory)
        {
            return PersistData(jobentity, keepHistory);
        }

        public bool DeleteJobEntity(ITestCategory jobEntity, bool keepWithFlag)
        {
            using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // Soft delete: the row stays, IsDeleted is set, and State is set from true so the
                // row counts as changed; EntitySyncedToServer removes it once a sync leaves State
                // at 0.
                if (keepWithFlag)
                {
                    command.CommandText =
                        "Update TestCategory set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    // Hard delete removes the row outright; used when keepWithFlag is false,
                    // including after a sync.
                    command.CommandText = "delete from TestCategory where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                // Added after either branch because both statements filter on the id.
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }

            return true;
        }

        private bool PersistData(ITestCategory jobentity, bool keepHistory)
        {
            // Locking the entity instance serializes this read of its fields with any other code
            // that locks the same instance.
            lock (jobentity)
            {
                using (ISQLiteCommandAdapter command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    // INSERT OR REPLACE inserts a new row or replaces the one with the same
                    // primary key; IsDeleted is not in the column list, so a written row gets its
                    // default 0.
                    command.CommandText =
                        "INSERT OR REPLACE INTO TestCategory(ObjectUniqueIdentifier,DisplayName,Type,SubType,PreviousObjectUniqueIdentifier,NextObjectUniqueIdentifier,TimeStamp,State,Json) VALUES(:objectUniqueIdentifier,:displayName,:type,:subType,:previousObjectUniqueIdentifier,:nextObjectUniqueIdentifier,:timeStamp,:state,:json)";
                    command.Parameters.AddWithValue("objectUniqueIdentifier", jobentity.ObjectUniqueIdentifier);
                    command.Parameters.AddWithValue("displayName", jobentity.DisplayName);
                    command.Parameters.AddWithValue("type", jobentity.Type);
                    command.Parameters.AddWithValue("subType", jobentity.SubType);
                    command.Parameters.AddWithValue("previousObjectUniqueIdentifier", jobentity.PreviousObjectUniqueIdentifier);
                    command.Parameters.AddWithValue("nextObjectUniqueIdentifier", jobentity.NextObjectUniqueIdentifier);
                    command.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobentity.TimeStamp));
                    command.Parameters.AddWithValue("state", jobentity.State);
                    command.Parameters.AddWithValue("json", jobentity.VersionInCompatibleFields);
                    command.ExecuteNonQuery();
                }
            }
            return true;
        }

        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// The job whose in-memory categories receive sync state in UpdateAllSyncStatus;
        /// JobSyncedToServer reads the job passed to it instead.
        /// </summary>
        private readonly IJob m_job;
    }
}
