namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from DatacomConnectorLayoutOrganizer.
    public interface IDatacomConnectorLayoutOrganizer : IConnectorTxRxLayoutOrganizer
    {

    }
}
