/*
 * Unit presentation support provider that passes its descriptor to the base class and reports
 * support as true for any client resources, without inspecting them.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    internal class CompatibilityAppUIUnitPresentationSupportProvider : UnitPresentationSupportProvider, IFtb1UIUnitPresentationSupportProvider
    {
        public CompatibilityAppUIUnitPresentationSupportProvider(IUnitPresentationSupportProviderDescriptor descriptor)
            : base(descriptor)
        {
        }

        public override bool DetermineIfSupported(IClientResources resources)
        {
            // Normally should be always supported.
            return true;
        }
    }
}
