/*
 * Describes the dual-receiver E1 alarms report view as two parallel sets of get-only items,
 * prefixed P1 and P2. Each set has six appendage items (LOF, AIS, RAI, LOMF, TS16 AIS and RAI MF)
 * and one E1 alarm list. The single-receiver E1 alarms view declares the same seven members
 * without a prefix.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxE1AlarmsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1LofAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1RaiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1LomfAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1Ts16AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1RaiMfAlarm
        {
            get;
        }

        /// <summary>
        /// List item for this set's E1 alarms, separate from the six single-alarm items above.
        /// </summary>
        Application.FrameworkTypes.IAlarmListViewViewItem           P1E1Alarms
        {
            get;
        }


        /// <summary>
        /// Second set, identical in shape to the first. Keep both sets and the unprefixed
        /// single-receiver view in step.
        /// </summary>
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2LofAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2RaiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2LomfAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2Ts16AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2RaiMfAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P2E1Alarms
        {
            get;
        }
    }
}
