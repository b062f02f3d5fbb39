/*
 * Typed factory that builds one presenter for each sub-view of the SONET/SDH alarm and error page.
 * Each creator pairs a view from ISonetSdhAlarmErrorView with a model provider or a layout
 * parameter from ISonetSdhAlarmErrorPageLayoutParam where one is needed.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhAlarmErrorPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// The return type is written with its Connectors namespace prefix, and this is the only
        /// creator here that also takes a model provider.
        /// </summary>
        Connectors.InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter(IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider);

        RsMsAlarmsErrorsDetailedPresenter CreateRsMsAlarmsErrorsDetailedDisplay2Presenter(IRsMsAlarmsErrorsView view);
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter(IPatternSinglePortAlarmsErrorsView view);
        HopAlarmsErrorsZoomInBoxPresenter CreateStsHoAlarmsErrorsZoomInBoxPresenter(IHopAlarmsErrorsZoomInBoxView view, IHopAlarmsErrorsZoomInBoxLayoutParam hopAlarmsErrorsZoomInBoxLayoutParam);
        LopAlarmsErrorsZoomInBoxPresenter CreateStsLoAlarmsErrorsZoomInBoxPresenter(ILopAlarmsErrorsZoomInBoxView view, ILopAlarmsErrorsZoomInBoxLayoutParam stsLolarmsErrorsZoomInBoxLayoutParam);
    }
}
