/*
 * Stores configuration-file entities in SQLite. The ConfigurationFile table is keyed by
 * ObjectUniqueIdentifier and grouped by the owning entity's DependentEntityGuid, and this class
 * only ever inserts into the ConfigurationFileHistory table. AddTable must run before any other
 * call. Every save path funnels into PersistData, which can first copy the stored row into history
 * and then upserts the current values; reads rebuild objects through the injected factory. After a
 * server sync, EntitySyncedToServer writes sync states back through callbacks handed to each
 * entity, mirrors them onto the matching objects of the injected job, and hard-deletes rows that
 * are flagged deleted and in state 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    class ConfigurationFilePersistencyHandler :IDependentJobEntityPersistencyHandler<IConfigurationFile>
    {
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// Job whose ConfigurationFiles receive the sync state in UpdateAllSyncStatus;
        /// JobSyncedToServer works on the job it is given instead.
        /// </summary>
        private readonly IJob m_job;

        public ConfigurationFilePersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter,
            IPersistencyJobEntityFactory persistencyJobEntityFactory, IJob job)
        {
            m_job = job;
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
        }

        public bool AddTable()
        {
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // Creates both tables in one command. IsDeleted exists only in the live table and
                // defaults to 0. The history table has no key, so one object can have many history
                // rows, told apart by HistoryId.
                cmd.CommandText =
                    @"CREATE TABLE ConfigurationFile(DependentEntityGuid guid,ObjectUniqueIdentifier guid PRIMARY KEY,FileLogicalName TEXT,FileName TEXT,FileSize long,TimeStamp TEXT,State Byte,Json TEXT,IsDeleted BOOLEAN NOT NULL DEFAULT 0);
        CREATE TABLE ConfigurationFileHistory(DependentEntityGuid guid, HistoryId guid, ObjectUniqueIdentifier guid, FileLogicalName TEXT, FileName TEXT,FileSize long,TimeStamp TEXT, State Byte, Json TEXT)";
                // With no IF NOT EXISTS, running this against a database that already has either
                // table makes SQLite raise an error.
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Untyped entry point: the cast throws InvalidCastException for anything that is not an
        /// IConfigurationFile, and historyEntity is always null, even when keepHistory writes a
        /// history row.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            return UpdateJobEntity((IConfigurationFile) jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Persists each entity in turn with no shared transaction, so if one throws, the earlier
        /// ones stay written; returns true when nothing throws.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var jobEntity in jobEntities)
            {
                PersistData((IConfigurationFile) jobEntity, dependentEntityUniqueId, keepHistory);
            }
            return true;
        }

        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            var configFile = (IConfigurationFile) jobEntity;
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // A soft delete keeps the row but sets IsDeleted and writes true into State, so
                // Read and ReadAll still return it with IsDeleted set. A hard delete removes only
                // this object's live row and leaves its history rows.
                if (keepWithFlag)
                {
                    cmd.CommandText = "Update ConfigurationFile set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    cmd.Parameters.AddWithValue("isDeleted", true);
                    cmd.Parameters.AddWithValue("isDirty", true);
                } else {
                    cmd.CommandText = "delete from ConfigurationFile where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                cmd.Parameters.AddWithValue("objectUniqueIdentifier", configFile.ObjectUniqueIdentifier);
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var entity in jobEntities)
            {
                // Passes keepWithFlag on, so entities are flagged or removed as asked.
                DeleteJobEntity(entity, keepWithFlag);
            }
            return true;
        }

        public bool JobSyncedToServer(IJob job)
        {
            // A null or empty file list does nothing and still returns true.
            if (job.ConfigurationFiles != null && job.ConfigurationFiles.Any())
            {
                EntitySyncedToServer(job.ConfigurationFiles);
            }
            return true;
        }
        
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            // Sync status must be written first. The Where below is deferred and reads IsDeleted
            // and State only when DeleteJobEntities enumerates it, so it sees the values as they
            // are after UpdateAllSyncStatus has run. Each entity must implement
            // ISynchroObjectInternal, or that cast throws during enumeration.
            UpdateAllSyncStatus(changeEntities);
            var notExistedOnServer = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);
            DeleteJobEntities(notExistedOnServer.Cast<ISynchroObject>(), false);
        }

        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            // All status writes of the batch share one transaction; if any entity throws, Commit
            // is never reached and the batch is not committed.
            using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // Hands the entity two callbacks: one loads the stored copy by id, the other
                    // writes a State byte for an id. Which one it calls, and when, is decided by
                    // the entity.
                    synchroEntity.UpdatePersistencySyncStatus(ReadConfigurationFile, UpdateSyncStatus);
                    // Copies the resulting sync state onto the in-memory object in m_job with the
                    // same id, skipping null entries. An id that is not in the job is ignored.
                    var ourEntity = m_job.ConfigurationFiles.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (ourEntity != null)
                    {
                        ourEntity.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }
                transaction.Commit();
            }
        }
        private IConfigurationFile ReadConfigurationFile(Guid id)
        {
            // Looks up the owning guid of the row with this ObjectUniqueIdentifier, then reads that
            // dependent entity's files; returns null when no row's ObjectUniqueIdentifier matches it.
            Guid dependentEntityGuid;
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT DependentEntityGuid FROM ConfigurationFile where ObjectUniqueIdentifier = :objectUniqueIdentifier"))
            {
                cmd.Parameters.AddWithValue("objectUniqueIdentifier", id);
                using (var reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return null;
                    }
                    dependentEntityGuid = (Guid)reader["DependentEntityGuid"];
                }
            }
            // Reads all files of the same owner and picks the match, so the returned object is
            // built by Read's column mapping; Find yields null if the id is not among them.
            var cfl = Read(dependentEntityGuid);
            return cfl.Find(x => x.ObjectUniqueIdentifier == id);
        }
        /// <summary>
        /// Changes only the State column of one row; an unknown id updates nothing and raises no
        /// error.
        /// </summary>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                cmd.CommandText = "UPDATE ConfigurationFile SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                cmd.Parameters.AddWithValue("@IsSynced", isSynced);
                cmd.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Builds one object per row whose DependentEntityGuid matches; an unknown guid gives an
        /// empty list, never null.
        /// </summary>
        public List<IConfigurationFile> Read(Guid dependentEntityUniqueId)
        {
            List<IConfigurationFile> configurationFiles = new List<IConfigurationFile>();

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM ConfigurationFile where DependentEntityGuid = :dependentEntityGuid"))
            {

                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var configurationFile = (IConfigurationFileInternal) m_persistencyJobEntityFactory.CreateConfigurationFile();

                        configurationFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        // Only FileLogicalName tolerates NULL, which is read back as an empty
                        // string. FileName, FileSize, IsDeleted and Json are cast directly, so a
                        // NULL in any of them throws InvalidCastException.
                        configurationFile.FileLogicalName = reader["FileLogicalName"] is DBNull ? string.Empty : (string)reader["FileLogicalName"];
                        configurationFile.FileName = (string)reader["FileName"];
                        configurationFile.FileSize = (long)reader["FileSize"];
                        // TimeStamp was stored as text by GetSqLiteDateString and is parsed back
                        // by the matching Utility helper.
                        configurationFile.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        // State is read through its text form and byte.Parse, so a non-numeric
                        // value or one outside 0 to 255 throws.
                        configurationFile.State = byte.Parse(reader["State"].ToString());
                        configurationFile.IsDeleted = (bool)reader["IsDeleted"];
                        configurationFile.VersionInCompatibleFields = (string) reader["Json"];

                        configurationFiles.Add(configurationFile);
                    }
                }
            }

            return configurationFiles;
        }

        /// <summary>
        /// Uses the same column mapping as Read over every row regardless of owner, and pairs each
        /// object with its DependentEntityGuid so callers can regroup them.
        /// </summary>
        public List<DependentSyncEntity<IConfigurationFile>> ReadAll()
        {
            var resultlist = new List<DependentSyncEntity<IConfigurationFile>>();
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM ConfigurationFile"))
            {

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var configurationFile = (IConfigurationFileInternal) m_persistencyJobEntityFactory.CreateConfigurationFile();

                        configurationFile.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        configurationFile.FileLogicalName = reader["FileLogicalName"] is DBNull ? string.Empty : (string)reader["FileLogicalName"];
                        configurationFile.FileName = (string)reader["FileName"];
                        configurationFile.FileSize = (long)reader["FileSize"];
                        configurationFile.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        configurationFile.State = byte.Parse(reader["State"].ToString());
                        configurationFile.IsDeleted = (bool)reader["IsDeleted"];
                        var dependentEntityGuid = (Guid)reader["DependentEntityGuid"];
                        configurationFile.VersionInCompatibleFields = (string) reader["Json"];
                        resultlist.Add(new DependentSyncEntity<IConfigurationFile>(dependentEntityGuid, configurationFile));
                    }
                }
            }

            return resultlist;
        }

        public bool UpdateJobEntity(IConfigurationFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData(jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Appends a snapshot with a fresh HistoryId on every call, so saving the same object twice
        /// with keepHistory adds two rows. IsDeleted is not recorded, and the owner guid written is
        /// the one passed in, not the owner of the old row.
        /// </summary>
        public void UpdateHistoryTable(IConfigurationFile jobEntity, Guid dependentEntityUniqueId)
        {
            string cmdText = "INSERT INTO ConfigurationFileHistory (DependentEntityGuid,HistoryId,ObjectUniqueIdentifier,FileLogicalName,FileName,FileSize,TimeStamp,State,Json) VALUES";
            cmdText += "(@dependentEntityGuid, @historyId, @objectUniqueIdentifier,@fileLogicalName,@fileName,@fileSize,@timeStamp,@state,@json)";

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                cmd.CommandText = cmdText;
                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                cmd.Parameters.AddWithValue("historyId", Guid.NewGuid());
                cmd.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                cmd.Parameters.AddWithValue("fileLogicalName", jobEntity.FileLogicalName);
                cmd.Parameters.AddWithValue("fileName", jobEntity.FileName);
                cmd.Parameters.AddWithValue("fileSize", jobEntity.FileSize);
                cmd.Parameters.AddWithValue("timeStamp", jobEntity.TimeStamp.GetSqLiteDateString());
                cmd.Parameters.AddWithValue("state", jobEntity.State);
                cmd.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Saves each entity separately with no shared transaction; returns true unless a save
        /// throws.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<IConfigurationFile> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntity)
            {
                SaveJobEntity(entity, dependentEntityUniqueId, keepHistory);
            }
            return true;
        }

        /// <summary>
        /// Removes every live configuration-file row of the owning entity in one statement; the
        /// history rows stay.
        /// </summary>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            const string cmdText = "delete from ConfigurationFile where DependentEntityGuid = :dependentEntityGuid";
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand(cmdText))
            {
                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Fills one object from every matching row in turn, so with several rows the last row read
        /// wins; with none, the factory's fresh object comes back unchanged.
        /// </summary>
        private IConfigurationFile ReadConfigFile(Guid dependentEntityUniqueId)
        {
            IConfigurationFileInternal configurationFilesObject = (IConfigurationFileInternal) m_persistencyJobEntityFactory.CreateConfigurationFile();

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand("SELECT* FROM ConfigurationFile where DependentEntityGuid = :dependentEntityGuid"))
            {
                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        configurationFilesObject.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        configurationFilesObject.FileLogicalName = reader["FileLogicalName"] is DBNull ?
                                                                      string.Empty
                                                                      : (string)reader["FileLogicalName"];
                        configurationFilesObject.FileName = (string)reader["FileName"];
                        configurationFilesObject.FileSize = (long)reader["FileSize"];
                        configurationFilesObject.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        configurationFilesObject.IsDeleted = (bool)reader["IsDeleted"];
                        configurationFilesObject.State = byte.Parse(reader["State"].ToString());
                        configurationFilesObject.VersionInCompatibleFields = (string)reader["Json"];
                    }
                }
            }
            return configurationFilesObject;
        }

        private bool SaveJobEntity(IConfigurationFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData(jobEntity, dependentEntityUniqueId, keepHistory);
        }
        private bool PersistData(IConfigurationFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {

            // Locks on the entity object, so threads saving the same instance through this method
            // run one at a time and cannot interleave the history snapshot with the upsert.
            // Different instances do not block each other.
            lock (jobEntity)
            {
                if (keepHistory)
                {
                    // Reads the stored copy by the object's own id; with no stored copy there is
                    // nothing to keep as history.
                    var oldEntity = ReadConfigurationFile(jobEntity.ObjectUniqueIdentifier);
                    if (oldEntity != null)
                    {
                        // The snapshot holds the values from before this save, because it is read
                        // before the upsert below overwrites the row.
                        UpdateHistoryTable(oldEntity, dependentEntityUniqueId);
                    }
                }

                using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    // INSERT OR REPLACE conflicts on the ObjectUniqueIdentifier primary key:
                    // SQLite deletes the old row and inserts a new one. IsDeleted is not in the
                    // column list, so it returns to its default of 0, and the row can move to a
                    // new DependentEntityGuid.
                    cmd.CommandText = "INSERT OR REPLACE INTO ConfigurationFile(DependentEntityGuid,ObjectUniqueIdentifier,FileLogicalName,FileName,FileSize,TimeStamp,State,Json) VALUES(:dependentEntityGuid,:objectUniqueIdentifier,:fileLogicalName,:fileName,:fileSize,:timeStamp,:state,:json)";
                    cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                    cmd.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                    cmd.Parameters.AddWithValue("fileLogicalName", jobEntity.FileLogicalName);
                    cmd.Parameters.AddWithValue("fileName", jobEntity.FileName);
                    cmd.Parameters.AddWithValue("fileSize", jobEntity.FileSize);
                    cmd.Parameters.AddWithValue("timeStamp", jobEntity.TimeStamp.GetSqLiteDateString());
                    cmd.Parameters.AddWithValue("state", jobEntity.State);
                    cmd.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);
                    cmd.ExecuteNonQuery();
                }
            }

            return true;
        }
    }
}
