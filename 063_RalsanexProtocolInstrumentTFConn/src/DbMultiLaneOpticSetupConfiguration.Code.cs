/*
 * Holds the multi-lane optic setup as three DbDataValidList fields: a ConnectorLaneConfiguration
 * for the gear box, and two MultiLaneOpticConnectorType values, one for the transceiver and one
 * for the remote CXP transceiver. The constructor creates each holder. The public getters and the
 * explicit IDbMultiLaneOpticSetupConfiguration getters read the same fields, so both views see one
 * stored state.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbMultiLaneOpticSetupConfiguration : DbObject, IDbMultiLaneOpticSetupConfiguration
    {
        private DbDataValidList<ConnectorLaneConfiguration> m_gearBox;
        /// <summary>
        /// Both transceiver fields use the MultiLaneOpticConnectorType element type but are
        /// separate holders, each created by its own constructor call, so setting one leaves the
        /// other unchanged.
        /// </summary>
        private DbDataValidList<MultiLaneOpticConnectorType> m_transceiverType;
        private DbDataValidList<MultiLaneOpticConnectorType> m_remoteCxpTransceiverType;

        public DbMultiLaneOpticSetupConfiguration()
        {
            m_gearBox = new DbDataValidList<ConnectorLaneConfiguration>();
            m_transceiverType = new DbDataValidList<MultiLaneOpticConnectorType>();
            m_remoteCxpTransceiverType = new DbDataValidList<MultiLaneOpticConnectorType>();
        }

        public DbDataValidList<ConnectorLaneConfiguration> GearBox
        {
            get
            {
                return this.m_gearBox;
            }
        }

        public DbDataValidList<MultiLaneOpticConnectorType> TransceiverType
        {
            get
            {
                return this.m_transceiverType;
            }
        }

        public DbDataValidList<MultiLaneOpticConnectorType> RemoteCxpTransceiverType
        {
            get
            {
                return this.m_remoteCxpTransceiverType;
            }
        }


        /// <summary>
        /// The interface getters expose the same three fields as IDbDataValidList, for callers that
        /// only hold the interface.
        /// </summary>
        IDbDataValidList<ConnectorLaneConfiguration> IDbMultiLaneOpticSetupConfiguration.GearBox
        {
            get
            {
                return this.m_gearBox;
            }
        }

        IDbDataValidList<MultiLaneOpticConnectorType> IDbMultiLaneOpticSetupConfiguration.TransceiverType
        {
            get
            {
                return this.m_transceiverType;
            }
        }

        IDbDataValidList<MultiLaneOpticConnectorType> IDbMultiLaneOpticSetupConfiguration.RemoteCxpTransceiverType
        {
            get
            {
                return this.m_remoteCxpTransceiverType;
            }
        }

    }
}
