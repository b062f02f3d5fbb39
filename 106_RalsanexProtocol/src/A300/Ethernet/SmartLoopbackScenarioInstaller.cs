/*
 * Registers this scenario's Windsor components: a DbSmartLoopbackScenarioMountingProcessor for the
 * client model, and CompatibilityAppScenarioModelContainer through the application registration
 * helper.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Castle.Core.Logging;

    using Castle.MicroKernel.Registration;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Ethernet.Framework;

    /// <summary>
    /// This class installs all the Windsor components specific to the Smart Loopback feature.
    /// </summary>
    [CoverageExclude]
    internal sealed class SmartLoopbackScenarioInstaller : CompatibleAppScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // One component is registered under two service interfaces, so resolving either
            // IDbProtocolInstrumentBasedScenarioMountingProcessor or IDbScenarioMountingProcessor
            // yields DbSmartLoopbackScenarioMountingProcessor.
            wc.Container().Register(Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbSmartLoopbackScenarioMountingProcessor>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>());
        }
    }
}
