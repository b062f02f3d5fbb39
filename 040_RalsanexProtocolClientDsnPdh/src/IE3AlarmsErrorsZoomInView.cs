/*
 * Zoom-in view contract that combines IAlarmErrorView behaviour with access to the nested E3
 * alarms-errors view.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IE3AlarmsErrorsView E3AlarmsErrorsView
        {
            get;
        }
    }
}
