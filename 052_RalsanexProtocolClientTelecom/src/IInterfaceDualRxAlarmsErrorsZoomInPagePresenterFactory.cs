/*
 * Factory for the detailed presenters of the interface dual-receive zoom-in page, matching the
 * condensed-box factory method for method.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceDualRxAlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        InterfaceAlarmsDetailedPresenter CreateInterfaceAlarmsDetailedPresenterP1(IInterfaceAlarmsView view, IInterfaceAlarmsModelProvider modelProvider);

        InterfaceErrorsDetailedPresenter CreateInterfaceErrorsDetailedPresenterP1(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider);

        /// <summary>
        /// This is the only port-specific presenter type. Port 2 errors go through
        /// CreateInterfaceErrorsDetailedPresenterP2, which returns the same presenter type as the
        /// port 1 errors method.
        /// </summary>
        InterfaceDualRxPort2AlarmsDetailedPresenter CreateInterfaceDualRxPort2AlarmsDetailedPresenter(
            IInterfaceDualRxPort2AlarmsView view, IInterfaceDualRxPort2AlarmsModelProvider modelProvider);

        InterfaceErrorsDetailedPresenter CreateInterfaceErrorsDetailedPresenterP2(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider);
    }
}
