/*
 * Registers the frame analyzer scenario components with the work context's Castle Windsor
 * container. The UI installer adds layout parameters, adaptive content, report, quick ping and
 * remote discovery components, plus the layout organizer and model publisher. It adds no
 * application control factory. The second installer registers the mounting processor under both of
 * its interfaces, along with the model container.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class FrameAnalyzerScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        #region private methods

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // A single registration serves all three interfaces, so under Windsor's default
            // singleton lifestyle the layout organizer and the two layout parameter views resolve
            // to the same instance.
            wc.Container().Register(Component
                                        .For<IDefaultScenarioLayoutOrganizer,
                                            IGlobalStatusIndicatorViewIDLayoutParam,
                                            IStartStopViewIDLayoutParam>()
                                        .ImplementedBy<DefaultScenarioLayoutOrganizer>()
                    );

            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>());

            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<WISSettingAdaptiveContent>());

            wc.Container().Register(
                    Component.For<ReportPopUpLauncherAction>());

            // AsFactory has Windsor generate the factory implementation, which relies on the typed
            // factory facility being added to the container.
            wc.Container().Register(
                    Component.For<IReportToolBarItemActionCreatorFactory>().
                    AsFactory()
                );
            
            // DependsOn supplies these two setting names by key, so the provider receives the
            // TrafficGen rate unit setting names rather than resolving them from the container.
            wc.Container().Register(Component
                    .For<IScenarioUIElementsProvider>()
                    .ImplementedBy<ScenarioUIElementsProvider>()
                            .DependsOn(Property.ForKey("rateUnitSuiSettingName").Eq("TrafficGen_RateUnit"),
                                       Property.ForKey("rateUnitChangedSuiSettingName").Eq("TrafficGen_RateUnitChanged"))
                );

            wc.Container().Register(Component
                    .For<IQuickPingService>()
                    .ImplementedBy<QuickPingManager>()
                );

            // Like the report action factory above, this interface gets a Windsor-generated
            // implementation.
            wc.Container().Register(Component
                  .For<IQuickPingCreatorTypeFactory>()
                  .AsFactory());

            wc.Container().Register(Component
                  .For<RemoteDiscoveryButtonAction>());

            wc.Container().Register(Component
                .For<IRemoteDiscoveryLayoutParam>()
                .ImplementedBy<RemoteDiscoveryLayoutParam>());
        }

        #endregion

        #region CompatibleAppScenarioUIInstaller Overrides

        /// <summary>
        /// Left empty, so this scenario installs no application control factory.
        /// </summary>
        protected override void InstallApplicationControlFactory(IWorkContext wc)
        {

        }

        protected override void InstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<FrameAnalyzerScenarioLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<FrameAnalyzerScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }

        #endregion
    }

    /// <summary>
    /// Registers the client-side model for the frame analyzer scenario.
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class FrameAnalyzerScenarioInstaller : CompatibleAppScenarioInstaller
    {
        #region CompatibleAppScenarioInstaller Overrides

        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // Both interfaces resolve to DbFrameAnalyzerScenarioMountingProcessor, so either
            // interface reaches the same mounting and availability logic.
            wc.Container().Register(Component.
                                        For<IDbProtocolInstrumentBasedScenarioMountingProcessor,
                                            IDbScenarioMountingProcessor>().
                                        ImplementedBy<DbFrameAnalyzerScenarioMountingProcessor>()
                                    );
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioModelContainer>() );
        }

        #endregion
    }
}
