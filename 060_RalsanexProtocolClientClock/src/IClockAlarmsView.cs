/*
 * Exposes one alarm-error appendage item and two text labels, for alarms and seconds, that make up
 * the clock alarms view content.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockAlarmsView: IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem ClockLOCAlm { get; }
        ITextViewItem ClockAlarmsLbl { get; }
        ITextViewItem ClockSecondsLbl { get; }
    }
}
