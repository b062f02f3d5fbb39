/*
 * Groups pattern injection choices on top of DbBaseInjection: two selections of PatternAlarmType
 * and three of PatternErrorType, each a DbDataValidList. Each field is created in the constructor
 * and returned as its concrete object by a public property and as the same instance by an explicit
 * IDbPatternInjection property.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternInjection : DbBaseInjection, IDbPatternInjection {
    /// <summary>
    /// The two alarm lists share an element type, as do the three error lists, so the compiler will
    /// not catch a property wired to a neighbouring field; match each property to its field by name
    /// when editing.
    /// </summary>
    private DbDataValidList<PatternAlarmType> m_alarmType;
    private DbDataValidList<PatternAlarmType> m_alarmBurstType;
    private DbDataValidList<PatternErrorType> m_manualErrorType;
    private DbDataValidList<PatternErrorType> m_automatedErrorType;
    private DbDataValidList<PatternErrorType> m_errorBurstType;
    /// <summary>
    /// Each list gets its own instance; if two fields pointed at one object, changing one selection
    /// would change the other too.
    /// </summary>
    public DbPatternInjection() {
      m_alarmType = new DbDataValidList<PatternAlarmType>();
      m_alarmBurstType = new DbDataValidList<PatternAlarmType>();
      m_manualErrorType = new DbDataValidList<PatternErrorType>();
      m_automatedErrorType = new DbDataValidList<PatternErrorType>();
      m_errorBurstType = new DbDataValidList<PatternErrorType>();
    }

    public DbDataValidList<PatternAlarmType> AlarmType {
      get {
        return m_alarmType;
      }
    }

    public DbDataValidList<PatternAlarmType> AlarmBurstType {
      get {
        return m_alarmBurstType;
      }
    }

    public DbDataValidList<PatternErrorType> ManualErrorType {
      get {
        return m_manualErrorType;
      }
    }

    public DbDataValidList<PatternErrorType> AutomatedErrorType {
      get {
        return m_automatedErrorType;
      }
    }

    public DbDataValidList<PatternErrorType> ErrorBurstType {
      get {
        return m_errorBurstType;
      }
    }

    /// <summary>
    /// These explicit members return the same fields as the public properties above, so both views
    /// stay in step.
    /// </summary>
    IDbDataValidList<PatternAlarmType> IDbPatternInjection.AlarmType {
      get {
        return m_alarmType;
      }
    }

    IDbDataValidList<PatternAlarmType> IDbPatternInjection.AlarmBurstType {
      get {
        return m_alarmBurstType;
      }
    }

    IDbDataValidList<PatternErrorType> IDbPatternInjection.ManualErrorType {
      get {
        return m_manualErrorType;
      }
    }

    IDbDataValidList<PatternErrorType> IDbPatternInjection.AutomatedErrorType {
      get {
        return m_automatedErrorType;
      }
    }

    IDbDataValidList<PatternErrorType> IDbPatternInjection.ErrorBurstType {
      get {
        return m_errorBurstType;
      }
    }
  }
}
