/*
 * Defines a report view's SDT result items: an alarm item for the pass/fail verdict, plus label
 * and value text items for the longest, shortest, last, average and total disruption time and for
 * the disruption count.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface ISDTResultsReportView : IApplicationViewContent
    {
        IAlarmViewItem SDTPassFailVerdict { get; }
        ITextViewItem DisruptionTimeLongestLabel { get; }
        ITextViewItem DisruptionTimeLongestValue { get; }
        ITextViewItem DisruptionTimeShortestLabel { get; }
        ITextViewItem DisruptionTimeShortestValue { get; }
        ITextViewItem DisruptionTimeLastLabel { get; }
        ITextViewItem DisruptionTimeLastValue { get; }
        ITextViewItem DisruptionTimeAverageLabel { get; }
        ITextViewItem DisruptionTimeAverageValue { get; }
        ITextViewItem DisruptionTimeTotalLabel { get; }
        ITextViewItem DisruptionTimeTotalValue { get; }
        ITextViewItem DisruptionCountLabel { get; }
        ITextViewItem DisruptionCount { get; }
        /// <summary>
        /// The one settable member; every view item above is get-only.
        /// </summary>
        Boolean IsSDTMonitored { get; set; }
    }

}
