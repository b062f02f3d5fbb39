/*
 * Holds the Sdt receive configuration: three UInt32 timing values as DbDataValidRange and three
 * enum selections (measurement mode, layer, trigger) as DbDataValidList. The constructor creates
 * all six. Each is exposed twice, once concretely and once through IDbSdtConfigurationRx, both
 * returning the same field.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbSdtConfigurationRx : DbObject, IDbSdtConfigurationRx {
    /// <summary>
    /// Test period, no-defect time and no-traffic time share the type UInt32, so an assignment
    /// swapped between them would still compile; keep each property paired with its own field.
    /// </summary>
    private DbDataValidRange<UInt32> m_testPeriod;
    private DbDataValidRange<UInt32> m_noDefectTime;
    private DbDataValidRange<UInt32> m_noTrafficTime;
    /// <summary>
    /// Each selection uses its own enum type, so the compiler keeps these three apart.
    /// </summary>
    private DbDataValidList<SdtMeasurementMode> m_measurementMode;
    private DbDataValidList<SdtLayerType> m_layer;
    private DbDataValidList<SdtTriggerType> m_trigger;
    public DbSdtConfigurationRx() {
      m_testPeriod = new DbDataValidRange<UInt32>();
      m_noDefectTime = new DbDataValidRange<UInt32>();
      m_noTrafficTime = new DbDataValidRange<UInt32>();
      m_measurementMode = new DbDataValidList<SdtMeasurementMode>();
      m_layer = new DbDataValidList<SdtLayerType>();
      m_trigger = new DbDataValidList<SdtTriggerType>();
    }

    public DbDataValidRange<UInt32> TestPeriod {
      get {
        return m_testPeriod;
      }
    }

    public DbDataValidRange<UInt32> NoDefectTime {
      get {
        return m_noDefectTime;
      }
    }

    public DbDataValidRange<UInt32> NoTrafficTime {
      get {
        return m_noTrafficTime;
      }
    }

    public DbDataValidList<SdtMeasurementMode> MeasurementMode {
      get {
        return m_measurementMode;
      }
    }

    public DbDataValidList<SdtLayerType> Layer {
      get {
        return m_layer;
      }
    }

    public DbDataValidList<SdtTriggerType> Trigger {
      get {
        return m_trigger;
      }
    }

    /// <summary>
    /// Explicit members hand out the same six objects as the public properties above.
    /// </summary>
    IDbDataValidRange<UInt32> IDbSdtConfigurationRx.TestPeriod {
      get {
        return m_testPeriod;
      }
    }

    IDbDataValidRange<UInt32> IDbSdtConfigurationRx.NoDefectTime {
      get {
        return m_noDefectTime;
      }
    }

    IDbDataValidRange<UInt32> IDbSdtConfigurationRx.NoTrafficTime {
      get {
        return m_noTrafficTime;
      }
    }

    IDbDataValidList<SdtMeasurementMode> IDbSdtConfigurationRx.MeasurementMode {
      get {
        return m_measurementMode;
      }
    }

    IDbDataValidList<SdtLayerType> IDbSdtConfigurationRx.Layer {
      get {
        return m_layer;
      }
    }

    IDbDataValidList<SdtTriggerType> IDbSdtConfigurationRx.Trigger {
      get {
        return m_trigger;
      }
    }
  }
}
