/*
 * Typed factory for detailed presenters; each method takes a view and a model provider of the same
 * kind, alarms with alarms and errors with errors, as the condensed factory does.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceAlarmsErrorsDetailedPresenterFactory : ITypedFactory
    {
        InterfaceAlarmsDetailedPresenter CreateInterfaceAlarmsDetailedAppControlPresenter(IInterfaceAlarmsView view, IInterfaceAlarmsModelProvider modelProvider);
        InterfaceErrorsDetailedPresenter CreateInterfaceErrorsDetailedAppControlPresenter(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider);
    }
}
