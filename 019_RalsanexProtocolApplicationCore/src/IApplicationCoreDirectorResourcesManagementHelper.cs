/*
 * Lifecycle helper that keeps starting resources separate from waiting until they are started,
 * adds stopping, and includes initialization and activation.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core {

   public interface IApplicationCoreDirectorResourcesManagementHelper : IInitializable, IActivable {
      void AsyncStartResources();
      void WaitForResourcesStarted();
      void StopResources();
   }
   
}
