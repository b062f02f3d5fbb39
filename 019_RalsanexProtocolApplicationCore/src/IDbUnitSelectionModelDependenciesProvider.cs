using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model dependencies provider for database processors requiring specific dependencies to create their IUnitSelectionModelListener.
    /// </summary>
    public interface IDbUnitSelectionModelDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Gets the modelID of the IDbSelectionUnitInfoProcessor.
        /// </summary>
        IModelID DbSelectionUnitInfoID { get; }

        /// <summary>
        /// Gets the IDbSelectionUnitInfoProcessor.
        /// </summary>
        IDbSelectionUnitInfoProcessor DbSelectionUnitInfoOperation { get; }

        /// <summary>
        /// Gets the ISelectionModelParentProcessor.
        /// </summary>
        ISelectionModelParentProcessor DbParentUnitSelectionModelProcessor { get; }

        /// <summary>
        /// Gets the modelID of the IDbActiveUnitMonitor.
        /// </summary>
        IModelID DbActiveUnitMonitorID { get; }
    }
}
