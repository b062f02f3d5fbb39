/*
 * Model provider for the RFC2544 scenario: its UI elements provider plus threshold injection
 * models for back-to-back and throughput, matching the two rate unit selections that provider
 * exposes.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRfc2544ScenarioModelProvider : IModelProvider
    {
        IRFC2544ScenarioUIElementsProvider ScenarioUIElementsProvider { get; }
        IRFC2544BackToBackTestThresholdInjection RFC2544BackToBackTestThresholdInjectionModel { get; }
        IRFC2544ThroughputTestThresholdInjection RFC2544ThroughputTestThresholdInjectionModel { get; }
    }
}
