/*
 * Describes the dual-receiver DS1 alarms report view as two parallel sets of get-only items,
 * prefixed P1 and P2. Each set holds AIS, RAI and OOF appendage items and a DS1 alarm list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxDs1AlarmsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        /// <summary>
        /// The items are get-only, so callers reach the view's items but cannot replace them.
        /// </summary>
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1RaiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1OofAlarm
        {
            get;
        }

        /// <summary>
        /// List item for this set's DS1 alarms, separate from the three single-alarm items above.
        /// </summary>
        Application.FrameworkTypes.IAlarmListViewViewItem           P1DS1Alarms
        {
            get;
        }


        /// <summary>
        /// Matches the first set member for member, so a change to one set needs the same change
        /// here.
        /// </summary>
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2AisAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2RaiAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2OofAlarm
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P2DS1Alarms
        {
            get;
        }
    }
}
