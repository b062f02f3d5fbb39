using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// This interface provides the DbProtocolInstrumentBasedScenarioMountingProcessor's ModelProcessorDependenciesController
    /// </summary>
    public interface ICompatibleAppScenarioDbModelProcessorDependenciesControllerAccess
    {
        /// <summary>
        /// The DbProtocolInstrumentBasedScenarioMountingProcessor's ModelProcessorDependenciesController.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider> DbScenarioMountingDependenciesController { get; }
    }
}
