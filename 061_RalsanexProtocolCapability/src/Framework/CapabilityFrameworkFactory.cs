/*
 * Creates a new, empty catalog on each call and exposes the internal implementation only through
 * its configurable interface.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Capability.Framework
{
    public class CapabilityFrameworkFactory
    {
        public IConfigurableCapabilityCatalog CreateCatalog()
        {
            CapabilityCatalog catalog = new CapabilityCatalog();
            return catalog;
        }
    }
}
