using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; written from its implementer (CompatibilityAppDirectorResources) and the director publishers
    // that take it, as 019's IApplicationCoreDirectorResourcesCtrl.
    public interface ICompatibilityAppDirectorResourcesCtrl : ICompatibilityAppDirectorResources, IBaseApplicationCoreDirectorResourcesCtrl
    {
    }
}
