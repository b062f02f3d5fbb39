/*
 * View contract for the interface dual-receive zoom-in page, adding per-port alarm and error
 * sub-views to the general alarm/error view. Unlike the E1 page view, it has no port title items.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceDualRxAlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IInterfaceAlarmsView InterfaceAlarmsViewP1 { get; }

        IInterfaceErrorsView InterfaceErrorsViewP1 { get; }

        IInterfaceDualRxPort2AlarmsView InterfaceDualRxPort2AlarmsView { get; }

        IInterfaceErrorsView InterfaceErrorsViewP2 { get; }
    }
}
