/*
 * Stores custom identifiers in a SQLite CustomIdentifier table keyed by ObjectUniqueIdentifier and
 * grouped by DependentEntityGuid, the id of the entity they belong to. AddTable creates the table
 * and must run before the other calls. Every write goes through PersistData as one upsert per
 * identifier. There is no history table and no soft-delete flag. Reads rebuild objects through the
 * injected factory, and ReadAll also returns each object's owner guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    class CustomIdentifierPersistencyHandler
    {
        private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
        private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;

        public CustomIdentifierPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter,
            IPersistencyJobEntityFactory persistencyJobEntityFactory)
        {
            m_sqliteConnectionAdapter = sqliteConnectionAdapter;
            m_persistencyJobEntityFactory = persistencyJobEntityFactory;
        }

        public bool AddTable()
        {
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                cmd.CommandText =
                    @"CREATE TABLE CustomIdentifier(ObjectUniqueIdentifier guid PRIMARY KEY,DependentEntityGuid guid,DisplayName TEXT,Value TEXT,Json TEXT)";
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Returns an empty list, not null, when no identifier belongs to the guid.
        /// </summary>
        public List<ICustomIdentifier> Read(Guid dependentEntityUniqueId)
        {
            List<ICustomIdentifier> objects = new List<ICustomIdentifier>();

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                cmd.CommandText =  "SELECT* FROM CustomIdentifier where DependentEntityGuid = :dependentEntityGuid";
                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ICustomIdentifierInternal customIdentifier = (ICustomIdentifierInternal) m_persistencyJobEntityFactory.CreateCustomIdentifier();
                        customIdentifier.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        customIdentifier.DisplayName = (string)reader["DisplayName"];
                        customIdentifier.Value = (string)reader["Value"];
                        // A NULL Json becomes an empty string. DisplayName and Value are cast
                        // directly, so a NULL in either throws InvalidCastException.
                        customIdentifier.VersionInCompatibleFields = (string) (reader["Json"] == DBNull.Value ? string.Empty : reader["Json"]);

                        objects.Add(customIdentifier);
                    }
                }
            }

            return objects;
        }

        /// <summary>
        /// Reads every row regardless of owner and pairs each object with its DependentEntityGuid,
        /// so callers can regroup them.
        /// </summary>
        public List<DependentEntity<ICustomIdentifier>> ReadAll()
        {
            List<DependentEntity<ICustomIdentifier>> resultList = new List<DependentEntity<ICustomIdentifier>>();
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                cmd.CommandText = "SELECT* FROM CustomIdentifier";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ICustomIdentifierInternal customIdentifier = (ICustomIdentifierInternal) m_persistencyJobEntityFactory.CreateCustomIdentifier();
                        customIdentifier.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
                        customIdentifier.DisplayName = (string)reader["DisplayName"];
                        customIdentifier.Value = (string)reader["Value"];
                        customIdentifier.VersionInCompatibleFields = (string)(reader["Json"] == DBNull.Value ? string.Empty : reader["Json"]);
                        var dependentEntityGuid = (Guid)reader["DependentEntityGuid"];
                        resultList.Add(new DependentEntity<ICustomIdentifier>(dependentEntityGuid, customIdentifier));
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Upserts one identifier through PersistData and returns true unless the write throws.
        /// </summary>
        public bool UpdateJobEntity(ICustomIdentifier jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            PersistData(jobEntity, dependentEntityUniqueId);
            return true;
        }

        /// <summary>
        /// Upserts each identifier separately with no transaction here, so if one throws, the
        /// earlier ones stay saved.
        /// </summary>
        public bool SaveJobEntity(List<ICustomIdentifier> jobEntity, Guid dependentEntityUniqueId, bool keepHistory)
        {
            foreach (var entity in jobEntity)
            {
                PersistData(entity, dependentEntityUniqueId);
            }
            return true;
        }

        public bool DeleteJobEntity(Guid dependentEntityUniqueId )
        {
            // Matches on DependentEntityGuid, so it removes every identifier of the dependent entity.
            const string cmdText = "delete from CustomIdentifier where DependentEntityGuid = :dependentEntityGuid";
            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand(cmdText))
            {
                cmd.Parameters.AddWithValue("dependentEntityGuid", dependentEntityUniqueId);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        private void PersistData(ICustomIdentifier jobEntity, Guid dependentEntityUniqueId)
        {
            // Replacing on the ObjectUniqueIdentifier key overwrites the whole row, so an
            // identifier saved under a new owner guid moves to that owner.
            string cmdText = "INSERT OR REPLACE INTO CustomIdentifier(DependentEntityGuid,ObjectUniqueIdentifier,DisplayName,Value,Json)";
            cmdText += "VALUES(@dependentEntityGuid, @objectUniqueIdentifier,@displayName,@value,@json)";

            using (var cmd = m_sqliteConnectionAdapter.CreateSQLiteCommand())
            {
                cmd.CommandText = cmdText;
                cmd.Parameters.AddWithValue("@dependentEntityGuid", dependentEntityUniqueId);
                cmd.Parameters.AddWithValue("@objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
                cmd.Parameters.AddWithValue("@displayName", jobEntity.DisplayName);
                cmd.Parameters.AddWithValue("@value", jobEntity.Value);
                // Json is read through the internal interface, so the entity must implement
                // ICustomIdentifierInternal or this cast throws.
                cmd.Parameters.AddWithValue("@json", ((ICustomIdentifierInternal)jobEntity).VersionInCompatibleFields);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
