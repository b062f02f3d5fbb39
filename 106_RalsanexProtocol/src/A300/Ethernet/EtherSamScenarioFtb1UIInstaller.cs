/*
 * Registers the EtherSam scenario's user-interface components with the work context's Castle
 * Windsor container: layout parameters, the duplex, WIS, DTS and interface-type setting contents,
 * report, quick ping, remote discovery and SAT service copier parts. Several interfaces get typed
 * factories so that components can be created on demand. The layout organizer and model publisher
 * are registered in their own overrides. The application control factory override registers
 * nothing.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Stream.UI;
namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// A300's EtherSam scenario UI installer
    /// </summary>
    [CoverageExclude]
    internal sealed class EtherSamScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        #region ProtectedMethods

        /// <summary>
        /// Installs the scenario views and layout parameters.
        /// </summary>
        /// <param name="wc">The work context.</param>
        /// <exception cref="ArgumentNullException">The wc was null.</exception>
        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // One DefaultScenarioLayoutOrganizer serves all three interfaces; under Windsor's
            // default singleton lifestyle, resolving any of them returns the same instance.
            wc.Container().Register(Component.For<IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>()
                .ImplementedBy<DefaultScenarioLayoutOrganizer>());
            // Each adaptive content class goes through the shared helper so that all four are
            // registered the same way.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>());
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DuplexSettingAdaptiveContent>());
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<WISSettingAdaptiveContent>());
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DTSSettingAdaptiveContent>());

            wc.Container().Register(Component.For<ReportPopUpLauncherAction>());
            // The interface has no class of its own; the typed factory facility builds one whose
            // methods resolve components from the container.
            wc.Container().Register(Component.For<IReportToolBarItemActionCreatorFactory>().AsFactory());
            // DependsOn binds the two string setting names by key to dependencies named
            // rateUnitSuiSettingName and rateUnitChangedSuiSettingName when the provider is built.
            wc.Container().Register(Component.For<IScenarioUIElementsProvider, IEtherSamScenarioUIElementsProvider>()
                .ImplementedBy<EtherSamScenarioUIElementsProvider>()
                .DependsOn(Castle.MicroKernel.Registration.Property.ForKey("rateUnitSuiSettingName").Eq("EtherSam_RateUnit"),
                           Castle.MicroKernel.Registration.Property.ForKey("rateUnitChangedSuiSettingName").Eq("EtherSam_RateUnitChanged")));
            wc.Container().Register(Component.For<IQuickPingService>().ImplementedBy<QuickPingManager>());
            wc.Container().Register(Component.For<IQuickPingCreatorTypeFactory>().AsFactory());
            wc.Container().Register(Component.For<RemoteDiscoveryButtonAction>());
            wc.Container().Register(Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>());
            // Transient, so each resolve, such as one made through the factory registered next,
            // creates a new copier instead of sharing one.
            wc.Container().Register(Component.For<SatServiceCopier>().LifeStyle.Transient);
            wc.Container().Register(Component.For<ISatServiceCopierCreatorFactory>().AsFactory());
        }

        /// <summary>
        /// Installs the application control factory.
        /// </summary>
        /// <param name="wc">The work context.</param>
        protected override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        /// <summary>
        /// Installs the layout organizer.
        /// </summary>
        /// <param name="wc">The work context.</param>
        protected override void InstallLayoutOrganizer(IWorkContext wc)
        {
            // The EtherSam-specific layout organizer is registered through the shared helper.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<EtherSamScenarioLayoutOrganizer>());
        }

        /// <summary>
        /// Installs the model publisher.
        /// </summary>
        /// <param name="wc">The work context.</param>
        protected override void InstallModelPublisher(IWorkContext wc)
        {
            // The model publisher is registered for the UI presentation family only.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<EtherSamScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }

        #endregion
    }
}
