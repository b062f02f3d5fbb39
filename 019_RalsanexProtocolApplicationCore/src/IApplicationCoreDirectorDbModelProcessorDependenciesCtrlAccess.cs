/*
 * Declares the internal director-side access to two dependency controllers, for unit selection and
 * scenario activator status. It extends the scenario activation access contract. Each controller
 * is typed by the provider interface it hands out.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.Framework.Modeler;

namespace Ralsanex.Protocol.Application.Core{
   internal interface IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess : IScenarioActivationProcessorDependenciesCtrlAccess {

      #region IDbModelProcessorDependenciesControllerAccess Members

      /// <summary>
      /// Unit selection is the one controller that the director, scenario, scenario manager and
      /// shell access contracts all declare.
      /// </summary>
      IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider> DbUnitSelectionModelDependenciesController { get; }
      IDbModelProcessorDependenciesController<IDbApplicationScenarioActivatorStatusDependenciesProvider> DbApplicationScenarioActivatorStatusDependenciesProvider { get; }
      #endregion

   }

}
