#region

using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

#endregion

namespace Ralsanex.TestFlow.Persistency
{
  /// <summary>
  /// Works on one job: m_job is the in-memory job whose general properties get their sync state
  /// refreshed after a server sync.
  /// </summary>
  internal class GeneralPropertyJobPersistencyHandler :IJobEntitiesPersistencyHandler<IGeneralProperty>
  {
    #region Fields

    private readonly ISQLiteConnectionAdapter m_sqliteConnectionAdapter;
    private readonly IPersistencyJobEntityFactory m_persistencyJobEntityFactory;
    private readonly GeneralPropertyPredefinedValuesPersistencyHandler m_predefinedValuesPersistencyHandler;
    private readonly IJob m_job;
    /// <summary>
    /// Starts false and only ever becomes true, so the schema lookup repeats on each Read and save
    /// until a DisplayOrder column is found.
    /// </summary>
    private bool m_displayOrderColumnExists;
    #endregion Fields

    #region Constructor

    public GeneralPropertyJobPersistencyHandler(ISQLiteConnectionAdapter sqliteConnectionAdapter, IPersistencyJobEntityFactory persistencyJobEntityFactory,IJob job)
    {
      m_job = job;
      m_sqliteConnectionAdapter = sqliteConnectionAdapter;
      m_persistencyJobEntityFactory= persistencyJobEntityFactory;
      // The child handler gets the same adapter, so the Dispose call below also ends the
      // connection it uses.
      m_predefinedValuesPersistencyHandler = new GeneralPropertyPredefinedValuesPersistencyHandler(m_sqliteConnectionAdapter,persistencyJobEntityFactory);
      m_displayOrderColumnExists = false;
    }
    #endregion Constructor

    #region IPersistencyHandler

    /// <summary>
    /// The created table always has DisplayOrder and IsEditEnable, and IsDeleted defaults to 0. The
    /// PredefinedValue table is created next, and this returns true unless one of the statements
    /// throws.
    /// </summary>
    public  bool AddTable()
    {
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText =
                  "CREATE TABLE GeneralProperty(" +
                       "ObjectUniqueIdentifier guid PRIMARY KEY," +
                       "DisplayName TEXT," +
                       "Value TEXT," +
                       "Category byte," +
                       "Visible bool ," +
                       "TimeStamp TEXT," +
                       "State byte," +
                       "DisplayOrder int,"+
                       "IsEditEnable bool,"+
                       "Json TEXT," + 
                       "IsDeleted BOOLEAN NOT NULL DEFAULT 0"+
                       ")";

        command.ExecuteNonQuery();
      }
      m_predefinedValuesPersistencyHandler.AddTable();
      return true;
    }

    #endregion IPersistencyHandler

    #region IJobEntityPersistencyHandler

    /// <summary>
    /// Loads every row of GeneralProperty, deleted-flagged rows included, and gives each property
    /// the predefined values whose DependentEntityGuid matches its id.
    /// </summary>
    public List<IGeneralProperty> Read()
    {
      if (!m_displayOrderColumnExists)
      {
        HasJsonColumn();
      }
      var generalProperties = new List<IGeneralProperty>();

      // All predefined values are read in one query and matched in memory, instead of one query
      // per property.
      List<DependentEntity<IPredefinedValue>> predefinedValuesList = m_predefinedValuesPersistencyHandler.ReadAll();

      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText =
            "SELECT * FROM GeneralProperty";

        using (var reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            var generalProperty = (IGeneralPropertyInternal)m_persistencyJobEntityFactory.CreateGeneralProperty();
            generalProperty.ObjectUniqueIdentifier = (Guid)reader["ObjectUniqueIdentifier"];
            generalProperty.DisplayName = (string)reader["DisplayName"];
            // Value is the only column here that maps SQL NULL to an empty string.
            generalProperty.Value = (string)(reader["Value"] == DBNull.Value ? string.Empty : reader["Value"]);
            generalProperty.Visible = (bool)reader["Visible"];
            // Category is written as an enum parameter, and Enum.Parse accepts both numeric text
            // and the member name, ignoring case, so either stored form parses back.
            generalProperty.Category = (GeneralPropertyCategory)Enum.Parse(typeof(GeneralPropertyCategory), reader["Category"].ToString(), true);
            var gpId = (Guid)reader["ObjectUniqueIdentifier"];
            generalProperty.TimeStamp = reader["TimeStamp"].ToString().GetDateFromSqLiteString();
            generalProperty.State = byte.Parse(reader["State"].ToString());
            generalProperty.IsDeleted = (bool)reader["IsDeleted"];
            generalProperty.VersionInCompatibleFields = (string)reader["Json"];
            generalProperty.PredefinedValues = predefinedValuesList.FindAll(p => p.DependentGuid.Equals(gpId)).Select(p => p.Entity).ToList();

            // Tables lacking DisplayOrder keep the factory's default Order and IsEditEnable on
            // each property.
            if (m_displayOrderColumnExists)
            {
              generalProperty.Order = (int)reader["DisplayOrder"];
              generalProperty.IsEditEnable = (bool)reader["IsEditEnable"];
            }
            generalProperties.Add(generalProperty);
          }
        }
      }
      return generalProperties;
    }
    /// <summary>
    /// Despite its name, this looks for the DisplayOrder column. It stops at the first match and
    /// leaves the flag unchanged when there is none.
    /// </summary>
    private void HasJsonColumn()
    {
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText = "PRAGMA table_info(GeneralProperty)";
        using (var reader = command.ExecuteReader())
        {
          var name = reader.GetOrdinal("Name");
          while (reader.Read())
          {
            var name1 = reader.GetString(name);
            if (name1.Equals("DisplayOrder"))
            {
              m_displayOrderColumnExists = true;
              break;
            }
          }
          reader.Close();
        }
      }
    }

    /// <summary>
    /// dependentEntityUniqueId and keepHistory are not used, historyEntity is always null, and a
    /// null entity is skipped. Every overload returns true.
    /// </summary>
    public bool UpdateJobEntity(ISynchroObject jobEntity, Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity)
    {
      historyEntity = null;
      if (jobEntity != null)
      {
        PersistGeneralProperty((IGeneralProperty)jobEntity);
      }
      return true;
    }

    public bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntities, Guid dependentEntityUniqueId, bool keepHistory)
    {
      foreach (var entity in jobEntities)
      {
        PersistGeneralProperty((IGeneralProperty)entity);     
      }
      return true;
    }
    public bool UpdateJobEntity(IGeneralProperty generalPropertyEntity,bool keepHistory)
    {
      // Holds the entity's own monitor while saving, so this write is serialized with any other
      // code that locks the same property object.
      lock (generalPropertyEntity)
      {
        PersistGeneralProperty(generalPropertyEntity);  
      }
      return true;
    }

    public bool SaveJobEntity(IEnumerable<IGeneralProperty> jobEntities,bool keepHistory)
    {
      foreach (var entity in jobEntities)
      {
        PersistGeneralProperty(entity);     
      }
      return true;
    }

    /// <summary>
    /// With keepWithFlag the row stays in place, with IsDeleted set and State set from a true
    /// parameter, until a later sync removes it. Without the flag the row is deleted.
    /// Predefined-value rows are left untouched in both cases.
    /// </summary>
    public bool DeleteJobEntity(IGeneralProperty jobEntity, bool keepWithFlag)
    {
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        if (keepWithFlag)
        {
          command.CommandText = "Update GeneralProperty set IsDeleted = @isDeleted, State = @isDirty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
          command.Parameters.AddWithValue("isDeleted", true);
          command.Parameters.AddWithValue("isDirty", true);
        }
        else
        {
          command.CommandText = "delete from GeneralProperty where ObjectUniqueIdentifier = @objectUniqueIdentifier";
        }
        command.Parameters.AddWithValue("objectUniqueIdentifier", jobEntity.ObjectUniqueIdentifier);
        command.ExecuteNonQuery();
      }
      return true;
    }

    public bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag)
    {
      return DeleteJobEntity((IGeneralProperty)jobEntity, keepWithFlag);
    }

    /// <summary>
    /// Does nothing when the job has no general properties. The list passed on comes from the job
    /// argument, while sync-state copies go to m_job.
    /// </summary>
    public bool JobSyncedToServer(IJob job)
    {
      if (job.GeneralProperties != null && job.GeneralProperties.Any())
      {
        EntitySyncedToServer(job.GeneralProperties);
      }
      return true;
    }

    public void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject
    {
      UpdateAllSyncStatus<T>(changeEntities);
      // Where is deferred, so this filter runs inside DeleteJobEntities, after
      // UpdateAllSyncStatus, and sees each entity's State as it is then. Example: IsDeleted true
      // with State 0 is deleted. IsDeleted true with State 1 is kept.
      IEnumerable<T> entitiesToDelete = changeEntities.Where(entity => ((ISynchroObjectInternal)entity).IsDeleted && entity.State == 0);
      DeleteJobEntities(entitiesToDelete.Cast<ISynchroObject>(), false);
    }


    #endregion IJobEntityPersistencyHandler

    #region Private/Protected Method

    /// <summary>
    /// keepWithFlag is not used, and each row is deleted outright.
    /// </summary>
    private bool DeleteJobEntities(IEnumerable<ISynchroObject> jobEntities, bool keepWithFlag)
    {
      foreach (var entity in jobEntities)
      {
        DeleteJobEntity(entity, false);
      }
      return true;
    }

    #region SynchroState

    /// <summary>
    /// Runs all sync-status updates for the batch in one transaction and commits them together.
    /// Each entity gets this handler's Read(Guid) and UpdateSyncStatus as callbacks, and then the
    /// property with the same id in m_job, if there is one, takes its sync state from the entity.
    /// </summary>
    private void UpdateAllSyncStatus<T>(IEnumerable<T> synchroEntities) where T : ISynchroObject
    {
      using (var transaction = m_sqliteConnectionAdapter.BeginTransaction())
      {
        foreach (T synchroEntity in synchroEntities)
        {
          ((ISynchroObject)synchroEntity).UpdatePersistencySyncStatus(Read, UpdateSyncStatus);
          IGeneralProperty generalProperty = m_job.GeneralProperties.FirstOrDefault(x => x != null && x.ObjectUniqueIdentifier == synchroEntity.ObjectUniqueIdentifier);
          if (generalProperty!=null)
          {
            generalProperty.UpdateSyncStateFromSyncCopy((ISynchroObject)synchroEntity);
          }
        }
        transaction.Commit();
      }
    }

    /// <summary>
    /// Reads the whole table and picks the row by id, returning null when none matches, so each
    /// call costs a full Read.
    /// </summary>
    private IGeneralProperty Read(Guid id)
    {
      List<IGeneralProperty> generalProperties = Read();
      return generalProperties.Find(x => x.ObjectUniqueIdentifier == id);
    }

    /// <summary>
    /// Writes only the State column for one id and leaves all other columns unchanged.
    /// </summary>
    private void UpdateSyncStatus(Guid objectUniqueIdentifier, byte isSynced)
    {
      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand())
      {
        command.CommandText = "UPDATE GeneralProperty SET State=@IsSynced where ObjectUniqueIdentifier = @objectUniqueIdentifier";

        command.Parameters.AddWithValue("@IsSynced", isSynced);

        command.Parameters.AddWithValue("@objectUniqueIdentifier", objectUniqueIdentifier);

        command.ExecuteNonQuery();
      }
    }
    #endregion
    #endregion

    #region Public Method

    /// <summary>
    /// Disposes the shared adapter, so after this call neither this handler nor the
    /// predefined-values handler can reach the database.
    /// </summary>
    public void Dispose()
    {
      m_sqliteConnectionAdapter.Dispose();
    }

    #endregion Public Method

    #region Helper

    /// <summary>
    /// One command does an upsert: INSERT OR IGNORE adds the row if the id is new, then the UPDATE
    /// overwrites every column except IsDeleted. Example: a new id is inserted, and the update then
    /// writes the same values again. An existing id is skipped by the insert and updated.
    /// </summary>
    private void PersistGeneralProperty(IGeneralProperty generalPropertyEntity)
    {
      var sqlText = string.Empty;
      // Must run before the SQL is chosen, because the flag decides both the column list and the
      // parameters bound below.
      if (!m_displayOrderColumnExists)
      {
        HasJsonColumn();
      }
      if (m_displayOrderColumnExists)
      {
        sqlText = "INSERT OR IGNORE INTO GeneralProperty(ObjectUniqueIdentifier, DisplayName, Value, Category,Visible,TimeStamp,State,DisplayOrder,IsEditEnable,Json)"+
                  "VALUES(@objectUniqueIdentifier, @displayName, @value, @category, @visible,@timeStamp,@state,@displayOrder,@isEditEnable,@json);";
        sqlText += "UPDATE GeneralProperty SET DisplayName = @displayName,Value = @value,Category= @category, Visible=@visible,TimeStamp =@timeStamp, State=@state, DisplayOrder=@displayOrder,IsEditEnable=@isEditEnable,Json=@json " +
                   "where ObjectUniqueIdentifier = @objectUniqueIdentifier";
      }
      else
      {
        sqlText = "INSERT OR IGNORE INTO GeneralProperty(ObjectUniqueIdentifier, DisplayName, Value, Category,Visible,TimeStamp,State,Json)" +
                  "VALUES(@objectUniqueIdentifier, @displayName, @value, @category, @visible,@timeStamp,@state,@json);";
        sqlText += "UPDATE GeneralProperty SET " +
                   "DisplayName = @displayName," +
                   "Value = @value," +
                   "Category= @category, " +
                   "Visible=@visible," +
                   "TimeStamp =@timeStamp, "+
                   "State=@state," +
                   "Json=@json "+
                   "where ObjectUniqueIdentifier = @objectUniqueIdentifier";
      }

      using (var command = m_sqliteConnectionAdapter.CreateSQLiteCommand(sqlText))
      {
        command.Parameters.AddWithValue("@objectUniqueIdentifier", generalPropertyEntity.ObjectUniqueIdentifier);
        command.Parameters.AddWithValue("@displayName", generalPropertyEntity.DisplayName);
        command.Parameters.AddWithValue("@value", generalPropertyEntity.Value);
        command.Parameters.AddWithValue("@category", generalPropertyEntity.Category);
        command.Parameters.AddWithValue("@visible", generalPropertyEntity.Visible);
        command.Parameters.AddWithValue("@timeStamp", generalPropertyEntity.TimeStamp.GetSqLiteDateString());
        command.Parameters.AddWithValue("@state", generalPropertyEntity.State);
        command.Parameters.AddWithValue("@json", generalPropertyEntity.VersionInCompatibleFields);
        // These two parameters are bound only when the SQL text names them, keeping text and
        // parameters in step.
        if (m_displayOrderColumnExists)
        {
          command.Parameters.AddWithValue("@displayOrder", generalPropertyEntity.Order);
          command.Parameters.AddWithValue("@isEditEnable", generalPropertyEntity.IsEditEnable);
        }
        command.ExecuteNonQuery();
      }
      // Deleting first and then re-saving makes the stored predefined values match the in-memory
      // list exactly, so values removed in memory also disappear from the table.
      m_predefinedValuesPersistencyHandler.DeleteJobEntity(generalPropertyEntity.ObjectUniqueIdentifier);
      m_predefinedValuesPersistencyHandler.SaveJobEntity(generalPropertyEntity.PredefinedValues, generalPropertyEntity.ObjectUniqueIdentifier);
    }
    #endregion
  }
}
