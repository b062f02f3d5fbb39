/*
 * Registers the scenario's client model services in the work context's Castle Windsor container.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    using Castle.MicroKernel.Registration;
    using Castle.Core;

    [CoverageExclude]
    internal sealed class NICSUEmulationScenarioInstaller : ApplicationScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // One component serves both mounting processor interfaces, so resolving either
            // interface yields DbNICSUEmulationScenarioMountingProcessor.
            wc.Container().Register
            (
                Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>()
                    .ImplementedBy<DbNICSUEmulationScenarioMountingProcessor>()
            );
        }
    }
}
