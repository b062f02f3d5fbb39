/*
 * Stores test attachment entities as rows of the SQLite AttachmentFile table, keyed by
 * ObjectUniqueIdentifier and tied to their test through DependentEntityGuid. Deleting a row also
 * removes the attachment file under the user's local folder. Saves and updates both end in
 * PersistData. After a job syncs to the server, JobSyncedToServer writes each attachment's new
 * state in one transaction, copies it onto the matching in-memory attachment of the job's tests,
 * then removes rows that are flagged deleted and have state 0. The read methods rebuild entities
 * row by row through the factory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    internal class TestAttachmentFilePersistencyHandler : IDependentJobEntityPersistencyHandler<ITestAttachmentFile>
    {
        private readonly ISQLiteConnectionAdapter sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory persistencyJobEntityFactory;
        /// <summary>
        /// Together with the logged-in user, gives the root folder that holds the attachment files.
        /// </summary>
        private readonly ILocalPersistencyOptions m_localPersistencyOptions;
        private readonly IUser m_currentLoggedInUser;
        /// <summary>
        /// The job whose id names the attachment folder and whose tests hold the in-memory
        /// attachments updated after a sync.
        /// </summary>
        private readonly IJob job;
        public TestAttachmentFilePersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory, ILocalPersistencyOptions localPersistencyOptions, IUser currentLoggedInUser, IJob job)
        {
            this.sqliteConnectionAdapter = sqliteConnectionAdapter;
            this.persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_localPersistencyOptions = localPersistencyOptions;
            m_currentLoggedInUser = currentLoggedInUser;
            this.job = job;
        }
        public List<ITestAttachmentFile> Read()
        {
            return null;
        }

        /// <summary>
        /// The owning test is taken from the attachment's own TestId.
        /// </summary>
        public bool UpdateJobEntity(ITestAttachmentFile jobEntity, bool keepHistory)
        {
            return UpdateJobEntity(jobEntity, jobEntity.TestId, false);
        }

        /// <summary>
        /// Each attachment is written under its own TestId, and the method returns true however
        /// many rows were written.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<ITestAttachmentFile> jobEntity, bool keepHistory)
        {
            foreach (var newEntity in jobEntity)
            {
                PersistData(newEntity, newEntity.TestId, keepHistory);
            }

            return true;
        }

        /// <summary>
        /// Forwards to the ISynchroObject overload, which also deletes the file on disk.
        /// </summary>
        public bool DeleteJobEntity(ITestAttachmentFile jobEntity, bool keepWithFlag)
        {
            DeleteJobEntity((ISynchroObject)jobEntity, keepWithFlag);

            return true;
        }

        public bool AddTable()
        {
            return true;
        }

        /// <summary>
        /// No history entity is produced here, so historyEntity is always null. The row is stored
        /// under the given dependent id, not under the attachment's TestId.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            return UpdateJobEntity((ITestAttachmentFile)jobEntity, dependentEntityUniqueId, keepHistory);
        }
        /// <summary>
        /// Each item is cast to ITestAttachmentFile. An item of another type throws mid-loop, and
        /// the items before it stay written.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach(var synchroEntity in jobEntities)
            {
                PersistData((ITestAttachmentFile)synchroEntity, dependentEntityUniqueId, keepHistory);
            }
            return true;
        }

        /// <summary>
        /// With keepWithFlag the row stays but is flagged deleted with its state set, so a later
        /// sync can still carry the deletion. Otherwise the row is removed. In both cases the file
        /// on disk is deleted afterwards.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            ITestAttachmentFile attachmentFileEntity = (ITestAttachmentFile)jobEntity;
            using (ISQLiteCommandAdapter command = sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                if (keepWithFlag)
                {
                    command.CommandText = "Update AttachmentFile set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    command.CommandText = "delete from AttachmentFile where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }

                command.Parameters.AddWithValue("objectUniqueIdentifier", attachmentFileEntity.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
                // The file path comes from TestId and FileName, so the file goes away even when
                // the row is only flagged.
                DeleteAttachmentFileFromPhysicalLocation(attachmentFileEntity.TestId.ToString(), attachmentFileEntity.FileName);
            }
            return true;
        }
        /// <summary>
        /// Each entity is removed outright, together with its row and file, whatever keepWithFlag
        /// holds.
        /// </summary>
        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var jobEntity in jobEntities)
            {
                DeleteJobEntity(jobEntity, false);
            }

            return true;
        }

        /// <summary>
        /// The job parameter hides the field of the same name, so the attachments come from the
        /// argument. A null or empty list skips the work, and the result is true either way.
        /// </summary>
        public bool JobSyncedToServer(IJob job)
        {
            if (job.Attachments != null && job.Attachments.Any())
            {
                EntitySyncedToServer(job.Attachments);
            }
            return true;
        }
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            UpdateAllSyncStatus(changeEntities);
            // The filter is evaluated lazily while DeleteJobEntities enumerates it. Only entities
            // flagged deleted whose state is 0 lose their row and file. An entity that does not
            // implement ISynchroObjectInternal throws at the cast.
            var deletedChanges = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);
            DeleteJobEntities(deletedChanges.Cast<ISynchroObject>(), false);
        }

        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            // All state writes share one transaction. It is committed only after every entity is
            // handled, and an exception leaves Commit uncalled.
            using (var tx = sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // ReadAttachmentFile and UpdateSyncStatus serve as the read and update
                    // callbacks. A sync copy therefore changes the row only while its stored
                    // timestamp still matches.
                    synchroEntity
                        .UpdatePersistencySyncStatus(ReadAttachmentFile, UpdateSyncStatus);

                    // The in-memory object found here is the attachment itself, looked up among
                    // the attachments of the job's tests, so the sync state is copied onto it.
                    var targetEntity = job.Tests.SelectMany(x => x.AttachmentFiles).FirstOrDefault(c => c != null && c.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);

                    // Attachments that are not in the in-memory job are left untouched.
                    if (targetEntity != null)
                    {
                        targetEntity.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }
                tx.Commit();
            }
        }
        /// <summary>
        /// Returns null when no row carries this id.
        /// </summary>
        private ITestAttachmentFile ReadAttachmentFile(Guid id)
        {
            // Read takes the test id, so the test id of the attachment is looked up first.
            Guid? testId = null;
            using (ISQLiteCommandAdapter command = sqliteConnectionAdapter.CreateSQLiteCommand("SELECT DependentEntityGuid FROM AttachmentFile where ObjectUniqueIdentifier = :objectUniqueIdentifier"))
            {
                command.Parameters.AddWithValue("objectUniqueIdentifier", id);
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        testId = (Guid)dataReader["DependentEntityGuid"];
                    }
                }
            }
            if (testId == null)
            {
                return null;
            }
            // Read rebuilds every attachment of that test, and Find picks out this one. The result
            // is null if it is absent.
            var testEntities = Read(testId.Value);
            return testEntities.Find(x => x.ObjectUniqueIdentifier == id);
        }

        /// <summary>
        /// Only the State column changes, and the given byte is stored as it is.
        /// </summary>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (ISQLiteCommandAdapter command = sqliteConnectionAdapter.CreateSQLiteCommand("UPDATE AttachmentFile SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier"))
            {
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Returns an empty list, not null, when the test has no rows. TestId is set from the
        /// argument rather than from a column.
        /// </summary>
        public List<ITestAttachmentFile> Read(Guid dependentEntityUniqueId)
        {
            List<ITestAttachmentFile> attachmentFileList = new List<ITestAttachmentFile>();
            using (ISQLiteCommandAdapter command = sqliteConnectionAdapter.CreateSQLiteCommand("SELECT * FROM AttachmentFile where DependentEntityGuid = :dependentEntityGuid"))
            {
                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);

                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        ITestAttachmentFileInternal attachmentFileEntity = (ITestAttachmentFileInternal)persistencyJobEntityFactory.CreateTestAttachmentFile();
                        attachmentFileEntity.ObjectUniqueIdentifier = (Guid)dataReader["ObjectUniqueIdentifier"];
                        // A NULL logical name becomes an empty string. The other columns are cast
                        // directly, so a NULL in any of them throws.
                        attachmentFileEntity.FileLogicalName = dataReader["FileLogicalName"] is DBNull ? string.Empty : (string)dataReader["FileLogicalName"];
                        attachmentFileEntity.FileSize = (long)dataReader["FileSize"];
                        attachmentFileEntity.FileName = (string)dataReader["FileName"];
                        // TimeStamp is stored as text by PersistData and parsed back here with the
                        // matching Utility method.
                        attachmentFileEntity.TimeStamp = Utility.GetDateFromSqLiteString(dataReader["TimeStamp"].ToString());
                        // State is parsed from its text form, so the stored value must lie between
                        // 0 and 255.
                        attachmentFileEntity.State = Byte.Parse(dataReader["State"].ToString());
                        attachmentFileEntity.IsDeleted = (Boolean)dataReader["IsDeleted"];
                        attachmentFileEntity.TestId = dependentEntityUniqueId;
                        attachmentFileEntity.VersionInCompatibleFields = (string) dataReader["Json"];
                        attachmentFileList.Add(attachmentFileEntity);
                    }
                }
            }
            return attachmentFileList;
        }

        /// <summary>
        /// Reads the rows of every test. TestId is not assigned on the entity; the test id from
        /// DependentEntityGuid is carried in the DependentSyncEntity wrapper instead.
        /// </summary>
        public List<DependentSyncEntity<ITestAttachmentFile>> ReadAll()
        {
            List<DependentSyncEntity<ITestAttachmentFile>> attachmentFileList = new List<DependentSyncEntity<ITestAttachmentFile>>();
            using (ISQLiteCommandAdapter command = sqliteConnectionAdapter.CreateSQLiteCommand("SELECT * FROM AttachmentFile"))
            {
                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        ITestAttachmentFileInternal attachmentFileEntity = (ITestAttachmentFileInternal)persistencyJobEntityFactory.CreateTestAttachmentFile();
                        attachmentFileEntity.ObjectUniqueIdentifier = (Guid)dataReader["ObjectUniqueIdentifier"];
                        attachmentFileEntity.FileLogicalName = dataReader["FileLogicalName"] is DBNull ? string.Empty : (string)dataReader["FileLogicalName"];
                        attachmentFileEntity.FileSize = (long)dataReader["FileSize"];
                        attachmentFileEntity.FileName = (string)dataReader["FileName"];
                        attachmentFileEntity.TimeStamp = Utility.GetDateFromSqLiteString(dataReader["TimeStamp"].ToString());
                        attachmentFileEntity.State = Byte.Parse(dataReader["State"].ToString());
                        attachmentFileEntity.IsDeleted = (Boolean)dataReader["IsDeleted"];
                        Guid dependentEntityUniqueId = (Guid)dataReader["DependentEntityGuid"];
                        attachmentFileEntity.VersionInCompatibleFields = (string) dataReader["Json"];
                        attachmentFileList.Add(new DependentSyncEntity<ITestAttachmentFile>(dependentEntityUniqueId, attachmentFileEntity));
                    }
                }
            }
            return attachmentFileList;
        }
        public bool UpdateJobEntity(ITestAttachmentFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData((ITestAttachmentFile)jobEntity, dependentEntityUniqueId, keepHistory);
        }

        private bool PersistData(ITestAttachmentFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            // Locking on the entity makes concurrent PersistData calls for the same attachment run
            // one after another, so each writes a consistent set of properties.
            lock (jobEntity)
            {
                using (ISQLiteCommandAdapter command = sqliteConnectionAdapter.CreateSQLiteCommand())
                {
                    // INSERT OR REPLACE makes saving and updating the same operation; IsDeleted is
                    // written from the entity, so a replaced row keeps its deleted flag.
                    command.CommandText = "INSERT OR REPLACE INTO AttachmentFile(DependentEntityGuid,ObjectUniqueIdentifier,FileLogicalName,FileName,FileSize,TimeStamp,State,Json,IsDeleted) VALUES(:dependentEntityGuid,:objectUniqueIdentifier,:fileLogicalName,:fileName,:fileSize,:timeStamp,:state,:json,:isDeleted)";
                    command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                    command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                    command.Parameters.AddWithValue("fileLogicalName", jobEntity.FileLogicalName);
                    command.Parameters.AddWithValue("fileName", jobEntity.FileName);
                    command.Parameters.AddWithValue("fileSize", jobEntity.FileSize);
                    // The timestamp is written as a string in the form that Read and ReadAll parse
                    // back.
                    command.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                    command.Parameters.AddWithValue("state", jobEntity.State);
                    command.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);
                    command.Parameters.AddWithValue("isDeleted", ((ISynchroObjectInternal)jobEntity).IsDeleted);
                    command.ExecuteNonQuery();
                }
            }

            return true;
        }

        /// <summary>
        /// Removes every attachment row of one test, then deletes that test's whole attachment
        /// folder.
        /// </summary>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            using (ISQLiteCommandAdapter command = sqliteConnectionAdapter.CreateSQLiteCommand("delete from AttachmentFile where DependentEntityGuid = :dependentEntityGuid"))
            {
                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                command.ExecuteNonQuery();
            }

            DeleteAllAttachmentFiles(dependentEntityUniqueId.ToString());

            return true;
        }
        /// <summary>
        /// Each attachment is stored under the given dependent id, whatever its own TestId is.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<ITestAttachmentFile> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var newEntity in jobEntity)
            {
                SaveJobEntity(newEntity, dependentEntityUniqueId, keepHistory);
            }

            return true;
        }

        private bool SaveJobEntity(ITestAttachmentFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            return PersistData(jobEntity, dependentEntityUniqueId, keepHistory);
        }

        private void DeleteAttachmentFileFromPhysicalLocation(string testId, string attachmentFileName)
        {
            // A null or empty name skips the deletion on disk.
            if (!string.IsNullOrEmpty(attachmentFileName))
            {
                try
                {
                    // The path is built by CommonUtils from the file name, the local root, the job
                    // id and the test id. Any error while building it or deleting the file is
                    // swallowed, so the row deletion still reports success.
                    var attachmentFileFullPath = CommonUtils.GetTestAttachmentFilePath(attachmentFileName,
                        GetLocalPersistencyPath(), job.ObjectUniqueIdentifier.ToString(), testId);

                    if (File.Exists(attachmentFileFullPath))
                    {
                        File.Delete(attachmentFileFullPath);
                    }
                }
                catch
                {
                    //Eat up
                }
            }
        }

        /// <summary>
        /// Deletes the test's folder recursively. A missing folder or any IO error is ignored.
        /// </summary>
        private void DeleteAllAttachmentFiles(string testId)
        {
            try
            {
                var path = CommonUtils.GetTestAttachmentFolderPath(GetLocalPersistencyPath(),
                    job.ObjectUniqueIdentifier.ToString(), testId);

                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
            }
            catch
            {
                //Eat up
            }
        }

        private string GetLocalPersistencyPath()
        {
            string userDirectoryName = string.Empty;
            if (m_currentLoggedInUser != null)
            {
                userDirectoryName = Path.Combine(m_localPersistencyOptions.Path, m_currentLoggedInUser.UserId);
                userDirectoryName = Path.Combine(userDirectoryName, m_currentLoggedInUser.Tenant.AccountName);
            }
            return userDirectoryName;
        }
    }
}
