/*
 * Declares the dual-receiver frequency report view as two mirrored blocks, one per port. Each
 * block pairs a value item with a label item for received frequency, offset, maximum negative
 * offset and maximum positive offset.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDualRxFrequencyResultsReportView : IApplicationViewContent
    {
        ITextViewItem P1RxFreqValue { get; }
        ITextViewItem P1RxFreqLabel { get; }
        /// <summary>
        /// Offsets and their labels are alarm view items, while the received frequency value and
        /// label are plain text items.
        /// </summary>
        IAlarmViewItem P1OffsetValue { get; }
        IAlarmViewItem P1OffsetLabel { get; }
        IAlarmViewItem P1MaxNegOffsetValue { get; }
        IAlarmViewItem P1MaxNegOffsetLabel { get; }
        IAlarmViewItem P1MaxPosOffsetValue { get; }
        IAlarmViewItem P1MaxPosOffsetLabel { get; }

        ITextViewItem P2RxFreqValue { get; }
        ITextViewItem P2RxFreqLabel { get; }
        IAlarmViewItem P2OffsetValue { get; }
        IAlarmViewItem P2OffsetLabel { get; }
        IAlarmViewItem P2MaxNegOffsetValue { get; }
        IAlarmViewItem P2MaxNegOffsetLabel { get; }
        IAlarmViewItem P2MaxPosOffsetValue { get; }
        IAlarmViewItem P2MaxPosOffsetLabel { get; }
    }
}
