using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Controller of the receive TCM configuration: the coupled configuration's setters.
    /// </summary>
    public class DbTcmConfigurationRxCtrl : DbTcmConfigurationCoupledCtrl, IDbTcmConfigurationRxCtrl
    {
        public DbTcmConfigurationRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
        }
    }
}
