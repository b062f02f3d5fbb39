/*
 * View items for a dual-receiver service disruption report. Each port has its own pass/fail
 * verdict, label and value pairs for the longest, shortest, last, average and total disruption
 * time, and a disruption count with its label. The P1 and P2 members mirror each other one for
 * one, so a change to one port's set usually needs the same change to the other. A single
 * monitoring flag covers the whole view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDualRxSDTResultsReportView : IApplicationViewContent
    {
        IAlarmViewItem P1SDTPassFailVerdict { get; }

        ITextViewItem P1DisruptionTimeLongestLabel { get; }

        ITextViewItem P1DisruptionTimeLongestValue { get; }

        ITextViewItem P1DisruptionTimeShortestLabel { get; }

        ITextViewItem P1DisruptionTimeShortestValue { get; }

        ITextViewItem P1DisruptionTimeLastLabel { get; }

        ITextViewItem P1DisruptionTimeLastValue { get; }

        ITextViewItem P1DisruptionTimeAverageLabel { get; }

        ITextViewItem P1DisruptionTimeAverageValue { get; }

        ITextViewItem P1DisruptionTimeTotalLabel { get; }

        ITextViewItem P1DisruptionTimeTotalValue { get; }

        ITextViewItem P1DisruptionCountLabel { get; }

        ITextViewItem P1DisruptionCount { get; }

        /// <summary>
        /// Port 2 items start here, in the same order as port 1.
        /// </summary>
        IAlarmViewItem P2SDTPassFailVerdict { get; }

        ITextViewItem P2DisruptionTimeLongestLabel { get; }

        ITextViewItem P2DisruptionTimeLongestValue { get; }

        ITextViewItem P2DisruptionTimeShortestLabel { get; }

        ITextViewItem P2DisruptionTimeShortestValue { get; }

        ITextViewItem P2DisruptionTimeLastLabel { get; }

        ITextViewItem P2DisruptionTimeLastValue { get; }

        ITextViewItem P2DisruptionTimeAverageLabel { get; }

        ITextViewItem P2DisruptionTimeAverageValue { get; }

        ITextViewItem P2DisruptionTimeTotalLabel { get; }

        ITextViewItem P2DisruptionTimeTotalValue { get; }

        ITextViewItem P2DisruptionCountLabel { get; }

        ITextViewItem P2DisruptionCount { get; }

        /// <summary>
        /// One flag for both ports, not one per port; it can be written as well as read.
        /// </summary>
        bool IsSDTMonitored { get; set; }
    }
}
