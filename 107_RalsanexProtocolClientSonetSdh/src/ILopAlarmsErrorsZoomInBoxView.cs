/*
 * Contract for the Lop alarms and errors zoom-in box. It exposes four child panel views, the
 * IZoomInBox itself, and two write-only settings.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        ILopAlarmsView LopAlarmsView { get; }
        ILopErrorsView LopErrorsView { get; }

        ILopTcmAlarmsView LopTCMAlarmsView { get; }
        ILopTcmErrorsView LopTCMErrorsView { get; }

        IZoomInBox LoZoomBox { get; }

        /// <summary>
        /// Both this and LoTcmEnabled have setters only, so callers can push values in but cannot
        /// read them back.
        /// </summary>
        string SetLoZoomBoxTitle { set; }
        bool LoTcmEnabled { set;  }
    }
}
