using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// This class handles the default implementation for an IDbScenarioMountingProcessor.
    /// </summary>
    public interface IDbDefaultScenarioMountingProcessor : IDbScenarioMountingProcessor, IDbObjectProcessor, IMountable
    {
        /// <summary>
        /// Add an instance of an IDbScenarioMountingProcessor that will be attached to the specified organization.
        /// </summary>
        /// <param name="organizationID">A valid id from which we can use the previously added IDbScenarioMountingProcessor.</param>
        /// <param name="scenarioMountingProcessor">The previously added IDbScenarioMountingProcessor.</param>
        void Add(OrganizationID organizationID, IDbScenarioMountingProcessor scenarioMountingProcessor);

        /// <summary>
        /// Remove an instance of an IDbScenarioMountingProcessor that was previously added to this database object.
        /// If  the id is not registered, silently ignore the information.
        /// </summary>
        /// <param name="organizationID">A valid id from which we can use the previously added IDbScenarioMountingProcessor.</param>
        void Remove(OrganizationID organizationID);
    }
}
