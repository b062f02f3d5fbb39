/*
 * Registers the cable test scenario's client-side model parts: its mounting processor, which is
 * reachable through two interfaces, and the shared compatibility scenario model container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class CableTestScenarioInstaller : CompatibleAppScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // Both interfaces resolve to DbCableTestScenarioMountingProcessor, which checks
            // whether the cable test is mounted and mounts it.
            wc.Container().Register(Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor,
                IDbScenarioMountingProcessor>().ImplementedBy<DbCableTestScenarioMountingProcessor>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>());
        }
    }
}
