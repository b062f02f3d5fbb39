/*
 * Declares the through-mode BERT settings view: a single muxed configuration view whose status can
 * only be set.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertThroughScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView, IApplicationViewContent
    {
        IThroughDSnPDHMuxedAppControlView ThroughDsnPdhMuxedConfigView { get; }

        bool ThroughDsnPdhMuxedAppControlStatus { set; }
    }
}
