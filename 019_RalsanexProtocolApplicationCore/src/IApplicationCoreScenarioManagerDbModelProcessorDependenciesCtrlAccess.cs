/*
 * Internal access for the scenario manager, limited to the one unit selection dependency
 * controller that the director, scenario and shell access contracts also declare.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core{
   internal interface IApplicationCoreScenarioManagerDbModelProcessorDependenciesCtrlAccess {

      #region IDbModelProcessorDependenciesControllerAccess Members
      IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider> DbUnitSelectionModelDependenciesController { get; }
      #endregion

   }

}
