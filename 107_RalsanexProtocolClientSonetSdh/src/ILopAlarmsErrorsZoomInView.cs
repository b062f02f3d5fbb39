/*
 * Zoom-in page view contract that is also an IAlarmErrorView. It has the same four child panels as
 * the box view, but exposes LoTcmGroup as a view item instead of a write-only flag.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        ILopAlarmsView LopAlarmsView { get; }
        ILopErrorsView LopErrorsView { get; }

        ILopTcmAlarmsView LopTCMAlarmsView { get; }
        ILopTcmErrorsView LopTCMErrorsView { get; }

        IViewItem LoTcmGroup { get; }
    }
}
