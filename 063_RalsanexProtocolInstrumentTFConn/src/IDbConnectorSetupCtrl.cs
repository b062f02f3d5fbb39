/*
 * Write-only setters for the local connector, the lane configuration and the remote connector
 * chosen in the connector setup view.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbConnectorSetupCtrl : IDbObjectController
    {
        ConnectorType ConnectorSelection { set; }
        ConnectorLaneConfiguration LaneConfiguration { set; }
        ConnectorType RemoteConnectorSelection { set; }
    }
}
