/*
 * Describes the E3 alarms report view with get-only AIS, RAI and LOF appendage items and a
 * separate E3 alarm list, the same shape as the E2 and E4 views.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE3AlarmsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     RaiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     LofAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           E3Alarms
        {
            get;
        }
    }
}
