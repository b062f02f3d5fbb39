/*
 * Registers the Smart Loopback scenario's UI services in the work context's Castle Windsor
 * container. It adds the layout organizer, three adaptive setting contents, UI element settings,
 * the quick ping service and factory, and remote discovery. The base installer calls the override
 * hooks, and each registers one piece. The control-factory hook registers nothing here.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Castle.MicroKernel.Registration;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Ping.Presentation;
    using System.Diagnostics.CodeAnalysis;

    [CoverageExcludeAttribute]
    internal sealed class SmartLoopbackScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // A single DefaultScenarioLayoutOrganizer component serves all three interfaces, so
            // they resolve to the same registration.
            wc.Container().Register(
                Component.For<IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>()
                    .ImplementedBy<DefaultScenarioLayoutOrganizer>());

            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>());

            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DuplexSettingAdaptiveContent>());

            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<RemoteSettingAdaptiveContent>());

            // The two named settings keep the rate unit and its changed state under
            // Smart-Loopback-specific keys.
            wc.Container().Register(
                Component.For<IScenarioUIElementsProvider>().ImplementedBy<ScenarioUIElementsProvider>()
                    .DependsOn(Property.ForKey("rateUnitSuiSettingName").Eq("SmartLoopback_RateUnit"),
                    Property.ForKey("rateUnitChangedSuiSettingName").Eq("SmartLoopback_RateUnitChanged")));

            wc.Container().Register(
                Component.For<IQuickPingService>().ImplementedBy<QuickPingManager>());

            // Windsor's typed factory facility builds the implementation of
            // IQuickPingCreatorTypeFactory from the interface alone.
            wc.Container().Register(
                    Castle.Facilities.TypedFactory.TypedFactoryRegistrationExtensions
                        .AsFactory<IQuickPingCreatorTypeFactory>(
                            Component.For<IQuickPingCreatorTypeFactory>()));

            // Registered as its own concrete type, with no service interface.
            wc.Container().Register(Component.For<RemoteDiscoveryButtonAction>());

            wc.Container().Register(
                Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>());
        }

        /// <summary>
        /// Left empty, so this scenario adds no application control factory.
        /// </summary>
        protected override void InstallApplicationControlFactory(IWorkContext wc)
        { 
        }

        protected override void InstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SmartLoopbackScenarioLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SmartLoopbackScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }
    }
}
