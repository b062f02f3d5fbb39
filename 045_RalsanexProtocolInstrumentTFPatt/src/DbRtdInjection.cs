/*
 * Holds the settings for the Rtd injection: an operation state for resetting statistics, a mode
 * chosen from a valid list, and a Boolean status. The reset operation sits in a DbDataContainer
 * typed with both OperationState and IOperationState. That lets one field serve as
 * DbData<OperationState> through the public property and as IDbData<IOperationState> through the
 * explicit IDbRtdInjection property.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbRtdInjection : DbObject, IDbRtdInjection {
    private DbDataContainer<OperationState, IOperationState> m_resetStatisticOperation;
    private DbDataValidList<RtdMode> m_mode;
    private DbData<Boolean> m_injectionStatus;
    public DbRtdInjection() {
      m_resetStatisticOperation = new DbDataContainer<OperationState, IOperationState>();
      m_mode = new DbDataValidList<RtdMode>();
      m_injectionStatus = new DbData<Boolean>();
    }

    public DbData<OperationState> ResetStatisticOperation {
      get {
        return m_resetStatisticOperation;
      }
    }

    public DbDataValidList<RtdMode> Mode {
      get {
        return m_mode;
      }
    }

    public DbData<Boolean> InjectionStatus {
      get {
        return m_injectionStatus;
      }
    }

    IDbData<IOperationState> IDbRtdInjection.ResetStatisticOperation {
      get {
        return m_resetStatisticOperation;
      }
    }

    IDbDataValidList<RtdMode> IDbRtdInjection.Mode {
      get {
        return m_mode;
      }
    }

    IDbData<Boolean> IDbRtdInjection.InjectionStatus {
      get {
        return m_injectionStatus;
      }
    }
  }
}
