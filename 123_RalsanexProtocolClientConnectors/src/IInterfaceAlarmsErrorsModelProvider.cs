using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher and the interface alarms/errors presenters, which hand it on to
    // the alarms and the errors presenters.
    public interface IInterfaceAlarmsErrorsModelProvider : IInterfaceAlarmsModelProvider, IInterfaceErrorsModelProvider
    {
        IModelID InterfaceSetupRxID { get; }
    }
}
