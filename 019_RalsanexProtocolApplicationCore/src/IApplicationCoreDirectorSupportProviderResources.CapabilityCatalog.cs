/*
 * One part of a partial interface, adding an Acquire/Release pair for the capability catalog to
 * the director support provider resources.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core{
   public partial interface IApplicationCoreDirectorSupportProviderResources : IClientResources {

      #region ICapabilityCatalogue Members

      ICapabilityCatalog AcquireCapabilityCatalog();
      void ReleaseCapabilityCatalog();
      #endregion

   }

}
