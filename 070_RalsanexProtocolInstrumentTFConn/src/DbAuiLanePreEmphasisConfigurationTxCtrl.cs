/*
 * Gives write-only control of a DbAuiLanePreEmphasisConfigurationTx object. Each property setter
 * turns the new value into a command via DbAuiLanePreEmphasisConfigurationTxBinaryFormatter and
 * passes it straight to the IDbCommander. No value is cached locally, so nothing can be read back,
 * and each assignment sends exactly one command.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbAuiLanePreEmphasisConfigurationTxCtrl : ActivatableCtrlBase, IDbAuiLanePreEmphasisConfigurationTxCtrl
    {
        /// <summary>
        /// Creates its own binary formatter for the given object ID and uses only its command
        /// methods; that formatter's constructor applies Guard.ThrowIfParamNull to the ID.
        /// </summary>
        public DbAuiLanePreEmphasisConfigurationTxCtrl(
            IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbAuiLanePreEmphasisConfigurationTxBinaryFormatter(
                new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbObjectController Members

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        #endregion

        #region IDbAuiLanePreEmphasisConfigurationTxCtrl Members


        /// <summary>
        /// Setter only: assigning Vod builds one command with the Vod command ID and sends it at
        /// once; the PreTap setters below do the same with their own commands.
        /// </summary>
        uint IDbAuiLanePreEmphasisConfigurationTxCtrl.Vod
        {
            set
            {
                var cmd = m_commandFactory.CreateVodCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        uint IDbAuiLanePreEmphasisConfigurationTxCtrl.PreTap0
        {
            set
            {
                var cmd = m_commandFactory.CreatePreTap0Command(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        uint IDbAuiLanePreEmphasisConfigurationTxCtrl.PreTap1
        {
            set
            {
                var cmd = m_commandFactory.CreatePreTap1Command(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        uint IDbAuiLanePreEmphasisConfigurationTxCtrl.PreTap2
        {
            set
            {
                var cmd = m_commandFactory.CreatePreTap2Command(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        #endregion

        private readonly IDbObjectID m_dbObjectID;

        private readonly IDbAuiLanePreEmphasisConfigurationTxCommand m_commandFactory;

        /// <summary>
        /// Protected, so derived controllers can send further commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
    }
}
