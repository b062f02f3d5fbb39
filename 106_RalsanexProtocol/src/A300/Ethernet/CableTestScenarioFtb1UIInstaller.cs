/*
 * Registers the cable test scenario's UI components in the Windsor container for the Ftb1 UI.
 * These are the shared layout parameters, the quick ping service and its factory, the report
 * pop-up action and its factory, and the remote discovery action and layout parameter. The
 * scenario's own layout organizer and model publisher are registered through separate hooks, using
 * the application's registration helper.
 */
using Castle.Core;
using Castle.Core.Logging;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Ping.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class CableTestScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // One DefaultScenarioLayoutOrganizer component serves three interfaces, so under
            // Windsor's default singleton lifestyle resolving any of them gives the same instance.
            wc.Container().Register(
               Component.For<IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>().ImplementedBy<DefaultScenarioLayoutOrganizer>());

            wc.Container().Register(
                Component.For<IQuickPingService>().ImplementedBy<QuickPingManager>());
            // AsFactory has Windsor generate the factory implementation from the interface, which
            // depends on the typed factory facility being added to the container.
            wc.Container().Register(
               Component.For<IQuickPingCreatorTypeFactory>().AsFactory<IQuickPingCreatorTypeFactory>());

            // Registered by concrete type only, so it resolves as ReportPopUpLauncherAction
            // itself, with no interface.
            wc.Container().Register(Component.For<ReportPopUpLauncherAction>());
            wc.Container().Register(Component.For<IReportToolBarItemActionCreatorFactory>().AsFactory<IReportToolBarItemActionCreatorFactory>());

            wc.Container().Register(
                Component.For<RemoteDiscoveryButtonAction>());

            wc.Container().Register(
                Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>());
        }

        /// <summary>
        /// Left empty, so no application control factory is registered for this scenario.
        /// </summary>
        protected override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        protected override void InstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CableTestScenarioLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext wc)
        {
            // The publisher is registered for the UI presentation family of the application core
            // units.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CableTestScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }
    }
}
