/*
 * Controls a DbTcmConfigurationCoupled object remotely. Setting either boolean property builds a
 * command through DbTcmConfigurationCoupledBinaryFormatter and sends it at once through the
 * injected commander. The controller keeps no copy of the values.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  public class DbTcmConfigurationCoupledCtrl : ActivatableCtrlBase, IDbTcmConfigurationCoupledCtrl
  {
    #region Protected Member Data

    protected readonly IDbCommander m_dbCommander;

    #endregion

    #region Private Member Data

    private readonly IDbObjectID m_dbObjectID;
    private readonly IDbTcmConfigurationCoupledCommand m_commandFactory;

    #endregion

    #region Construction/Destruction

    public DbTcmConfigurationCoupledCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
    {
      m_dbCommander = dbCommander;
      m_dbObjectID = dbObjectID;
      // A binary formatter is built with a new PrimitiveBinaryFormatterFactory and used here only
      // to build commands for this object ID.
      m_commandFactory = new DbTcmConfigurationCoupledBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }

    #endregion  Construction/Destruction

    #region IDbObjectController Methods

    public IDbObjectID ObjectID
    {
      get { return m_dbObjectID; }
    }

    /// <summary>
    /// Both interface properties are set-only. Each assignment sends one command, so assigning the
    /// same value twice sends two commands.
    /// </summary>
    bool IDbTcmConfigurationCoupledCtrl.TcmEnable
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateTcmEnableCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }

    bool IDbTcmConfigurationCoupledCtrl.Supported
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateSupportedCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }
    #endregion
  }
}
