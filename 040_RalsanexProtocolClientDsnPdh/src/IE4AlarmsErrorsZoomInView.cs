/*
 * Zoom-in view contract that combines IAlarmErrorView behaviour with access to the nested E4
 * alarms-errors view.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IE4AlarmsErrorsView E4AlarmsErrorsView
        {
            get;
        }
    }
}
