/*
 * Gives callers a write-only way to change a multi-lane optic setup on the instrument. Each
 * property setter turns the new value into a serialized command through
 * DbMultiLaneOpticSetupConfigurationBinaryFormatter and hands it straight to the IDbCommander. No
 * value is kept locally, so the properties have no getters. Every assignment produces a send, even
 * if the value is unchanged.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbMultiLaneOpticSetupConfigurationCtrl : ActivatableCtrlBase, IDbMultiLaneOpticSetupConfigurationCtrl
    {
        #region c'tor implementation

        public DbMultiLaneOpticSetupConfigurationCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The binary formatter is used only for its command-building interface. It gets its
            // own PrimitiveBinaryFormatterFactory and the same object ID, so commands target the
            // object this controller reports through ObjectID. A null dbObjectID reaches the Guard
            // check in the formatter's constructor.
            m_commandFactory = new DbMultiLaneOpticSetupConfigurationBinaryFormatter(
                new PrimitiveBinaryFormatterFactory(),
                dbObjectID);
        }

        #endregion

        #region Protected Members
        protected readonly IDbCommander m_dbCommander;
        #endregion

        #region Members

        public IDbObjectID ObjectID
        {
            get
            {
                return m_dbObjectID;
            }
        }

        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbMultiLaneOpticSetupConfigurationCommand m_commandFactory;

        #endregion

        #region IDbMultiLaneOpticSetupConfigurationCtrl implementation

        /// <summary>
        /// Assigning sends the gear box command at once; nothing returned by SendCommand is read
        /// here.
        /// </summary>
        ConnectorLaneConfiguration IDbMultiLaneOpticSetupConfigurationCtrl.GearBox
        {
            set
            {
                var command = m_commandFactory.CreateGearBoxCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        MultiLaneOpticConnectorType IDbMultiLaneOpticSetupConfigurationCtrl.TransceiverType
        {
            set
            {
                var command = m_commandFactory.CreateTransceiverTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        MultiLaneOpticConnectorType IDbMultiLaneOpticSetupConfigurationCtrl.RemoteCxpTransceiverType
        {
            set
            {
                var command = m_commandFactory.CreateRemoteCxpTransceiverTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        #endregion

    }
}
