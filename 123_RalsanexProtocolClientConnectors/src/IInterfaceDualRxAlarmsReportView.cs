/*
 * Dual-port alarms report view with P1 and P2 groups: both ports have Los and Frequency items and
 * an alarm list, but only port 1 has a Loc item, as in IInterfaceAlarmsView compared with its
 * port-2 base.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceDualRxAlarmsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem P1LosAlarm { get; }
        IAlarmErrorAppendageViewItem P1FrequencyAlarm { get; }
        IAlarmErrorAppendageViewItem P1LocAlarm { get; }
        IAlarmListViewViewItem P1InterfaceAlarms { get; }
        IAlarmErrorAppendageViewItem P2LosAlarm { get; }
        IAlarmErrorAppendageViewItem P2FrequencyAlarm { get; }
        IAlarmListViewViewItem P2InterfaceAlarms { get; }
    }
}
