using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// A300's EtherSam scenario installer.
    /// </summary>
    [CoverageExclude]
    internal sealed class EtherSamScenarioInstaller : CompatibleAppScenarioInstaller
    {
        /// <summary>
        /// Installs the model at client side.
        /// </summary>
        /// <param name="wc">The work context.</param>
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // A single component serves both interfaces, so resolving either one returns the same
            // mounting processor.
            wc.Container().Register(Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbEtherSamScenarioMountingProcessor>());
        }

        /// <summary>
        /// Installs the model container (aggregate of models).
        /// </summary>
        /// <param name="workContext">The work context.</param>
        protected override void InstallModelContainer(IWorkContext workContext)
        {
            // The container type used here is shared with the other compatibility scenarios.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>());
        }
    }
}
