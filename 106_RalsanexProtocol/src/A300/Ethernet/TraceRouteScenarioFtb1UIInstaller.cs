/*
 * Registers the trace route scenario's Ftb1 UI components in the Windsor container of the given
 * work context. OnApplicationInstall adds the default layout organizer, datacom interface adaptive
 * content, the report launcher, and the quick ping and remote discovery pieces. The remaining
 * overrides add the trace route layout organizer and the UI model publisher. The application
 * control factory step registers nothing.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExclude]
    internal sealed class TraceRouteScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        protected override void OnApplicationInstall(Kernos.Framework.Core.IWorkContext wc)
        {
            // One component serves all three interfaces, so under Windsor's default singleton
            // lifestyle they resolve to the same organizer instance.
            wc.Container().Register(
                Component.For<IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>().ImplementedBy<DefaultScenarioLayoutOrganizer>()
                );

            wc.Container().Register(
                   ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>()
                );


            // TraceRoute report launcher internal's report object installation
            wc.Container().Register(
                Component.For<ReportPopUpLauncherAction>()
            );

            // AsFactory has Windsor generate the implementation of the factory interface, so no
            // concrete class is needed. The same holds for the quick ping creator factory below.
            wc.Container().Register(
                    Component.For<IReportToolBarItemActionCreatorFactory>().AsFactory()
                );

		    // Register service to be able to start quick ping service
            wc.Container().Register(
                Component.For<IQuickPingService>().ImplementedBy<QuickPingManager>()
            );

            // Register the typed factory to create quick ping creator
            wc.Container().Register(
                Component.For<IQuickPingCreatorTypeFactory>().AsFactory()
            );

            //Register remote discovery
            wc.Container().Register(
                Component.For<RemoteDiscoveryButtonAction>()
            );

            wc.Container().Register(
                Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>()
            );
        }

        /// <summary>
        /// Registers nothing, so this scenario adds no application control factory.
        /// </summary>
        protected override void InstallApplicationControlFactory(Kernos.Framework.Core.IWorkContext wc)
        {
        }

        protected override void InstallLayoutOrganizer(Kernos.Framework.Core.IWorkContext wc)
        {
            wc.Container().Register(
                    ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<TraceRouteScenarioLayoutOrganizer>()
                );
        }

        protected override void InstallModelPublisher(Kernos.Framework.Core.IWorkContext wc)
        {
            // The publisher is bound to the UI presentation family, matching the Ftb1 UI installer
            // it belongs to.
            wc.Container().Register(
                    ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<TraceRouteScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
                );
        }
    }
}
