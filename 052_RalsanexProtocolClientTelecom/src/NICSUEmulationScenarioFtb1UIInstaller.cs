/*
 * Fills in the UI installation hooks for the NICSU emulation scenario on an FTB-1 unit by
 * registering components in the work context's Castle Windsor container. It registers the adaptive
 * content, the layout organizer and the presentation model publisher.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Client.Telecom.Properties;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Castle.MicroKernel.Registration;

    [CoverageExclude]
    internal class NICSUEmulationScenarioFtb1UIInstaller : ApplicationScenarioUIInstaller
    {
        /// <summary>
        /// Left empty, so this scenario registers no application control factory of its own.
        /// </summary>
        protected sealed override void InstallApplicationControlFactory(IWorkContext wc)
        {
            // No custom factory
        }

        protected sealed override void OnApplicationInstall(IWorkContext wc)
        {
            // The adaptive content registered here is the DSn/PDH BERT scenario type, not one
            // specific to NICSU emulation.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DsnPdhBertScenarioAdaptiveContent>());
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<NICSUEmulationScenarioLayoutOrganizer>());
        }

        protected sealed override void InstallModelPublisher(IWorkContext wc)
        {
            // The publisher is tied to the FTB-1 UI presentation group family.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<NICSUEmulationScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family));
        }
    }
}
