/*
 * Declares a typed factory for the combined DS3 and E1 pattern alarm and error presenters, with
 * one method for each sub-view that the matching view exposes.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDs3E1PatternAlarmErrorPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// Only this method takes a model provider; the DS3, E1 and pattern presenters are created
        /// from their views alone.
        /// </summary>
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter( IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider );
        DS3AlarmsErrorsDetailedPresenter CreateDs3AlarmsErrorsAppControlPresenter( IDS3AlarmsErrorsView view );
        E1AlarmsErrorsPresenter CreateE1AlarmsErrorsAppControlPresenter( IE1AlarmsErrorsView view );
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter( IPatternSinglePortAlarmsErrorsView view );
    }
}
