/*
 * Typed factory for condensed presenters; each method takes a view and a model provider of the
 * same kind, alarms with alarms and errors with errors, as the detailed factory does.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceAlarmsErrorsCondensedPresenterFactory : ITypedFactory
    {
        InterfaceAlarmsCondensedPresenter CreateInterfaceAlarmsCondensedAppControlPresenter(IInterfaceAlarmsView view, IInterfaceAlarmsModelProvider modelProvider);
        InterfaceErrorsCondensedPresenter CreateInterfaceErrorsCondensedAppControlPresenter(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider);
    }
}
