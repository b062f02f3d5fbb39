/*
 * Maps each PatternThreshold to a ThresholdCrossingIndication on top of DbBaseThresholdStatistic.
 * Its values are plain DbData, not containers, so the interface view keeps the same value type.
 * That view is produced by AsReadOnly on every read.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternThresholdStatistic : DbBaseThresholdStatistic, IDbPatternThresholdStatistic {
    private DictionaryDbData<PatternThreshold, ThresholdCrossingIndication> m_alarms;
    public DbPatternThresholdStatistic() {
      m_alarms = new DictionaryDbData<PatternThreshold, ThresholdCrossingIndication>();
    }

    public Dictionary<PatternThreshold, DbData<ThresholdCrossingIndication>> Alarms {
      get {
        return m_alarms;
      }
    }

    IDictionary<PatternThreshold, IDbData<ThresholdCrossingIndication>> IDbPatternThresholdStatistic.Alarms {
      get {
        return m_alarms.AsReadOnly();
      }
    }
  }
}
