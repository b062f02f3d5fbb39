/*
 * Registers the coupled scenario's database mounting processor in the container when the client
 * model is installed.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal sealed class SonetDsnCoupledScenarioInstaller : ApplicationScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // One component serves both service interfaces, so resolving either yields
            // DbSonetDsnCoupledScenarioMountingProcessor.
            wc.Container().Register(
                Castle.MicroKernel.Registration.Component
                      .For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>()
                      .ImplementedBy<DbSonetDsnCoupledScenarioMountingProcessor>()
                      );
        }
    }
}
