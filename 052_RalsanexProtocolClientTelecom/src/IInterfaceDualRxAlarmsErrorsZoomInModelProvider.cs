/*
 * Model contract for the interface dual-receive zoom-in page. It extends the general alarm/error
 * model provider with the same four per-port providers as the box contract, including the
 * port-2-specific alarms provider.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceDualRxAlarmsErrorsZoomInModelProvider : IAlarmErrorModelProvider, IModelProvider
    {
        IInterfaceAlarmsModelProvider InterfaceAlarmsModelProviderP1 { get; }

        IInterfaceErrorsModelProvider InterfaceErrorsModelProviderP1 { get; }

        IInterfaceDualRxPort2AlarmsModelProvider InterfaceDualRxPort2AlarmsModelProvider { get; }

        IInterfaceErrorsModelProvider InterfaceErrorsModelProviderP2 { get; }
    }
}
