/*
 * Merges the director's public model browser with globalization, selection, unit selection,
 * activator status and dependency-controller access into one internal contract, and adds the
 * scenario mounting container processor.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core{
   /// <summary>
   /// IScenarioActivationProcessorDependenciesCtrlAccess is listed here and is also inherited
   /// through the director dependency access interface, and C# merges the two into one.
   /// </summary>
   internal interface IApplicationCoreDirectorInternalModelBrowser : IApplicationCoreDirectorModelBrowser, IApplicationGlobalizationModelBrowser, 
      ISelectionModelBrowser, IUnitSelectionModelBrowser, IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess, IScenarioActivationProcessorDependenciesCtrlAccess, IScenarioActivatorStatusModelBrowser {

      #region IDbScenarioMountingProcessorContainerProcessor Members
      IDbScenarioMountingProcessorContainerProcessor ScenarioMountingProcessorContainerProcessor { get; }
      #endregion
   }

}
