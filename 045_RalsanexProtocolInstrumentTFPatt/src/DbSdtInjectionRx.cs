/*
 * Wraps a single Boolean measurement status on DbObject, created in the constructor and returned
 * as the same instance through both the public property and IDbSdtInjectionRx.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbSdtInjectionRx : DbObject, IDbSdtInjectionRx {
    private DbData<Boolean> m_measurementStatus;
    public DbSdtInjectionRx() {
      m_measurementStatus = new DbData<Boolean>();
    }

    public DbData<Boolean> MeasurementStatus {
      get {
        return m_measurementStatus;
      }
    }

    IDbData<Boolean> IDbSdtInjectionRx.MeasurementStatus {
      get {
        return m_measurementStatus;
      }
    }
  }
}
