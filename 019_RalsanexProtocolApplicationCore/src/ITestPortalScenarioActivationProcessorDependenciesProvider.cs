/*
 * Test portal scenario activation dependencies, which add a test ready notifier to the application
 * scenario activation dependencies.
 */
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{

    public interface ITestPortalScenarioActivationProcessorDependenciesProvider

        : IDbApplicationScenarioActivationProcessorDependenciesProvider

        , IModelProvider

    {

		ITestReadyNotifier TestReadyNotifierOperation { get; }

    }

}
