/*
 * Control object for an Rx E1 configuration. All of its behaviour comes from
 * DbE1ConfigurationCoupledCtrl, and the constructor also keeps a
 * DbE1ConfigurationRxBinaryFormatter, built with its own primitive formatter factory, as the
 * command factory for this object ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  /// <summary>
  /// DbE1ConfigurationRxCtrl.
  /// </summary>
  public class DbE1ConfigurationRxCtrl : DbE1ConfigurationCoupledCtrl, IDbE1ConfigurationRxCtrl
  {
    readonly IDbE1ConfigurationRxCommand m_commandFactory;

    public DbE1ConfigurationRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        : base(dbCommander, dbObjectID)
    {
      m_commandFactory = new DbE1ConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }
  }
}
