using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// This interface provides all info/operations in DatabaseModelProcessor to the DatabaseModelProcessor.
    /// </summary>
    public interface IProtocolInstrumentScenarioActivationProcessorDependenciesProvider : IDbApplicationScenarioActivationProcessorDependenciesProvider, 
        IModelProvider
    {
        /// <summary>
        /// This model object provides the SimplifiedTestConfiguration.
        /// </summary>
        ISimplifiedTestConfiguration SimplifiedConfigurationModel { get; }

        /// <summary>
        /// This model object provides the TestInjection.
        /// </summary>
        ITestInjection TestInjectionModel { get; }

        /// <summary>
        /// This model object provides the TestState.
        /// </summary>
        ITestState TestStateModel {get;}

        /// <summary>
        /// Lets activation check or bracket a configuration load that is in progress.
        /// </summary>
        IDbDirectorConfigurationLoadOperationManagerProcessor DirConfigLoadOperationMgrProcessor { get; }
    }
}
