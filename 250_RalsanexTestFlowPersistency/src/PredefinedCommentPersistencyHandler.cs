/*
 * Stores predefined comments in a SQLite table named PredefinedComment. Each row is keyed by the
 * comment's ObjectUniqueIdentifier and tagged with the DependentEntityGuid of the entity that owns
 * it. All writes go through PersistEntity as INSERT OR REPLACE. Reads rebuild comments through the
 * entity factory, and deletes either remove rows or flag them with IsDeleted. After a server sync,
 * UpdateAllSyncStatus writes each comment's State inside one transaction and copies the sync state
 * onto the matching comment of the held job. It then removes the rows that are flagged deleted
 * with State 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    internal class PredefinedCommentPersistencyHandler : IDependentJobEntityPersistencyHandler<IPredefinedComment>
    {
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// Source of the in-memory comments whose sync state is refreshed after a server sync.
        /// </summary>
        private readonly IJob m_job;

        public PredefinedCommentPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter,
            IPersistencyJobEntityFactory persistencyJobEntityFactory, IJob job)
        {
            m_job = job;
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
        }

        /// <summary>
        /// Plain CREATE TABLE without IF NOT EXISTS. It must run once on a new database, and SQLite
        /// raises an error if the table already exists. IsDeleted defaults to 0 for rows that do
        /// not set it.
        /// </summary>
        public bool AddTable()
        {
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommandAdapter.CommandText =
                    "CREATE TABLE PredefinedComment" +
                    "(ObjectUniqueIdentifier guid PRIMARY KEY," +
                    "DependentEntityGuid guid," +
                    "Category TEXT," +
                    "Comment TEXT," +
                    "TimeStamp TEXT," +
                    "State Byte," +
                    "Json TEXT," +
                    "IsDeleted BOOLEAN NOT NULL DEFAULT 0)";
                sqliteCommandAdapter.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Comments keep no history: historyEntity is always null and keepHistory has no effect.
        /// The cast throws for any entity that is not an IPredefinedComment.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            PersistEntity((IPredefinedComment)jobEntity, dependentEntityUniqueId);
            return true;
        }

        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var jobEntity in jobEntities)
            {
                PersistEntity((IPredefinedComment)jobEntity, dependentEntityUniqueId);
            }
            return true;
        }

        public List<IPredefinedComment> Read(Guid dependentEntityUniqueId)
        {
            var predefinedCommentList = new List<IPredefinedComment>();
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // Returns only the comments of one owner, including rows flagged IsDeleted. An
                // owner with no comments yields an empty list.
                sqliteCommandAdapter.CommandText = "SELECT * FROM PredefinedComment where DependentEntityGuid = :dependentEntityGuid";
                sqliteCommandAdapter.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (var sqLiteDataReader = sqliteCommandAdapter.ExecuteReader())
                {
                    while (sqLiteDataReader.Read())
                    {
                        var predefinedComment = (IPredefinedCommentInternal)m_persistencyJobEntityFactory.CreatePredefinedComment();
                        predefinedComment.ObjectUniqueIdentifier = (Guid)sqLiteDataReader["ObjectUniqueIdentifier"];
                        predefinedComment.Category = (string)sqLiteDataReader["Category"];
                        predefinedComment.Comment = (string)sqLiteDataReader["Comment"];
                        // TimeStamp is stored as text and parsed back. State is read through its
                        // string form and parsed as a byte.
                        predefinedComment.TimeStamp = Utility.GetDateFromSqLiteString(sqLiteDataReader["TimeStamp"].ToString());
                        predefinedComment.State = byte.Parse(sqLiteDataReader["State"].ToString());
                        predefinedComment.IsDeleted = (bool)sqLiteDataReader["IsDeleted"];
                        // The Json column round-trips VersionInCompatibleFields unchanged.
                        predefinedComment.VersionInCompatibleFields = (string)sqLiteDataReader["Json"];
                        predefinedCommentList.Add(predefinedComment);
                    }
                }
            }
            return predefinedCommentList;
        }

        /// <summary>
        /// Reads every comment of every owner and pairs each one with its owner id. Callers can
        /// therefore group or sync comments without knowing the owners in advance.
        /// </summary>
        public List<DependentSyncEntity<IPredefinedComment>> ReadAll()
        {
            var predefinedCommentList = new List<DependentSyncEntity<IPredefinedComment>>();
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommandAdapter.CommandText = "SELECT * FROM PredefinedComment";
                using (var sqLiteDataReader = sqliteCommandAdapter.ExecuteReader())
                {
                    while (sqLiteDataReader.Read())
                    {
                        var predefinedComment = (IPredefinedCommentInternal)m_persistencyJobEntityFactory.CreatePredefinedComment();
                        predefinedComment.ObjectUniqueIdentifier = (Guid)sqLiteDataReader["ObjectUniqueIdentifier"];
                        predefinedComment.Category = (string)sqLiteDataReader["Category"];
                        predefinedComment.Comment = (string)sqLiteDataReader["Comment"];
                        predefinedComment.TimeStamp = Utility.GetDateFromSqLiteString(sqLiteDataReader["TimeStamp"].ToString());
                        predefinedComment.State = byte.Parse(sqLiteDataReader["State"].ToString());
                        predefinedComment.IsDeleted = (bool)sqLiteDataReader["IsDeleted"];
                        var id = (Guid)sqLiteDataReader["DependentEntityGuid"];
                        predefinedComment.VersionInCompatibleFields = (string) sqLiteDataReader["Json"];
                        predefinedCommentList.Add(new DependentSyncEntity<IPredefinedComment>(id,predefinedComment));
                    }
                }
            }
            return predefinedCommentList;
        }

        public bool UpdateJobEntity(IPredefinedComment jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            // Locking on the entity serializes concurrent writes of the same comment object.
            // Writes of different comments are not ordered against each other.
            lock (jobEntity)
            {
                PersistEntity(jobEntity, dependentEntityUniqueId);
            }
            return true;
        }

        public bool SaveJobEntity(IEnumerable<IPredefinedComment> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var predefinedComment in jobEntity)
            {
                PersistEntity(predefinedComment, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// Removes every comment of the owner outright, with no IsDeleted flag.
        /// </summary>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommandAdapter.CommandText = "delete from PredefinedComment where DependentEntityGuid = :dependentEntityGuid";
                sqliteCommandAdapter.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                sqliteCommandAdapter.ExecuteNonQuery();
            }
            return true;
        }

        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            var predefinedComment = (IPredefinedComment)jobEntity;
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // The soft delete keeps the row but sets IsDeleted and writes State from the
                // boolean true, so State is no longer 0. EntitySyncedToServer removes an entity
                // only once it is flagged deleted and its State is 0.
                if (keepWithFlag)
                {
                    sqliteCommandAdapter.CommandText = "Update PredefinedComment set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    sqliteCommandAdapter.Parameters.AddWithValue("isDeleted", true);
                    sqliteCommandAdapter.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    sqliteCommandAdapter.CommandText = "delete from PredefinedComment where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                sqliteCommandAdapter.Parameters.AddWithValue("objectUniqueIdentifier", predefinedComment.ObjectUniqueIdentifier);
                sqliteCommandAdapter.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Each entity is deleted by its own command. This method opens no transaction.
        /// </summary>
        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var jobEntity in jobEntities)
            {
                DeleteJobEntity(jobEntity, keepWithFlag);
            }
            return true;
        }

        public bool JobSyncedToServer(IJob job)
        {
            // A job with no comments, or a null collection, writes nothing.
            if (job.PredefinedComments != null && job.PredefinedComments.Any())
            {
                EntitySyncedToServer(job.PredefinedComments);
            }
            return true;
        }

        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            UpdateAllSyncStatus(changeEntities);

            // Where is lazy, so this filter runs inside DeleteJobEntities, after the status pass
            // above. The entities are then removed without the IsDeleted flag.
            var entitiesToDelete = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);
            DeleteJobEntities(entitiesToDelete.Cast<ISynchroObject>(), false);
        }

        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            // All State updates for the batch share one transaction and are committed only after
            // the loop finishes. If an exception interrupts the loop, Commit is never reached.
            using (var sqliteTransactionAdapter = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // ReadPredefinedComment and UpdateSyncStatus are handed over as callbacks to
                    // read the stored comment and write its State.
                    synchroEntity.UpdatePersistencySyncStatus(ReadPredefinedComment, UpdateSyncStatus);

                    // Null entries in the job's list are skipped. A synced entity with no
                    // in-memory counterpart updates only the database.
                    var predefinedComment = m_job.PredefinedComments.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (predefinedComment != null)
                    {
                        predefinedComment.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }
                sqliteTransactionAdapter.Commit();
            }
        }

        private IPredefinedComment ReadPredefinedComment(Guid id)
        {
            // Read filters by DependentEntityGuid, so the owning dependent entity is looked up
            // first; an unknown comment id yields null.
            Guid dependentEntityGuid;
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommandAdapter.CommandText = "SELECT DependentEntityGuid FROM PredefinedComment where ObjectUniqueIdentifier = :objectUniqueIdentifier";
                sqliteCommandAdapter.Parameters.AddWithValue("objectUniqueIdentifier", id);
                using (var sqLiteDataReader = sqliteCommandAdapter.ExecuteReader())
                {
                    if (!sqLiteDataReader.Read())
                    {
                        return null;
                    }
                    dependentEntityGuid = (Guid)sqLiteDataReader["DependentEntityGuid"];
                }
            }
            var results = Read(dependentEntityGuid);
            // Also null when the owner's comments no longer include this id.
            return results.Find(x => x.ObjectUniqueIdentifier == id);
        }

        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommandAdapter.CommandText = "UPDATE PredefinedComment SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                sqliteCommandAdapter.Parameters.AddWithValue("@IsSynced", isSynced);
                sqliteCommandAdapter.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                sqliteCommandAdapter.ExecuteNonQuery();
            }
        }

        private void PersistEntity(IPredefinedComment jobEntity, Guid dependentEntityUniqueId)
        {
            // INSERT OR REPLACE replaces the whole row that has the same ObjectUniqueIdentifier.
            // Because IsDeleted is not listed, any write of an existing comment resets it to its
            // default 0.
            var sqliteCommand = "INSERT OR REPLACE INTO PredefinedComment(DependentEntityGuid,ObjectUniqueIdentifier,Category,Comment,TimeStamp,State,Json)";
            sqliteCommand +=
                "VALUES(@dependentEntityGuid, @objectUniqueIdentifier,@category,@comment,@timeStamp,@state,@json)";
            using (var sqliteCommandAdapter = m_sqliteConnectionAdapter.CreateSQLiteCommand(sqliteCommand))
            {
                sqliteCommandAdapter.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                sqliteCommandAdapter.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                sqliteCommandAdapter.Parameters.AddWithValue("category", jobEntity.Category);
                sqliteCommandAdapter.Parameters.AddWithValue("comment", jobEntity.Comment);
                sqliteCommandAdapter.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                sqliteCommandAdapter.Parameters.AddWithValue("state", jobEntity.State);
                sqliteCommandAdapter.Parameters.AddWithValue("json",jobEntity.VersionInCompatibleFields);
                sqliteCommandAdapter.ExecuteNonQuery();
            }
        }
    }
}
