/*
 * Keeps a history table of test result file records in SQLite, and deletes the matching result
 * files from disk. Every save or update call goes through PersistData, which appends a new row
 * with a fresh HistoryId and never changes an existing row. Read filters the rows by dependent
 * entity, and ReadAll returns every row paired with its dependent entity id. The delete paths
 * remove the physical file first and the table rows second, and they build the file path from the
 * options path, the user or local folder, the job root directory and the result folder. AddTable
 * creates the table that the other queries expect to exist.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ralsanex.TestFlow.Persistency
{
    class TestResultHistoryPersistencyHandler : IDependentJobEntityPersistencyHandler<IResultFile>, IPersistencyHandler
    {
        readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        readonly ILocalPersistencyOptions m_localPersistencyOptions;
        /// <summary>
        /// Folder segment placed between the per-user database folder and the test result folder
        /// when the path of a result file is built.
        /// </summary>
        readonly string m_jobRootDirectory;
        /// <summary>
        /// When this is null, files are looked up under the "Local" folder instead of a folder for
        /// each user and tenant.
        /// </summary>
        readonly IUser m_currentLoggedInUser;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="sqliteConnectionAdapter"></param>
        /// <param name="persistencyJobEntityFactory"></param>
        /// <param name="localPersistencyOptions"></param>
        /// <param name="jobRootDirectory"></param>
        /// <param name="currentLoggedInUser"></param>
        /// <param name="job"></param>
        public TestResultHistoryPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter,
            IPersistencyJobEntityFactory persistencyJobEntityFactory,
            ILocalPersistencyOptions localPersistencyOptions,
            string jobRootDirectory,
            IUser currentLoggedInUser,
            IJob job) : base()
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_localPersistencyOptions = localPersistencyOptions;
            m_jobRootDirectory = jobRootDirectory;
            m_currentLoggedInUser = currentLoggedInUser;
        }

        /// <summary>
        /// Add TestResultFile history table
        /// </summary>
        /// <returns></returns>
        public bool AddTable()
        {
            // Always returns true; an exception from the command is the only failure signal. The
            // table has no key, so nothing stops several rows from sharing the same
            // ObjectUniqueIdentifier.
            using (ISQLiteCommandAdapter sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // The column order here must match the INSERT in PersistData and the column names
                // read back in Read and ReadAll.
                sqliteCommand.CommandText = "CREATE TABLE TestResultFileHistory(DependentEntityGuid guid, HistoryId guid, ObjectUniqueIdentifier guid, FileName TEXT, TimeStamp TEXT, State Byte, Json TEXT)";
                sqliteCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// update job entity (transaction persistency)
        /// </summary>
        /// <param name="jobEntity"></param>
        /// <param name="dependentEntityUniqueId"></param>
        /// <param name="keepHistory"></param>
        /// <param name="historyEntity"></param>
        /// <returns></returns>
        public bool UpdateJobEntity(Ralsanex.TestFlow.JobManager.Definitions.ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            // No history entity is ever returned, and keepHistory is not read: the entity is
            // appended as a new history row on every call.
            historyEntity = null;
            PersistData((IResultFile)jobEntity, dependentEntityUniqueId);
            return true;
        }

        /// <summary>
        /// update job entity (transaction persistency)
        /// </summary>
        /// <param name="jobEntity"></param>
        /// <param name="dependentEntityUniqueId"></param>
        /// <param name="keepHistory"></param>
        /// <returns></returns>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            // The foreach casts each element to IResultFile, so an element of another type throws
            // InvalidCastException. Rows inserted for earlier elements are not removed by this
            // method.
            foreach (IResultFile jobentity in jobEntity)
            {
                PersistData(jobentity, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// Delete job entity
        /// Also deleting test result files from physical place
        /// </summary>
        /// <param name="jobEntity"></param>
        /// <param name="keepWithFlag"></param>
        /// <returns></returns>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            // The cast throws when the entity is not an IResultFile. The file is deleted before
            // the row, so if deleting the file throws, the table row is left in place.
            IResultFile resultFile = (IResultFile)jobEntity;

            // delete result files from physical place
            DeleteResultFilesFromPhysicalLocation(resultFile.FileName);

            // Delete row from the Table
            DeleteTestResult(resultFile.ObjectUniqueIdentifier);
            return true;
        }

        /// <summary>
        /// Deleting Test Result from database
        /// where the object unique identifier is matching
        /// </summary>
        /// <param name="objectUniqueIdentifier"></param>
        private void DeleteTestResult(Guid objectUniqueIdentifier)
        {
            // Format and execute SQL statement.
            using (ISQLiteCommandAdapter sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // Removes every history row with this identifier, because PersistData can store
                // the same object many times under different HistoryIds.
                sqliteCommand.CommandText = @"delete from TestResultFileHistory where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                sqliteCommand.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                sqliteCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete Result file which present on Disk AS Physical file
        /// </summary>
        /// <param name="testResultFileName"></param>
        private void DeleteResultFilesFromPhysicalLocation(string testResultFileName)
        {
            // A null or empty name means there is no file to remove, so the method returns without
            // touching the disk.
            if (string.IsNullOrEmpty(testResultFileName))
            {
                return;
            }

            // For example, with options path "C:\data", no logged-in user and job root "Job1", the
            // folder is C:\data\Local\Job1 joined with CommonUtils.TestResultFolder.
            string testResultFolderPath = Path.Combine(Path.Combine(GetDatabaseFolder(), m_jobRootDirectory), CommonUtils.TestResultFolder);

            // A missing folder or file is not an error; the method just returns.
            if (!Directory.Exists(testResultFolderPath))
            {
                return;
            }

            string physicalFilePath = Path.Combine(testResultFolderPath, testResultFileName);
            // Check if file exists with its full path    
            if (File.Exists(physicalFilePath))
            {
                // File.Delete can still throw, for example IOException when the file is in use,
                // and the exception reaches the caller.
                File.Delete(physicalFilePath);
            }
        }

        /// <summary>
        /// Returns database folder path
        /// </summary>
        /// <returns></returns>
        private string GetDatabaseFolder()
        {
            // With no user, every job shares the single "Local" folder under the options path.
            if (m_currentLoggedInUser == null)
            {
                return Path.Combine(m_localPersistencyOptions.Path, "Local");
            }
            else
            {
                // Nests the tenant account name inside the user id folder, for example <options
                // path>\<UserId>\<AccountName>.
                return Path.Combine(m_localPersistencyOptions.Path,
                    Path.Combine(m_currentLoggedInUser.UserId, m_currentLoggedInUser.Tenant.AccountName));
            }
        }

        /// <summary>
        /// synced to server (transaction persistency)
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public bool JobSyncedToServer(IJob job)
        {
            // Does no work here; history rows and files stay in place after a job sync.
            return true;
        }

        /// <summary>
        /// read job entity(s)
        /// </summary>
        /// <param name="dependentEntityUniqueId"></param>
        /// <returns></returns>
        public List<IResultFile> Read(Guid dependentEntityUniqueId)
        {
            List<IResultFile> jobentities = new List<IResultFile>();
            using (ISQLiteCommandAdapter sqlCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // Only rows stored under this dependent entity are returned, in whatever order
                // SQLite yields them, so several versions of one file may appear.
                sqlCommand.CommandText = "SELECT * FROM TestResultFileHistory where DependentEntityGuid = :dependentEntityGuid";
                sqlCommand.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (ISQLiteDataReaderAdapter sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        IResultFileInternal jobentity = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();
                        // The direct casts throw if a column holds a value of another type or
                        // DBNull. Unlike ReadAll, this loop has no try, so one bad row stops the
                        // whole read.
                        jobentity.ObjectUniqueIdentifier = (Guid)sqlReader["ObjectUniqueIdentifier"];
                        jobentity.FileName = (string)sqlReader["FileName"];
                        jobentity.TimeStamp = Utility.GetDateFromSqLiteString(sqlReader["TimeStamp"].ToString());
                        // State goes through its text form, because the column is declared as Byte
                        // and the reader's value type is not fixed. Json and IsHistory are not
                        // filled here, whereas ReadAll sets both.
                        jobentity.State = byte.Parse(sqlReader["State"].ToString());
                        jobentities.Add(jobentity);
                    }
                }
            }
            return jobentities;
        }

        /// <summary>
        /// update job entity (transaction persistency)
        /// </summary>
        /// <param name="jobEntity"></param>
        /// <param name="dependentEntityUniqueId"></param>
        /// <param name="keepHistory"></param>
        /// <returns></returns>
        public bool UpdateJobEntity(IResultFile jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            // Same behaviour as the other update overloads: keepHistory is ignored and one new
            // history row is appended.
            PersistData(jobEntity, dependentEntityUniqueId);
            return true;
        }

        /// <summary>
        /// update job entity (transaction persistency)
        /// </summary>
        /// <param name="jobEntity"></param>
        /// <param name="dependentEntityUniqueId"></param>
        /// <param name="keepHistory"></param>
        /// <returns></returns>
        public bool SaveJobEntity(IEnumerable<IResultFile> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            // Each element becomes its own row through PersistData. An empty sequence inserts
            // nothing and still returns true.
            foreach (IResultFile jobentity in jobEntity)
            {
                PersistData(jobentity, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// delete job entity(s)
        /// </summary>
        /// <param name="dependentEntityUniqueId"></param>
        /// <returns></returns>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            // The file name is looked up before the rows are deleted, though that lookup reads the
            // TestResultFile table rather than the history table.
            DeleteResultFilesFromPhysicalLocation(dependentEntityUniqueId);
            // The dependent entity id is matched against the DependentEntityGuid column here,
            // so every history row of that dependent entity is removed.
            using (ISQLiteCommandAdapter sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommand.CommandText = @"delete from TestResultFileHistory where DependentEntityGuid = @dependentEntityGuid";
                sqliteCommand.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                sqliteCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Delete Result file which present on Disk AS Physical file
        /// </summary>
        /// <param name="dependentEntityUniqueId"></param>
        private void DeleteResultFilesFromPhysicalLocation(Guid dependentEntityUniqueId)
        {
            // The name passed on keeps its extension, so the file deleted on disk is the stored
            // file name joined to the result folder.
            string fileName = Path.GetFileName(ReadFileName(dependentEntityUniqueId));
            // If no row is found, the name is empty, and the string overload returns without
            // deleting anything. GetFileName also drops any folder part, so a stored "sub\a.xml"
            // is looked for as "a.xml" directly in the result folder.
            DeleteResultFilesFromPhysicalLocation(fileName);
        }

        /// <summary>
        /// Reads the FileName column from the TestResultFile table for the first row whose
        /// DependentEntityGuid matches. It returns an empty string when there is no such row or the
        /// column is DBNull.
        /// </summary>
        private string ReadFileName(Guid dependentEntityUniqueId)
        {
            IResultFileInternal resultFile = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();
            string fileName = string.Empty;
            using (ISQLiteCommandAdapter sqlCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqlCommand.CommandText = "SELECT * FROM TestResultFile where DependentEntityGuid = :dependentEntityGuid";
                sqlCommand.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (ISQLiteDataReaderAdapter sqlReader = sqlCommand.ExecuteReader())
                {
                    // Only the first matching row is read, so if several rows match, one file name
                    // is returned.
                    if (sqlReader.Read())
                    {
                        fileName = (string)(sqlReader["FileName"] is DBNull ? string.Empty : sqlReader["FileName"]);
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// persist
        /// </summary>
        /// <param name="jobentity"></param>
        /// <param name="dependentEntityUniqueId"></param>
        void PersistData(IResultFile jobentity, Guid dependentEntityUniqueId)
        {
            // Marks the caller's own object as history, so its state changes as a side effect of
            // saving. An entity that doesn't implement IResultFileInternal is still inserted, just
            // without that flag.
            IResultFileInternal insertJobEntity = jobentity as IResultFileInternal;
            // A new id on every call, so saving the same result file twice gives two rows that
            // share an ObjectUniqueIdentifier but differ in HistoryId.
            Guid historyId = Guid.NewGuid();
            if (insertJobEntity != null)
            {
                insertJobEntity.IsHistory = true;
            }

            // FormatsqlStatement
            string sqlStatement = @"INSERT INTO TestResultFileHistory (DependentEntityGuid,HistoryId,ObjectUniqueIdentifier,FileName,TimeStamp,State,Json) VALUES";
            sqlStatement += @"(@dependentEntityGuid, @historyId, @objectUniqueIdentifier,@fileName,@timeStamp,@state,@json)";

            // Format and execute SQL statement.
            using (ISQLiteCommandAdapter sqliteCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqliteCommand.CommandText = sqlStatement;
                sqliteCommand.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                sqliteCommand.Parameters.AddWithValue("@historyId", historyId);
                sqliteCommand.Parameters.AddWithValue("@objectUniqueIdentifier", jobentity.ObjectUniqueIdentifier);
                sqliteCommand.Parameters.AddWithValue("@fileName", jobentity.FileName);
                // The date is written as a string by GetSqLiteDateString and parsed back by
                // GetDateFromSqLiteString in Read and ReadAll, so the two formats must stay
                // matched.
                sqliteCommand.Parameters.AddWithValue("@timeStamp", Utility.GetSqLiteDateString(jobentity.TimeStamp));
                sqliteCommand.Parameters.AddWithValue("@state", jobentity.State);
                // The Json column holds VersionInCompatibleFields, and only ReadAll reads it back.
                sqliteCommand.Parameters.AddWithValue("@json", jobentity.VersionInCompatibleFields);
                sqliteCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every history row in the table, each paired with the dependent entity it was
        /// stored under and flagged as history.
        /// </summary>
        public List<DependentSyncEntity<IResultFile>> ReadAll()
        {
            List<DependentSyncEntity<IResultFile>> jobentities = new List<DependentSyncEntity<IResultFile>>();
            using (ISQLiteCommandAdapter sqlCommand = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                sqlCommand.CommandText = "SELECT * FROM TestResultFileHistory";

                using (ISQLiteDataReaderAdapter sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Any row that fails a cast or parse is left out without notice, so the
                        // list can hold fewer entries than the table has rows.
                        try
                        {
                            IResultFileInternal jobentity = (IResultFileInternal)m_persistencyJobEntityFactory.CreateResultFile();
                            jobentity.ObjectUniqueIdentifier = (Guid)sqlReader["ObjectUniqueIdentifier"];
                            jobentity.FileName = (string)sqlReader["FileName"];
                            jobentity.TimeStamp = Utility.GetDateFromSqLiteString(sqlReader["TimeStamp"].ToString());
                            jobentity.State = byte.Parse(sqlReader["State"].ToString());
                            jobentity.VersionInCompatibleFields = (string)sqlReader["Json"];

                            // Read last, so a row whose dependent id cannot be cast is also
                            // skipped, even after its other fields were read.
                            Guid dependentEntityUniqueId = (Guid)sqlReader["DependentEntityGuid"];
                            jobentity.IsHistory = true;
                            jobentities.Add(new DependentSyncEntity<IResultFile>(dependentEntityUniqueId, jobentity));
                        }
                        catch (Exception)
                        {
                            //Skip entity
                        }
                    }
                }
            } return jobentities;
        }

        /// <summary>
        /// Entities with a non-zero State are left alone. Each State 0 entity goes through
        /// DeleteJobEntity, which removes its file and every history row that shares its
        /// identifier.
        /// </summary>
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : JobManager.Definitions.ISynchroObject
        {
            // Delete entities on local disk, which are deleted in server.
            foreach (ISynchroObject changeEntity in changeEntities)
            {
                // DeleteJobEntity casts to IResultFile, so a State 0 entity of another type
                // throws, and the entities after it in the loop are not processed.
                if (changeEntity.State == 0)
                {
                    // Delete entities on local disk, whose state is 0 (they are deleted on server and with flag 'keepWithFlag' = false
                    DeleteJobEntity(changeEntity, false);
                }
            }
        }
    }
}
