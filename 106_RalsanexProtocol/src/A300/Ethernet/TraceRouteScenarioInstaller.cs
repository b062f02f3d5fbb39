/*
 * Registers the trace route scenario's client model: its mounting processor under both
 * mounting-processor interfaces, and the compatibility app scenario model container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExclude]
    internal sealed class TraceRouteScenarioInstaller : CompatibleAppScenarioInstaller
    {
        protected override void OnInstallClientModel(Kernos.Framework.Core.IWorkContext wc)
        {
            // Both interfaces map to one component, so a request for either resolves to the trace
            // route mounting processor.
            wc.Container().Register(
                Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbTraceRouteScenarioMountingProcessor>()
                );
        }

        protected override void InstallModelContainer(Kernos.Framework.Core.IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>()
                );
        }
    }
}
