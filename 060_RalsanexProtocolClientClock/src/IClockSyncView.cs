/*
 * Full clock sync view that also acts as an application view, a view item container and an event
 * source. It shows the clock mode, the clock-in settings with frequency and offset, and the
 * clock-out interface, LBO, line coding and framing.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncView: IApplicationView<IApplicationUIFactory>, IApplicationViewItemContainer<IApplicationUIFactory>, IApplicationViewContent, IApplicationViewEvents
    {
        void SetClockMode(TestClockMode clockMode);
        IListViewItem ClockMode { get; }
        IListViewItem ClockInInterface { get; }
        IListViewItem ClockInTerminationMode { get; }
        IListViewItem ClockInLineCoding { get; }
        IListViewItem ClockInFraming { get; }
        ITextViewItem ClockInFrequency { get; }
        IAlarmViewItem ClockInOffset { get; }
        /// <summary>
        /// Clock-in and clock-out status each take text together with an AlarmState, and each
        /// direction is set separately.
        /// </summary>
        void SetClockInStatus(string text, AlarmState state);

        IListViewItem ClockOutInterface { get; }
        IListViewItem ClockOutLBO { get; }
        IListViewItem ClockOutLineCoding { get; }
        IListViewItem ClockOutFraming { get; }
        void SetClockOutStatus(string text, AlarmState state);
        /// <summary>
        /// Set-only overall AlarmState for the status icon, kept separate from the per-direction
        /// status texts.
        /// </summary>
        AlarmState ClockStatusIcon { set; }
    }
}
