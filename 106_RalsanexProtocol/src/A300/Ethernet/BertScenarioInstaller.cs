/*
 * Registers the BERT scenario's client-model mounting processor and its model container into the
 * Windsor container from the work context.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Castle.MicroKernel.Registration;
    using Castle.Windsor;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Ethernet.Framework;

    [CoverageExclude]
    internal sealed class BertScenarioInstaller : CompatibleAppScenarioInstaller
    {
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // A single DbBertScenarioMountingProcessor answers for both mounting-processor
            // interfaces, so code asking for either one gets the BERT implementation.
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<IDbProtocolInstrumentBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbBertScenarioMountingProcessor>() });
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            WorkContextExtensions.Container(workContext).Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>() });
        }
    }
}
