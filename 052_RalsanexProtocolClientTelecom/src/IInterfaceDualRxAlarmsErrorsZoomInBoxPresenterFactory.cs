/*
 * Factory for the condensed presenters of the interface dual-receive zoom-in box, with one method
 * for each sub-view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceDualRxAlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        InterfaceAlarmsCondensedPresenter CreateInterfaceAlarmsCondensedPresenterP1(IInterfaceAlarmsView view, IInterfaceAlarmsModelProvider modelProvider);

        InterfaceErrorsCondensedPresenter CreateInterfaceErrorsCondensedPresenterP1(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider);

        /// <summary>
        /// Port 2 alarms have their own presenter, view and provider types. Port 2 errors reuse the
        /// port 1 error types through a separate P2 method.
        /// </summary>
        InterfaceDualRxPort2AlarmsCondensedPresenter CreateInterfaceDualRxPort2AlarmsCondensedPresenter(IInterfaceDualRxPort2AlarmsView view, IInterfaceDualRxPort2AlarmsModelProvider modelProvider);

        InterfaceErrorsCondensedPresenter CreateInterfaceErrorsCondensedPresenterP2(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider);
    }
}
