using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Controller of the transmit TCM configuration: the coupled configuration's setters.
    /// </summary>
    public class DbTcmConfigurationTxCtrl : DbTcmConfigurationCoupledCtrl, IDbTcmConfigurationTxCtrl
    {
        public DbTcmConfigurationTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
        }
    }
}
