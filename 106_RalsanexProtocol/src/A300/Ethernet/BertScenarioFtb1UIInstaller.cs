/*
 * Registers the user-interface pieces of the BERT scenario into the Windsor container taken from
 * the work context, with each override filling one install step of the base scenario UI installer.
 * Registrations are independent of one another and resolve only later, when the container builds
 * the scenario's views.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Castle.Facilities.TypedFactory;
    using Castle.MicroKernel.Registration;
    using Castle.Windsor;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Ping.Presentation;

    [CoverageExclude]
    internal sealed class BertScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
    {
        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // One component serves all three interfaces, so with Windsor's default singleton
            // lifestyle each of them resolves to the same organizer instance.
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>().ImplementedBy<DefaultScenarioLayoutOrganizer>() });
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>() });
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DuplexSettingAdaptiveContent>() });
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<WISSettingAdaptiveContent>() });
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<ReportPopUpLauncherAction>() });
            // AsFactory has no hand-written class behind it; Windsor's typed factory facility
            // generates the implementation, and it must be added to the container for resolution
            // to work.
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<IReportToolBarItemActionCreatorFactory>().AsFactory<IReportToolBarItemActionCreatorFactory>() });
            // DependsOn binds these two string values to constructor or property dependencies by
            // key, so the keys must match the parameter names in ScenarioUIElementsProvider
            // exactly. Otherwise the setting names are not supplied.
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<IScenarioUIElementsProvider>().ImplementedBy<ScenarioUIElementsProvider>().DependsOn(new Dependency[] { Property.ForKey("rateUnitSuiSettingName").Eq("Bert_RateUnit"), Property.ForKey("rateUnitChangedSuiSettingName").Eq("BERT_RateUnitChanged") }) });
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<IQuickPingService>().ImplementedBy<QuickPingManager>() });
            // Like the report factory above, this interface is implemented at runtime by the typed
            // factory facility.
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<IQuickPingCreatorTypeFactory>().AsFactory<IQuickPingCreatorTypeFactory>() });
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<RemoteDiscoveryButtonAction>() });
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>() });
        }

        /// <summary>
        /// The override is empty, so this scenario registers no application control factory of its
        /// own.
        /// </summary>
        protected override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        protected override void InstallLayoutOrganizer(IWorkContext wc)
        {
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<BertScenarioLayoutOrganizer>() });
        }

        protected override void InstallModelPublisher(IWorkContext wc)
        {
            // The publisher is registered for the UI presentation family, tying its models to the
            // UI side rather than to other families.
            WorkContextExtensions.Container(wc).Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<BertScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI) });
        }
    }
}
