/*
 * Factory for the condensed presenters in the Lop zoom-in box. It has one method each for alarms,
 * errors, Tcm alarms and Tcm errors, and each takes the matching Lop view interface and returns a
 * concrete presenter type.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        LopAlarmsCondensedPresenter CreateStsLoAlarmsCondensedPresenter(ILopAlarmsView view);

        LopErrorsCondensedPresenter CreateStsLoErrorsCondensedPresenter(ILopErrorsView view);

        LopTcmAlarmsCondensedPresenter CreateStsLoTcmAlarmsCondensedPresenter(ILopTcmAlarmsView view);

        LopTcmErrorsCondensedPresenter CreateStsLoTcmErrorsCondensedPresenter(ILopTcmErrorsView view);
    }
}
