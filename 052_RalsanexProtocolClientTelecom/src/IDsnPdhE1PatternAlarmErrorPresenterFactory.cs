/*
 * Declares a typed factory for E1 pattern alarm and error presenters. The interface presenter
 * takes a view and a model provider, while the E1 and single-port pattern presenters take only
 * their views.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhE1PatternAlarmErrorPresenterFactory : ITypedFactory
    {
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter( IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider );
        E1AlarmsErrorsPresenter CreateE1AlarmsErrorsAppControlPresenter( IE1AlarmsErrorsView view );
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter( IPatternSinglePortAlarmsErrorsView view );
    }
}
