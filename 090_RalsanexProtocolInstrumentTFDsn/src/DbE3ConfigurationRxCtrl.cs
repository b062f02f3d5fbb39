/*
 * Controller for an Rx E3 configuration object. Framing commands come from the inherited setter,
 * and an Rx binary formatter bound to the same object ID is stored as this class's own command
 * factory.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  public class DbE3ConfigurationRxCtrl
    : DbE3ConfigurationCoupledCtrl,
      IDbE3ConfigurationRxCtrl
  {
    #region Fields

    private readonly IDbE3ConfigurationRxCommand m_commandFactory;

    #endregion


    #region Construction
    public DbE3ConfigurationRxCtrl( IDbCommander dbCommander, IDbObjectID dbObjectID )
      : base( dbCommander, dbObjectID )
    {
      m_commandFactory = new DbE3ConfigurationRxBinaryFormatter( new PrimitiveBinaryFormatterFactory(), dbObjectID );
    }

    #endregion
  }
}
