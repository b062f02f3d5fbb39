namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher and its callers (the through/coupled interface presenters here, 052's scenario publishers).
    public interface IConnectorTxRxSetupModelProvider : IConnectorRxSetupModelProvider, IConnectorTxSetupModelProvider
    {

    }
}
