/*
 * View for the Hop zoom-in box. It exposes the four child views and the IZoomInBox, and it has
 * write-only setters for the box title and for whether the Tcm part is enabled.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IHopAlarmsView HopAlarmsView { get; }

        IHopErrorsView HopErrorsView { get; }

        IHopTcmAlarmsView HopTCMAlarmsView { get; }

        IHopTcmErrorsView HopTCMErrorsView { get; }

        IZoomInBox HoZoomBox { get; }

        string SetHoZoomBoxTitle { set; }

        bool HoTcmEnabled { set; }
    }
}
