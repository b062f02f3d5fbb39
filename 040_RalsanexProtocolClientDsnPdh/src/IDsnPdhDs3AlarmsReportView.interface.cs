/*
 * A Ds3 alarms report view with four alarm appendage items (Ais, Rdi, Idle, Oof) and a list view
 * item collecting Ds3 alarms.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDs3AlarmsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem AisAlarm { get; }

        IAlarmErrorAppendageViewItem RdiAlarm { get; }

        IAlarmErrorAppendageViewItem IdleAlarm { get; }

        IAlarmErrorAppendageViewItem OofAlarm { get; }

        IAlarmListViewViewItem DS3Alarms { get; }
    }
}
