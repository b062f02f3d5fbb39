/*
 * Stores job assignees in a SQLite table named Assignee, one row per assignee keyed on its own id
 * and tagged with an owner guid. The Json column is optional: before the first write or read,
 * HasJsonColumn inspects the table schema once and caches whether Json exists, and both the insert
 * statement and the row mapping follow that flag. Deletes are either hard or soft, a soft delete
 * setting IsDeleted and State on the row. After a server sync, each entity's status is updated
 * through callbacks inside one transaction, and the matching assignee in the held job is refreshed
 * from the synced copy. Entities marked deleted with State 0 are then removed.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.Persistency
{
    class JobAssigneePersistencyHandler : IDependentJobEntityPersistencyHandler<IAssignee>
    {
        private readonly ISQLiteConnectionAdapter m_sqLiteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// True when HasJsonColumn found a Json column; meaningful only once m_readColumnDetails is
        /// true.
        /// </summary>
        private bool m_jobAssigneeJsonColumnExists;
        /// <summary>
        /// Set after the first schema check and never reset, so a Json column added later is not
        /// seen by this handler instance.
        /// </summary>
        private bool m_readColumnDetails;
        private readonly object m_locObj = new object();
        /// <summary>
        /// Job whose in-memory Assignees are refreshed from the synced copies in
        /// UpdateAllSyncStatus.
        /// </summary>
        private readonly IJob m_job;
        public JobAssigneePersistencyHandler(ISQLiteConnectionAdapter sqLiteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory, IJob job)
        {
            m_job = job;
            m_sqLiteConnectionAdapter = sqLiteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_readColumnDetails = false;
        }
        public bool AddTable()
        {
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                // The table created here has Json and a soft-delete IsDeleted column defaulting to
                // 0; PersistAssignee and Read still probe the schema instead of assuming this
                // layout.
                command.CommandText = "CREATE TABLE Assignee(ObjectUniqueIdentifier guid PRIMARY KEY,DependentEntityGuid guid,UserId TEXT,FirstName TEXT,LastName TEXT,Account TEXT,OperaorGeneralPropertyId guid,TimeStamp TEXT,State Byte,IsDeleted BOOLEAN NOT NULL DEFAULT 0,Json TEXT)";
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// historyEntity is always null and keepHistory has no effect; a non-IAssignee argument
        /// fails the cast.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobentity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            PersistAssignee((IAssignee)jobentity, dependentEntityUniqueId);
            return true;
        }
        private void PersistAssignee(IAssignee assignee, Guid dependentEntityUniqueId)
        {
            // The schema probe runs at most once per handler, on whichever of PersistAssignee or
            // Read runs first.
            if (!m_readColumnDetails)
            {
                HasJsonColumn();
            }
            // IsDeleted is in neither column list; because INSERT OR REPLACE removes the
            // conflicting row before inserting, rewriting a soft-deleted assignee leaves IsDeleted
            // at its default 0.
            string query = m_jobAssigneeJsonColumnExists ? "INSERT OR REPLACE INTO Assignee(ObjectUniqueIdentifier,DependentEntityGuid,UserId,FirstName,LastName,Account,OperaorGeneralPropertyId,TimeStamp,State,Json)" :
                                                         "INSERT OR REPLACE INTO Assignee(ObjectUniqueIdentifier,DependentEntityGuid,UserId,FirstName,LastName,Account,OperaorGeneralPropertyId,TimeStamp,State)";
            query += m_jobAssigneeJsonColumnExists ? "VALUES(@objectUniqueIdentifier,@dependentEntityGuid,@userId,@firstName,@lastName,@account,@operaorGeneralPropertyId,@timeStamp,@state,@json)" :
                                                   "VALUES(@objectUniqueIdentifier,@dependentEntityGuid,@userId,@firstName,@lastName,@account,@operaorGeneralPropertyId,@timeStamp,@state)";
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand(query))
            {
                command.Parameters.AddWithValue("@objectUniqueIdentifier", assignee.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                command.Parameters.AddWithValue("@userId", assignee.UserId);
                command.Parameters.AddWithValue("@firstName", assignee.FirstName);
                command.Parameters.AddWithValue("@lastName", assignee.LastName);
                // Tenant must be non-null here, since its AccountName is read directly.
                command.Parameters.AddWithValue("@account", assignee.Tenant.AccountName);
                command.Parameters.AddWithValue("@operaorGeneralPropertyId", assignee.Operator);
                // TimeStamp is stored as text through Utility.GetSqLiteDateString, and Read
                // converts it back with Utility.GetDateFromSqLiteString.
                command.Parameters.AddWithValue("@timeStamp", Utility.GetSqLiteDateString(assignee.TimeStamp));
                command.Parameters.AddWithValue("@state", assignee.State);
                // The @json parameter is added only alongside the Json query, so the parameters
                // always match the chosen statement.
                if (m_jobAssigneeJsonColumnExists)
                    command.Parameters.AddWithValue("@json", assignee.VersionInCompatibleFields);
                command.ExecuteNonQuery();
            }
        }
        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            using (var transaction = m_sqLiteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // The entity's own method is given ReadAssignee and UpdateSyncStatus as
                    // callbacks, which it can invoke while this transaction is open.
                    synchroEntity.UpdatePersistencySyncStatus(ReadAssignee, UpdateSyncStatus);
                    // The job's assignee with the same id, skipping null entries, takes its sync
                    // state from the synced copy; when the job holds no such assignee, only the
                    // stored row is touched.
                    var assignee = m_job.Assignees.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (assignee != null)
                        assignee.UpdateSyncStateFromSyncCopy(synchroEntity);
                }
                transaction.Commit();
            }
        }
        /// <summary>
        /// Looks up the DependentEntityGuid stored for the assignee's own id, then reads that group
        /// and finds the assignee in it. Returns null when no row has that id.
        /// </summary>
        private IAssignee ReadAssignee(Guid id)
        {
            Guid dependentEntityGuid;
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand("SELECT DependentEntityGuid FROM Assignee where ObjectUniqueIdentifier = @objectUniqueIdentifier"))
            {
                command.Parameters.AddWithValue("@objectUniqueIdentifier", id);
                using (var dataReader = command.ExecuteReader())
                {
                    if (!dataReader.Read())
                        return null;
                    dependentEntityGuid = (Guid)dataReader["DependentEntityGuid"];
                }
            }
            // Reusing Read keeps a single row-mapping path, at the cost of loading every assignee
            // of the same owner to return one.
            var assigneeList = Read(dependentEntityGuid);
            return assigneeList.Find(x => x.ObjectUniqueIdentifier == id);
        }

        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                // Sets the State of the row whose id matches to the given byte; an id without a
                // row changes nothing.
                command.CommandText = "UPDATE Assignee SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// keepWithFlag is passed on to DeleteJobEntity for every entity.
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
            if (job.Assignees != null && job.Assignees.Any())
            {
                EntitySyncedToServer(job.Assignees);
            }
            return true;
        }
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            UpdateAllSyncStatus(changeEntities);
            // The lazy filter reads in-memory IsDeleted and State after the status pass; the
            // matches are hard-deleted because false is passed. Each entity must implement
            // ISynchroObjectInternal or the cast throws.
            var deletedEntities = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);
            DeleteJobEntities(deletedEntities.Cast<ISynchroObject>(), false);
        }

        /// <summary>
        /// Each entity is written by its own statement with no enclosing transaction, so a failure
        /// partway leaves earlier rows written.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntities)
            {
                PersistAssignee((IAssignee)entity, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// With keepWithFlag the row stays but gets IsDeleted set and State bound to true;
        /// otherwise the row is removed. Unlike the owner-wide delete, this overload takes no lock.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            IAssignee assignee = (IAssignee)jobEntity;
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                if (keepWithFlag)
                {
                    command.CommandText = "Update Assignee set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    command.CommandText = "delete from Assignee where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                command.Parameters.AddWithValue("objectUniqueIdentifier", assignee.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
            return true;
        }
        /// <summary>
        /// Returns the assignees of one owner, soft-deleted rows included with IsDeleted true; an
        /// unknown guid gives an empty list.
        /// </summary>
        public List<IAssignee> Read(Guid dependentEntityUniqueId)
        {
            if (!m_readColumnDetails)
            {
                HasJsonColumn();
            }
            List<IAssignee> listJob = new List<IAssignee>();
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "SELECT * FROM Assignee where DependentEntityGuid = @dependentEntityGuid";
                command.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        IAssigneeInternal tempEntity = (IAssigneeInternal)m_persistencyJobEntityFactory.CreateAssignee();
                        tempEntity.ObjectUniqueIdentifier = (Guid)dataReader["ObjectUniqueIdentifier"];
                        tempEntity.Operator = (System.Guid)dataReader["OperaorGeneralPropertyId"];
                        // Convert.ToString turns a NULL text column into an empty string, so a
                        // missing name, account or user id comes back empty instead of null.
                        tempEntity.Tenant.AccountName = Convert.ToString(dataReader["Account"]);
                        tempEntity.FirstName = Convert.ToString(dataReader["FirstName"]);
                        tempEntity.LastName = Convert.ToString(dataReader["LastName"]);
                        tempEntity.IsDeleted = (bool)dataReader["IsDeleted"];
                        // State goes through ToString and Byte.Parse: a stored 1 gives "1" and
                        // then 1, while NULL gives an empty string that Byte.Parse rejects with
                        // FormatException.
                        tempEntity.State = Byte.Parse(dataReader["State"].ToString());
                        tempEntity.TimeStamp = Utility.GetDateFromSqLiteString(dataReader["TimeStamp"].ToString());
                        tempEntity.UserId = Convert.ToString(dataReader["UserId"]);
                        if (m_jobAssigneeJsonColumnExists)
                            tempEntity.VersionInCompatibleFields = dataReader["Json"] == DBNull.Value ? string.Empty : (string)dataReader["Json"];
                        listJob.Add(tempEntity);
                    }
                }
            }
            return listJob;
        }
        /// <summary>
        /// Same upsert as the other overloads, with no lock taken on the entity.
        /// </summary>
        public bool UpdateJobEntity(IAssignee jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            PersistAssignee(jobEntity, dependentEntityUniqueId);
            return true;
        }
        /// <summary>
        /// One upsert per assignee, all under the same owner guid and without a shared transaction.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<IAssignee> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntities)
            {
                PersistAssignee(entity, dependentEntityUniqueId);
            }
            return true;
        }
        /// <summary>
        /// Removes every assignee row of the owner, soft-deleted ones included; m_locObj is taken
        /// only here.
        /// </summary>
        public bool DeleteJobEntity(System.Guid dependentEntityUniqueId)
        {
            lock (m_locObj)
            {
                string deleteQuery = "delete from Assignee where DependentEntityGuid = @dependentEntityGuid";
                using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand(deleteQuery))
                {
                    command.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                    command.ExecuteNonQuery();
                }
            }
            return true;
        }

        public void Dispose()
        {
            // Disposes the adapter handed to the constructor, so other holders of that same
            // adapter should not use it afterwards.
            m_sqLiteConnectionAdapter.Dispose();
        }
        private void HasJsonColumn()
        {
            using (var command = m_sqLiteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(Assignee)";
                using (var dataReader = command.ExecuteReader())
                {
                    var nameIndex = dataReader.GetOrdinal("Name");
                    while (dataReader.Read())
                    {
                        if (dataReader.GetString(nameIndex).Equals("Json"))
                        {
                            m_jobAssigneeJsonColumnExists = true;
                            break;
                        }
                    }
                    dataReader.Close();
                }
            }
            m_readColumnDetails = true;
        }
    }
}
