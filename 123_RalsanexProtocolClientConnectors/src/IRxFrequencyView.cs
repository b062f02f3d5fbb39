/*
 * Rx frequency view with two text items: the frequency offset and the frequency.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IRxFrequencyView : IApplicationViewContent
    {
        ITextViewItem FrequencyOffsetRx { get; }
        ITextViewItem FrequencyRx { get; }
    }
}
