using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides the required models to configure a process implementing IDbMountedScenarioFinderProcessor.
    /// </summary>
    internal interface IDbMountedScenarioFinderConfiguratorDependenciesModelProvider : IModelProvider
    {
        /// <summary>
        /// Get the container instance on which an IDbMountedScenarioFinderProcessor shall be provide to.
        /// </summary>
        IDbScenarioMountingProcessorContainerProcessor DbScenarioMountingProcessorContainerProcessor { get; }

        /// <summary>
        /// Gets the scenario mounting based processor which shall be used if no scenario are mounted for the device.
        /// </summary>
        IDbScenarioMountingProcessor DbScenarioMountingProcessor { get; }

        /// <summary>
        /// Gets the default scenario mounting processor.
        /// </summary>
        IDbDefaultScenarioMountingProcessor DbDefaultScenarioMountingProcessor { get; }

        /// <summary>
        /// Gets the id of the container on which the IDbMountedScenarioFinderProcessor shall be applied for.
        /// </summary>
        OrganizationID ScenarioOrganizationID { get; }
    }
}
