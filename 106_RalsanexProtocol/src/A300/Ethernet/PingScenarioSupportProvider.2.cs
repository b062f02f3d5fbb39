/*
 * Decides whether the Ping scenario is offered: the capability catalog must hold ping
 * capabilities, and those capabilities must report ping as enabled.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class PingScenarioSupportProvider : ApplicationScenarioSupportProvider
	{
		public PingScenarioSupportProvider(IPingScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
			: base(descriptor, unitPresentationSupportProviderFactory) { }

		protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
		{
			var capabilities = capabilityCatalog.GetCapabilities<IPingCapabilities>();

			// A catalog with no ping capabilities yields false rather than throwing.
			return capabilities != null && capabilities.PingEnabled;
		}
	}
}
