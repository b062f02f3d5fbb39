/*
 * Extends the signal auto-detect receive statistic with three pattern results: two Boolean flags
 * and a PatternID, each a plain DbData rather than a valid-list or valid-range type. The base
 * constructor runs before these fields are created. Public properties return the concrete objects,
 * and explicit IDbPatternSignalAutoDetectStatisticRx properties return the same instances typed as
 * IDbData.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternSignalAutoDetectStatisticRx : DbSignalAutoDetectStatisticRx, IDbPatternSignalAutoDetectStatisticRx {
    private DbData<Boolean> m_autoDetectedPatternLiveTrafficStatus;
    private DbData<PatternID> m_autoDetectedPatternId;
    private DbData<Boolean> m_autoDetectedPatternInvertedStatus;
    /// <summary>
    /// Fields are built here rather than on first access, so every getter has an object to return
    /// from the start.
    /// </summary>
    public DbPatternSignalAutoDetectStatisticRx() {
      m_autoDetectedPatternLiveTrafficStatus = new DbData<Boolean>();
      m_autoDetectedPatternId = new DbData<PatternID>();
      m_autoDetectedPatternInvertedStatus = new DbData<Boolean>();
    }

    public DbData<Boolean> AutoDetectedPatternLiveTrafficStatus {
      get {
        return m_autoDetectedPatternLiveTrafficStatus;
      }
    }

    public DbData<PatternID> AutoDetectedPatternId {
      get {
        return m_autoDetectedPatternId;
      }
    }

    public DbData<Boolean> AutoDetectedPatternInvertedStatus {
      get {
        return m_autoDetectedPatternInvertedStatus;
      }
    }

    IDbData<Boolean> IDbPatternSignalAutoDetectStatisticRx.AutoDetectedPatternLiveTrafficStatus {
      get {
        return m_autoDetectedPatternLiveTrafficStatus;
      }
    }

    IDbData<PatternID> IDbPatternSignalAutoDetectStatisticRx.AutoDetectedPatternId {
      get {
        return m_autoDetectedPatternId;
      }
    }

    IDbData<Boolean> IDbPatternSignalAutoDetectStatisticRx.AutoDetectedPatternInvertedStatus {
      get {
        return m_autoDetectedPatternInvertedStatus;
      }
    }
  }
}
