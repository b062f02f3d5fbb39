/*
 * Declares a typed factory for the combined DS3 and DS1 pattern alarm and error presenters, with
 * one method for each sub-view that the matching view exposes.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDs3Ds1PatternAlarmErrorPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// Only the interface presenter receives a model provider; the DS3, DS1 and pattern
        /// presenters are built from their views alone.
        /// </summary>
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter( IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider );
        DS3AlarmsErrorsDetailedPresenter CreateDs3AlarmsErrorsAppControlPresenter( IDS3AlarmsErrorsView view );
        DS1AlarmsErrorsPresenter CreateDs1AlarmsErrorsAppControlPresenter( IDS1AlarmsErrorsView view );
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter( IPatternSinglePortAlarmsErrorsView view );

    }
}
