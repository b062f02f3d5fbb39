using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from CoupledFreqAppControl and CoupleFreqAppControlPresenter.
    public interface ICoupledFrequencyView : IApplicationViewContent
    {
        ITextViewItem FrequencyRx { get; }
        ITextViewItem FrequencyTx { get; }
        ITextViewItem FrequencyOffsetRx { get; }
        IIncrementalTextViewItem FrequencyOffsetTx { get; }
        IBooleanViewItem FreqOffsetStatus { get; }
    }
}
