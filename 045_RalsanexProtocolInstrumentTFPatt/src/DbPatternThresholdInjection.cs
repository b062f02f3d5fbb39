/*
 * Keeps one threshold container per PatternThreshold key on top of DbBaseThresholdInjection. The
 * public Thresholds property hands out the dictionary itself. The IDbPatternThresholdInjection
 * version returns m_thresholds.AsReadOnly(), computed anew on each read, with values typed as
 * IThresholdContainer.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternThresholdInjection : DbBaseThresholdInjection, IDbPatternThresholdInjection {
    private DictionaryDbDataContainer<PatternThreshold, ThresholdContainer, IThresholdContainer> m_thresholds;
    public DbPatternThresholdInjection() {
      m_thresholds = new DictionaryDbDataContainer<PatternThreshold, ThresholdContainer, IThresholdContainer>();
    }

    public Dictionary<PatternThreshold, DbData<ThresholdContainer>> Thresholds {
      get {
        return m_thresholds;
      }
    }

    IDictionary<PatternThreshold, IDbData<IThresholdContainer>> IDbPatternThresholdInjection.Thresholds {
      get {
        return m_thresholds.AsReadOnly();
      }
    }
  }
}
