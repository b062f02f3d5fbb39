/*
 * View contract for E4 alarms, with one appendage view item each for the Lof, Ais and Rai alarms,
 * the same shape as the E3 alarms view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem LofAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem AisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; }
    }
}
