/*
 * Registers the coupled scenario's mounting processor in the work context's Windsor container
 * during client model installation, exposing one implementation under both the persistency-based
 * and the plain mounting processor interfaces.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Castle.Windsor;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertCoupledScenarioInstaller : ApplicationScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            wc.Container().Register(Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().
                ImplementedBy<DbDsnPdhBertCoupledScenarioMountingProcessor>());
        }
    }
}
