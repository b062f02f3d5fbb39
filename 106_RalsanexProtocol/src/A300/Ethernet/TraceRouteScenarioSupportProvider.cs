/*
 * Decides whether the trace route scenario is offered: it is supported only when the capability
 * catalog returns trace route capabilities with TraceRouteEnabled set.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Product86x.Instrument.ProductManager;


namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class TraceRouteScenarioSupportProvider : ApplicationScenarioSupportProvider
	{
		public TraceRouteScenarioSupportProvider(ITraceRouteScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
			: base(descriptor, unitPresentationSupportProviderFactory)
		{
		}

		protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
		{
			ITraceRouteCapabilities capability = capabilityCatalog.GetCapabilities<ITraceRouteCapabilities>();

			// A catalog with no trace route capabilities yields null, which counts as unsupported
			// instead of throwing.
			return capability != null && capability.TraceRouteEnabled;
		}
	}
}
