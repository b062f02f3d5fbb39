/*
 * Changes an injection object's path signal label and overhead bytes by sending commands. Each
 * member builds one serialized command through a DbLpOhInjectionBinaryFormatter tied to the object
 * ID, then passes it at once to the database commander. No value is kept on this controller.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  public class DbLpOhInjectionCtrl : ActivatableCtrlBase, IDbLpOhInjectionCtrl
  {
    protected readonly IDbCommander m_dbCommander;
    private readonly IDbObjectID m_dbObjectID;
    private readonly IDbLpOhInjectionCommand m_commandFactory;
    public DbLpOhInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
    {
      m_dbCommander = dbCommander;
      m_dbObjectID = dbObjectID;
      // This formatter is used only to build commands, and it gets its own new primitive formatter
      // factory.
      m_commandFactory = new DbLpOhInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }

    #region IDbObjectController Members

    public IDbObjectID ObjectID
    {
      get { return m_dbObjectID; }
    }

    #endregion

    #region IDbLpOhInjectionCtrl Members

    /// <summary>
    /// The property is set-only, and each assignment sends a command, even when the value is the
    /// same as before.
    /// </summary>
    VtSignalLabel IDbLpOhInjectionCtrl.PathSignalLabel
    {
      set
      {
        var command = m_commandFactory.CreatePathSignalLabelCommand(value);
        m_dbCommander.SendCommand(command);
      }
    }

    void IDbLpOhInjectionCtrl.SetOverheadByteValue(LowPathOverheadByteId byteId, byte byteValue)
    {
      var command = m_commandFactory.CreateSetOverheadByteValueCommand(byteId, byteValue);
      m_dbCommander.SendCommand(command);
    }

    void IDbLpOhInjectionCtrl.RestoreOhByteDefaultValue(LowPathOverheadByteId byteId)
    {
      var command = m_commandFactory.CreateRestoreOhByteDefaultValueCommand(byteId);
      m_dbCommander.SendCommand(command);
    }

    #endregion
  }
}
