/*
 * Holds the Rtd receive results: last, minimum, maximum and average delay, successful and failed
 * counts, resolution and the current RtdState. All but the state are DbDataValidRange values, with
 * Double for the delays and resolution and UInt32 for the counts; the state is plain DbData. Each
 * field is created in the constructor and returned as the same instance through its public
 * property and its explicit IDbRtdStatisticRx property.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbRtdStatisticRx : DbObject, IDbRtdStatisticRx {
    private DbDataValidRange<Double> m_lastDelay;
    private DbDataValidRange<Double> m_minimumDelay;
    private DbDataValidRange<Double> m_maximumDelay;
    private DbDataValidRange<Double> m_averageDelay;
    /// <summary>
    /// UInt32 spans 0 to 4294967295, so these counts cannot carry a negative value.
    /// </summary>
    private DbDataValidRange<UInt32> m_successfulCount;
    private DbDataValidRange<UInt32> m_failedCount;
    private DbDataValidRange<Double> m_resolution;
    private DbData<RtdState> m_currentState;
    /// <summary>
    /// All eight fields are created here and none lazily, so on an instance built by this
    /// constructor the getters below never need a null check.
    /// </summary>
    public DbRtdStatisticRx() {
      m_lastDelay = new DbDataValidRange<Double>();
      m_minimumDelay = new DbDataValidRange<Double>();
      m_maximumDelay = new DbDataValidRange<Double>();
      m_averageDelay = new DbDataValidRange<Double>();
      m_successfulCount = new DbDataValidRange<UInt32>();
      m_failedCount = new DbDataValidRange<UInt32>();
      m_resolution = new DbDataValidRange<Double>();
      m_currentState = new DbData<RtdState>();
    }

    public DbDataValidRange<Double> LastDelay {
      get {
        return m_lastDelay;
      }
    }

    public DbDataValidRange<Double> MinimumDelay {
      get {
        return m_minimumDelay;
      }
    }

    public DbDataValidRange<Double> MaximumDelay {
      get {
        return m_maximumDelay;
      }
    }

    public DbDataValidRange<Double> AverageDelay {
      get {
        return m_averageDelay;
      }
    }

    public DbDataValidRange<UInt32> SuccessfulCount {
      get {
        return m_successfulCount;
      }
    }

    public DbDataValidRange<UInt32> FailedCount {
      get {
        return m_failedCount;
      }
    }

    public DbDataValidRange<Double> Resolution {
      get {
        return m_resolution;
      }
    }

    public DbData<RtdState> CurrentState {
      get {
        return m_currentState;
      }
    }

    /// <summary>
    /// Interface callers receive the same range objects as the public properties, so both read one
    /// stored value.
    /// </summary>
    IDbDataValidRange<Double> IDbRtdStatisticRx.LastDelay {
      get {
        return m_lastDelay;
      }
    }

    IDbDataValidRange<Double> IDbRtdStatisticRx.MinimumDelay {
      get {
        return m_minimumDelay;
      }
    }

    IDbDataValidRange<Double> IDbRtdStatisticRx.MaximumDelay {
      get {
        return m_maximumDelay;
      }
    }

    IDbDataValidRange<Double> IDbRtdStatisticRx.AverageDelay {
      get {
        return m_averageDelay;
      }
    }

    IDbDataValidRange<UInt32> IDbRtdStatisticRx.SuccessfulCount {
      get {
        return m_successfulCount;
      }
    }

    IDbDataValidRange<UInt32> IDbRtdStatisticRx.FailedCount {
      get {
        return m_failedCount;
      }
    }

    IDbDataValidRange<Double> IDbRtdStatisticRx.Resolution {
      get {
        return m_resolution;
      }
    }

    IDbData<RtdState> IDbRtdStatisticRx.CurrentState {
      get {
        return m_currentState;
      }
    }
  }
}
