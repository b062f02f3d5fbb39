/*
 * View contract for the interface dual-receive zoom-in box. It exposes the port 1 alarm and error
 * views, a port-2-specific alarms view, a port 2 errors view and the zoom box control.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceDualRxAlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IInterfaceAlarmsView InterfaceAlarmsP1View { get; }

        IInterfaceErrorsView InterfaceErrorsP1View { get; }

        IInterfaceDualRxPort2AlarmsView InterfaceDualRxPort2AlarmsView { get; }

        IInterfaceErrorsView InterfaceErrorsP2View { get; }

        IZoomInBox InterfaceDualRxZoomBox { get; }
    }
}
