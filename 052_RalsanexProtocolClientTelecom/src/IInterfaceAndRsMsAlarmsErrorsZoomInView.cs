/*
 * View contract for the interface and RsMs zoom-in page, combining the general alarm/error view
 * with the interface and RsMs sub-views. Unlike the box view, it declares no zoom box or title.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceAndRsMsAlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }

        IRsMsAlarmsErrorsView RsMsAlarmsErrorsView { get; }
    }
}
