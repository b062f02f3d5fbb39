/*
 * Describes the E2 alarms report view with get-only AIS, RAI and LOF appendage items and a
 * separate E2 alarm list. The E3 and E4 views share this shape.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE2AlarmsReportView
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

        Application.FrameworkTypes.IAlarmListViewViewItem           E2Alarms
        {
            get;
        }
    }
}
