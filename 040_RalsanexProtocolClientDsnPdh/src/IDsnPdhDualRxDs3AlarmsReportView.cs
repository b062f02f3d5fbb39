/*
 * Describes the dual-receiver DS3 alarms report view as two parallel sets of get-only items,
 * prefixed P1 and P2. Each set has AIS, RDI, idle and OOF appendage items and a DS3 alarm list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxDs3AlarmsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1RdiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1IdleAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1OofAlarm
        {
            get;
        }

        /// <summary>
        /// List item for this set's DS3 alarms, separate from the four single-alarm items above.
        /// </summary>
        Application.FrameworkTypes.IAlarmListViewViewItem           P1DS3Alarms
        {
            get;
        }


        /// <summary>
        /// Mirrors the first set member for member, so both sets must change together for the view
        /// to stay symmetric.
        /// </summary>
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2RdiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2IdleAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2OofAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P2DS3Alarms
        {
            get;
        }
    }
}
