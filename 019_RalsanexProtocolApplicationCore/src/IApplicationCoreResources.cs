/*
 * Core client resources. Each one is obtained with an Acquire call and handed back with the
 * matching Release call: the client model portal and its publication factory, the product manifest
 * and the platform manifest. Two events bracket when the portal and factory are available.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.Application.Core {
   public interface IApplicationCoreResources : IClientResources {

      #region IClientModelPortal Members

      IClientModelPortal AcquireClientModelPortal();
      void ReleaseClientModelPortal();
      IClientModelPublicationFactory AcquireClientModelPublicationFactory();
      void ReleaseClientModelPublicationFactory();

      event EventHandler ClientPortalAndPublicationFactoryAdded;
      event EventHandler RemovingClientPortalAndPublicationFactory;
      #endregion

      #region IProtocolProductManifest Members
      IProtocolProductManifest AcquireProductManifest();
      void ReleaseProductManifest();
      #endregion

      #region IPlatformManifest Members
      PlatformManifest AcquirePlatformManifest();
      void ReleasePlatformManifest();
      #endregion
   }
}
