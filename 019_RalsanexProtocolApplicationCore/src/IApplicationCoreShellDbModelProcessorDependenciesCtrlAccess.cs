/*
 * Public shell access to four dependency controllers: unit selection, director activator status,
 * the test application selection wait form and the unit presentation group activator.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core {
   /// <summary>
   /// Unlike the director and scenario access contracts, this one derives from
   /// IDbModelProcessorDependenciesControllerAccess, so it can be passed wherever that base type is
   /// expected.
   /// </summary>
   public interface IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess : IDbModelProcessorDependenciesControllerAccess {

      #region IDbModelProcessorDependenciesControllerAccess Members
      IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider> DbUnitSelectionModelDependenciesController { get; }
      IDbModelProcessorDependenciesController<IDbApplicationDirectorActivatorStatusDependenciesProvider> DbApplicationDirectorActivatorStatusDependenciesProvider { get; }
      IDbModelProcessorDependenciesController<ITestApplicationSelectionWaitFormProcessorDependenciesProvider> TestApplicationSelectionWaitFormProcessorDependenciesProvider { get; }
      IDbModelProcessorDependenciesController<IUnitPresentationGroupActivatorModelProvider> DbUnitPresentationGroupActivatorProcessorDependenciesProvider { get; }
      #endregion

   }
}
