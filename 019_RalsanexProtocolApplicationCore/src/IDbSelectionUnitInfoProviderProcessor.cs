using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// This interface represents the processor for the directory service that helps us to get informations about selection unit info.
    /// </summary>
    public interface IDbSelectionUnitInfoProviderProcessor : IDbObjectProcessor
    {
        /// <summary>
        /// Get the declared model id for the IDbSelectionUnitInfoProcessor on ActiveUnitMonitor.
        /// </summary>
        /// <returns>Model id for the IDbSelectionUnitInfoProcessor on ActiveUnitMonitor.</returns>
        IModelID GetSelectionUnitInfoModelID(OrganizationID organizationID);

        /// <summary>
        /// Get the declared processor for the IDbSelectionUnitInfoProcessor on ActiveUnitMonitor.
        /// </summary>
        /// <returns>Processor for the IDbSelectionUnitInfoProcessor on ActiveUnitMonitor.</returns>
        IDbSelectionUnitInfoProcessor GetSelectionUnitInfoProcessor(OrganizationID organizationID);
    }
}
