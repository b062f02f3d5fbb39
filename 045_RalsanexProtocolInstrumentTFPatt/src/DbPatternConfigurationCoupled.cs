/*
 * Holds the pattern settings that the Rx, Tx and lane controller configuration classes here all
 * inherit, each setting as its own database data object. Every setting is reachable two ways: a
 * public property returns the concrete object, and an explicit IDbPatternConfigurationCoupled
 * property returns that same instance typed as its interface. Both ways read the same field, so a
 * change made through one is seen through the other.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternConfigurationCoupled : DbObject, IDbPatternConfigurationCoupled {
    private DbDataValidList<PatternID> m_pattern;
    private DbData<Boolean> m_invertedPatternStatus;
    private DbDataValidRange<UInt32> m_currentUserPatternValue;
    private DbData<Boolean> m_coupledStatus;
    private DbDataValidList<Byte> m_squareWaveLength;
    /// <summary>
    /// Creates every field up front so that neither way of access returns null on an instance built
    /// here; derived constructors run after this one and add their own fields on top.
    /// </summary>
    public DbPatternConfigurationCoupled() {
      m_pattern = new DbDataValidList<PatternID>();
      m_invertedPatternStatus = new DbData<Boolean>();
      m_currentUserPatternValue = new DbDataValidRange<UInt32>();
      m_coupledStatus = new DbData<Boolean>();
      m_squareWaveLength = new DbDataValidList<Byte>();
    }

    public DbDataValidList<PatternID> Pattern {
      get {
        return m_pattern;
      }
    }

    public DbData<Boolean> InvertedPatternStatus {
      get {
        return m_invertedPatternStatus;
      }
    }

    public DbDataValidRange<UInt32> CurrentUserPatternValue {
      get {
        return m_currentUserPatternValue;
      }
    }

    public DbData<Boolean> CoupledStatus {
      get {
        return m_coupledStatus;
      }
    }

    public DbDataValidList<Byte> SquareWaveLength {
      get {
        return m_squareWaveLength;
      }
    }

    /// <summary>
    /// Interface callers get the very objects the public properties return, not copies, seen only
    /// through the interface types.
    /// </summary>
    IDbDataValidList<PatternID> IDbPatternConfigurationCoupled.Pattern {
      get {
        return m_pattern;
      }
    }

    IDbData<Boolean> IDbPatternConfigurationCoupled.InvertedPatternStatus {
      get {
        return m_invertedPatternStatus;
      }
    }

    IDbDataValidRange<UInt32> IDbPatternConfigurationCoupled.CurrentUserPatternValue {
      get {
        return m_currentUserPatternValue;
      }
    }

    IDbData<Boolean> IDbPatternConfigurationCoupled.CoupledStatus {
      get {
        return m_coupledStatus;
      }
    }

    IDbDataValidList<Byte> IDbPatternConfigurationCoupled.SquareWaveLength {
      get {
        return m_squareWaveLength;
      }
    }
  }
}
