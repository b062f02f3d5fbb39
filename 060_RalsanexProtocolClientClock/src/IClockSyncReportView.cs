/*
 * Report view that shows the clock mode and the clock-in interface, termination mode, line coding
 * and framing as list items.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Client.Clock.Properties;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncReportView: IApplicationViewContent
    {
        /// <summary>
        /// Sets the mode the report shows, apart from the ClockMode list item itself.
        /// </summary>
        void SetClockMode(TestClockMode clockMode);
        IListViewItem ClockMode { get; }
        IListViewItem ClockInInterface { get; }
        IListViewItem ClockInTerminationMode { get; }
        IListViewItem ClockInLineCoding { get; }
        IListViewItem ClockInFraming { get; }
        /// <summary>
        /// Unlike IClockSyncView, status here is plain text with no AlarmState, and the report has
        /// no clock-out fields.
        /// </summary>
        void SetClockInStatus(string text);
    }
}
