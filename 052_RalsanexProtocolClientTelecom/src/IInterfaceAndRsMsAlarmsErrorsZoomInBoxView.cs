/*
 * View contract for the interface and RsMs zoom-in box. It exposes the interface and RsMs
 * alarm/error sub-views and the zoom box control.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceAndRsMsAlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }

        IRsMsAlarmsErrorsView RsMsAlarmsErrorsView { get; }

        IZoomInBox InterfaceAndRsMsZoomBox { get; }

        /// <summary>
        /// Despite its Set prefix this is a set-only property, so the title is assigned rather than
        /// passed to a method call.
        /// </summary>
        string SetInterfaceAndRsMsZoomBoxTitle { set; }
    }
}
