namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher and its callers (052's scenario presentation publishers,
    // which hand it out as the connector setup provider of both directions).
    public interface IConnectorTxRxModelPublisher : IConnectorRxModelPublisher, IConnectorTxModelPublisher, IConnectorTxRxSetupModelProvider
    {
        // The members that several of the bases above declare, named once here for the publishers' callers (052).
        new Ralsanex.Protocol.Application.ModelServices.IModelID ElectricalConnectorStatisticRxID { get; }
        new Ralsanex.Protocol.Instrument.TFInterfaceTypes.IInterfaceCapabilities InterfaceCapabilities { set; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID InterfaceSetupRxID { get; }
        new bool IsDualRx { set; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID OpticalConnectorStatisticRxID { get; }


    }
}
