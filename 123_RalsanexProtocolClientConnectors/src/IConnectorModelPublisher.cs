using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher and the Rx/Tx publishers that derive from it.
    public interface IConnectorModelPublisher : IModelProvider
    {

    }
}
