/*
 * Stores the predefined values of general properties in the SQLite table PredefinedValue, where
 * each row is keyed by its own id and points to its owning property through DependentEntityGuid.
 * The first read or write looks up, once per instance, whether the table has a Json column. Json
 * is then read and written only if that column exists. Values can be read per property or all at
 * once as dependent pairs, and a property's values are replaced by deleting them all and saving
 * the new list.
 */
#region

using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

#endregion

namespace Ralsanex.TestFlow.Persistency
{
  internal class GeneralPropertyPredefinedValuesPersistencyHandler
  {
    #region Fields

    private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
    private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
    /// <summary>
    /// Meaningful only after HasJsonColumn has run, which m_readColumnDetails tracks.
    /// </summary>
    private bool m_predefineValueJsonColumnExists;
    private bool m_readColumnDetails;
    #endregion Fields

    #region Constructor

    public GeneralPropertyPredefinedValuesPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory)
    {
      m_sqliteConnectionAdapter = sqliteConnectionAdapter;
      m_persistencyJobEntityFactory = persistencyJobEntityFactory;
      m_readColumnDetails = false;
    }
    #endregion Constructor

    #region Public Method

    /// <summary>
    /// Creates the table with its Json column, and returns true unless the statement throws.
    /// </summary>
    public bool AddTable()
    {
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText =
                  "CREATE TABLE PredefinedValue(" +
                       "DependentEntityGuid guid," +
                       "ObjectUniqueIdentifier guid PRIMARY KEY," +
                       "Value TEXT," +
                       "PredefineValueConstraint byte,"+
                       "Json TEXT"+
                       ")";
        command.ExecuteNonQuery();
      }
      return true;
    }

    /// <summary>
    /// Returns the values owned by one property, or an empty list when it has none.
    /// </summary>
    public List<IPredefinedValue> Read(Guid dependentEntityGuid)
    {
      if (!m_readColumnDetails)
      {
        HasJsonColumn();
      }
      var predefinedValues = new List<IPredefinedValue>();
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        // Uses SQLite's colon-prefixed named parameter, which binds to the "dependentEntityGuid"
        // parameter added next.
        command.CommandText =
            "SELECT * FROM PredefinedValue where DependentEntityGuid = :dependentEntityGuid ";

        command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityGuid);

        using (var reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            var predefinedValue = (IPredefinedValueInternal)m_persistencyJobEntityFactory.CreatePredefinedValue();
            predefinedValue.ObjectUniqueIdentifier= (Guid)reader["ObjectUniqueIdentifier"];
            // ToString turns a NULL Value into an empty string instead of throwing.
            predefinedValue.Value = reader["value"].ToString();
            // Constraint is written as an enum parameter and read back with a case-insensitive
            // Enum.Parse, which accepts numeric text as well as names.
            predefinedValue.Constraint = (Constraint)Enum.Parse(typeof(Constraint), reader["PredefineValueConstraint"].ToString(), true);
            // Without a Json column, VersionInCompatibleFields keeps the factory default. A NULL
            // Json value becomes an empty string.
            if (m_predefineValueJsonColumnExists)
            {
              predefinedValue.VersionInCompatibleFields = (string)(reader["Json"] == DBNull.Value ? string.Empty : reader["Json"]);
            }
            predefinedValues.Add(predefinedValue);
          }
        }
      }
      return predefinedValues;
    }

    /// <summary>
    /// Reads every predefined value in the table and pairs each with its owner's id, so callers can
    /// group them in memory without one query per owner.
    /// </summary>
    public List<DependentEntity<IPredefinedValue>> ReadAll()
    {
      if (!m_readColumnDetails)
      {
        HasJsonColumn();
      }
      var predefinedValuesList = new List<DependentEntity<IPredefinedValue>>();
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText =
            "SELECT * FROM PredefinedValue";

        using (var reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            var predefinedValue = (IPredefinedValueInternal)m_persistencyJobEntityFactory.CreatePredefinedValue();
            predefinedValue.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
            predefinedValue.Value = reader["value"].ToString();
            predefinedValue.Constraint = (Constraint)Enum.Parse(typeof(Constraint), reader["PredefineValueConstraint"].ToString(), true);
            if (m_predefineValueJsonColumnExists)
            {
              predefinedValue.VersionInCompatibleFields = (string)(reader["Json"] == DBNull.Value ? string.Empty : reader["Json"]);
            }
            var dependentGuid=(Guid)reader["DependentEntityGuid"];
            predefinedValuesList.Add(new DependentEntity<IPredefinedValue>(dependentGuid,predefinedValue));
          }
        }
      }
      return predefinedValuesList;
    }


    /// <summary>
    /// Saves one value under the given owner. It always returns true.
    /// </summary>
    public bool UpdateJobEntity(IPredefinedValue predefinedValueEntity,Guid dependentEntityGuid)
    {
      PersistPredefinedValue(dependentEntityGuid, predefinedValueEntity);
      return true;
    }

    public bool SaveJobEntity(List<IPredefinedValue> predefinedValues,Guid dependentEntityGuid)
    {
      foreach (var entity in predefinedValues)
      {
        PersistPredefinedValue(dependentEntityGuid, entity);
      }
      return true;
    }

    /// <summary>
    /// Removes every value owned by the given property. An id with no rows is not an error.
    /// </summary>
    public bool DeleteJobEntity(Guid dependentEntityGuid )
    {
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText =
            "delete from PredefinedValue where DependentEntityGuid = :dependentEntityGuid";
        command.Parameters.AddWithValue("dependentEntityGuid", dependentEntityGuid);
        command.ExecuteNonQuery();
      }
      return true;
    }

    #endregion Public Method

    #region Private/Protected Method

    /// <summary>
    /// INSERT OR REPLACE keys on ObjectUniqueIdentifier. Saving an id that already exists
    /// overwrites that row, including its DependentEntityGuid, so the value moves to the new owner.
    /// </summary>
    private void PersistPredefinedValue(Guid generalPropertyId, IPredefinedValue predefineValue)
    {
      if (!m_readColumnDetails)
      {
        HasJsonColumn();
      }
      // The column list and the VALUES list are chosen by the same flag, so their counts match:
      // five with Json, four without.
      var sqlText = m_predefineValueJsonColumnExists ? "INSERT OR REPLACE INTO PredefinedValue(DependentEntityGuid,ObjectUniqueIdentifier,Value,PredefineValueConstraint,Json)" :
                                                       "INSERT OR REPLACE INTO PredefinedValue(DependentEntityGuid,ObjectUniqueIdentifier,Value,PredefineValueConstraint)";
      sqlText += m_predefineValueJsonColumnExists ? "VALUES(@dependentEntityGuid,@objectUniqueIdentifier,@value,@predefineValueConstraint,@json)" :
                                                    "VALUES(@dependentEntityGuid,@objectUniqueIdentifier,@value,@predefineValueConstraint)";

      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand(sqlText))
      {
        command.Parameters.AddWithValue("@dependentEntityGuid", generalPropertyId);
        command.Parameters.AddWithValue("@objectUniqueIdentifier", predefineValue.ObjectUniqueIdentifier);
        command.Parameters.AddWithValue("@value", predefineValue.Value);
        command.Parameters.AddWithValue("@predefineValueConstraint", predefineValue.Constraint);
        if (m_predefineValueJsonColumnExists)
        {
          command.Parameters.AddWithValue("@json", ((IPredefinedValueInternal)predefineValue).VersionInCompatibleFields);
        }
        command.ExecuteNonQuery();
      }
    }
    /// <summary>
    /// Scans the column names of PredefinedValue and stops at the first one equal to "Json".
    /// </summary>
    private void HasJsonColumn()
    {
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText = "PRAGMA table_info(PredefinedValue)";
        using (var reader = command.ExecuteReader())
        {
          var name = reader.GetOrdinal("Name");
          while (reader.Read())
          {
            if (reader.GetString(name).Equals("Json"))
            {
              m_predefineValueJsonColumnExists = true;
              break;
            }
          }
          reader.Close();
        }
      }
      m_readColumnDetails = true;
    }
    #endregion Private/Protected Method
  }
}
