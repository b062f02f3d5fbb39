/*
 * Write-only setters for the transceiver type, the remote transceiver type and the gearbox lane
 * configuration shown in the setup view.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbMultiLaneOpticSetupConfigurationCtrl : IDbObjectController
    {
        MultiLaneOpticConnectorType TransceiverType { set; }
        MultiLaneOpticConnectorType RemoteCxpTransceiverType { set; }
        ConnectorLaneConfiguration GearBox { set; }
    }
}
