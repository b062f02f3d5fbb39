/*
 * Adds one Boolean flag to the shared pattern configuration; the base constructor builds the
 * inherited fields first, then this one, and both the public and the explicit
 * IDbPatternLaneControllerConfiguration property return that same flag object.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternLaneControllerConfiguration : DbPatternConfigurationCoupled, IDbPatternLaneControllerConfiguration {
    private DbData<Boolean> m_applyToAllStatus;
    public DbPatternLaneControllerConfiguration() {
      m_applyToAllStatus = new DbData<Boolean>();
    }

    public DbData<Boolean> ApplyToAllStatus {
      get {
        return m_applyToAllStatus;
      }
    }

    IDbData<Boolean> IDbPatternLaneControllerConfiguration.ApplyToAllStatus {
      get {
        return m_applyToAllStatus;
      }
    }
  }
}
