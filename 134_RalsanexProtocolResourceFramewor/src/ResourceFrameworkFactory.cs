/*
 * Creates a portal whose tree context is already set up; that context must exist before any rule
 * is added.
 */
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    public class ResourceFrameworkFactory
    {
        public IConfigurableResourcePortal CreatePortal()
        {
            ResourcePortal portal = new ResourcePortal();
            portal.Initialize();
            return portal;
        }
    }
}
