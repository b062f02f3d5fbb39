/*
 * Declares a typed factory for E3/E2/E1 pattern alarm and error presenters, covering the
 * interface, E1, E3/E2 zoom-in box and single-port pattern presenters.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhE3E2E1PatternAlarmErrorPresenterFactory : ITypedFactory
    {
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter(IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider);
        E1AlarmsErrorsPresenter CreateE1AlarmsErrorsAppControlPresenter(IE1AlarmsErrorsView view);
        /// <summary>
        /// Unlike the other zoom-in factory methods, this one takes a view and a layout parameter
        /// but no model provider.
        /// </summary>
        E3E2AlarmsErrorsZoomInBoxPresenter CreateE3E2AlarmsErrorsAppControlPresenter(IE3E2AlarmsErrorsZoomInBoxView view, IE3E2AlarmsErrorsZoomInBoxLayoutParam e3E2AlarmsErrorsZoomInBoxLayoutParam);
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter(IPatternSinglePortAlarmsErrorsView view);
    }
}
