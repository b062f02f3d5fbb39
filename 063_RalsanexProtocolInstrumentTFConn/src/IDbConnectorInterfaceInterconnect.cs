/*
 * Two-way lookup between interfaces and connectors, in which each interface maps to a list of
 * connectors and each connector maps to a list of interfaces.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbConnectorInterfaceInterconnect : IDbObject
    {
        IDictionary<InterfaceType, IList<ConnectorType>> ConnnectorsForInterface { get; }
        IDictionary<ConnectorType, IList<InterfaceType>> InterfacesForConnector { get; }
    }
}
