/*
 * Rx view contract for Fdl bit-oriented messages. Five appendage items cover Idle, Priority, CR,
 * Unassigned and Prm link activity. Four text items hold the current and previous priority and
 * command/response values, and each has its own label text item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlBitOrientedMessagesRxView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem IdleLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem PriorityLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem CRLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem UnassignedLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem PrmLinkActivityViewItem { get; }

        ITextViewItem CurrentPriorityViewItem { get; }

        ITextViewItem PreviousPriorityViewItem { get; }

        ITextViewItem CurrentCommandResponseViewItem { get; }

        ITextViewItem PreviousCommandResponseViewItem { get; }

        /// <summary>
        /// Label items are kept apart from value items, so labels can be set without touching the
        /// values. The five link activity items above also appear at the top of
        /// IFdlPerformanceMessageEventCountView.
        /// </summary>
        ITextViewItem CurrentPriorityLabelViewItem { get; }

        ITextViewItem PreviousPriorityLabelViewItem { get; }

        ITextViewItem CurrentCommandResponseLabelViewItem { get; }

        ITextViewItem PreviousCommandResponseLabelViewItem { get; }
    }
}
