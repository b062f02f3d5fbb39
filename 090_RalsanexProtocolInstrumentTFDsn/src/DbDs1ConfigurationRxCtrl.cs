/*
 * Controller for the Rx side of the DS1 configuration; all of its commanding is inherited from
 * DbDs1ConfigurationCoupledCtrl, which is built with the same commander and object ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationRxCtrl : DbDs1ConfigurationCoupledCtrl, IDbDs1ConfigurationRxCtrl
    {
        #region Construction

        public DbDs1ConfigurationRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) : base(dbCommander, dbObjectID)
        {
            // The command factory is an Rx binary formatter with a fresh default primitive factory
            // and this controller's object ID.
            m_commandFactory = new DbDs1ConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #endregion

        #region Member Variables

        private readonly IDbDs1ConfigurationRxCommand m_commandFactory;

        #endregion
    }
}
