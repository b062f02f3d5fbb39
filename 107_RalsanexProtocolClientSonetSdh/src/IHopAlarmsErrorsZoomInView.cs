/*
 * View for the Hop zoom-in page. On top of IAlarmErrorView it offers the four child views, plus
 * HoTcmGroup as an IViewItem for the Tcm group.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IHopAlarmsView HopAlarmsView { get; }

        IHopErrorsView HopErrorsView { get; }

        IHopTcmAlarmsView HopTCMAlarmsView { get; }

        IHopTcmErrorsView HopTCMErrorsView { get; }

        IViewItem HoTcmGroup { get; }
    }
}
