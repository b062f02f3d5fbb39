/*
 * Sends E3 framing settings for one database object to the instrument. The Framing setter asks a
 * command factory for a serialized command and passes it straight to the commander. The object ID
 * given at construction is returned by ObjectID, and it is also given to that factory when the
 * factory is built.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;


namespace Ralsanex.Protocol.Instrument.TFDsn
{
  public class DbE3ConfigurationCoupledCtrl
    : ActivatableCtrlBase,
      IDbE3ConfigurationCoupledCtrl
  {
    #region Fields

    /// <summary>
    /// Protected so the Rx and Tx controllers built on this class can reach the same commander.
    /// </summary>
    protected readonly IDbCommander     m_dbCommander;

    private readonly   IDbObjectID      m_dbObjectID;

    private readonly   IDbE3ConfigurationCoupledCommand m_commandFactory;

    #endregion


    #region Construction
    public DbE3ConfigurationCoupledCtrl( IDbCommander dbCommander, IDbObjectID dbObjectID )
    {
      m_dbCommander   = dbCommander;
      m_dbObjectID    = dbObjectID;
      
      m_commandFactory      = new DbE3ConfigurationCoupledBinaryFormatter( new PrimitiveBinaryFormatterFactory(), dbObjectID );
    }

    #endregion

    #region IDbObjectController Members
    public IDbObjectID ObjectID
    {
      get
      {
        return m_dbObjectID;
      }
    }
    #endregion

    #region IDbE3ConfigurationCoupledCtrl Members
    E3Framing IDbE3ConfigurationCoupledCtrl.Framing
    {
      set
      {
        // Write-only and reachable only through the interface. Each assignment sends one command,
        // even if the value is unchanged, and nothing is kept for reading back.
        ISerializedCommand v_command = m_commandFactory.CreateFramingCommand( value );
        m_dbCommander.SendCommand( v_command );
      }
    }

    #endregion // IDbE3ConfigurationCoupledCtrl

  }
}
