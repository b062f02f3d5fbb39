namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from TelecomConnectorLayoutOrganizer and its callers (052's scenario layout organizers).
    public interface ITelecomConnectorLayoutOrganizer : IConnectorTxRxLayoutOrganizer
    {

    }
}
