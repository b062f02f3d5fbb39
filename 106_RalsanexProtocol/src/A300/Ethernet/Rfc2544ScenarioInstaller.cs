/*
 * Registers the client-model and model-container components of an RFC2544 scenario into the work
 * context's Castle Windsor container by overriding two hooks of the base scenario installer, each
 * adding one registration.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

#region

#endregion

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class Rfc2544ScenarioInstaller : CompatibleAppScenarioInstaller
    {
        #region Methods: Protected

        #region Overriding methods

        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // A single DbRfc2544ScenarioMountingProcessor registration serves requests for either
            // mounting-processor interface.
            wc.Container().Register(
                Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().
                ImplementedBy<DbRfc2544ScenarioMountingProcessor>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            // The compatibility-app model container is registered through the shared helper rather
            // than directly with Component.For.
            workContext.Container()
                       .Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>());
        }

        #endregion //Overriding methods

        #endregion // Methods: Protected
    }
}
