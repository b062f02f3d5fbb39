/*
 * Zoom-in view for E4, E3 and E2 together. It combines IAlarmErrorView behaviour with the three
 * nested alarms-errors views in the order E4, E3, E2.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4E3E2AlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IE4AlarmsErrorsView E4AlarmsErrorsView
        {
            get;
        }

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
