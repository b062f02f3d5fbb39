/*
 * Hands out the capability catalog through the typed resource handling of the ClientResources
 * base. AcquireCapabilityCatalog obtains it and ReleaseCapabilityCatalog gives it back, both
 * addressed by the ICapabilityCatalog type.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class ApplicationCoreShellSupportProviderResources : ClientResources, IApplicationCoreShellSupportProviderResourcesCtrl
    {
        /// <returns>Capability catalog interface</returns>
        public ICapabilityCatalog AcquireCapabilityCatalog()
        {
            return AcquireResource<ICapabilityCatalog>();
        }

        public void ReleaseCapabilityCatalog()
        {
            ReleaseResource<ICapabilityCatalog>();
        }

    }
}
