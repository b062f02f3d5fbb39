using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface representing the database processor handling search and selection
    /// of a unit among a list provided through an IDbUnitSelectionModel.
    /// </summary>
    public interface IDbUnitSelectionModelProcessor : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Begin a multi/single selection session. The current selection data shall be rest to an invalid value.
        /// The method shall provide the administration to hint any visual aspect/event to customize the selection process shells when a new selection process begin.
        /// </summary>
        /// <param name="selectionTargetUnit">The target candidate to use to evaluate what units can be available to be selected during the parent selection session.</param>
        /// <returns>True if the selection begin, false otherwise.</returns>
        bool BeginSelection(UnitType selectionTargetUnit);

        /// <summary>
        /// Mark the identifier as an unit that must be selected. Note that if an unit has a selection that is usable without any specific configuration implicit selection may occurs.
        /// This is the case for example when a scenario the only scenario usable for the selected device under test. 
        /// </summary>
        /// <param name="id">A valid id of a registered unit specified in IDbSelectionUnitInfo.</param>
        /// <returns>Returns only true if the id was registered and provide a IDbSelectionUnitInfoProcessor but not necessarily business rules consequences where applied.</returns>
        bool Select(OrganizationID id);

        /// <summary>
        /// Update all selection status of each unit selection info depending on the result of the selection. Various administration may be performed in this suite and the result of these actions will be available
        /// through the IDbScenarioManagerObject.
        /// </summary>
        /// <returns>The return code should outline any administration error that occurred or if the whole applying was considered successphul.</returns>
        bool ApplyCurrentSelection();

        /// <summary>
        /// Terminate the selection session. This action may have some side effects if no selection where successfully applied. It can result into the IDbUnitSelectionConfigurationProcessor
        /// to set to null the currently selected configuration.
        /// </summary>
        /// <param name="applyCurrentSelection">true to call the ApplyCurrentSelection which will himself apply the current selection</param>
        void EndSelection(bool applyCurrentSelection);

        /// <summary>
        /// Register an IUnitSelectionModelListener to our list of listeners.
        /// </summary>
        /// <param name="listener">IUnitSelectionModelListener instance to add to our list of listeners.</param>
        void RegisterUnitSelectionModelListener(IUnitSelectionModelListener listener);

        /// <summary>
        /// Unregister an IUnitSelectionModelListener of our list of listeners.
        /// </summary>
        /// <param name="listener">IUnitSelectionModelListener instance to remove of our list of listeners.</param>
        void UnregisterUnitSelectionModelListener(IUnitSelectionModelListener listener);
    }
}
