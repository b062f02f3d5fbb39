using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Implements three handler interfaces over the same table. Most overloads only adapt their
    /// arguments, by casting or by taking the test id from the entity, and then funnel into
    /// PersistData, DeleteJobEntity or the row readers below.
    /// </summary>
    internal class TestUserCommentPersistencyHandler : IDependentJobEntityPersistencyHandler<ITestUserComment>, IPersistencyHandler, IJobEntitiesPersistencyHandler<ITestUserComment>
    {
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
        /// <summary>
        /// True only when the UserComment table has all three of FirstName, LastName and UserId.
        /// Its value means something only once m_readColumnDetails is true.
        /// </summary>
        private bool m_userCommentUserInfoColumnsExists;

        private bool m_readColumnDetails;
        /// <summary>
        /// The job whose tests UpdateAllSyncStatus searches, so it can pass sync state back to the
        /// test that owns a comment.
        /// </summary>
        private readonly IJob m_job;


        public TestUserCommentPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory, IJob job)
        {
            m_job = job;
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
            m_readColumnDetails = false;
        }

        public bool AddTable()
        {
            return true;
        }

        /// <summary>
        /// Casts to ITestUserComment, so any other ISynchroObject throws InvalidCastException. No
        /// history entity is produced here, so historyEntity is always null.
        /// </summary>
        public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
        {
            historyEntity = null;
            return UpdateJobEntity((ITestUserComment)jobEntity, dependentEntityUniqueId, keepHistory);
        }

        /// <summary>
        /// Each item is cast to IUserComment and written straight through PersistData, without
        /// reading the old row or touching UserCommentHistory.
        /// </summary>
        public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var userComment in jobEntities)
            {
                PersistData((IUserComment)userComment, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// Either flags or removes the row that matches the comment's ObjectUniqueIdentifier. An id
        /// with no row changes nothing, and the method still returns true.
        /// </summary>
        public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
        {
            var userComment = (IUserComment)jobEntity;

            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                // The soft delete keeps the row but marks it deleted and sets State to true. The
                // row then stays stored until EntitySyncedToServer finds it deleted with State 0
                // and removes it.
                if (keepWithFlag)
                {
                    // update IsDeleted field to true instead of deleting the record
                    command.CommandText = "Update UserComment set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                    command.Parameters.AddWithValue("isDeleted", true);
                    command.Parameters.AddWithValue("isDirty", true);
                }
                else
                {
                    command.CommandText = "delete from UserComment where ObjectUniqueIdentifier = @objectUniqueIdentifier";
                }

                // This is bound after the branch because both statements filter on
                // @objectUniqueIdentifier.
                command.Parameters.AddWithValue("objectUniqueIdentifier", userComment.ObjectUniqueIdentifier);
                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// A job whose Comments is null or empty skips the sync bookkeeping entirely and still
        /// reports success.
        /// </summary>
        public bool JobSyncedToServer(IJob job)
        {
            if (job.Comments != null && job.Comments.Any())
            {
                EntitySyncedToServer(job.Comments);
            }
            return true;
        }

        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
        {
            // Sync states are written first, so the filter below is applied after
            // UpdateAllSyncStatus has run.
            UpdateAllSyncStatus(changeEntities);
            // The Where clause is evaluated lazily: IsDeleted and State are checked only when
            // DeleteJobEntities enumerates it, and every item must implement
            // ISynchroObjectInternal or the cast throws. Example: a comment with IsDeleted true
            // and State 0 is removed, while one with State 1 stays.
            var deletedChangeEntities = changeEntities.Where(entity => ((ISynchroObjectInternal) entity).IsDeleted && entity.State == 0);
            // Removes each selected row outright. An empty selection does nothing.
            DeleteJobEntities(deletedChangeEntities.Cast<ISynchroObject>(), false);
        }

        public List<ITestUserComment> Read(Guid dependentEntityUniqueId)
        {
            // The schema probe must run before the loop, because the loop reads the name columns
            // only when they exist.
            if (!m_readColumnDetails) HasUserInfoColumns();

            var list = new List<ITestUserComment>();

            using (var commad = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                commad.CommandText = "SELECT * FROM UserComment where DependentEntityGuid = :dependentEntityGuid";
                commad.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);

                using (var reader = commad.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var userComment = (ITestUserCommentInternal)m_persistencyJobEntityFactory.CreateTestUserComment();

                        userComment.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        // A NULL PredefinedComment becomes an empty string. The other casts expect
                        // non-NULL values of the stored types.
                        userComment.PredefinedComment = (string)(reader["PredefinedComment"] == DBNull.Value ? string.Empty : reader["PredefinedComment"]);
                        userComment.Comment = (string)reader["Comment"];
                        userComment.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        // State is read through its string form and parsed, so text outside 0 to
                        // 255 or non-numeric text makes byte.Parse throw.
                        userComment.State = byte.Parse(reader["State"].ToString());
                        userComment.IsDeleted = (bool)reader["IsDeleted"];
                        userComment.VersionInCompatibleFields = (string)reader["Json"];
                        // TestId is taken from the query argument, which equals the row's
                        // DependentEntityGuid because of the WHERE filter.
                        userComment.TestId = dependentEntityUniqueId;
                        // When any of the three user columns is missing, AddedBy is left as the
                        // factory created it.
                        if (m_userCommentUserInfoColumnsExists)
                        {
                            var user = new UserBasicInformation
                            {
                                FirstName = (string)(reader["FirstName"] == DBNull.Value ? string.Empty : reader["FirstName"]),
                                LastName = (string)(reader["LastName"] == DBNull.Value ? string.Empty : reader["LastName"]),
                                UserId = (string)(reader["UserId"] == DBNull.Value ? string.Empty : reader["UserId"])
                            };
                            // NULL name or id columns become empty strings, so AddedBy is never
                            // built with null fields here.
                            userComment.AddedBy = user;
                        }
                        list.Add(userComment);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns false only for a null entity. In every other case it writes the row and returns
        /// true.
        /// </summary>
        public bool UpdateJobEntity(ITestUserComment jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            if (jobEntity == null) return false;

            // Locking on the entity object keeps the history copy and the overwrite together for
            // callers that lock the same object. It does not lock the database.
            lock (jobEntity)
            {
                if (keepHistory)
                {
                    // Reads the row as currently stored, before PersistData replaces it, so the
                    // history keeps the previous version. A comment that was never saved has no
                    // row and gets no history entry.
                    var existingEntity = ReadUserComment(jobEntity);
                    if (existingEntity != null)
                        UpdateHistoryTable(existingEntity, dependentEntityUniqueId);
                }
                PersistData(jobEntity, dependentEntityUniqueId);
            }

            return true;
        }

        /// <summary>
        /// Writes every comment under the single given test id, with no history rows.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<ITestUserComment> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var userComment in jobEntity)
            {
                PersistData(userComment, dependentEntityUniqueId);
            }
            return true;
        }

        /// <summary>
        /// Removes every comment row of one test outright, with no soft-delete flag.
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

        public List<ITestUserComment> Read()
        {
            return null;
        }

        public bool UpdateJobEntity(ITestUserComment jobEntity, bool keepHistory)
        {
            // Uses the comment's own TestId as the owner and always passes false for history.
            return UpdateJobEntity(jobEntity, jobEntity.TestId, false);
        }

        /// <summary>
        /// Each comment is stored under its own TestId, so one call can write comments that belong
        /// to different tests.
        /// </summary>
        public bool SaveJobEntity(IEnumerable<ITestUserComment> jobEntity, bool keepHistory)
        {
            foreach (var userComment in jobEntity)
            {
                PersistData(userComment, userComment.TestId);
            }
            return true;
        }

        public bool DeleteJobEntity(ITestUserComment jobEntity, bool keepWithFlag)
        {
            DeleteJobEntity((ISynchroObject)jobEntity, keepWithFlag);
            return true;
        }

        /// <summary>
        /// Reads the whole table and pairs each comment with the DependentEntityGuid of its row.
        /// Unlike Read, a NULL Comment becomes an empty string here, and TestId is not set on the
        /// comment.
        /// </summary>
        public List<DependentSyncEntity<ITestUserComment>> ReadAll()
        {
            if (!m_readColumnDetails) HasUserInfoColumns();

            var list = new List<DependentSyncEntity<ITestUserComment>>();

            using (var commad = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                commad.CommandText = "SELECT * FROM UserComment";

                using (var reader = commad.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var userComment = (ITestUserCommentInternal)m_persistencyJobEntityFactory.CreateTestUserComment();

                        userComment.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        userComment.PredefinedComment = (string)(reader["PredefinedComment"] == DBNull.Value ? string.Empty : reader["PredefinedComment"]);
                        userComment.Comment = (reader["Comment"] == DBNull.Value) ? string.Empty : (string)reader["Comment"];
                        userComment.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        userComment.State = byte.Parse(reader["State"].ToString());
                        userComment.IsDeleted = (bool)reader["IsDeleted"];
                        userComment.VersionInCompatibleFields = (string)reader["Json"];

                        if (m_userCommentUserInfoColumnsExists)
                        {
                            var user = new UserBasicInformation
                            {
                                FirstName = (string)(reader["FirstName"] == DBNull.Value ? string.Empty : reader["FirstName"]),
                                LastName = (string)(reader["LastName"] == DBNull.Value ? string.Empty : reader["LastName"]),
                                UserId = (string)(reader["UserId"] == DBNull.Value ? string.Empty : reader["UserId"])
                            };
                            userComment.AddedBy = user;
                        }
                        var dependenetId = (Guid)reader["DependentEntityGuid"];
                        list.Add(new DependentSyncEntity<ITestUserComment>(dependenetId, userComment));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Each entity is passed to DeleteJobEntity with false, so its row is removed rather than
        /// flagged.
        /// </summary>
        public bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
        {
            foreach (var testUserComment in jobEntities)
            {
                DeleteJobEntity(testUserComment, false);
            }
            return true;
        }

        /// <summary>
        /// All state writes for the batch run inside one transaction that is committed after the
        /// loop, so they take effect together.
        /// </summary>
        private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
        {
            using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
            {
                foreach (var synchroEntity in synchroEntities)
                {
                    // The entity receives two callbacks: ReadTestUserComment to load its stored
                    // copy by id, and UpdateSyncStatus to write a new State. How and when it calls
                    // them is decided inside UpdatePersistencySyncStatus.
                    synchroEntity.UpdatePersistencySyncStatus(ReadTestUserComment,
                        UpdateSyncStatus);
                    // Finds the test in the job whose Comment has the same id and copies the sync
                    // state to it. Tests without a comment are skipped, and a comment that no test
                    // owns is left alone.
                    var parentEntity = m_job.Tests.FirstOrDefault(x => x.Comment != null && x.Comment.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
                    if (parentEntity != null) parentEntity.UpdateSyncStateFromSyncCopy(synchroEntity);
                }
                transaction.Commit();
            }
        }

        private ITestUserComment ReadTestUserComment(Guid id)
        {
            // Only ObjectUniqueIdentifier is set on this key object, because ReadUserComment
            // filters on that field alone. The result is null when no row exists.
            var key = (ITestUserCommentInternal)m_persistencyJobEntityFactory.CreateTestUserComment();
            key.ObjectUniqueIdentifier = id;
            return ReadUserComment(key);
        }

        /// <summary>
        /// Writes the given byte directly into the State column of the row with that id.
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
        /// Copies a stored comment into UserCommentHistory under a fresh HistoryId, so each update
        /// with history of the same comment adds one more history row.
        /// </summary>
        private void UpdateHistoryTable(ITestUserComment jobEntity, Guid dependentEntityUniqueId)
        {
            if (!m_readColumnDetails) HasUserInfoColumns();

            // The column list and the value list are chosen from the same flag so their counts
            // match: eight columns without the user columns, eleven with them.
            var insert = m_userCommentUserInfoColumnsExists ?
                "INSERT INTO UserCommentHistory (DependentEntityGuid,HistoryId,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json,UserId,FirstName,LastName) VALUES" :
                "INSERT INTO UserCommentHistory (DependentEntityGuid,HistoryId,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json) VALUES";

            insert += m_userCommentUserInfoColumnsExists ?
                "(@dependentEntityGuid, @historyId, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json,@userId,@firstName,@lastName)" :
                "(@dependentEntityGuid, @historyId, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json)";

            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = insert;
                command.Parameters.AddWithValue("DependentEntityGuid", dependentEntityUniqueId);
                command.Parameters.AddWithValue("historyId", Guid.NewGuid());
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("predefinedComment", jobEntity.PredefinedComment);
                command.Parameters.AddWithValue("comment", jobEntity.Comment);
                command.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                command.Parameters.AddWithValue("state", jobEntity.State);
                command.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);

                if (m_userCommentUserInfoColumnsExists)
                {
                    // A comment with no AddedBy is recorded with empty user fields.
                    var userId = string.Empty;
                    var firstName = string.Empty;
                    var lastName = string.Empty;

                    if (jobEntity.AddedBy != null)
                    {
                        userId = jobEntity.AddedBy.UserId;
                        firstName = jobEntity.AddedBy.FirstName;
                        lastName = jobEntity.AddedBy.LastName;
                    }

                    command.Parameters.AddWithValue("userId", userId);
                    command.Parameters.AddWithValue("firstName", firstName);
                    command.Parameters.AddWithValue("lastName", lastName);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// INSERT OR REPLACE either inserts a new row or replaces any row the new one conflicts
        /// with on a unique constraint. IsDeleted is not in the column list.
        /// </summary>
        private void PersistData(IUserComment jobEntity, Guid dependentEntityUniqueId)
        {
            if (!m_readColumnDetails) HasUserInfoColumns();

            // Column and value lists again come from one flag, giving seven columns without the
            // user columns and ten with them.
            var insert = m_userCommentUserInfoColumnsExists ?
                "INSERT OR REPLACE INTO UserComment(DependentEntityGuid,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json,UserId,FirstName,LastName)" :
                "INSERT OR REPLACE INTO UserComment(DependentEntityGuid,ObjectUniqueIdentifier,PredefinedComment,Comment,TimeStamp,State,Json)";

            insert += m_userCommentUserInfoColumnsExists ?
                "VALUES(@dependentEntityGuid, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json,@userId,@firstName,@lastName)" :
                "VALUES(@dependentEntityGuid, @objectUniqueIdentifier,@predefinedComment,@comment,@timeStamp,@state,@json)";


            using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                command.CommandText = insert;

                command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                command.Parameters.AddWithValue("predefinedComment", jobEntity.PredefinedComment);
                command.Parameters.AddWithValue("comment", jobEntity.Comment);
                command.Parameters.AddWithValue("timeStamp", Utility.GetSqLiteDateString(jobEntity.TimeStamp));
                command.Parameters.AddWithValue("state", jobEntity.State);
                command.Parameters.AddWithValue("json", jobEntity.VersionInCompatibleFields);

                // The user parameters are bound only when the statement names those columns. A
                // null AddedBy binds empty strings rather than NULL.
                if (m_userCommentUserInfoColumnsExists)
                {
                    if (jobEntity.AddedBy != null)
                    {
                        var userId = jobEntity.AddedBy.UserId;
                        var firstName = jobEntity.AddedBy.FirstName;
                        var lastName = jobEntity.AddedBy.LastName;

                        command.Parameters.AddWithValue("userId", userId);
                        command.Parameters.AddWithValue("firstName", firstName);
                        command.Parameters.AddWithValue("lastName", lastName);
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
        /// Loads the stored row with the comment's id into a fresh object and takes TestId from
        /// DependentEntityGuid. If several rows match, the last one read wins, and no match returns
        /// null.
        /// </summary>
        private ITestUserComment ReadUserComment(IUserComment jobEntity)
        {
            if (!m_readColumnDetails) HasUserInfoColumns();

            ITestUserCommentInternal userComment = null;
            using (var commad = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                commad.CommandText = "SELECT * FROM UserComment where ObjectUniqueIdentifier = :objectUniqueIdentifier";
                commad.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                using (var reader = commad.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        userComment = (ITestUserCommentInternal)m_persistencyJobEntityFactory.CreateTestUserComment();
                        userComment.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        userComment.PredefinedComment = (string)(reader["PredefinedComment"] == DBNull.Value ? string.Empty : reader["PredefinedComment"]);
                        userComment.Comment = (string)reader["Comment"];
                        userComment.TimeStamp = Utility.GetDateFromSqLiteString(reader["TimeStamp"].ToString());
                        userComment.State = byte.Parse(reader["State"].ToString());
                        userComment.IsDeleted = (bool)reader["IsDeleted"];
                        userComment.VersionInCompatibleFields = (string)reader["Json"];
                        userComment.TestId = (Guid)reader["DependentEntityGuid"];
                        if (m_userCommentUserInfoColumnsExists)
                        {
                            var user = new UserBasicInformation
                            {
                                FirstName = (string)(reader["FirstName"] == DBNull.Value ? string.Empty : reader["FirstName"]),
                                LastName = (string)(reader["LastName"] == DBNull.Value ? string.Empty : reader["LastName"]),
                                UserId = (string)(reader["UserId"] == DBNull.Value ? string.Empty : reader["UserId"])
                            };
                            userComment.AddedBy = user;
                        }
                    }
                }
            }

            return userComment;
        }

        private void HasUserInfoColumns()
        {
            using (var commad = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                commad.CommandText = "PRAGMA table_info(UserComment)";

                using (var reader = commad.ExecuteReader())
                {
                    var nameColumnIndex = reader.GetOrdinal("Name");
                    var firstNameColomnExists = false;
                    var lastNameColumnExists = false;
                    var userIdColumnExists = false;
                    while (reader.Read())
                    {
                        // string.Equals here is ordinal and case-sensitive, so only these exact
                        // spellings count.
                        if (reader.GetString(nameColumnIndex).Equals("FirstName"))
                        {
                            firstNameColomnExists = true;
                        }
                        if (reader.GetString(nameColumnIndex).Equals("LastName"))
                        {
                            lastNameColumnExists = true;
                        }
                        if (reader.GetString(nameColumnIndex).Equals("UserId"))
                        {
                            userIdColumnExists = true;
                        }
                    }

                    reader.Close();
                    m_userCommentUserInfoColumnsExists = firstNameColomnExists && lastNameColumnExists && userIdColumnExists;
                }
            }
            m_readColumnDetails = true;
        }
    }
}
