/*
 * Read-only model provider listing the receive and transmit IDs of both the interface and the
 * connector, plus the interface name globalization processor. Unlike
 * IStructureCandidateModelProvider, it covers both directions and has no setters.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IStructureModelProvider : IModelProvider
    {
        IModelID InterfaceRxId { get; }
        IModelID InterfaceTxId { get; }
        IModelID ConnectorRxId { get; }
        IModelID ConnectorTxId { get; }
        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor { get; }
    }
}
