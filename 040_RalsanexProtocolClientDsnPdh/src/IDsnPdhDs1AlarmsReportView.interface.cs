/*
 * A Ds1 alarms report view with three alarm appendage items (Ais, Rai, Oof) and a list view item
 * for Ds1 alarms.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDs1AlarmsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem AisAlarm { get; }

        IAlarmErrorAppendageViewItem RaiAlarm { get; }

        IAlarmErrorAppendageViewItem OofAlarm { get; }

        IAlarmListViewViewItem DS1Alarms { get; }
    }
}
