/*
 * Holds pattern receive statistics on top of DbBaseStatistic: alarm and error entries keyed by
 * PatternAlarmType and PatternErrorType, plus a Boolean validity value. Concrete callers get the
 * keyed containers as Dictionary instances they can change. Callers through IDbPatternStatisticRx
 * instead get the result of AsReadOnly, typed with the container interfaces.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternStatisticRx : DbBaseStatistic, IDbPatternStatisticRx {
    private DictionaryDbDataContainer<PatternAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
    private DictionaryDbDataContainer<PatternErrorType, ErrorContainer, IErrorContainer> m_errors;
    private DbDataValidRange<Boolean> m_isInfoValid;
    public DbPatternStatisticRx() {
      m_alarms = new DictionaryDbDataContainer<PatternAlarmType, AlarmContainer, IAlarmContainer>();
      m_errors = new DictionaryDbDataContainer<PatternErrorType, ErrorContainer, IErrorContainer>();
      m_isInfoValid = new DbDataValidRange<Boolean>();
    }

    /// <summary>
    /// Returns the container itself, so entries added or removed here are what the interface view
    /// is built from.
    /// </summary>
    public Dictionary<PatternAlarmType, DbData<AlarmContainer>> Alarms {
      get {
        return m_alarms;
      }
    }

    public Dictionary<PatternErrorType, DbData<ErrorContainer>> Errors {
      get {
        return m_errors;
      }
    }

    public DbDataValidRange<Boolean> IsInfoValid {
      get {
        return m_isInfoValid;
      }
    }

    /// <summary>
    /// AsReadOnly runs again on each read of this property.
    /// </summary>
    IDictionary<PatternAlarmType, IDbData<IAlarmContainer>> IDbPatternStatisticRx.Alarms {
      get {
        return m_alarms.AsReadOnly();
      }
    }

    IDictionary<PatternErrorType, IDbData<IErrorContainer>> IDbPatternStatisticRx.Errors {
      get {
        return m_errors.AsReadOnly();
      }
    }

    IDbDataValidRange<Boolean> IDbPatternStatisticRx.IsInfoValid {
      get {
        return m_isInfoValid;
      }
    }
  }
}
