/*
 * Registers the ping scenario's UI components in the work context's Castle Windsor container.
 * These are a default layout organizer serving three interfaces, a datacom adaptive content,
 * report and remote discovery actions, the quick ping service, and two typed factories. It also
 * registers the ping layout organizer and the presentation model publisher for the UI family. No
 * control factory is installed.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Ping.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class PingScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        #region Protected Methods

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // One component serves three service interfaces, so resolving any of them gives
            // DefaultScenarioLayoutOrganizer; under Windsor's default singleton lifestyle, that is
            // the same instance each time.
            wc.Container().Register(Component.For<IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>().ImplementedBy<DefaultScenarioLayoutOrganizer>());

            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>());

            wc.Container().Register(Component.For<ReportPopUpLauncherAction>());
            // AsFactory has Windsor build the factory implementation from the interface, so no
            // factory class is written.
            wc.Container().Register(Component.For<IReportToolBarItemActionCreatorFactory>().AsFactory());
            // Requests for IQuickPingService resolve to QuickPingManager.
            wc.Container().Register(Component.For<IQuickPingService>().ImplementedBy<QuickPingManager>());
            wc.Container().Register(Component.For<IQuickPingCreatorTypeFactory>().AsFactory());
            wc.Container().Register(Component.For<RemoteDiscoveryButtonAction>());
            wc.Container().Register(Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>());
        }
        protected override void InstallApplicationControlFactory(IWorkContext wc)
        {
            // No control factory at this time
        }

        protected override void InstallLayoutOrganizer(IWorkContext wc)
        {
            // The ping-specific layout organizer is registered here, separately from the default
            // organizer registered on application install.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<PingScenarioLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext wc)
        {
            // The publisher is registered under the UI unit presentation family.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<PingScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }
        #endregion
    }
}
