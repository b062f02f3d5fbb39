/*
 * View contract for the Fdl performance message event count page. It repeats the five link
 * activity appendage items of the bit-oriented Rx view. It then adds event count and circuit text
 * items with labels, followed by eleven value text items, each with a label item of the same
 * prefix.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlPerformanceMessageEventCountView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem IdleLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem PriorityLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem CRLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem UnassignedLinkActivityViewItem { get; }

        IAlarmErrorAppendageViewItem PrmLinkActivityViewItem { get; }

        ITextViewItem ViewEventCountViewItem{get;}

        ITextViewItem ViewnEventCountLabelViewItem{get;}

        ITextViewItem CircuitViewItem{get;}

        ITextViewItem CircuitLabelViewItem{get;}

        ITextViewItem G1ViewItem{get;}
        ITextViewItem G2ViewItem{get;}
        ITextViewItem G3ViewItem{get;}
        ITextViewItem G4ViewItem{get;}
        ITextViewItem G5ViewItem{get;}
        ITextViewItem G6ViewItem{get;}
        ITextViewItem SEViewItem{get;}
        ITextViewItem FEViewItem{get;}
        ITextViewItem LVViewItem{get;}
        ITextViewItem LBViewItem{get;}
        ITextViewItem SLViewItem{get;}

        /// <summary>
        /// Label items follow the same order as the value items above, from G1 through SL, so the
        /// nth value pairs with the nth label.
        /// </summary>
        ITextViewItem G1LabelViewItem{get;}
        ITextViewItem G2LabelViewItem{get;}
        ITextViewItem G3LabelViewItem{get;}
        ITextViewItem G4LabelViewItem{get;}
        ITextViewItem G5LabelViewItem{get;}
        ITextViewItem G6LabelViewItem{get;}
        ITextViewItem SELabelViewItem{get;}
        ITextViewItem FELabelViewItem{get;}
        ITextViewItem LVLabelViewItem{get;}
        ITextViewItem LBLabelViewItem{get;}
        ITextViewItem SLLabelViewItem{get;}

        /// <summary>
        /// Write-only flag with no getter, so the presenter can set it but cannot read the current
        /// value back from the view.
        /// </summary>
        bool IsThroughMode { set; }
    }
}
