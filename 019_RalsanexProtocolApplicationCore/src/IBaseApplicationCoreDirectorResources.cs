/*
 * Base director resources that add the module manifest and module capabilities as Acquire/Release
 * pairs, with events around their arrival and removal; the director resources derive from it.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core {
   public interface IBaseApplicationCoreDirectorResources : IApplicationCoreResources {

      #region IManifestPortal Members
      event EventHandler ManifestsAdded;
      event EventHandler RemovingManifests;
      IProtocolModuleManifest AcquireModuleManifest();
      void ReleaseModuleManifest();
      /// <summary>
      /// Returns the same ICapabilityCatalog type as the support providers'
      /// AcquireCapabilityCatalog.
      /// </summary>
      ICapabilityCatalog AcquireModuleCapabilities();
      void ReleaseModuleCapabilities();
      #endregion 
   }
}
