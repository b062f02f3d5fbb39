/*
 * Installs the ping scenario's client model. DbPingScenarioMountingProcessor is registered for
 * both mounting-processor interfaces, and the compatibility app scenario model container is
 * registered.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class PingScenarioInstaller : CompatibleAppScenarioInstaller
    {
        /// <summary>
        /// One component is registered for both interfaces, so both resolve to the same
        /// DbPingScenarioMountingProcessor registration.
        /// </summary>
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // Register Database Mounting Processor
            wc.Container().Register(Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor,IDbScenarioMountingProcessor>().
                    ImplementedBy<DbPingScenarioMountingProcessor>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            // The generic compatibility model container is used; the ping scenario supplies no
            // model container of its own.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>());
        }
    }
}
