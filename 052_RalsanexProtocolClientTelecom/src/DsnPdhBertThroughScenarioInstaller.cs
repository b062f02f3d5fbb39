using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Kernos.Framework.Core;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertThroughScenarioInstaller : ApplicationScenarioInstaller
    {
        /// <summary>
        /// Override this method to install client specific components
        /// </summary>
        /// <param name="wc">Work Context</param>
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // Makes the through mounting processor resolvable as an IDbScenarioMountingProcessor,
            // so saved through setups can be recognised, and as the persistency-based processor the scenario's model
            // container creates, as the other scenario installers register theirs.
            wc.Container().Register(
                    Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbDsnPdhBertThroughScenarioMountingProcessor>()
            );
        }
    }
}
