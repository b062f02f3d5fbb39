/*
 * View items for a dual-receiver BERT results report: one shared verdict, plus pattern loss and
 * bit error alarms for port 1 and for port 2.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDualRxBertResultsReportView : IApplicationViewContent
    {
        IAlarmViewItem BertPassFailVerdict { get; }

        IAlarmErrorAppendageViewItem P1PatternLoss { get; }

        IAlarmErrorAppendageViewItem P1BitError { get; }

        /// <summary>
        /// Port 2 Pattern Loss Seconds 
        /// </summary>
        IAlarmErrorAppendageViewItem P2PatternLoss { get; }

        /// <summary>
        /// Only port 2 has a pattern loss alarm list in this view.
        /// </summary>
        IAlarmListViewViewItem P2BertPatternLoss { get; }

        IAlarmErrorAppendageViewItem P2BitError { get; }

        bool IsRxLive { get; set; }
    }
}
