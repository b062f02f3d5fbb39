using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the processor in charge to manage mounted scenario.
    /// </summary>
    internal interface IDbScenarioMountingProcessorContainerProcessor : IDbMountedScenarioFinderProcessor, IDbObjectProcessor
    {
        /// <summary>
        /// Add the specified IDbScenarioMountingProcessor.
        /// </summary>
        /// <param name="organizationID">OrganizationID of the scenario.</param>
        /// <param name="mountingProcessor">IDbScenarioMountingProcessor of the scenario.</param>
        void Add(OrganizationID organizationID, IDbScenarioMountingProcessor mountingProcessor);

        /// <summary>
        /// Remove the scenario from the contained specified organization.
        /// </summary>
        /// <param name="organizationID">The OrganizationID of the scenario to remove.</param>
        void Remove(OrganizationID organizationID);
    }
}
