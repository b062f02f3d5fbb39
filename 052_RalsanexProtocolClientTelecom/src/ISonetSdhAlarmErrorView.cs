/*
 * View contract for the SONET/SDH alarm and error page, exposing five sub-views, each matching one
 * creator in ISonetSdhAlarmErrorPresenterFactory.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhAlarmErrorView : IAlarmErrorView
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }
        IRsMsAlarmsErrorsView RsMsAlarmsErrorsView { get; }
        IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; }
        IHopAlarmsErrorsZoomInBoxView HopAlarmsErrorsZoomInBoxView { get; }
        ILopAlarmsErrorsZoomInBoxView LopAlarmsErrorsZoomInBoxView { get; }
        /// <summary>
        /// This is the only settable member, so the LO state can change after the page is built
        /// while the sub-views stay fixed.
        /// </summary>
        bool LoEnabled { get; set; }
    }
}
