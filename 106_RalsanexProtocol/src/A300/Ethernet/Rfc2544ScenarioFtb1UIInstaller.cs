/*
 * Registers the user-interface components of an RFC2544 scenario into the Castle Windsor container
 * that the work context returns, by overriding hook methods of the base installer.
 * OnApplicationInstall adds most of them: a layout organizer under three services, adaptive
 * setting contents, report and remote-discovery actions, two container-generated factories, the UI
 * elements provider and the quick-ping service. The other overrides add a layout organizer and a
 * model publisher, and the control factory hook adds nothing. Every method writes only into the
 * shared container, so these registrations come together when components are later resolved from
 * it.
 */
#region

using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Ping.Presentation;

#endregion

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class Rfc2544ScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        #region Overriding methods
        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // One DefaultScenarioLayoutOrganizer registration is exposed under three service
            // interfaces, so a request for any of them is served by the same component
            // registration.
            wc.Container().Register(
                Component
                    .For
                    <IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>()
                    .ImplementedBy<DefaultScenarioLayoutOrganizer>()
                );
            // Each adaptive content type goes through the same helper, which builds the
            // registration that is then handed to the container.
            wc.Container()
              .Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>());
            wc.Container()
              .Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<WISSettingAdaptiveContent>());
            wc.Container()
              .Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<RFC2544SubTestSettingAdaptiveContent>());
            wc.Container()
              .Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DTSSettingAdaptiveContent>());
            // Registered as a concrete class with no service interface, so it is resolved by its
            // own type.
            wc.Container().Register(
                Component.For<ReportPopUpLauncherAction>());
            // AsFactory comes from the Castle typed factory facility, so that facility must be
            // added to the container. The container then supplies the interface's implementation
            // at runtime, and the factory's methods resolve components from the container.
            wc.Container().Register(
                Component
                    .For<IReportToolBarItemActionCreatorFactory>()
                    .AsFactory<IReportToolBarItemActionCreatorFactory>());

            // The Property.ForKey(...).Eq(...) entries supply fixed string values for the
            // dependencies named rateUnitSuiSettingName and rateUnitChangedSuiSettingName when the
            // provider is built. The keys are matched by name, so renaming those parameters or
            // properties in the provider would break the match.
            wc.Container().Register(
                Component
                    .For<IScenarioUIElementsProvider, IRFC2544ScenarioUIElementsProvider>()
                    .ImplementedBy<RFC2544ScenarioUIElementsProvider>()
                    .DependsOn(
                        Property.ForKey("rateUnitSuiSettingName").Eq("Rfc2544_RateUnit"),
                        Property.ForKey("rateUnitChangedSuiSettingName").Eq("RFC2544_RateUnitChanged")
                    ));

            // Ping
            wc.Container().Register(
                Component.For<IQuickPingService>()
                    .ImplementedBy<QuickPingManager>()
                );
            // This is a second container-generated factory, backed by the same typed factory
            // facility as the report factory above.
            wc.Container().Register(
                Component.For<IQuickPingCreatorTypeFactory>()
                    .AsFactory<IQuickPingCreatorTypeFactory>());

            wc.Container().Register(
                Component.For<RemoteDiscoveryButtonAction>());

            wc.Container().Register(
                Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>());
        }

        protected override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        protected override void InstallLayoutOrganizer(IWorkContext wc)
        {
            // This scenario-specific organizer is registered through the helper, separately from
            // the DefaultScenarioLayoutOrganizer added in OnApplicationInstall.
            wc.Container()
              .Register(
                  ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<Rfc2544ScenarioLayoutOrganizer>()
                  );
        }

        protected override void InstallModelPublisher(IWorkContext wc)
        {
            // The publisher is registered for the UI presentation family, which is passed to the
            // helper as its argument.
            wc.Container()
              .Register(
                  ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher
                                                      <Rfc2544ScenarioModelPublisher>(
                                                          ApplicationCoreUnitPresentationFamily.UI)
                  );
        }

        #endregion Overriding methods
    }
}
