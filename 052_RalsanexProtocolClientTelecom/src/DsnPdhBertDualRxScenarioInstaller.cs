/*
 * Registers the client-side components of the dual-Rx DSN/PDH BERT scenario: the mounting
 * processor, two named frequency Rx controls and the dual-Rx model container.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Kernos.Framework.Core;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.Client.Telecom
{
	[CoverageExcludeAttribute]
    internal sealed class DsnPdhBertDualRxScenarioInstaller : ApplicationScenarioInstaller
    {
        #region Unit-wide peculiar modules.
        /// <summary>
        /// Component names for the two frequency Rx controls. Since both share the
        /// IDbFrequencyRxCtrl service type, these names are what tell the registrations apart.
        /// </summary>
        public const string ElectFrequencyRx2Ctrl = "DbElectFrequencyRx2Ctrl";
        public const string OptFrequencyRx2Ctrl = "DbOptFrequencyRx2Ctrl";
        #endregion

        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // One mounting processor implementation is exposed under both mounting processor
            // interfaces, so it resolves through either.
            wc.Container().Register(
                Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().
                    ImplementedBy<DbDsnPdhBertDualRxScenarioMountingProcessor>());

            // Register the DbOptFrequencyRx to be injected in the StructureProvider with the key "DbOptFrequencyRx2Ctrl"
            wc.Container().Register(
                Component.For<IDbFrequencyRxCtrl>().
                    ImplementedBy<DbOptFrequencyRxCtrl>().
                    Named(OptFrequencyRx2Ctrl)
                );

            // Register the DbElectFrequencyRx to be injected in the StructureProvider with the key "DbElectFrequencyRx2Ctrl"
            wc.Container().Register(
                Component.For<IDbFrequencyRxCtrl>().
                    ImplementedBy<DbElectFrequencyRxCtrl>().
                    Named(ElectFrequencyRx2Ctrl)
                );
        }

        protected override void OnInstallModelContainer(IWorkContext wc)
        {
            // Model container registration is kept in its own hook, separate from the client model
            // registrations above.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<DsnPdhBertDualRxModelContainer>());
        }
    }
}
