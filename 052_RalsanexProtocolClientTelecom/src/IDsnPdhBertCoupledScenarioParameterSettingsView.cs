/*
 * Declares the coupled BERT settings view, with a frequency control view and a muxed configuration
 * view whose status can only be set.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertCoupledScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView, IApplicationViewContent
    {
        ICoupledFrequencyView FrequencyControlView { get; }
        ICoupledDSnPDHMuxedAppControlView CoupledDsnPdhMuxedConfView { get; }

        bool CoupledDsnPdhMuxedAppControlStatus { set; }
    }
}
