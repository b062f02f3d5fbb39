namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher and its callers (052's scenario presentation publishers).
    public interface IConnectorTxRxModelPublisher : IConnectorRxModelPublisher, IConnectorTxModelPublisher
    {

    }
}
