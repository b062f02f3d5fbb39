/*
 * Adds one Boolean flag to the shared pattern configuration, created after the base constructor
 * has built the inherited fields, and returns that same flag object from the public property and
 * from IDbPatternConfigurationRx.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternConfigurationRx : DbPatternConfigurationCoupled, IDbPatternConfigurationRx {
    private DbData<Boolean> m_receiveLiveStatus;
    public DbPatternConfigurationRx() {
      m_receiveLiveStatus = new DbData<Boolean>();
    }

    public DbData<Boolean> ReceiveLiveStatus {
      get {
        return m_receiveLiveStatus;
      }
    }

    IDbData<Boolean> IDbPatternConfigurationRx.ReceiveLiveStatus {
      get {
        return m_receiveLiveStatus;
      }
    }
  }
}
