/*
 * Controller for the Tx side of the DS1 configuration. It inherits the coupled controller and adds
 * a write-only ZeroCodeSuppressionMethod property that sends a command through the inherited
 * commander.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationTxCtrl : DbDs1ConfigurationCoupledCtrl, IDbDs1ConfigurationTxCtrl
    {
        #region Construction

        public DbDs1ConfigurationTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // Commands are built by a Tx binary formatter bound to this controller's object ID.
            m_commandFactory = new DbDs1ConfigurationTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(),
                                                                       dbObjectID);
        }

        #endregion

        #region IDbDs1ConfigurationTxCtrl Members

        Ds0ZeroSuppressionMethod IDbDs1ConfigurationTxCtrl.ZeroCodeSuppressionMethod
        {
            // Each assignment builds and sends one command immediately. Nothing is stored locally,
            // and assigning the same value twice sends two commands.
            set
            {
                ISerializedCommand cmd =
                    m_commandFactory.CreateZeroCodeSuppressionMethodCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        #endregion

        #region Member Variables

        private readonly IDbDs1ConfigurationTxCommand m_commandFactory;

        #endregion
    }
}
