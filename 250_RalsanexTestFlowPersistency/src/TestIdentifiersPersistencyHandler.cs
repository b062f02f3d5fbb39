/*
 * Stores a job's test identifiers in a SQLite TestIdentifier table and loads them back, passing
 * each identifier's custom identifiers to a CustomIdentifierPersistencyHandler keyed by the owning
 * identifier's guid. Every save and update goes through PersistData as an INSERT OR REPLACE on
 * ObjectUniqueIdentifier, so saving and updating are the same write. HasGroupIdColumn checks once
 * per instance whether the table has a GroupId column, and both reading and writing pick their
 * column lists from that cached answer. After a server sync, states are written back in one
 * transaction and copied onto the live job's identifiers, and rows both flagged deleted and synced
 * are then removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
	internal class TestIdentifiersPersistencyHandler : IJobEntitiesPersistencyHandler<ITestIdentifier>, IPersistencyHandler
    {
        [NotNull]
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        [NotNull]
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        [NotNull]
	    private readonly IJob m_job;
        [NotNull]
        private readonly CustomIdentifierPersistencyHandler m_customIdentifierPersistencyHandler;
        private bool m_isAnyTestIdentifierDirty;
        /// <summary>
        /// Set only by HasGroupIdColumn and never reset to false, so it stays true for the life of
        /// this handler once the column is found.
        /// </summary>
        private bool m_testIdentifierGroupIdColumnExists;
        private bool m_readColumnDetails;

        public TestIdentifiersPersistencyHandler([NotNull]ISQLiteConnectionAdapter sqliteConnectionAdapter, [NotNull]IPersistencyJobEntityFactory persistencyJobEntityFactory, [NotNull]IJob job)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_job = job;
            // The custom identifier handler is built on the same connection adapter and factory as
            // this one.
            m_customIdentifierPersistencyHandler = new CustomIdentifierPersistencyHandler(m_sqliteConnectionAdapter, m_persistencyJobEntityFactory);
            m_readColumnDetails = false;
        }

	    public bool AddTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // A table created here always has GroupId; the GroupId check exists for tables
                // that lack it. Without IF NOT EXISTS this statement fails on a database that
                // already has the table, so it must run only once per database.
                command.CommandText = "CREATE TABLE TestIdentifier(ObjectUniqueIdentifier guid PRIMARY KEY, AggregatedIdentifier TEXT,PreviousObjectIdentifier guid,NextObjectIdentifier guid,GroupId TEXT,TimeStamp TEXT,State byte,Json TEXT,IsDeleted BOOLEAN NOT NULL DEFAULT 0)";
                command.ExecuteNonQuery();
            }

            m_customIdentifierPersistencyHandler.AddTable();
            return true;
        }

        public bool UpdateJobEntity(ISynchroObject jobentity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            // No history entity is produced and dependentEntityUniqueId is ignored; the cast
            // throws InvalidCastException for an entity that is not an ITestIdentifier.
            historyEntity = null;
            return UpdateJobEntity((ITestIdentifier)jobentity, keepHistory);
        }

        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            // The typed foreach casts each element, so a wrong type throws partway through, after
            // earlier identifiers are already written.
            foreach (ITestIdentifier testIdentifier in jobEntities)
            {
                PersistData(testIdentifier, keepHistory);
            }

            return true;
        }

        public bool DeleteJobEntity(ISynchroObject jobentity, bool keepWithFlag)
        {
            return DeleteJobEntity((ITestIdentifier)jobentity, keepWithFlag);
        }

        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (ITestIdentifier testIdentifier in jobEntities)
            {
                // Rows are removed with a physical DELETE rather than a soft-delete flag.
                DeleteJobEntity(testIdentifier, false);
            }
            return true;
        }

        public bool JobSyncedToServer(IJob job)
        {
            // A null or empty list is treated as nothing to sync and still returns true.
            if (job.TestIdentifiers != null && job.TestIdentifiers.Any())
            {
                EntitySyncedToServer(job.TestIdentifiers);
            }
            return true;
        }
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            // The filter below runs lazily when DeleteJobEntities enumerates it, so it sees each
            // entity's State and IsDeleted as they are after this status update.
            UpdateAllSyncStatus(changeEntities);

            // Delete the cleared entities that are already synced
            var clearEntities = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == (byte)SyncObjectState.Synced);
            DeleteJobEntities(clearEntities.Cast<ISynchroObject>(), false);
        }

        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities)
            where T : ISynchroObject
        {
            // All state writes share one transaction; Commit is reached only if every entity is
            // processed without an exception.
            using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // This handler's lookup and state writer are passed in as callbacks for the
                    // entity to use.
                    synchroEntity.UpdatePersistencySyncStatus(Read, UpdateSyncStatus);
                    // Matches by guid against the live job so its in-memory identifier takes on
                    // the same sync state as the written copy.
                    var entityToUpdate = m_job.TestIdentifiers.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (entityToUpdate != null)
                        entityToUpdate.UpdateSyncStateFromSyncCopy(synchroEntity);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Each lookup reloads the whole table and every custom identifier, then searches linearly;
        /// it returns null when no row has the id.
        /// </summary>
        private ITestIdentifier Read(Guid id)
        {
            var entities = Read();
            return entities.Find(x => x.ObjectUniqueIdentifier == id);
        }

        /// <summary>
        /// The byte goes straight into the State column, so any SyncObjectState value, not just a
        /// yes/no flag, can be stored.
        /// </summary>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "UPDATE TestIdentifier SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every row, including those soft-deleted with IsDeleted set, as fresh objects
        /// from the factory.
        /// </summary>
        public List<ITestIdentifier> Read()
        {
            var testIdentifiersProtectedCopy = new List<ITestIdentifier>();

            if (!m_readColumnDetails)
            {
                HasGroupIdColumn();
            }

            using (var selectCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM TestIdentifier"))
            {
                // Custom identifiers are read once for the whole load and grouped by owner guid; a
                // lookup returns an empty sequence for a missing key, so an identifier with none
                // gets an empty list.
                var entityCustomIdentifiers = m_customIdentifierPersistencyHandler.ReadAll();
                var customIdentifierList = entityCustomIdentifiers.ToLookup(c => c.DependentGuid, c => c);
                using (var sqlProtectedReader = selectCommand.ExecuteReader())
                {
                    while (sqlProtectedReader.Read())
                    {

                        var testIdentifier = (ITestIdentifierInternal)m_persistencyJobEntityFactory.CreateTestIdentifier();
                        // These direct casts expect non-null columns; a NULL comes back as DBNull
                        // and the cast throws.
                        testIdentifier.ObjectUniqueIdentifier = (Guid)sqlProtectedReader["ObjectUniqueIdentifier"];
                        testIdentifier.AggregatedIdentifier = (string)sqlProtectedReader["AggregatedIdentifier"];

                        var testIdentifierEntity = testIdentifier;
                        if (testIdentifierEntity.State == (byte)SyncObjectState.Dirty)
                        {
                            m_isAnyTestIdentifierDirty = true;
                        }

                        testIdentifier.CustomIdentifiers = customIdentifierList[testIdentifierEntity.ObjectUniqueIdentifier].Select(g=>g.Entity).ToList();
                        testIdentifier.PreviousObjectUniqueIdentifier = (Guid)sqlProtectedReader["PreviousObjectIdentifier"];
                        testIdentifier.NextObjectUniqueIdentifier = (Guid)sqlProtectedReader["NextObjectIdentifier"];

                        if (m_testIdentifierGroupIdColumnExists)
                        {
                            // A NULL GroupId becomes an empty string; when the column is absent
                            // GroupId keeps whatever the factory set.
                            testIdentifier.GroupId = (object) sqlProtectedReader["GroupId"] == DBNull.Value ? string.Empty : (string) sqlProtectedReader["GroupId"];
                        }

                        // The timestamp is read back with the counterpart of GetSqLiteDateString
                        // used in PersistData, so the text format must match between the two.
                        testIdentifier.TimeStamp = ((object) sqlProtectedReader["TimeStamp"]).ToString().GetDateFromSqLiteString();
                        // Parsing the text form accepts whichever numeric type the provider
                        // returns, e.g. a stored 2 becomes "2" and then byte 2.
                        testIdentifier.State = Byte.Parse(((object) sqlProtectedReader["State"]).ToString());
                        testIdentifier.IsDeleted = (Boolean)sqlProtectedReader["IsDeleted"];
                        // The Json column carries VersionInCompatibleFields unchanged.
                        testIdentifierEntity.VersionInCompatibleFields = (string)sqlProtectedReader["Json"];

                        testIdentifiersProtectedCopy.Add(testIdentifier);
                    }
                }
            }
            return testIdentifiersProtectedCopy;
        }

        public bool UpdateJobEntity([NotNull]ITestIdentifier jobentity, bool keepHistory)
        {
            return PersistData(jobentity, keepHistory);
        }

        public bool SaveJobEntity(IEnumerable<ITestIdentifier> jobEntity, bool keepHistory)
        {
            foreach (var testIdentifier in jobEntity)
            {
                SaveJobEntity(testIdentifier, keepHistory);
            }
            return true;
        }

        private void SaveJobEntity(ITestIdentifier jobentity, bool keepHistory)
        {
            PersistData(jobentity, keepHistory);
        }

        public bool DeleteJobEntity([NotNull]ITestIdentifier jobEntity, bool keepWithFlag)
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // With keepWithFlag the row stays in the table and Read still returns it, now with
                // IsDeleted set and State written from the isDirty parameter.
                if (keepWithFlag)
                {
                    command.CommandText = "Update TestIdentifier set IsDeleted = @isDeleted, State=@isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    command.CommandText = "delete from TestIdentifier where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// REPLACE deletes any existing row with the same ObjectUniqueIdentifier before inserting,
        /// and IsDeleted is not in the column list, so each save resets IsDeleted to its default 0.
        /// </summary>
        private bool PersistData(ITestIdentifier jobentity, bool keepHistory)
        {
            if (!m_readColumnDetails)
            {
                HasGroupIdColumn();
            }

            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // The statement must match the parameters added below: GroupId appears in both or
                // in neither, depending on the same cached flag.
                command.CommandText = m_testIdentifierGroupIdColumnExists
                                          ? "INSERT OR REPLACE INTO TestIdentifier(ObjectUniqueIdentifier, AggregatedIdentifier,PreviousObjectIdentifier,NextObjectIdentifier,GroupId,TimeStamp,State,Json) VALUES(:objectUniqueIdentifier, :aggregatedIdentifier,:previousObjectIdentifier,:nextObjectIdentifier,:groupid,:timeStamp,:state,:json)"
                                          : "INSERT OR REPLACE INTO TestIdentifier(ObjectUniqueIdentifier, AggregatedIdentifier,PreviousObjectIdentifier,NextObjectIdentifier,TimeStamp,State,Json) VALUES(:objectUniqueIdentifier, :aggregatedIdentifier,:previousObjectIdentifier,:nextObjectIdentifier,:timeStamp,:state,:json)";

                command.Parameters.AddWithValue("objectUniqueIdentifier", jobentity.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("previousObjectIdentifier", jobentity.PreviousObjectUniqueIdentifier);
                command.Parameters.AddWithValue("nextObjectIdentifier", jobentity.NextObjectUniqueIdentifier);
                if (m_testIdentifierGroupIdColumnExists)
                {
                   command.Parameters.AddWithValue("groupid", jobentity.GroupId);
                }
                command.Parameters.AddWithValue("aggregatedIdentifier", jobentity.AggregatedIdentifier);
                command.Parameters.AddWithValue("timeStamp", jobentity.TimeStamp.GetSqLiteDateString());
                command.Parameters.AddWithValue("state", jobentity.State);
                command.Parameters.AddWithValue("json", jobentity.VersionInCompatibleFields);
                command.ExecuteNonQuery();
            }

            // Each custom identifier is saved with this identifier's guid as its owner key, which
            // is the key Read groups them by.
            foreach (ICustomIdentifier customIdentifier in jobentity.CustomIdentifiers)
            {
                m_customIdentifierPersistencyHandler.UpdateJobEntity(customIdentifier, jobentity.ObjectUniqueIdentifier, keepHistory);
            }

            return true;
        }

        private void HasGroupIdColumn()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(TestIdentifier)";
                using (var reader = command.ExecuteReader())
                {
                    int name = reader.GetOrdinal("Name");
                    while (reader.Read())
                    {
                        if (reader.GetString(name).Equals("GroupId"))
                        {
                            m_testIdentifierGroupIdColumnExists = true;
                        }
                    }
                    reader.Close();
                }
                m_readColumnDetails = true;
            }
        }
    }
}
