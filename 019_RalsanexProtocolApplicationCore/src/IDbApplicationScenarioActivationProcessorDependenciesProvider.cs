/*
 * Model provider for scenario activation that exposes the mounted-scenario finder processor, the
 * same type the director model browser offers.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core {
   public interface IDbApplicationScenarioActivationProcessorDependenciesProvider : IModelProvider {

      #region IDbMountedScenarioFinderConfiguratorDependenciesProvider Members

      IDbMountedScenarioFinderProcessor MountedScenarioFinderProcessor { get; }

      #endregion
   }
}
