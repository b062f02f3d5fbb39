/*
 * Stores user comments in a SQLite table, UserComment, where each row has its own Guid and is tied
 * to a dependent entity Guid; earlier versions can be copied into UserCommentHistory. Reads map
 * rows onto comment objects from the factory, and writes rebuild whole rows with INSERT OR
 * REPLACE. A schema check runs on first use and caches whether the UserId, FirstName and LastName
 * columns exist, and every read and write picks its column list from that flag. After a server
 * sync, each row's State is updated, the sync state is copied onto the matching comment of the
 * in-memory job, and rows flagged deleted whose State is 0 are removed.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.Persistency
{
    internal class UserCommentPersistencyHandler : IDependentJobEntityPersistencyHandler<IUserComment>
    {
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// The in-memory job whose Comments collection receives sync state copied back in
        /// UpdateAllSyncStatus.
        /// </summary>
        private readonly IJob m_job;
        /// <summary>
        /// Caches whether UserComment has all three of UserId, FirstName and LastName. It means
        /// something only after HasUserInfoColumns has set m_readColumnDetails to true.
        /// </summary>
        private bool m_userCommentUserInfoColumnsExists;
        /// <summary>
        /// Set by HasUserInfoColumns and never cleared here, so the schema check succeeds at most
        /// once per handler instance, and later schema changes are not seen by this instance.
        /// </summary>
        private bool m_readColumnDetails;

        public UserCommentPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory, IJob job)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_job = job;
            m_readColumnDetails = false;
        }

        /// <summary>
        /// Returns true whenever ExecuteNonQuery does not throw. Creating a table that already
        /// exists raises an SQLite error rather than a false result.
        /// </summary>
        public bool AddTable()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // The unique index on DependentEntityGuid allows at most one UserComment row per
                // dependent entity. The history table has neither a key nor an IsDeleted column,
                // so every archived snapshot becomes a new row.
                command.CommandText = 
                "CREATE TABLE UserComment(ObjectUniqueIdentifier guid PRIMARY KEY," +
                                        "DependentEntityGuid guid," +
                                        "PredefinedComment TEXT," +
                                        "Comment TEXT," +
                                        "TimeStamp TEXT," +
                                        "State Byte," +
                                        "Json TEXT," +
                                        "UserId TEXT, " +
                                        "FirstName TEXT," +
                                        "LastName TEXT,"  +
                                        "IsDeleted BOOLEAN NOT NULL DEFAULT 0);" +
                "CREATE UNIQUE INDEX idx_UserComment_Dependent ON UserComment (DependentEntityGuid);" +
                        "CREATE TABLE UserCommentHistory(DependentEntityGuid guid, HistoryId guid, ObjectUniqueIdentifier guid," +
                                                                            "PredefinedComment TEXT, " +
                                                                                "Comment TEXT, " +
                                                                                "TimeStamp TEXT, " +
                                                                                "State Byte, " +
                                                                                "Json TEXT,"  +
                                                                                 "UserId TEXT, " +
                                                                                "FirstName TEXT," +
                                                                                "LastName TEXT)";
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Non-generic entry point. It casts to IUserComment, which throws InvalidCastException for
        /// other entity types, and it never returns a history entity, even when keepHistory
        /// archives the old row.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobentity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            return UpdateJobEntity((IUserComment) jobentity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Writes each entity under the same dependent id, without archiving or locking. Because of
        /// the unique index, a later entity replaces the earlier row, so for comments A then B only
        /// B's row remains.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var jobrep in jobEntities)
            {
                PersistData((IUserComment) jobrep, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// Returns the comments stored for one dependent entity, or an empty list when there are
        /// none. The unique index limits the list to at most one item.
        /// </summary>
        public List<IUserComment> Read(Guid dependentEntityUniqueId)
        {
            // The schema check must run before mapping, because reading FirstName, LastName or
            // UserId from a table without them would throw.
            if (!m_readColumnDetails)
            {
                HasUserInfoColumns();
            }

            var jobEntities = new List<IUserComment>();
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "SELECT * FROM UserComment where DependentEntityGuid = :dependentEntityGuid";
                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var comment = (IUserCommentInternal)m_persistencyJobEntityFactory.CreateUserComment();
                        comment.ObjectUniqueIdentifier = (Guid) reader["ObjectUniqueIdentifier"];
                        // A NULL PredefinedComment becomes an empty string.
                        comment.PredefinedComment = (string)(reader["PredefinedComment"] == DBNull.Value ? string.Empty : reader["PredefinedComment"]);
                        comment.Comment = (string) reader["Comment"];
                        // An unparseable stored timestamp becomes DateTime.MinValue through
                        // Utility instead of throwing.
                        comment.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        // State is parsed from its text form, so a stored value outside 0 to 255
                        // makes byte.Parse throw.
                        comment.State = byte.Parse(reader["State"].ToString());
                        comment.IsDeleted = (bool)reader["IsDeleted"];;
                        comment.VersionInCompatibleFields = (string)reader["Json"];
                        // Without the user columns, AddedBy is left as the factory created it.
                        if (m_userCommentUserInfoColumnsExists)
                        {
                            var info = new UserBasicInformation();
                            info.FirstName = (string)(reader["FirstName"] == DBNull.Value ? string.Empty :reader["FirstName"]);
                            info.LastName = (string)(reader["LastName"] == DBNull.Value ? string.Empty : reader["LastName"]);
                            info.UserId = (string)(reader["UserId"] == DBNull.Value ? string.Empty : reader["UserId"]);
                            comment.AddedBy = info;
                        }

                        jobEntities.Add(comment);
                    }
                }
            }
            return jobEntities;
        }

        /// <summary>
        /// Uses the same row mapping as Read, but over the whole table, and pairs each comment with
        /// the DependentEntityGuid it is stored under. Rows flagged IsDeleted are included.
        /// </summary>
        public List<DependentSyncEntity<IUserComment>> ReadAll()
        {
            if (!m_readColumnDetails)
            {
                HasUserInfoColumns();
            }

            var jobEntities = new List<DependentSyncEntity<IUserComment>>();
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "SELECT * FROM UserComment";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var comment = (IUserCommentInternal)m_persistencyJobEntityFactory.CreateUserComment();
                        comment.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        comment.PredefinedComment = (string)(reader["PredefinedComment"] == DBNull.Value ? string.Empty : reader["PredefinedComment"]);
                        comment.Comment = (string)reader["Comment"];
                        comment.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        comment.State = byte.Parse(reader["State"].ToString());
                        comment.IsDeleted = (bool)reader["IsDeleted"]; ;
                        comment.VersionInCompatibleFields = (string)reader["Json"];
                        if (m_userCommentUserInfoColumnsExists)
                        {
                            var info = new UserBasicInformation();
                            info.FirstName = (string)(reader["FirstName"] == DBNull.Value ? string.Empty : reader["FirstName"]);
                            info.LastName = (string)(reader["LastName"] == DBNull.Value ? string.Empty : reader["LastName"]);
                            info.UserId = (string)(reader["UserId"] == DBNull.Value ? string.Empty : reader["UserId"]);
                            comment.AddedBy = info;
                        }
                        var dependentEntityGuid = (Guid)reader["DependentEntityGuid"];
                        jobEntities.Add(new DependentSyncEntity<IUserComment>(dependentEntityGuid,comment));
                    }
                }
            }
            return jobEntities;
        }

        /// <summary>
        /// Locks the entity object, so concurrent updates of the same comment through this method
        /// run one after another. The stored row is archived before it is overwritten, so history
        /// holds the previous version, not the new one.
        /// </summary>
        public bool UpdateJobEntity(IUserComment jobentity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            lock (jobentity)
            {
                if (keepHistory)
                {
                    // Looks up the stored row by the comment's own id, not by
                    // dependentEntityUniqueId. On a first save no row exists yet, so nothing is
                    // archived.
                    var dependentJobEntity = ReadUserComment(jobentity);
                    if (dependentJobEntity != null)
                    {
                        UpdateHistoryTable(dependentJobEntity, dependentEntityUniqueId);
                    }
                }
                PersistData(jobentity, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// Ignores keepHistory and takes no lock. Each comment is written under the same dependent
        /// id, so, as with the batch update, only the last one stays.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<IUserComment> jobentity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var jobrep in jobentity)
            {
                PersistData(jobrep, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// Removes the live row for the dependent entity outright. UserCommentHistory rows for it
        /// are left in place.
        /// </summary>
        public bool DeleteJobEntity(Guid dependentEntityUniqueId)
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "delete from UserComment where DependentEntityGuid = :dependentEntityGuid";
                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// A soft delete keeps the row with IsDeleted set and State set to 1 (the bool true binds
        /// as 1). The row is still read back, and EntitySyncedToServer removes it once its State is
        /// 0. A hard delete removes the row at once.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            var comment = (IUserComment) jobEntity;
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                if (keepWithFlag)
                {
                    command.CommandText = "Update UserComment set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    command.CommandText = "delete from UserComment where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }
                command.Parameters.AddWithValue("objectUniqueIdentifier", comment.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Passes false whatever keepWithFlag is, so each listed row is removed outright.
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
        /// Does nothing when the job has no comments, and returns true in every case.
        /// </summary>
        public bool JobSyncedToServer(IJob job)
        {
            if (job.Comments != null && job.Comments.Any())
            {
                this.EntitySyncedToServer(job.Comments);
            }
            return true;
        }

        /// <summary>
        /// Sync status must be written before filtering. Where is lazy and is evaluated inside
        /// DeleteJobEntities, after UpdateAllSyncStatus has run. At that point, an entity with
        /// IsDeleted true and State 0 has its row removed, while one with State 1 keeps its row.
        /// </summary>
        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            this.UpdateAllSyncStatus(changeEntities);
            var deletedEntities = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && (entity.State == 0));
             DeleteJobEntities(deletedEntities.Cast<ISynchroObject>(), false);
        }

        /// <summary>
        /// All row updates share one transaction that is committed only after the loop, so an
        /// exception partway through skips the commit for all of them.
        /// </summary>
        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            using (var transaction = this.m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // Hands the entity this handler's row reader and State writer as callbacks.
                    // What gets read and written is decided by UpdatePersistencySyncStatus.
                    synchroEntity.UpdatePersistencySyncStatus(ReadUserComment, UpdateSyncStatus);
                    // Then mirrors the result onto the matching in-memory comment of m_job,
                    // matched by ObjectUniqueIdentifier and skipping null entries. An entity with
                    // no match there only has its row updated.
                    var entity = this.m_job.Comments.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (entity != null)
                    {
                        entity.UpdateSyncStateFromSyncCopy(synchroEntity);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Looks up the row whose own id matches; it returns null when no row matches.
        /// </summary>
        private IUserComment ReadUserComment(Guid id)
        {
            // The overload below reads only ObjectUniqueIdentifier, so a blank factory comment
            // carrying the id is enough as a lookup key.
            var key = (IUserCommentInternal)m_persistencyJobEntityFactory.CreateUserComment();
            key.ObjectUniqueIdentifier = id;
            return ReadUserComment(key);
        }

        /// <summary>
        /// Overwrites State for one row. An id with no row changes nothing and raises no error.
        /// </summary>
        private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "UPDATE UserComment SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                command.Parameters.AddWithValue("@IsSynced", isSynced);
                command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies a snapshot of the given comment into UserCommentHistory under the given dependent
        /// id.
        /// </summary>
        private void UpdateHistoryTable(IUserComment jobentity, Guid dependentEntityUniqueId)
        {
            if (!m_readColumnDetails)
            {
                HasUserInfoColumns();
            }

            // The flag describes UserComment, not UserCommentHistory, so the history insert
            // includes the user columns exactly when the live table has them.
            var sqlCommand = m_userCommentUserInfoColumnsExists ? "INSERT INTO UserCommentHistory (DependentEntityGuid,HistoryId,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json,UserId,FirstName,LastName) VALUES"
                : "INSERT INTO UserCommentHistory (DependentEntityGuid,HistoryId,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json) VALUES";
            sqlCommand += m_userCommentUserInfoColumnsExists ? "(@dependentEntityGuid, @historyId, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json,@userId,@firstName,@lastName)"
                : "(@dependentEntityGuid, @historyId, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json)";
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = sqlCommand;
                command.Parameters.AddWithValue("DependentEntityGuid", dependentEntityUniqueId);
                // A new Guid on every call keeps snapshots distinct, so archiving the same comment
                // twice gives two rows.
                command.Parameters.AddWithValue("historyId", Guid.NewGuid());
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobentity.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("predefinedComment", jobentity.PredefinedComment);
                command.Parameters.AddWithValue("comment", jobentity.Comment);
                command.Parameters.AddWithValue("timeStamp", jobentity.TimeStamp.GetSqLiteDateString());
                command.Parameters.AddWithValue("state", jobentity.State);
                command.Parameters.AddWithValue("json", jobentity.VersionInCompatibleFields);
                if (m_userCommentUserInfoColumnsExists)
                {
                    var id = string.Empty;
                    var fname = string.Empty;
                    var lname = string.Empty;
                    // A missing AddedBy archives empty strings rather than NULL.
                    if (jobentity.AddedBy != null)
                    {
                        id = jobentity.AddedBy.UserId;
                        fname =  jobentity.AddedBy.FirstName;
                        lname = jobentity.AddedBy.LastName;
                    }
                    command.Parameters.AddWithValue("userId", id);
                    command.Parameters.AddWithValue("firstName", fname);
                    command.Parameters.AddWithValue("lastName", lname);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the full row for the comment, choosing the column list by the cached user-column
        /// flag. Every save and update path in this class ends here.
        /// </summary>
        private void PersistData(IUserComment jobentity, Guid dependentEntityUniqueId)
        {
            if (!m_readColumnDetails)
            {
                HasUserInfoColumns();
            }

            // INSERT OR REPLACE deletes any row that conflicts on ObjectUniqueIdentifier or
            // DependentEntityGuid before inserting, so columns not listed return to their
            // defaults.
            var sqlCommand = m_userCommentUserInfoColumnsExists ? "INSERT OR REPLACE INTO UserComment(DependentEntityGuid,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json,IsDeleted,UserId,FirstName,LastName)"
                : "INSERT OR REPLACE INTO UserComment(DependentEntityGuid,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json,IsDeleted)";
            sqlCommand += m_userCommentUserInfoColumnsExists ? "VALUES(@dependentEntityGuid, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json,@isDeleted,@userId,@firstName,@lastName)"
                : "VALUES(@dependentEntityGuid, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json,@isDeleted)";
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = sqlCommand;
                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobentity.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("predefinedComment", jobentity.PredefinedComment);
                command.Parameters.AddWithValue("comment", jobentity.Comment);
                command.Parameters.AddWithValue("timeStamp", jobentity.TimeStamp.GetSqLiteDateString());
                command.Parameters.AddWithValue("state", jobentity.State);
                command.Parameters.AddWithValue("json", jobentity.VersionInCompatibleFields);
                // IsDeleted is taken from the entity, so saving a soft-deleted comment again keeps
                // its flag.
                command.Parameters.AddWithValue("isDeleted", ((ISynchroObjectInternal)jobentity).IsDeleted);
                if (m_userCommentUserInfoColumnsExists)
                {
                    // A missing AddedBy stores empty strings. Read maps these back to an AddedBy
                    // with empty fields rather than a null AddedBy.
                    if (jobentity.AddedBy != null)
                    {
                        var id = jobentity.AddedBy.UserId;
                        var lname = jobentity.AddedBy.LastName;
                        var fname = jobentity.AddedBy.FirstName;
                        command.Parameters.AddWithValue("userId", id);
                        command.Parameters.AddWithValue("firstName", fname);
                        command.Parameters.AddWithValue("lastName", lname);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("userId", string.Empty);
                        command.Parameters.AddWithValue("firstName", string.Empty);
                        command.Parameters.AddWithValue("lastName", string.Empty);
                    }
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns null when no row exists; with several rows, the last one
        /// read wins.
        /// </summary>
        private IUserComment ReadUserComment(IUserComment jobentity)
        {
            if (!m_readColumnDetails)
            {
                HasUserInfoColumns();
            }

            // Only jobentity.ObjectUniqueIdentifier is used. The result is a new factory object
            // filled from the row, so when UpdateJobEntity archives it, the stored values are
            // captured, not the in-memory ones.
            IUserCommentInternal comment = null;
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "SELECT * FROM UserComment where ObjectUniqueIdentifier = :objectUniqueIdentifier";
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobentity.ObjectUniqueIdentifier);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        comment = (IUserCommentInternal)m_persistencyJobEntityFactory.CreateUserComment();
                        comment.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        comment.PredefinedComment = (string)(reader["PredefinedComment"] == DBNull.Value ? string.Empty : reader["PredefinedComment"]);
                        comment.Comment = (string)reader["Comment"];
                        comment.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        comment.State = byte.Parse(reader["State"].ToString());
                        comment.IsDeleted = (bool)reader["IsDeleted"];
                        comment.VersionInCompatibleFields = (string)reader["Json"];
                        if (m_userCommentUserInfoColumnsExists)
                        {
                            var info = new UserBasicInformation();
                            info.FirstName = (string)(reader["FirstName"] == DBNull.Value ? string.Empty : reader["FirstName"]);
                            info.LastName = (string)(reader["LastName"] == DBNull.Value ? string.Empty : reader["LastName"]);
                            info.UserId = (string)(reader["UserId"] == DBNull.Value ? string.Empty : reader["UserId"]);
                            comment.AddedBy = info;
                        }
                    }
                }
            }
            return comment;
        }

        /// <summary>
        /// Reads the UserComment schema and sets the flag only when all three user columns are
        /// present. For example, a table with FirstName and LastName but no UserId gives false, so
        /// reads leave AddedBy unset and writes omit all three columns.
        /// </summary>
        private void HasUserInfoColumns()
        {
            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = "PRAGMA table_info(UserComment)";
                using (var reader = command.ExecuteReader())
                {
                    int nameIdx = reader.GetOrdinal("Name");
                    var firstNameExists = false;
                    var lastNameExists = false;
                    var userIdExists = false;
                    while (reader.Read())
                    {
                        // Names are compared case-sensitively, so a column named firstname would
                        // not count.
                        if (reader.GetString(nameIdx).Equals("FirstName")) { firstNameExists = true; }
                        if (reader.GetString(nameIdx).Equals("LastName")) { lastNameExists = true; }
                        if (reader.GetString(nameIdx).Equals("UserId")) { userIdExists = true; }
                    }
                    reader.Close();
                    m_userCommentUserInfoColumnsExists = firstNameExists && lastNameExists && userIdExists;
                }
            }
            // Marked as done only after the schema read completes, so an exception above leaves
            // the check to run again on the next call.
            m_readColumnDetails = true;
        }
    }
}
