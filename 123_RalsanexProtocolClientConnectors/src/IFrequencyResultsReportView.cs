/*
 * Declares the report view for the received frequency and its offsets. The frequency is shown
 * through text items, while the current, maximum negative and maximum positive offsets use alarm
 * items, each value paired with its own label.
 */
using ApplicationTypes = Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	/// <summary>
	/// Presents the received frequency and its offset results.
	/// </summary>
    public interface IFrequencyResultsReportView : ApplicationTypes.IApplicationViewContent
    {
        #region Properties

        //Received Frequency
        ApplicationTypes.ITextViewItem RxFreqValue { get; }
        ApplicationTypes.ITextViewItem RxFreqLabel { get; }

        //Offsets
        ApplicationTypes.IAlarmViewItem OffsetValue { get; }
        /// <summary>
        /// The offset labels are alarm items rather than text items, so a label can carry the same
        /// alarm presentation as its value.
        /// </summary>
        ApplicationTypes.IAlarmViewItem OffsetLabel { get; }
        ApplicationTypes.IAlarmViewItem MaxNegOffsetValue { get; }
        ApplicationTypes.IAlarmViewItem MaxNegOffsetLabel { get; }
        ApplicationTypes.IAlarmViewItem MaxPosOffsetValue { get; }
        ApplicationTypes.IAlarmViewItem MaxPosOffsetLabel { get; }

        #endregion
    }
}
