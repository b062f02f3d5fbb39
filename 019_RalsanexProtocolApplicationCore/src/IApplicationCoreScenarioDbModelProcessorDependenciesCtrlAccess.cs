/*
 * Internal access to the two dependency controllers that scenario code needs. Unit selection is
 * shared with the director and shell contracts; the other is the mounted-scenario finder
 * configurator. The interface derives from nothing.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core{
   internal interface IApplicationCoreScenarioDbModelProcessorDependenciesCtrlAccess {

      #region IDbModelProcessorDependenciesControllerAccess Members
      IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider> DbUnitSelectionModelDependenciesController { get; }
      IDbModelProcessorDependenciesController<IDbMountedScenarioFinderConfiguratorDependenciesModelProvider> DbMountedScenarioFinderConfiguratorProcessorDependenciesController { get; }
      #endregion

   }

}
