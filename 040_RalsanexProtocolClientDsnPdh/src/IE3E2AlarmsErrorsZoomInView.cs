/*
 * Zoom-in view for E3 and E2 together. It combines IAlarmErrorView behaviour with the two nested
 * alarms-errors views, E3 first and E2 second.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3E2AlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IE3AlarmsErrorsView E3AlarmsErrorsView
        {
            get;
        }

        IE2AlarmsErrorsView E2AlarmsErrorsView
        {
            get;
        }
    }
}
