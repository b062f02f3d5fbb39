/*
 * Registers the client model side of the through-mode scenario: its mounting processor and its
 * model container.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class ThroughModeScenarioInstaller : CompatibleAppScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // One DbThroughModeScenarioMountingProcessor component serves both mounting-processor
            // interfaces, so resolving either one reaches this single registration.
            wc.Container().Register(Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbThroughModeScenarioMountingProcessor>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>());
        }
    }
}
