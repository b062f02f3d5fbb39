/*
 * Factory for the condensed presenters in the Hop zoom-in box. It has one method for each child
 * view (alarms, errors, Tcm alarms and Tcm errors), and each takes the matching view interface and
 * returns a concrete presenter type.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        HopAlarmsCondensedPresenter CreateStsHoAlarmsCondensedPresenter(IHopAlarmsView view);

        HopErrorsCondensedPresenter CreateStsHoErrorsCondensedPresenter(IHopErrorsView view);

        HopTcmAlarmsCondensedPresenter CreateStsHoTcmAlarmsCondensedPresenter(IHopTcmAlarmsView view);

        HopTcmErrorsCondensedPresenter CreateStsHoTcmErrorsCondensedPresenter(IHopTcmErrorsView view);
    }
}
