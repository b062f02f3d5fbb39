/*
 * Model contract for the interface dual-receive zoom-in box. It exposes alarm and error providers
 * for port 1. For port 2 it pairs a dedicated port-2 alarms provider type with the ordinary errors
 * provider type.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceDualRxAlarmsErrorsZoomInBoxModelProvider : IModelProvider
    {
        IInterfaceAlarmsModelProvider InterfaceAlarmsModelProviderP1 { get; }

        IInterfaceErrorsModelProvider InterfaceErrorsModelProviderP1 { get; }

        IInterfaceDualRxPort2AlarmsModelProvider InterfaceDualRxPort2AlarmsModelProvider { get; }

        IInterfaceErrorsModelProvider InterfaceErrorsModelProviderP2 { get; }
    }
}
