/*
 * Multi-lane optic setup: the local and remote transceiver types from a valid list of
 * MultiLaneOpticConnectorType, and a gearbox lane configuration from a valid list.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMultiLaneOpticSetupConfiguration : IDbObject
    {
        IDbDataValidList<MultiLaneOpticConnectorType> TransceiverType { get; }
        IDbDataValidList<MultiLaneOpticConnectorType> RemoteCxpTransceiverType { get; }
        IDbDataValidList<ConnectorLaneConfiguration> GearBox { get; }
    }
}
