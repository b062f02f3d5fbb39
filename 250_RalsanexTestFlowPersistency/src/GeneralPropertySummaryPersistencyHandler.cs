/*
 * Stores general properties in a SQLite table named GeneralProperty, one row per property, each
 * tagged with the guid of the entity it belongs to. Writes go through PersistGeneralProperty as an
 * insert-or-replace keyed on the property's own id, so saving and updating are the same upsert.
 * Reads rebuild entities through the injected factory. They return either the bare properties of
 * one owner or every row wrapped with its owner guid. After a server sync, EntitySyncedToServer
 * first writes each entity's State inside one transaction, then hard-deletes the entities flagged
 * IsDeleted whose State is 0.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Implements the dependent-entity handler contract for IGeneralProperty; the keepHistory and
    /// keepWithFlag arguments passed in are accepted but no method here acts on them.
    /// </summary>
    class GeneralPropertySummaryPersistencyHandler : IDependentJobEntityPersistencyHandler<IGeneralProperty>
    {
        private readonly ISQLiteConnectionAdapter m_sqLiteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// Serializes the two DeleteJobEntity overloads against each other; no other method takes
        /// this lock.
        /// </summary>
        private readonly object m_locObj = new object();
        public GeneralPropertySummaryPersistencyHandler(ISQLiteConnectionAdapter sqLiteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory)
        {
            m_sqLiteConnectionAdapter = sqLiteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
        }
        /// <summary>
        /// Issues a plain CREATE TABLE, so calling it when the table already exists makes SQLite
        /// raise an error instead of returning false; true comes back only after the statement
        /// succeeds.
        /// </summary>
        public bool AddTable()
        {
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "CREATE TABLE GeneralProperty(ObjectUniqueIdentifier guid PRIMARY KEY,DependentEntityGuid guid,DisplayName TEXT,Value TEXT,Category byte)";
                command.ExecuteNonQuery();
            }
            return true;
        }
        /// <summary>
        /// Returns every stored property paired with the DependentEntityGuid of its row, so callers
        /// can regroup them by owner; an empty table gives an empty list.
        /// </summary>
        public List<DependentSyncEntity<IGeneralProperty>> ReadAll()
        {
            List<DependentSyncEntity<IGeneralProperty>> listJob = new List<DependentSyncEntity<IGeneralProperty>>();
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "SELECT * FROM GeneralProperty";
                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        IGeneralPropertyInternal entity = (IGeneralPropertyInternal)m_persistencyJobEntityFactory.CreateGeneralProperty();
                        entity.ObjectUniqueIdentifier = ((System.Guid)dataReader["ObjectUniqueIdentifier"]);
                        // A NULL DisplayName or Value is read as an empty string instead of
                        // failing the string cast.
                        entity.DisplayName = (dataReader["DisplayName"] is DBNull) ? string.Empty : (string)dataReader["DisplayName"];
                        entity.Value = (dataReader["Value"] is DBNull) ? string.Empty : (string)dataReader["Value"];
                        // Category is turned into text and parsed case-insensitively, which
                        // accepts either a member name or its number: a stored 2 becomes "2" and
                        // parses to the member with value 2.
                        entity.Category = (GeneralPropertyCategory)Enum.Parse(typeof(GeneralPropertyCategory), dataReader["Category"].ToString(), true);
                        DependentSyncEntity<IGeneralProperty> tempEntity = new DependentSyncEntity<IGeneralProperty>((System.Guid)dataReader["DependentEntityGuid"], entity);
                        listJob.Add(tempEntity);
                    }
                }
            }
            return listJob;
        }
        /// <summary>
        /// Same row mapping as ReadAll but limited to one owner and without the owner wrapper; an
        /// unknown guid gives an empty list.
        /// </summary>
        public List<IGeneralProperty> Read(Guid dependentEntityUniqueId)
        {
            List<IGeneralProperty> listJob = new List<IGeneralProperty>();
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "SELECT * FROM GeneralProperty where DependentEntityGuid = @dependentEntityGuid";
                command.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        IGeneralPropertyInternal entity = (IGeneralPropertyInternal)m_persistencyJobEntityFactory.CreateGeneralProperty();
                        entity.ObjectUniqueIdentifier = ((System.Guid)dataReader["ObjectUniqueIdentifier"]);
                        entity.DisplayName = (dataReader["DisplayName"] is DBNull) ? string.Empty : (string)dataReader["DisplayName"];
                        entity.Value = (dataReader["Value"] is DBNull) ? string.Empty : (string)dataReader["Value"];
                        entity.Category = (GeneralPropertyCategory)Enum.Parse(typeof(GeneralPropertyCategory), dataReader["Category"].ToString(), true);
                        listJob.Add(entity);
                    }
                }
            }
            return listJob;
        }
        /// <summary>
        /// Persists the single entity as an upsert; historyEntity is always null and keepHistory
        /// has no effect. The cast throws InvalidCastException when jobEntity is not an
        /// IGeneralProperty.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            PersistGeneralProperty((IGeneralProperty)(jobEntity), dependentEntityUniqueId);
            return true;
        }
        /// <summary>
        /// Writes each entity with its own statement and no enclosing transaction, so a failure
        /// partway leaves the earlier rows already written.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntities)
            {
                PersistGeneralProperty((IGeneralProperty)entity, dependentEntityUniqueId);
            }
            return true;
        }
        public bool UpdateJobEntity(IGeneralProperty generalPropertyEntity, Guid dependentEntityGuid, bool keepHistory)
        {
            // Locks on the entity object itself, so two threads persisting the same property
            // instance run one after the other; different instances are not serialized.
            lock (generalPropertyEntity)
            {
                PersistGeneralProperty(generalPropertyEntity, dependentEntityGuid);
            }
            return true;
        }
        /// <summary>
        /// Same per-entity upsert loop as the ISynchroObject batch overload, without the cast.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<IGeneralProperty> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntities)
            {
                PersistGeneralProperty(entity, dependentEntityUniqueId);
            }
            return true;
        }
        /// <summary>
        /// Removes every property row of the given owner; zero matching rows is not an error and
        /// still returns true.
        /// </summary>
        public bool DeleteJobEntity(System.Guid dependentEntityUniqueId)
        {
            lock (m_locObj)
            {
                string deleteQuery = "delete from GeneralProperty where DependentEntityGuid = @dependentEntityGuid";
                using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand(deleteQuery))
                {
                    command.CommandText = "delete from GeneralProperty where DependentEntityGuid = @dependentEntityGuid";
                    command.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                    command.ExecuteNonQuery();
                }
            }
            return true;
        }
        /// <summary>
        /// Removes only the row with the entity's own id; keepWithFlag is ignored, so this is
        /// always a hard delete.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobentity, bool keepWithFlag)
        {
            lock (m_locObj)
            {
                IGeneralProperty generalPropertyEntity = (IGeneralProperty)jobentity;
                using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
                {
                    command.CommandText = "delete from GeneralProperty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("@objectUniqueIdentifier", ((ISynchroObject)generalPropertyEntity).ObjectUniqueIdentifier);
                    command.ExecuteNonQuery();
                }
            }
            return true;
        }
        /// <summary>
        /// Passes false for keepWithFlag on every entity, whatever the caller's value.
        /// </summary>
        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var jobEntity in jobEntities)
            {
                DeleteJobEntity(jobEntity, false);
            }
            return true;
        }
        public bool JobSyncedToServer(IJob job)
        {
            // Skips the sync step when the job has no general property list or an empty one.
            if (job.GeneralProperties != null && job.GeneralProperties.Any())
            {
                EntitySyncedToServer(job.GeneralProperties);
            }
            return true;
        }
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            UpdateAllSyncStatus(changeEntities);
            // The filter is lazy and reads the in-memory IsDeleted and State only when
            // DeleteJobEntities enumerates it, after the status writes; each entity must implement
            // ISynchroObjectInternal or the cast throws.
            var deletedEntities = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);
            DeleteJobEntities(deletedEntities.Cast<ISynchroObject>(), false);
        }

        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            // All status writes share one transaction; if any write throws, Commit is not reached
            // and the transaction is disposed uncommitted.
            using (var transaction = m_sqLiteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    UpdateSyncStatus(synchroEntity.ObjectUniqueIdentifier, synchroEntity.State);
                }
                transaction.Commit();
            }
        }
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                // Sets the State column of the row whose id matches to the given byte.
                command.CommandText = "UPDATE GeneralProperty SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }
        private void PersistGeneralProperty(IGeneralProperty generalPropertyEntity, Guid dependentEntityGuid)
        {
            // INSERT OR REPLACE on the ObjectUniqueIdentifier primary key replaces an existing row
            // wholesale, its DependentEntityGuid included, so saving a property under another
            // owner moves it there.
            string query = "INSERT OR REPLACE INTO GeneralProperty(ObjectUniqueIdentifier,DependentEntityGuid,DisplayName,Value,Category)";
            query += "VALUES(@objectUniqueIdentifier,@dependentEntityGuid,@displayName,@value,@category)";
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand(query))
            {
                command.Parameters.AddWithValue("@objectUniqueIdentifier", ((ISynchroObject)generalPropertyEntity).ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityGuid);
                command.Parameters.AddWithValue("@displayName", generalPropertyEntity.DisplayName);
                command.Parameters.AddWithValue("@value", generalPropertyEntity.Value);
                command.Parameters.AddWithValue("@category", generalPropertyEntity.Category);
                command.ExecuteNonQuery();
            }
        }
        public void Dispose()
        {
            // Disposes the adapter handed to the constructor, so other holders of that same
            // adapter should not use it afterwards.
            m_sqLiteConnectionAdapter.Dispose();
        }
    }
}
