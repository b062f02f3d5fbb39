/*
 * Exposes the view items a single-receiver BERT results report fills in: a pass/fail verdict,
 * pattern loss and total bit error alarms, labels for pattern loss seconds and for bit error
 * seconds, count and rate, and a bit error alarm list.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IBertResultsReportView: IApplicationViewContent
    {
        IAlarmViewItem BertPassFailVerdict { get; }

        /// <summary>
        /// Can only be Loss or No Traffic
        /// </summary>
        IAlarmErrorAppendageViewItem PatternLoss { get; }

        ITextViewItem PatternLossSecondsLabel { get; }

        ITextViewItem BitErrorSecondsLabel { get; }

        ITextViewItem BitErrorCountLabel { get; }

        ITextViewItem BitErrorRateLabel { get; }

        /// <summary>
        /// Total
        /// </summary>
        IAlarmErrorAppendageViewItem BitError { get; }

        IAlarmListViewViewItem BertBitError { get; }

        /// <summary>
        /// Unlike the other members, this flag can be written as well as read.
        /// </summary>
        bool IsRxLive { get; set; }
    }
}
