/*
 * Reports the frame analyzer scenario as supported only when the capability catalog returns frame
 * analyzer capabilities with traffic generation enabled. The descriptor and factory go straight to
 * the base class.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Product86x.Instrument.ProductManager;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class FrameAnalyzerScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        public FrameAnalyzerScenarioSupportProvider(IFrameAnalyzerScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            IFrameAnalyzerCapabilities frameAnalyzerCapabilities = capabilityCatalog.GetCapabilities<IFrameAnalyzerCapabilities>();
            // The null test comes first, so a catalog without these capabilities yields false
            // instead of throwing.
            return (frameAnalyzerCapabilities != null && frameAnalyzerCapabilities.TrafficGenEnabled);
        }
    }
}
