/*
 * Connector setup view: the local connector, the remote connector and the lane configuration are
 * each chosen from a valid list, while two dictionaries give the lane configurations listed for
 * each connector and the reverse mapping.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Collections.Generic;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbConnectorSetup : IDbObject
    {
        IDbDataValidList<ConnectorType> ConnectorSelection { get; }
        IDbDataValidList<ConnectorLaneConfiguration> LaneConfiguration { get; }
        IDictionary<ConnectorType, IList<ConnectorLaneConfiguration>> LaneConfigsForConnector { get; }
        IDictionary<ConnectorLaneConfiguration, IList<ConnectorType>> ConnectorForLaneConfigs { get; }
        IDbDataValidList<ConnectorType> RemoteConnectorSelection { get; }
    }
}
