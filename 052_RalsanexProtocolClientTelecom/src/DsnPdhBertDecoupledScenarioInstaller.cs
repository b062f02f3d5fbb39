/*
 * Registers the decoupled DSn/PDH BERT mounting processor in the container when the client model
 * is installed.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertDecoupledScenarioInstaller : ApplicationScenarioInstaller
    {
        protected override void OnInstallClientModel(Kernos.Framework.Core.IWorkContext wc)
        {
            // One component serves both the persistency-based and the plain scenario mounting
            // processor interfaces, so resolving either gives this processor.
            wc.Container().Register(Component.For<Application.Core.IDbPersistencyBasedScenarioMountingProcessor,
                Application.Core.IDbScenarioMountingProcessor>().ImplementedBy<DbDsnPdhBertDecoupledScenarioMountingProcessor>());
        }
    }
}
