using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides the required work to find a mounted scenario based on a IScenarioConfiguration instance.
    /// </summary>
    public interface IDbMountedScenarioFinderProcessor : IDbObjectProcessor
    {
        /// <summary>
        /// Provides the OrganizationID of the mounted scenario (based on its IDbScenarioMountingProcessor) matching with the passed IScenarioConfiguration instance can not be found.
        /// If it can not be found, the default scenario mounting processor result shall be returned.
        /// </summary>
        /// <param name="scenarioConfiguration">The IScenarioConfiguration of scenario presumed to be mounted.</param>
        /// <returns>Returns the OrganizationID of the mounted scenario if present; or a default mounted scenario</returns>
        OrganizationID GetMountedScenario(IScenarioConfiguration scenarioConfiguration);
    }
}
