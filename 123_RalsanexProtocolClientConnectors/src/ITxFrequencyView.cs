/*
 * Tx frequency view: a frequency text, a boolean offset status, and an incremental offset item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ITxFrequencyView : IApplicationViewContent
    {
        ITextViewItem FrequencyTx { get; }
        IBooleanViewItem FreqOffsetStatus { get; }
        IIncrementalTextViewItem FrequencyOffsetTx { get; }
    }
}
