/*
 * Describes the E1 alarms report view with get-only appendage items for LOF, AIS, RAI, LOMF, TS16
 * AIS and RAI MF, plus an E1 alarm list that is kept apart from those single-alarm items.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE1AlarmsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     LofAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     RaiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     LomfAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     Ts16AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     RaiMfAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           E1Alarms
        {
            get;
        }
    }
}
