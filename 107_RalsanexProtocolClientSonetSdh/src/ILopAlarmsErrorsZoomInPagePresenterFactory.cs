/*
 * Typed factory that builds one detailed presenter per Lop panel, each bound to the view passed
 * in. The four parameter types match the four child views that both zoom-in view contracts expose.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        LopAlarmsDetailedPresenter CreateStsLoAlarmsDetailedPresenter(ILopAlarmsView view);
        LopErrorsDetailedPresenter CreateStsLoErrorsDetailedPresenter(ILopErrorsView view);
        LopTcmAlarmsDetailedPresenter CreateStsLoTcmAlarmsDetailedPresenter(ILopTcmAlarmsView view);
        LopTcmErrorsDetailedPresenter CreateStsLoTcmErrorsDetailedPresenter(ILopTcmErrorsView view);
    }
}
