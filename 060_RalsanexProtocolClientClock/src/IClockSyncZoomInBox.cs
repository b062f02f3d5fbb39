/*
 * Zoom-in box control with two alarm list items, one for clock sync status and one for alarms.
 * SetClockStatus takes both text and state, while SetClockAlarmStatus takes only a state.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncZoomInBox: IZoomInBoxControl
    {
        IAlarmListViewViewItem ClockSyncStatusViewItem { get; }
        IAlarmListViewViewItem AlarmViewItem { get; }
        void SetClockStatus(string text, AlarmState state);
        void SetClockAlarmStatus(AlarmState state);
    }
}
