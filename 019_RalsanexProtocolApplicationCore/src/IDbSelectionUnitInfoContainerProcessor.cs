using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the processor for the directory service.
    /// </summary>
    public interface IDbSelectionUnitInfoContainerProcessor: IDbSelectionUnitInfoProviderProcessor, IDbObjectProcessor
    {
        /// <summary>
        /// Add a selection unit info with provided argument.
        /// </summary>
        /// <param name="organizationID">OrganizationID of selection unit info to add.</param>
        /// <param name="modelID">ModelID of processor of selection unit info to add.</param>
        /// <param name="selectionUnitInfoProcessor">IDbSelectionUnitInfoProcessor of selection unit info to add.</param>
        void AddSelectionUnitInfo(Ralsanex.Protocol.Client.Framework.Types.OrganizationID organizationID, IModelID modelID, IDbSelectionUnitInfoProcessor selectionUnitInfoProcessor);

        /// <summary>
        /// Remove a selection unit info of specified organization.
        /// </summary>
        /// <param name="organizationID">The OrganizationID of selection unit info to remove.</param>
        void RemoveSelectionUnitInfo(Ralsanex.Protocol.Client.Framework.Types.OrganizationID organizationID);
    }
}
