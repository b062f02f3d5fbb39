/*
 * Extends client resources management with a pair of listeners, for activation and for
 * deactivation, each receiving the ClientResources.
 */
using System;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core {
   public interface IApplicationCoreResourcesManagement : IClientResourcesManagement {
      void AddActivationActions(Action<ClientResources> activationListener, Action<ClientResources> deactivationListener);
   }
}
