/*
 * Control object for a Tx E1 configuration. It adds one write-only setting, the zero code
 * suppression method, to what DbE1ConfigurationCoupledCtrl provides.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  /// <summary>
  /// DbE1ConfigurationTxCtrl.
  /// </summary>
  public class DbE1ConfigurationTxCtrl : DbE1ConfigurationCoupledCtrl, IDbE1ConfigurationTxCtrl
  {
    readonly IDbE1ConfigurationTxCommand m_commandFactory;

    /// <summary>
    /// ZeroCodeSuppressionMethod.
    /// </summary>
    E0ZeroSuppressionMethod IDbE1ConfigurationTxCtrl.ZeroCodeSuppressionMethod
    {
      set
      {
        // Each assignment builds one command from the new value and sends it at once through the
        // commander. Nothing is stored locally, so the setting cannot be read back from this
        // object.
        ISerializedCommand command = m_commandFactory.CreateZeroCodeSuppressionMethodCommand(value);
        m_dbCommander.SendCommand(command);
      }
    }

    public DbE1ConfigurationTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        : base(dbCommander, dbObjectID)
    {
      m_commandFactory = new DbE1ConfigurationTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }
  }
}
