/*
 * Declares a typed factory for DS1 alarm and error presenters. The interface presenter takes a
 * view and a model provider, while the DS1 presenter is built from its view alone.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDs1AlarmErrorPresenterFactory : ITypedFactory
    {
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter( IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider );
        DS1AlarmsErrorsPresenter CreateDs1AlarmsErrorsAppControlPresenter( IDS1AlarmsErrorsView view );
    }

}
