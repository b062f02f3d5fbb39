/*
 * View contract for frequency zoom-in: a Tx frequency text, an incremental offset with its boolean
 * status, the IncDec text, and two per-lane lists of Rx frequency and Rx offset texts.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IFrequencyZoomInView : IApplicationViewContent
    {
        ITextViewItem TxFrequency { get; }
        IIncrementalTextViewItem Offset { get; }
        IBooleanViewItem FrequencyOffsetStatusViewItem { get; }
        ITextViewItem IncDec { get; }
        IList<ITextViewItem> RxFrequencyCauiMultiLane { get; }
        IList<ITextViewItem> RxOffsetCauiMultiLane { get; }

        void DisplayAppropriateLanesToScreen(int i);
    }
}
