/*
 * Detailed counterpart of IHopAlarmsErrorsZoomInBoxPresenterFactory: the same four Hop view
 * interfaces map to detailed presenter types instead of condensed ones, one creation method each.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        HopAlarmsDetailedPresenter CreateStsHoAlarmsDetailedPresenter(IHopAlarmsView view);

        HopErrorsDetailedPresenter CreateStsHoErrorsDetailedPresenter(IHopErrorsView view);

        HopTcmAlarmsDetailedPresenter CreateStsHoTcmAlarmsDetailedPresenter(IHopTcmAlarmsView view);

        HopTcmErrorsDetailedPresenter CreateStsHoTcmErrorsDetailedPresenter(IHopTcmErrorsView view);
    }
}
