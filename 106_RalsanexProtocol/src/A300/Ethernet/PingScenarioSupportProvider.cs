/*
 * Reports the ping scenario as supported whenever the capability catalog returns IP capabilities.
 * No property of those capabilities is checked. The descriptor and factory go straight to the base
 * class.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Product86x.Instrument.ProductManager;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// PingScenarioSupportProvider Class
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "DORLEREX Code")]
    internal sealed class PingScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        public PingScenarioSupportProvider(IPingScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {

        }
        #region Protected Methods

        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            var iIpCapabilities = capabilityCatalog.GetCapabilities<IIpCapabilities>();
            // Example: any non-null IIpCapabilities gives true; a catalog without them gives null
            // here, and the method returns false.
            return (iIpCapabilities != null);
        }
        #endregion
    }
}
