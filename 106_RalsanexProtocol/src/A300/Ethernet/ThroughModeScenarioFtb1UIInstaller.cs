/*
 * Registers in the Windsor container the UI parts of the through-mode scenario on the FTB1 UI:
 * adaptive setting contents, report and quick-ping services, remote discovery, per-port layout
 * parameters, the layout organizer and the model publisher. OnApplicationInstall registers most of
 * these, while the layout organizer and the model publisher are registered by their own overrides.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
	[CoverageExcludeAttribute]
	internal sealed class ThroughModeScenarioFtb1UIInstaller : CompatibleAppScenarioUIInstaller
	{
		/// <summary>
		/// Component names for the two port layout parameter registrations below, public so
		/// consumers can pick one port's instance by name.
		/// </summary>
		public const string PORT1_LAYOUT_PARAM = "Port1";
		public const string PORT2_LAYOUT_PARAM = "Port2";

		protected override void OnApplicationInstall(IWorkContext wc)
		{
			wc.Container().Register(Component.For<IDefaultScenarioLayoutOrganizer, IGlobalStatusIndicatorViewIDLayoutParam, IStartStopViewIDLayoutParam>().ImplementedBy<DefaultScenarioLayoutOrganizer>());
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomInterfaceTypeSettingAdaptiveContent>());
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DatacomPortSettingAdaptiveContent>());
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<RunningStatusSettingAdaptiveContent>());
			wc.Container().Register(Component.For<ReportPopUpLauncherAction>());
			// AsFactory uses Windsor's typed factory facility to supply the implementation of the
			// factory interface.
			wc.Container().Register(Component.For<IReportToolBarItemActionCreatorFactory>().AsFactory());
			wc.Container().Register(Component.For<IQuickPingService>().ImplementedBy<QuickPingManager>());
			wc.Container().Register(Component.For<IQuickPingCreatorTypeFactory>().AsFactory());
			wc.Container().Register(Component.For<RemoteDiscoveryButtonAction>());
			wc.Container().Register(Component.For<IRemoteDiscoveryLayoutParam>().ImplementedBy<RemoteDiscoveryLayoutParam>());
			// The same service and implementation are registered twice; the distinct names keep
			// the registrations apart, and the EPortId dependency binds one to port 1 and the
			// other to port 2.
			wc.Container().Register(Component.For<IThroughModeDatacomDualPortLayoutParam>().ImplementedBy<ThroughModeDatacomDualPortLayoutParam>().Named(PORT1_LAYOUT_PARAM).DependsOn(Property.ForKey<EPortId>().Eq(EPortId.PortId1)));
			wc.Container().Register(Component.For<IThroughModeDatacomDualPortLayoutParam>().ImplementedBy<ThroughModeDatacomDualPortLayoutParam>().Named(PORT2_LAYOUT_PARAM).DependsOn(Property.ForKey<EPortId>().Eq(EPortId.PortId2)));

			// The provider receives the names of the settings that store the rate unit and its
			// change, both prefixed ThroughMode_.
			wc.Container().Register(Component.For<IScenarioUIElementsProvider>().DependsOn(
				 Property.ForKey("rateUnitSuiSettingName").Eq("ThroughMode_RateUnit"),
				 Property.ForKey("rateUnitChangedSuiSettingName").Eq("ThroughMode_RateUnitChanged")
				 ).ImplementedBy<ScenarioUIElementsProvider>());
		}

		/// <summary>
		/// Registers nothing for the application control factory.
		/// </summary>
		protected override void InstallApplicationControlFactory(IWorkContext wc)
		{
		}

		protected override void InstallLayoutOrganizer(IWorkContext wc)
		{
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<ThroughModeScenarioLayoutOrganizer>());
		}

		protected override void InstallModelPublisher(IWorkContext wc)
		{
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ThroughModeScenarioModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
		}
	}
}
