using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from CoupledFreqAppControl and CoupleFreqAppControlPresenter. The coupled control is the
    // receive and transmit views in one: NICSUEmulationScenarioParameterSettingsPage (052) hands it out as IRxFrequencyView.
    public interface ICoupledFrequencyView : IRxFrequencyView, ITxFrequencyView, IApplicationViewContent
    {
        ITextViewItem FrequencyRx { get; }
        ITextViewItem FrequencyTx { get; }
        ITextViewItem FrequencyOffsetRx { get; }
        IIncrementalTextViewItem FrequencyOffsetTx { get; }
        IBooleanViewItem FreqOffsetStatus { get; }
    }
}
