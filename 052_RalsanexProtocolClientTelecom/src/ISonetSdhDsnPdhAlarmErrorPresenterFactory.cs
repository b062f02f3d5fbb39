/*
 * Typed factory for the presenters of the combined SONET/SDH and DSN/PDH alarm and error page. It
 * repeats the five creators of ISonetSdhAlarmErrorPresenterFactory and adds six zoom-in box
 * creators: one for interface and RsMs, and five for the DSN/PDH layers. Each zoom-in box creator
 * takes its view from ISonetSdhDsnPdhAlarmErrorView and the matching layout parameter from
 * ISonetSdhDsnPdhAlarmErrorPageLayoutParam, so for each layer the view, the layout parameter and
 * the presenter types line up one to one.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhDsnPdhAlarmErrorPresenterFactory : ITypedFactory
    {
        RsMsAlarmsErrorsDetailedPresenter CreateRsMsAlarmsErrorsDetailedDisplay2Presenter(IRsMsAlarmsErrorsView view);

        /// <summary>
        /// This is the only creator here that also takes a model provider, and its return type is
        /// written without the Connectors prefix used by the SONET/SDH-only factory.
        /// </summary>
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter(IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider);
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter(IPatternSinglePortAlarmsErrorsView view);
        InterfaceAndRsMsAlarmsErrorsZoomInBoxPresenter CreateInterfaceAndRsMsAlarmsErrorsZoomInBoxPresenter(IInterfaceAndRsMsAlarmsErrorsZoomInBoxView view, IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam interfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam);
        /// <summary>
        /// The creator names keep the Sts prefix, while the view and layout parameter types use Hop
        /// and Lop.
        /// </summary>
        HopAlarmsErrorsZoomInBoxPresenter CreateStsHoAlarmsErrorsZoomInBoxPresenter(IHopAlarmsErrorsZoomInBoxView view, IHopAlarmsErrorsZoomInBoxLayoutParam hopAlarmsErrorsZoomInBoxLayoutParam);
        LopAlarmsErrorsZoomInBoxPresenter CreateStsLoAlarmsErrorsZoomInBoxPresenter(ILopAlarmsErrorsZoomInBoxView view, ILopAlarmsErrorsZoomInBoxLayoutParam lopAlarmsErrorsZoomInBoxLayoutParam);
        /// <summary>
        /// The five layer creators all share one shape: a view plus its layout parameter, with no
        /// model provider.
        /// </summary>
        DS3AlarmsErrorsZoomInBoxPresenter CreateDS3AlarmsErrorsZoomInBoxPresenter(IDS3AlarmsErrorsZoomInBoxView view,
                                                                                  IDS3AlarmsErrorsZoomInBoxLayoutParam ds3AlarmsErrorsZoomInBoxLayoutParam);

        DS1AlarmsErrorsZoomInBoxPresenter CreateDS1AlarmsErrorsZoomInBoxPresenter(IDS1AlarmsErrorsZoomInBoxView view,
                                                                                  IDS1AlarmsErrorsZoomInBoxLayoutParam ds1AlarmsErrorsZoomInBoxLayoutParam);

        E1AlarmsErrorsZoomInBoxPresenter CreateE1AlarmsErrorsZoomInBoxPresenter(IE1AlarmsErrorsZoomInBoxView view,
                                                                                IE1AlarmsErrorsZoomInBoxLayoutParam e1AlarmsErrorsZoomInBoxLayoutParam);

        E3AlarmsErrorsZoomInBoxPresenter CreateE3AlarmsErrorsZoomInBoxPresenter(IE3AlarmsErrorsZoomInBoxView view,
                                                                                IE3AlarmsErrorsZoomInBoxLayoutParam e3AlarmsErrorsZoomInBoxLayoutParam);

        E4AlarmsErrorsZoomInBoxPresenter CreateE4AlarmsErrorsZoomInBoxPresenter(IE4AlarmsErrorsZoomInBoxView view,
                                                                                IE4AlarmsErrorsZoomInBoxLayoutParam e4AlarmsErrorsZoomInBoxLayoutParam);
    }
}
