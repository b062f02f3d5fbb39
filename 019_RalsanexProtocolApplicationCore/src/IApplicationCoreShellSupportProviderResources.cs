/*
 * Shell support resources with a single Acquire/Release pair for the capability catalog, the same
 * pair the director support provider resources declare.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core{
   public interface IApplicationCoreShellSupportProviderResources : IClientResources {

      #region ICapabilityCatalogue Members
      ICapabilityCatalog AcquireCapabilityCatalog();
      void ReleaseCapabilityCatalog();
      #endregion

   }

}
