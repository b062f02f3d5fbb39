namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher.
    public interface IConnectorTxRxStatisticModelProvider : IConnectorRxStatisticModelProvider, IConnectorTxStatisticModelProvider
    {

    }
}
