/*
 * Keeps attachment-file records in a SQLite table. Each row is keyed by the attachment's own
 * identifier and tagged with the identifier of the entity it depends on. PersistData writes whole
 * rows for all save and update calls, and the readers rebuild attachments through the entity
 * factory. Deletion either flags a row as deleted and changed, or removes it. After a sync with
 * the server, sync states are written inside one transaction and copied onto the parent job's
 * matching attachments, and then flagged entities with State 0 are removed for good. Every query
 * expects the AttachmentFile table that AddTable creates.
 */
namespace Ralsanex.TestFlow.Persistency
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.TestFlow.JobManager.Definitions;

    #endregion

    /// <summary>
    /// Serves one parent job, whose Attachments list is kept in step with the sync states written
    /// to the database.
    /// </summary>
    internal class AttachmentFilePersistencyHandler : IDependentJobEntityPersistencyHandler<IAttachmentFile>, IPersistencyHandler
    {
        /// <summary>
        /// Supplies the commands and the transaction for every statement in this handler.
        /// </summary>
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;

        /// <summary>
        /// Creates the blank attachments that the read methods fill column by column.
        /// </summary>
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;

        /// <summary>
        /// Used only in UpdateAllSyncStatus, to find the in-memory attachment that shares a synced
        /// entity's identifier.
        /// </summary>
        private readonly IJob m_job;

        #region

        /// <summary>
        /// Initializes a new instance of the AttachmentFilePersistencyHandler class.
        /// </summary>
        /// <param name="sqliteConnectionAdapter">
        /// The sqlite connection adapter.
        /// </param>
        /// <param name="persistencyJobEntityFactory">
        /// The persistency job entity factory.
        /// </param>
        /// <param name="job">
        /// Parent job
        /// </param>
        public AttachmentFilePersistencyHandler(
            ISQLiteConnectionAdapter sqliteConnectionAdapter,
            IPersistencyJobEntityFactory persistencyJobEntityFactory,
            IJob job)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_job = job;
        }

        #endregion

        /// <summary>
        /// Runs a plain CREATE TABLE with no existence check, so any SQLite error reaches the
        /// caller as an exception; the method never returns false. ObjectUniqueIdentifier is the
        /// primary key, and INSERT OR REPLACE in PersistData conflicts on it.
        /// </summary>
        public bool AddTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "CREATE TABLE AttachmentFile("
                                      + "DependentEntityGuid guid,"
                                      + "ObjectUniqueIdentifier guid PRIMARY KEY," + "FileLogicalName TEXT,"
                                      + "FileName TEXT," + "FileSize long," + "TimeStamp TEXT,"
                                      + "State Byte," + "Json TEXT," + "IsDeleted BOOLEAN NOT NULL DEFAULT 0)";

                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// historyEntity is always null from this handler. The cast throws InvalidCastException for
        /// anything that is not an IAttachmentFile.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity )
        {
            historyEntity = null;
            return UpdateJobEntity((IAttachmentFile)jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Each entity is written by its own statement, with no surrounding transaction, so an
        /// exception partway leaves the earlier rows saved.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntities)
            {
                PersistData((IAttachmentFile)entity, dependentEntityUniqueId, keepHistory);
            }
            return true;
        }

        /// <summary>
        /// keepWithFlag chooses a soft delete, which keeps the row, or a hard delete, which removes
        /// it.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            var attachmentFile = (IAttachmentFile)jobEntity;

            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                if (keepWithFlag)
                {
                    // The soft delete sets IsDeleted and binds State from true. The row then holds
                    // a non-zero State, unlike a synced row whose State is 0.
                    command.CommandText =
                        "Update AttachmentFile set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    command.CommandText =
                        "delete from AttachmentFile where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                // Both statements filter on this parameter, so it is added after the branch rather
                // than in each one.
                command.Parameters.AddWithValue("objectUniqueIdentifier", attachmentFile.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Calls DeleteJobEntity once per entity; each runs its own statement.
        /// </summary>
        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var entity in jobEntities)
            {
                DeleteJobEntity(entity, keepWithFlag);
            }
            return true;
        }

        /// <summary>
        /// A null or empty Attachments list is skipped, and the method returns true either way.
        /// </summary>
        public bool JobSyncedToServer(IJob job)
        {
            if (job.Attachments != null && job.Attachments.Any())
            {
                EntitySyncedToServer(job.Attachments);
            }

            return true;
        }

        /// <summary>
        /// Order matters. UpdateAllSyncStatus runs first, and the Where below is lazy, so IsDeleted
        /// and State are read only when DeleteJobEntities enumerates, after the status update. For
        /// example, an attachment with IsDeleted true and State 0 is removed for good, while one
        /// with State 1 stays. The cast to ISynchroObjectInternal throws for entities that do not
        /// implement it.
        /// </summary>
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
       
            UpdateAllSyncStatus(changeEntities);
            var entities =
                changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);

            // false asks for a hard delete, so the rows are removed instead of being flagged
            // again.
            DeleteJobEntities(entities.Cast<ISynchroObject>(), false);

        }

        /// <summary>
        /// All status writes share one transaction, which is committed only after the loop. If an
        /// exception leaves the block first, the transaction is disposed without a commit.
        /// </summary>
        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // The entity receives ReadAttachmentFile and UpdateSyncStatus as callbacks, so
                    // any reads or writes it makes go through this table.
                    synchroEntity.UpdatePersistencySyncStatus(ReadAttachmentFile, UpdateSyncStatus);      

                    // Null entries are skipped. When no attachment in the job has the same
                    // identifier, only the database is updated.
                    var attachmentFile =
                       m_job.Attachments.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);

                    if (attachmentFile != null)
                    {
                        attachmentFile.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }
                transaction.Commit();
            }
        }

        private IAttachmentFile ReadAttachmentFile(Guid id)
        {
            // The row is selected by its own ObjectUniqueIdentifier; null is returned when none
            // is stored.
            using (var command =
                m_sqliteConnectionAdapter.CreateSQLiteCommand(
                    "SELECT* FROM AttachmentFile where ObjectUniqueIdentifier = :objectUniqueIdentifier"))
            {
                command.Parameters.AddWithValue("objectUniqueIdentifier", id);

                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return null;
                    }

                    // Columns are mapped as in Read, but only the first matching row is used.
                    var entity = (IAttachmentFileInternal)m_persistencyJobEntityFactory.CreateAttachment();
                    entity.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                    entity.FileLogicalName =
                        reader["FileLogicalName"] is DBNull
                            ? string.Empty
                            : (string)reader["FileLogicalName"];
                    entity.FileSize = (long)reader["FileSize"];
                    entity.FileName = (string)reader["FileName"];
                    entity.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                    entity.State = byte.Parse(reader["State"].ToString());
                    entity.IsDeleted = (bool)reader["IsDeleted"];
                    entity.VersionInCompatibleFields = (string)reader["Json"];
                    return entity;
                }
            }
        }

        /// <summary>
        /// Writes the given byte into State for one row and leaves the other columns as they are.
        /// </summary>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText =
                            "UPDATE AttachmentFile SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        #region

        /// <summary>
        /// Returns every attachment stored for one dependent entity, or an empty list when none
        /// match.
        /// </summary>
        public List<IAttachmentFile> Read(Guid dependentEntityUniqueId)
        {
            var jobEntities = new List<IAttachmentFile>();

            using (var command =
                m_sqliteConnectionAdapter.CreateSQLiteCommand(
                    "SELECT* FROM AttachmentFile where DependentEntityGuid = :dependentEntityGuid"))
            {
                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var entity = (IAttachmentFileInternal)m_persistencyJobEntityFactory.CreateAttachment();
                        entity.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        // A NULL FileLogicalName becomes an empty string. Other columns are cast
                        // directly, so a NULL in them makes the cast throw.
                        entity.FileLogicalName =
                            reader["FileLogicalName"] is DBNull
                                ? string.Empty
                                : (string)reader["FileLogicalName"];
                        entity.FileSize = (long)reader["FileSize"];
                        entity.FileName = (string)reader["FileName"];
                        // TimeStamp is stored as text by PersistData and parsed back here through
                        // Utility.
                        entity.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        // State is parsed from its string form, so the read does not depend on
                        // which integer type the reader returns for the column.
                        entity.State = byte.Parse(reader["State"].ToString());
                        entity.IsDeleted = (bool)reader["IsDeleted"];
                        entity.VersionInCompatibleFields = (string)reader["Json"];
                        jobEntities.Add(entity);
                    }
                }
            }

            return jobEntities;
        }

        /// <summary>
        /// Reads the whole table and pairs each attachment with its DependentEntityGuid, which the
        /// single-row and per-dependent reads do not return.
        /// </summary>
        public List<DependentSyncEntity<IAttachmentFile>> ReadAll()
        {
            var jobEntities = new List<DependentSyncEntity<IAttachmentFile>>();

            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM AttachmentFile"))
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var entity = (IAttachmentFileInternal)m_persistencyJobEntityFactory.CreateAttachment();
                        entity.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        entity.FileLogicalName =
                            reader["FileLogicalName"] is DBNull
                                ? string.Empty
                                : (string)reader["FileLogicalName"];
                        entity.FileSize = (long)reader["FileSize"];
                        entity.FileName = (string)reader["FileName"];
                        entity.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        entity.State = byte.Parse(reader["State"].ToString());
                        entity.IsDeleted = (bool)reader["IsDeleted"];
                        var dependentEntityUniqueId = (Guid)reader["DependentEntityGuid"];
                        entity.VersionInCompatibleFields = (string)reader["Json"];
                        jobEntities.Add(
                            new DependentSyncEntity<IAttachmentFile>(dependentEntityUniqueId, entity));
                    }
                }
            }

            return jobEntities;
        }

        /// <summary>
        /// Shares PersistData with SaveJobEntity, so an update and a save write the same full row.
        /// </summary>
        public bool UpdateJobEntity(IAttachmentFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData(jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Saves each file in turn, with no transaction around the loop.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<IAttachmentFile> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var file in jobEntity)
            {
                SaveJobEntity(file, dependentEntityUniqueId, keepHistory);
            }
            return true;
        }

        /// <summary>
        /// Hard-deletes every attachment of one dependent entity, whatever its IsDeleted flag.
        /// </summary>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            using (
                var command =
                    m_sqliteConnectionAdapter.CreateSQLiteCommand(
                        "delete from AttachmentFile where DependentEntityGuid = :dependentEntityGuid"))
            {
                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                command.ExecuteNonQuery();
            }

            return true;
        }

        private bool SaveJobEntity(IAttachmentFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData(jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Locking the attachment instance keeps two saves of the same object from running at once.
        /// </summary>
        private bool PersistData(IAttachmentFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            lock (jobEntity)
            {
                using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {

                    // INSERT OR REPLACE removes any row with the same ObjectUniqueIdentifier and
                    // writes a new one, so IsDeleted is written from the entity on every save.
                    command.CommandText =
                        "INSERT OR REPLACE INTO AttachmentFile(" + "DependentEntityGuid,"
                        + "ObjectUniqueIdentifier," + "FileLogicalName," + "FileName,"
                        + "FileSize," + "TimeStamp," + "State," + "Json," + "IsDeleted) "
                        + "VALUES(:dependentEntityGuid," + ":objectUniqueIdentifier,"
                        + ":fileLogicalName," + ":fileName," + ":fileSize," + ":timeStamp,"
                        + ":state," + ":json," + ":isDeleted)";


                    command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                    command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                    command.Parameters.AddWithValue("fileLogicalName", jobEntity.FileLogicalName);
                    command.Parameters.AddWithValue("fileName", jobEntity.FileName);
                    command.Parameters.AddWithValue("fileSize", jobEntity.FileSize);
                    // Uses Utility's SQLite date string, the format GetDateFromSqLiteString parses
                    // when the row is read.
                    command.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                    command.Parameters.AddWithValue("state", jobEntity.State);
                    command.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);
                    // IsDeleted is reached through the internal interface, because IAttachmentFile
                    // does not expose it here.
                    command.Parameters.AddWithValue("isDeleted", ((ISynchroObjectInternal)jobEntity).IsDeleted);

                    command.ExecuteNonQuery();
                }
            }

            return true;
        }
        #endregion
    }
}
