using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
  /// <summary>DbDs3ConfigurationCoupled controller for controlling the application</summary>
  public class DbDs3ConfigurationCoupledCtrl : ActivatableCtrlBase, IDbDs3ConfigurationCoupledCtrl {
    /// <summary>database commander for executing commands</summary>
    protected readonly IDbCommander m_dbCommander;
    /// <summary>object ID</summary>
    private readonly IDbObjectID m_dbObjectID;
    /// <summary>
    /// Commands are built by the binary formatter so they share its object ID and framing encoding.
    /// </summary>
    private readonly IDbDs3ConfigurationCoupledCommand m_commandFactory;



    /// <summary>initializes the DbDs3ConfigurationCoupledCtrl instance</summary>
    /// <param name="dbCommander">database commander for sending database commands</param>
    /// <param name="dbObjectID">object ID</param>
    public DbDs3ConfigurationCoupledCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) {
      // Neither argument is checked for null here, unlike in the formatter constructors.
      m_dbCommander = dbCommander;
      m_dbObjectID = dbObjectID;
      // Passing a null dbObjectID makes the formatter constructor throw FailedParamNull.
      m_commandFactory = new DbDs3ConfigurationCoupledBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }



    /// <summary>object ID</summary>
    public IDbObjectID ObjectID { get { return m_dbObjectID; } }


    /// <summary>DS3 framing configuration</summary>
    Ds3Framing IDbDs3ConfigurationCoupledCtrl.Framing {
      // Setting the framing only sends a command; the value is not stored locally and cannot be
      // read back from this property.
      set {
        ISerializedCommand dbCommand = m_commandFactory.CreateFramingCommand(value);
        m_dbCommander.SendCommand(dbCommand);
      }
    }
  }
}
