/*
 * Adds the through-topology mounting processor to the container when the client model is
 * installed.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    sealed class SonetDsnThroughScenarioInstaller : ApplicationScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // One component serves both interfaces, so resolving either one yields the
            // DbSonetDsnThroughScenarioMountingProcessor registration.
            wc.Container().Register(Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbSonetDsnThroughScenarioMountingProcessor>());
        }
    }
}
