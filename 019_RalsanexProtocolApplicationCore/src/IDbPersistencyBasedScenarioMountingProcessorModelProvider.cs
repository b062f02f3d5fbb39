using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the provider for dependencies needed to build a persistency based IDbScenarioMountingProcessor.
    /// </summary>
    public interface IDbPersistencyBasedScenarioMountingProcessorModelProvider : IDbScenarioMountingProcessorModelProvider
    {
        /// <summary>
        /// Gets the test portal instance to be used to detect mounting scenario from passed test portal ID.
        /// </summary>
        ICtrlTestPortal TestPortal { get; }
    }
}
